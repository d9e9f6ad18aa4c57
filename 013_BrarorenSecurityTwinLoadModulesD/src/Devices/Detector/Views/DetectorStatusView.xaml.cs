using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.Views
{
    /// <summary>
    /// Interaction logic for DetectorStatusView.xaml
    /// </summary>
    public partial class DetectorStatusView : UserControl
    {
        /// <summary>
        /// Only builds the XAML content; DetectorView gives it its DataContext.
        /// </summary>
        public DetectorStatusView()
        {
            InitializeComponent();
        }
    }
}
