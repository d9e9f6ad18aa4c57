/*
 * Code-behind for a WPF user control that only loads its XAML-defined content in the constructor,
 * with no logic of its own.
 */
using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Relay.Views
{
    /// <summary>
    /// Interaction logic for RelayInformationsView.xaml
    /// </summary>
    public partial class RelayInformationsView : UserControl
    {
        #region Construction
        public RelayInformationsView()
        {
            InitializeComponent();
        }
        #endregion

    }
}
