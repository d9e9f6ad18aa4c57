using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.Views
{
    /// <summary>
    /// Interaction logic for GeneralAlarmSystemView.xaml
    /// </summary>
    public partial class GeneralAlarmSystemView : UserControl
    {
        /// <summary>
        /// Only builds the XAML content; the device view gives it its DataContext.
        /// </summary>
        public GeneralAlarmSystemView()
        {
            InitializeComponent();
        }
    }
}
