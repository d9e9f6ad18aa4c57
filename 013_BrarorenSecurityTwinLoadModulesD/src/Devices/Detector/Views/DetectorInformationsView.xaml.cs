using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.Views
{
    /// <summary>
    /// Interaction logic for DetectorInformationsView.xaml
    /// </summary>
    public partial class DetectorInformationsView : UserControl
    {
        /// <summary>
        /// Only builds the XAML content; DetectorView gives it its DataContext.
        /// </summary>
        public DetectorInformationsView()
        {
            InitializeComponent();
        }
    }
}
