// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls.GridViewColumnCollection): the columns of a
// RadGridView, also found by their unique name.
using System.Collections.ObjectModel;
using System.Linq;

namespace Telerik.Windows.Controls
{
    public class GridViewColumnCollection : ObservableCollection<GridViewColumn>
    {
        /// <summary>
        /// Gets the column whose UniqueName is <paramref name="uniqueName"/>, or null.
        /// </summary>
        public GridViewColumn this[string uniqueName]
        {
            get { return this.FirstOrDefault(column => column.UniqueName == uniqueName); }
        }
    }
}
