using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.HandBadge.Views
{
    /// <summary>
    /// Interaction logic for HandBadgeInformationsView.xaml
    /// </summary>
    public partial class HandBadgeInformationsView : UserControl
    {
        /// <summary>
        /// Only builds the XAML content; HandBadgeView gives it its DataContext.
        /// </summary>
        public HandBadgeInformationsView()
        {
            InitializeComponent();
        }
    }
}
