using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Command.Views
{
    /// <summary>
    /// Interaction logic for CommandCodesView.xaml
    /// </summary>
    public partial class CommandCodesView : UserControl
    {
        /// <summary>
        /// Only builds the XAML content; CommandView gives it its DataContext.
        /// </summary>
        public CommandCodesView()
        {
            InitializeComponent();
        }
    }
}
