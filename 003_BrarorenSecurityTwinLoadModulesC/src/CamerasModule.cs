/*
 * A Prism module that checks and stores its constructor arguments. When initialized, it logs its
 * own type name and registers the cameras menu view in the Unity container under a fixed name, so
 * the view can later be resolved by that name.
 */
using System;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using System.Globalization;
using Braroren.Security.TwinLoad.Modules.Cameras.Views;

namespace Braroren.Security.TwinLoad.Modules.Cameras
{
    public class CamerasModule : IModule
    {
        private readonly ILoggerFacade m_Logger;
        private readonly IUnityContainer m_Container;

        public CamerasModule(IUnityContainer container, ILoggerFacade logger)
        {

            // The logger is checked and stored first because the container check below logs
            // through it before throwing.
            if (logger == null) throw new ArgumentNullException("logger", "The parameter 'logger' is null");
            m_Logger = logger;

            if (container == null)
            {
                string txtLog;
                txtLog = GetType().Name + " - Constructor CamerasModule - The parameter 'container' is null.";
                m_Logger.Log(txtLog, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("container", "The parameter 'container' is null");

            }

            m_Container = container;
        }

        public void Initialize()
        {
            m_Logger.Log(String.Format(CultureInfo.InvariantCulture, "Initialization of module {0}", this.GetType().Name), Category.Info, Priority.Medium);
            // The view is registered as object with a name, so resolving object under
            // "CamerasMenuView" gives a new CamerasMenuView each time, under Unity's default
            // transient lifetime.
            m_Container.RegisterType<object, CamerasMenuView>("CamerasMenuView");

        }
    }
}
