/*
 * Runs the camera configuration view for one installation: it loads the device that holds the
 * video user parameters, works out the network situation, and lets the user add, edit, remove and
 * associate cameras. Device loading, camera configuration, camera addition and camera-state
 * reading each run on their own Thread. When each finishes, its completion handler is posted to
 * the WPF dispatcher, and that handler closes the busy dialog and starts the next step, so the
 * normal order is: load, then plug discovery or reading, then modem discovery or camera
 * configuration. Modem discovery values are staged in the Temporary fields and only adopted once
 * the launching command answers. Every user edit goes through OnValueChanged, which marks the view
 * edited. OnApplyEvent writes the working values back to the device, and OnCancelEvent reloads
 * them from it.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.ViewModels
{
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Unity;

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Windows;
    
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Camera;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.System;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data;
    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Modules.SystemCommand.Services;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.Models;
    using Braroren.Security.TwinLoad.Infrastructure;
    using Braroren.Security.TwinLoad.Infrastructure.Events;
    using Braroren.Security.TwinLoad.Infrastructure.Events.Camera;
    using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
    using Braroren.Security.TwinLoad.Infrastructure.EventArgs.Camera;
    using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Helpers.Threading;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

    public partial class CamerasConfigurationViewModel : CommonDeviceGenericViewModel
    {
        // Constants Declaration

        protected const int NETWORK_DISCOVERY_NO_RESULT_WARNING_DISPLAY_TIME = 1000;

        /// <summary>
        /// These three constants are read only by GetCameraConfigurationStateUnconfiguratedMessage.
        /// A camera whose Manufacturer equals this string has its StillImageUrl compared with the
        /// two paths below.
        /// </summary>
        private const string MANUFACTURER_DAITEM = "DAITEM";
        /// <summary>
        /// A still-image path that counts as high resolution. It is only meaningful when the
        /// device's PlugCameraHighDefinition setting is not Active, because that is the mismatch
        /// case.
        /// </summary>
        private const string DAITEM_STILLIMAGEURL_HIGHRESOLUTION = "/cgi-bin/snapshot_vga.cgi";
        /// <summary>
        /// A still-image path that counts as low resolution. It is only meaningful when the
        /// device's PlugCameraHighDefinition setting is Active, because that is the mismatch case.
        /// </summary>
        private const string DAITEM_STILLIMAGEURL_LOWRESOLUTION = "/cgi-bin/snapshot_mobile.cgi";

        // Attributes Declaration

        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;
        /// <summary>
        /// Set in OnNavigatedTo from the "installationid" navigation parameter. Its Id is used for
        /// device loading, for the researching dialog's query string, and for every CameraModel
        /// built from the device.
        /// </summary>
        private InstallationBo m_InstallationSelected;
        /// <summary>
        /// Set by the loading worker and cleared in OnNavigatedFrom. Apply, cancel, addition, mode
        /// changes, tooltips and OnValueChanged all read it, so those paths assume loading has
        /// succeeded.
        /// </summary>
        private IPluggableDevice003Bo m_InstallationDeviceWithUserParametersVideo;

        /// <summary>
        /// Uuids of cameras removed since the last apply or cancel. They travel with
        /// CameraListResetEvent after a parameter reading, and the list is emptied by
        /// OnNavigatedTo, OnApplyEvent and OnCancelEvent.
        /// </summary>
        private IList<string> m_ForbiddenCameraUuidsForNodes;

        // Network Declarations

        private PlugNetworkAddress m_GatewayIpAddress;
        /// <summary>
        /// Working UPnP values, together with m_GatewayIpAddress, that OnApplyEvent writes to the
        /// device. They come from the device on load and on cancel, or from discovery once the
        /// modem check succeeds.
        /// </summary>
        private UpnpIgdProfile m_UpnpIgdProfile;
        private int m_UpnpPort;
        private string m_UpnpUrl;

        /// <summary>
        /// Staging copies of the first UPnP device found by discovery.
        /// OnIsSameLocalNetworkAsIgdEnabledModemFinished adopts them when the command returns no
        /// values, or uses them as fallbacks when the values are short or fail to parse.
        /// </summary>
        private PlugNetworkAddress m_GatewayIpAddressTemporary;
        private UpnpIgdProfile m_UpnpIgdProfileTemporary;
        private int m_UpnpPortTemporary;
        private string m_UpnpUrlTemporary;

        // Threads Declarations

        private Thread m_DeviceLoadingSimulationThread;
        /// <summary>
        /// One Thread per kind of long operation. Each launcher creates a new worker only when its
        /// field is null or the last worker has ended, so a request made while that operation is
        /// still running is silently dropped.
        /// </summary>
        private Thread m_CamerasConfigurationSimulationThread;
        private Thread m_CamerasAdditionSimulationThread;
        private Thread m_CamerasVideoParametersReadingSimulationThread;
        private Thread m_DisplayNetworkDiscoveryNoResultWarningThread;

        // Event Tokens Declaration

        private SubscriptionToken m_CloseApplicationEventToken;

        // Command Declarations

        private DelegateCommand m_NetworkDiscoveryCommand;

        /// <summary>
        /// Each command is created on first read of its property, so every binding gets the same
        /// instance.
        /// </summary>
        private DelegateCommand m_CamerasResearchingCommand;
        private DelegateCommand m_ConfigureCamerasCommand;
        private DelegateCommand<CameraModel> m_RemoveCameraCommand;
        
        /// <summary>
        /// These two commands take their CameraModel or DetectorModel from the binding's command
        /// parameter.
        /// </summary>
        private DelegateCommand<CameraModel> m_CameraPreviewCommand;
        private DelegateCommand<DetectorModel> m_DetectorCamerasAssociationCommand;

        // Services Declarations

        private IDiscoveryService m_DiscoveryService;
        private IDeviceCatalogService m_DeviceCatalogService;
        private IInstallationService m_InstallationService;
        private IConfigurationService m_ConfigurationService;
        /// <summary>
        /// Used for everything that talks to cameras: configuring them for use, reading a hardware
        /// address over ONVIF, flagging configured state, and pruning the database on apply.
        /// </summary>
        private ICameraCommunicationService m_CameraCommunicationService;
        private IDialogBoxService m_DialogService;
        private ICameraInformationsService m_CameraInformationsService;
        /// <summary>
        /// Answers through two events subscribed in OnNavigatedTo: one for the modem network check
        /// and one for the plug's local address. Neither answer returns from the call itself.
        /// </summary>
        private ILaunchingCommandService m_LaunchingCommandService;

        // Decorated Properties Declaration

        private CameraVideoModeModel m_SelectedMode;
        private string m_NetworkName;
        private string m_NetworkDiscoveryToolTip;
        /// <summary>
        /// True from the start of device loading or plug discovery until the plug address answer
        /// arrives. UPnP discovery results are ignored while it is true, and the plug address
        /// answer is only handled while it is true.
        /// </summary>
        private bool m_IsLoadingOrDiscoveringPlug;
        /// <summary>
        /// Set once the device is loaded. It gates all camera features, together with
        /// IsInstallationDeviceWithUserParametersVideoLoaded.
        /// </summary>
        private bool m_IsInstallationDeviceWithUserParametersVideoFirmwareVersionEnough;
        private bool m_IsSameLocalNetworkAsIgdEnabledModem;
        /// <summary>
        /// False only while the device's stored mode is Unconfigured. Running modem discovery sets
        /// it to true whatever discovery finds.
        /// </summary>
        private bool m_IsVideoModeConfigured;
        
        private DelegateCommand m_VideoModeToolTipCommand;
        /// <summary>
        /// True only when the modem check really ran as a command and answered "not the same
        /// network". It selects the plug-specific wording over the generic wording for both the
        /// warning and the tooltip.
        /// </summary>
        private bool m_IsIgdEnabledModemLaunchingCommandFailed;
        /// <summary>
        /// A one-shot request flag. DisplayNetworkDiscoveryNoResultWarning resets it before
        /// starting the delayed warning, so each request shows the warning at most once.
        /// </summary>
        private bool m_NetworkDiscoveryNoResultWarningToDisplay;

        // Underlying ViewModels

        private CamerasResearchingViewModel m_CamerasResearchingViewModel;
        /// <summary>
        /// Popup view models are rebuilt each time a popup opens and are dropped in
        /// OnNavigatedFrom. The close callbacks read their results only while these fields are
        /// non-null.
        /// </summary>
        private DetectorCamerasAssociationViewModel m_DetectorCamerasAssociationViewModel;
        /// <summary>
        /// Resolved from the container after each successful load. Its ValueChanged event feeds
        /// OnValueChanged, and Validate checks only this sub view model.
        /// </summary>
        private CameraOnOffAssociationsViewModel m_CameraOnOffAssociations;

        // Composition Declarations

        public DelegateCommand NetworkDiscoveryCommand
        {
            get
            {
                // Lazy creation is not synchronized. It relies on being read from the UI thread by
                // the bindings.
                if (m_NetworkDiscoveryCommand == null)
                    m_NetworkDiscoveryCommand = new DelegateCommand(OnLaunchNetworkDiscovery);

                return m_NetworkDiscoveryCommand;
            }
        }

        public DelegateCommand CamerasResearchingCommand
        {
            get
            {
                if (m_CamerasResearchingCommand == null)
                    m_CamerasResearchingCommand = new DelegateCommand(OnLaunchCamerasResearching);

                return m_CamerasResearchingCommand;
            }
        }

        public DelegateCommand ConfigureCamerasCommand
        {
            get
            {
                if (m_ConfigureCamerasCommand == null)
                    m_ConfigureCamerasCommand = new DelegateCommand(OnLaunchConfigureCamerasThread);

                return m_ConfigureCamerasCommand;
            }
        }

        public DelegateCommand<CameraModel> RemoveCameraCommand
        {
            get
            {
                if (m_RemoveCameraCommand == null)
                    m_RemoveCameraCommand = new DelegateCommand<CameraModel>(OnRemoveCamera);

                return m_RemoveCameraCommand;
            }
        }

        public DelegateCommand<CameraModel> CameraPreviewCommand
        {
            get
            {
                if (m_CameraPreviewCommand == null)
                    m_CameraPreviewCommand = new DelegateCommand<CameraModel>(OnLaunchCameraPreview);

                return m_CameraPreviewCommand;
            }
        }

        public DelegateCommand<DetectorModel> DetectorCamerasAssociationCommand
        {
            get
            {
                if (m_DetectorCamerasAssociationCommand == null)
                    m_DetectorCamerasAssociationCommand = new DelegateCommand<DetectorModel>(OnLaunchDetectorCamerasAssociation);

                return m_DetectorCamerasAssociationCommand;
            }
        }

        /// <summary>
        /// The constructor makes all four lists ObservableCollection instances, so the view sees
        /// adds, removes and clears. CamerasPendingApproval holds cameras picked in the researching
        /// popup until their hardware address has been read.
        /// </summary>
        public IList<CameraModel> AllCameras { get; set; }
        public IList<CameraModel> CamerasPendingApproval { get; set; }
        public IList<DetectorModel> Detectors { get; set; }
        /// <summary>
        /// Rebuilt by InitializeModes with three entries when the modem is on the network and two
        /// otherwise.
        /// </summary>
        public IList<CameraVideoModeModel> Modes { get; set; }

        public CameraVideoModeModel SelectedMode
        {
            get { return m_SelectedMode; }
            set
            {
                if (!Equals(value, m_SelectedMode))
                {
                    m_SelectedMode = value;
                    // A null selection is stored without side effects. A real selection first
                    // renumbers remote ports when it is Expert, then marks the view edited.
                    // InitializeModes writes the field directly so that it never reaches this
                    // path.
                    if (m_SelectedMode != null)
                    {
                        HandleSelectedModeChangedEffects(m_SelectedMode);
                        OnValueChanged(this, null, null);
                    }

                    RaisePropertyChanged(() => SelectedMode);

                    // Needed because IsVideoModeToolTipDisplayable depends on the selected mode
                    // and has no setter of its own to raise its change.
                    UpdateIsAnyUnconfiguratedCamerasAndVideoMode();
                }
            }
        }

        // Sub-ViewModels
        public CameraOnOffAssociationsViewModel CameraOnOffAssociations
        {
            get { return m_CameraOnOffAssociations; }
            set
            {
                if (m_CameraOnOffAssociations != value)
                {
                    m_CameraOnOffAssociations = value;
                    RaisePropertyChanged(() => CameraOnOffAssociations);
                }
            }
        }

        public string NetworkName
        {
            get { return m_NetworkName; }
            set
            {
                if (value != m_NetworkName)
                {
                    m_NetworkName = value;
                    RaisePropertyChanged(() => NetworkName);
                }
            }
        }

        public string NetworkDiscoveryToolTip
        {
            get { return m_NetworkDiscoveryToolTip; }
            set
            {
                if (value != m_NetworkDiscoveryToolTip)
                {
                    m_NetworkDiscoveryToolTip = value;
                    RaisePropertyChanged(() => NetworkDiscoveryToolTip);
                }
            }
        }

        public bool IsLoadingOrDiscoveringPlug
        {
            get { return m_IsLoadingOrDiscoveringPlug; }
            set
            {
                if (!value.Equals(m_IsLoadingOrDiscoveringPlug))
                {
                    m_IsLoadingOrDiscoveringPlug = value;
                    RaisePropertyChanged(() => IsLoadingOrDiscoveringPlug);
                }
            }
        }

        public bool IsInstallationDeviceWithUserParametersVideoFirmwareVersionEnough
        {
            get { return m_IsInstallationDeviceWithUserParametersVideoFirmwareVersionEnough; }
            set
            {
                if (!value.Equals(m_IsInstallationDeviceWithUserParametersVideoFirmwareVersionEnough))
                {
                    m_IsInstallationDeviceWithUserParametersVideoFirmwareVersionEnough = value;
                    RaisePropertyChanged(() => IsInstallationDeviceWithUserParametersVideoFirmwareVersionEnough);
                }
            }
        }

        public bool IsSameLocalNetworkAsInstallation
        {
            // The value is kept in the configuration service, not in this instance, so it survives
            // this view model being rebuilt on a later navigation.
            get { return m_ConfigurationService.IsSameLocalNetworkAsInstallation; }
            set
            {
                if (!value.Equals(m_ConfigurationService.IsSameLocalNetworkAsInstallation))
                {
                    m_ConfigurationService.IsSameLocalNetworkAsInstallation = value;
                    RaisePropertyChanged(() => IsSameLocalNetworkAsInstallation);

                    // Update Sub-ViewModels
                    if (CameraOnOffAssociations != null)
                    {
                        // The sub view model only exists after a successful load, which is why the
                        // null check is there. It keeps its own copy of this flag, so it is pushed
                        // on every change.
                        CameraOnOffAssociations.IsSameLocalNetworkAsInstallation = value;
                    }
                }
            }
        }

        public bool IsSameLocalNetworkAsIgdEnabledModem
        {
            get { return m_IsSameLocalNetworkAsIgdEnabledModem; }
            set
            {
                if (!value.Equals(m_IsSameLocalNetworkAsIgdEnabledModem))
                {
                    m_IsSameLocalNetworkAsIgdEnabledModem = value;
                    RaisePropertyChanged(() => IsSameLocalNetworkAsIgdEnabledModem);
                }
            }
        }

        public bool IsVideoModeConfigured
        {
            get { return m_IsVideoModeConfigured; }
            set
            {
                if (!value.Equals(m_IsVideoModeConfigured))
                {
                    m_IsVideoModeConfigured = value;
                    RaisePropertyChanged(() => IsVideoModeConfigured);

                    UpdateIsAnyUnconfiguratedCamerasAndVideoMode();
                }
            }
        }

        public bool IsVideoModeToolTipDisplayable
        {
            get
            {
                // The tooltip button only appears when connected, on the installation's network,
                // with at least one camera, and with one of the two modes that have a tooltip
                // body. Because this is computed, UpdateIsAnyUnconfiguratedCamerasAndVideoMode has
                // to raise its change.
                return IsConnectedMode &&
                       IsSameLocalNetworkAsInstallation &&
                       IsAnyCameras &&
                       SelectedMode != null &&
                       (SelectedMode.VideoMode == AlarmSystemVideoMode.Expert ||
                        SelectedMode.VideoMode == AlarmSystemVideoMode.PlugAndPlayCamera);
            }
        }

        public DelegateCommand VideoModeToolTipCommand
        {
            get
            {
                if (m_VideoModeToolTipCommand == null)
                    m_VideoModeToolTipCommand = new DelegateCommand(OnLaunchVideoModeToolTip);

                return m_VideoModeToolTipCommand;
            }
        }

        public bool IsInstallationDeviceWithUserParametersVideoLoaded
        {
            // Also stored in the configuration service. DeviceLoadingThreadHandler reads it to
            // skip reloading from the alarm system on later visits.
            get { return m_ConfigurationService.IsInstallationDeviceWithUserParametersVideoLoaded; }
            set
            {
                if (!value.Equals(m_ConfigurationService.IsInstallationDeviceWithUserParametersVideoLoaded))
                {
                    m_ConfigurationService.IsInstallationDeviceWithUserParametersVideoLoaded = value;
                    RaisePropertyChanged(() => IsInstallationDeviceWithUserParametersVideoLoaded);
                }
            }
        }

        public bool IsAnyCameras
        {
            // AllCameras is created in the constructor and this class only clears it afterwards,
            // so the count is read without a null check.
            get { return (AllCameras.Count > 0); }
        }

        public bool IsAnyUnconfiguratedCameras
        {
            get
            {
                // An empty list gives false. Otherwise the result is true as soon as one camera
                // reports IsConfigurated as false.
                if (IsAnyCameras)
                    return AllCameras.Any(camera => !camera.IsConfigurated);

                return false;
            }
        }

        public bool IsIgdEnabledModemLaunchingCommandFailed
        {
            get { return m_IsIgdEnabledModemLaunchingCommandFailed; }
            set
            {
                if (!value.Equals(m_IsIgdEnabledModemLaunchingCommandFailed))
                {
                    m_IsIgdEnabledModemLaunchingCommandFailed = value;
                    RaisePropertyChanged(() => IsIgdEnabledModemLaunchingCommandFailed);
                }
            }
        }

        public bool NetworkDiscoveryNoResultWarningToDisplay
        {
            get { return m_NetworkDiscoveryNoResultWarningToDisplay; }
            set
            {
                if (!value.Equals(m_NetworkDiscoveryNoResultWarningToDisplay))
                {
                    m_NetworkDiscoveryNoResultWarningToDisplay = value;
                    RaisePropertyChanged(() => NetworkDiscoveryNoResultWarningToDisplay);
                }
            }
        }

        private CameraModel m_SelectedCameraItem;
        public CameraModel SelectedCameraItem
        {
            get { return m_SelectedCameraItem; }
            set
            {
                if (!Equals(value, m_SelectedCameraItem))
                {
                    m_SelectedCameraItem = value;
                    // Picking a camera navigates straight to its configuration view. Clearing the
                    // selection to null only raises the change.
                    if (m_SelectedCameraItem != null)
                    {
                        m_SelectedCameraItem.NavigateToConfigurationView();
                    }

                    RaisePropertyChanged(() => SelectedCameraItem);
                }
            }
        }

        private DetectorModel m_SelectedDetectorItem;
        public DetectorModel SelectedDetectorItem
        {
            get { return m_SelectedDetectorItem; }
            set
            {
                if (!Equals(value, m_SelectedDetectorItem))
                {
                    m_SelectedDetectorItem = value;
                    if (m_SelectedDetectorItem != null)
                    {
                        // Picking a detector opens the association popup when the conditions in
                        // OnLaunchDetectorCamerasAssociation hold. The popup's close handler
                        // resets this property to null, so choosing the same detector again is a
                        // real change and reopens it.
                        OnLaunchDetectorCamerasAssociation(m_SelectedDetectorItem);
                    }

                    RaisePropertyChanged(() => SelectedDetectorItem);
                }
            }
        }
        
        // Constructor Declaration

        public CamerasConfigurationViewModel(IInstallationService  installationService,
                                             IConfigurationService configurationService,
                                             IDiscoveryService discoveryService,
                                             IDeviceCatalogService deviceCatalogService,
                                             ILaunchingCommandService launchingCommandService,
                                             ICameraCommunicationService cameraCommunicationService,
                                             IDialogBoxService dialogBoxService,
                                             ICameraInformationsService cameraInformationsService)
            : base()
        {
            // Parameters Eligibility
            if (installationService == null)
            {
                // Each missing service is logged and rejected with ArgumentNullException before
                // any field is assigned, so a half-built instance never exists. The logger comes
                // from the base class, which is already constructed at this point.
                string debugMessage = this.GetType().Name +
                    " - Constructor - The parameter 'installationService' is null.";

                this.Logger.Log(debugMessage, Category.Info, Priority.Low);
                throw new ArgumentNullException("installationService", "The parameter 'installationService' is null");
            }
            if (configurationService == null)
            {
                string debugMessage = this.GetType().Name +
                    " - Constructor - The parameter 'configurationService' is null.";

                this.Logger.Log(debugMessage, Category.Info, Priority.Low);
                throw new ArgumentNullException("configurationService", debugMessage); 
            }
            if (discoveryService == null)
            {
                string debugMessage = this.GetType().Name +
                    " - Constructor - The parameter 'discoveryService' is null.";

                this.Logger.Log(debugMessage, Category.Info, Priority.Low);
                throw new ArgumentNullException("discoveryService", debugMessage); 
            }
            if (deviceCatalogService == null)
            {
                string debugMessage = this.GetType().Name +
                    " - Constructor - The parameter 'deviceCatalogService' is null.";

                this.Logger.Log(debugMessage, Category.Info, Priority.Low);
                throw new ArgumentNullException("deviceCatalogService", debugMessage); 
            }
            if (launchingCommandService == null)
            {
                string debugMessage = this.GetType().Name +
                    " - Constructor - The parameter 'launchingCommandService' is null.";

                this.Logger.Log(debugMessage, Category.Info, Priority.Low);
                throw new ArgumentNullException("launchingCommandService", debugMessage);
            }
            if (cameraCommunicationService == null)
            {
                string debugMessage = this.GetType().Name +
                    " - Constructor - The parameter 'cameraCommunicationService' is null.";

                this.Logger.Log(debugMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("cameraCommunicationService", "The parameter 'cameraCommunicationService' is null");
            }
            if (dialogBoxService == null)
            {
                string debugMessage = this.GetType().Name +
                    " - Constructor - The parameter 'dialogBoxService' is null.";

                this.Logger.Log(debugMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("dialogBoxService", "The parameter 'dialogBoxService' is null");
            }
            if (cameraInformationsService == null)
            {
                string debugMessage = this.GetType().Name +
                    " - Constructor - The parameter 'cameraInformationsService' is null.";

                this.Logger.Log(debugMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("cameraInformationsService", "The parameter 'cameraInformationsService' is null");
            }
            
            // Logic
            m_InstallationService = installationService;
            // The services are kept for the whole lifetime of the instance. Cleanup only detaches
            // event handlers from them.
            m_ConfigurationService = configurationService;
            m_DiscoveryService = discoveryService;
            m_DeviceCatalogService = deviceCatalogService;
            m_LaunchingCommandService = launchingCommandService;
            m_CameraCommunicationService = cameraCommunicationService;
            m_DialogService = dialogBoxService;
            m_CameraInformationsService = cameraInformationsService;

            // The collections are created once here and afterwards only cleared and refilled, so
            // bindings made to them stay valid across navigations.
            AllCameras = new ObservableCollection<CameraModel>();
            CamerasPendingApproval = new ObservableCollection<CameraModel>();
            Detectors = new ObservableCollection<DetectorModel>();
            Modes = new ObservableCollection<CameraVideoModeModel>();

            // Filled by camera removal and emptied at the points listed on its declaration.
            m_ForbiddenCameraUuidsForNodes = new List<string>();

            // Sets the title that the base class shows for this module.
            DeviceName = LocalizationStrings.CamerasModule;
        }
        
        // Methods Implementation

        private void OnCloseApplicationEvent(object obj)
        {
            // Eligibility Tests
            // None

            // Logic
            // Unsubcribe Services Events
            m_DiscoveryService.DiscoveryOver -= OnDiscoveryFinished;
            // Together with the removal above it, detaches the service handlers when the
            // application closes, so the discovery and launching services stop calling into this
            // instance. The same removals are repeated in OnNavigatedFrom and Cleanup.
            m_LaunchingCommandService.IsSameLocalNetworkAsIgdEnabledModemResult -= OnIsSameLocalNetworkAsIgdEnabledModemFinished;
            m_LaunchingCommandService.InstallationDeviceWithUserParametersVideoLocalNetworkAddressResult -= OnInstallationDeviceWithUserParametersVideoLocalNetworkAddressFinished;
        }
        
        /// <summary>
        /// Stops the active camera-state reader and waits for any pending warning delay to end. It
        /// then detaches every subscription made in OnNavigatedTo and drops the device and popup
        /// view models.
        /// </summary>
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Eligibility Tests
            if (m_CamerasVideoParametersReadingSimulationThread != null &&
                m_CamerasVideoParametersReadingSimulationThread.IsAlive)
            {
                // Background readers are stopped before leaving, because their dispatcher
                // callbacks use fields that are cleared just below. Returning reloads and reads again.
                m_CamerasVideoParametersReadingSimulationThread.Abort();
                // Aborting the reader skips the busy-off publish at the end of its worker, so the
                // busy indicator is cleared here instead.
                EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(false, string.Empty, string.Empty));
            }

            if (m_DisplayNetworkDiscoveryNoResultWarningThread != null &&
                m_DisplayNetworkDiscoveryNoResultWarningThread.IsAlive)
            {
                // Join blocks the UI thread for at most what remains of the 1000 ms
                // NETWORK_DISCOVERY_NO_RESULT_WARNING_DISPLAY_TIME sleep. After the sleep the
                // worker only posts the warning to the dispatcher and ends.
                m_DisplayNetworkDiscoveryNoResultWarningThread.Join();
            }

            // Logic
            base.OnNavigatedFrom(navigationContext);

            // Unsubcribe Services Events
            m_DiscoveryService.DiscoveryOver -= OnDiscoveryFinished;
            m_LaunchingCommandService.IsSameLocalNetworkAsIgdEnabledModemResult -= OnIsSameLocalNetworkAsIgdEnabledModemFinished;
            m_LaunchingCommandService.InstallationDeviceWithUserParametersVideoLocalNetworkAddressResult -= OnInstallationDeviceWithUserParametersVideoLocalNetworkAddressFinished;

            // Memory Release
            m_InstallationDeviceWithUserParametersVideo = null;
            // A later OnNavigatedTo reloads the device through the loading worker, and each popup
            // rebuilds its own view model when it opens.
            m_CamerasResearchingViewModel = null;
            m_DetectorCamerasAssociationViewModel = null;

            // Unsubcribe Events
            if (m_CloseApplicationEventToken != null)
            {
                // The token is kept from the subscribe call in OnNavigatedTo. Unsubscribing with
                // it removes exactly that one subscription.
                this.EventAggregator.GetEvent<CloseApplicationEvent>()
                                    .Unsubscribe(m_CloseApplicationEventToken);
            }
        }

        /// <summary>
        /// Resolves the installation and alarm system and empties the lists. It then subscribes to
        /// the service events and the close event, and starts loading only when an installation was
        /// found.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Eligibility Tests
            // None

            // Logic
            base.OnNavigatedTo(navigationContext);

            Guid installationId;
            // An id that does not parse leaves Guid.Empty in installationId. If FindByIds then
            // returns nothing, m_InstallationSelected stays null and no loading starts.
            Guid.TryParse(navigationContext.Parameters["installationid"], out installationId);
            m_InstallationSelected = m_InstallationService.FindByIds(new List<Guid> {installationId}).FirstOrDefault();
            // The cast gives null when the current alarm system is not an IAlarmSystemDeviceBo.
            // Its detectors are read later, in
            // InitializeInstallationDeviceWithUserParametersVideoCameras.
            m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

            AllCameras.Clear();
            CamerasPendingApproval.Clear();
            Detectors.Clear();
            // Removals left over from a previous visit are forgotten along with the camera list
            // itself.
            m_ForbiddenCameraUuidsForNodes.Clear();

            // Subcribe Services Events
            m_DiscoveryService.DiscoveryOver += OnDiscoveryFinished;
            // Each visit adds one handler and OnNavigatedFrom removes it, so handlers do not pile
            // up over repeated navigations.
            m_LaunchingCommandService.IsSameLocalNetworkAsIgdEnabledModemResult += OnIsSameLocalNetworkAsIgdEnabledModemFinished;
            m_LaunchingCommandService.InstallationDeviceWithUserParametersVideoLocalNetworkAddressResult += OnInstallationDeviceWithUserParametersVideoLocalNetworkAddressFinished;

            // Subcribe Events
            m_CloseApplicationEventToken = EventAggregator.GetEvent<CloseApplicationEvent>()
                                                          .Subscribe(OnCloseApplicationEvent);

            if (m_InstallationSelected != null)
            {
                // The worker reports back on the UI thread through OnDeviceLoadingThreadFinished
                // or OnDeviceLoadingThreadFinishedWithErrors.
                OnLaunchDeviceLoadingThread();
            }
        }

        private void OnLaunchPlugDiscovery()
        {
            // Eligibility Tests
            // None

            // Logic
            EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(true, LocalizationStrings.InstallationDeviceWithUserParametersVideoResearching, LocalizationStrings.InstallationDeviceWithUserParametersVideoResearchingMessage));
            // The flag must be set before the request goes out. The answer handler ignores any
            // answer that arrives while the flag is false.
            IsLoadingOrDiscoveringPlug = true;
            // The answer arrives through
            // InstallationDeviceWithUserParametersVideoLocalNetworkAddressResult, which is handled
            // by OnInstallationDeviceWithUserParametersVideoLocalNetworkAddressFinished.
            m_LaunchingCommandService.GetInstallationDeviceWithUserParametersVideoLocalNetworkAddress();
        }

        private void OnLaunchNetworkDiscovery()
        {
            // Eligibility Tests
            // None

            // Logic
            EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(true, LocalizationStrings.GetNetworkInformationsTitle, LocalizationStrings.GetNetworkInformationsContent));
            // Results come back through DiscoveryOver. The busy indicator published above is
            // cleared when the modem check completes in
            // OnIsSameLocalNetworkAsIgdEnabledModemFinished.
            m_DiscoveryService.LaunchDiscoveryIgdEnabledModems();
        }
        
        private void OnDiscoveryFinished(IList<DiscoveryDeviceBo> discoveredDevices, DiscoveryType discoveryType)
        {
            // DiscoveryOver may be raised off the UI thread, so handling is moved onto it before
            // any bound property or collection is touched.
            ThreadingHelper.ExecuteOnUiThread(() =>
            {
               OnDiscoveryFinishedHandler(discoveredDevices, discoveryType);
            });
        }

        private void OnDiscoveryFinishedHandler(IList<DiscoveryDeviceBo> discoveredDevices, DiscoveryType discoveryType)
        {
            // Only UPnP results matter here. Results of any other discovery type are ignored, and
            // so are UPnP results that arrive while a plug load or discovery is running.
            if (discoveryType == DiscoveryType.UPnP)
            {
                // Logic
                if (!IsLoadingOrDiscoveringPlug)
                {
                    // Launching discovery counts as having configured the video mode. This stops
                    // OnLaunchCamerasVideoParametersReadingThreadFinished from starting discovery
                    // again.
                    IsVideoModeConfigured = true;

                    if (discoveredDevices.Any())
                    {
                        // Only the first discovered device is considered. Any further devices in
                        // the list are ignored.
                        DiscoveryDeviceBo selectedDevice = discoveredDevices.First();

                        try
                        {
                            PlugNetworkAddress operationalGateway = new PlugNetworkAddress(selectedDevice.ContactAddress, readFromDns: true);

                            // The discovered values are only staged here. Whether they are adopted
                            // depends on the modem check's answer.
                            m_GatewayIpAddressTemporary = operationalGateway;
                            // A device with no profile defaults to WANIPConnection. The same
                            // default is used for the byte sent to the command below.
                            m_UpnpIgdProfileTemporary = selectedDevice.Profile.HasValue ? selectedDevice.Profile.Value : UpnpIgdProfile.WANIPConnection;
                            m_UpnpPortTemporary = selectedDevice.ContactPort;
                            m_UpnpUrlTemporary = selectedDevice.ControlUrl;

                            // The profile enum travels as a byte. The answer comes back through
                            // IsSameLocalNetworkAsIgdEnabledModemResult, which is handled by the
                            // two-argument overload.
                            m_LaunchingCommandService.GetIsSameLocalNetworkAsIgdEnabledModem(operationalGateway.ToString(false), selectedDevice.ContactPort, (byte)(selectedDevice.Profile.HasValue ? selectedDevice.Profile.Value : UpnpIgdProfile.WANIPConnection), selectedDevice.ControlUrl);
                        }
                        catch (Exception ex)
                        {
                            string debugMessage = this.GetType().Name +
                                " - Method OnDiscoveryFinishedHandler - The decyphering of the contact address threw an exception: " + ex.Message;

                            this.Logger.Log(debugMessage, Category.Exception, Priority.Medium);
                            // A contact address that cannot be read is treated as "not on the
                            // modem's network" with commandWasLaunched false.
                            // IsIgdEnabledModemLaunchingCommandFailed therefore stays false and
                            // the generic warning text is shown.
                            OnIsSameLocalNetworkAsIgdEnabledModemFinished(false, new string[] {string.Empty}, false);
                        }
                    }
                    else
                    {
                        // No device found takes the same path as a bad address, so the user gets
                        // the generic no-result warning.
                        OnIsSameLocalNetworkAsIgdEnabledModemFinished(false, new string[] {string.Empty}, false);
                    }
                }
            }
        }

        private void OnIsSameLocalNetworkAsIgdEnabledModemFinished(bool isSameLocalNetworkAsIgdEnabledModem, string[] igdEnabledModemValues)
        {
            // Matches the service event's signature. An answer coming from the service always
            // means the command ran, hence true.
            OnIsSameLocalNetworkAsIgdEnabledModemFinished(isSameLocalNetworkAsIgdEnabledModem, igdEnabledModemValues, true);
        }

        /// <summary>
        /// Closes the busy indicator, then decides which gateway and UPnP values to use, which mode
        /// list to build, and whether to warn. The decision rests on whether the modem was found on
        /// the same local network.
        /// </summary>
        private void OnIsSameLocalNetworkAsIgdEnabledModemFinished(bool isSameLocalNetworkAsIgdEnabledModem, string[] igdEnabledModemValues, bool commandWasLaunched)
        {
            // Eligibility Tests
            // None

            // Logic
            EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(false, string.Empty, string.Empty));

            if (isSameLocalNetworkAsIgdEnabledModem)
            {
                // Returned values override the staged ones position by position: gateway, port,
                // profile, URL. For example, an answer with two elements replaces the gateway and
                // port and keeps the staged profile and URL.
                if (commandWasLaunched &&
                    igdEnabledModemValues != null)
                {
                    // Try to parse returned values
                    PlugNetworkAddress operationalGateway;
                    int operationalUpnpPort;
                    UpnpIgdProfile operationalUpnpIgdProfile;
                    string operationalUpnpUrl;
                    try
                    {
                        operationalGateway = igdEnabledModemValues.Length >= 1 ? new PlugNetworkAddress(igdEnabledModemValues[0]) : m_GatewayIpAddressTemporary;
                        // int.Parse throws on text that is not a number. The catch below then
                        // handles it like any other parse failure.
                        operationalUpnpPort = igdEnabledModemValues.Length >= 2 ? int.Parse(igdEnabledModemValues[1]) : m_UpnpPortTemporary;
                        operationalUpnpIgdProfile = igdEnabledModemValues.Length >= 3 ? ConvertValueAsEnum<UpnpIgdProfile>(igdEnabledModemValues[2]) : m_UpnpIgdProfileTemporary;
                        operationalUpnpUrl = igdEnabledModemValues.Length >= 4 ? igdEnabledModemValues[3] : m_UpnpUrlTemporary;
                    }
                    catch (Exception ex)
                    {
                        string debugMessage = this.GetType().Name +
                            " - Method OnIsSameLocalNetworkAsIgdEnabledModemFinished - The decyphering of the contact address threw an exception: " + ex.Message;

                        this.Logger.Log(debugMessage, Category.Exception, Priority.Medium);
                        // A single failure discards all returned values, not just the bad one, and
                        // the whole staged set from discovery is used instead.
                        operationalGateway = m_GatewayIpAddressTemporary;
                        operationalUpnpPort = m_UpnpPortTemporary;
                        operationalUpnpIgdProfile = m_UpnpIgdProfileTemporary;
                        operationalUpnpUrl = m_UpnpUrlTemporary;
                    }

                    m_GatewayIpAddress = operationalGateway;
                    m_UpnpPort = operationalUpnpPort;
                    m_UpnpIgdProfile = operationalUpnpIgdProfile;
                    m_UpnpUrl = operationalUpnpUrl;
                }
                else
                {
                    // When the call was not a real command or returned no array, the staged
                    // discovery results are adopted unchanged.
                    m_GatewayIpAddress = m_GatewayIpAddressTemporary;
                    m_UpnpIgdProfile = m_UpnpIgdProfileTemporary;
                    m_UpnpPort = m_UpnpPortTemporary;
                    m_UpnpUrl = m_UpnpUrlTemporary;
                }

                // The flag must be set before InitializeModes runs, because InitializeModes picks
                // the three-mode list only while IsSameLocalNetworkAsIgdEnabledModem is true.
                IsSameLocalNetworkAsIgdEnabledModem = true;

                IsIgdEnabledModemLaunchingCommandFailed = false;
                NetworkDiscoveryNoResultWarningToDisplay = false;

                // With the three-mode list, PlugAndPlayTotal maps to the first entry, which
                // becomes the selection.
                InitializeModes(AlarmSystemVideoMode.PlugAndPlayTotal);
            }
            else
            {
                // The default address is what load and cancel read back as "not on the modem's
                // network", so that state is preserved through apply. The port, profile and URL
                // keep their earlier values.
                m_GatewayIpAddress = PlugNetworkAddress.DefaultPlugNetworkAddress;
                IsSameLocalNetworkAsIgdEnabledModem = false;

                // True only for a real command that said no. A discovery that found nothing, or an
                // address that could not be read, leaves it false.
                IsIgdEnabledModemLaunchingCommandFailed = commandWasLaunched;
                NetworkDiscoveryNoResultWarningToDisplay = true;

                // In the two-mode list, PlugAndPlayCamera maps to the first entry.
                InitializeModes(AlarmSystemVideoMode.PlugAndPlayCamera);
            }

            // Both branches mark the view edited, because the gateway and the selected mode have
            // changed.
            OnValueChanged(this, null, null);

            // Only the failure branch leaves the flag true, so the delayed warning appears only
            // when the modem was not found.
            DisplayNetworkDiscoveryNoResultWarning();
        }

        /// <summary>
        /// Handles the plug's local address answer. A null or empty result means the plug was not
        /// found on this machine's network.
        /// </summary>
        private void OnInstallationDeviceWithUserParametersVideoLocalNetworkAddressFinished(string result)
        {
            // Eligibility Tests
            if (IsLoadingOrDiscoveringPlug)
            {
                // Logic
                IsSameLocalNetworkAsInstallation = !string.IsNullOrEmpty(result);
                // Recorded in the configuration service so that later loads in connected mode go
                // straight to database reading instead of discovering the plug again.
                m_ConfigurationService.IsCamerasConfigurationPlugsDiscovered = true;

                // Cleared before branching, so any repeated answer after this point is ignored.
                IsLoadingOrDiscoveringPlug = false;

                if (IsSameLocalNetworkAsInstallation)
                {
                    // The plug's local address is kept in the configuration service. The
                    // plug-and-play tooltip body reads it from there.
                    m_ConfigurationService.InstallationDeviceWithUserParametersVideoLocalNetworkAddress = new PlugNetworkAddress(result);
                    // Reading camera states from the cameras themselves, with the busy popup
                    // shown. Its completion handler then chains to modem discovery or camera
                    // configuration.
                    OnLaunchCamerasVideoParametersReadingByCommunicationThread(isReadingFromCamerasPopupRequired: true);
                }
                else
                {
                    // Off the installation's network nothing is read: the busy indicator is
                    // cleared, the camera list is reset, and the computed properties are
                    // refreshed.
                    EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(false, string.Empty, string.Empty));
                    EventAggregator.GetEvent<CameraListResetEvent>().Publish(new CameraListResetEventArgs(true));
                    UpdateIsAnyUnconfiguratedCamerasAndVideoMode();
                }
            }
        }

        private void OnLaunchDeviceLoadingThread()
        {
            this.Logger.Log("Starts the Device Loading",
                            Category.Info, Priority.Low);

            // A new loader starts only when none has run yet or the last one has finished. A
            // request made during loading is dropped. The same guard is used by every other worker
            // launcher in this class.
            if (m_DeviceLoadingSimulationThread == null ||
                (m_DeviceLoadingSimulationThread != null &&
                !m_DeviceLoadingSimulationThread.IsAlive))
            {
                EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(true, LocalizationStrings.InstallationDeviceWithUserParametersVideoLoading, LocalizationStrings.InstallationDeviceWithUserParametersVideoLoadingMessage));
                // Set here as well as in OnLaunchPlugDiscovery, so UPnP results that arrive during
                // loading are ignored.
                IsLoadingOrDiscoveringPlug = true;

                // Launch Simulation
                m_DeviceLoadingSimulationThread = new Thread(new ThreadStart(this.DeviceLoadingThreadHandler))
                {
                    Name = "Worker Device Loading",
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                };

                // Each worker copies the calling thread's culture and UI culture, so any localized
                // text it produces matches the view's language.
                m_DeviceLoadingSimulationThread.Start();
            }
        }

        private void DeviceLoadingThreadHandler()
        {
            try
            {
                // In connected mode the device carrying the video user parameters is read from the
                // alarm system once per configuration; after that, and offline, the configuration
                // service's copy is used.
                if (IsConnectedMode &&
                    !IsInstallationDeviceWithUserParametersVideoLoaded)
                {
                    m_ConfigurationService.LoadInstallationDeviceWithUserParametersVideo(m_InstallationSelected.Id);
                }

                // The copy is read whether or not it was just loaded. A null copy makes
                // OnDeviceLoadingThreadFinished skip every initialization step.
                m_InstallationDeviceWithUserParametersVideo = m_ConfigurationService.GetInstallationDeviceWithUserParametersVideo(m_InstallationSelected.Id);

                // Close DialogBox
                if (Application.Current != null &&
                    Application.Current.Dispatcher != null)
                {
                    // Completion is posted to the dispatcher because it sets bound properties and
                    // collections. If there is no application or dispatcher, nothing is posted.
                    Application.Current.Dispatcher.BeginInvoke(new Action(this.OnDeviceLoadingThreadFinished), new object[] { });
                }
            }
            catch (Exception ex)
            {
                // An abort from Cleanup ends the worker silently. Any other exception goes to
                // ExecuteOnUiThread, whose delegate runs the error handler and then rethrows the
                // exception on that side. The other four workers follow the same pattern.
                if (!(ex is ThreadAbortException))
                {
                    this.ExecuteOnUiThread(delegate
                    {
                        OnDeviceLoadingThreadFinishedWithErrors();

                        throw ex;
                    }, true);
                }
            }
        }

        private void OnDeviceLoadingThreadFinished()
        {
            // Logic
            if (m_InstallationDeviceWithUserParametersVideo != null)
            {
                IsInstallationDeviceWithUserParametersVideoLoaded = true;
                // Camera features need plug firmware of at least
                // FirmwareVersion.PLUG_FIRMWARE_MINIMAL_VERSION_FOR_CAMERAS. Below that version
                // none of the block below runs and the follow-up steps are skipped.
                IsInstallationDeviceWithUserParametersVideoFirmwareVersionEnough = m_InstallationDeviceWithUserParametersVideo.PlugFirmwareSoftwareVersion >= FirmwareVersion.PLUG_FIRMWARE_MINIMAL_VERSION_FOR_CAMERAS;

                if (IsInstallationDeviceWithUserParametersVideoFirmwareVersionEnough)
                {
                    // The working network values start as the device's stored ones. Discovery may
                    // replace them later.
                    m_GatewayIpAddress = m_InstallationDeviceWithUserParametersVideo.GatewayIpAddress;
                    m_UpnpIgdProfile = m_InstallationDeviceWithUserParametersVideo.UpnpIgdProfile;
                    m_UpnpPort = m_InstallationDeviceWithUserParametersVideo.UpnpPort;
                    m_UpnpUrl = m_InstallationDeviceWithUserParametersVideo.UpnpUrl;

                    // A null gateway or the default address is read as "not on the modem's
                    // network". It must be set before InitializeModes picks the mode list.
                    IsSameLocalNetworkAsIgdEnabledModem = m_GatewayIpAddress != null && !m_GatewayIpAddress.Equals(PlugNetworkAddress.DefaultPlugNetworkAddress);

                    IsIgdEnabledModemLaunchingCommandFailed = false;
                    NetworkDiscoveryNoResultWarningToDisplay = false;

                    AlarmSystemVideoMode videoMode = m_InstallationDeviceWithUserParametersVideo.VideoMode;
                    // Only an Unconfigured stored mode leaves this false. That makes the
                    // camera-state reading's completion start modem discovery.
                    IsVideoModeConfigured = (videoMode != AlarmSystemVideoMode.Unconfigured);

                    // Initialize Infos
                    InitializeModes(videoMode);
                    // Rebuilds the cameras and detectors from the device. The sub view model
                    // created next receives the same AllCameras instance.
                    InitializeInstallationDeviceWithUserParametersVideoCameras();

                    // Initialize Sub-ViewModels
                    CameraOnOffAssociations = Container.Resolve<CameraOnOffAssociationsViewModel>();
                    // The sub view model is given the alarm system, the device and the live camera
                    // list, so later changes to the list are pushed to it through UpdateCameras.
                    CameraOnOffAssociations.Initialize(m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo, m_InstallationDeviceWithUserParametersVideo, AllCameras);
                    CameraOnOffAssociations.ValueChanged += OnValueChanged;
                }
            }
            
            // Cleared on every outcome, so UPnP results are accepted again unless plug discovery
            // sets the flag once more.
            IsLoadingOrDiscoveringPlug = false;

            this.Logger.Log("Device Loading finished",
                            Category.Info, Priority.Low);

            // Close DialogBox
            DialogService.CloseDialogByModuleViewModelId(this.UniqueId, CustomDialogResult.Ok);

            EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(false, string.Empty, string.Empty));

            // The next step depends on the mode. Connected without a prior plug discovery, the
            // plug is discovered. Connected after one, camera states are read from the database.
            // Offline, the camera list is only reset.
            if (IsInstallationDeviceWithUserParametersVideoLoaded &&
                IsInstallationDeviceWithUserParametersVideoFirmwareVersionEnough)
            {
                if (IsConnectedMode &&
                    !m_ConfigurationService.IsCamerasConfigurationPlugsDiscovered)
                {
                    OnLaunchPlugDiscovery();
                }
                else if (IsConnectedMode)
                {
                    OnLaunchCamerasVideoParametersReadingByDatabaseThread();
                }
                else
                {
                    EventAggregator.GetEvent<CameraListResetEvent>().Publish(new CameraListResetEventArgs(true));
                }
            }
        }

        /// <summary>
        /// Only the flags, the dialog and the busy indicator are handled here. No camera, detector
        /// or mode is initialized, so the camera features stay off.
        /// </summary>
        private void OnDeviceLoadingThreadFinishedWithErrors()
        {
            IsLoadingOrDiscoveringPlug = false;

            this.Logger.Log("Device Loading finished with errors",
                            Category.Info, Priority.Low);

            // Close DialogBox
            DialogService.CloseDialogByModuleViewModelId(this.UniqueId, CustomDialogResult.Error);

            EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(false, string.Empty, string.Empty));
        }

        private void OnLaunchConfigureCamerasThread()
        {
            this.Logger.Log("Starts the Cameras Configuration",
                            Category.Info, Priority.Low);

            // Same single-instance guard as the device loader.
            if (m_CamerasConfigurationSimulationThread == null ||
                (m_CamerasConfigurationSimulationThread != null &&
                !m_CamerasConfigurationSimulationThread.IsAlive))
            {
                EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(true, LocalizationStrings.CamerasConfigurationTitle, LocalizationStrings.CamerasConfigurationText));

                // Launch Configuration
                m_CamerasConfigurationSimulationThread = new Thread(new ThreadStart(this.ConfigureCamerasThreadHandler))
                {
                    Name = "Worker Cameras Configure",
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                };

                m_CamerasConfigurationSimulationThread.Start();
            }
        }

        private void ConfigureCamerasThreadHandler()
        {
            try
            {
                bool configurationSucceeded = true;

                // Only cameras that are not yet configured are sent. ToList snapshots them, so the
                // check after the call looks at exactly these objects.
                IList<CameraModel> camerasToConfigure = AllCameras.Where(camera => !camera.IsConfigurated).ToList();
                if (camerasToConfigure.Count > 0)
                {
                    // The check below reads IsConfigurated again on the same objects, so the
                    // outcome of the service call is seen through them.
                    m_CameraCommunicationService.ConfigureCamerasForUse(camerasToConfigure);

                    // Raised from the worker so that IsAnyUnconfiguratedCameras reflects the new
                    // states.
                    UpdateIsAnyUnconfiguratedCamerasAndVideoMode();

                    if (camerasToConfigure.Any(camera => !camera.IsConfigurated))
                    {
                        // Any camera from the batch still unconfigured makes the run report
                        // errors. An empty batch counts as success.
                        configurationSucceeded = false;
                    }
                }
                
                // Close DialogBox
                if (!configurationSucceeded)
                {
                    if (Application.Current != null &&
                        Application.Current.Dispatcher != null)
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(OnConfigureCamerasThreadFinishedWithErrors), new object[] { });
                    }
                }
                else
                {
                    if (Application.Current != null &&
                        Application.Current.Dispatcher != null)
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(OnConfigureCamerasThreadFinished), new object[] { });
                    }
                }

                // The worker also clears the busy indicator. The posted handler publishes the same
                // event again.
                EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(false, string.Empty, string.Empty));
            }
            catch (Exception ex)
            {
                if (!(ex is ThreadAbortException))
                {
                    this.ExecuteOnUiThread(delegate
                    {
                        OnConfigureCamerasThreadFinishedWithErrors();

                        throw ex;
                    }, true);
                }
            }
        }

        private void OnConfigureCamerasThreadFinished()
        {
            this.Logger.Log("Cameras Configuration finished",
                            Category.Info, Priority.Low);

            // Close DialogBox
            DialogService.CloseDialogByModuleViewModelId(this.UniqueId, CustomDialogResult.Ok);

            EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(false, string.Empty, string.Empty));
        }

        private void OnConfigureCamerasThreadFinishedWithErrors()
        {
            // Lists every camera still unconfigured, one line each, as "• name : state text". The
            // state text comes from GetCameraConfigurationState.
            IList<CameraModel> camerasOnErrors = AllCameras.Where(camera => !camera.IsConfigurated).ToList();
            StringBuilder sbContent = new StringBuilder();
            sbContent.AppendLine(LocalizationStrings.CamerasConfigurationFailedText);
            foreach(CameraModel camera in camerasOnErrors)
            {
                sbContent.AppendLine(string.Format("• {0} : {1}", GetCameraDisplayName(camera), GetCameraConfigurationState(camera)));
            }

            this.Logger.Log("Cameras Configuration finished with errors",
                            Category.Info, Priority.Low);

            // Close DialogBox
            DialogService.CloseDialogByModuleViewModelId(this.UniqueId, CustomDialogResult.Error);

            EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(false, string.Empty, string.Empty));

            // Shown after the busy dialog is closed. It has no callback, so nothing follows once
            // it is dismissed.
            m_DialogService.ShowInformation(LocalizationStrings.CamerasConfigurationFailedTitle, sbContent.ToString(), null);
        }

        private void OnLaunchAddCamerasThread()
        {
            this.Logger.Log("Starts the Cameras Addition",
                            Category.Info, Priority.Low);

            // Same single-instance guard as the device loader.
            if (m_CamerasAdditionSimulationThread == null ||
                (m_CamerasAdditionSimulationThread != null &&
                !m_CamerasAdditionSimulationThread.IsAlive))
            {
                EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(true, LocalizationStrings.CamerasAdditionTitle, LocalizationStrings.CamerasAdditionText));

                // Launch Addition
                m_CamerasAdditionSimulationThread = new Thread(new ThreadStart(this.AddCamerasThreadHandler))
                {
                    Name = "Worker Cameras Add",
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                };

                m_CamerasAdditionSimulationThread.Start();
            }
        }

        private void AddCamerasThreadHandler()
        {
            try
            {
                bool additionSucceeded = true;

                // Each pending camera gets its hardware address from its catalog entry. An empty
                // result means it could not be read.
                foreach (CameraModel camera in CamerasPendingApproval)
                {
                    camera.HardwareAddress = GetCameraDefinitiveHardwareAddress(camera);
                }

                // One camera without an address makes the whole addition report errors. The
                // cameras that do have an address are still added by
                // OnAddCamerasThreadFinishedCallback.
                if (CamerasPendingApproval.Any(camera => string.IsNullOrEmpty(camera.HardwareAddress)))
                {
                    additionSucceeded = false;
                }

                // Close DialogBox
                if (!additionSucceeded)
                {
                    if (Application.Current != null &&
                        Application.Current.Dispatcher != null)
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(OnAddCamerasThreadFinishedWithErrors), new object[] { });
                    }
                }
                else
                {
                    if (Application.Current != null &&
                        Application.Current.Dispatcher != null)
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(OnAddCamerasThreadFinished), new object[] { });
                    }
                }

                EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(false, string.Empty, string.Empty));
            }
            catch (Exception ex)
            {
                if (!(ex is ThreadAbortException))
                {
                    this.ExecuteOnUiThread(delegate
                    {
                        OnAddCamerasThreadFinishedWithErrors();

                        throw ex;
                    }, true);
                }
            }
        }

        private void OnAddCamerasThreadFinished()
        {
            this.Logger.Log("Cameras Addition finished",
                            Category.Info, Priority.Low);

            // Close DialogBox
            DialogService.CloseDialogByModuleViewModelId(this.UniqueId, CustomDialogResult.Ok);

            EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(false, string.Empty, string.Empty));
            // The success path calls the callback directly, with no dialog in between.
            OnAddCamerasThreadFinishedCallback(CustomDialogResult.Ok);
        }

        private void OnAddCamerasThreadFinishedWithErrors()
        {
            // Only cameras whose address read failed are listed, as "• name".
            IList<CameraModel> camerasOnErrors = CamerasPendingApproval.Where(x => string.IsNullOrEmpty(x.HardwareAddress)).ToList();
            StringBuilder sbContent = new StringBuilder();
            sbContent.AppendLine(LocalizationStrings.CamerasAdditionFailedText);
            foreach(CameraModel camera in camerasOnErrors)
            {
                sbContent.AppendLine(string.Format("• {0}", GetCameraDisplayName(camera)));
            }

            this.Logger.Log("Cameras Addition finished with errors",
                            Category.Info, Priority.Low);

            // Close DialogBox
            DialogService.CloseDialogByModuleViewModelId(this.UniqueId, CustomDialogResult.Error);

            EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(false, string.Empty, string.Empty));

            // The error path reaches the same callback when the information dialog closes, so
            // successful cameras are added either way.
            m_DialogService.ShowInformation(LocalizationStrings.CamerasAdditionTitle, sbContent.ToString(), OnAddCamerasThreadFinishedCallback);
        }

        private void OnAddCamerasThreadFinishedCallback(CustomDialogResult result)
        {
            bool atLeastOneCameraAdded = false;

            // Filtrer la liste des caméras en attente de confirmation pour ajouter uniquement les caméras pour lesquelles un via été correctement lu
            foreach (CameraModel camera in CamerasPendingApproval)
            {
                // A camera is added only if it has a hardware address that no listed camera's
                // SplitUuidMembers already contains. This skips devices that are already present.
                if (!string.IsNullOrEmpty(camera.HardwareAddress) &&
                    !AllCameras.Any(x => x.SplitUuidMembers.Contains(camera.HardwareAddress)))
                {
                    atLeastOneCameraAdded = true;

                    // An empty name is replaced by a unique generated one before the camera joins
                    // the list, so later name checks see it.
                    camera.Name = GetCameraDisplayName(camera);

                    // Uses the mode selected in the view, not the one stored on the device,
                    // because the selection may not be applied yet.
                    bool isVideoModePlugAndPlay = m_InstallationDeviceWithUserParametersVideo.IsVideoModePlugAndPlay(this.SelectedMode.VideoMode);
                    int remotePortPlugAndPlayValue = m_InstallationDeviceWithUserParametersVideo.RemotePortPlugAndPlayValue();
                    int remotePortBaseValue = m_InstallationDeviceWithUserParametersVideo.RemotePortBaseValue();
                    // In a plug-and-play mode every camera shares the plug-and-play port.
                    // Otherwise the port is base plus current count: with base B and three listed
                    // cameras the new one gets B+3, and the next one gets B+4, because this one is
                    // added below.
                    camera.RemotePort = (isVideoModePlugAndPlay ? remotePortPlugAndPlayValue : remotePortBaseValue + AllCameras.Count);

                    camera.IsChecked = false;
                    camera.IsEnabled = true;
                    // New cameras start unchecked, enabled and in an Unknown state until the
                    // reading that follows sets their real state.
                    camera.ConfigurationState = CameraConfigurationState.Unknown;

                    // The stored Uuid is replaced by the one the service derives from the Uuid,
                    // manufacturer and hardware address. Removal and detector saving compare
                    // against this value.
                    camera.Uuid = m_CameraInformationsService.GetFinalCameraUuid(camera.Uuid, camera.Manufacturer, camera.HardwareAddress);

                    AllCameras.Add(camera);
                }
            }

            // Cleared on every outcome, so rejected cameras are dropped and are not retried on the
            // next addition.
            CamerasPendingApproval.Clear();

            // Camera states are read again, with the busy popup, even when no camera was added.
            OnLaunchCamerasVideoParametersReadingByCommunicationThread(true);

            if (atLeastOneCameraAdded)
            {
                // The sub view model gets the list only when it actually changed. The edit mark is
                // applied only then as well.
                CameraOnOffAssociations.UpdateCameras(AllCameras);

                OnValueChanged(this, null, null);
            }
        }

        private void OnLaunchCamerasVideoParametersReadingByCommunicationThread(bool isReadingFromCamerasPopupRequired)
        {
            this.Logger.Log("Starts the Cameras Video Parameters Reading by Communication",
                            Category.Info, Priority.Low);

            // Shares one thread field with the database reader, so only one kind of reading runs
            // at a time and a second request is dropped.
            if (m_CamerasVideoParametersReadingSimulationThread == null ||
                (m_CamerasVideoParametersReadingSimulationThread != null &&
                !m_CamerasVideoParametersReadingSimulationThread.IsAlive))
            {
                // Both callers in this class pass true. With false the reading runs without the
                // busy indicator.
                if (isReadingFromCamerasPopupRequired)
                {
                    EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(true, LocalizationStrings.CamerasVideoParametersReadingTitle, LocalizationStrings.CamerasVideoParametersReadingText));
                }
                
                // Launch Cameras Video Parameters Reading
                m_CamerasVideoParametersReadingSimulationThread = new Thread(new ThreadStart(this.CamerasVideoParametersReadingByCommunicationThreadHandler))
                {
                    Name = "Worker Cameras Video Parameters Reading by Communication",
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                };

                m_CamerasVideoParametersReadingSimulationThread.Start();
            }
        }

        private void OnLaunchCamerasVideoParametersReadingByDatabaseThread()
        {
            this.Logger.Log("Starts the Cameras Video Parameters Reading by Database",
                            Category.Info, Priority.Low);

            // Same guard and the same shared thread field as the communication reader. This
            // variant always shows the busy popup.
            if (m_CamerasVideoParametersReadingSimulationThread == null ||
                (m_CamerasVideoParametersReadingSimulationThread != null &&
                !m_CamerasVideoParametersReadingSimulationThread.IsAlive))
            {
                EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(true, LocalizationStrings.CamerasVideoParametersReadingTitle, LocalizationStrings.CamerasVideoParametersReadingText));

                // Launch Cameras Video Parameters Reading
                m_CamerasVideoParametersReadingSimulationThread = new Thread(new ThreadStart(this.CamerasVideoParametersReadingByDatabaseThreadHandler))
                {
                    Name = "Worker Cameras Video Parameters Reading by Database",
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                };

                m_CamerasVideoParametersReadingSimulationThread.Start();
            }
        }

        private void CamerasVideoParametersReadingByCommunicationThreadHandler()
        {
            try
            {
                // Only connected mode queries the cameras. Offline the completion is still posted,
                // so the list is reset either way.
                if (IsConnectedMode)
                {
                    // Flags the whole list in one call. The database variant below instead flags
                    // cameras one by one.
                    m_CameraCommunicationService.FlagAreCamerasConfiguratedForUse(AllCameras);
                }

                // Close DialogBox
                if (Application.Current != null &&
                    Application.Current.Dispatcher != null)
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(this.OnLaunchCamerasVideoParametersReadingThreadFinished), new object[] { });
                }

                // Raised from the worker after the completion has been posted. The posted handler
                // raises the same properties again on the UI thread.
                UpdateIsAnyUnconfiguratedCamerasAndVideoMode();
                EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(false, string.Empty, string.Empty));
            }
            catch (Exception ex)
            {
                if (!(ex is ThreadAbortException))
                {
                    this.ExecuteOnUiThread(delegate
                    {
                        // On an error the normal completion handler runs, so the view continues as
                        // if the reading had succeeded, and then the exception is rethrown.
                        OnLaunchCamerasVideoParametersReadingThreadFinished();

                        throw ex;
                    }, true);
                }
            }
        }

        private void CamerasVideoParametersReadingByDatabaseThreadHandler()
        {
            try
            {
                // In connected mode each camera's flag comes from
                // FlagWasCameraConfiguratedForUseOnce. Offline no camera is touched.
                if (IsConnectedMode)
                {
                    foreach (CameraModel camera in AllCameras)
                    {
                        m_CameraCommunicationService.FlagWasCameraConfiguratedForUseOnce(camera);
                    }
                }

                // Close DialogBox
                if (Application.Current != null &&
                    Application.Current.Dispatcher != null)
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(this.OnLaunchCamerasVideoParametersReadingThreadFinished), new object[] { });
                }

                UpdateIsAnyUnconfiguratedCamerasAndVideoMode();
                EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(false, string.Empty, string.Empty));
            }
            catch (Exception ex)
            {
                if (!(ex is ThreadAbortException))
                {
                    this.ExecuteOnUiThread(delegate
                    {
                        // Same error path as the communication reader: the normal completion runs
                        // before the exception is rethrown.
                        OnLaunchCamerasVideoParametersReadingThreadFinished();

                        throw ex;
                    }, true);
                }
            }
        }

        private void OnLaunchCamerasVideoParametersReadingThreadFinished()
        {
            // A callback posted before the view was left finds the device released and stops here.
            if (m_InstallationDeviceWithUserParametersVideo == null)
            {
                return;
            }

            // Refreshes the computed properties on the UI thread with the camera states the worker
            // has just set.
            UpdateIsAnyUnconfiguratedCamerasAndVideoMode();
            
            this.Logger.Log("Cameras Video Parameters Reading finished",
                            Category.Info, Priority.Low);

            // Close DialogBox
            DialogService.CloseDialogByModuleViewModelId(this.UniqueId, CustomDialogResult.Ok);

            EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(false, string.Empty, string.Empty));
            // The reset carries the uuids of cameras removed since the last apply or cancel. Other
            // resets in this class pass none.
            EventAggregator.GetEvent<CameraListResetEvent>().Publish(new CameraListResetEventArgs(true, m_ForbiddenCameraUuidsForNodes));

            // On the installation's network, a video mode that is still unconfigured starts modem
            // discovery. Otherwise, any camera whose state is not Configurated starts camera
            // configuration. Off that network nothing follows.
            if (IsConnectedMode &&
                IsSameLocalNetworkAsInstallation)
            {
                if (!IsVideoModeConfigured)
                {
                    OnLaunchNetworkDiscovery();
                }
                else if(AllCameras.Any(x => x.ConfigurationState != CameraConfigurationState.Configurated))
                {
                    OnLaunchConfigureCamerasThread();
                }
            }
        }

        private void OnLaunchDisplayNetworkDiscoveryNoResultWarningThread()
        {
            this.Logger.Log("Starts the Display Network Discovery No Result Warning",
                            Category.Info, Priority.Low);

            // Same single-instance guard as the other workers. A warning already waiting absorbs a
            // second request.
            if (m_DisplayNetworkDiscoveryNoResultWarningThread == null ||
                (m_DisplayNetworkDiscoveryNoResultWarningThread != null &&
                !m_DisplayNetworkDiscoveryNoResultWarningThread.IsAlive))
            {
                // Launch Display Network Discovery No Result Warning
                m_DisplayNetworkDiscoveryNoResultWarningThread = new Thread(new ThreadStart(this.DisplayNetworkDiscoveryNoResultWarningThreadHandler))
                {
                    Name = "Worker Display Network Discovery No Result Warning",
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                };

                m_DisplayNetworkDiscoveryNoResultWarningThread.Start();
            }
        }

        private void DisplayNetworkDiscoveryNoResultWarningThreadHandler()
        {
            try
            {
                // The 1000 ms wait runs on the worker, so the UI stays responsive before the
                // warning appears.
                Thread.Sleep(NETWORK_DISCOVERY_NO_RESULT_WARNING_DISPLAY_TIME);

                if (Application.Current != null &&
                    Application.Current.Dispatcher != null)
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(this.OnLaunchDisplayNetworkDiscoveryNoResultWarningThreadFinished), new object[] { });
                }
            }
            catch(Exception ex)
            {
                if (!(ex is ThreadAbortException))
                {
                    this.ExecuteOnUiThread(delegate
                    {
                        // Even on an error the warning is shown, and then the exception is
                        // rethrown.
                        OnLaunchDisplayNetworkDiscoveryNoResultWarningThreadFinished();

                        throw ex;
                    }, true);
                }
            }
        }

        private void OnLaunchDisplayNetworkDiscoveryNoResultWarningThreadFinished()
        {
            StringBuilder sbContent = new StringBuilder();
            // The plug-specific body is used only after a real command said "not the same
            // network". Everything else gets the generic body.
            sbContent.Append((IsIgdEnabledModemLaunchingCommandFailed ? LocalizationStrings.NetworkDiscoveryNoResultBodyPlugCantFind : LocalizationStrings.NetworkDiscoveryNoResultBodyGeneric));

            DialogService.ShowInformation(LocalizationStrings.NetworkDiscoveryNoResultWarning, sbContent.ToString(), null);
        }

        private void OnLaunchCamerasResearching()
        {
            // Eligibility Tests
            if (m_CamerasResearchingViewModel != null)
            {
                // The previous popup view model is cleaned up before a new one replaces it, so
                // only one is alive at a time.
                m_CamerasResearchingViewModel.Cleanup();
            }

            // Initialize Cameras Researching ViewModel
            m_CamerasResearchingViewModel = new CamerasResearchingViewModel(AllCameras, m_InstallationDeviceWithUserParametersVideo.MaximumConfigurableCameras);

            // The popup receives the current cameras and the device's camera limit. The
            // installation id goes into the view's query string.
            string dialogSource = string.Format("SearchingCamerasView?installationid={0}", m_InstallationSelected.Id);
            DialogService.ShowModuleDialog(LocalizationStrings.CamerasResearching, dialogSource, OnCamerasResearchingPopupClosed, m_CamerasResearchingViewModel);
        }

        private void OnCamerasResearchingPopupClosed(CustomDialogResult result)
        {
            // Eligibility Tests
            if (result == CustomDialogResult.Ok &&
                m_CamerasResearchingViewModel != null &&
                IsInstallationDeviceWithUserParametersVideoLoaded &&
                IsInstallationDeviceWithUserParametersVideoFirmwareVersionEnough)
            {
                // Logic
                if (m_CamerasResearchingViewModel.CamerasToAdd.Any() ||
                    m_CamerasResearchingViewModel.CamerasToUpdate.Any())
                {
                    // Check the amount of cameras base on the license and if the installation has a lot of cameras
                    int availableCameraSlot = m_InstallationDeviceWithUserParametersVideo.MaximumConfigurableCameras - AllCameras.Count;

                    // Free slots are computed before anything is added. For example, a limit of 8
                    // with 6 cameras lets only the first 2 of 5 found cameras go to approval, and
                    // a negative count lets none through.
                    bool hadCamerasToUpdate = false;

                    foreach (CameraModel cameraModel in m_CamerasResearchingViewModel.CamerasToUpdate)
                    {
                        // Found cameras are matched to listed ones by Uuid. A camera to update
                        // that is not in the list is ignored.
                        CameraModel modelToUpdate = AllCameras.FirstOrDefault(x => x.Uuid == cameraModel.Uuid);
                        if (modelToUpdate != null)
                        {
                            int modelToUpdateIndex = AllCameras.IndexOf(modelToUpdate);

                            // Only a change of login, password or name counts as an update. The
                            // listed entry is changed in place, so bindings to it see the new
                            // values.
                            if (!modelToUpdate.Login.Equals(cameraModel.Login) ||
                                !modelToUpdate.Password.Equals(cameraModel.Password) ||
                                !modelToUpdate.Name.Equals(cameraModel.Name))
                            {
                                hadCamerasToUpdate = true;

                                AllCameras[modelToUpdateIndex].Login = cameraModel.Login;
                                AllCameras[modelToUpdateIndex].Password = cameraModel.Password;
                                AllCameras[modelToUpdateIndex].Name = cameraModel.Name;

                                cameraModel.IsChecked = false;
                                cameraModel.IsEnabled = true;
                                cameraModel.ConfigurationState = CameraConfigurationState.Unknown;
                            }
                        }
                    }

                    // Math.Min caps the number of additions at the free-slot count. Cameras past
                    // the cap are not queued.
                    for (int index = 0; index < Math.Min(m_CamerasResearchingViewModel.CamerasToAdd.Count, availableCameraSlot); index++)
                    {
                        CameraModel camera = m_CamerasResearchingViewModel.CamerasToAdd[index];

                        CamerasPendingApproval.Add(camera);
                    }

                    // The addition worker runs even when only updates were made. With nothing
                    // pending it succeeds at once and still ends in the callback that re-reads
                    // camera states.
                    OnLaunchAddCamerasThread();

                    if (hadCamerasToUpdate)
                    {
                        // The sub view model is refreshed only when a listed camera's credentials
                        // or name changed.
                        CameraOnOffAssociations.UpdateCameras(AllCameras);

                        OnValueChanged(this, null, null);
                    }
                }
            }
        }

        private void OnLaunchCameraPreview(CameraModel cameraModel)
        {
            if (cameraModel != null)
            {
                string cameraIpAddress = cameraModel.IpAddress.ToString(padding: false);
                // The camera's address, still-image URL and credentials go to the preview view
                // through its query string. The dialog's title is the camera's display name.
                string dialogSource = string.Format("CameraPreviewView?cameraipaddress={0}&camerastillimageurl={1}&cameralogin={2}&camerapassword={3}", cameraIpAddress, cameraModel.StillImageUrl, cameraModel.Login, cameraModel.Password);
                string cameraDisplayName = GetCameraDisplayName(cameraModel);

                DialogService.ShowModuleDialog(cameraDisplayName, dialogSource, null);
            }
        }

        private void OnLaunchDetectorCamerasAssociation(DetectorModel detectorModel)
        {
            // The popup opens only when connected, on the installation's network and with at least
            // one camera. Otherwise the request does nothing, and the detector stays selected.
            if (detectorModel != null &&
                IsConnectedMode &&
                IsSameLocalNetworkAsInstallation &&
                IsAnyCameras)
            {
                // Initialize Detector Cameras Association ViewModel
                m_DetectorCamerasAssociationViewModel = new DetectorCamerasAssociationViewModel(detectorModel, AllCameras);

                DialogService.ShowModuleDialog(LocalizationStrings.DetectorCamerasAssociation, "DetectorCamerasAssociationView", OnDetectorCamerasAssociationPopupClosed, m_DetectorCamerasAssociationViewModel);
            }
        }

        private void OnLaunchVideoModeToolTip()
        {
            StringBuilder sbContent = new StringBuilder();
            if (SelectedMode != null)
            {
                sbContent.Append(LocalizationStrings.CameraVideoModeToolTipIntroduction);
                sbContent.Append(Environment.NewLine);
                sbContent.Append(Environment.NewLine);

                // The Expert body lists every camera's port. The PlugAndPlayCamera body shows the
                // plug's address. Any other mode shows only the introduction.
                if (SelectedMode.VideoMode == AlarmSystemVideoMode.Expert)
                {
                    sbContent.Append(GetVideoModeToolTipExpertBody());
                }
                else if (SelectedMode.VideoMode == AlarmSystemVideoMode.PlugAndPlayCamera)
                {
                    sbContent.Append(GetVideoModeToolTipPlugAndPlayCameraBody());
                }
            }

            DialogService.ShowInformation(LocalizationStrings.CameraVideoModeToolTip, sbContent.ToString(), null);
        }

        private string GetVideoModeToolTipExpertBody()
        {
            StringBuilder sbContent = new StringBuilder();

            IList<int> remotePorts = new List<int>();
            int index = 0;
            foreach (CameraModel camera in AllCameras)
            {
                // Cameras are numbered from 1 in the tooltip, in list order, which is also their
                // save order.
                index++;
                remotePorts.Add(camera.RemotePort);

                sbContent.Append(string.Format("• {0}", string.Format(LocalizationStrings.CameraVideoModeToolTipCamera, camera.RemotePort, camera.IpAddress.ToString(padding: true), index)));
                sbContent.Append(Environment.NewLine);
            }

            // A repeated remote port adds a warning. For example, ports B, B+1, B+1 give 2
            // distinct values out of 3.
            if (remotePorts.Distinct().Count() != remotePorts.Count())
            {
                sbContent.Append(Environment.NewLine);
                sbContent.Append(LocalizationStrings.CameraVideoModeToolTipRemotePortsWarning);
                sbContent.Append(Environment.NewLine);
            }

            sbContent.Append(Environment.NewLine);
            sbContent.Append(LocalizationStrings.CameraVideoModeToolTipCameraConclusion);

            return sbContent.ToString();
        }

        private string GetVideoModeToolTipPlugAndPlayCameraBody()
        {
            StringBuilder sbContent = new StringBuilder();

            // Empty when the plug's local address has not been found yet.
            string plugLocalAddress = (m_ConfigurationService.InstallationDeviceWithUserParametersVideoLocalNetworkAddress != null ? m_ConfigurationService.InstallationDeviceWithUserParametersVideoLocalNetworkAddress.ToString(padding: true) : string.Empty);
            sbContent.Append(string.Format("• {0}", string.Format(LocalizationStrings.CameraVideoModeToolTipPlug, plugLocalAddress)));
            sbContent.Append(Environment.NewLine);

            sbContent.Append(Environment.NewLine);
            sbContent.Append(LocalizationStrings.CameraVideoModeToolTipPlugConclusion);

            return sbContent.ToString();
        }

        private void OnDetectorCamerasAssociationPopupClosed(CustomDialogResult result)
        {
            // Eligibility Tests
            if (result == CustomDialogResult.Ok &&
                m_DetectorCamerasAssociationViewModel != null &&
                IsInstallationDeviceWithUserParametersVideoLoaded &&
                IsInstallationDeviceWithUserParametersVideoFirmwareVersionEnough &&
                m_DetectorCamerasAssociationViewModel.CamerasToAssociate != null)
            {
                // Logic
                DetectorModel detector = m_DetectorCamerasAssociationViewModel.Detector;
                IList<CameraModel> requestedCameras = m_DetectorCamerasAssociationViewModel.CamerasToAssociate;

                // The association counts as unchanged when both current cameras are in the
                // request. For example, current X and Y with a request of [Y, X] is unchanged, so
                // the order is not rewritten.
                bool areIdenticalPresentCamerasAssociated = requestedCameras.Contains(detector.FirstCamera) && requestedCameras.Contains(detector.SecondCamera);
                // Also unchanged when no camera was associated before and none is requested now.
                bool areNoPresentCamerasAssociated = detector.FirstCamera == null && detector.SecondCamera == null && requestedCameras.Count == 0;

                if (!areIdenticalPresentCamerasAssociated &&
                    !areNoPresentCamerasAssociated)
                {
                    // Both slots are cleared before the request is written, so a one-camera
                    // request leaves the second slot empty. A request of more than two cameras
                    // keeps only the first two.
                    switch (requestedCameras.Count)
                    {
                        case 0:
                            detector.EditFirstCameraAssociation(null);
                            detector.EditSecondCameraAssociation(null);
                            break;
                        case 1:
                            detector.EditFirstCameraAssociation(null);
                            detector.EditSecondCameraAssociation(null);
                            CameraModel firstCameraAssociated = requestedCameras[0];
                            detector.EditFirstCameraAssociation(firstCameraAssociated);
                            break;

                        case 2:
                        default: // Limited to two cameras associated
                            detector.EditFirstCameraAssociation(null);
                            detector.EditSecondCameraAssociation(null);
                            CameraModel firstCameraAssociated1 = requestedCameras[0];
                            detector.EditFirstCameraAssociation(firstCameraAssociated1);
                            CameraModel secondCameraAssociated1 = requestedCameras[1];
                            detector.EditSecondCameraAssociation(secondCameraAssociated1);
                            break;
                    }

                    // Only a real change marks the view edited.
                    OnValueChanged(this, null, null);
                }
            }

            // Cleared for every result, so the same detector can be picked again to reopen the
            // popup.
            SelectedDetectorItem = null;
        }

        private void OnRemoveCamera(CameraModel modelCamera)
        {
            DialogService.ShowYesNo(LocalizationStrings.RemoveCameraTitle, LocalizationStrings.AskForRemovingCamera, delegate(CustomDialogResult result)
            {
                // The closure carries the camera from the command to the dialog's callback.
                OnRemoveCameraPopupClosed(result, modelCamera);
            });
        }

        private void OnRemoveCameraPopupClosed(CustomDialogResult result, CameraModel modelCamera)
        {
            // The confirming choice of the yes/no dialog comes back as CustomDialogResult.Yes;
            // every other result leaves the list unchanged.
            if (result == CustomDialogResult.Yes &&
                modelCamera != null &&
                AllCameras.Contains(modelCamera))
            {
                // The Uuid is recorded before the removal. It travels with the next list reset and
                // is forgotten on apply or cancel.
                m_ForbiddenCameraUuidsForNodes.Add(modelCamera.Uuid);

                AllCameras.Remove(modelCamera);

                // Detector slots that point at the removed camera object are emptied, so no
                // detector keeps a link to it.
                foreach(DetectorModel detector in Detectors)
                {
                    if (detector.FirstCamera == modelCamera)
                    {
                        detector.EditFirstCameraAssociation(null);
                    }
                    if (detector.SecondCamera == modelCamera)
                    {
                        detector.EditSecondCameraAssociation(null);
                    }
                }

                OnValueChanged(this, null, null);

                // The sub view model is refreshed after the removal, and the computed properties
                // follow.
                CameraOnOffAssociations.UpdateCameras(AllCameras);

                UpdateIsAnyUnconfiguratedCamerasAndVideoMode();

                // Announces the removed camera by Uuid and name so other listeners can react.
                EventAggregator.GetEvent<CameraChangedEvent>().Publish(new CameraChangedEventArgs(modelCamera.Uuid, modelCamera.Name, true, false, false));
            }
        }

        private void InitializeModes(AlarmSystemVideoMode mode)
        {
            // Eligibility Tests
            // None

            // Logic
            Modes.Clear();

            // With the modem on the network the list is PlugAndPlayTotal, PlugAndPlayCamera,
            // Expert. Without it PlugAndPlayTotal is not offered, so a stored PlugAndPlayTotal
            // falls back to PlugAndPlayCamera in the two-mode list.
            if (IsSameLocalNetworkAsIgdEnabledModem)
            {
                Modes.Add(new CameraVideoModeModel(AlarmSystemVideoMode.PlugAndPlayTotal, LocalizationStrings.PlugAndPlayTotal));
                Modes.Add(new CameraVideoModeModel(AlarmSystemVideoMode.PlugAndPlayCamera, LocalizationStrings.PlugAndPlayCamera));
                Modes.Add(new CameraVideoModeModel(AlarmSystemVideoMode.Expert, LocalizationStrings.CameraExpert));

                switch (mode)
                {
                    case AlarmSystemVideoMode.PlugAndPlayTotal:
                        // The field is set directly, bypassing the SelectedMode setter, so
                        // rebuilding the list neither renumbers ports nor marks the view edited.
                        // The change is raised by hand below.
                        m_SelectedMode = Modes[0];
                        break;
                    case AlarmSystemVideoMode.PlugAndPlayCamera:
                        m_SelectedMode = Modes[1];
                        break;
                    case AlarmSystemVideoMode.Expert:
                        m_SelectedMode = Modes[2];
                        break;
                    case AlarmSystemVideoMode.Unconfigured:
                    default:
                        // An Unconfigured or unknown mode selects the first entry,
                        // PlugAndPlayTotal.
                        m_SelectedMode = Modes[0];
                        break;
                }
                RaisePropertyChanged(() => SelectedMode);

                // With the modem present, NetworkName shows the gateway address.
                NetworkName = m_GatewayIpAddress.ToString(padding: true);
            }
            else
            {
                Modes.Add(new CameraVideoModeModel(AlarmSystemVideoMode.PlugAndPlayCamera, LocalizationStrings.PlugAndPlayCamera));
                Modes.Add(new CameraVideoModeModel(AlarmSystemVideoMode.Expert, LocalizationStrings.CameraExpert));

                switch (mode)
                {
                    case AlarmSystemVideoMode.PlugAndPlayTotal:
                        m_SelectedMode = Modes[0];
                        break;
                    case AlarmSystemVideoMode.PlugAndPlayCamera:
                        // Both plug-and-play modes land on PlugAndPlayCamera, the first entry of
                        // the two-mode list.
                        m_SelectedMode = Modes[0];
                        break;
                    case AlarmSystemVideoMode.Expert:
                        m_SelectedMode = Modes[1];
                        break;
                    case AlarmSystemVideoMode.Unconfigured:
                    default:
                        m_SelectedMode = Modes[0];
                        break;
                }
                RaisePropertyChanged(() => SelectedMode);

                // Without the modem, NetworkName shows the localized no-result text instead of an
                // address.
                NetworkName = LocalizationStrings.NetworkDiscoveryNoResult;
            }

            UpdateIsAnyUnconfiguratedCamerasAndVideoMode();
        }

        private void HandleSelectedModeChangedEffects(CameraVideoModeModel mode)
        {
            if (mode != null &&
                mode.VideoMode == AlarmSystemVideoMode.Expert)
            {
                int remotePortPlugAndPlayValue = m_InstallationDeviceWithUserParametersVideo.RemotePortPlugAndPlayValue();
                int remotePortBaseValue = m_InstallationDeviceWithUserParametersVideo.RemotePortBaseValue();

                // Switching to Expert gives each camera still on the shared plug-and-play port its
                // own port, counting up from the base. For example, with base B, three such
                // cameras become B, B+1 and B+2, while a camera already on another port keeps it.
                foreach (CameraModel camera in AllCameras)
                {
                    if (camera.RemotePort == remotePortPlugAndPlayValue)
                    {
                        camera.RemotePort = remotePortBaseValue;
                        remotePortBaseValue++;
                    }
                }
            }
        }

        private void InitializeInstallationDeviceWithUserParametersVideoCameras()
        {
            // Eligibility Tests
            AllCameras.Clear();
            CamerasPendingApproval.Clear();
            Detectors.Clear();

            // Logic
            if (IsInstallationDeviceWithUserParametersVideoLoaded &&
                IsInstallationDeviceWithUserParametersVideoFirmwareVersionEnough)
            {
                // Cameras are added in the device's order, so position k in AllCameras is camera
                // number k+1 on the device. The detector associations below depend on this.
                foreach (PlugCamera plugCamera in m_InstallationDeviceWithUserParametersVideo.GetPlugCameras())
                {
                    // Read Camera Information
                    int cameraAssociatedDetectors = m_InstallationDeviceWithUserParametersVideo.GetCameraAssociatedDetectors(plugCamera.DeviceIndex).Count;
                    // Each model gets the number of detectors linked to that camera on the device.
                    CameraModel cameraModel = ConvertPlugCameraToCameraModel(cameraAssociatedDetectors, plugCamera);
                    AllCameras.Add(cameraModel);
                }

                // Only intrusion and technical or fire detectors get a DetectorModel. Any other
                // detector is left out of the list.
                foreach (AlarmSystemLearnedDeviceBo detectorAlarmSystemLearnedDevice in m_CurrentAlarmSystem.DetectorDevices)
                {
                    bool isIntrusionDetector = m_CurrentAlarmSystem.GetConnectedDetectorIsIntrusion(detectorAlarmSystemLearnedDevice.DeviceIndex);
                    bool isTechnicalOrFireDetector = m_CurrentAlarmSystem.GetConnectedDetectorIsTechnicalOrFire(detectorAlarmSystemLearnedDevice.DeviceIndex);
                    
                    // Ignore not supported detectors
                    if (isIntrusionDetector ||
                        isTechnicalOrFireDetector)
                    {
                        // The tuple holds camera numbers starting at 1, with 0 meaning no camera
                        // in that slot.
                        Tuple<byte, byte> associatedCamera = m_InstallationDeviceWithUserParametersVideo.GetDetectorAssociatedCameras(detectorAlarmSystemLearnedDevice.DeviceIndex);

                        // Read Camera Association Information
                        CameraModel firstCameraModel = null;
                        CameraModel secondCameraModel = null;
                        if (associatedCamera != null &&
                            AllCameras.Count > 0)
                        {
                            // A number beyond the camera count is dropped. For example, with 2
                            // cameras, an association (1, 3) keeps camera 1 and leaves the second
                            // slot empty.
                            if (AllCameras.Count >= associatedCamera.Item1 && associatedCamera.Item1 != 0)
                            {
                                firstCameraModel = AllCameras[associatedCamera.Item1 - 1];
                            }

                            if (AllCameras.Count >= associatedCamera.Item2 && associatedCamera.Item2 != 0)
                            {
                                secondCameraModel = AllCameras[associatedCamera.Item2 - 1];
                            }

                        }

                        string inovaId = detectorAlarmSystemLearnedDevice.InovaId;
                        int deviceIndex = detectorAlarmSystemLearnedDevice.DeviceIndex;
                        string name = m_CurrentAlarmSystem.GetNameDetector(deviceIndex);

                        // The detector gets the live AllCameras list, so its later camera choices
                        // come from the current list.
                        DetectorModel detector = new DetectorModel(inovaId, deviceIndex, name, firstCameraModel, secondCameraModel, AllCameras);
                        Detectors.Add(detector);
                    }
                }
                
                UpdateIsAnyUnconfiguratedCamerasAndVideoMode();
            }
        }

        private void DisplayNetworkDiscoveryNoResultWarning()
        {
            if (NetworkDiscoveryNoResultWarningToDisplay)
            {
                // Reset before the worker starts, so each request produces a single delayed
                // warning.
                NetworkDiscoveryNoResultWarningToDisplay = false;

                OnLaunchDisplayNetworkDiscoveryNoResultWarningThread();
            }
        }

        private string GetCameraDisplayName(CameraModel camera)
        {
            string displayName = string.Empty;
            if (camera != null)
            {
                // A null camera gives an empty string. A camera that already has a name keeps it,
                // and only an empty name is generated.
                displayName = string.IsNullOrEmpty(camera.Name) ? GetCameraCustomName(camera) : camera.Name;
            }

            return displayName;
        }

        private string GetCameraCustomName(CameraModel camera)
        {
            string cameraName = camera.Name;

            if (string.IsNullOrEmpty(camera.Name))
            {
                // An empty name becomes "manufacturer reference", built from the camera's
                // Manufacturer and Reference.
                cameraName = string.Format("{0} {1}", camera.Manufacturer, camera.Reference);
            }

            // A name already in use gets a suffix counting from 01, padded to two digits below 10.
            // If "X" and "X - 01" exist the result is "X - 02"; the tenth is "X - 10".
            if (AllCameras.Any(x => x.Name == cameraName))
            {
                bool isChecking = true;
                int memberIndexSet = 1;
                while (isChecking)
                {
                    string nameToSearch = cameraName + " - ";

                    if (memberIndexSet < 10)
                        nameToSearch += "0";

                    nameToSearch += memberIndexSet;

                    if (AllCameras.Any(x => x.Name == nameToSearch))
                    {
                        memberIndexSet++;
                    }
                    else
                    {
                        isChecking = false;
                        cameraName = nameToSearch;
                    }
                }
            }

            return cameraName;
        }

        private string GetCameraDefinitiveHardwareAddress(CameraModel camera)
        {
            if (camera == null)
            {
                string debugMessage = this.GetType().Name +
                    " - Method GetCameraDefinitiveHardwareAddress - The parameter 'camera' is null.";

                this.Logger.Log(debugMessage, Category.Info, Priority.Low);
                throw new ArgumentNullException("camera", "The parameter 'camera' is null");
            }

            string hardwareAddress = string.Empty;

            // The catalog entry is looked up by manufacturer and reference. A camera with no entry
            // gets an empty address.
            CameraXmlBo cameraXml = m_DeviceCatalogService.GetCameraByManufacturerDisplayName(camera.Manufacturer, camera.Reference);
            if (cameraXml != null)
            {
                // The catalog's hardware id type chooses the source: an ONVIF query of the
                // camera's network interfaces, the camera's own Uuid, or nothing for an unknown
                // type.
                switch (ConvertValueAsEnum<PlugCameraHardwareIdType>(cameraXml.HardwareIdType))
                {
                    case PlugCameraHardwareIdType.GetNetworkInterfaces:
                        hardwareAddress = m_CameraCommunicationService.GetCameraHardwareAddressByOnvif(camera);
                        break;
                    case PlugCameraHardwareIdType.GetDeviceInformation:
                        hardwareAddress = camera.Uuid;
                        break;
                    case PlugCameraHardwareIdType.Unknown:
                    default:
                        hardwareAddress = string.Empty;
                        break;
                }
            }

            return hardwareAddress;
        }

        /// <summary>
        /// Retourne les messages associés à l'état de configuration d'une caméra
        /// </summary>
        private string GetCameraConfigurationState(CameraModel camera)
        {
            if (camera == null)
            {
                string debugMessage = this.GetType().Name +
                    " - Method GetCameraConfigurationState - The parameter 'camera' is null.";

                this.Logger.Log(debugMessage, Category.Info, Priority.Low);
                throw new ArgumentNullException("camera", "The parameter 'camera' is null");
            }
            
            // Unconfigurated gets a more specific text. The other states map directly to localized
            // strings, with Unknown as the fallback.
            switch (camera.ConfigurationState)
            {
                case CameraConfigurationState.Configurated:
                    return LocalizationStrings.CameraConfigurationStateConfigurated;
                case CameraConfigurationState.Unconfigurated:
                    return GetCameraConfigurationStateUnconfiguratedMessage(camera);
                case CameraConfigurationState.Unauthorized:
                    return LocalizationStrings.CameraConfigurationStateUnauthorized;
                case CameraConfigurationState.Unreachable:
                    return LocalizationStrings.CameraConfigurationStateUnreachable;
                case CameraConfigurationState.Unknown:
                default:
                    return LocalizationStrings.CameraConfigurationStateUnknown;
            }
        }

        private string GetCameraConfigurationStateUnconfiguratedMessage(CameraModel camera)
        {
            if (camera == null)
            {
                string debugMessage = this.GetType().Name +
                    " - Method GetCameraConfigurationStateUnconfiguratedMessage - The parameter 'camera' is null.";

                this.Logger.Log(debugMessage, Category.Info, Priority.Low);
                throw new ArgumentNullException("camera", "The parameter 'camera' is null");
            }

            string message = LocalizationStrings.CameraConfigurationStateUnconfigurated;
            
            // Only cameras of the MANUFACTURER_DAITEM make can get the specific message. Every
            // other camera keeps the generic unconfigured text.
            if (string.Equals(camera.Manufacturer, MANUFACTURER_DAITEM))
            {
                bool isHigh = m_InstallationDeviceWithUserParametersVideo.PlugCameraHighDefinition == AlarmSystemFunctionState.Active;
                bool isSetToHigh = (camera.StillImageUrl == DAITEM_STILLIMAGEURL_HIGHRESOLUTION);
                bool isSetToLow = (camera.StillImageUrl == DAITEM_STILLIMAGEURL_LOWRESOLUTION);

                // A high-resolution still-image path while the device's high-definition setting is
                // inactive, or a low-resolution path while it is active, selects the specific
                // message. Any other URL keeps the generic text.
                if ((isHigh && isSetToLow) || 
                    (!isHigh && isSetToHigh))
                {
                    message = LocalizationStrings.CameraConfigurationStateUnconfiguratedDaitem;
                }
            }

            return message;
        }

        /// <summary>
        /// Raises the computed properties that depend on the camera list and the selected mode,
        /// since they have no setters of their own, then rebuilds the network tooltip.
        /// </summary>
        private void UpdateIsAnyUnconfiguratedCamerasAndVideoMode()
        {
            RaisePropertyChanged(() => IsAnyCameras);
            RaisePropertyChanged(() => IsAnyUnconfiguratedCameras);
            RaisePropertyChanged(() => IsVideoModeToolTipDisplayable);

            UpdateNetworkDiscoveryToolTip();
        }

        private void UpdateNetworkDiscoveryToolTip()
        {
            StringBuilder sbContent = new StringBuilder();
            // Uses the same plug-specific or generic choice as the no-result warning, but with the
            // error wording.
            sbContent.Append((IsIgdEnabledModemLaunchingCommandFailed ? LocalizationStrings.NetworkDiscoveryNoResultErrorPlugCantFind : LocalizationStrings.NetworkDiscoveryNoResultErrorGeneric));

            NetworkDiscoveryToolTip = sbContent.ToString();
        }
        
        /// <summary>
        /// Every edit path lands here. It publishes DeviceUpdatedEvent with the device's Type as an
        /// int and its AddressInova, and sets IsEdited. The source and values passed in are
        /// ignored.
        /// </summary>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            EventAggregator.GetEvent<DeviceUpdatedEvent>().Publish(Tuple.Create((int)m_InstallationDeviceWithUserParametersVideo.Type, m_InstallationDeviceWithUserParametersVideo.AddressInova));
            IsEdited = true;
        }

        /// <summary>
        /// A language change rebuilds the mode list so the labels are retranslated, keeping the
        /// selection by video mode.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(System.Globalization.CultureInfo obj)
        {
            if (SelectedMode != null)
            {
                InitializeModes(SelectedMode.VideoMode);
            }
        }
        
        protected override void OnApplyEvent()
        {
            // Eligibility Tests
            // None

            // Logic
            base.OnApplyEvent();

            // Update Device
            if (IsInstallationDeviceWithUserParametersVideoLoaded &&
                IsInstallationDeviceWithUserParametersVideoFirmwareVersionEnough)
            {
                // The selected mode is written first, because the plug-and-play test below is made
                // after it.
                if (SelectedMode != null)
                {
                    m_InstallationDeviceWithUserParametersVideo.VideoMode = SelectedMode.VideoMode;
                }

                // A null gateway or URL leaves the device's value as it was. The profile and port
                // are always written.
                if (m_GatewayIpAddress != null)
                {
                    m_InstallationDeviceWithUserParametersVideo.GatewayIpAddress = m_GatewayIpAddress;
                }

                m_InstallationDeviceWithUserParametersVideo.UpnpIgdProfile = m_UpnpIgdProfile;
                m_InstallationDeviceWithUserParametersVideo.UpnpPort = m_UpnpPort;
                if (m_UpnpUrl != null)
                {
                    m_InstallationDeviceWithUserParametersVideo.UpnpUrl = m_UpnpUrl;
                }

                if (AllCameras != null)
                {
                    bool isVideoModePlugAndPlay = m_InstallationDeviceWithUserParametersVideo.IsVideoModePlugAndPlay();
                    int remotePortPlugAndPlayValue = m_InstallationDeviceWithUserParametersVideo.RemotePortPlugAndPlayValue();

                    // Check if VideoMode PlugAndPlay
                    if (isVideoModePlugAndPlay)
                    {
                        // In a plug-and-play mode every camera is given the shared port before
                        // saving, whatever port it had before.
                        foreach (CameraModel camera in AllCameras)
                        {
                            camera.RemotePort = remotePortPlugAndPlayValue;
                        }
                    }
                    
                    // Cameras are saved in list order, and each one's position becomes its device
                    // index.
                    IList<PlugCamera> cameras = AllCameras.Select((camera, index) => ConvertCameraModelToPlugCamera(index, camera)).ToList();
                    // The memory area is resized to the camera count before SetPlugCameras writes
                    // the cameras into it.
                    m_InstallationDeviceWithUserParametersVideo.AccomodateMemoryAreaLengthForCameras(cameras.Count);
                    m_InstallationDeviceWithUserParametersVideo.SetPlugCameras(cameras);

                    // The service is given the cameras that remain, so that the database can be
                    // pruned.
                    m_CameraCommunicationService.PruneCamerasFromDatabase(AllCameras);

                    // Removals are now saved, so the list of uuids to forget is emptied.
                    m_ForbiddenCameraUuidsForNodes.Clear();

                    foreach (CameraModel camera in AllCameras)
                    {
                        // Marks every camera as saved once its data has been written to the
                        // device.
                        camera.IsSaved = true;
                    }
                }

                if (Detectors != null)
                {
                    // Associations are written after the cameras, reading them back to turn each
                    // associated camera's Uuid into its DeviceNumber. A missing camera, or a Uuid
                    // that is not found, gives 0.
                    IList<PlugCamera> cameras = m_InstallationDeviceWithUserParametersVideo.GetPlugCameras();
                    foreach (DetectorModel detector in Detectors)
                    {
                        int firstCameraDeviceIndex = 0;
                        if (detector.FirstCamera != null)
                        {
                            PlugCamera firstCamera = cameras.FirstOrDefault(camera => camera.Uuid.Equals(detector.FirstCamera.Uuid));
                            firstCameraDeviceIndex = (firstCamera == null ? 0 : firstCamera.DeviceNumber);
                        }
                        int secondCameraDeviceIndex = 0;
                        if (detector.SecondCamera != null)
                        {
                            PlugCamera secondCamera = cameras.FirstOrDefault(camera => camera.Uuid.Equals(detector.SecondCamera.Uuid));
                            secondCameraDeviceIndex = (secondCamera == null ? 0 : secondCamera.DeviceNumber);
                        }

                        // Each detector is written with both camera numbers, so a cleared slot
                        // overwrites the old link with 0.
                        m_InstallationDeviceWithUserParametersVideo.SetDetectorAssociatedCameras(detector.DeviceIndex, firstCameraDeviceIndex, secondCameraDeviceIndex);
                    }
                }
            }

            // The camera list reset is published even when nothing was written because the device
            // was not usable.
            EventAggregator.GetEvent<CameraListResetEvent>().Publish(new CameraListResetEventArgs(true));
        }
        
        protected override void OnCancelEvent()
        {
            // Eligibility Tests
            // None

            // Logic
            base.OnCancelEvent();

            // Initialize Infos
            if (IsInstallationDeviceWithUserParametersVideoLoaded &&
                IsInstallationDeviceWithUserParametersVideoFirmwareVersionEnough)
            {
                // Reloads everything from the device in the same order as
                // OnDeviceLoadingThreadFinished: network values, mode flag, mode list, then
                // cameras and detectors. Camera states are then read from the database.
                m_ForbiddenCameraUuidsForNodes.Clear();
                
                m_GatewayIpAddress = m_InstallationDeviceWithUserParametersVideo.GatewayIpAddress;
                m_UpnpIgdProfile = m_InstallationDeviceWithUserParametersVideo.UpnpIgdProfile;
                m_UpnpPort = m_InstallationDeviceWithUserParametersVideo.UpnpPort;
                m_UpnpUrl = m_InstallationDeviceWithUserParametersVideo.UpnpUrl;

                // A null or default gateway reads as "not on the modem's network", exactly as on
                // load.
                IsSameLocalNetworkAsIgdEnabledModem = m_GatewayIpAddress != null && !m_GatewayIpAddress.Equals(PlugNetworkAddress.DefaultPlugNetworkAddress);

                IsIgdEnabledModemLaunchingCommandFailed = false;
                NetworkDiscoveryNoResultWarningToDisplay = false;

                AlarmSystemVideoMode videoMode = m_InstallationDeviceWithUserParametersVideo.VideoMode;
                IsVideoModeConfigured = (videoMode != AlarmSystemVideoMode.Unconfigured);
                InitializeModes(videoMode);
                InitializeInstallationDeviceWithUserParametersVideoCameras();
                
                // The rebuilt cameras start without states, so they are re-read from the database
                // with the busy popup shown.
                OnLaunchCamerasVideoParametersReadingByDatabaseThread();
            }
        }

        public override void Cleanup()
        {
            // Eligibility Tests
            // None

            // Logic
            base.Cleanup();

            // Threads Release
            if (m_DeviceLoadingSimulationThread != null)
            {
                // Each worker still running is aborted. Its handler swallows ThreadAbortException,
                // so an abort reports nothing and posts nothing.
                if (m_DeviceLoadingSimulationThread.IsAlive)
                {
                    m_DeviceLoadingSimulationThread.Abort();
                }

                m_DeviceLoadingSimulationThread = null;
            }

            if (m_CamerasConfigurationSimulationThread != null)
            {
                if (m_CamerasConfigurationSimulationThread.IsAlive)
                {
                    m_CamerasConfigurationSimulationThread.Abort();
                }

                m_CamerasConfigurationSimulationThread = null;
            }

            if (m_CamerasAdditionSimulationThread != null)
            {
                if (m_CamerasAdditionSimulationThread.IsAlive)
                {
                    m_CamerasAdditionSimulationThread.Abort();
                }

                m_CamerasAdditionSimulationThread = null;
            }

            if (m_CamerasVideoParametersReadingSimulationThread != null)
            {
                if (m_CamerasVideoParametersReadingSimulationThread.IsAlive)
                {
                    m_CamerasVideoParametersReadingSimulationThread.Abort();
                }

                m_CamerasVideoParametersReadingSimulationThread = null;
            }

            if (m_DisplayNetworkDiscoveryNoResultWarningThread != null)
            {
                if (m_DisplayNetworkDiscoveryNoResultWarningThread.IsAlive)
                {
                    m_DisplayNetworkDiscoveryNoResultWarningThread.Abort();
                }

                m_DisplayNetworkDiscoveryNoResultWarningThread = null;
            }

            // Unsubcribe Services Events
            if (m_DiscoveryService != null)
            {
                // The null checks allow Cleanup to run on an instance whose constructor threw
                // before the services were stored.
                m_DiscoveryService.DiscoveryOver -= OnDiscoveryFinished;
            }
            if (m_LaunchingCommandService != null)
            {
                m_LaunchingCommandService.IsSameLocalNetworkAsIgdEnabledModemResult -= OnIsSameLocalNetworkAsIgdEnabledModemFinished;
                m_LaunchingCommandService.InstallationDeviceWithUserParametersVideoLocalNetworkAddressResult -= OnInstallationDeviceWithUserParametersVideoLocalNetworkAddressFinished;
            }

            // Unsubcribe Events
            if (m_CloseApplicationEventToken != null)
            {
                this.EventAggregator.GetEvent<CloseApplicationEvent>()
                                    .Unsubscribe(m_CloseApplicationEventToken);
            }
            
            // SubViewModels Release
            if (CameraOnOffAssociations != null)
            {
                // The handler is detached before the sub view model is cleaned up, so cleanup
                // cannot raise edits back into this instance.
                CameraOnOffAssociations.ValueChanged -= OnValueChanged;
                CameraOnOffAssociations.Cleanup();
            }
        }

        private PlugCamera ConvertCameraModelToPlugCamera(int cameraDeviceIndex, CameraModel cameraModel)
        {
            PlugCamera plugCamera = null;

            if (cameraModel != null)
            {
                // The position passed in becomes the camera's device index. A null model gives a
                // null PlugCamera.
                plugCamera = new PlugCamera(cameraDeviceIndex,
                                            cameraModel.Name,
                                            cameraModel.Login,
                                            cameraModel.Password,
                                            cameraModel.Manufacturer,
                                            cameraModel.Reference,
                                            cameraModel.Uuid,
                                            cameraModel.IpAddress,
                                            cameraModel.RemotePort,
                                            cameraModel.StillImageUrl,
                                            cameraModel.StillImageStreamingType,
                                            cameraModel.HighDefinitionStreamingUrl,
                                            cameraModel.HighDefinitionStreamingType,
                                            cameraModel.LowDefinitionStreamingUrl,
                                            cameraModel.LowDefinitionStreamingType,
                                            cameraModel.SerialNumber);
            }

            return plugCamera;
        }

        private CameraModel ConvertPlugCameraToCameraModel(int cameraAssociatedDetectors, PlugCamera plugCamera)
        {
            CameraModel cameraModel = null;

            if (plugCamera != null)
            {
                // Models built from the device get the count of detectors linked to the camera and
                // the selected installation's Id. A null PlugCamera gives a null model.
                cameraModel = new CameraModel(plugCamera.Name,
                                              plugCamera.Login,
                                              plugCamera.Password,
                                              plugCamera.Manufacturer,
                                              plugCamera.Reference,
                                              plugCamera.Uuid,
                                              plugCamera.IpAddress, 
                                              plugCamera.RemotePort,
                                              plugCamera.StillImageUrl,
                                              plugCamera.StillImageStreamingType,
                                              plugCamera.HighDefinitionStreamingUrl,
                                              plugCamera.HighDefinitionStreamingType,
                                              plugCamera.LowDefinitionStreamingUrl,
                                              plugCamera.LowDefinitionStreamingType,
                                              plugCamera.SerialNumber,
                                              cameraAssociatedDetectors,
                                              true,
                                              m_InstallationSelected.Id);
            }

            return cameraModel;
        }

        /// <summary>
        /// Only the on/off associations sub view model is validated, and its result is stored in
        /// m_ValidationSucceed.
        /// </summary>
        public override void Validate()
        {
            // Validate all child view models
            m_ValidationSucceed = this.Validate(m_CameraOnOffAssociations);
        }
    }
}
