/*
 * Sets up the after-sales service module for a Prism application that uses Unity as its container.
 * The container hands the logger and container to the constructor, which checks both before
 * anything else runs. When Initialize is called, it logs a start message and registers two
 * singleton services in the container. It also registers several view types under string keys and
 * merges this assembly's theme dictionary into the application resources. Code elsewhere can then
 * resolve these views by key.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Controls.Launching;
using Braroren.Security.TwinLoad.Core.Services;
using Braroren.Security.TwinLoad.Core.Services.EventLog;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.Services;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.AlarmSystem;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.Views;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.Views.Alarm;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.Views.AlarmSystem;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.Views.Command;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.Views.Detector;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.Views.Plug;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.Views.Transmittor;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService
{
    /// <summary>
    /// SAV menu Launcher/Loader module description
    /// </summary>
    [Module(ModuleName = "AfterSalesServiceModule")]
    public class AfterSalesServiceModule : IModule
    {
        private const string STYLES_PATH = "Themes/Generic.xaml";

        #region Fields

        private readonly ILoggerFacade m_Logger;
        private readonly IUnityContainer m_Container;
        
        #endregion Fields

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="AfterSalesServiceModule" /> class.
        /// </summary>
        /// <param name="container">The container injected automatically by Unity.</param>
        /// <param name="logger">The logger injected automatically by Unity.</param>
        public AfterSalesServiceModule(IUnityContainer container,
                           ILoggerFacade logger)
        {
            // The logger is checked and stored first, so a missing container can still be logged
            // before the constructor throws.
            if (logger == null)
            {
                throw new ArgumentNullException("logger", "The parameter 'logger' is null");
            }
            this.m_Logger = logger;

            if (container == null)
            {
                string errorMessage = string.Concat(this.GetType().Name,
                    " - Constructor AfterSalesServiceModule - The parameter 'container' is null.");
                // The error is logged before the exception is thrown, so the failure is recorded
                // even if the caller catches the exception.
                this.m_Logger.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("container", "The parameter 'container' is null");

            }
            this.m_Container = container;
            
        }
        #endregion Constructor

        /// <summary>
        /// The initialize method overrides the Prism.Modularity.IModule.Initialize method to perform any module initialization
        /// occurring at applicationn startup.
        /// </summary>
        public void Initialize()
        {
            // The message is formatted with the invariant culture, so the log text is the same
            // whatever the thread's culture is.
            m_Logger.Log(String.Format(CultureInfo.InvariantCulture, "Initialization of module {0}", GetType().Name),
                Category.Info, Priority.Medium);

            #region Registered items dependency injections

            // Register the LoadingView service in the container as a singleton
            this.m_Container.RegisterType<ILoadingService, LoadingService>(
                new ContainerControlledLifetimeManager());

            // Each view is registered against object under a string name, so callers must resolve
            // it with that exact key. No lifetime manager is given, so Unity builds a new instance
            // on each resolve. Registering the same key again replaces the earlier mapping.
            this.m_Container.RegisterType<object, AfterSalesServiceMenuView>("AfterSalesServiceMenuView");
            this.m_Container.RegisterType<object, AlarmSystemView>("AfterSalesServiceAlarmSystemView");
            this.m_Container.RegisterType<object, PlugView>("AfterSalesServicePlugView");
            this.m_Container.RegisterType<object, CommandView>("AfterSalesServiceCommandView");
            this.m_Container.RegisterType<object, DetectorView>("AfterSalesServiceDetectorView");
            this.m_Container.RegisterType<object, AlarmView>("AfterSalesServiceAlarmView");
            this.m_Container.RegisterType<object, TransmittorView>("AfterSalesServiceTransmittorView");
            this.m_Container.RegisterType<object, DeviceSynthesisView>("DeviceSynthesisView");
            #endregion Registered items dependency injections

            #region styles local

            // Add local resources
            Application.Current.Resources.MergedDictionaries.Add( new ResourceDictionary() { Source = new Uri(string.Format("pack://application:,,,/{0};component/{1}", this.GetType().Assembly.GetName().Name, STYLES_PATH)) });

            #endregion

            #region LoadingView dependency injections

            // LaunchingView is registered here under this key and again further down under a
            // second key. Both keys resolve to separate, newly built LaunchingView instances.
            this.m_Container.RegisterType<object, LaunchingView>("AfterSalesServiceLoadingView");

            #endregion LoadingView

            #region Export event log service

            // Register the export event log service in the container as a singleton
            this.m_Container.RegisterType<IExportEventLogService, ExportEventLogService>(
                new ContainerControlledLifetimeManager());

            // This is the second key for LaunchingView, used for event log export. It sits next to
            // the singleton export service so that both are available once Initialize has
            // finished.
            this.m_Container.RegisterType<object, LaunchingView>("EventLogExportView");

            #endregion Export event log service
        }
    }
}
