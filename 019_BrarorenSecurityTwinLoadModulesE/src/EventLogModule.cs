namespace Braroren.Security.TwinLoad.Modules.EventLog
{
    using System;
    using System.Globalization;

    using Braroren.Security.TwinLoad.Core.Services.EventLog;
    using Braroren.Security.TwinLoad.Modules.EventLog.Services;
    using Braroren.Security.TwinLoad.Modules.EventLog.Views;

    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Modularity;
    using Microsoft.Practices.Unity;

    /// <summary>
    /// Module permettant de gérer l'IHM de l'historique des évènements. 
    /// </summary>
	public class EventLogModule : IModule
    {
        /// <summary>
        /// Le container unity.
        /// </summary>
        private readonly IUnityContainer m_Container;

        /// <summary>
        /// Le service de journalisation.
        /// </summary>
        private readonly ILoggerFacade m_Logger;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="EventLogModule"/>.
        /// </summary>
        /// <param name="container">Le container <see cref="IUnityContainer"/>.</param>
        /// <param name="logger">Service de journalisation.</param>
        /// <exception cref="ArgumentNullException">L'objet unity ou le service de journalisation est null.</exception>
        public EventLogModule(IUnityContainer container, ILoggerFacade logger)
        {
            // The logger is checked first because the container check below logs through it before
            // throwing.
            if (logger == null)
            {
				throw new ArgumentNullException("logger", "The parameter 'logger' is null");
            }

			this.m_Logger = logger;

            if (container == null)
            {
                // The message is logged before throwing so the failure is recorded even if the
                // caller swallows the exception.
                var error = string.Format("{0} - Constructor EventLogModule - The parameter 'container' is null.", this.GetType().Name);                
				this.m_Logger.Log(error, Category.Exception, Priority.Medium);
				throw new ArgumentNullException("container", "The parameter 'container' is null");
            }

			this.m_Container = container;
        }

		/// <summary>
		/// Méthode appelée pour initialiser le module.
		/// </summary>
		public void Initialize()
        {
			this.m_Logger.Log(string.Format(CultureInfo.InvariantCulture, "Initialization of module {0}", this.GetType().Name), Category.Info, Priority.Medium);

			// Views are registered under string names so that region navigation can resolve them
			// by the same names used in navigation URIs.
			this.m_Container.RegisterType<object, EventLogMenuView>("EventLogMenuView");
			this.m_Container.RegisterType<object, EventLogContentView>("EventLogContentView");

			// The three services are singletons for this container, so every view model resolved
			// from it shares the same loaded event log and export state.
			this.m_Container.RegisterType<ILoadingEventLogService, LoadingEventLogService>(new ContainerControlledLifetimeManager());
			this.m_Container.RegisterType<IEventLogInformationService, EventLogInformationService>(new ContainerControlledLifetimeManager());
			this.m_Container.RegisterType<IExportEventLogService, ExportEventLogService>(new ContainerControlledLifetimeManager());

			// The same view type is registered twice under two names, giving loading and export
			// each their own navigation target.
			this.m_Container.RegisterType<object, Controls.Launching.LaunchingView>("EventLogLoadingView");
			this.m_Container.RegisterType<object, Controls.Launching.LaunchingView>("EventLogExportView");
		}
    }
}
