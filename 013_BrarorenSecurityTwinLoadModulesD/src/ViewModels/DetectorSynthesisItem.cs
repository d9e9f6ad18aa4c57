/*
 * Holds the display state of one detector in a list: its name, commercial data, anomaly and
 * inhibition flags, firmware version tooltips and which firmware updates may be offered. The
 * constructor does nearly all the work. It stores the alarm system and detector, resolves the
 * connection and update services, and derives readability and enablement from the connection and
 * load flags. It then queries the alarm system by the detector's index and computes the update
 * permissions from the connection type, user type and system mode. After construction, only the
 * user's update choices and the manage panel toggle change; picking at least one part enables
 * UpdateFirmwareCommand, which hands each selected part to the update service.
 */
using System;
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Telerik.Windows.Controls.GridView;
using Enumeration = Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
    public class DetectorSynthesisItem : BrarorenViewModelBase
    {
        #region Members

        /// <summary>
        /// Answers every per-detector query in the constructor, keyed by the detector's
        /// DeviceIndex. When null, the name, anomaly flags, version texts and all three firmware
        /// permissions keep their defaults, and IsEnabled is false.
        /// </summary>
        private readonly IAlarmSystemDeviceBo m_CurrentAlarmSystem;

        /// <summary>
        /// The detector this row describes; its DeviceIndex keys the alarm system queries, and the
        /// object itself is what the update service receives.
        /// </summary>
        private readonly DetectorDevice704Bo m_DetectorDevice;

        private string m_Name;

        private bool m_IsDeviceInAnomaly;

        private bool m_IsConnectedMode;

        private string m_CommercialDesignation;

        private string m_CommercialReference;

        private string m_SerialNumber;

        private bool m_IsDeviceReadable;

        private bool m_IsDeviceNotLoaded;

        private bool m_IsEnabled;

        /// <summary>
        /// The four status flags from here on are filled only in the constructor, through private
        /// setters, from the alarm system's connected-detector queries.
        /// </summary>
        private bool m_Inhibited;

        private bool m_PowerSupply1Anomaly;

        private bool m_SelfMonitoringAnomaly;

        private bool m_DefaultRadioAnomaly;

        /// <summary>
        /// The three permission flags start false and are computed once in the constructor; they
        /// stay false when the alarm system or the detector is missing.
        /// </summary>
        private bool m_CanUpdateMainFirmware = false;

        private bool m_CanUpdateSecondaryFirmwares = false;

        private bool m_CanUpdateVideoFirmwares = false;

        /// <summary>
        /// Resolved from the container in the constructor. Both the dongle and the web service mode
        /// checks read its connection type and connected user type, and treat null as no valid
        /// mode.
        /// </summary>
        private readonly IConnectionService m_ConnectionService;

        #endregion

        /// <summary>
        /// Mirrors only the main firmware permission, so the secondary and video permissions never
        /// change it.
        /// </summary>
        public bool CanManage
        {
            get
            {
                return CanUpdateMainFirmware;
            }
        }

        /// <summary>
        /// True when at least one of the three update permissions is granted; for example main
        /// false, secondary false and video true gives true.
        /// </summary>
        public bool CanUpdateFirmwares
        {
            get
            {
                return (CanUpdateMainFirmware || CanUpdateSecondaryFirmwares) || CanUpdateVideoFirmwares;
            }
        }

        public bool CanUpdateMainFirmware
        {
            get
            {
                return m_CanUpdateMainFirmware;
            }
            set
            {
                // The change check keeps a repeated assignment of the same value from raising any
                // notification.
                if (!value.Equals(m_CanUpdateMainFirmware))
                {
                    m_CanUpdateMainFirmware = value;
                    // CanUpdateFirmwares and CanManage have no setters of their own, so this
                    // setter raises their notifications as well; without these lines, bindings to
                    // the two derived values would go stale.
                    RaisePropertyChanged(() => CanUpdateMainFirmware);
                    RaisePropertyChanged(() => CanUpdateFirmwares);
                    RaisePropertyChanged(() => CanManage);
                }
            }
        }

        public bool CanUpdateSecondaryFirmwares
        {
            get
            {
                return m_CanUpdateSecondaryFirmwares;
            }
            set
            {
                if (!value.Equals(m_CanUpdateSecondaryFirmwares))
                {
                    m_CanUpdateSecondaryFirmwares = value;
                    // CanManage does not depend on this flag, so raising its notification here
                    // only makes bindings re-read an unchanged value.
                    RaisePropertyChanged(() => CanUpdateSecondaryFirmwares);
                    RaisePropertyChanged(() => CanUpdateFirmwares);
                    RaisePropertyChanged(() => CanManage);
                }
            }
        }

        public bool CanUpdateVideoFirmwares
        {
            get
            {
                return m_CanUpdateVideoFirmwares;
            }
            set
            {
                if (!value.Equals(m_CanUpdateVideoFirmwares))
                {
                    m_CanUpdateVideoFirmwares = value;
                    RaisePropertyChanged(() => CanUpdateVideoFirmwares);
                    RaisePropertyChanged(() => CanUpdateFirmwares);
                    RaisePropertyChanged(() => CanManage);
                }
            }
        }

        #region Properties

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                // C# compares strings here by value, so assigning an equal text raises nothing.
                if (m_Name != value)
                {
                    m_Name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        public bool IsDeviceInAnomaly
        {
            get
            {
                return m_IsDeviceInAnomaly;
            }
            set
            {
                if (m_IsDeviceInAnomaly != value)
                {
                    m_IsDeviceInAnomaly = value;
                    RaisePropertyChanged(() => IsDeviceInAnomaly);
                }
            }
        }

        public bool IsConnectedMode
        {
            get
            {
                return m_IsConnectedMode;
            }
            set
            {
                if (m_IsConnectedMode != value)
                {
                    m_IsConnectedMode = value;
                    RaisePropertyChanged(() => IsConnectedMode);
                }
            }
        }

        public string CommercialDesignation
        {
            get
            {
                return m_CommercialDesignation;
            }
            set
            {
                if (m_CommercialDesignation != value)
                {
                    m_CommercialDesignation = value;
                    RaisePropertyChanged(() => CommercialDesignation);
                }
            }
        }

        public string CommercialReference
        {
            get
            {
                return m_CommercialReference;
            }
            set
            {
                if (m_CommercialReference != value)
                {
                    m_CommercialReference = value;
                    RaisePropertyChanged(() => CommercialReference);
                }
            }
        }

        public string SerialNumber
        {
            get
            {
                return m_SerialNumber;
            }
            set
            {
                if (m_SerialNumber != value)
                {
                    m_SerialNumber = value;
                    RaisePropertyChanged(() => SerialNumber);
                }
            }
        }

        public bool IsDeviceReadable
        {
            get
            {
                return m_IsDeviceReadable;
            }
            set
            {
                if (m_IsDeviceReadable != value)
                {
                    m_IsDeviceReadable = value;
                    RaisePropertyChanged(() => IsDeviceReadable);
                }
            }
        }

        public bool IsDeviceNotLoaded
        {
            get
            {
                return m_IsDeviceNotLoaded;
            }
            set
            {
                if (m_IsDeviceNotLoaded != value)
                {
                    m_IsDeviceNotLoaded = value;
                    RaisePropertyChanged(() => IsDeviceNotLoaded);
                }
            }
        }

        public bool IsEnabled
        {
            get
            {
                return m_IsEnabled;
            }
            set
            {
                if (m_IsEnabled != value)
                {
                    m_IsEnabled = value;
                    RaisePropertyChanged(() => IsEnabled);
                }
            }
        }

        #region Updates firmware

        #region MAJ choices

        /// <summary>
        /// The user's choices of which firmware parts to update; each setter re-queries the update
        /// command so its enabled state follows the selection.
        /// </summary>
        private bool m_UpdateFirmwareSelected;
        private bool m_UpdateRadioSelected;
        private bool m_UpdateVideoSelected;

        public bool UpdateFirmwareSelected
        {
            get { return m_UpdateFirmwareSelected; }
            set
            {
                if (!value.Equals(m_UpdateFirmwareSelected))
                {
                    m_UpdateFirmwareSelected = value;
                    RaisePropertyChanged(() => UpdateFirmwareSelected);
                    // Without this call the command would keep the answer CanLaunchUpdateFirmware
                    // gave before the change, leaving it disabled after the first selection or
                    // enabled after the last one is cleared.
                    UpdateFirmwareCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public bool UpdateRadioSelected
        {
            get { return m_UpdateRadioSelected; }
            set
            {
                if (!value.Equals(m_UpdateRadioSelected))
                {
                    m_UpdateRadioSelected = value;
                    RaisePropertyChanged(() => UpdateRadioSelected);
                    UpdateFirmwareCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public bool UpdateVideoSelected
        {
            get { return m_UpdateVideoSelected; }
            set
            {
                if (!value.Equals(m_UpdateVideoSelected))
                {
                    m_UpdateVideoSelected = value;
                    RaisePropertyChanged(() => UpdateVideoSelected);
                    UpdateFirmwareCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Set once in the constructor: true only in connected mode with the device loaded.
        /// </summary>
        public bool CanDisplayStatus
        {
            get { return m_CanDisplayStatus; }
            set
            {
                if (!value.Equals(m_CanDisplayStatus))
                {
                    m_CanDisplayStatus = value;
                    RaisePropertyChanged(() => CanDisplayStatus);
                }
            }
        }

        #endregion ////
        
        /// <summary>
        /// Lancer la MAJ firmware
        /// </summary>
        private DelegateCommand m_UpdateFirmwareCommand;

        /// <summary>
        /// Service de lancement de la MAJ firmware
        /// </summary>
        private readonly ILaunchingUpdateFirmwareService m_LaunchingUpdateFirmwareService;
        
        /// <summary>
        /// Created on first access and cached, so every binding and every RaiseCanExecuteChanged
        /// call uses the same instance; its delegates are OnUpdateFirmware for execution and
        /// CanLaunchUpdateFirmware for the enabled state.
        /// </summary>
        public DelegateCommand UpdateFirmwareCommand
        {
            get
            {
                return m_UpdateFirmwareCommand ??
                       (m_UpdateFirmwareCommand = new DelegateCommand(OnUpdateFirmware, CanLaunchUpdateFirmware));
            }
        }

        #endregion ////

        #region Manage panel

        private bool m_ManagePanelVisible;
        private DelegateCommand m_ChangeManageCommandVisible;
        private bool m_CanDisplayStatus;

        public bool ManagePanelVisible
        {
            get { return m_ManagePanelVisible; }
            set
            {
                if (!value.Equals(m_ManagePanelVisible))
                {
                    m_ManagePanelVisible = value;
                    RaisePropertyChanged(() => ManagePanelVisible);
                }
            }
        }

        /// <summary>
        /// Created lazily and cached like UpdateFirmwareCommand; it has no can-execute check, so it
        /// is always available, and each execution flips ManagePanelVisible.
        /// </summary>
        public DelegateCommand ChangeManageCommandVisible
        {
            get
            {
                return m_ChangeManageCommandVisible ??
                       (m_ChangeManageCommandVisible = new DelegateCommand(OnChangeManageCommandVisible));
            }
        }

        #endregion ////

        #region Manage tooltip

        /// <summary>
        /// Tooltip texts built in the constructor by inserting the detector's version values into
        /// localized format strings; the video text stays null unless the detector reports its
        /// video firmware as updatable.
        /// </summary>
        private string m_FirmwareSoftwareVersion;
        private string m_TranscapSoftwareVersion;
        private string m_VideoSoftwareVersion;

        public string FirmwareSoftwareVersion
        {
            get { return m_FirmwareSoftwareVersion; }
            set
            {
                if (value == m_FirmwareSoftwareVersion) return;
                m_FirmwareSoftwareVersion = value;
                RaisePropertyChanged(() => FirmwareSoftwareVersion);
            }
        }

        public string TranscapSoftwareVersion
        {
            get { return m_TranscapSoftwareVersion; }
            set
            {
                if (value == m_TranscapSoftwareVersion) return;
                m_TranscapSoftwareVersion = value;
                RaisePropertyChanged(() => TranscapSoftwareVersion);
            }
        }

        public string VideoSoftwareVersion
        {
            get { return m_VideoSoftwareVersion; }
            set
            {
                if (value == m_VideoSoftwareVersion) return;
                m_VideoSoftwareVersion = value;
                RaisePropertyChanged(() => VideoSoftwareVersion);
            }
        }

        #endregion ////

        /// <summary>
        /// True only when the alarm system reports the detector's inhibition state as Active; any
        /// other state gives false.
        /// </summary>
        public bool Inhibited
        {
            get { return m_Inhibited; }
            private set
            {
                if (m_Inhibited != value)
                {
                    m_Inhibited = value;
                    RaisePropertyChanged(() => Inhibited);
                }
            }
        }

        public bool PowerSupply1Anomaly
        {
            get { return m_PowerSupply1Anomaly; }
            private set
            {
                if (m_PowerSupply1Anomaly != value)
                {
                    m_PowerSupply1Anomaly = value;
                    RaisePropertyChanged(() => PowerSupply1Anomaly);
                }
            }
        }

        public bool SelfMonitoringAnomaly
        {
            get { return m_SelfMonitoringAnomaly; }
            private set
            {
                if (m_SelfMonitoringAnomaly != value)
                {
                    m_SelfMonitoringAnomaly = value;
                    RaisePropertyChanged(() => SelfMonitoringAnomaly);
                }
            }
        }

        public bool DefaultRadioAnomaly
        {
            get { return m_DefaultRadioAnomaly; }
            private set
            {
                if (m_DefaultRadioAnomaly != value)
                {
                    m_DefaultRadioAnomaly = value;
                    RaisePropertyChanged(() => DefaultRadioAnomaly);
                }
            }
        }

        #endregion

        /// <summary>
        /// Builds the whole row state in a fixed order, because later steps read values set by
        /// earlier ones: the connection flags, then enablement, then the services, then
        /// readability, then the alarm system queries and permissions.
        /// </summary>
        public DetectorSynthesisItem(
            IAlarmSystemDeviceBo alarmSystem,
            DetectorDevice704Bo detectorDevice,
            bool isConnectedMode,
            string commercialDesignation,
            string commercialReference,
            string serialNumber,
            bool isDeviceReadable,
            bool isDeviceNotLoaded)
        {
            m_CurrentAlarmSystem = alarmSystem;
            m_DetectorDevice = detectorDevice;
            // IsConnectedMode and IsDeviceNotLoaded must be assigned before SetConnectionMode,
            // which reads both; calling it earlier would compute IsEnabled from their default
            // values.
            IsConnectedMode = isConnectedMode;
            CommercialDesignation = commercialDesignation;
            CommercialReference = commercialReference;
            SerialNumber = serialNumber;
            IsDeviceNotLoaded = isDeviceNotLoaded;
            SetConnectionMode();
            // The connection service must be resolved before the permissions below are computed,
            // because both mode checks read it and return false while it is null.
            m_ConnectionService = Container.Resolve<IConnectionService>();
            m_LaunchingUpdateFirmwareService = Container.Resolve<ILaunchingUpdateFirmwareService>();

            // IsDeviceReadable stays false when the caller passes false. When true, connected mode
            // makes it depend on the device being loaded, so connected with isDeviceNotLoaded true
            // gives false; disconnected mode gives true whatever the load flag.
            if (isDeviceReadable)
            {
                if (IsConnectedMode)
                {
                    IsDeviceReadable = IsDeviceNotLoaded == false;
                }
                else
                {
                    IsDeviceReadable = true;
                }
            }

            // All detector data comes from the alarm system through the detector index; when
            // either object is null the block is skipped and every value in it keeps its default.
            if (m_CurrentAlarmSystem != null && m_DetectorDevice != null)
            {
                Name = m_CurrentAlarmSystem.GetNameDetector(m_DetectorDevice.DeviceIndex);
                IsDeviceInAnomaly = m_CurrentAlarmSystem.GetAnomalyDetector(m_DetectorDevice.DeviceIndex);
                Inhibited = m_CurrentAlarmSystem.GetConnectedDetectorInhibited(m_DetectorDevice.DeviceIndex) ==
                            Enumeration.AlarmSystemFunctionState.Active;
                PowerSupply1Anomaly = m_CurrentAlarmSystem.GetConnectedDetectorPowerSupply1Anomaly(
                    m_DetectorDevice.DeviceIndex);
                SelfMonitoringAnomaly = m_CurrentAlarmSystem.GetConnectedDetectorSelfMonitoringAnomaly(
                    m_DetectorDevice.DeviceIndex);
                DefaultRadioAnomaly = m_CurrentAlarmSystem.GetConnectedDetectorDefaultRadioAnomaly(
                    m_DetectorDevice.DeviceIndex);

                FirmwareSoftwareVersion = string.Format(LocalizationStrings.FirmwareSoftwareVersion,
                    m_DetectorDevice.FirmwareSoftwareVersion);
                TranscapSoftwareVersion = string.Format(LocalizationStrings.TranscapSoftwareVersion,
                    m_DetectorDevice.TranscapSoftwareVersion);
                // The video version text is only built for detectors whose video firmware is
                // updatable, which leaves VideoSoftwareVersion null for the others.
                if (m_DetectorDevice.IsVideoFirmwareUpdatable)
                {
                    VideoSoftwareVersion = string.Format(LocalizationStrings.VideoSoftwareVersion,
                        m_DetectorDevice.VideoSoftwareVersion);
                }
                // Main and secondary permissions share one rule: connected, a valid dongle or web
                // service session, device loaded and readable. For example, a web service
                // administrator on a system in Device mode, with a loaded readable device, gets
                // both true.
                CanUpdateMainFirmware = IsConnectedMode && (CheckIfIsValidDongleMode() || CheckIfIsValidWebServiceMode()) && IsDeviceNotLoaded == false && IsDeviceReadable;
                CanUpdateSecondaryFirmwares = IsConnectedMode && (CheckIfIsValidDongleMode() || CheckIfIsValidWebServiceMode()) && IsDeviceNotLoaded == false && IsDeviceReadable;
                // The video permission adds one more condition to that rule: the detector must
                // report its video firmware as updatable.
                CanUpdateVideoFirmwares = IsConnectedMode && (CheckIfIsValidDongleMode() || CheckIfIsValidWebServiceMode()) && ((IsDeviceNotLoaded == false) && (IsDeviceReadable)) && (m_DetectorDevice.IsVideoFirmwareUpdatable);
            }
            // This sits outside the null check, so the status flag is computed even without an
            // alarm system or detector; disconnected mode always gives false.
            CanDisplayStatus = IsConnectedMode ? (!IsDeviceNotLoaded) : false;
        }

        /// <summary>
        /// True only for a dongle connection with an Administrator user, on an alarm system in
        /// Special mode; unlike the web service check, Device mode is not accepted here.
        /// </summary>
        private bool CheckIfIsValidDongleMode()
        {
            return m_ConnectionService != null && m_ConnectionService.Type == CommunicationType.Dongle &&
                    m_ConnectionService.UserTypeConnected == CommunicationUserType.Administrator && m_CurrentAlarmSystem != null &&
                    m_CurrentAlarmSystem.SystemMode == Enumeration.AlarmSystem.AlarmSystemSystemMode.Special;
        }

        /// <summary>
        /// Same as the dongle check but for a web service connection, accepting either Special or
        /// Device system mode.
        /// </summary>
        private bool CheckIfIsValidWebServiceMode()
        {
            return m_ConnectionService != null && m_ConnectionService.Type == CommunicationType.WebService &&
                   m_ConnectionService.UserTypeConnected == CommunicationUserType.Administrator && m_CurrentAlarmSystem != null &&
                   (m_CurrentAlarmSystem.SystemMode == Enumeration.AlarmSystem.AlarmSystemSystemMode.Special ||
                   m_CurrentAlarmSystem.SystemMode == Enumeration.AlarmSystem.AlarmSystemSystemMode.Device);
        }

        #region Methods

        /// <summary>
        /// Enablement needs connected mode, an alarm system and a loaded device; it is evaluated
        /// once, in the constructor.
        /// </summary>
        private void SetConnectionMode()
        {
            IsEnabled = IsConnectedMode && m_CurrentAlarmSystem != null && IsDeviceNotLoaded == false;
        }
        
        /// <summary>
        /// Actions à faire lors d'une demande de MAJ d'un firmware
        /// </summary>
        private void OnUpdateFirmware()
        {
            // When the service could not be resolved, the command does nothing. Otherwise each
            // selected part is launched in turn (main firmware, then radio, then video), so
            // several can start in one execution.
            if (m_LaunchingUpdateFirmwareService != null)
            {
                // MAJ firmware
                if (UpdateFirmwareSelected)
                {
                    // The request carries the detector's current main firmware version.
                    m_LaunchingUpdateFirmwareService.LaunchUpdateFirmwarePrincipal(m_DetectorDevice, false, m_DetectorDevice.FirmwareSoftwareVersion);
                }

                // MAJ radio
                if (UpdateRadioSelected)
                {
                    m_LaunchingUpdateFirmwareService.LaunchUpdateFirmwareRadio(m_DetectorDevice);
                }

                // MAJ video
                if(UpdateVideoSelected)
                {
                    // The request carries the detector's current video version, like the main
                    // firmware request.
                    m_LaunchingUpdateFirmwareService.LaunchUpdateFirmwareVideo(m_DetectorDevice, m_DetectorDevice.VideoSoftwareVersion);
                }
            }
        }

        private void OnChangeManageCommandVisible()
        {
            // Each execution flips the panel, so two executions restore the previous visibility.
            ManagePanelVisible = !ManagePanelVisible;
        }

        /// <summary>
        /// Determines whether the firmware update can be launched.
        /// </summary>
        private bool CanLaunchUpdateFirmware()
        {
            // The command can run as soon as any one part is selected; it does not consult the
            // CanUpdate permission flags.
            return UpdateFirmwareSelected || UpdateRadioSelected || UpdateVideoSelected;
        }

        #endregion
    }
}
