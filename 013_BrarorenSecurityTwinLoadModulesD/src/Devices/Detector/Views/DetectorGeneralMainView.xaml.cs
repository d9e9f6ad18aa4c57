using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.Views
{
    /// <summary>
    /// Interaction logic for DetectorGeneralMainView.xaml
    /// </summary>
    public partial class DetectorGeneralMainView : UserControl
    {
        /// <summary>
        /// Only builds the XAML content; DetectorGeneralView gives it its DataContext.
        /// </summary>
        public DetectorGeneralMainView()
        {
            InitializeComponent();
        }
    }
}
