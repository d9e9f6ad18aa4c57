using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Controls.Loading
{
    /// <summary>
    /// Progress bar that runs without an end, shown while a search or a load of unknown length goes on.
    /// </summary>
    public class CircularProgressBar : ProgressBar
    {
        public CircularProgressBar()
        {
            IsIndeterminate = true;
        }
    }
}
