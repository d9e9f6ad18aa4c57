// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls.RadBusyIndicator): the "working" animation a view
// shows while it waits, here a plain WPF indeterminate progress bar.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadBusyIndicator : ProgressBar
    {
        public RadBusyIndicator()
        {
            IsIndeterminate = true;
        }
    }
}
