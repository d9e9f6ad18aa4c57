using System;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Command;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.System;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
    public class CommandSynthesisItem : BrarorenViewModelBase
    {
        #region Attributs members

        private readonly IAlarmSystemDeviceBo m_CurrentAlarmSystem;
        private readonly CommandDevice601Bo m_CommandDevice;
        private string m_Name;
        private bool m_IsDeviceInAnomaly;
        private bool m_IsConnectedMode;
        private string m_CommercialDesignation;
        private string m_CommercialReference;
        private string m_SerialNumber;
        private bool m_IsDeviceReadable;
        private bool m_IsDeviceNotLoaded;
        private bool m_IsEnabled;
        private bool m_Inhibited;
        private bool m_PowerSupply1Anomaly;
        private bool m_SelfMonitoringAnomaly;
        private bool m_DefaultRadioAnomaly;
        private bool m_CanUpdateMainFirmware;
        private bool m_CanUpdateSecondaryFirmwares;
        private readonly IConnectionService m_ConnectionService;
        private DelegateCommand m_UpdateFirmwareCommand;
        private bool m_UpdateFirmwareSelected;
        private bool m_UpdateRadioSelected;
        private readonly ILaunchingUpdateFirmwareService m_LaunchingUpdateFirmwareService;
        private bool m_ManagePanelVisible;
        private DelegateCommand m_ChangeManageCommandVisible;
        private string m_FirmwareSoftwareVersion;
        private string m_TranscapSoftwareVersion;
        private bool m_CanDisplayStatus;
        #endregion

        #region Properties Members

        /// <summary>
        /// Gets a value indicating whether this instance can manage.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can manage; otherwise, <c>false</c>.
        /// </value>
        public bool CanManage
        {
            // Managing depends only on the main firmware flag. The secondary flag does not affect
            // it.
            get { return CanUpdateMainFirmware; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can update firmwares.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can update firmwares; otherwise, <c>false</c>.
        /// </value>
        public bool CanUpdateFirmwares
        {
            get { return CanUpdateMainFirmware || CanUpdateSecondaryFirmwares; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can update main firmware.
        /// </summary>
        /// <value>
        ///  <c>true</c> if this instance can update main firmware; otherwise, <c>false</c>.
        /// </value>
        public bool CanUpdateMainFirmware
        {
            get { return m_CanUpdateMainFirmware; }
            set
            {
                // The computed properties CanUpdateFirmwares and CanManage depend on this value,
                // so change notifications are raised for them as well.
                if (!value.Equals(m_CanUpdateMainFirmware))
                {
                    m_CanUpdateMainFirmware = value;
                    RaisePropertyChanged(() => CanUpdateMainFirmware);
                    RaisePropertyChanged(() => CanUpdateFirmwares);
                    RaisePropertyChanged(() => CanManage);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can update secondary firmwares.
        /// </summary>
        /// <value>
        ///  <c>true</c> if this instance can update secondary firmwares; otherwise, <c>false</c>.
        /// </value>
        public bool CanUpdateSecondaryFirmwares
        {
            get { return m_CanUpdateSecondaryFirmwares; }
            set
            {
                // CanUpdateFirmwares and CanManage are re-notified along with this property so
                // that bindings to them refresh.
                if (!value.Equals(m_CanUpdateSecondaryFirmwares))
                {
                    m_CanUpdateSecondaryFirmwares = value;
                    RaisePropertyChanged(() => CanUpdateSecondaryFirmwares);
                    RaisePropertyChanged(() => CanUpdateFirmwares);
                    RaisePropertyChanged(() => CanManage);
                }
            }
        }

        /// <summary>
        /// Gets or sets name of the device
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name;
            }

            set
            {
                if (m_Name != value)
                {
                    m_Name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in anomaly.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is in anomaly; otherwise, <c>false</c>.
        /// </value>
        public bool IsDeviceInAnomaly
        {
            get { return m_IsDeviceInAnomaly; }
            set
            {
                if (m_IsDeviceInAnomaly != value)
                {
                    m_IsDeviceInAnomaly = value;
                    RaisePropertyChanged(() => IsDeviceInAnomaly);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in connected mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is in connected mode; otherwise, <c>false</c>.
        /// </value>
        public bool IsConnectedMode
        {
            get { return m_IsConnectedMode; }
            set
            {
                if (m_IsConnectedMode != value)
                {
                    m_IsConnectedMode = value;
                    RaisePropertyChanged(() => IsConnectedMode);
                }
            }
        }

        /// <summary>
        /// Gets or sets the commercial designation.
        /// </summary>
        /// <value>
        /// The commercial designation.
        /// </value>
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

        /// <summary>
        /// Gets or sets the commercial reference.
        /// </summary>
        /// <value>
        /// The commercial reference.
        /// </value>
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

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>
        /// The serial number.
        /// </value>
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

        /// <summary>
        /// Gets or sets a value indicating whether this instance is device readable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is device readable; otherwise <c>false</c>.
        /// </value>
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

        /// <summary>
        /// Gets or sets the IsDeviceNotLoaded
        /// </summary>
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

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</value>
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

        /// <summary>
        /// Gets or sets a value indicating whether [update firmware selected].
        /// </summary>
        /// <value>
        /// <c>true</c> if [update firmware selected]; otherwise, <c>false</c>.
        /// </value>
        public bool UpdateFirmwareSelected
        {
            get { return m_UpdateFirmwareSelected; }
            set
            {
                // A change in the selection changes whether the update command can run, so its
                // CanExecute is re-evaluated.
                if (!value.Equals(m_UpdateFirmwareSelected))
                {
                    m_UpdateFirmwareSelected = value;
                    RaisePropertyChanged(() => UpdateFirmwareSelected);
                    //notify command to reevaluate
                    UpdateFirmwareCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [update radio selected].
        /// </summary>
        /// <value><c>true</c> if [update radio selected]; otherwise, <c>false</c>.</value>
        public bool UpdateRadioSelected
        {
            get { return m_UpdateRadioSelected; }
            set
            {
                if (!value.Equals(m_UpdateRadioSelected))
                {
                    m_UpdateRadioSelected = value;
                    RaisePropertyChanged(() => UpdateRadioSelected);
                    //notify command to reevaluate
                    UpdateFirmwareCommand.RaiseCanExecuteChanged();
                }
            }
        }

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

        public DelegateCommand UpdateFirmwareCommand
        {
            get
            {
                // The command is created on first access. The selection setters call
                // RaiseCanExecuteChanged through this property, so they create it if needed.
                return m_UpdateFirmwareCommand
                    ?? (m_UpdateFirmwareCommand = new DelegateCommand(OnUpdateFirmware, CanLaunchUpdateFirmware));
            }
        }

        public DelegateCommand ChangeManageCommandVisible
        {
            get
            {
                return m_ChangeManageCommandVisible
                    ?? (m_ChangeManageCommandVisible = new DelegateCommand(OnChangeManageCommandVisible));
            }
        }

        /// <summary>
        /// Gets the firmware software version.
        /// </summary>
        /// <value>The firmware software version.</value>
        public string FirmwareSoftwareVersion
        {
            get => m_FirmwareSoftwareVersion;
            set
            {
                if (value == m_FirmwareSoftwareVersion) return;
                m_FirmwareSoftwareVersion = value;
                RaisePropertyChanged(() => FirmwareSoftwareVersion);
            }
        }

        /// <summary>
        /// Gets the transcap software version.
        /// </summary>
        /// <value>The transcap software version.</value>
        public string TranscapSoftwareVersion
        {
            get => m_TranscapSoftwareVersion;
            set
            {
                if (value == m_TranscapSoftwareVersion) return;
                m_TranscapSoftwareVersion = value;
                RaisePropertyChanged(() => TranscapSoftwareVersion);
            }
        }

        #endregion

        #region Restrictions Synthesis

        /// <summary>
        /// Gets a value indicating whether the device is inhibited.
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

        /// <summary>
        /// Gets a value indicating whether [power supply 1 anomaly].
        /// </summary>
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

        /// <summary>
        /// Gets a value indicating whether this instance has an self monitoring anomaly..
        /// </summary>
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

        /// <summary>
        /// Gets a value indicating whether [Detecteur radio Defaut]
        /// </summary>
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

        /// <summary>
        /// Gets or sets a value indicating whether [manage panel visible].
        /// </summary>
        /// <value><c>true</c> if [manage panel visible]; otherwise, <c>false</c>.</value>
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

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandSynthesisItem"/> class.
        /// </summary>
        /// <param name="alarmSystem">The alarm system</param>
        /// <param name="commandDevice">The command panel.</param>
        /// <param name="isConnectedMode">if set to <c>true</c> [connected mode].</param>
        /// <param name="commercialDesignation">The commercial designation.</param>
        /// <param name="commercialReference">The commercial reference.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="isDeviceReadable">if set to <c>true</c> [is device readable].</param>
        /// <param name="isDeviceNotLoaded">if set to <c>true</c> [is device not loaded].</param>
        public CommandSynthesisItem(IAlarmSystemDeviceBo alarmSystem, CommandDevice601Bo commandDevice, bool isConnectedMode, string commercialDesignation, string commercialReference, string serialNumber, bool isDeviceReadable, bool isDeviceNotLoaded)
        {
            // Set parameters
            m_CurrentAlarmSystem = alarmSystem;
            m_CommandDevice = commandDevice;
            // Values are assigned through the property setters, so change notifications are raised
            // even during construction.
            IsConnectedMode = isConnectedMode;
            CommercialDesignation = commercialDesignation;
            CommercialReference = commercialReference;
            SerialNumber = serialNumber;
            IsDeviceNotLoaded = isDeviceNotLoaded;

            // Set connection mode
            SetConnectionMode();

            // Connection service init
            m_ConnectionService = Container.Resolve<IConnectionService>();

            // Launching Update Firmware init
            m_LaunchingUpdateFirmwareService = Container.Resolve<ILaunchingUpdateFirmwareService>();

            // Check device readable
            if (isDeviceReadable)
            {
                if (IsConnectedMode)
                {
                    // In connected mode the device counts as readable only once it has been
                    // loaded. Offline, the caller's flag is enough. When isDeviceReadable is
                    // false, the property keeps its default of false.
                    IsDeviceReadable = !IsDeviceNotLoaded;
                }
                else
                {
                    IsDeviceReadable = true;
                }
            }

            // Add restrictions for each device
            if (m_CurrentAlarmSystem != null && m_CommandDevice != null)
            {
                // Name, anomaly, restriction and version values are filled only when both the
                // alarm system and the command device are present. Otherwise the strings stay
                // null, the flags stay false, and both firmware update flags stay false.
                Name = m_CurrentAlarmSystem.GetNameCommand(m_CommandDevice.DeviceIndex);
                IsDeviceInAnomaly = m_CurrentAlarmSystem.GetAnomalyCommand(m_CommandDevice.DeviceIndex);

                Inhibited = m_CurrentAlarmSystem.GetConnectedCommandInhibited(m_CommandDevice.DeviceIndex);
                PowerSupply1Anomaly = m_CurrentAlarmSystem.GetConnectedCommandPowerSupply1Anomaly(m_CommandDevice.DeviceIndex);
                SelfMonitoringAnomaly = m_CurrentAlarmSystem.GetConnectedCommandSelfMonitoringAnomaly(m_CommandDevice.DeviceIndex);
                DefaultRadioAnomaly = m_CurrentAlarmSystem.GetConnectedCommandDefaultRadioAnomaly(m_CommandDevice.DeviceIndex);
                // The localized text is a format pattern, and the raw version number from the
                // device is inserted into it.
                FirmwareSoftwareVersion = string.Format(LocalizationStrings.FirmwareSoftwareVersion, m_CommandDevice.FirmwareSoftwareVersion);
                TranscapSoftwareVersion = string.Format(LocalizationStrings.TranscapSoftwareVersion, m_CommandDevice.TranscapSoftwareVersion);
                //gestion de l'activation du controle de mise à jour du firmware
                CanUpdateMainFirmware = IsConnectedMode && (CheckIfIsValidDongleMode() || CheckIfIsValidWebServiceMode()) && (!IsDeviceNotLoaded && IsDeviceReadable) && CheckIfIsValidFirmwareVersion(m_CommandDevice);
                // This uses the same condition as the main firmware flag, so the two flags are
                // always equal as written. As a result, CanUpdateFirmwares always has the same
                // value as CanUpdateMainFirmware.
                CanUpdateSecondaryFirmwares = IsConnectedMode && (CheckIfIsValidDongleMode() || CheckIfIsValidWebServiceMode()) && (!IsDeviceNotLoaded && IsDeviceReadable) && CheckIfIsValidFirmwareVersion(m_CommandDevice);
            }

            // Set status display
            if (IsConnectedMode)
            {
                // Status is shown only in connected mode and only for a loaded device. Offline it
                // is always hidden.
                CanDisplayStatus = !IsDeviceNotLoaded;
            }
            else
            {
                CanDisplayStatus = false;
            }
        }

        private bool CheckIfIsValidFirmwareVersion(CommandDevice601Bo command)
        {
            // Gate extended display devices are checked against their own minimum version, and all
            // other devices against the keypad minimum. A null command is never valid.
            return command != null && ((!command.IsGateExtendedDisplay
                                        && command.FirmwareSoftwareVersion >=
                                        FirmwareVersion.KEYBOARD_FIRMWARE_MINIMAL_VERSION_REQUIRED) ||
                                       (command.IsGateExtendedDisplay &&
                                        command.FirmwareSoftwareVersion >=
                                        FirmwareVersion.GATE_FIRMWARE_MINIMAL_VERSION_REQUIRED));
        }

        private bool CheckIfIsValidDongleMode()
        {
            // A direct driver connection allows updates only in TotalAccess mode, while the web
            // service path also accepts Connected. Both paths require an Administrator user.
            return m_ConnectionService != null
                && m_ConnectionService.Type == CommunicationType.Dongle
                && m_ConnectionService.UserTypeConnected == CommunicationUserType.Administrator
                && m_CurrentAlarmSystem != null
                && m_CurrentAlarmSystem.SystemMode == AlarmSystemSystemMode.TotalAccess;
        }

        private bool CheckIfIsValidWebServiceMode()
        {
            return m_ConnectionService != null
                   && m_ConnectionService.Type == CommunicationType.WebService
                   && m_ConnectionService.UserTypeConnected == CommunicationUserType.Administrator
                   && m_CurrentAlarmSystem != null
                   && (m_CurrentAlarmSystem.SystemMode == AlarmSystemSystemMode.TotalAccess || m_CurrentAlarmSystem.SystemMode == AlarmSystemSystemMode.Connected);
        }

        /// <summary>
        /// Sets the connection mode for the current alarm system.
        /// </summary>
        private void SetConnectionMode()
        {
            // This reads IsConnectedMode and IsDeviceNotLoaded, so the constructor must set both
            // before calling it. A missing alarm system or an unloaded device always disables the
            // item.
            IsEnabled = IsConnectedMode && m_CurrentAlarmSystem != null && !IsDeviceNotLoaded;
        }

        private void OnUpdateFirmware()
        {
            if (m_LaunchingUpdateFirmwareService != null)
            {
                if (UpdateFirmwareSelected)
                {
                    // When both options are selected, the main firmware update is launched first
                    // and the radio update second. Nothing is launched if the service could not be
                    // resolved.
                    m_LaunchingUpdateFirmwareService.LaunchUpdateFirmwarePrincipal(m_CommandDevice, false,
                        m_CommandDevice.FirmwareSoftwareVersion);
                }

                if (UpdateRadioSelected)
                {
                    m_LaunchingUpdateFirmwareService.LaunchUpdateFirmwareRadio(m_CommandDevice);
                }
            }
        }

        private void OnChangeManageCommandVisible()
        {
            // Each call flips the manage panel, alternating between shown and hidden.
            ManagePanelVisible = !ManagePanelVisible;
        }

        private bool CanLaunchUpdateFirmware()
        {
            // The update command is enabled as long as at least one of the two update options is
            // selected.
            return UpdateFirmwareSelected || UpdateRadioSelected;
        }
    }
}
