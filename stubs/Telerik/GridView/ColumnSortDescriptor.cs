// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls.GridView.ColumnSortDescriptor): sorts a RadGridView
// on one of its columns once added to the grid's SortDescriptors.
using System.ComponentModel;

namespace Telerik.Windows.Controls.GridView
{
    public class ColumnSortDescriptor
    {
        /// <summary>
        /// Gets or sets the column sorted on; its SortMemberPath names the item property.
        /// </summary>
        public GridViewColumn Column { get; set; }

        /// <summary>
        /// Gets or sets the direction of the sort.
        /// </summary>
        public ListSortDirection SortDirection { get; set; }
    }
}
