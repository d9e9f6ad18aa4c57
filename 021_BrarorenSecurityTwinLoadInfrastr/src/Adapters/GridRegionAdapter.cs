using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Security.TwinLoad.Infrastructure.Adapters
{
    /// <summary>
    /// Lets a <see cref="Grid"/> host a region: the active view of the region is the child of the
    /// grid, and a view added to a region without an active view is activated.
    /// </summary>
    public class GridRegionAdapter : RegionAdapterBase<Grid>
    {
        public GridRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        protected override void Adapt(IRegion region, Grid regionTarget)
        {
            region.ActiveViews.CollectionChanged += (sender, e) =>
            {
                if (e.OldItems != null)
                {
                    foreach (UIElement view in e.OldItems.OfType<UIElement>())
                    {
                        regionTarget.Children.Remove(view);
                    }
                }
                if (e.NewItems != null)
                {
                    foreach (UIElement view in e.NewItems.OfType<UIElement>())
                    {
                        regionTarget.Children.Add(view);
                    }
                }
            };

            region.Views.CollectionChanged += (sender, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Add && !region.ActiveViews.Any())
                {
                    region.Activate(e.NewItems[0]);
                }
            };
        }

        protected override IRegion CreateRegion()
        {
            return new SingleActiveRegion();
        }
    }
}
