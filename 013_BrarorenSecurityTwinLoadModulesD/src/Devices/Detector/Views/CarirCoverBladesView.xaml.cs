using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.Views
{
    /// <summary>
    /// Interaction logic for CarirCoverBladesView.xaml
    /// </summary>
    public partial class CarirCoverBladesView : ModuleViewBase
    {
        /// <summary>
        /// Only builds the XAML content: the dialog that shows this view gives it its view model.
        /// </summary>
        public CarirCoverBladesView()
        {
            InitializeComponent();
        }
    }
}
