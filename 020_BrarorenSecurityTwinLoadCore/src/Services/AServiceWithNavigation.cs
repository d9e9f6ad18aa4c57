using System;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ServiceLocation;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;

namespace Braroren.Security.TwinLoad.Core.Services
{
    /// <summary>
    /// Base for services that must send the user back to the installations list after an unexpected
    /// disconnection. The event aggregator and region manager are resolved lazily through the
    /// service locator on first use.
    /// </summary>
    public abstract class AServiceWithNavigation
    {
        #region Attributes

        /// <summary>
        /// Service de log.
        /// </summary>
        protected ILoggerFacade m_Logger;

        /// <summary>
        /// Local pointer on the <see cref="IEventAggregator"/>.
        /// </summary>
        private IEventAggregator m_EventAggregator;

        /// <summary>
        /// Local pointer on the <see cref="IRegionManager"/>.
        /// </summary>
        private IRegionManager m_RegionManager;

        /// <summary>
        /// Getter on the Prism <see cref="IEventAggregator"/>.
        /// <remarks>If the service is null we create it using servicelocator</remarks>.
        /// </summary>
        protected IEventAggregator EventAggregator { get { return m_EventAggregator ?? (m_EventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>()); } }

        /// <summary>
        /// Prism region manager
        /// </summary>
        private IRegionManager RegionManager { get { return m_RegionManager ?? (m_RegionManager = ServiceLocator.Current.GetInstance<IRegionManager>()); } }
        #endregion

        #region Constructor

        /// <summary>
        /// The logger is required because the navigation checks log before throwing.
        /// </summary>
        protected AServiceWithNavigation(ILoggerFacade loggerService)
        {
            if (loggerService == null)
            {
                throw new ArgumentNullException("loggerService", "The parameter 'loggerService' is null");
            }

            // Set before anything can log, since SendRelativeNavigationRequest relies on it
            // without a null check.
            m_Logger = loggerService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Méthode appelée quand on sort d'une mode configuration en cours en raison d'une perte de connexion imprévue.
        /// </summary>
        /// <param name="customDialogResult"></param>
        protected void DisconnectCommunicationCallback(CustomDialogResult customDialogResult)
        {
            //On appelle l'événement signalant la déconnexion imprévu
            EventAggregator.GetEvent<UnexceptedDisconnectionEvent>().Publish(null);

            //On appelle l'événement de changement de mode de configuration
            EventAggregator.GetEvent<ConfigurationModeChangedEvent>().Publish(Guid.Empty);

            //On se redirige vers la liste des plans.
            SendRelativeNavigationRequest("MainRegion", "InstallationsView?error=True");
           
        }

        /// <summary>
        /// Both arguments are checked and logged before navigating; an empty region or url throws
        /// ArgumentNullException rather than navigating nowhere.
        /// </summary>
        private void SendRelativeNavigationRequest(string regionName, string pageUrl)
        {
            //Logging
            if (string.IsNullOrEmpty(regionName))
            {
                string message = this.GetType().Name + " - Method SendRelativeNavigationRequest - The parameter 'regionName' is null or empty.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("regionName", "The parameter 'regionName' is null");
            }

            if (string.IsNullOrEmpty(pageUrl))
            {
                string message = this.GetType().Name + " - Method SendRelativeNavigationRequest - The parameter 'pageUrl' is null or empty.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("pageUrl", "The parameter 'pageUrl' is null");
            }

            //call request navigation one the given region
            RegionManager.RequestNavigate(regionName, new Uri(pageUrl, UriKind.Relative));
        }

        #endregion
    }
}
