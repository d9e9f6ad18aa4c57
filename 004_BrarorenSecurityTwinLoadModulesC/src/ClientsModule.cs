using System;
using System.Globalization;
using Braroren.Security.TwinLoad.Modules.Clients.ViewModels;
using Braroren.Security.TwinLoad.Modules.Clients.Views;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.Clients
{
    /// <summary>
    /// Prism module that registers the client list view model and the client views in the shared
    /// Unity container, so they can be resolved by their string names.
    /// </summary>
    public class ClientsModule : IModule
    {
        #region Private fields

        private readonly ILoggerFacade m_Logger;

        private readonly IUnityContainer m_Container;

        #endregion

        #region ClientsModule initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientsModule" /> class.
        /// </summary>
        /// <param name="container">The specified container to register on	.</param>
        /// <param name="logger">The specified logger.</param>
        /// <exception cref="ArgumentNullException">In case logger's parameter is null.</exception>
        public ClientsModule(IUnityContainer container, ILoggerFacade logger)
        {
            // The logger is checked first because the container check below logs through it before
            // throwing.
            if (logger == null)
            {
                throw new ArgumentNullException("logger", "The parameter 'logger' is null");
            }

            m_Logger = logger;

            // Check not null Arguments Parameters
            if (container == null)
            {
                string message = GetType().Name
                                 + " - Constructor ClientsModule - The parameter 'container' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);

                throw new ArgumentNullException("container", "The parameter 'container' is null");
            }

            m_Container = container;
        }

        #endregion

        #region Public methods

        #region "Implement the interface IModule methods"

        /*****************************************************************/
        /// <summary>
        /// Initializes all Modules information of this module
        /// </summary>
        /*****************************************************************/

        public void Initialize()
        {
            // Trace module initialization.
            m_Logger.Log(string.Format(CultureInfo.InvariantCulture, "Initialization of module {0}", GetType().Name), Category.Info, Priority.Medium);

            // Register ViewModel and View of ClientsViewModel 
            m_Container.RegisterType<ClientsViewModel>(new ContainerControlledLifetimeManager());
            // Views are registered as object under string names; these names are the keys used to
            // resolve or navigate to them, so renaming one breaks every lookup by that name.
            m_Container.RegisterType<object, ClientsView>("ClientsView");

            // Register View of ClientView 
            m_Container.RegisterType<object, ClientView>("ClientView");

            // Register View of ClientFromInstallationView 
            m_Container.RegisterType<object, ClientFromInstallationView>("ClientFromInstallationView");

            // Register View of DeleteClientConfirmationPopupView 
            m_Container.RegisterType<object, DeleteClientConfirmationPopupView>("DeleteClientConfirmationPopupView");
        }

        #endregion

        #endregion
    }
}
