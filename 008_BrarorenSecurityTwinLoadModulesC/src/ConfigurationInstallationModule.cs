#region Using Directives

using System;
using System.Globalization;
using Braroren.Security.TwinLoad.Modules.ConfigurationInstallation.Views;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;

#endregion

namespace Braroren.Security.TwinLoad.Modules.ConfigurationInstallation
{
    /// <summary>
    /// Represents the configuration installation module: the device tree of the open installation,
    /// the save of its configuration and the "save changes?" confirmation.
    /// </summary>
    public class ConfigurationInstallationModule : IModule
    {
        #region Private Fields

        /// <summary>
        /// Represents the logger facade.
        /// </summary>
        private readonly ILoggerFacade m_Logger;

        /// <summary>
        /// Represents the container.
        /// </summary>
        private readonly IUnityContainer m_Container;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="ConfigurationInstallationModule"/> class.
        /// </summary>
        /// <param name="container">
        /// The container.
        /// </param>
        /// <param name="logger">
        /// The logger.
        /// </param>
        public ConfigurationInstallationModule(IUnityContainer container, ILoggerFacade logger)
        {
            if (logger == null)
            {
                throw new ArgumentNullException("logger", "The parameter 'logger' is null");
            }

            m_Logger = logger;

            if (container == null)
            {
                string message = this.GetType().Name + " - Constructor ConfigurationInstallationModule - The parameter 'container' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("container", "The parameter 'container' is null");
            }

            m_Container = container;
        }

        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// Called by the host once the module is loaded.
        /// </summary>
        public void Initialize()
        {
            m_Logger.Log(string.Format(CultureInfo.InvariantCulture, "Initialization of module {0}", this.GetType().Name), Category.Info, Priority.Medium);

            // The views are registered under the contract type object with the names used in the
            // navigation and dialog URLs.
            m_Container.RegisterType<object, InstallationConfigurationMenuView>("InstallationConfigurationMenuView");
            m_Container.RegisterType<object, ConfigurationSaveView>("ConfigurationSaveView");
            m_Container.RegisterType<object, SaveConfirmationPopupView>("SaveConfirmationPopupView");
        }

        #endregion

        #endregion
    }
}
