// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls.GridView.GridViewRow): a data row of RadGridView,
// here the WPF DataGrid row the stand-in grid generates for each item.
using System.Windows.Controls;

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewRow : DataGridRow
    {
    }
}
