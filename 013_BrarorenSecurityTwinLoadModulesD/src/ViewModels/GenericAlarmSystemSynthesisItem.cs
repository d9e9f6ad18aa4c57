using System;
using System.Collections.ObjectModel;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.System;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
    /// <summary>
    /// View model used for generic alarm system synthesis (other than Pilotage).
    /// </summary>
    public class GenericAlarmSystemSynthesisItem : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>
        /// Name.
        /// </summary>
        private string m_Name;

        /// <summary>
        /// Category.
        /// </summary>
        private TreeViewNodeCategory m_Category;

        /// <summary>
        /// Check if the node is in anomaly.
        /// </summary>
        private bool m_IsInAnomaly;

        /// <summary>
        /// Commercial designation.
        /// </summary>
        private string m_CommercialDesignation;

        /// <summary>
        /// Commercial reference.
        /// </summary>
        private string m_CommercialReference;

        /// <summary>
        /// Serial number.
        /// </summary>
        private string m_SerialNumber;

        /// <summary>
        /// Input or output card flag.
        /// </summary>
        private bool m_IsInputOutputCard;

        /// <summary>
        /// Plug flag.
        /// </summary>
        private bool m_IsPlug;

        /// <summary>
        /// Alarm system flag.
        /// </summary>
        private bool m_IsAlarmSystem;

        /// <summary>
        /// Flag used for unauthorized devices (the device is shown in the synthesis, but cannot be manged).
        /// </summary>
        private bool m_IsDeviceNotLoaded;
        
        /// <summary>
        /// Check if the application is in connected mode.
        /// </summary>
        private bool m_IsConnectedMode;

        /// <summary>
        /// The connection service.
        /// </summary>
        private IConnectionService m_ConnectionService;

        /// <summary>
        /// The configuration service.
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// The service used to launch firmware update.
        /// </summary>
        private ILaunchingUpdateFirmwareService m_LaunchingUpdateFirmwareService;

        /// <summary>
        /// The service used to launch configuration export and import.
        /// </summary>
        private ILaunchingImportExportConfigurationService m_LaunchingImportExportConfigurationService;

        /// <summary>
        /// The current alarm system.
        /// </summary>
        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;

        /// <summary>
        /// The current connected plug.
        /// </summary>
        private IPlugDeviceBo m_CurrentPlug;
        
        /// <summary>
        /// Flag indicating if the node can be updated in its main firmware
        /// </summary>
        private bool m_CanUpdateMainFirmware;

        /// <summary>
        /// Flag indicating if the node can have its configuration restored
        /// </summary>
        private bool m_CanRestoreConfiguration;

        /// <summary>
        /// Flag indicating if the node can be updated in its secondary firmwares
        /// </summary>
        private bool m_CanUpdateSecondaryFirmwares;

        #region for Update firmware

        /// <summary>
        /// is the checkbox Update firmware selected.
        /// </summary>
        private bool m_UpdateFirmwareSelected;

        /// <summary>
        /// is the checkbox Update radio selected.
        /// </summary>
        private bool m_UpdateRadioSelected;

        /// <summary>
        /// The Choose and update command.
        /// </summary>
        private DelegateCommand m_UpdateFirmwareCommand;

        /// <summary>
        /// The Change manage mode command.
        /// </summary>
        private DelegateCommand m_ChangeManageCommandVisible;

        /// <summary>
        /// Set the visibility of the update command of alarm system.
        /// </summary>
        private bool m_UpdateAlarmSystemFirmwareCommandVisible;

        /// <summary>
        /// Set the visibility of the update command of plug.
        /// </summary>
        private bool m_UpdatePlugFirmwareCommandVisible;
        
        /// <summary>
        /// alarm system firmware version.
        /// </summary>
        private string m_FirmwareSoftwareVersion;

        /// <summary>
        /// alarm system TRANSCAP software version.
        /// </summary>
        private string m_TranscapSoftwareVersion;

        /// <summary>
        /// plug firmware version.
        /// </summary>
        private string m_PlugFirmwareSoftwareVersion;

        #endregion for Update firmware

        #region for Configuration restoration

        /// <summary>
        /// The Restore command.
        /// </summary>
        private DelegateCommand m_ConfigurationRestorationCommand;

        #endregion for Configuration restoration

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return m_Name; }
            set
            {
                if (value == m_Name)
                {
                    return;
                }

                m_Name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        public TreeViewNodeCategory Category
        {
            get { return m_Category; }
            set
            {
                // Equals on the boxed enum compares by value, so re-assigning the same category
                // does not re-derive the flags.
                if (!Equals(value, m_Category))
                {
                    m_Category = value;
                    // The derived kind flags are set before the Category change is announced, so
                    // listeners reacting to Category already see consistent flags.
                    ChangeCategoryProperties();
                    RaisePropertyChanged(() => Category);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in input output card.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is in input output card; otherwise, <c>false</c>.
        /// </value>
        public bool IsInputOutputCard
        {
            get { return m_IsInputOutputCard; }
            set
            {
                if (!value.Equals(m_IsInputOutputCard))
                {
                    m_IsInputOutputCard = value;
                    RaisePropertyChanged(() => IsInputOutputCard);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in plug.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is in plug; otherwise, <c>false</c>.
        /// </value>
        public bool IsPlug
        {
            get { return m_IsPlug; }
            set
            {
                if (!value.Equals(m_IsPlug))
                {
                    m_IsPlug = value;
                    RaisePropertyChanged(() => IsPlug);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is alarm system.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is alarm system; otherwise, <c>false</c>.
        /// </value>
        public bool IsAlarmSystem
        {
            get { return m_IsAlarmSystem; }
            set
            {
                if (!value.Equals(m_IsAlarmSystem))
                {
                    m_IsAlarmSystem = value;
                    RaisePropertyChanged(() => IsAlarmSystem);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in anomaly.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is in anomaly; otherwise, <c>false</c>.
        /// </value>
        public bool IsInAnomaly
        {
            get { return m_IsInAnomaly; }
            set
            {
                if (value.Equals(m_IsInAnomaly))
                {
                    return;
                }

                m_IsInAnomaly = value;
                RaisePropertyChanged(() => IsInAnomaly);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the application can perform online actions or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if the application can perform online actions; otherwise, <c>false</c>.
        /// </value>
        public bool IsConnectedMode
        {
            get { return m_IsConnectedMode; }
            set
            {
                if (!value.Equals(m_IsConnectedMode))
                {
                    m_IsConnectedMode = value;
                    RaisePropertyChanged(() => IsConnectedMode);
                    // Connected mode gates every capability flag, so they and the version strings
                    // are recomputed on each change.
                    RefreshFirmwareUpdateVisibility();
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
            get { return m_CommercialDesignation; }
            set
            {
                if (value == m_CommercialDesignation)
                {
                    return;
                }

                m_CommercialDesignation = value;
                RaisePropertyChanged(() => CommercialDesignation);
            }
        }

        /// <summary>
        /// Gets or sets the reference.
        /// </summary>
        /// <value>
        /// The reference.
        /// </value>
        public string CommercialReference
        {
            get { return m_CommercialReference; }
            set
            {
                if (value == m_CommercialReference)
                {
                    return;
                }

                m_CommercialReference = value;
                RaisePropertyChanged(() => CommercialReference);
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
            get { return m_SerialNumber; }
            set
            {
                if (value == m_SerialNumber)
                {
                    return;
                }

                m_SerialNumber = value;
                RaisePropertyChanged(() => SerialNumber);
            }
        }

        /// <summary>
        /// Gets or sets the items
        /// </summary>
        /// <value>
        /// The items.
        /// </value>
        public System.Collections.Generic.IList<GenericAlarmSystemSynthesisItem> Items { get; set; }        

        /// <summary>
        /// Gets or sets a value indicating whether this instance is device not loaded.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is device not loaded; otherwise, <c>false</c>.
        /// </value>
        public bool IsDeviceNotLoaded
        {
            get { return m_IsDeviceNotLoaded; }
            set
            {
                if (!value.Equals(m_IsDeviceNotLoaded))
                {
                    m_IsDeviceNotLoaded = value;
                    RaisePropertyChanged(() => IsDeviceNotLoaded);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the synthesis item can be managed.
        /// </summary>
        public bool CanManage
        {
            get 
            {
                // An alarm system can be managed if it can take any firmware update or a
                // configuration restoration. A plug can be managed only through secondary firmware
                // updates, and every other category never can.
                if (IsAlarmSystem)
                {
                    return CanUpdateFirmwares || CanRestoreConfiguration;
                }

                return IsPlug && CanUpdateSecondaryFirmwares;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the synthesis item can be updated in its main or secondary firmware
        /// </summary>
        public bool CanUpdateFirmwares
        {
            get
            {
                // Computed from the two stored flags, so both setters raise a change for this
                // property and for CanManage.
                return CanUpdateMainFirmware || CanUpdateSecondaryFirmwares;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the synthesis item can be updated in its main firmware
        /// </summary>
        public bool CanUpdateMainFirmware
        {
            get { return m_CanUpdateMainFirmware; }
            set
            {
                if (!value.Equals(m_CanUpdateMainFirmware))
                {
                    m_CanUpdateMainFirmware = value;
                    RaisePropertyChanged(() => CanUpdateMainFirmware);
                    // CanUpdateFirmwares and CanManage have no setters, so their change
                    // notifications must be raised from here.
                    RaisePropertyChanged(() => CanUpdateFirmwares);
                    RaisePropertyChanged(() => CanManage);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the synthesis item can be restored
        /// </summary>
        public bool CanRestoreConfiguration
        {
            get { return m_CanRestoreConfiguration; }
            set
            {
                if (!value.Equals(m_CanRestoreConfiguration))
                {
                    m_CanRestoreConfiguration = value;
                    RaisePropertyChanged(() => CanRestoreConfiguration);
                    // CanManage depends on this flag for alarm systems, so bindings on it are
                    // notified too.
                    RaisePropertyChanged(() => CanManage);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the synthesis item can be updated in its secondary firmwares
        /// </summary>
        public bool CanUpdateSecondaryFirmwares
        {
            get { return m_CanUpdateSecondaryFirmwares; }
            set
            {
                if (!value.Equals(m_CanUpdateSecondaryFirmwares))
                {
                    m_CanUpdateSecondaryFirmwares = value;
                    RaisePropertyChanged(() => CanUpdateSecondaryFirmwares);
                    // Plugs are managed only through this flag, so CanManage must be re-notified
                    // along with CanUpdateFirmwares.
                    RaisePropertyChanged(() => CanUpdateFirmwares);
                    RaisePropertyChanged(() => CanManage);
                }
            }
        }

        #region for UpdateFirmwareSelected

        /// <summary>
        /// Gets or sets a value indicating whether to update the firmware.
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
                    // The command's enabled state depends on this checkbox, so it is told to
                    // re-query CanLaunchUpdateFirmware.
                    UpdateFirmwareCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to update the Radio.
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
                    // Same as for the firmware checkbox: the enabled state depends on this
                    // selection too.
                    UpdateFirmwareCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Gets the Update firmware command.
        /// </summary>
        public DelegateCommand UpdateFirmwareCommand
        {
            // Created on first access so that the checkbox setters can call RaiseCanExecuteChanged
            // on it.
            get { return m_UpdateFirmwareCommand ?? (m_UpdateFirmwareCommand = new DelegateCommand(OnUpdateFirmware, CanLaunchUpdateFirmware)); }
        }

        #endregion for UpdateFirmwareSelected

        #region for ChangeManageModeVisible

        /// <summary>
        /// Gets the Change manage mode command.
        /// </summary>
        public DelegateCommand ChangeManageCommandVisible
        {
            // Toggles which update panel is shown; it has no can-execute condition.
            get { return m_ChangeManageCommandVisible ?? (m_ChangeManageCommandVisible = new DelegateCommand(OnChangeManageCommandVisible)); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the plug firmware update command is visible.
        /// </summary>
        public bool UpdatePlugFirmwareCommandVisible
        {
            get { return m_UpdatePlugFirmwareCommandVisible; }
            set
            {
                if (!value.Equals(m_UpdatePlugFirmwareCommandVisible))
                {
                    m_UpdatePlugFirmwareCommandVisible = value;
                    RaisePropertyChanged(() => UpdatePlugFirmwareCommandVisible);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the alarm system firmware update command is visible.
        /// </summary>
        public bool UpdateAlarmSystemFirmwareCommandVisible
        {
            get { return m_UpdateAlarmSystemFirmwareCommandVisible; }
            set
            {
                if (!value.Equals(m_UpdateAlarmSystemFirmwareCommandVisible))
                {
                    m_UpdateAlarmSystemFirmwareCommandVisible = value;
                    RaisePropertyChanged(() => UpdateAlarmSystemFirmwareCommandVisible);
                }
            }
        }

        #endregion for ChangeManageModeVisible

        #region for UpdateFirmwareVersion

        /// <summary>
        /// Gets the firmware version.
        /// </summary>
        public string FirmwareSoftwareVersion
        {
            get { return m_FirmwareSoftwareVersion; }
            set
            {
                if (value == m_FirmwareSoftwareVersion)
                {
                    return;
                }

                m_FirmwareSoftwareVersion = value;
                RaisePropertyChanged(() => FirmwareSoftwareVersion);
            }
        }

        /// <summary>
        /// Gets the TRANSCAP software version.
        /// </summary>
        public string TranscapSoftwareVersion
        {
            get { return m_TranscapSoftwareVersion; }
            set
            {
                if (value == m_TranscapSoftwareVersion)
                {
                    return;
                }

                m_TranscapSoftwareVersion = value;
                RaisePropertyChanged(() => TranscapSoftwareVersion);
            }
        }

        /// <summary>
        /// Gets the Plug firmware version.
        /// </summary>
        public string PlugFirmwareSoftwareVersion
        {
            get { return m_PlugFirmwareSoftwareVersion; }
            set
            {
                if (value == m_PlugFirmwareSoftwareVersion)
                {
                    return;
                }

                m_PlugFirmwareSoftwareVersion = value;
                RaisePropertyChanged(() => PlugFirmwareSoftwareVersion);
            }
        }

        #endregion for UpdateFirmwareVersion

        #region for Configuration restoration

        /// <summary>
        /// Gets the Restore command.
        /// </summary>
        public DelegateCommand ConfigurationRestorationCommand
        {
            // Created on first access; the command has no can-execute check, so availability is
            // expressed only through CanRestoreConfiguration.
            get { return m_ConfigurationRestorationCommand ?? (m_ConfigurationRestorationCommand = new DelegateCommand(OnConfigurationRestoration)); }
        }

        #endregion for Configuration restoration

        #endregion Properties

        #region Construtor

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericAlarmSystemSynthesisItem" /> class.
        /// </summary>
        public GenericAlarmSystemSynthesisItem(TreeViewNodeCategory category, IAlarmSystemDeviceBo currentAlarmSystem)
        {
            // Category is assigned before the alarm system and services are stored; its setter
            // only derives the IsAlarmSystem, IsPlug and IsInputOutputCard flags, which the
            // refresh below reads.
            Items = new ObservableCollection<GenericAlarmSystemSynthesisItem>();
            Category = category;
            m_CurrentAlarmSystem = currentAlarmSystem;
            m_ConnectionService = Container.Resolve<IConnectionService>();
            m_ConfigurationService = Container.Resolve<IConfigurationService>();
            m_LaunchingUpdateFirmwareService = Container.Resolve<ILaunchingUpdateFirmwareService>();
            m_LaunchingImportExportConfigurationService = Container.Resolve<ILaunchingImportExportConfigurationService>();
            // IsConnectedMode is still false here, so all capability flags come out false; only
            // the version strings are meaningful until connected mode is switched on. The plug
            // version shows as unknown because no plug is set yet.
            RefreshFirmwareUpdateVisibility();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericAlarmSystemSynthesisItem" /> class.
        /// </summary>
        public GenericAlarmSystemSynthesisItem(TreeViewNodeCategory category, IAlarmSystemDeviceBo currentAlarmSystem, IPlugDeviceBo currentPlug)
            : this(category, currentAlarmSystem)
        {
            m_CurrentPlug = currentPlug;
            // The refresh is repeated now that the plug is known, so the plug firmware version
            // replaces the unknown text.
            RefreshFirmwareUpdateVisibility();
        }

        #endregion Construtor

        #region private method

        #region for UpdateFirmwareSelected

        /// <summary>
        /// Method to call on change manage mode visible command execution.
        /// </summary>
        private void OnChangeManageCommandVisible()
        {
            // The two toggles follow the item's kind; since the kind flags are exclusive, at most
            // one of them flips per execution.
            if (IsAlarmSystem)
            {
                UpdateAlarmSystemFirmwareCommandVisible = !UpdateAlarmSystemFirmwareCommandVisible;
            }

            if (IsPlug)
            {
                UpdatePlugFirmwareCommandVisible = !UpdatePlugFirmwareCommandVisible;
            }
        }

        /// <summary>
        /// Refresh the firmware version.
        /// </summary>
        private void RefreshFirmwareUpdateVisibility()
        {
            if (this.m_CurrentAlarmSystem != null)
            {
                // The version values are inserted into localized format strings, so what is shown
                // depends on the current localization.
                this.FirmwareSoftwareVersion = string.Format(LocalizationStrings.FirmwareSoftwareVersion, this.m_CurrentAlarmSystem.FirmwareSoftwareVersion);
                this.TranscapSoftwareVersion = string.Format(LocalizationStrings.TranscapSoftwareVersion, this.m_CurrentAlarmSystem.NewTranscapSoftwareVersion);
            }

            // Without a plug, or on a non-plug item, the plug version text falls back to the
            // unknown label.
            if (IsPlug && this.m_CurrentPlug != null)
            {
                this.PlugFirmwareSoftwareVersion = string.Format(LocalizationStrings.PlugFirmwareSoftwareVersion, this.m_CurrentPlug.PlugFirmwareSoftwareVersion);
            }
            else
            {
                this.PlugFirmwareSoftwareVersion = string.Format(LocalizationStrings.PlugFirmwareSoftwareVersion, LocalizationStrings.FirmwareSoftwareVersionUnknown);
            }

            // The three capability flags are recomputed only here, so they reflect
            // IsConnectedMode, IsDeviceNotLoaded and the connection state as they stand at this
            // call. IsDeviceNotLoaded does not trigger a refresh, so a change to it counts only
            // once IsConnectedMode changes or the item is rebuilt.
            CanUpdateMainFirmware = IsConnectedMode && (CheckIfIsValidDongleMode() || CheckIfIsValidWebServiceMode()) && !IsDeviceNotLoaded;
            // The && chain short-circuits, so CanLaunchConfigurationRestoration is reached only
            // when a valid dongle or web service mode was found. Either mode check guarantees a
            // non-null connection service and alarm system, which that method dereferences without
            // checking.
            CanRestoreConfiguration = IsConnectedMode && (CheckIfIsValidDongleMode() || CheckIfIsValidWebServiceMode()) && !IsDeviceNotLoaded && this.CanLaunchConfigurationRestoration();

            // When there is no alarm system, CanUpdateSecondaryFirmwares is left at its previous
            // value (false on a new item) instead of being reset.
            if (this.m_CurrentAlarmSystem != null)
            {
                CanUpdateSecondaryFirmwares
                    = IsConnectedMode &&
                      (CheckIfIsValidDongleMode() || CheckIfIsValidWebServiceMode()) &&
                      !IsDeviceNotLoaded &&
                      this.m_CurrentAlarmSystem.FirmwareSoftwareVersion >= FirmwareVersion.MAIN_FIRMWARE_MINIMAL_VERSION_FOR_SECONDARY_UPDATE;
            }
        }

        /// <summary>
        /// Check if the application has the right to dialog with the alarm system via the dongle.
        /// </summary>
        private bool CheckIfIsValidDongleMode()
        {
            // The connection service null check comes first so that resolving no service simply
            // disables dongle mode.
            return
                this.m_ConnectionService != null &&
                this.m_ConnectionService.Type == CommunicationType.Dongle &&
                this.m_ConnectionService.UserTypeConnected == CommunicationUserType.Installer &&
                this.m_CurrentAlarmSystem != null &&
                this.m_CurrentAlarmSystem.SystemMode == AlarmSystemSystemMode.DirectDongle;
        }

        /// <summary>
        /// Check if the application has the right to dialog with the alarm system via the web service.
        /// </summary>
        private bool CheckIfIsValidWebServiceMode()
        {
            // The web service path accepts a panel in either direct dongle or connected web
            // service mode, while the dongle path accepts only direct dongle mode. Both require an
            // installer user.
            return
                this.m_ConnectionService != null &&
                this.m_ConnectionService.Type == CommunicationType.WebService &&
                this.m_ConnectionService.UserTypeConnected == CommunicationUserType.Installer &&
                this.m_CurrentAlarmSystem != null &&
                (this.m_CurrentAlarmSystem.SystemMode == AlarmSystemSystemMode.DirectDongle ||
                this.m_CurrentAlarmSystem.SystemMode == AlarmSystemSystemMode.ConnectedWebService);
        }

        /// <summary>
        /// Changes the type of the node.
        /// </summary>
        private void ChangeCategoryProperties()
        {
            // Exactly one of the three kind flags is true for a known category, and all three are
            // false for any other.
            switch (Category)
            {
                case TreeViewNodeCategory.AlarmSystem:
                    IsAlarmSystem = true;
                    IsPlug = false;
                    IsInputOutputCard = false;
                    break;

                case TreeViewNodeCategory.Plug:
                    IsAlarmSystem = false;
                    IsPlug = true;
                    IsInputOutputCard = false;
                    break;

                case TreeViewNodeCategory.InputCard:
                    IsAlarmSystem = false;
                    IsPlug = false;
                    IsInputOutputCard = true;
                    break;

                default:
                    IsAlarmSystem = false;
                    IsPlug = false;
                    IsInputOutputCard = false;
                    break;
            }
        }

        /// <summary>
        /// Method to call on Update firmware command execution.
        /// </summary>
        private void OnUpdateFirmware()
        {
            if (m_LaunchingUpdateFirmwareService != null)
            {
                if (IsAlarmSystem)
                {
                    // Main and radio updates are independent; when both boxes are checked, both
                    // are launched in one execution, main first.
                    if (UpdateFirmwareSelected)
                    {
                        m_LaunchingUpdateFirmwareService.LaunchUpdateFirmwarePrincipal(
                            m_CurrentAlarmSystem,
                            false,
                            m_CurrentAlarmSystem.FirmwareSoftwareVersion);
                    }
                    if (UpdateRadioSelected)
                    {
                        m_LaunchingUpdateFirmwareService.LaunchUpdateFirmwareRadio(m_CurrentAlarmSystem);
                    }
                }

                // For a plug the principal update is launched with the plug flag set to true,
                // against the parent alarm system, and with the plug's own firmware version.
                if (IsPlug)
                {
                    m_LaunchingUpdateFirmwareService.LaunchUpdateFirmwarePrincipal(
                        m_CurrentAlarmSystem,
                        true,
                        m_CurrentPlug.PlugFirmwareSoftwareVersion);
                }
            }
        }

        /// <summary>
        /// Check if the update firmware command can be executed.
        /// </summary>
        /// <returns><c>true</c> if the command can be executed; otherwise, <c>false</c>.</returns>
        private bool CanLaunchUpdateFirmware()
        {
            // For an alarm system, at least one of the firmware or radio boxes must be checked. A
            // plug has no selection, so its command is always enabled; any other category never
            // is.
            if (IsAlarmSystem)
            {
                return UpdateFirmwareSelected || UpdateRadioSelected;
            }

            if (IsPlug)
            {
                return true;
            }

            return false;
        }

        #endregion for UpdateFirmwareSelected

        #region for Configuration restoration

        /// <summary>
        /// Method to call on configuration restoration command execution.
        /// </summary>
        private void OnConfigurationRestoration()
        {
            if (m_LaunchingImportExportConfigurationService != null && IsAlarmSystem)
            {
                // Restoration is only ever launched for alarm system items.
                m_LaunchingImportExportConfigurationService.LaunchConfigurationRestoration(m_CurrentAlarmSystem);
            }
        }

        /// <summary>
        /// Check if the configuration restoration command can be executed.
        /// </summary>
        /// <returns><c>true</c> if the command can be executed; otherwise, <c>false</c>.</returns>
        private bool CanLaunchConfigurationRestoration()
        {
            // A web service transmittor that has relays wired to this panel (relay number above
            // zero) blocks restoration.
            bool isTransmittorWebServiceConnectedForVocalMessages = false;
            var connectedTransmittorWebService = m_ConfigurationService.GetConnectedByWebServiceTransmittor();
            if (connectedTransmittorWebService != null)
            {
                isTransmittorWebServiceConnectedForVocalMessages = m_CurrentAlarmSystem.GetConnectedTransmittorRelayNumber(connectedTransmittorWebService.DeviceIndex) > 0;
            }

            // Restoration needs an alarm system with no external devices attached, an installer
            // user and a main firmware at least the minimal version for saving vocal messages.
            return IsAlarmSystem && m_CurrentAlarmSystem.IsEmptyFromExternalDevices && !isTransmittorWebServiceConnectedForVocalMessages &&
                m_ConnectionService.UserTypeConnected == CommunicationUserType.Installer &&
                m_CurrentAlarmSystem.FirmwareSoftwareVersion >= FirmwareVersion.MAIN_FIRMWARE_MINIMAL_VERSION_FOR_SAVE_VOCAL_MESSAGES;
        }

        #endregion for Configuration restoration
        #endregion private method
    }
}
