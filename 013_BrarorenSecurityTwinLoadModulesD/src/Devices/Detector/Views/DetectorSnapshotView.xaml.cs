using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.Views
{
    /// <summary>
    /// Interaction logic for DetectorSnapshotView.xaml
    /// </summary>
    public partial class DetectorSnapshotView : UserControl
    {
        /// <summary>
        /// Only builds the XAML content; DetectorView gives it its DataContext.
        /// </summary>
        public DetectorSnapshotView()
        {
            InitializeComponent();
        }
    }
}
