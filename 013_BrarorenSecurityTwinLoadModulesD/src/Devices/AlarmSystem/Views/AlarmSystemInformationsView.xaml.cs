using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.Views
{
    /// <summary>
    /// Interaction logic for AlarmSystemInformationsView.xaml
    /// </summary>
    public partial class AlarmSystemInformationsView : UserControl
    {
        /// <summary>
        /// Only builds the XAML content; the device view gives it its DataContext.
        /// </summary>
        public AlarmSystemInformationsView()
        {
            InitializeComponent();
        }
    }
}
