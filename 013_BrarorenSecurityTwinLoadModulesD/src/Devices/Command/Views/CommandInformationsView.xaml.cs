using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Command.Views
{
    /// <summary>
    /// Interaction logic for CommandInformationsView.xaml
    /// </summary>
    public partial class CommandInformationsView : UserControl
    {
        /// <summary>
        /// Only builds the XAML content; CommandView gives it its DataContext.
        /// </summary>
        public CommandInformationsView()
        {
            InitializeComponent();
        }
    }
}
