using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;

namespace Braroren.Security.TwinLoad.Core.ViewModels.TreeView
{
    /// <summary>
    /// Describes the navigation link for a tree view item.
    /// </summary>
    public class NavigationLink : BrarorenViewModelBase
    {
        #region Properties

        /// <summary>
        /// The name of the region for the destination.
        /// </summary>
        public string RegionName { get; set; }

        /// <summary>
        /// The URL of the page to navigate to.
        /// </summary>
        public string PageUrl { get; set; }

        /// <summary>
        /// The action to do when the page is displayed.
        /// </summary>
        public Action OnDisplayed { get; set; }

        /// <summary>
        /// The command is created on first access and then reused, so every caller executes the
        /// same instance.
        /// </summary>
        private DelegateCommand m_NavigateToLinkCommand;
        /// <summary>
        /// Action that navigates to the content view defined in the NavigationLink.
        /// </summary>
        public DelegateCommand NavigateToLinkCommand
        {
            get
            {
                // The command has no can-execute condition, so executing it always sends a
                // navigation request.
                if (m_NavigateToLinkCommand == null)
                {
                    m_NavigateToLinkCommand = new DelegateCommand(Navigate);
                }
                return m_NavigateToLinkCommand;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes a new instance of the NavigationLink class.
        /// </summary>
        /// <param name="regionName">The name of the region for the destination.</param>
        /// <param name="pageUrl">The URL of the page to navigate to.</param>
        public NavigationLink(string regionName, string pageUrl)
        {
            if (regionName == null)
            {
                string initWithNullRegionName = GetType().Name + " - Constructor NavigationLink - The parameter 'regionName' is null.";
                Logger.Log(initWithNullRegionName, Category.Exception, Priority.Medium);
                throw new System.ArgumentNullException("regionName", "The parameter 'regionName' is null");
            }

            if (pageUrl == null)
            {
                string initWithNullPageUrl = GetType().Name + " - Constructor NavigationLink - The parameter 'pageUrl' is null.";
                Logger.Log(initWithNullPageUrl, Category.Exception, Priority.Medium);
                throw new System.ArgumentNullException("pageUrl", "The parameter 'pageUrl' is null");
            }

            RegionName = regionName;
            PageUrl = pageUrl;
        }

        // Request navigation to content
        private void Navigate()
        {
            // The request is relative to the current navigation context. Both arguments are
            // non-null when set by the constructor, but the properties can be changed afterwards.
            SendRelativeNavigationRequest(RegionName, PageUrl, NavigationCallback);
        }

        // Navigation callback.
        // Called after the navigation has been processed; the request might have been
        // cancel or error might have been occured.
        private void NavigationCallback(NavigationResult result)
        {
            // OnDisplayed is run whatever the result is, including when the navigation was
            // cancelled or failed, so it must not assume the page is shown. It is optional and may
            // be null.
            if (OnDisplayed != null)
            {
                OnDisplayed();
            }
        }

        #endregion
    }
}
