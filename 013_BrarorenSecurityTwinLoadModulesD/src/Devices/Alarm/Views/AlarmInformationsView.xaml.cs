/*
 * Code-behind for a user control that only loads its XAML, with no printing support or logic of
 * its own.
 */
using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.Views
{
    /// <summary>
    /// Logique d'interaction pour AlarmInformationsView.xaml
    /// </summary>
    public partial class AlarmInformationsView : UserControl
    {
        public AlarmInformationsView()
        {
            InitializeComponent();
        }
    }
}
