// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Regions.IRegion, Region, SingleActiveRegion,
// AllActiveRegion): a named place holding views, some of them active. Activation tells the view and
// its view model (IActiveAware); a deactivated view whose view or view model says KeepAlive = false
// (IRegionMemberLifetime) leaves the region.
using System;
using System.ComponentModel;
using System.Linq;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegion : INotifyPropertyChanged
    {
        string Name { get; set; }

        IViewsCollection Views { get; }

        IViewsCollection ActiveViews { get; }

        /// <summary>
        /// The region manager holding the region (null once removed from it).
        /// </summary>
        IRegionManager RegionManager { get; set; }

        IRegionNavigationService NavigationService { get; set; }

        void Add(object view);

        void Remove(object view);

        void Activate(object view);

        void Deactivate(object view);

        void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback);
    }

    /// <summary>
    /// A region whose views are activated and deactivated one by one.
    /// </summary>
    public class Region : IRegion
    {
        private readonly ViewsCollection m_Views = new ViewsCollection();
        private readonly ViewsCollection m_ActiveViews = new ViewsCollection();
        private string m_Name;
        private IRegionManager m_RegionManager;
        private IRegionNavigationService m_NavigationService;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name
        {
            get { return m_Name; }
            set
            {
                m_Name = value;
                OnPropertyChanged("Name");
            }
        }

        public IViewsCollection Views
        {
            get { return m_Views; }
        }

        public IViewsCollection ActiveViews
        {
            get { return m_ActiveViews; }
        }

        public IRegionManager RegionManager
        {
            get { return m_RegionManager; }
            set
            {
                m_RegionManager = value;
                OnPropertyChanged("RegionManager");
            }
        }

        public IRegionNavigationService NavigationService
        {
            get { return m_NavigationService ?? (m_NavigationService = new RegionNavigationService { Region = this }); }
            set { m_NavigationService = value; }
        }

        public virtual void Add(object view)
        {
            if (!m_Views.Contains(view))
            {
                m_Views.Add(view);
            }
        }

        public virtual void Remove(object view)
        {
            if (m_ActiveViews.Contains(view))
            {
                m_ActiveViews.Remove(view);
                SetIsActive(view, false);
            }
            m_Views.Remove(view);
        }

        public virtual void Activate(object view)
        {
            if (!m_Views.Contains(view))
            {
                throw new ArgumentException("The view is not in the region " + Name + ".", "view");
            }
            if (!m_ActiveViews.Contains(view))
            {
                m_ActiveViews.Add(view);
                SetIsActive(view, true);
            }
        }

        public virtual void Deactivate(object view)
        {
            if (!m_ActiveViews.Contains(view))
            {
                return;
            }
            m_ActiveViews.Remove(view);
            SetIsActive(view, false);

            bool keepAlive = ViewTargets.Of(view).OfType<IRegionMemberLifetime>().All(member => member.KeepAlive);
            if (!keepAlive)
            {
                m_Views.Remove(view);
            }
        }

        public void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback)
        {
            NavigationService.RequestNavigate(target, navigationCallback);
        }

        private static void SetIsActive(object view, bool isActive)
        {
            foreach (IActiveAware activeAware in ViewTargets.Of(view).OfType<IActiveAware>())
            {
                activeAware.IsActive = isActive;
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// A region showing one view at a time: activating a view deactivates the others.
    /// </summary>
    public class SingleActiveRegion : Region
    {
        public override void Activate(object view)
        {
            foreach (object active in ActiveViews.Where(active => active != view).ToList())
            {
                Deactivate(active);
            }
            base.Activate(view);
        }
    }

    /// <summary>
    /// A region showing all its views: a view added is active.
    /// </summary>
    public class AllActiveRegion : Region
    {
        public override void Add(object view)
        {
            base.Add(view);
            Activate(view);
        }
    }
}
