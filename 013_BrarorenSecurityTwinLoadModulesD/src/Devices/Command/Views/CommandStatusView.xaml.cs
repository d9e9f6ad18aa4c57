using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Command.Views
{
    /// <summary>
    /// Interaction logic for CommandStatusView.xaml
    /// </summary>
    public partial class CommandStatusView : UserControl
    {
        /// <summary>
        /// Only builds the XAML content; CommandView gives it its DataContext.
        /// </summary>
        public CommandStatusView()
        {
            InitializeComponent();
        }
    }
}
