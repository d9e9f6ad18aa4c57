// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Regions.IRegionNavigationService,
// RegionNavigationService): navigation of one region to a view named by a Uri ("View?a=1&b=2"). The
// active views are asked first (IConfirmNavigationRequest) and told they are left (OnNavigatedFrom);
// a view of the region that accepts the request (IsNavigationTarget) is shown again, else a new one
// is resolved from the container under the Uri's name; it is added, activated and told
// (OnNavigatedTo); the journal records the Uri; the callback gets the result and Navigated is raised.
// A failure goes to the callback's result.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionNavigationService
    {
        IRegion Region { get; set; }

        IRegionNavigationJournal Journal { get; }

        event EventHandler<RegionNavigationEventArgs> Navigated;

        void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback);
    }

    public class RegionNavigationService : IRegionNavigationService
    {
        private readonly RegionNavigationJournal m_Journal = new RegionNavigationJournal();

        public RegionNavigationService()
        {
            m_Journal.NavigationTarget = this;
        }

        public IRegion Region { get; set; }

        public IRegionNavigationJournal Journal
        {
            get { return m_Journal; }
        }

        public event EventHandler<RegionNavigationEventArgs> Navigated;

        public void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback)
        {
            if (navigationCallback == null)
            {
                throw new ArgumentNullException("navigationCallback");
            }

            NavigationContext context = new NavigationContext(this, target);
            List<IConfirmNavigationRequest> confirmers;
            try
            {
                confirmers = Region.ActiveViews
                    .SelectMany(ViewTargets.Of)
                    .OfType<IConfirmNavigationRequest>()
                    .ToList();
            }
            catch (Exception ex)
            {
                navigationCallback(new NavigationResult(context, ex));
                return;
            }
            Confirm(confirmers, 0, context, navigationCallback);
        }

        /// <summary>
        /// Asks the confirmers one after the other; the navigation goes on when all said yes.
        /// </summary>
        private void Confirm(List<IConfirmNavigationRequest> confirmers, int index, NavigationContext context, Action<NavigationResult> navigationCallback)
        {
            if (index == confirmers.Count)
            {
                ExecuteNavigation(context, navigationCallback);
                return;
            }

            try
            {
                confirmers[index].ConfirmNavigationRequest(context, canNavigate =>
                {
                    if (canNavigate)
                    {
                        Confirm(confirmers, index + 1, context, navigationCallback);
                    }
                    else
                    {
                        navigationCallback(new NavigationResult(context, false));
                    }
                });
            }
            catch (Exception ex)
            {
                navigationCallback(new NavigationResult(context, ex));
            }
        }

        private void ExecuteNavigation(NavigationContext context, Action<NavigationResult> navigationCallback)
        {
            NavigationResult result;
            try
            {
                foreach (object active in Region.ActiveViews.ToList())
                {
                    foreach (INavigationAware navigationAware in ViewTargets.Of(active).OfType<INavigationAware>())
                    {
                        navigationAware.OnNavigatedFrom(context);
                    }
                }

                object view = FindTarget(context) ?? ServiceLocator.Current.GetInstance<object>(context.ViewName);
                Region.Add(view);
                Region.Activate(view);
                if (view is DependencyObject)
                {
                    // Regions declared inside the view now shown.
                    RegionManager.UpdateRegions();
                }

                foreach (INavigationAware navigationAware in ViewTargets.Of(view).OfType<INavigationAware>())
                {
                    navigationAware.OnNavigatedTo(context);
                }
                m_Journal.RecordNavigation(context.Uri);
                result = new NavigationResult(context, true);
            }
            catch (Exception ex)
            {
                result = new NavigationResult(context, ex);
            }

            navigationCallback(result);
            if (result.Result == true)
            {
                EventHandler<RegionNavigationEventArgs> handler = Navigated;
                if (handler != null)
                {
                    handler(this, new RegionNavigationEventArgs(context));
                }
            }
        }

        /// <summary>
        /// A view of the region whose type is named as the request, and which (or whose view model)
        /// accepts it as target (a view taking no part in navigation accepts it).
        /// </summary>
        private object FindTarget(NavigationContext context)
        {
            foreach (object candidate in Region.Views.ToList())
            {
                Type type = candidate.GetType();
                if (type.Name != context.ViewName && type.FullName != context.ViewName)
                {
                    continue;
                }
                INavigationAware navigationAware = ViewTargets.Of(candidate).OfType<INavigationAware>().FirstOrDefault();
                if (navigationAware == null || navigationAware.IsNavigationTarget(context))
                {
                    return candidate;
                }
            }
            return null;
        }
    }
}
