using System;
using System.Globalization;
using System.Collections.Generic;
using log4net;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl
{
    /// <summary>
    /// This class defines the camera informations service, used to manage camera informations.
    /// </summary>
    public class CameraInformationsService : ICameraInformationsService
    {
        #region Private Constants

        /// <summary>
        /// The hardware address separator - used to split uuid camera => external reference | uuid
        /// </summary>
        /// <since>2.9.0</since>
        private const char HARDWARE_ADDRESS_SEPARATOR = '|';

        /// <summary>
        /// The DAITEM camera manufacturer name
        /// </summary>
        /// <since>2.9.0</since>
        private const string MANUFACTURER_DAITEM = "DAITEM";

        #endregion Private Constants
        #region Private Fields

        /// <summary>
        /// The singleton logger instance
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl");
        
        /// <summary>
        /// The indicator about the cameras updated with the transmission module
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Factory instance must not be disposed.")]
        private bool m_IsUpdatesCamerasWithUserParametersVideo;

        /// <summary>
        /// The system command service
        /// </summary>
        private readonly ISystemCommandService m_SystemCommandService;

        /// <summary>
        /// The communication service
        /// </summary>
        private readonly ICommunicationService m_CommunicationService;

        /// <summary>
        /// The configuration service
        /// </summary>
        private readonly IConfigurationService m_ConfigurationService;

        /// <summary>
        /// The informations about cameras - Item1: IsConfigurated; Item2: CommunicationWithPlugTransmissionModule
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Object does not need to be disposed.")]
        private readonly IDictionary<string, Tuple<bool, bool>> m_CamerasInformations = new Dictionary<string, Tuple<bool, bool>>();

        /// <summary>
        /// Indicates that this instance has already been disposed.
        /// </summary>
        /// <since>2.4.0</since>
        private bool m_Disposed;

        #endregion Private Fields
        #region Constructor / Destructor

        /// <summary>
        /// Contructs a new instance of the <see cref="CameraInformationsService"/> class.
        /// </summary>
        /// <param name="communicationService">The communication service.</param>
        /// <param name="configurationService">The configuration service.</param>
        /// <param name="systemCommandService">The system command service.</param>
        /// <since>1.1.4</since>
        public CameraInformationsService(ICommunicationService communicationService,
            IConfigurationService configurationService,
            ISystemCommandService systemCommandService)
        {
            // Throws ArgumentNullException if one the service is null.
            if (communicationService == null)
            {
                var msg = GetType().Name + " - Constructor 'CameraInformationsService' - The parameter 'communicationService' is null.";
                m_Logger.Error(msg);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }
            if (configurationService == null)
            {
                var msg = GetType().Name + " - Constructor 'CameraInformationsService' - The parameter 'configurationService' is null.";
                m_Logger.Error(msg);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            if (systemCommandService == null)
            {
                var msg = GetType().Name + " - Constructor 'CameraInformationsService' - The parameter 'systemCommandService' is null.";
                m_Logger.Error(msg);
                throw new ArgumentNullException("systemCommandService", "The parameter 'systemCommandService' is null");
            }

            // Capture the communication service.
            m_CommunicationService = communicationService;
            if (m_CommunicationService != null)
            {
                // This handler is detached in Dispose, so the communication service no longer
                // calls back into a disposed instance.
                m_CommunicationService.Disconnecting += OnCommunicationServiceDisconnecting;
            }
            
            // Capture the configuration service.
            m_ConfigurationService = configurationService;
            if (m_ConfigurationService != null)
            {
                m_ConfigurationService.IsCleanup += OnConfigurationServiceIsCleanup;
            }

            // Capture the system command service.
            m_SystemCommandService = systemCommandService;
        }

        #endregion Constructor Destructor

        /// <summary>
        /// Updates the cameras status with the transmission module if WiFi communication (edition mode) or Usb communication.
        /// </summary>
        /// <since>2.1.0</since>
        public void UpdateCamerasStatusWithTransmissionModule()
        {
            // Runs the camera status query at most once per session. The flag is set only after
            // the device answers Ok with a Mode string, and Cleanup clears it on disconnect,
            // configuration cleanup or dispose, so the next session queries again.
            if (!m_IsUpdatesCamerasWithUserParametersVideo)
            {
                if (m_SystemCommandService != null && m_ConfigurationService != null && CheckIfIsConnectedCameraEditionMode())
                {
                    if (m_ConfigurationService.InstallationConfiguration != null)
                    {
                        // We have to select the device in USER-K-WITH-PARAMETERS-VIDEO, to have a coherent data
                        var installationId = m_ConfigurationService.InstallationConfiguration.Id;
                        var pluggableDevice = m_ConfigurationService.GetInstallationDeviceWithUserParametersVideo(installationId);
                        if (pluggableDevice != null)
                        {
                            var plugCameras = pluggableDevice.GetPlugCameras();
                            if (plugCameras.Count > 0)
                            {
                                var actionCommand = m_SystemCommandService.GetStatusCameras();
                                if (actionCommand != null && actionCommand.Result != null && 
                                    actionCommand.Result.Code == ResultCommunicationCode.Done && actionCommand.Mode != null)
                                {
                                    // The flag is set before any character is parsed. If a later
                                    // character throws, the cameras already handled keep their new
                                    // state and the query is not repeated until Cleanup.
                                    m_IsUpdatesCamerasWithUserParametersVideo = true;
                                    // To avoid out of range number which is shift register size by 8, we have to compare with the plug cameras count
                                    var communicationStates = actionCommand.Mode.ToCharArray();
                                    if (communicationStates.Length > 0)
                                    {
                                        // Mode holds one character per camera, in plug camera
                                        // order. The loop stops at the shorter of the two lengths,
                                        // so register padding is ignored. Example: 3 cameras and
                                        // Mode "10100000" use only "101", so cameras 0 and 2 are
                                        // communicating and camera 1 is not. Cameras beyond a
                                        // short Mode keep their previous state.
                                        for (int position = 0; position < communicationStates.Length && position < plugCameras.Count; position++)
                                        {
                                            var communicationState = communicationStates[position];
                                            var plugCamera = plugCameras[position];
                                            if (plugCamera != null)
                                            {
                                                var communicationWithPlugTransmissionModule = false;
                                                try
                                                {
                                                    // The character is parsed as a decimal number, and
                                                    // any nonzero value is true: '0' gives false, while
                                                    // '1' or '2' give true. A non-digit raises
                                                    // FormatException, which is logged and rethrown, so
                                                    // the remaining cameras are left as they were.
                                                    communicationWithPlugTransmissionModule = Convert.ToBoolean(Convert.ToInt16(communicationState.ToString(CultureInfo.InvariantCulture)));
                                                }
                                                catch (FormatException ex)
                                                {
                                                    var msg = GetType().Name + " - Method 'UpdateCamerasStatusWithTransmissionModule' - A format exception happened when transforming character '" + communicationState + "'.";
                                                    m_Logger.Error(msg, ex);
                                                    throw ex;
                                                }

                                                // Update the cameras informations
                                                SetCameraAsCommunicatingWithTransmissionModule(plugCamera.Uuid, communicationWithPlugTransmissionModule);

                                                // Update the camera for Hmi
                                                FireCameraChanged(plugCamera.Uuid, plugCamera.Name);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the camera as communicating with the transmission module.
        /// This operation is available even if camera is not editable and not connected.
        /// In that way, camera informations can be managed by another instance of CameraInformationsService.
        /// </summary>
        /// <param name="uuidCamera">The camera uuid.</param>
        /// <param name="communicationWithTransmissionModule">If true, the camera is communicating with the transmission module; otherwise false.</param>
        /// <since>2.1.0</since>
        public void SetCameraAsCommunicatingWithTransmissionModule(string uuidCamera, bool communicationWithTransmissionModule)
        {
            if (m_CamerasInformations != null)
            {
                if (m_CamerasInformations.ContainsKey(uuidCamera))
                {
                    // Tuples are immutable, so the entry is replaced while the configured flag
                    // (Item1) is kept. A null uuidCamera makes the dictionary throw
                    // ArgumentNullException.
                    m_CamerasInformations[uuidCamera] = new Tuple<bool, bool>(m_CamerasInformations[uuidCamera].Item1, communicationWithTransmissionModule);
                }
                else
                {
                    // An unknown camera starts as configured, so only the communication flag being
                    // set here can put it in anomaly.
                    m_CamerasInformations.Add(uuidCamera, new Tuple<bool, bool>(true, communicationWithTransmissionModule));
                }
            }
        }

        /// <summary>
        /// Sets the camera as configurated.
        /// This operation is available even if camera is not editable and not connected.
        /// In that way, camera informations can be managed by another instance of CameraInformationsService.
        /// </summary>
        /// <param name="uuidCamera">The camera uuid.</param>
        /// <param name="isConfigurated">If true, the camera is configurated; otherwise false.</param>
        /// <since>1.1.4</since>
        public void SetCameraAsConfigurated(string uuidCamera, bool isConfigurated)
        {
            if (m_CamerasInformations != null)
            {
                if (m_CamerasInformations.ContainsKey(uuidCamera))
                {
                    m_CamerasInformations[uuidCamera] = new Tuple<bool, bool>(isConfigurated, m_CamerasInformations[uuidCamera].Item2);
                }
                else
                {
                    // An unknown camera starts as communicating, so only the configured flag being
                    // set here can put it in anomaly.
                    m_CamerasInformations.Add(uuidCamera, new Tuple<bool, bool>(isConfigurated, true));
                }
            }
        }

        /// <summary>
        /// Indicates if the camera is in anomaly: not configurated or not communicating with transmission module.
        /// </summary>
        /// <since>1.1.4</since>
        public bool IsInAnomaly(string uuidCamera)
        {
            var isInAnomaly = false;
            if (m_CamerasInformations != null && m_CamerasInformations.ContainsKey(uuidCamera))
            {
                var cameraInformations = m_CamerasInformations[uuidCamera];
                if (cameraInformations != null)
                {
                    // An anomaly is reported only while connected in camera edition mode as
                    // installer. Unknown cameras never report one.
                    isInAnomaly = (!cameraInformations.Item1 || !cameraInformations.Item2) && CheckIfIsConnectedCameraEditionMode();
                }
            }
            return isInAnomaly;
        }

        /// <summary>
        /// Get the final camera uuid from the current uuid, the manufacturer and the hardware address.
        /// </summary>
        /// <since>2.9.0</since>
        public string GetFinalCameraUuid(string cameraCurrentUuid, string cameraManufacturer, string cameraHardwareAddress)
        {
            var result = cameraCurrentUuid;

            // If any argument is null or empty, the current uuid is returned unchanged, even when
            // it is null itself.
            if (!string.IsNullOrEmpty(cameraCurrentUuid) &&
                !string.IsNullOrEmpty(cameraManufacturer) &&
                !string.IsNullOrEmpty(cameraHardwareAddress))
            {
                // This is an ordinal, case-sensitive match. For this manufacturer, the hardware
                // address replaces the uuid entirely.
                if (string.Equals(cameraManufacturer, MANUFACTURER_DAITEM))
                {
                    result = cameraHardwareAddress;
                }
                else
                {
                    // The address is prepended only when it is not already a member, so repeated
                    // calls do not stack prefixes. Example: uuid "U1" with address "A9" gives
                    // "A9|U1". Calling again with "A9|U1" returns it unchanged, because the
                    // members are {"A9","U1"}.
                    var members = GetSplitUuidMembers(cameraCurrentUuid);
                    if (!members.Contains(cameraHardwareAddress))
                    {
                        result = string.Format("{0}{1}{2}", cameraHardwareAddress, HARDWARE_ADDRESS_SEPARATOR, cameraCurrentUuid);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Get the split uuid members from the camera uuid.
        /// If external reference is present, an 2 elements array is filled: index 0 = external reference and index 1 = uuid
        /// </summary>
        /// <since>2.9.0</since>
        private IList<string> GetSplitUuidMembers(string cameraUuid)
        {
            IList<string> result = new List<string>();
            if (!string.IsNullOrEmpty(cameraUuid))
            {
                // Empty entries are kept. A uuid without the separator yields a single member,
                // which is the whole uuid.
                result = cameraUuid.Split(HARDWARE_ADDRESS_SEPARATOR);
            }
            return result;
        }

        /// <summary>
        /// Checks if is connected mode.
        /// </summary>
        /// <returns>true, if connected, otherwise false</returns>
        /// <since>1.1.4</since>
        private bool CheckIfIsConnectedMode()
        {
            bool isConnected = m_CommunicationService != null;
            if (isConnected)
            {
                isConnected &= m_CommunicationService.Type != CommunicationType.None;
                isConnected &= (m_CommunicationService.State != CommunicationState.Connecting &&
                                m_CommunicationService.State != CommunicationState.Disconnected);
            }
            return isConnected;
        }

        /// <summary>
        /// Checks if camera in edition mode.
        /// </summary>
        /// <returns>true, if edition mode, otherwise false</returns>
        /// <since>1.1.4</since>
        private bool CheckIfIsConnectedCameraEditionMode()
        {
            bool isConnected = CheckIfIsConnectedMode();
            if (isConnected)
            {
                // Edition mode additionally requires a Dongle communication type and an Installer
                // user.
                isConnected &= m_CommunicationService.Type == CommunicationType.Dongle;
                isConnected &= m_CommunicationService.UserTypeConnected == CommunicationUserType.Installer;
            }
            return isConnected;
        }

        /// <summary>
        /// Clean all resources used by this service instance (composite service method).
        /// </summary>
        /// <since>1.1.4</since>
        public void Cleanup()
        {
            if (m_CamerasInformations != null)
            {
                m_CamerasInformations.Clear();
            }
            // The flag is reset so the next status update queries the device again.
            m_IsUpdatesCamerasWithUserParametersVideo = false;
        }

        #region Events

        /// <summary>
        /// The camera changed.
        /// </summary>
        /// <since>2.1.0</since>
        public event Action<string, string> CameraChanged;

        /// <summary>
        /// Fires the camera changed event.
        /// </summary>
        /// <since>2.1.0</since>
        private void FireCameraChanged(string cameraUuid, string cameraName)
        {
            if (CameraChanged != null)
            {
                CameraChanged(cameraUuid, cameraName);
            }
        }

        /// <summary>
        /// Releases all resources used by this service instance when disconnecting.
        /// </summary>
        /// <since>2.5.1</since>
        private void OnCommunicationServiceDisconnecting()
        {
            // A disconnect drops every camera state, so values from one device never carry over to
            // the next.
            Cleanup();
        }

        /// <summary>
        /// Releases all resources used by this service instance when configuration service is cleanup.
        /// </summary>
        /// <since>1.1.4</since>
        private void OnConfigurationServiceIsCleanup()
        {
            Cleanup();
        }
        #endregion Events

        #region IDisposable Members

        /// <summary>
        /// Releases all resources used by this service instance.
        /// </summary>
        /// <since>1.1.4</since>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The dispose method that does the actual work of freeing resources.
        /// </summary>
        /// <param name="disposing">The disposing indicator.</param>
        /// <since>1.1.4</since>
        private void Dispose(bool disposing)
        {
            // Dispose is idempotent. Handlers are detached first, so no cleanup event can arrive
            // while or after the caches are cleared.
            if (!m_Disposed)
            {
                if (disposing)
                {
                    // Free up managed resources: Detach all events, empty all caches, misc...
                    if (m_CommunicationService != null)
                    {
                        m_CommunicationService.Disconnecting -= OnCommunicationServiceDisconnecting;
                    }
                    if (m_ConfigurationService != null)
                    {
                        m_ConfigurationService.IsCleanup -= OnConfigurationServiceIsCleanup;
                    }
                    Cleanup();
                }

                m_Disposed = true;
            }
        }

        #endregion IDisposable Members
    }
}
