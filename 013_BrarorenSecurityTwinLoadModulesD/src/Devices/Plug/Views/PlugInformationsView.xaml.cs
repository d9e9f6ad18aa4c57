/*
 * Code-behind for a control with no printable-element support; its constructor only loads the XAML
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.Views
{
    /// <summary>
    /// Logique d'interaction pour PlugInformationsView.xaml
    /// </summary>
    public partial class PlugInformationsView : UserControl
    {
        public PlugInformationsView()
        {
            InitializeComponent();
        }
    }
}
