using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.Views
{
    /// <summary>
    /// Interaction logic for DetectorGeneralCarirView.xaml
    /// </summary>
    public partial class DetectorGeneralCarirView : UserControl
    {
        /// <summary>
        /// Only builds the XAML content; DetectorGeneralView gives it its DataContext.
        /// </summary>
        public DetectorGeneralCarirView()
        {
            InitializeComponent();
        }
    }
}
