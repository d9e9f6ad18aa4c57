using System;
using System.Linq;
using System.Text;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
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
    /// <summary>
    /// Defines a single item to view the transmittor synthesis information in the DeviceViewFinder module.
    /// </summary>
    public class TransmittorSynthesisItem : BrarorenViewModelBase
    {
        #region Fields

        private readonly IAlarmSystemDeviceBo m_CurrentAlarmSystem;
        private readonly ITransmittorDeviceBo m_TransmittorDevice;

        private string m_Name;
        private bool m_IsDeviceInAnomaly;
        private bool m_IsConnectedMode;
        private string m_CommercialDesignation;
        private string m_CommercialReference;
        private string m_SerialNumber;
        private bool m_IsDeviceReadable;
        private string m_ToolTipPlug;
        private string m_CommercialDesignationPlug;
        private string m_CommercialReferencePlug;
        private string m_SerialNumberPlug;
        private bool m_IsDeviceNotLoaded;
        private bool m_IsEnabled;
        private bool m_Inhibited;
        private bool m_PowerSupply1Anomaly;
        private bool m_SelfMonitoringAnomaly;
        private bool m_DefaultRadioAnomaly;
        private bool m_DefaultMediaAnomaly;
        private string m_DefaultMediaDescription;
        private bool m_IsTtHsAnomaly;

        //Manage
        private bool m_CanUpdateMainFirmware;
        private bool m_CanUpdateSecondaryFirmwares;

        private IConnectionService m_ConnectionService;

        private DelegateCommand m_UpdateFirmwareCommand;
        private DelegateCommand m_TransferVocalMessagesCommand;

        private bool m_UpdateFirmwareSelected;
        private bool m_UpdateRadioSelected;
        private bool m_UpdateTransmittorSelected;
        private ILaunchingUpdateFirmwareService m_LaunchingUpdateFirmwareService;
        private ILaunchingTransferVocalMessagesService m_LaunchingTransferVocalMessagesService;

        private bool m_ManagePanelVisible;
        private DelegateCommand m_ChangeManageCommandVisible;
        private string m_FirmwareSoftwareVersion;
        private string m_TranscapSoftwareVersion;
        private string m_PlugFirmwareSoftwareVersion;
        private bool m_CanDisplayStatus;
        private bool m_CanTransferVocalMessages;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the can transfer vocal messages.
        /// </summary>
        public bool CanTransferVocalMessages
        {
            get { return m_CanTransferVocalMessages; }
            set
            {
                if (!value.Equals(m_CanTransferVocalMessages))
                {
                    m_CanTransferVocalMessages = value;
                    // CanManage is derived from this value, so its change must be announced as
                    // well, or bindings on the manage panel would keep the old state.
                    RaisePropertyChanged(() => CanTransferVocalMessages);
                    RaisePropertyChanged(() => CanManage);
                }
            }
        }
     
        /// <summary>
        /// Gets the can manage.
        /// </summary>
        /// <value>The can manage.</value>
        public bool CanManage
        {
            // The manage panel is offered when the main firmware can be updated or voice messages
            // can be transferred. Secondary firmware alone does not enable it.
            get { return CanUpdateMainFirmware || CanTransferVocalMessages; }
        }


        /// <summary>
        /// Gets a value indicating whether this instance can update firmwares.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance can update firmwares; otherwise, <c>false</c>.
        /// </value>
        public bool CanUpdateFirmwares
        {
            // True if either firmware update is possible. It is notified from both flag setters
            // because it has no backing field.
            get { return CanUpdateMainFirmware || CanUpdateSecondaryFirmwares; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can update main firmware.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance can update main firmware; otherwise, <c>false</c>.
        /// </value>
        public bool CanUpdateMainFirmware
        {
            get { return m_CanUpdateMainFirmware; }
            set
            {
                if (!value.Equals(m_CanUpdateMainFirmware))
                {
                    m_CanUpdateMainFirmware = value;
                    // CanUpdateFirmwares and CanManage are both derived from this flag and have no
                    // setter of their own, so their change notifications are raised here.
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
        /// 	<c>true</c> if this instance can update secondary firmwares; otherwise, <c>false</c>.
        /// </value>
        public bool CanUpdateSecondaryFirmwares
        {
            get { return m_CanUpdateSecondaryFirmwares; }
            set
            {
                if (!value.Equals(m_CanUpdateSecondaryFirmwares))
                {
                    m_CanUpdateSecondaryFirmwares = value;
                    // This flag feeds CanUpdateFirmwares, which is notified here. CanManage is
                    // also notified, even though its getter reads only the main firmware and
                    // voice-message flags.
                    RaisePropertyChanged(() => CanUpdateSecondaryFirmwares);
                    RaisePropertyChanged(() => CanUpdateFirmwares);
                    RaisePropertyChanged(() => CanManage);
                }
            }
        }


        /// <summary>
        /// Gets or sets the name of the transmittor.
        /// </summary>
        public string Name
        {
            get { return m_Name; }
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
        /// Gets or sets a value indicating whether this instance is device in anomaly.
        /// </summary>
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
        /// Gets or sets if the instance is in connected mode.
        /// </summary>
        /// <value>True when the instance is in connected mode.</value>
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
        /// Gets or sets the commercial designation information.
        /// </summary>
        /// <value>The commercial designation information.</value>
        public string CommercialDesignation
        {
            get { return m_CommercialDesignation; }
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
        /// Gets or sets the commercial reference information.
        /// </summary>
        /// <value>The commercial reference information.</value>
        public string CommercialReference
        {
            get { return m_CommercialReference; }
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
        public string SerialNumber
        {
            get { return m_SerialNumber; }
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
        /// Gets or sets a value indicating whether is device readable in connected mode.
        /// </summary>
        public bool IsDeviceReadable
        {
            get { return m_IsDeviceReadable; }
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
        /// Gets or sets the plug tool tip information.
        /// </summary>
        /// <value>The tool tip plug.</value>
        public string ToolTipPlug
        {
            get { return m_ToolTipPlug; }
            set
            {
                if (m_ToolTipPlug != value)
                {
                    m_ToolTipPlug = value;
                    RaisePropertyChanged(() => ToolTipPlug);
                }
            }
        }

        /// <summary>
        /// Gets or sets the commercial designation plug.
        /// </summary>
        /// <value>The commercial designation plug.</value>
        public string CommercialDesignationPlug
        {
            get { return m_CommercialDesignationPlug; }
            set
            {
                if (m_CommercialDesignationPlug != value)
                {
                    m_CommercialDesignationPlug = value;
                    RaisePropertyChanged(() => CommercialDesignationPlug);
                }
            }
        }

        /// <summary>
        /// Gets or sets the commercial reference plug.
        /// </summary>
        /// <value>The commercial reference plug.</value>
        public string CommercialReferencePlug
        {
            get { return m_CommercialReferencePlug; }
            set
            {
                if (m_CommercialReferencePlug != value)
                {
                    m_CommercialReferencePlug = value;
                    RaisePropertyChanged(() => CommercialReferencePlug);
                }
            }
        }

        /// <summary>
        /// Gets or sets the serial number plug.
        /// </summary>
        /// <value>The serial number plug.</value>
        public string SerialNumberPlug
        {
            get { return m_SerialNumberPlug; }
            set
            {
                if (m_SerialNumberPlug != value)
                {
                    m_SerialNumberPlug = value;
                    RaisePropertyChanged(() => SerialNumberPlug);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is device not loaded in connected mode.
        /// </summary>
        public bool IsDeviceNotLoaded
        {
            get { return m_IsDeviceNotLoaded; }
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
        /// Gets or sets a value indicating whether [IsEnabled] the device is enabled.
        /// </summary>
        public bool IsEnabled
        {
            get { return m_IsEnabled; }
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
        /// Gets or sets a value indicating whether [UpdateFirmwareSelected] update firmware is selected.
        /// </summary>
        public bool UpdateFirmwareSelected
        {
            get { return m_UpdateFirmwareSelected; }
            set
            {
                if (!value.Equals(m_UpdateFirmwareSelected))
                {
                    m_UpdateFirmwareSelected = value;
                    RaisePropertyChanged(() => UpdateFirmwareSelected);
                    // Changing a selection alters CanLaunchUpdateFirmware, so the command must be
                    // told to refresh its enabled state.
                    UpdateFirmwareCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [UpdateRadioSelected] update radio is selected.
        /// </summary>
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

        /// <summary>
        /// Gets or sets a value indicating whether [UpdateTransmittorSelected] update transmittor is selected.
        /// </summary>
        public bool UpdateTransmittorSelected
        {
            get { return m_UpdateTransmittorSelected; }
            set
            {
                if (!value.Equals(m_UpdateTransmittorSelected))
                {
                    m_UpdateTransmittorSelected = value;
                    RaisePropertyChanged(() => UpdateTransmittorSelected);
                    UpdateFirmwareCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [CanDisplayStatus].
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

        /// <summary>
        /// Gets a command to transfer vocal messages.
        /// </summary>
        public DelegateCommand TransferVocalMessagesCommand
        {
            get
            {
                if (m_TransferVocalMessagesCommand == null)
                {
                    // No CanExecute delegate is given, so this command is always executable.
                    // Availability is driven by CanTransferVocalMessages in the view.
                    m_TransferVocalMessagesCommand = new DelegateCommand(OnTransferVocalMessages);
                }
                return m_TransferVocalMessagesCommand;
            }
        }

        /// <summary>
        /// Gets a command to update a firmware.
        /// </summary>
        public DelegateCommand UpdateFirmwareCommand
        {
            get
            {
                if (m_UpdateFirmwareCommand == null)
                {
                    // The second delegate gates execution on at least one update option being
                    // selected.
                    m_UpdateFirmwareCommand = new DelegateCommand(OnUpdateFirmware, CanLaunchUpdateFirmware);
                }
                return m_UpdateFirmwareCommand;
            }
        }

        /// <summary>
        /// Gets a command to manage the visibility of the manage panel.
        /// </summary>
        public DelegateCommand ChangeManageCommandVisible
        {
            get
            {
                if (m_ChangeManageCommandVisible == null)
                {
                    m_ChangeManageCommandVisible = new DelegateCommand(OnChangeManageCommandVisible);
                }
                return m_ChangeManageCommandVisible;
            }
        }

        /// <summary>
        /// Gets or sets the firmware software version.
        /// </summary>
        public string FirmwareSoftwareVersion
        {
            get { return m_FirmwareSoftwareVersion; }
            set
            {
                // Setting the same string again raises no notification. Comparison is by string
                // value.
                if (value == m_FirmwareSoftwareVersion) return;
                m_FirmwareSoftwareVersion = value;
                RaisePropertyChanged(() => FirmwareSoftwareVersion);
            }
        }

        /// <summary>
        /// Gets or sets the transcap software version.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the plug firmware software version.
        /// </summary>
        public string PlugFirmwareSoftwareVersion
        {
            get { return m_PlugFirmwareSoftwareVersion; }
            set
            {
                if (value == m_PlugFirmwareSoftwareVersion) return;
                m_PlugFirmwareSoftwareVersion = value;
                RaisePropertyChanged(() => PlugFirmwareSoftwareVersion);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the transmittor is inhibited.
        /// </summary>
        /// <value>The Inhibited value.</value>
        public bool Inhibited
        {
            get { return m_Inhibited; }
            // Anomaly and inhibition flags are read only from the alarm system in the constructor,
            // so they have private setters.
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
        /// Gets a value indicating whether the transmittor is in anomaly power supply 1.
        /// </summary>
        /// <value>The PowerSupply1Anomaly value.</value>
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
        /// Gets a value indicating whether the transmittor is in anomaly self monitoring.
        /// </summary>
        /// <value>The SelfMonitoringAnomaly value.</value>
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
        /// Gets a value indicating whether the transmittor is in anomaly default radio.
        /// </summary>
        /// <value>The DefaultRadioAnomaly value.</value>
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
        /// Gets or sets a value indicating whether the transmittor is in anomaly default media (GSM, RTC or IP).
        /// </summary>
        /// <value>The DefaultMediaAnomaly value.</value>
        public bool DefaultMediaAnomaly
        {
            get { return m_DefaultMediaAnomaly; }
            set
            {
                if (m_DefaultMediaAnomaly != value)
                {
                    m_DefaultMediaAnomaly = value;
                    RaisePropertyChanged(() => DefaultMediaAnomaly);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the transmittor is in anomaly out of service HS.
        /// </summary>
        /// <value>The IsTtHsAnomaly value.</value>
        public bool IsTtHsAnomaly
        {
            get { return m_IsTtHsAnomaly; }
            set
            {
                if (m_IsTtHsAnomaly != value)
                {
                    m_IsTtHsAnomaly = value;
                    RaisePropertyChanged(() => IsTtHsAnomaly);
                }
            }
        }

        /// <summary>
        /// Gets or sets the default media description.
        /// </summary>
        public string DefaultMediaDescription
        {
            get { return m_DefaultMediaDescription; }
            set
            {
                if (m_DefaultMediaDescription != value)
                {
                    m_DefaultMediaDescription = value;
                    RaisePropertyChanged(() => DefaultMediaDescription);
                }
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the manage panel is visible.
        /// </summary>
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
        /// Initializes a new instance of the <see cref="TransmittorSynthesisItem"/> class.
        /// </summary>
        /// <param name="alarmSystem">An alarm system device instance on which the synthesis will be displayed.</param>
        /// <param name="transmittorDevice">A transmittor device instance on which the synthesis will be displayed.</param>
        /// <param name="isConnectedMode">if set to <c>true</c> if is in connected mode.</param>
        /// <param name="commercialDesignation">The commercial designation.</param>
        /// <param name="commercialReference">The commercial reference.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="isDeviceReadable">if set to <c>true</c> [IsDeviceReadable].</param>
        /// <param name="toolTipPlug">The tool tip plug.</param>
        /// <param name="serialNumberPlug">The serial number plug.</param>
        /// <param name="isDeviceNotLoaded">if set to <c>true</c> [is device not loaded].</param>
        public TransmittorSynthesisItem(IAlarmSystemDeviceBo alarmSystem, ITransmittorDeviceBo transmittorDevice, bool isConnectedMode, string commercialDesignation, string commercialReference, string serialNumber, bool isDeviceReadable, string toolTipPlug, string serialNumberPlug, bool isDeviceNotLoaded)
        {
            m_CurrentAlarmSystem = alarmSystem;
            m_TransmittorDevice = transmittorDevice;
            IsConnectedMode = isConnectedMode;
            CommercialDesignation = commercialDesignation;
            CommercialReference = commercialReference;
            SerialNumber = serialNumber;
            ToolTipPlug = toolTipPlug;
            SerialNumberPlug = serialNumberPlug;
            IsDeviceNotLoaded = isDeviceNotLoaded;

            // This relies on IsConnectedMode and IsDeviceNotLoaded already being assigned above.
            // Calling it earlier would compute IsEnabled from their default false values.
            SetConnectionMode();

            // These services must be resolved before the capability flags below are computed.
            // CheckIfIsValidDongleMode and CheckIfIsValidWebServiceMode read m_ConnectionService,
            // and a null service makes both return false.
            m_ConnectionService = Container.Resolve<IConnectionService>();   
            m_LaunchingUpdateFirmwareService = Container.Resolve<ILaunchingUpdateFirmwareService>();
            m_LaunchingTransferVocalMessagesService = Container.Resolve<ILaunchingTransferVocalMessagesService>();

            // IsDeviceReadable is only ever set to true here. When the isDeviceReadable argument
            // is false, the property keeps its default of false. In connected mode, a device that
            // is not loaded is treated as unreadable even if the caller said it was readable.
            if (isDeviceReadable)
            {
                if (IsConnectedMode)
                {
                    IsDeviceReadable = !IsDeviceNotLoaded;
                }
                else
                {
                    IsDeviceReadable = true;
                }
            }


            // Without both the alarm system and the transmittor, the name, anomalies, versions and
            // all capability flags keep their defaults (null or false). The item then offers no
            // management action.
            if (m_CurrentAlarmSystem != null && m_TransmittorDevice != null)
            {
                Name = m_CurrentAlarmSystem.GetNameTransmittor(m_TransmittorDevice.DeviceIndex);
                IsDeviceInAnomaly = m_CurrentAlarmSystem.GetAnomalyTransmittor(m_TransmittorDevice.DeviceIndex);
                Inhibited = m_CurrentAlarmSystem.GetConnectedTransmittorInhibited(m_TransmittorDevice.DeviceIndex);
                PowerSupply1Anomaly = m_CurrentAlarmSystem.GetConnectedTransmittorPowerSupply1Anomaly(m_TransmittorDevice.DeviceIndex);
                SelfMonitoringAnomaly = m_CurrentAlarmSystem.GetConnectedTransmittorSelfMonitoringAnomaly(m_TransmittorDevice.DeviceIndex);
                DefaultRadioAnomaly = m_CurrentAlarmSystem.GetConnectedTransmittorDefaultRadioAnomaly(m_TransmittorDevice.DeviceIndex);
                
                // DefaultMediaAnomaly must be assigned before SetDefaultMediaDescription runs,
                // because that method only builds a description when this flag is true.
                DefaultMediaAnomaly = m_CurrentAlarmSystem.GetConnectedTransmittorDefaultMediaAnomaly(m_TransmittorDevice.DeviceIndex);
                IsTtHsAnomaly = m_CurrentAlarmSystem.GetConnectedTransmittorOutOfServiceAnomaly(m_TransmittorDevice.DeviceIndex);
                // The three per-medium flags only refine the text. If DefaultMediaAnomaly is
                // false, the description is empty whatever these return.
                SetDefaultMediaDescription(m_CurrentAlarmSystem.GetConnectedTransmittorGSMAnomaly(m_TransmittorDevice.DeviceIndex),
                                    m_CurrentAlarmSystem.GetConnectedTransmittorRTCAnomaly(m_TransmittorDevice.DeviceIndex),
                                    m_CurrentAlarmSystem.GetConnectedTransmittorIPAnomaly(m_TransmittorDevice.DeviceIndex));

                // The version values are inserted into localized format strings, so the exact
                // wording and placeholder position come from the localization resources.
                FirmwareSoftwareVersion = string.Format(LocalizationStrings.FirmwareSoftwareVersion, m_TransmittorDevice.FirmwareSoftwareVersion);
                TranscapSoftwareVersion = string.Format(LocalizationStrings.TranscapSoftwareVersion, m_TransmittorDevice.NewTranscapSoftwareVersion);
                // When the device cannot be read, the plug firmware version is shown as the
                // localized "unknown" text instead of the value held by the device object.
                if (IsDeviceReadable)
                {
                    PlugFirmwareSoftwareVersion = string.Format(LocalizationStrings.PlugFirmwareSoftwareVersion, m_TransmittorDevice.PlugFirmwareSoftwareVersion);
                }
                else
                {
                    PlugFirmwareSoftwareVersion = string.Format(LocalizationStrings.PlugFirmwareSoftwareVersion, LocalizationStrings.FirmwareSoftwareVersionUnknown);
                }

                // Main firmware update needs all four conditions: connected mode, a valid dongle
                // or web service connection, a loaded device, and a readable device. The version
                // threshold checks on the next two lines do not apply here.
                CanUpdateMainFirmware = IsConnectedMode && (CheckIfIsValidDongleMode() || CheckIfIsValidWebServiceMode()) && !IsDeviceNotLoaded && IsDeviceReadable;
                // Secondary firmware updates add one more condition to the main firmware rule. The
                // transmittor's main firmware version must be at or above
                // MAIN_FIRMWARE_MINIMAL_VERSION_FOR_SECONDARY_UPDATE, so an older main firmware
                // hides this option even when everything else allows it.
                CanUpdateSecondaryFirmwares = IsConnectedMode && (CheckIfIsValidDongleMode() || CheckIfIsValidWebServiceMode()) && (!IsDeviceNotLoaded && IsDeviceReadable) && (m_TransmittorDevice.FirmwareSoftwareVersion >= FirmwareVersion.MAIN_FIRMWARE_MINIMAL_VERSION_FOR_SECONDARY_UPDATE);
                // Voice-message transfer uses the same connection and device conditions, with its
                // own minimal main firmware version. Because CanManage is CanUpdateMainFirmware ||
                // CanTransferVocalMessages, this flag alone can make the manage panel available.
                CanTransferVocalMessages = IsConnectedMode && (CheckIfIsValidDongleMode() || CheckIfIsValidWebServiceMode()) && (!IsDeviceNotLoaded && IsDeviceReadable) && (m_TransmittorDevice.FirmwareSoftwareVersion >= FirmwareVersion.TRANSMITTOR_MAIN_FIRMWARE_MINIMAL_VERSION_FOR_TRANSFER_VOCAL_MESSAGES);
            }

            // Status can only be shown in connected mode, and only for a loaded device. Offline,
            // it is always hidden.
            if (IsConnectedMode)
            {
                CanDisplayStatus = !IsDeviceNotLoaded;
            }
            else
            {
                CanDisplayStatus = false;
            }

        }

        /// <summary>
        /// Checks if it s valid dongle mode.
        /// </summary>
        /// <returns>True if dongle mode.</returns>
        private bool CheckIfIsValidDongleMode()
        {
            // Dongle mode requires all three: a DLL communication type, a Final user type, and an
            // alarm system whose SystemMode is Dongle. A null connection service or alarm system
            // gives false.
            return m_ConnectionService != null && m_ConnectionService.Type == CommunicationType.Dongle && m_ConnectionService.UserTypeConnected == CommunicationUserType.Administrator && m_CurrentAlarmSystem != null && m_CurrentAlarmSystem.SystemMode == AlarmSystemSystemMode.Dongle;
        }

        /// <summary> 
        /// Checks if it s valid web service mode.
        /// </summary>
        /// <returns>True if web service mode.</returns>
        private bool CheckIfIsValidWebServiceMode()
        {
            // Over the web service, both Dongle and Simulation system modes are accepted, with the
            // same Final user type requirement. The DLL path above accepts only Dongle.
            return m_ConnectionService != null && m_ConnectionService.Type == CommunicationType.WebService && m_ConnectionService.UserTypeConnected == CommunicationUserType.Administrator && m_CurrentAlarmSystem != null && (m_CurrentAlarmSystem.SystemMode == Business.Services.ServicesContract.Enumeration.AlarmSystem.AlarmSystemSystemMode.Dongle || m_CurrentAlarmSystem.SystemMode == Business.Services.ServicesContract.Enumeration.AlarmSystem.AlarmSystemSystemMode.Simulation);
        }
 
        /// <summary>
        /// Sets the connection mode.
        /// </summary>
        private void SetConnectionMode()
        {
            // The item is enabled only in connected mode, with an alarm system present and the
            // device loaded.
            IsEnabled = IsConnectedMode && m_CurrentAlarmSystem != null && !IsDeviceNotLoaded;
        }

        /// <summary>
        /// Sets the detailed default media description of the anomaly, if there is one.
        /// </summary>
        /// <param name="isGsmAnomaly">if set to <c>true</c> if the anomaly GSM is sending.</param>
        /// <param name="isRtcAnomaly">if set to <c>true</c> if the anomaly RTC is sending.</param>
        /// <param name="isIpAnomaly">if set to <c>true</c> if the anomaly IP is sending.</param>
        private void SetDefaultMediaDescription(bool isGsmAnomaly, bool isRtcAnomaly, bool isIpAnomaly)
        {
            // Media names are appended in the fixed order IP, RTC, GSM, separated by ", ". For
            // example, with IP and GSM in anomaly, the result is the DefaultMediaDescription
            // label, then " : IP, GSM" using the localized media names. With none of the three
            // set, the text ends after " : ".
            if (DefaultMediaAnomaly)
            {
                bool isAnomaly = false;
                var sb = new StringBuilder();
                sb.Append(LocalizationStrings.DefaultMediaDescription);
                sb.Append(" : ");

                if (isIpAnomaly)
                {
                    sb.Append(LocalizationStrings.DefaultMediaIP);
                    isAnomaly = true;
                }

                if (isRtcAnomaly)
                {
                    // isAnomaly tracks whether an earlier medium was written, so that a separator
                    // goes only between names and never before the first one.
                    if (isAnomaly)
                        sb.Append(", ");

                    sb.Append(LocalizationStrings.DefaultMediaRTC);
                    isAnomaly = true;
                }

                if (isGsmAnomaly)
                {
                    // GSM is always last, so isAnomaly is not updated after it.
                    if(isAnomaly)
                        sb.Append(", ");

                    sb.Append(LocalizationStrings.DefaultMediaGSM);
                }

                DefaultMediaDescription = sb.ToString();
            }
            else
            {
                DefaultMediaDescription = string.Empty;
            }
        }

        /// <summary>
        /// Called when update firmware has been asked.
        /// </summary>
        private void OnUpdateFirmware()
        {
            // Each selected option launches its own update, in the order main, radio, then plug.
            // Several options can be selected, and each of them starts a launch.
            if (m_LaunchingUpdateFirmwareService != null)
            {
                if (UpdateFirmwareSelected)
                {
                    // The false flag paired with the main firmware version targets the
                    // transmittor's main firmware. The plug update below passes true with the plug
                    // firmware version instead.
                    m_LaunchingUpdateFirmwareService.LaunchUpdateFirmwarePrincipal(m_TransmittorDevice, false, m_TransmittorDevice.FirmwareSoftwareVersion);
                }

                if (UpdateRadioSelected)
                {
                    m_LaunchingUpdateFirmwareService.LaunchUpdateFirmwareRadio(m_TransmittorDevice);
                }

                if (UpdateTransmittorSelected)
                {
                    m_LaunchingUpdateFirmwareService.LaunchUpdateFirmwarePrincipal(m_TransmittorDevice, true, m_TransmittorDevice.PlugFirmwareSoftwareVersion);
                }
            }
        }

        /// <summary>
        /// Called to change the visibility of the manage panel (inside the view finder).
        /// </summary>
        private void OnChangeManageCommandVisible()
        {
            // Each execution toggles the panel, so two clicks bring it back to its initial state.
            ManagePanelVisible = !ManagePanelVisible;
        }

        /// <summary>
        /// Determines whether this instance can launch a firmware update.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance can launch a firmware update; otherwise, <c>false</c>.
        /// </returns>
        private bool CanLaunchUpdateFirmware()
        {
            // The update command can only execute while at least one of the three update options
            // is selected. Each option setter calls RaiseCanExecuteChanged so the bound control
            // re-evaluates this.
            return UpdateFirmwareSelected || UpdateRadioSelected || UpdateTransmittorSelected;
        }
  
        /// <summary>
        /// Call when user want to transfer vocal messages.
        /// </summary>
        private void OnTransferVocalMessages()
        {
            if (m_LaunchingTransferVocalMessagesService != null)
            {
                // The identifier bytes are turned into text with BitConverter.ToString, which
                // gives uppercase hex pairs joined by hyphens. For example, bytes 0x0A, 0x1B
                // become "0A-1B". The transmittor is identified to the service both by this text
                // and by its DeviceIndex.
                m_LaunchingTransferVocalMessagesService.LaunchTransferVocalMessages(BitConverter.ToString(m_CurrentAlarmSystem.GetConnectedTransmittorInovaId(m_TransmittorDevice.DeviceIndex)), TypeDevice.TT, m_TransmittorDevice.DeviceIndex);
            }
        }
    }
}
