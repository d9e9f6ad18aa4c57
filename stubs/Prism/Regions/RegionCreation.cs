// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Regions): the WPF side of the regions: making the
// region of a control named with RegionManager.RegionName once the control finds a region manager on
// itself or up its logical / visual tree, and the adapters for ContentControl (one active view shown as
// its Content) and ItemsControl (every view an item). Only reached for WPF controls, so nothing else
// in the assembly needs PresentationFramework or PresentationCore at run time.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.Prism.Regions
{
    internal static class RegionCreation
    {
        /// <summary>
        /// Tries again to make the regions of a named control when it is loaded (it may reach a
        /// region manager only then).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRegionsWhenLoaded(DependencyObject target)
        {
            FrameworkElement element = target as FrameworkElement;
            if (element != null)
            {
                element.Loaded += (sender, e) => RegionManager.UpdateRegions();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreatePendingRegions(List<WeakReference> pendingTargets)
        {
            foreach (WeakReference reference in pendingTargets.ToList())
            {
                DependencyObject target = reference.Target as DependencyObject;
                if (target == null || TryCreateRegion(target))
                {
                    pendingTargets.Remove(reference);
                }
            }
        }

        /// <summary>
        /// Registers the default adapters: ContentControl and ItemsControl (and their derived types).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RegisterDefaultAdapters(RegionAdapterMappings mappings, IRegionBehaviorFactory regionBehaviorFactory)
        {
            mappings.RegisterMapping(typeof(ContentControl), new ContentControlRegionAdapter(regionBehaviorFactory));
            mappings.RegisterMapping(typeof(ItemsControl), new ItemsControlRegionAdapter(regionBehaviorFactory));
        }

        private static bool TryCreateRegion(DependencyObject target)
        {
            IRegionManager regionManager = FindRegionManager(target);
            if (regionManager == null)
            {
                return false;
            }

            IRegionAdapter adapter = ServiceLocator.Current.GetInstance<RegionAdapterMappings>().GetMapping(target.GetType());
            IRegion region = adapter.Initialize(target, RegionManager.GetRegionName(target));
            Register(regionManager, region);

            // A control shown again (a view kept alive) takes its region name back.
            FrameworkElement element = target as FrameworkElement;
            if (element != null)
            {
                element.Loaded += (sender, e) =>
                {
                    if (!regionManager.Regions.Contains(region))
                    {
                        Register(regionManager, region);
                    }
                };
            }
            return true;
        }

        /// <summary>
        /// The newest control named so holds the name: a region left by a view no longer shown is
        /// replaced.
        /// </summary>
        private static void Register(IRegionManager regionManager, IRegion region)
        {
            regionManager.Regions.Remove(region.Name);
            regionManager.Regions.Add(region);
        }

        private static IRegionManager FindRegionManager(DependencyObject target)
        {
            for (DependencyObject current = target; current != null; current = ParentOf(current))
            {
                IRegionManager regionManager = RegionManager.GetRegionManager(current);
                if (regionManager != null)
                {
                    return regionManager;
                }
            }
            return null;
        }

        private static DependencyObject ParentOf(DependencyObject element)
        {
            DependencyObject parent = LogicalTreeHelper.GetParent(element);
            if (parent == null && (element is Visual || element is Visual3D))
            {
                parent = VisualTreeHelper.GetParent(element);
            }
            return parent;
        }

        /// <summary>
        /// One view at a time, shown as the control's Content; a view added to an empty region is
        /// activated.
        /// </summary>
        private class ContentControlRegionAdapter : RegionAdapterBase<ContentControl>
        {
            public ContentControlRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
                : base(regionBehaviorFactory)
            {
            }

            protected override void Adapt(IRegion region, ContentControl regionTarget)
            {
                region.ActiveViews.CollectionChanged += (sender, e) => regionTarget.Content = region.ActiveViews.FirstOrDefault();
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

        /// <summary>
        /// Every view shown as an item of the control.
        /// </summary>
        private class ItemsControlRegionAdapter : RegionAdapterBase<ItemsControl>
        {
            public ItemsControlRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
                : base(regionBehaviorFactory)
            {
            }

            protected override void Adapt(IRegion region, ItemsControl regionTarget)
            {
                regionTarget.ItemsSource = region.Views;
            }

            protected override IRegion CreateRegion()
            {
                return new AllActiveRegion();
            }
        }
    }
}
