using System.Collections;
using Telerik.Windows.Data;

namespace Braroren.Security.TwinLoad.Controls.Collections
{
    /// <summary>
    /// Collection view the paginated grids and items controls wrap their items in. The items are read back
    /// through SourceCollection when a grid sorts them itself.
    /// </summary>
    public class PagingBeforeGroupingQueryableCollectionView : QueryableCollectionView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PagingBeforeGroupingQueryableCollectionView"/> class.
        /// </summary>
        /// <param name="source">The items shown.</param>
        public PagingBeforeGroupingQueryableCollectionView(IEnumerable source)
            : base(source)
        {
        }
    }
}
