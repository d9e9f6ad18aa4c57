using System;
using System.Globalization;
using Braroren.Security.TwinLoad.Controls.Launching;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Command.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Inorec.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.InputCard.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Relay.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.HandBadge.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Impl;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using System.Windows;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Views.Report;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Views.Report.CoverPage;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Views.Report.InstallationSummary;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Views.Report.FrontPage;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder
{
	/// <summary>
	/// CompositeServices\DeviceViewFinder【装置选择器】界面模组
	/// </summary>
    public class DeviceViewFinderModule : IModule
    {
        #region Member

        /// <summary>
        /// 记录器对象
        /// </summary>
        private ILoggerFacade m_Logger;

        /// <summary>
        /// Unity依赖注入容器
        /// </summary>
        private IUnityContainer m_Container;

		/// <summary>
		/// 本模组的样式（主题）档案相对路径
		/// </summary>
		private const string StylePath = "Themes/Generic.xaml";

		#endregion

        #region Constructor

		/// <summary>
        /// 描述：【装置选择器】模组的完整构造方法。
        /// </summary>
        /// <param name="container">Unity依赖注入服务容器的引用</param>
        /// <param name="logger">记录器对象的引用</param>
        public DeviceViewFinderModule(IUnityContainer container, ILoggerFacade logger)
        {
            // 参数校验
            if (null == logger)
            {
                // The logger is checked first and without logging, since there is no logger yet to
                // write the failure to.
                throw new ArgumentNullException("logger", "The parameter 'logger' is null");
            }

            // The logger is stored before the container check on purpose: the null-container
            // branch below logs through m_Logger, and would fail if this order were swapped.
            this.m_Logger = logger;

            if (null == container)
            {
                // GetType().Name gives the runtime type's name, so for this class the message
                // reads "DeviceViewFinderModule - Constructor DeviceViewFinderModule - The
                // parameter 'container' is null."
                string strMsg = this.GetType().Name + " - Constructor DeviceViewFinderModule - The parameter 'container' is null.";
                // The failure is logged as an exception-category entry before the throw, so it is
                // recorded even if the caller swallows the exception.
                this.m_Logger.Log(strMsg, Category.Exception, Priority.Medium);
                // Throwing here means no instance ever exists with a null container, so both
                // fields are usable in Initialize.
                throw new ArgumentNullException("container", "The parameter 'container' is null");
            }

            // Reached only when both arguments are non-null, so m_Logger and m_Container are never
            // null after construction.
            this.m_Container = container;            
        }

        #endregion

        #region Interface Implementation

		#region IModule

		/// <summary>
        /// 描述：实现接口的"初始化"方法
        /// </summary>
        public void Initialize()
        {
            // 调用本程序集中自身的记录器提供的"Log"方法
            this.m_Logger.Log(
                string.Format(CultureInfo.InvariantCulture, "Initialization of module {0}", this.GetType().Name),
                Category.Info,
                Priority.Medium);

            // Modules contain the startup logic required to initialize a piece of functionality. 
            // The dependency injection container in the CompositeServices should not be configured inside these modules, but can in the Bootstrapper UnityBootstrapper.ConfigureContainer class.
            // unlike with the WPF Composite Application Guidance (PRISM) programming model, 
            // modules in the CompositeServices do not load their own screens or screen regions directly.

            // Register the Unity services
            this.m_Container.RegisterType<ILoadingService, LoadingService>(
                new ContainerControlledLifetimeManager());
            // The alarm screen asks for the loading service under this name.
            this.m_Container.RegisterType<ILoadingService, LoadingService>("DeviceWizardLoadingService",
                new ContainerControlledLifetimeManager());

            // ContainerControlledLifetimeManager makes the first Resolve create the instance, and
            // later resolves of the same registration return that same object. Each registration
            // gets its own manager, so the default and the "DeviceWizardLoadingService"
            // loading-service mappings above yield two separate LoadingService instances.
            this.m_Container.RegisterType<ILaunchingUpdateFirmwareService, LaunchingUpdateFirmwareService>(
                new ContainerControlledLifetimeManager());

            this.m_Container.RegisterType<ILaunchingTransferVocalMessagesService, LaunchingTransferVocalMessagesService>(
                new ContainerControlledLifetimeManager());

            // Registered like the launching services: one shared CameraCommunicationService for
            // every consumer that resolves the interface without a name.
            this.m_Container.RegisterType<ICameraCommunicationService, CameraCommunicationService>(
                new ContainerControlledLifetimeManager());

            this.m_Container.RegisterType<ILaunchingImportExportConfigurationService, LaunchingImportExportConfigurationService>(
                new ContainerControlledLifetimeManager());

            // A default (unnamed) registration, so a later unnamed registration of the same
            // interface in the container would replace this mapping.
            this.m_Container.RegisterType<IImportExportTypicalConfigurationService, ImportExportTypicalConfigurationService>(
				new ContainerControlledLifetimeManager());

            // A single ReportService instance is shared by every resolution of IReportService in
            // this container.
            this.m_Container.RegisterType<IReportService, ReportService>(
                new ContainerControlledLifetimeManager());

            this.m_Container.RegisterType<IExportOnlineWarrantyService, ExportOnlineWarrantyService>(
                new ContainerControlledLifetimeManager());

            this.m_Container.RegisterType<ILaunchingDeleteHandBadgeService, LaunchingDeleteHandBadgeService>(
                new ContainerControlledLifetimeManager());

			this.m_Container.RegisterType<ILaunchingTransferAccessCodesService, LaunchingTransferAccessCodesService>(
				new ContainerControlledLifetimeManager());

			// This is the last service registration; the theme merge and view registrations
			// follow, so every service interface is mapped before any view is.
			this.m_Container.RegisterType<ILaunchingViewSnapshotService, LaunchingViewSnapshotService>(
				new ContainerControlledLifetimeManager());

			
			// 加载所有跟本模块相关的WPF资源

			// 将本模块的WPF样式（主题）加载到当前应用程序的全局
			Application.Current.Resources.MergedDictionaries.Add(
					new ResourceDictionary
					{
						Source =
							new Uri(string.Format("pack://application:,,,/{0};component/{1}", this.GetType().Assembly.GetName().Name, StylePath))
					});

			// 将本模组的所有视图类型"注册(放入)"容器，以备日后使用
			this.m_Container.RegisterType<object, ChangeAccessCodePopupView>("ChangeAccessCodePopupView");
			// Views are registered with no lifetime manager, so Unity's default transient lifetime
			// applies and each Resolve builds a new view. Mapping from object under a name lets a
			// caller get a view from the string alone, e.g. Resolve<object>("AlarmSystemView"),
			// without referencing the view's type.
			this.m_Container.RegisterType<object, AlarmSystemView>("AlarmSystemView");
            this.m_Container.RegisterType<object, InputCardView>("InputCardView");
			this.m_Container.RegisterType<object, AlarmView>("AlarmView");
			this.m_Container.RegisterType<object, InorecView>("InorecView");
			this.m_Container.RegisterType<object, TransmittorView>("TransmittorView");
			this.m_Container.RegisterType<object, CommandView>("CommandView");
			this.m_Container.RegisterType<object, DetectorView>("DetectorView");
			this.m_Container.RegisterType<object, PlugView>("PlugView");
			this.m_Container.RegisterType<object, RelayView>("RelayView");
			this.m_Container.RegisterType<object, HandBadgeView>("HandBadgeView");
            // The string name, not the type, is the lookup key; callers must use the exact
            // spelling given here.
            this.m_Container.RegisterType<object, ConfigurationView>("ConfigurationView");
			this.m_Container.RegisterType<object, DeviceSynthesisView>("DeviceSynthesisView");
			this.m_Container.RegisterType<object, InstallationSynthesisView>("InstallationSynthesisView");
			this.m_Container.RegisterType<object, ChangeChannelItemPopupView>("ChangeChannelItemPopupView");
			this.m_Container.RegisterType<object, CameraView>("CameraView");
			this.m_Container.RegisterType<object, CamerasConfigurationView>("CamerasConfigurationView");
			// The key differs from the type name: a request for "SearchingCamerasView" yields a
			// CamerasResearchingView, while "CamerasResearchingView" has no mapping here.
			this.m_Container.RegisterType<object, CamerasResearchingView>("SearchingCamerasView");
			this.m_Container.RegisterType<object, CameraPreviewView>("CameraPreviewView");
			this.m_Container.RegisterType<object, DetectorCamerasAssociationView>("DetectorCamerasAssociationView");
			this.m_Container.RegisterType<object, ConfigurationRestorationChoiceView>("ConfigurationRestorationChoiceView");
			this.m_Container.RegisterType<object, InstallationReportOptionsView>("InstallationReportOptionsView");
			// Another key that differs from its type: "ChangeIdentificationNumberPopupView" yields
			// a ChangeServiceCodeIdentificationNumberView.
			this.m_Container.RegisterType<object, ChangeServiceCodeIdentificationNumberView>("ChangeIdentificationNumberPopupView");
			this.m_Container.RegisterType<object, TransferAccessCodesSelectionView>("TransferAccessCodesSelectionView");
			this.m_Container.RegisterType<object, DetectorSnapshotCodeTestView>("DetectorSnapshotCodeTestView");
			this.m_Container.RegisterType<object, CarirViewSnapshotWithExclusionZonesView>("CarirViewSnapshotWithExclusionZonesView");
			this.m_Container.RegisterType<object, CarirViewSnapshotWithLensBundlesView>("CarirViewSnapshotWithLensBundlesView");
			this.m_Container.RegisterType<object, CarirCoverBladesView>("CarirCoverBladesView");
			this.m_Container.RegisterType<object, TransmittorLoaderView>("TransmittorLoaderView");			
			// The report views from the Report namespaces follow, each under its own type name, as
			// transient views like the ones above.
			this.m_Container.RegisterType<object, ReportHeaderView>("ReportHeaderView");
			this.m_Container.RegisterType<object, FrontPageView>("FrontPageView");
			this.m_Container.RegisterType<object, AlarmSystemCompleteSummaryView>("AlarmSystemCompleteSummaryView");
			this.m_Container.RegisterType<object, CommandsSummaryView>("CommandsSummaryView");
			// Plural and singular keys, such as "CommandsSummaryView" and "CommandSummaryView",
			// map to two distinct types and must not be confused.
			this.m_Container.RegisterType<object, CommandSummaryView>("CommandSummaryView");
			this.m_Container.RegisterType<object, HandBadgeSummaryView>("HandBadgeSummaryView");
			this.m_Container.RegisterType<object, DetectorsSummaryView>("DetectorsSummaryView");
			this.m_Container.RegisterType<object, DetectorSummaryView>("DetectorSummaryView");
			this.m_Container.RegisterType<object, AlarmsSummaryView>("AlarmsSummaryView");
			this.m_Container.RegisterType<object, AlarmSummaryView>("AlarmSummaryView");
			this.m_Container.RegisterType<object, TransmittorsSummaryView>("TransmittorsSummaryView");
			this.m_Container.RegisterType<object, TransmittorSummaryView>("TransmittorSummaryView");
			this.m_Container.RegisterType<object, GenericTransceiversSummaryView>("GenericTransceiversSummaryView");
			this.m_Container.RegisterType<object, InorecSummaryView>("InorecSummaryView");
			this.m_Container.RegisterType<object, RelaySummaryView>("RelaySummaryView");
			this.m_Container.RegisterType<object, CamerasSummaryView>("CamerasSummaryView");
			this.m_Container.RegisterType<object, CameraSummaryView>("CameraSummaryView");
			// CoverPageView comes from the CoverPage report namespace and is the last view
			// registered under its own type name.
			this.m_Container.RegisterType<object, CoverPageView>("CoverPageView");
			// From here on, LaunchingView is registered under eleven different names. Each name
			// resolves to a new LaunchingView, so the names only tell the requests apart and do
			// not select a different view type.
			this.m_Container.RegisterType<object, LaunchingView>("FirmwareLaunchingView");
			this.m_Container.RegisterType<object, LaunchingView>("TransferVocalMessagesLaunchingView");
			this.m_Container.RegisterType<object, LaunchingView>("SaveVocalMessagesLaunchingView");
			this.m_Container.RegisterType<object, LaunchingView>("ImportExportTypicalConfigurationLaunchingView");
			// "DeviceLoadingView" does not end in "LaunchingView", yet it maps to the same
			// LaunchingView type as its neighbours.
			this.m_Container.RegisterType<object, LaunchingView>("DeviceLoadingView");
			this.m_Container.RegisterType<object, LaunchingView>("ConfigurationRestorationLaunchingView");
			this.m_Container.RegisterType<object, LaunchingView>("GenerateInstallationReportLaunchingView");
			this.m_Container.RegisterType<object, LaunchingView>("ExportOnlineWarrantyLaunchingView");
			this.m_Container.RegisterType<object, LaunchingView>("DeleteHandBadgeLaunchingView");
			this.m_Container.RegisterType<object, LaunchingView>("TransferAccessCodesLaunchingView");
			// This is the final registration, and Initialize returns without resolving anything,
			// so no view or service is built during module initialization.
			this.m_Container.RegisterType<object, LaunchingView>("ViewSnapshotLaunchingView");
        }

        #endregion

        #endregion
    }
}
