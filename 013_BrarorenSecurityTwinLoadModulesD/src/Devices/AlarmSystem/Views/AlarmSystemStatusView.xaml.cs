using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.Views
{
    /// <summary>
    /// Interaction logic for AlarmSystemStatusView.xaml
    /// </summary>
    public partial class AlarmSystemStatusView : UserControl
    {
        /// <summary>
        /// Only builds the XAML content; the device view gives it its DataContext.
        /// </summary>
        public AlarmSystemStatusView()
        {
            InitializeComponent();
        }
    }
}
