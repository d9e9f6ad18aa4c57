using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.HandBadge.Views
{
    /// <summary>
    /// Interaction logic for HandBadgeStatusView.xaml
    /// </summary>
    public partial class HandBadgeStatusView : UserControl
    {
        /// <summary>
        /// Only builds the XAML content; HandBadgeView gives it its DataContext.
        /// </summary>
        public HandBadgeStatusView()
        {
            InitializeComponent();
        }
    }
}
