// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Regions.IRegionManager, IRegionCollection,
// RegionManager): the regions by name and navigation requests to them; statically, the attached
// properties naming a control as a region (RegionName) and giving a subtree its region manager
// (RegionManager), and UpdateRegions, which makes the regions of named controls that can reach a
// region manager. The instance part runs on plain objects; the WPF work is in RegionCreation, only
// reached when a control really was named.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        IRegionCollection Regions { get; }

        void RequestNavigate(string regionName, Uri source);

        void RequestNavigate(string regionName, Uri source, Action<NavigationResult> navigationCallback);
    }

    public interface IRegionCollection : IEnumerable<IRegion>
    {
        /// <summary>
        /// The region of this name; KeyNotFoundException where there is none.
        /// </summary>
        IRegion this[string regionName] { get; }

        void Add(IRegion region);

        bool Remove(string regionName);

        bool ContainsRegionWithName(string regionName);
    }

    public class RegionManager : IRegionManager
    {
        #region Attached properties

        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

        public static readonly DependencyProperty RegionManagerProperty = DependencyProperty.RegisterAttached(
            "RegionManager", typeof(IRegionManager), typeof(RegionManager), new PropertyMetadata(null));

        /// <summary>
        /// Controls named as regions whose region is not made yet.
        /// </summary>
        private static readonly List<WeakReference> s_PendingRegionTargets = new List<WeakReference>();

        public static void SetRegionName(DependencyObject regionTarget, string regionName)
        {
            regionTarget.SetValue(RegionNameProperty, regionName);
        }

        public static string GetRegionName(DependencyObject regionTarget)
        {
            return (string)regionTarget.GetValue(RegionNameProperty);
        }

        public static void SetRegionManager(DependencyObject target, IRegionManager value)
        {
            target.SetValue(RegionManagerProperty, value);
        }

        public static IRegionManager GetRegionManager(DependencyObject target)
        {
            return (IRegionManager)target.GetValue(RegionManagerProperty);
        }

        /// <summary>
        /// Makes the region of each control named as a region that now finds a region manager on
        /// itself or up its tree.
        /// </summary>
        public static void UpdateRegions()
        {
            if (s_PendingRegionTargets.Count > 0)
            {
                RegionCreation.CreatePendingRegions(s_PendingRegionTargets);
            }
        }

        private static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            s_PendingRegionTargets.Add(new WeakReference(d));
            RegionCreation.UpdateRegionsWhenLoaded(d);
        }

        #endregion

        private readonly RegionCollection m_Regions;

        public RegionManager()
        {
            m_Regions = new RegionCollection(this);
        }

        public IRegionCollection Regions
        {
            get { return m_Regions; }
        }

        public void RequestNavigate(string regionName, Uri source)
        {
            RequestNavigate(regionName, source, result => { });
        }

        /// <summary>
        /// Navigates the region named <paramref name="regionName"/>; with no such region the callback
        /// gets a false result.
        /// </summary>
        public void RequestNavigate(string regionName, Uri source, Action<NavigationResult> navigationCallback)
        {
            if (!m_Regions.ContainsRegionWithName(regionName))
            {
                navigationCallback(new NavigationResult(new NavigationContext(null, source), false));
                return;
            }
            m_Regions[regionName].RequestNavigate(source, navigationCallback);
        }

        /// <summary>
        /// The regions of one region manager, in the order they were added.
        /// </summary>
        private class RegionCollection : IRegionCollection
        {
            private readonly IRegionManager m_Owner;
            private readonly List<IRegion> m_Regions = new List<IRegion>();

            public RegionCollection(IRegionManager owner)
            {
                m_Owner = owner;
            }

            public IRegion this[string regionName]
            {
                get
                {
                    IRegion region = Find(regionName);
                    if (region == null)
                    {
                        throw new KeyNotFoundException(string.Format("The region manager does not contain the {0} region.", regionName));
                    }
                    return region;
                }
            }

            public void Add(IRegion region)
            {
                if (Find(region.Name) != null)
                {
                    throw new ArgumentException(string.Format("Region with the given name is already registered: {0}", region.Name), "region");
                }
                m_Regions.Add(region);
                region.RegionManager = m_Owner;
            }

            public bool Remove(string regionName)
            {
                IRegion region = Find(regionName);
                if (region == null)
                {
                    return false;
                }
                m_Regions.Remove(region);
                region.RegionManager = null;
                return true;
            }

            public bool ContainsRegionWithName(string regionName)
            {
                return Find(regionName) != null;
            }

            public IEnumerator<IRegion> GetEnumerator()
            {
                return m_Regions.ToList().GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            private IRegion Find(string regionName)
            {
                return m_Regions.FirstOrDefault(region => region.Name == regionName);
            }
        }
    }
}
