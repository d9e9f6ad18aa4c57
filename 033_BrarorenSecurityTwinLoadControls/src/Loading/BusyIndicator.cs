using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Controls.Loading
{
    /// <summary>
    /// Busy indicator placed over a view while it waits: it shows a <see cref="CircularProgressBar"/>.
    /// </summary>
    public class BusyIndicator : ContentControl
    {
        public BusyIndicator()
        {
            Content = new CircularProgressBar();
        }
    }
}
