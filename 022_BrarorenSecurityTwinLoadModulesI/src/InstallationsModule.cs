/*
 * Registers this module's view models and views in the Unity container, then shows the
 * installations list in the main region. The constructor checks the logger first, so a null
 * container can still be logged before it throws. Initialize has to register the views before it
 * navigates, because the navigation finds "InstallationsView" by the name given to it here.
 */
using System;
using System.Globalization;
using Braroren.Security.TwinLoad.Core.Services;
using Braroren.Security.TwinLoad.Core.Services.Settings;
using Braroren.Security.TwinLoad.Modules.Installations.ViewModels;
using Braroren.Security.TwinLoad.Modules.Installations.Views;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.Installations
{
    public class InstallationsModule : IModule
    {
        readonly private ILoggerFacade m_Logger;
        readonly private IUnityContainer m_Container;

        /// <summary>
        /// Both arguments are required; a null logger throws at once without logging, since nothing
        /// is left to log through.
        /// </summary>
        public InstallationsModule(IUnityContainer container, ILoggerFacade logger)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("logger", "The parameter 'logger' is null");
            }
            m_Logger = logger;

            if (container == null)
            {
                // GetType() gives the runtime type, which can be a subclass, while DeclaringType
                // names the class that declares this constructor.
                string message = this.GetType().Name + " - Constructor " + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + " - The parameter 'container' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("container", "The parameter 'container' is null");
            }
            m_Container = container;
        }

        public void Initialize()
        {
            m_Logger.Log(string.Format(CultureInfo.InvariantCulture, "Initialization of module {0}", this.GetType().Name), Category.Info, Priority.Medium);

            // Register custom types
            m_Container.RegisterType<InstallationsViewModel>(new ContainerControlledLifetimeManager());
            // These view models use the default lifetime, so each resolve makes a fresh instance,
            // while InstallationsViewModel above is one shared instance for as long as the
            // container lives.
            m_Container.RegisterType<AlarmSystemsDiscoveredViewModel>();
            m_Container.RegisterType<InstallationAddViewModel>();
            m_Container.RegisterType<InstallationConnectionViewModel>();
            m_Container.RegisterType<InstallationRefreshViewModel>();
            // Views are registered as object under a name, because region navigation resolves its
            // target as object by the text of the URI. Each name must match its navigation URI
            // exactly, as "InstallationsView" does below.
            m_Container.RegisterType<object, InstallationsView>("InstallationsView");
            m_Container.RegisterType<object, InstallationAddView>("InstallationAddView");
            m_Container.RegisterType<object, InstallationConnectionView>("InstallationConnectionView");
            m_Container.RegisterType<object, InstallationRefreshView>("InstallationRefreshView");
            m_Container.RegisterType<object, AlarmSystemsDiscoveredView>("AlarmSystemsDiscoveredView");
            m_Container.RegisterType<object, InstallationRenameView>("InstallationRenameView");
            m_Container.RegisterType<object, InstallationEditReminderNoteView>("InstallationEditReminderNoteView");
            m_Container.RegisterType<object, InstallationReminderNoteWarningView>("InstallationReminderNoteWarningView");

            // Display view
            m_Container.Resolve<IRegionManager>().RequestNavigate("MainRegion", new Uri("InstallationsView", UriKind.Relative));
        }
    }
}
