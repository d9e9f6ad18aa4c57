using Braroren.Security.TwinLoad.Modules.SystemCommand.Services;
using Braroren.Security.TwinLoad.Modules.SystemCommand.Views;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand
{
    using System;
    using System.Globalization;

    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Modularity;
    using Microsoft.Practices.Unity;

    /// <summary>
    /// Module class.
    /// </summary>
    public class SystemCommandModule : IModule
    {
        /// <summary>
        /// Logging facility.
        /// </summary>
        private readonly ILoggerFacade m_Logger;

        /// <summary>
        /// Unity container.
        /// </summary>
        private readonly IUnityContainer m_Container;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemCommandModule"/> class.
        /// </summary>
        /// <param name="container">Unity container.</param>
        /// <param name="logger">Logging facility.</param>
        public SystemCommandModule(IUnityContainer container, ILoggerFacade logger)
        {
            // The logger is checked and stored first so that a null container can still be logged
            // before the exception is thrown.
            if (logger == null)
            {
                throw new ArgumentNullException("logger", "The parameter 'logger' is null");
            }

            this.m_Logger = logger;

            // A null container is logged as well as thrown, because the module has no later chance
            // to register anything.
            if (container == null)
            {
                this.m_Logger.Log(this.GetType().Name + " - Constructor SystemCommandModule - The parameter 'container' is null.", Category.Exception, Priority.Medium);
                throw new ArgumentNullException("container", "The parameter 'container' is null");
            }

            this.m_Container = container;
        }

        /// <summary>
        /// This method is called after the module is successfully loaded, calling the required services from the container.
        /// </summary>
        public void Initialize()
        {
            // InvariantCulture keeps the log text the same whatever the machine's locale is.
            this.m_Logger.Log(string.Format(CultureInfo.InvariantCulture, "Initialization of module {0}", this.GetType().Name), Category.Info, Priority.Medium);

            // The service must be mapped before it is resolved so that the container can build it
            // with its dependencies.
            m_Container.RegisterType<ILaunchingCommandService, LaunchingCommandService>(new ContainerControlledLifetimeManager());
            var launchingCommandService = m_Container.Resolve<LaunchingCommandService>();
            // This instance replaces the type mapping above, so every later request for
            // ILaunchingCommandService gets this one shared object.
            m_Container.RegisterInstance(typeof(ILaunchingCommandService), launchingCommandService, new ContainerControlledLifetimeManager());

            // Register views to container

            // -- Main view
            this.m_Container.RegisterType(typeof(object), typeof(SystemCommandMenuView), "SystemCommandMenuView");

            // -- Tabs content views
            this.m_Container.RegisterType(typeof(object), typeof(CommandReceptorContentView), "CommandReceptorContentView");
            // Views are registered as object under a string name, so each name is the key they are
            // resolved by and must match the requests made for it.
            this.m_Container.RegisterType(typeof(object), typeof(CommandRelayContentView), "CommandRelayContentView");
            this.m_Container.RegisterType(typeof(object), typeof(CommandSystemContentView), "CommandSystemContentView");

            // -- Parameters windows views
            this.m_Container.RegisterType(typeof(object), typeof(AddCommandChannelLabelView), "AddCommandChannelLabelView");
            this.m_Container.RegisterType(typeof(object), typeof(SystemCommandLaunchingView), "SystemCommandLaunchingView");
        }
    }
}
