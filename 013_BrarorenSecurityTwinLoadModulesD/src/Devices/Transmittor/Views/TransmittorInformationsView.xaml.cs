/*
 * Code-behind that only loads the control's XAML content and does not implement the printable-view
 * interface.
 */
using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.Views
{
    /// <summary>
    /// TransmittorInformationsView
    /// </summary>
    public partial class TransmittorInformationsView : UserControl
    {
        public TransmittorInformationsView()
        {
            this.InitializeComponent();
        }
    }
}
