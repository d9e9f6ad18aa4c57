// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls.GridViewSortingEventArgs): raised by RadGridView
// before it sorts on a column; a handler may change the new state, or cancel and sort by itself.
using System.ComponentModel;

namespace Telerik.Windows.Controls
{
    public class GridViewSortingEventArgs : CancelEventArgs
    {
        public GridViewSortingEventArgs(RadGridView dataControl, GridViewColumn column, SortingState oldSortingState, SortingState newSortingState)
        {
            DataControl = dataControl;
            Column = column;
            OldSortingState = oldSortingState;
            NewSortingState = newSortingState;
        }

        /// <summary>
        /// Gets the grid being sorted.
        /// </summary>
        public RadGridView DataControl { get; private set; }

        /// <summary>
        /// Gets the column whose header was clicked.
        /// </summary>
        public GridViewColumn Column { get; private set; }

        /// <summary>
        /// Gets the column's sort state before the click.
        /// </summary>
        public SortingState OldSortingState { get; private set; }

        /// <summary>
        /// Gets or sets the state the grid applies when the event is not cancelled.
        /// </summary>
        public SortingState NewSortingState { get; set; }
    }
}
