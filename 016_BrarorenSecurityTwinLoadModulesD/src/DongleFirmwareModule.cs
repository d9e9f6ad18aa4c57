/*
 * Registers the dongle firmware upgrading view model and its view with the Unity container when
 * Prism initializes the module. The container and logger come in through the constructor and are
 * checked there. Initialize then logs the module name and registers the two types.
 */
using System;
using System.Globalization;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Logging;

using Braroren.Security.TwinLoad.Modules.DongleFirmware.ViewModels;
using Braroren.Security.TwinLoad.Modules.DongleFirmware.Views;


namespace Braroren.Security.TwinLoad.Modules.DongleFirmware
{
    public class DongleFirmwareModule : IModule
    {
        #region Attributes
        private readonly ILoggerFacade m_Logger;
        private readonly IUnityContainer m_Container;
        #endregion
        #region Constructors
        public DongleFirmwareModule(IUnityContainer container, ILoggerFacade logger)
        {
            // The logger is checked first because the container check below reports its own
            // failure through it.
            if (logger == null)
            {
                throw new ArgumentNullException("logger", "The parameter 'logger' is null");
            }
            this.m_Logger = logger;
            if (container == null)
            {
                string s = this.GetType().Name + " - Constructor DongleFirmwareModule - The parameter 'container' is null.";
                this.m_Logger.Log(s, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("container", "The parameter 'container' is null");
            }
            this.m_Container = container;
        }
        #endregion
        #region IModule Members
        public void Initialize()
        {
            this.m_Logger.Log(string.Format(CultureInfo.InvariantCulture, "Initialization of module {0}", this.GetType().Name), Category.Info, Priority.Medium);

            // The type is registered as itself, so resolving it lets the container build it and
            // supply the service its constructor asks for.
            this.m_Container.RegisterType<DongleFirmwareUpgradingViewModel>(new InjectionMember[0]);

            // The view is mapped from Object under a string name, so a request for Object with
            // that exact name yields this view; callers must use the same spelling.
            this.m_Container.RegisterType<Object, DongleFirmwareUpgradingView>("DongleFirmwareUpgradingView", new InjectionMember[0]);
        }
        #endregion
    }
}
