// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls.GridViewColumn, GridViewDataColumn): grid columns,
// here WPF DataGrid text columns with the Telerik-shaped members the views use (UniqueName, DataMemberBinding).
// SortMemberPath is the DataGrid column's, taken from the binding path when not set.
using System.Windows.Controls;
using System.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class GridViewColumn : DataGridTextColumn
    {
        /// <summary>
        /// Gets or sets the name the column is found under in <see cref="RadGridView.Columns"/>.
        /// </summary>
        public string UniqueName { get; set; }
    }

    public class GridViewDataColumn : GridViewColumn
    {
        /// <summary>
        /// Gets or sets the binding of the column's cells to the row item; its path is also the column's
        /// SortMemberPath unless one was given.
        /// </summary>
        public Binding DataMemberBinding
        {
            get { return Binding as Binding; }
            set
            {
                Binding = value;
                if (string.IsNullOrEmpty(SortMemberPath) && value != null && value.Path != null)
                {
                    SortMemberPath = value.Path.Path;
                }
            }
        }
    }
}
