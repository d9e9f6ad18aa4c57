/*
 * Implements a Prism module whose only job at start-up is to make the configuration manager view
 * resolvable from the Unity container. The constructor takes the container and logger and rejects
 * null for either. Initialize, which Prism calls through IModule, logs the module name and then
 * registers the view.
 */
#region Using Directives

using System;
using System.Globalization;
using Braroren.Security.TwinLoad.Modules.ConfigurationManager.Views;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;

#endregion

namespace Braroren.Security.TwinLoad.Modules.ConfigurationManager
{
    /// <summary>
    /// Represents the configuration manager module.
    /// </summary>
    public class ConfigurationManagerModule : IModule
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
        /// Initializes an instance of the <see cref="ConfigurationManagerModule"/> class.
        /// </summary>
        /// <param name="container">
        /// The container.
        /// </param>
        /// <param name="logger">
        /// The logger.
        /// </param>
        public ConfigurationManagerModule(IUnityContainer container, ILoggerFacade logger)
        {
            // The logger is checked and stored first so that a null container can still be
            // reported through it before the exception is thrown.
            if (logger == null)
            {
                throw new ArgumentNullException("logger", "The parameter 'logger' is null");
            }

            m_Logger = logger;

            if (container == null)
            {
                string message = this.GetType().Name + " - Constructor ConfigurationManagerModule - The parameter 'container' is null.";
                m_Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("container", "The parameter 'container' is null");
            }

            m_Container = container;
        }

        #endregion

        #region Methods

        #region Public Methods


        public void Initialize()
        {
            m_Logger.Log(string.Format(CultureInfo.InvariantCulture, "Initialization of module {0}", this.GetType().Name), Category.Info, Priority.Medium);

            // Registering under type object with a string name lets callers resolve the view by
            // name alone, e.g. Resolve<object>("ConfigurationManagerView"). With no lifetime
            // manager given, Unity creates a new view instance on each resolve.
            m_Container.RegisterType<object, ConfigurationManagerView>("ConfigurationManagerView");
        }

        #endregion

        #endregion
    }
}
