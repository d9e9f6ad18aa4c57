using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Views
{
    /// <summary>
    /// Interaction logic for ConfigurationRestorationChoiceView.xaml
    /// </summary>
    public partial class ConfigurationRestorationChoiceView : ModuleViewBase
    {
        /// <summary>
        /// The popup gives the view its ConfigurationRestorationChoiceViewModel as DataContext.
        /// </summary>
        public ConfigurationRestorationChoiceView()
        {
            InitializeComponent();
        }
    }
}
