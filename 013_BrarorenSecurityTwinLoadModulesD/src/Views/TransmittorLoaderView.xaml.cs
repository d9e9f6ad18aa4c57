using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Views
{
    /// <summary>
    /// Interaction logic for TransmittorLoaderView.xaml
    /// </summary>
    public partial class TransmittorLoaderView : ModuleViewBase
    {
        /// <summary>
        /// The popup gives the view its TransmittorLoaderViewModel as DataContext.
        /// </summary>
        public TransmittorLoaderView()
        {
            InitializeComponent();
        }
    }
}
