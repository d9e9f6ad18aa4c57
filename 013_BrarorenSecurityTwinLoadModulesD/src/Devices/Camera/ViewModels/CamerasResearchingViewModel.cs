using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Helpers.Threading;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.Models;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.ViewModels
{
    /// <summary>
    /// Cameras researching view model
    /// </summary>
    public class CamerasResearchingViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// The login max length
        /// </summary>
        private const int LOGIN_MAX_LENGTH = 64;
        /// <summary>
        /// The password max length
        /// </summary>
        private const int PASSWORD_MAX_LENGTH = 64;
        /// <summary>
        /// The name max length
        /// </summary>
        private const int NAME_MAX_LENGTH = 64;
        /// <summary>
        /// SONY URL for still image
        /// </summary>
        private const string SONY_STILLIMAGEURL = "/oneshotimage2";
        /// <summary>
        /// Daitem Atlas URL for still image on high resolution
        /// </summary>
        private const string DAITEM_STILLIMAGEURL_HIGHRESOLUTION = "/cgi-bin/snapshot_vga.cgi";
        /// <summary>
        /// Daitem Atlas URL for still image on low resolution
        /// </summary>
        private const string DAITEM_STILLIMAGEURL_LOWRESOLUTION = "/cgi-bin/snapshot_mobile.cgi";
        /// <summary>
        /// Daitem Atlas URL for still image on Dahua News
        /// </summary>
        private const string DAITEM_DAHUA_IMAGEURL = "/cgi-bin/Snapshot.cgi?subtype=1";

        /// <summary>
        /// Gets or sets the installation id
        /// </summary>
        /// <value>The installation id</value>
        private Guid m_InstallationId;
        /// <summary>
        /// Gets or sets the configuration service
        /// </summary>
        /// <value>The configuration service</value>
        private IConfigurationService m_ConfigurationService;
        /// <summary>
        /// True if the cameras association is valid, false otherwise
        /// </summary>
        private bool m_IsCamerasAssociationValid;
        /// <summary>
        /// Gets or sets the installation device with user parameters video
        /// </summary>
        /// <value>The installation device with user parameters video</value>
        private IPluggableDevice003Bo m_InstallationDeviceWithUserParametersVideo;

        /// <summary>
        /// Initializes a new instance of the <see cref="CamerasResearchingViewModel"/> class.
        /// </summary>
        /// <param name="allCameras">All cameras.</param>
        /// <param name="maximumConfigurableCameras">The maximum configurable cameras.</param>
        public CamerasResearchingViewModel(IList<CameraModel> allCameras, byte maximumConfigurableCameras)
        {
            // Fails fast on a null list, so every later use of m_ExistingCameras can assume a
            // non-null, possibly empty list.
            if (allCameras == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'allCameras' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("allCameras", "The parameter 'allCameras' is null");
            }

            // Deep copy
            m_ExistingCameras = new List<CameraModel>();
            // Each camera is copied through the CameraModel copy constructor, so edits made in
            // this dialog (check state, login, password) land on the copies and not on the
            // caller's list until validation hands them back through CamerasToAdd and
            // CamerasToUpdate.
            foreach (var item in allCameras)
            {
                m_ExistingCameras.Add(new CameraModel(item));
            }

            // This limit is only compared against the count of checked cameras in
            // OnGroupSelectionChanged. A value of 0 makes any selection invalid as soon as one
            // camera is found and checked.
            m_MaximumConfigurableCameras = maximumConfigurableCameras;

            // These collections must exist before the first discovery callback, because
            // OnDiscoveryFinishedHandler and OnGroupSelectionChanged read CamerasFound without a
            // null check.
            CamerasFound = new System.Collections.ObjectModel.ObservableCollection<CameraModel>();
            CamerasToAdd = new System.Collections.ObjectModel.ObservableCollection<CameraModel>();
            CamerasToUpdate = new System.Collections.ObjectModel.ObservableCollection<CameraModel>();

            // Other services
            m_ConfigurationService = Container.Resolve<IConfigurationService>();
            m_DiscoveryService = Container.Resolve<IDiscoveryService>();
            m_DeviceCatalogService = Container.Resolve<IDeviceCatalogService>();

            // The dialog opens in the loading state because OnNavigatedTo starts a discovery at
            // once. This also keeps ResearchCommand disabled until the first discovery ends.
            IsLoading = true;
            // With nothing found yet, the association counts as valid. This matches the
            // CamerasFound.Count == 0 case in OnGroupSelectionChanged.
            IsCamerasAssociationValid = true;
        }

		/// <summary>
		/// Get or sets a boolean that indicates if the cameras association is valid or not
		/// </summary>
        public bool IsCamerasAssociationValid
        {
            get
            {
                return m_IsCamerasAssociationValid;
            }
            set
            {
                if (!value.Equals(m_IsCamerasAssociationValid))
                {
                    m_IsCamerasAssociationValid = value;
                    RaisePropertyChanged(() => IsCamerasAssociationValid);
                }
            }
        }
        /// <summary>
        /// Cameras found
        /// </summary>
        /// <value>A collection of IP cameras</value>
        public IList<CameraModel> CamerasFound
        {
            get;
            set;
        }
        /// <summary>
        /// Cameras to add
        /// </summary>
        /// <value>A collection of IP cameras</value>
        public IList<CameraModel> CamerasToAdd
        {
            get;
            set;
        }
        /// <summary>
        /// Cameras to update
        /// </summary>
        /// <value>A collection of IP camers</value>
        public IList<CameraModel> CamerasToUpdate
        {
            get;
            set;
        }
        /// <summary>
        /// Is data loading
        /// </summary>
        private bool m_IsLoading;
        /// <summary>
        /// Is loading getter/setter
        /// </summary>
        /// <value>True if data is loading, false otherwise</value>
        public bool IsLoading
        {
            get
            {
                return m_IsLoading;
            }
            set
            {
                if (!value.Equals(m_IsLoading))
                {
                    m_IsLoading = value;
                    RaisePropertyChanged(() => IsLoading);

                    // Update button state
                    ResearchCommand.RaiseCanExecuteChanged();
                }
            }
        }
        /// <summary>
        /// Is all checked
        /// </summary>
        private bool m_IsAllChecked;
        /// <summary>
        /// Is all checked getter/setter
        /// </summary>
        /// <value>True if all checkboxes are checked, false otherwise</value>
        public bool IsAllChecked
        {
            get
            {
                return m_IsAllChecked;
            }
            set
            {
                if (!value.Equals(m_IsAllChecked))
                {
                    m_IsAllChecked = value;

                    // Checking or unchecking the cameras raises each camera's ValueChanged, which
                    // re-enters OnGroupSelectionChanged. That handler writes m_IsAllChecked
                    // directly, so the field may already be recomputed before the notification
                    // below is raised.
                    AllCheckedStateChanged();

                    RaisePropertyChanged(() => IsAllChecked);
                }
            }
        }
        /// <summary>
        /// Use global credentials
        /// </summary>
        private bool m_UseGlobalCredentials;
        /// <summary>
        /// Use global credentials getter/setter
        /// </summary>
        /// <value>True if globals credentials should be used, false otherwise</value>
        public bool UseGlobalCredentials
        {
            get
            {
                return m_UseGlobalCredentials;
            }
            set
            {
                if (!value.Equals(m_UseGlobalCredentials))
                {
                    m_UseGlobalCredentials = value;

                    RaisePropertyChanged(() => UseGlobalCredentials);
                }
            }
        }
        /// <summary>
        /// Global credential Login
        /// </summary>
        private string m_GlobalCredentialsLogin;
        /// <summary>
        /// Global credential Login getter / setter
        /// </summary>
        /// <value>Login</value>
        public string GlobalCredentialsLogin
        {
            get
            {
                return m_GlobalCredentialsLogin;
            }
            set
            {
                // A null value throws NullReferenceException here, because Equals is called on the
                // incoming value. OnResearch always assigns string.Empty, never null.
                if (!value.Equals(m_GlobalCredentialsLogin))
                {
                    m_GlobalCredentialsLogin = value;

                    RaisePropertyChanged(() => GlobalCredentialsLogin);
                }
            }
        }
        /// <summary>
        /// Gets or sets the global credential password
        /// </summary>
        /// <value>Password</value>
        private string m_GlobalCredentialsPassword;
        /// <summary>
        /// Global credential password getter / setter
        /// </summary>
        /// <value>Password</value>
        public string GlobalCredentialsPassword
        {
            get
            {
                return m_GlobalCredentialsPassword;
            }
            set
            {
                // As with the login, a null value throws here, because Equals is called on the
                // incoming value.
                if (!value.Equals(m_GlobalCredentialsPassword))
                {
                    m_GlobalCredentialsPassword = value;

                    RaisePropertyChanged(() => GlobalCredentialsPassword);
                }
            }
        }

        /// <summary>
        /// Real researching command
        /// </summary>
        private DelegateCommand m_ResearchCommand;
        /// <summary>
        ///  A read-only property that return the research command 
        /// </summary>
        public DelegateCommand ResearchCommand
        {
            get
            {
                if (m_ResearchCommand == null)
                {
                    m_ResearchCommand = new DelegateCommand(OnResearch, CanResearch);
                }
                return m_ResearchCommand;
            }
        }

        /// <summary>
        /// Validation command
        /// </summary>
        private DelegateCommand m_ValidationCommand;
        /// <summary>
        ///  A read-only property that return the Validation command 
        /// </summary>
        public DelegateCommand ValidationCommand
        {
            get
            {
                if (m_ValidationCommand == null)
                {
                    m_ValidationCommand = new DelegateCommand(OnValidation);
                }
                return m_ValidationCommand;
            }
        }

        /// <summary>
        /// Real cancel command
        /// </summary>
        private DelegateCommand m_CancelAddCommand;
        /// <summary>
        /// A read-only property that gets the cancel add command
        /// </summary>
        public DelegateCommand CancelAddCommand
        {
            get
            {
                if (m_CancelAddCommand == null)
                {
                    m_CancelAddCommand = new DelegateCommand(OnCancelAdd);
                }
                return m_CancelAddCommand;
            }
        }

        /// <summary>
        /// Maximum bytes for a login
        /// </summary>
        /// <value>Max length</value>
        public int LoginMaxLength
        {
            get
            {
                return LOGIN_MAX_LENGTH;
            }
        }
        /// <summary>
        /// Maximum bytes for a password
        /// </summary>
        /// <value>Max length</value>
        public int PasswordMaxLength
        {
            get
            {
                return PASSWORD_MAX_LENGTH;
            }
        }

        public int NameMaxLength
        {
            get { return NAME_MAX_LENGTH; }
        }

        /// <summary>
        /// Member where all determined camera installed are stored
        /// </summary>
        private IDiscoveryService m_DiscoveryService;
        /// <summary>
        /// Member where the device catalog service is stored
        /// </summary>
        private IDeviceCatalogService m_DeviceCatalogService;
        /// <summary>
        /// The cameras already present in the installation
        /// </summary>
        private IList<CameraModel> m_ExistingCameras;
        /// <summary>
        /// Determine maximum configurable cameras
        /// </summary>
        private byte m_MaximumConfigurableCameras;

        /// <summary>
		/// Handles the end of a discovery.
		/// </summary>
		/// <param name="discoveredDevices">The discovered devices.</param>
		/// <param name="discoveryType">Type of the discovery.</param>
		void OnDiscoveryFinished(IList<DiscoveryDeviceBo> discoveredDevices, DiscoveryType discoveryType)
        {
            switch (discoveryType)
            {
                // Only the ONVIF camera discovery fills the list. Any other DiscoveryType leaves
                // IsLoading unchanged, so the research button stays disabled.
                case DiscoveryType.ONVIF:
                    // On the UI thread.
                    ThreadingHelper.ExecuteOnUiThread(() => { IsLoading = false; });
                    // Each device is marshalled to the UI thread on its own, because the handler
                    // mutates CamerasFound, which is bound to the view, and raises property
                    // changes.
                    discoveredDevices.ForEach(camera => { ThreadingHelper.ExecuteOnUiThread(() => { OnDiscoveryFinishedHandler(camera); }); });
                    break;
            }
        }

        /// <summary>
        /// Manage discovery over event
        /// </summary>
        /// <param name="discoveryDevice">The Onvif camera information detected</param>
        private void OnDiscoveryFinishedHandler(DiscoveryDeviceBo discoveryDevice)
        {
            if (discoveryDevice != null)
            {
                // Devices missing from the catalog are dropped without a trace. They are neither
                // listed nor logged.
                var catalogCamera = m_DeviceCatalogService.GetCameraByManufacturer(discoveryDevice.Manufacturer, discoveryDevice.Reference);
                if (catalogCamera != null)
                {
                    var cgiType = ConvertValueAsEnum<PlugCameraCgiType>(catalogCamera.CgiType);
                    var resolutionType = ConvertValueAsEnum<PlugCameraResolutionType>(catalogCamera.ResolutionType);
                    var generationType = ConvertValueAsEnum<PlugCameraGenerationType>(catalogCamera.GenerationType);

                    try
                    {
                        // Catalog entries whose CGI type or resolution type converts to None are
                        // ignored. This is the point where unsupported models are filtered out.
                        if (cgiType != PlugCameraCgiType.Unknown && resolutionType != PlugCameraResolutionType.Unknown)
                        {
                            // Dahua
                            if (generationType == PlugCameraGenerationType.Dahua)
                            {
                                // For Dahua devices the Uuid is replaced before any of the
                                // duplicate checks below. The existing-camera matching therefore
                                // relies on the serial-number form of the identifier.
                                discoveryDevice.ReplaceUuidBySerialNumber();
                            }

                            // Camera existing or not
                            if (CamerasFound.All(camera => !(camera.SplitUuidMembers.Contains(discoveryDevice.Uuid))))
                            {

                                CameraModel cameramodel;

                                var doesAlreadyExist = m_ExistingCameras.Any(camera => camera.SplitUuidMembers.Contains(discoveryDevice.Uuid));
                                if (doesAlreadyExist)
                                {
                                    // The existing camera copy is reused, so its stored name,
                                    // login and password are kept. It is pre-checked below so that
                                    // validation places it in CamerasToUpdate.
                                    cameramodel = m_ExistingCameras.First(camera => camera.SplitUuidMembers.Contains(discoveryDevice.Uuid));
                                }
                                else
                                {
                                    cameramodel = new CameraModel(discoveryDevice.Name, //name
                                        catalogCamera.ManufacturerDisplayName, //DisplayName
                                        discoveryDevice.Reference,//Reference
                                        discoveryDevice.Uuid, //Uuid
                                        new PlugNetworkAddress(discoveryDevice.ContactAddress), //IpAddress 
                                        discoveryDevice.ContactPort, //Port
                                                            //Sony : /oneshotimage2
                                                            //Daitem : /cgi-bin/snapshot_vga.cgi (640x480) OR /cgi-bin/snapshot_mobile.cgi (320x240)
                                        GetCameraStillImageUrl(catalogCamera),
                                        false, //IsIntrusionDetectionEnable
                                        m_InstallationId //Installation Identification
                                        );
                                }
                                // This subscription is removed in Cleanup. OnResearch clears
                                // CamerasFound without unsubscribing, so cameras from an earlier
                                // search stay subscribed.
                                cameramodel.ValueChanged += OnGroupSelectionChanged;
                                // Enabled state depends on
                                // m_InstallationDeviceWithUserParametersVideo, which OnNavigatedTo
                                // loads before discovery is launched.
                                cameramodel.IsEnabled = GetCameraIsEnabledForSelection(cameramodel, catalogCamera);
                                cameramodel.IsChecked = doesAlreadyExist;
                                CamerasFound.Add(cameramodel);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        string message = GetType().Name + " - Method OnDiscoveryFinishedHandler - The decyphering of the contact address threw an exception: " + e.Message;
                        Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                    }

                    // Recomputes the select-all state and the limit check for every catalogued
                    // device, even when it was skipped or an exception was logged.
                    OnGroupSelectionChanged(null, null, null);
                }
            }
        }

        /// <summary>
        /// Determine if the camera is selectable 
        /// </summary>
        /// <param name="camera">Camera description</param>
        /// <param name="catalogCamera">Camera information from the catalog</param>
        /// <returns>True if this camera could be selected for association in the alarm system, false otherwise</returns>
        private bool GetCameraIsEnabledForSelection(CameraModel camera, CameraXmlBo catalogCamera)
        {
            // Starts from disabled. A null argument, an unknown generation or an unknown
            // resolution therefore all leave the camera unselectable.
            var isCameraEnabled = false;
            if (camera != null && catalogCamera != null)
            {
                switch (ConvertValueAsEnum<PlugCameraGenerationType>(catalogCamera.GenerationType))
                {
                    case PlugCameraGenerationType.SonySixthGen:
                    case PlugCameraGenerationType.Ipro:
                    case PlugCameraGenerationType.BraleniaFirstGen:
                    case PlugCameraGenerationType.Dahua:
                        isCameraEnabled = true;
                        break;
                    default: // Could be PlugCameraGenerationType.None
                        isCameraEnabled = false;
                        break;
                }

                switch (ConvertValueAsEnum<PlugCameraResolutionType>(catalogCamera.ResolutionType))
                {
                    case PlugCameraResolutionType.Hd720P:
                    case PlugCameraResolutionType.Hd1080P:
                    case PlugCameraResolutionType.Vga:
                    case PlugCameraResolutionType.Qvga:
                    case PlugCameraResolutionType.Ocif:
                    case PlugCameraResolutionType.Sif:
                    case PlugCameraResolutionType.FourCif:
                        break; // Not limited
                    // A resolution of Other is allowed only when the installation has the camera
                    // high-definition function turned On. If the installation data is missing,
                    // this counts as off.
                    case PlugCameraResolutionType.Other: // Limited for the High def only
                        isCameraEnabled = isCameraEnabled && GetCameraHighResolutionUsage();
                        break;
                    default: // Could be PlugCameraResolutionType.None
                        isCameraEnabled = false;
                        break;
                }
            }
            return isCameraEnabled;
        }

        /// <summary>
        /// Determine if the camera use High resolution
        /// </summary>
        /// <returns>True if this association could use high resolution</returns>
        private bool GetCameraHighResolutionUsage()
        {
            bool high = false;
            // When no installation data could be loaded, this counts as standard definition.
            if (m_InstallationDeviceWithUserParametersVideo != null)
            {
                high = (m_InstallationDeviceWithUserParametersVideo.PlugCameraHighDefinition == AlarmSystemFunctionState.Active);
            }
            return high;
        }

        /// <summary>
        /// Determine the stilll Url path
        /// </summary>
        /// <param name="catalogCamera">Camera description from the catalog</param>
        /// <returns>String</returns>
        private string GetCameraStillImageUrl(CameraXmlBo catalogCamera)
        {
            string url = string.Empty;
            if (catalogCamera != null)
            {
                switch (ConvertValueAsEnum<PlugCameraGenerationType>(catalogCamera.GenerationType))
                {
                    case PlugCameraGenerationType.SonySixthGen:
                    case PlugCameraGenerationType.Ipro:
                        url = SONY_STILLIMAGEURL;
                        break;
                    case PlugCameraGenerationType.BraleniaFirstGen:
                        // Daitem uses the VGA snapshot only when high definition is On, and
                        // otherwise the mobile snapshot. The inline comment in the handler gives
                        // these as 640x480 and 320x240.
                        url = GetCameraHighResolutionUsage() ? DAITEM_STILLIMAGEURL_HIGHRESOLUTION : DAITEM_STILLIMAGEURL_LOWRESOLUTION;
                        break;
                    case PlugCameraGenerationType.Dahua:
                        url = DAITEM_DAHUA_IMAGEURL;
                        break;
                    // An empty URL is returned for unknown generations. Such cameras are already
                    // filtered out by the None checks in the handler.
                    default: // PlugCameraGenerationType.None
                        url = string.Empty;
                        break;
                }
            }
            return url;
        }

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);

            // Remove the discovery over registration
            m_DiscoveryService.DiscoveryOver -= OnDiscoveryFinished;
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            if (navigationContext != null)
            {
                // Guid.Parse throws if the installationid parameter is missing or malformed. The
                // installation data must be loaded before discovery, because enabling and URL
                // choice read it.
                m_InstallationId = Guid.Parse(navigationContext.Parameters["installationid"]);
                m_InstallationDeviceWithUserParametersVideo = m_ConfigurationService.GetInstallationDeviceWithUserParametersVideo(m_InstallationId);
            }

            // Register for the discovery over
            m_DiscoveryService.DiscoveryOver += OnDiscoveryFinished;

            // Launch discovery
            m_DiscoveryService.LaunchDiscoveryOnvifSonyAndBraleniaCameras();
        }

        /// <summary>
        /// Manage the checkbox selection
        /// </summary>
        private void AllCheckedStateChanged()
        {
            if (IsAllChecked)
            {
                CheckAllCameras();
            }
            else
            {
                UncheckAllCameras();
            }
        }

        /// <summary>
        /// Reset checboxes to unset state
        /// </summary>
        private void UncheckAllCameras()
        {
            // Disabled cameras keep their state. An existing camera that is disabled but
            // pre-checked remains checked.
            CamerasFound.Where(x => x.IsEnabled).ForEach(x => { x.IsChecked = false; });
        }

        /// <summary>
        /// Check all enabled cameras
        /// </summary>
        private void CheckAllCameras()
        {
            CamerasFound.Where(x => x.IsEnabled).ForEach(x => { x.IsChecked = true; });
        }

        /// <summary>
        /// Determine or not a change on the group checkbox
        /// </summary>
        /// <param name="source">The calling source</param>
        /// <param name="lastvalue">The last value</param>
        /// <param name="newvalue">the current value</param>
        private void OnGroupSelectionChanged(object source, object lastvalue, object newvalue)
        {
            // Only enabled cameras decide the select-all box. The limit below, however, counts
            // every checked camera, including disabled pre-checked ones.
            var Cameras = CamerasFound.Where(x => x.IsEnabled).ToList();

            // All item checked?
            m_IsAllChecked = Cameras.Count > 0 && Cameras.All(x => x.IsChecked);
            RaisePropertyChanged(() => IsAllChecked);
            // Example: a limit of 4 with 5 checked cameras makes the association invalid. An empty
            // list is always valid.
            IsCamerasAssociationValid = CamerasFound.Count == 0 || CamerasFound.Count(x => x.IsChecked) <= m_MaximumConfigurableCameras;
        }

        /// <summary>
        /// Close dialog without validate
        /// </summary>
        private void OnCancelAdd()
        {
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Cancel);
        }

        /// <summary>
        /// Determine if user can launch the research
        /// </summary>
        /// <returns>
        /// True if user can click on a button, otherwize false
        /// </returns>
        private bool CanResearch()
        {
            return !IsLoading;
        }

        /// <summary>
        /// In charge of launching the research for the service
        /// </summary>
        private void OnResearch()
        {
            // Clears the list before the new discovery. Devices are re-added from scratch, and
            // existing cameras are pre-checked again from m_ExistingCameras.
            CamerasFound.Clear();

            // Reset global credential
            UseGlobalCredentials = false;
            GlobalCredentialsLogin = string.Empty;
            GlobalCredentialsPassword = string.Empty;

            // Called while the list is empty, this sets the select-all box to false and the
            // association to valid before loading begins.
            OnGroupSelectionChanged(null, null, null);

            // We're loading
            IsLoading = true;
            IsCamerasAssociationValid = true;

            m_DiscoveryService.LaunchDiscoveryOnvifSonyAndBraleniaCameras();
        }

        /// <summary>
        /// Manage ValidationCommand execution
        /// </summary>
        private void OnValidation()
        {
            CamerasToAdd.Clear();
            CamerasToUpdate.Clear();

            // This is a deferred query and is re-evaluated on every Contains call below. Matching
            // here uses Uuid only, not SplitUuidMembers as during discovery.
            var existingCameraListAllUuids = m_ExistingCameras.Select(camera => camera.Uuid);
            var allCamerasWhichAlreadyExists = CamerasFound.Where(camera => existingCameraListAllUuids.Contains(camera.Uuid));
            // Only cameras that are both checked and enabled are returned. Disabled pre-checked
            // cameras are therefore never sent back for update.
            var allCamerasWhichAlreadyExistsChecked = allCamerasWhichAlreadyExists.Where(x => x.IsChecked && x.IsEnabled).ToList();
            var allCamerasWhichDoNotAlreadyExists = CamerasFound.Where(camera => !(existingCameraListAllUuids.Contains(camera.Uuid)));
            var allCamerasWhichDoNotAlreadyExistsChecked = allCamerasWhichDoNotAlreadyExists.Where(x => x.IsChecked && x.IsEnabled).ToList();

            // Apply the global login and password
            foreach (var checkedChecked in allCamerasWhichDoNotAlreadyExistsChecked)
            {
                if (UseGlobalCredentials)
                {
                    checkedChecked.Login = GlobalCredentialsLogin;
                    checkedChecked.Password = GlobalCredentialsPassword;
                }
                CamerasToAdd.Add(checkedChecked);
            }

            foreach (var user in allCamerasWhichAlreadyExistsChecked)
            {
                if (UseGlobalCredentials)
                {
                    user.Login = GlobalCredentialsLogin;
                    user.Password = GlobalCredentialsPassword;
                }

                CamerasToUpdate.Add(user);
            }

            // Close dialog
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Ok);
        }

        /// <summary>
        /// Overrided for memory cleaning
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (m_DiscoveryService != null)
            {
                m_DiscoveryService.DiscoveryOver -= OnDiscoveryFinished;
            }

            if (CamerasFound != null)
            {
                // process each camera
                CamerasFound.ToList().ForEach(x =>
                {
                    x.Cleanup();
                    x.ValueChanged -= OnGroupSelectionChanged;
                });
            }
        }
    }
}
