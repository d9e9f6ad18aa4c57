// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls.GridView.RowLoadedEventArgs): raised by RadGridView
// each time a row has been prepared for an item and is in the visual tree.
using System;

namespace Telerik.Windows.Controls.GridView
{
    public class RowLoadedEventArgs : EventArgs
    {
        public RowLoadedEventArgs(GridViewRow row)
        {
            Row = row;
        }

        /// <summary>
        /// Gets the row that was loaded.
        /// </summary>
        public GridViewRow Row { get; private set; }
    }
}
