/*
 * Prism module that registers the profile services and views in a Unity container once Initialize
 * is called by the module loader. The view model and the picture-import service are registered as
 * container singletons, and the two views are registered under string names so they can be
 * resolved as plain objects.
 */
using System;
using System.Globalization;
using Braroren.Security.TwinLoad.Modules.MyProfile.Services;
using Braroren.Security.TwinLoad.Modules.MyProfile.ViewModels;
using Braroren.Security.TwinLoad.Modules.MyProfile.Views;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.MyProfile
{
    /// <summary>
    /// Module that add the functionnality to modify information about the current user.
    /// </summary>
    public class MyProfileModule : IModule
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container">Unity container</param>
        /// <param name="logger">Logger</param>
        public MyProfileModule(IUnityContainer container, ILoggerFacade logger)
        {
            // The logger is checked first because the container check below uses m_Logger to log
            // its failure before throwing.
            if (logger == null)
            {
                throw new ArgumentNullException("logger", "The parameter 'logger' is null");
            }
            m_Logger = logger;

            if (container == null)
            {
                string errorMessage = GetType().Name + " - Constructor MyProfileModule - The parameter 'container' is null.";
                m_Logger.Log(errorMessage, Category.Exception, Priority.Medium);

                throw new ArgumentNullException("container", "The parameter 'container' is null");
            }
            m_Container = container;
        }

        #region Member Variables

        private readonly ILoggerFacade m_Logger;

        private readonly IUnityContainer m_Container;

        #endregion

        #region Public Methods

        /// <summary>
        /// Init the module
        /// - register the services and views of the module
        /// </summary>
        public void Initialize()
        {
            m_Logger.Log(string.Format(CultureInfo.InvariantCulture, "Initialization of module {0}", GetType().Name), Category.Info, Priority.Medium);

            // ContainerControlledLifetimeManager makes every resolve of MyProfileViewModel from
            // this container return the same instance.
            m_Container.RegisterType<MyProfileViewModel>(new ContainerControlledLifetimeManager());
            m_Container.RegisterType<IImportMyProfilePictureService, ImportMyProfilePictureService>(new ContainerControlledLifetimeManager());

            // Views are registered as object under the names "PasswordView" and "MyProfileView" so
            // they can be resolved by name; these use Unity's default transient lifetime, so each
            // resolve creates a new view.
            m_Container.RegisterType<object, PasswordView>("PasswordView");
            m_Container.RegisterType<object, MyProfileView>("MyProfileView");
        }
        #endregion
    }
}
