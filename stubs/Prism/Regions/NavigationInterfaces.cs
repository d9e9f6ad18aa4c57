// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Regions): INavigationAware,
// IConfirmNavigationRequest and IRegionMemberLifetime, implemented by views or their view models
// (a view's DataContext) to take part in navigation.
using System;

namespace Microsoft.Practices.Prism.Regions
{
    public interface INavigationAware
    {
        /// <summary>
        /// Asked of a view already in the region whose type matches the request: true to show it
        /// again rather than a new view.
        /// </summary>
        bool IsNavigationTarget(NavigationContext navigationContext);

        void OnNavigatedTo(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public interface IConfirmNavigationRequest : INavigationAware
    {
        /// <summary>
        /// Asked of the active view before it is left; the navigation goes on once
        /// <paramref name="continuationCallback"/> is called with true, and stops on false.
        /// </summary>
        void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback);
    }

    public interface IRegionMemberLifetime
    {
        /// <summary>
        /// False: the view is removed from its region once deactivated.
        /// </summary>
        bool KeepAlive { get; }
    }
}
