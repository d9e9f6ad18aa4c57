// Stand-in for Telerik UI for WPF (Telerik.Windows.Data.QueryableCollectionView): a collection view over an
// IEnumerable, here the WPF ListCollectionView (sorting, filtering, grouping) over the source list, or over a
// copy of the items when the source is no list.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace Telerik.Windows.Data
{
    public class QueryableCollectionView : ListCollectionView
    {
        public QueryableCollectionView(IEnumerable sourceCollection)
            : base(sourceCollection as IList ?? new List<object>(sourceCollection.Cast<object>()))
        {
        }
    }
}
