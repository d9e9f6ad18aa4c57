namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    using Business.CompositeServices.CompositeServicesContract;
    using Business.DeviceServices.DeviceServicesContract;
    using Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
    using Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
    using Business.Services.ServicesContract;
    using Business.Services.ServicesContract.BusinessObject;
    using Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
    using Business.Services.ServicesContract.Enumeration;
    using Business.Services.ServicesContract.Enumeration.System;
    using Business.Services.ServicesContract.Exception;
    using Common.ViewModels;
    using Core.Services.System;
    using Helpers.Threading;
    using Infrastructure.Delegates;
    using Infrastructure.Enums;
    using Infrastructure.Events;
    using Infrastructure.Services.DialogService;
    using Localization;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.ViewModel;
    using Services.Contract;
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Windows.Input;

    /// <summary>
    /// Class AlarmSystemInformationsViewModel.
    /// </summary>
    /// <seealso cref="Devices.Common.ViewModels.CommonAlarmSystemViewModel" />
    /// <seealso cref="System.ComponentModel.IEditableObject" />
    /// <seealso cref="Devices.Common.ViewModels.IImportExportConfigurationViewModel" />
    public class AlarmSystemInformationsViewModel : CommonAlarmSystemViewModel, IEditableObject, IImportExportConfigurationViewModel
    {
        #region Members

        /// <summary>
        /// The m_ is reloading
        /// </summary>
        private bool m_IsReloading;

        /// <summary>
        /// The m_ is edited
        /// </summary>
        protected bool m_IsEdited;

        /// <summary>
        /// The m_ installation identifier
        /// </summary>
        private Guid m_InstallationId;

        /// <summary>
        /// The m_ is enabled
        /// </summary>
        private bool m_IsEnabled;

        /// <summary>
        /// The m_ configuration service
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// The m_ connection service
        /// </summary>
        protected IConnectionService m_ConnectionService;

        /// <summary>
        /// The m_ camera informations service
        /// </summary>
        private ICameraInformationsService m_CameraInformationsService;

        /// <summary>
        /// The m_ loading service
        /// </summary>
        private ILoadingService m_LoadingService;

        /// <summary>
        /// The m_ system service
        /// </summary>
        private ISystemService m_SystemService;

        /// <summary>
        /// The m_ launching import export configuration service
        /// </summary>
        private ILaunchingImportExportConfigurationService m_LaunchingImportExportConfigurationService;

        /// <summary>
        /// The m_ import export typical configuration service
        /// </summary>
        protected IImportExportTypicalConfigurationService m_ImportExportTypicalConfigurationService;

        /// <summary>
        /// The m_ current time service
        /// </summary>
        private ICurrentTimeService m_CurrentTimeService;

        /// <summary>
        /// The m_ commercial reference
        /// </summary>
        private string m_CommercialReference;

        /// <summary>
        /// The m_ commercial reference plug
        /// </summary>
        private string m_CommercialReferencePlug;

        /// <summary>
        /// The m_ commercial designation
        /// </summary>
        private string m_CommercialDesignation;

        /// <summary>
        /// The m_ commercial designation plug
        /// </summary>
        private string m_CommercialDesignationPlug;

        /// <summary>
        /// The m_ language changed token
        /// </summary>
        private SubscriptionToken m_LanguageChangedToken;

        /// <summary>
        /// The m_ device updated token
        /// </summary>
        private SubscriptionToken m_DeviceUpdatedToken;

        /// <summary>
        /// The m_ installation action token
        /// </summary>
        private SubscriptionToken m_InstallationActionToken;

        /// <summary>
        /// The m_ update date command
        /// </summary>
        private ICommand m_UpdateDateCommand;

        /// <summary>
        /// The m_ connection date
        /// </summary>
        private DateTime m_ConnectionDate;

        /// <summary>
        /// The m_ serial number
        /// </summary>
        protected string m_SerialNumber;

        /// <summary>
        /// The m_ installation state
        /// </summary>
        private string m_InstallationState;

        /// <summary>
        /// The m_ is setting time
        /// </summary>
        private bool m_IsSettingTime;

        /// <summary>
        /// The m_ is loading plug
        /// </summary>
        private bool m_IsLoadingPlug;

        /// <summary>
        /// The m_ alarm system name
        /// </summary>
        private string m_AlarmSystemName;

        /// <summary>
        /// The m_ plug device
        /// </summary>
        private IPlugDeviceBo m_PlugDevice;

        /// <summary>
        /// The m_ alarm system name copy
        /// </summary>
        private string m_AlarmSystemNameCopy;

        /// <summary>
        /// The m_ serial number plug
        /// </summary>
        private string m_SerialNumberPlug;

        /// <summary>
        /// The m_ plug is visible
        /// </summary>
        private bool m_PlugIsVisible;

        /// <summary>
        /// The m_ tool tip plug
        /// </summary>
        private string m_ToolTipPlug;

        /// <summary>
        /// The m_ address inova plug to load
        /// </summary>
        private string m_AddressInovaPlugToLoad;

        /// <summary>
        /// The m_ is import configuration enabled
        /// </summary>
        private bool m_IsImportConfigurationEnabled;

        /// <summary>
        /// The m_ is export configuration enabled
        /// </summary>
        private bool m_IsExportConfigurationEnabled;

        /// <summary>
        /// The m_ is save vocal messages enabled
        /// </summary>
        private bool m_IsSaveVocalMessagesEnabled;

        /// <summary>
        /// The m_ create typical configuration command
        /// </summary>
        DelegateCommand m_CreateTypicalConfigurationCommand;

        /// <summary>
        /// The m_ import typical configuration command
        /// </summary>
        DelegateCommand m_ImportTypicalConfigurationCommand;

        /// <summary>
        /// The m_ save vocal messages command
        /// </summary>
        DelegateCommand m_SaveVocalMessagesCommand;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the tool tip plug.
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
        /// Gets or sets the name of the alarm system.
        /// </summary>
        /// <value>The name of the alarm system.</value>
        public string AlarmSystemName
        {
            get
            {
                return m_AlarmSystemName;
            }

            set
            {
                if (m_AlarmSystemName != value)
                {
                    // ValueChanged reports the old and new name before the field is overwritten,
                    // so a listener sees both values. It is suppressed while m_IsReloading is set,
                    // so an apply or cancel does not report its own reset as a user edit.
                    if (ValueChanged != null && !m_IsReloading)
                    {
                        ValueChanged(this, m_AlarmSystemName, value);
                    }

                    m_AlarmSystemName = value;

                    RaisePropertyChanged(() => AlarmSystemName);
                }
            }
        }

        /// <summary>
        /// Gets the alarm system name maximum length.
        /// </summary>
        /// <value>The alarm system name maximum length.</value>
        public int AlarmSystemNameMaxLength
        {
            get
            {
                // Until a panel is available, the default name length limit applies.
                if (m_AlarmSystem != null)
                {
                    return m_AlarmSystem.GetNameAlarmSystemMaxLength();
                }
                else
                {
                    return DEVICE_DEFAULT_NAME_MAXLENGTH;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [plug is visible].
        /// </summary>
        /// <value><c>true</c> if [plug is visible]; otherwise, <c>false</c>.</value>
        public bool PlugIsVisible
        {
            get { return m_PlugIsVisible; }
            set
            {
                if (m_PlugIsVisible != value)
                {
                    m_PlugIsVisible = value;
                    RaisePropertyChanged(() => PlugIsVisible);
                }
            }
        }

        /// <summary>
        /// Gets or sets the serial number plug.
        /// </summary>
        /// <value>The serial number plug.</value>
        public string SerialNumberPlug
        {
            get
            {
                return m_SerialNumberPlug;
            }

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
        /// Gets or sets a value indicating whether this instance is loading plug.
        /// </summary>
        /// <value><c>true</c> if this instance is loading plug; otherwise, <c>false</c>.</value>
        public bool IsLoadingPlug
        {
            get
            {
                return m_IsLoadingPlug;
            }

            set
            {
                if (m_IsLoadingPlug != value)
                {
                    m_IsLoadingPlug = value;
                    RaisePropertyChanged(() => IsLoadingPlug);
                }
            }
        }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>The serial number.</value>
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
        /// Gets or sets the commercial reference.
        /// </summary>
        /// <value>The commercial reference.</value>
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
        /// Gets or sets the commercial reference plug.
        /// </summary>
        /// <value>The commercial reference plug.</value>
        public string CommercialReferencePlug
        {
            get
            {
                return m_CommercialReferencePlug;
            }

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
        /// Gets or sets the commercial designation.
        /// </summary>
        /// <value>The commercial designation.</value>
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
        /// Gets or sets the commercial designation plug.
        /// </summary>
        /// <value>The commercial designation plug.</value>
        public string CommercialDesignationPlug
        {
            get
            {
                return m_CommercialDesignationPlug;
            }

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
        /// Gets the connection date.
        /// </summary>
        /// <value>The connection date.</value>
        public string ConnectionDate
        {
            get
            {
                // The date and time are formatted with the current culture using the short
                // patterns "d" and "t", so they are both raised again when the culture changes.
                return string.Format(CultureInfo.CurrentCulture, "{0:d}", this.m_ConnectionDate);
            }
        }

        /// <summary>
        /// Gets the connection time.
        /// </summary>
        /// <value>The connection time.</value>
        public string ConnectionTime
        {
            get
            {
                return string.Format(CultureInfo.CurrentCulture, "{0:t}", this.m_ConnectionDate);
            }
        }

        /// <summary>
        /// Gets or sets the connection date time.
        /// </summary>
        /// <value>The connection date time.</value>
        public DateTime ConnectionDateTime
        {
            get
            {
                return this.m_ConnectionDate;
            }

            set
            {
                if (this.m_ConnectionDate != value)
                {
                    this.m_ConnectionDate = value;
                    // Only the formatted date and time strings are raised, because they are what
                    // the view shows.
                    RaisePropertyChanged(() => ConnectionDate);
                    RaisePropertyChanged(() => ConnectionTime);
                }
            }
        }

        /// <summary>
        /// Gets or sets the state of the installation.
        /// </summary>
        /// <value>The state of the installation.</value>
        public string InstallationState
        {
            get
            {
                return this.m_InstallationState;
            }

            set
            {
                if (this.m_InstallationState != value)
                {
                    this.m_InstallationState = value;
                    RaisePropertyChanged(() => InstallationState);
                }
            }
        }

        /// <summary>
        /// Gets the update date command.
        /// </summary>
        /// <value>The update date command.</value>
        public ICommand UpdateDateCommand
        {
            get
            {
                if (m_UpdateDateCommand == null)
                {
                    m_UpdateDateCommand = new DelegateCommand(this.UpdateDate);
                }

                return m_UpdateDateCommand;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is setting time.
        /// </summary>
        /// <value><c>true</c> if this instance is setting time; otherwise, <c>false</c>.</value>
        public bool IsSettingTime
        {
            get
            {
                return this.m_IsSettingTime;
            }

            set
            {
                if (this.m_IsSettingTime != value)
                {
                    this.m_IsSettingTime = value;
                    RaisePropertyChanged(() => IsSettingTime);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value changed.
        /// </summary>
        /// <value>The value changed.</value>
        public ValueChangedDelegate ValueChanged { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is import configuration enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is import configuration enabled; otherwise, <c>false</c>.</value>
        public bool IsImportConfigurationEnabled
        {
            get
            {
                return m_IsImportConfigurationEnabled;
            }

            protected set
            {
                if (m_IsImportConfigurationEnabled != value)
                {
                    m_IsImportConfigurationEnabled = value;
                    RaisePropertyChanged(() => IsImportConfigurationEnabled);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is export configuration enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is export configuration enabled; otherwise, <c>false</c>.</value>
        public bool IsExportConfigurationEnabled
        {
            get
            {
                return m_IsExportConfigurationEnabled;
            }

            protected set
            {
                if (m_IsExportConfigurationEnabled != value)
                {
                    m_IsExportConfigurationEnabled = value;
                    RaisePropertyChanged(() => IsExportConfigurationEnabled);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is save vocal messages enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is save vocal messages enabled; otherwise, <c>false</c>.</value>
        public bool IsSaveVocalMessagesEnabled
        {
            get
            {
                return m_IsSaveVocalMessagesEnabled;
            }

            private set
            {
                if (m_IsSaveVocalMessagesEnabled != value)
                {
                    m_IsSaveVocalMessagesEnabled = value;
                    RaisePropertyChanged(() => IsSaveVocalMessagesEnabled);
                }
            }
        }

        /// <summary>
        /// Gets the create typical configuration command.
        /// </summary>
        /// <value>The create typical configuration command.</value>
        public ICommand CreateTypicalConfigurationCommand
        {
            get
            {
                if (m_CreateTypicalConfigurationCommand == null)
                {
                    m_CreateTypicalConfigurationCommand = new DelegateCommand(OnCreateTypicalConfigurationCommand);
                }
                return m_CreateTypicalConfigurationCommand;
            }
        }

        /// <summary>
        /// Gets the import typical configuration command.
        /// </summary>
        /// <value>The import typical configuration command.</value>
        public ICommand ImportTypicalConfigurationCommand
        {
            get
            {
                if (m_ImportTypicalConfigurationCommand == null)
                {
                    m_ImportTypicalConfigurationCommand = new DelegateCommand(OnImportTypicalConfigurationCommand);
                }
                return m_ImportTypicalConfigurationCommand;
            }
        }

        /// <summary>
        /// Gets the save vocal messages command.
        /// </summary>
        /// <value>The save vocal messages command.</value>
        public DelegateCommand SaveVocalMessagesCommand
        {
            get
            {
                if (m_SaveVocalMessagesCommand == null)
                {
                    m_SaveVocalMessagesCommand = new DelegateCommand(OnSaveVocalMessagesCommand);
                }
                return m_SaveVocalMessagesCommand;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmSystemInformationsViewModel" /> class.
        /// </summary>
        /// <param name="loadingService">The loading service.</param>
        /// <param name="configurationService">The configuration service.</param>
        /// <param name="launchingImportExportConfigurationService">The launching import export configuration service.</param>
        /// <param name="systemService">The system service.</param>
        /// <param name="connectionService">The connection service.</param>
        /// <param name="importExportTypicalConfigurationService">The import export typical configuration service.</param>
        /// <param name="cameraInformationsService">The camera informations service.</param>
        /// <param name="currentTimeService">The current time service.</param>
        public AlarmSystemInformationsViewModel(
            ILoadingService loadingService,
            IConfigurationService configurationService,
            ILaunchingImportExportConfigurationService launchingImportExportConfigurationService,
            ISystemService systemService,
            IConnectionService connectionService,
            IImportExportTypicalConfigurationService importExportTypicalConfigurationService,
            ICameraInformationsService cameraInformationsService,
            ICurrentTimeService currentTimeService)
        {
            if (configurationService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";

                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            this.m_ConfigurationService = configurationService;

            // The cast gives null when the current device is not an alarm system, and most members
            // guard against that null.
            m_AlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

            if (launchingImportExportConfigurationService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'launchingImportExportConfigurationService' is null.";

                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

                throw new ArgumentNullException("launchingImportExportConfigurationService", "The parameter 'launchingImportExportConfigurationService' is null");
            }

            this.m_LaunchingImportExportConfigurationService = launchingImportExportConfigurationService;

            if (connectionService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'connectionService' is null.";

                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

                throw new ArgumentNullException("connectionService", "The parameter 'connectionService' is null");
            }

            this.m_ConnectionService = connectionService;

            if (loadingService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'loadingService' is null.";

                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

                throw new ArgumentNullException("loadingService", "The parameter 'loadingService' is null");
            }

            this.m_LoadingService = loadingService;

            if (systemService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'systemService' is null.";

                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

                throw new ArgumentNullException("systemService", "The parameter 'systemService' is null");
            }

            this.m_SystemService = systemService;

            if (importExportTypicalConfigurationService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'importExportTypicalConfigurationService' is null.";

                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

                throw new ArgumentNullException("importExportTypicalConfigurationService", "The parameter 'importExportTypicalConfigurationService' is null");
            }

            this.m_ImportExportTypicalConfigurationService = importExportTypicalConfigurationService;

            if (cameraInformationsService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'cameraInformationsService' is null.";

                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

                throw new ArgumentNullException("cameraInformationsService", "The parameter 'cameraInformationsService' is null");
            }

            this.m_CameraInformationsService = cameraInformationsService;

            if (currentTimeService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'currentTimeService' is null.";

                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

                throw new ArgumentNullException("currentTimeService", "The parameter 'currentTimeService' is null");
            }

            this.m_CurrentTimeService = currentTimeService;

            // The subscriptions are kept so Cleanup can remove them.
            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
            m_DeviceUpdatedToken = EventAggregator.GetEvent<DeviceUpdatedEvent>().Subscribe(OnDeviceUpdatedEvent);
            m_InstallationActionToken = EventAggregator.GetEvent<InstallationActionEvent>().Subscribe(OnInstallationActionEvent);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the specified installation identifier.
        /// </summary>
        /// <param name="installationId">The installation identifier.</param>
        /// <param name="isPrinting">if set to <c>true</c> [is printing].</param>
        public void Initialize(Guid installationId, bool isPrinting)
        {
            this.m_InstallationId = installationId;

            SetConnectionMode();

            if (m_AlarmSystem != null)
            {
                SetAlarmSystemProperties();

                // The plug block is shown only when the panel reports a GSM, IP or RTC plug
                // connected and at least one plug device exists. Only the first plug in
                // PlugDevices is loaded.
                if ((m_AlarmSystem.IsPlugGSMConnected || m_AlarmSystem.IsPlugIPConnected || m_AlarmSystem.IsPlugRTCConnected) && m_AlarmSystem.PlugDevices.Count > 0)
                {
                    PlugIsVisible = true;
                    IsLoadingPlug = true;
                    m_AddressInovaPlugToLoad = m_AlarmSystem.PlugDevices.First().InovaId;

                    // When printing, the plug is loaded synchronously so its details are filled in
                    // before the page is rendered; otherwise it loads in the background and
                    // InitializePlug runs as the callback.
                    if (isPrinting)
                    {
                        m_LoadingService.LoadDevice(
                        TypeDevice.Plug,
                        m_AddressInovaPlugToLoad,
                        m_AlarmSystem.PlugDevices.First().RefCode,
                        -1,
                        () => this.InitializePlug(isPrinting));
                    }
                    else
                    {
                        m_LoadingService.LoadDeviceAsync(
                        TypeDevice.Plug,
                        m_AddressInovaPlugToLoad,
                        m_AlarmSystem.PlugDevices.First().RefCode,
                        -1,
                        () => this.InitializePlug(isPrinting));
                    }
                }
                else
                {
                    // Without a plug, the video parameters, firmware warning and clock update run
                    // here directly; with a plug, InitializePlug runs them after the plug has
                    // loaded, so that the plug firmware can be included in the check.
                    StartThreadLoadInstallationDeviceWithUserParametersVideoAsync(isPrinting);

                    bool isVersionCompatible = m_AlarmSystem.FirmwareSoftwareVersion >= FirmwareVersion.MAIN_FIRMWARE_MINIMAL_VERSION_REQUIRED && m_AlarmSystem.NewTranscapSoftwareVersion >= FirmwareVersion.TRANSCAP_FIRMWARE_MINIMAL_VERSION_REQUIRED;

                    // The deprecated firmware dialog is shown at most once, because its callback
                    // sets the configuration service flag. The vocal messages warning is chained
                    // from that callback, so both dialogs never open at the same time.
                    if (!this.m_ConfigurationService.IsFirmwareSoftwareVersionDeprecatedWarningDisplayed && !isVersionCompatible && IsEnabled)
                    {
                        DialogService.ShowInformation(
                            LocalizationStrings.FirmwareSoftwareVersionDeprecatedTitle,
                            LocalizationStrings.FirmwareSoftwareVersionDeprecatedTextAlarmSystem,
                            this.FirmwareSoftwareVersionDeprecatedCallback);
                    }
                    else
                    {
                        DisplaySaveVocalMessagesWarningIfNecessary();
                    }

                    UpdateCurrentTimeDisplayIfNecessary(isPrinting);
                }
            }

            BeginEdit();
        }

        /// <summary>
        /// Initializes the plug.
        /// </summary>
        /// <param name="isPrinting">if set to <c>true</c> [is printing].</param>
        private void InitializePlug(bool isPrinting)
        {
            // The null conditional call covers the case where Cleanup has already cleared the
            // configuration service before the asynchronous load callback fires.
            IDeviceBo device = m_ConfigurationService?.GetDevice(
                                m_AddressInovaPlugToLoad,
                                TypeDevice.Plug);

            m_PlugDevice = device as IPlugDeviceBo;

            if (m_PlugDevice != null)
            {
                // Only in connected mode is the plug's remote serial number read into the device
                // before its SerialNumber is shown.
                if (CheckIfIsConnectedMode())
                {
                    m_ConfigurationService.SetRemoteSerialNumber((DeviceBo)m_PlugDevice);
                }

                this.StartThreadLoadInstallationDeviceWithUserParametersVideoAsync(isPrinting);
                SerialNumberPlug = m_PlugDevice.SerialNumber;
                StringBuilder stringBuilder = new StringBuilder();

                if (!string.IsNullOrEmpty(m_PlugDevice.CommercialReference))
                {
                    CommercialReferencePlug = m_PlugDevice.CommercialReference;
                    stringBuilder.AppendLine(LocalizationStrings.CommercialReference + " : " + m_PlugDevice.CommercialReference);
                }
                else
                {
                    CommercialReferencePlug = LocalizationStrings.ErrorProblemVersion;
                    stringBuilder.AppendLine(LocalizationStrings.CommercialReference + " : " + LocalizationStrings.ErrorProblemVersion);
                }

                CultureInfo culture = LocalizationService.CurrentCulture;
                // The designation is looked up by the current culture name, for example "fr-FR". A
                // missing culture or a missing key shows the error text instead of throwing.
                if (culture != null && m_PlugDevice.CommercialDesignations.ContainsKey(culture.Name))
                {
                    CommercialDesignationPlug = m_PlugDevice.CommercialDesignations[culture.Name];
                    stringBuilder.Append(LocalizationStrings.Description + " : " + m_PlugDevice.CommercialDesignations[culture.Name]);
                }
                else
                {
                    CommercialDesignationPlug = LocalizationStrings.ErrorProblemVersion;
                    stringBuilder.Append(LocalizationStrings.Description + " : " + LocalizationStrings.ErrorProblemVersion);
                }

                ToolTipPlug = stringBuilder.ToString();

                // With a plug, the firmware check also requires the plug firmware to meet its own
                // minimum, and a failure shows the plug specific text.
                bool isVersionCompatible = m_AlarmSystem.FirmwareSoftwareVersion >= FirmwareVersion.MAIN_FIRMWARE_MINIMAL_VERSION_REQUIRED && m_AlarmSystem.NewTranscapSoftwareVersion >= FirmwareVersion.TRANSCAP_FIRMWARE_MINIMAL_VERSION_REQUIRED && m_PlugDevice.PlugFirmwareSoftwareVersion>= FirmwareVersion.PLUG_FIRMWARE_MINIMAL_VERSION_REQUIRED;

                if (!this.m_ConfigurationService.IsFirmwareSoftwareVersionDeprecatedWarningDisplayed && !isVersionCompatible && IsEnabled)
                {
                    DialogService.ShowInformation(
                        LocalizationStrings.FirmwareSoftwareVersionDeprecatedTitle,
                        LocalizationStrings.FirmwareSoftwareVersionDeprecatedTextPlug,
                        this.FirmwareSoftwareVersionDeprecatedCallback);
                }
                else
                {
                    DisplaySaveVocalMessagesWarningIfNecessary();
                }

                // The save vocal messages state is computed again here because the plug connection
                // check depends on m_PlugDevice, which is only set once the plug has loaded.
                if (m_AlarmSystem != null)
                {
                    IsSaveVocalMessagesEnabled = CanLaunchSaveVocalMessagesCommand();
                }
            }
            else
            {
                // A plug that is not found, or is not an IPlugDeviceBo, shows the error text in
                // place of its serial number. Its reference, designation and tooltip are left
                // unchanged.
                SerialNumberPlug = LocalizationStrings.ErrorProblemVersion;
            }

            // The loading flag is cleared on both paths so the plug area never stays in the
            // loading state.
            IsLoadingPlug = false;

            UpdateCurrentTimeDisplayIfNecessary(isPrinting);
        }

        /// <summary>
        /// Sets the connection mode.
        /// </summary>
        protected virtual void SetConnectionMode()
        {
            // Editing is enabled only when connected and the panel has been loaded. Dialogs gated
            // on IsEnabled therefore never appear offline.
            IsEnabled = CheckIfIsConnectedMode() && m_AlarmSystem != null && m_AlarmSystem.Loaded;
        }

        /// <summary>
        /// Sets the alarm system properties.
        /// </summary>
        private void SetAlarmSystemProperties()
        {
            if (m_AlarmSystem != null)
            {
                AlarmSystemName = m_AlarmSystem.NameAlarmSystem;
                SerialNumber = m_ConfigurationService.GetSerialNumberDisplayed(m_AlarmSystem.SerialNumber);
                // Export is allowed offline, or when connected as installer or administrator.
                // Import also needs an installer or administrator on a wire or Wi-Fi link, with
                // the panel loaded.
                IsExportConfigurationEnabled = (m_ConnectionService.Type != CommunicationType.None && (m_ConnectionService.UserTypeConnected == CommunicationUserType.Installer || m_ConnectionService.UserTypeConnected == CommunicationUserType.Administrator)) || (m_ConnectionService.Type == CommunicationType.None);
                IsImportConfigurationEnabled = (m_ConnectionService.UserTypeConnected == CommunicationUserType.Installer || m_ConnectionService.UserTypeConnected == CommunicationUserType.Administrator) && (m_ConnectionService.Type == CommunicationType.Dongle || m_ConnectionService.Type == CommunicationType.WebService) && m_AlarmSystem.Loaded;
                IsSaveVocalMessagesEnabled = CanLaunchSaveVocalMessagesCommand();
            }

            if (m_AlarmSystem != null && !string.IsNullOrEmpty(m_AlarmSystem.CommercialReference))
            {
                CommercialReference = m_AlarmSystem.CommercialReference;
            }
            else
            {
                CommercialReference = LocalizationStrings.ErrorProblemVersion;
            }

            SetCommercialDesignationLanguageValue();

            // The installation state text comes from the system service and is refreshed again on
            // every culture change.
            InstallationState = m_SystemService.GetSystemState();
        }

        /// <summary>
        /// Starts the thread load installation device with user parameters video asynchronous.
        /// </summary>
        /// <param name="isPrinting">if set to <c>true</c> [is printing].</param>
        private void StartThreadLoadInstallationDeviceWithUserParametersVideoAsync(bool isPrinting)
        {
            try
            {
                // The video parameters are loaded only once for each configuration. The
                // asynchronous load runs only for a Wi-Fi installer session in connected mode.
                // Offline, the callback runs at once, and any other connected session does
                // nothing.
                if (!this.m_ConfigurationService.IsInstallationDeviceWithUserParametersVideoLoaded)
                {
                    if (CheckIfIsConnectedCameraEditionMode())
                    {
                        this.m_ConfigurationService.LoadInstallationDeviceWithUserParametersVideoAsync(
                            this.m_InstallationId,
                            () => this.LoadInstallationDeviceWithUserParametersVideoAsyncCallback(isPrinting));
                    }
                    else
                    {
                        if (!CheckIfIsConnectedMode())
                        {
                            this.LoadInstallationDeviceWithUserParametersVideoAsyncCallback(isPrinting);
                        }
                    }
                }
            }
            catch (CommunicationRestrictedException)
            {
                ThreadingHelper.ExecuteOnUiThread(() => DialogService.ShowError(
                                    LocalizationStrings.Loading,
                                    LocalizationStrings.ErrorCommunicationRestricted,
                                    DisconnectCommunicationCallback));
            }
            catch (NotImplementedException)
            {
                ThreadingHelper.ExecuteOnUiThread(() => DialogService.ShowError(
                                    LocalizationStrings.Loading,
                                    LocalizationStrings.ErrorProblemVersion,
                                    DisconnectCommunicationCallback));
            }
            catch (UnexpectedDisconnectionException)
            {
                ThreadingHelper.ExecuteOnUiThread(() => DialogService.ShowError(
                                    LocalizationStrings.Loading,
                                    LocalizationStrings.ErrorUnexpectedDisconnection,
                                    DisconnectCommunicationCallback));
            }
            catch (Exception exception)
            {
                // ThreadAbortException is ignored so that aborting a worker does not show an
                // error. Any other unexpected exception is thrown again on the UI thread so that
                // it reaches the global handler.
                if (!(exception is ThreadAbortException))
                {
                    ExecuteOnUiThread(() => { throw exception; }, true);
                }
            }
        }

        /// <summary>
        /// Called once the video user parameters of the installation are loaded (or at once offline):
        /// the cameras' state is then updated from the transmission module.
        /// </summary>
        /// <param name="isPrinting">if set to <c>true</c> [is printing].</param>
        private void LoadInstallationDeviceWithUserParametersVideoAsyncCallback(bool isPrinting)
        {
            // The camera service itself only queries in the connected camera edition mode.
            if (this.m_CameraInformationsService != null)
            {
                this.m_CameraInformationsService.UpdateCamerasStatusWithTransmissionModule();
            }
        }

        /// <summary>
        /// Firmwares the software version deprecated callback.
        /// </summary>
        /// <param name="customDialogResult">The custom dialog result.</param>
        private void FirmwareSoftwareVersionDeprecatedCallback(CustomDialogResult customDialogResult)
        {
            // The flag is set whatever button closed the dialog, so the warning is not shown again
            // for this configuration.
            this.m_ConfigurationService.IsFirmwareSoftwareVersionDeprecatedWarningDisplayed = true;
            DisplaySaveVocalMessagesWarningIfNecessary();
        }

        /// <summary>
        /// Sets the commercial designation language value.
        /// </summary>
        private void SetCommercialDesignationLanguageValue()
        {
            // A missing culture or a missing designation shows the error text instead of throwing.
            CultureInfo culture = LocalizationService.CurrentCulture;
            if (culture != null && m_AlarmSystem != null && m_AlarmSystem.CommercialDesignations.ContainsKey(culture.Name))
            {
                CommercialDesignation = m_AlarmSystem.CommercialDesignations[culture.Name];
            }
            else
            {
                CommercialDesignation = LocalizationStrings.ErrorProblemVersion;
            }
        }

        /// <summary>
        /// Displays the save vocal messages warning if necessary.
        /// </summary>
        private void DisplaySaveVocalMessagesWarningIfNecessary()
        {
            // The vocal messages warning needs a new vocal message on the panel, plus either a
            // wire link or a web service link. It is shown at most once, because the configuration
            // service flag is set after launching it.
            bool hasVocalMessageUpdated = (IsValidDongleConnection() || IsValidWebServiceConnection(false)) && m_AlarmSystem.NewVocalMessage;

            if (!this.m_ConfigurationService.IsSaveVocalMessagesWarningWarningDisplayed && hasVocalMessageUpdated && IsEnabled)
            {
                this.m_LaunchingImportExportConfigurationService.LaunchSaveVocalMessagesWarning(TypeDevice.AlarmSystem);
                this.m_ConfigurationService.IsSaveVocalMessagesWarningWarningDisplayed = true;
            }
        }

        /// <summary>
        /// Cleanup this instance.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            // The services are cleared, so callbacks that arrive later must check them for null,
            // as InitializePlug and GetConnectionDateTime do. The event subscriptions are removed
            // so the event aggregator stops calling this instance.
            m_ConfigurationService = null;
            m_CameraInformationsService = null;

            if (m_LanguageChangedToken != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            }

            if (m_DeviceUpdatedToken != null)
            {
                EventAggregator.GetEvent<DeviceUpdatedEvent>().Unsubscribe(m_DeviceUpdatedToken);
            }

            if (m_InstallationActionToken != null)
            {
                EventAggregator.GetEvent<InstallationActionEvent>().Unsubscribe(m_InstallationActionToken);
            }
        }

        /// <summary>
        /// Updates the current time display if necessary.
        /// </summary>
        /// <param name="isPrinting">if set to <c>true</c> [is printing].</param>
        private void UpdateCurrentTimeDisplayIfNecessary(bool isPrinting)
        {
            if (m_CurrentTimeService != null)
            {
                DateTime currentTime = this.m_CurrentTimeService.CurrentTime;
                DateTime now = DateTime.Now;
                // Seconds are dropped so that a drift of a few seconds inside the same minute does
                // not trigger a new read from the panel.
                DateTime alarmSystemNow = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0, DateTimeKind.Local);
                DateTime currentTimeInModule = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, currentTime.Hour, currentTime.Minute, 0, DateTimeKind.Local);

                // Both clocks are truncated to the minute before comparing, and the panel is only
                // queried when its stored time is more than one minute behind the local clock. For
                // example, a stored 10:02 against a local 10:04 gives 10:03 < 10:04, so the panel
                // is read again, while a stored 10:03 is kept as is.
                if (currentTimeInModule.AddMinutes(1) < alarmSystemNow)
                {
                    StartThreadGetConnectionDateTime(isPrinting);
                }
                else
                {
                    // The time already held by the current time service is shown without
                    // contacting the panel.
                    ConnectionDateTime = m_CurrentTimeService.CurrentTime;
                }
            }
        }

        /// <summary>
        /// Starts the thread get connection date time.
        /// </summary>
        /// <param name="isPrinting">if set to <c>true</c> [is printing].</param>
        private void StartThreadGetConnectionDateTime(bool isPrinting)
        {
            IsSettingTime = true;

            // When printing, the date is read synchronously so the printed page shows it;
            // otherwise it is read on a worker thread.
            if (isPrinting)
            {
                GetConnectionDateTime();
            }
            else
            {
                ThreadingHelper.ExecuteAsyncAction(GetConnectionDateTime, null);
            }
        }

        /// <summary>
        /// Gets the connection date time.
        /// </summary>
        private void GetConnectionDateTime()
        {
            try
            {
                if (m_ConfigurationService != null && m_CurrentTimeService != null)
                {
                    // The date is read from the panel, stored in the shared current time service,
                    // and then shown. IsSettingTime is cleared only on success; on a communication
                    // error the dialog's disconnect callback takes over.
                    m_CurrentTimeService.CurrentTime = this.m_ConfigurationService.GetDate();
                    ConnectionDateTime = m_CurrentTimeService.CurrentTime;
                }

                IsSettingTime = false;
            }
            catch (CommunicationRestrictedException)
            {
                ThreadingHelper.ExecuteOnUiThread(() => DialogService.ShowError(
                                    LocalizationStrings.LoadingDate,
                                    LocalizationStrings.ErrorCommunicationRestricted,
                            DisconnectCommunicationCallback));
            }
            catch (NotImplementedException)
            {
                ThreadingHelper.ExecuteOnUiThread(() => DialogService.ShowError(
                                    LocalizationStrings.LoadingDate,
                                    LocalizationStrings.ErrorProblemVersion,
                                    DisconnectCommunicationCallback));
            }
            catch (UnexpectedDisconnectionException)
            {
                ThreadingHelper.ExecuteOnUiThread(() => DialogService.ShowError(
                                    LocalizationStrings.LoadingDate,
                                    LocalizationStrings.ErrorUnexpectedDisconnection,
                                    DisconnectCommunicationCallback));
            }
            catch (Exception exception)
            {
                if (!(exception is ThreadAbortException))
                {
                    ExecuteOnUiThread(() => { throw exception; }, true);
                }
            }
        }

        /// <summary>
        /// Sets the connection date time.
        /// </summary>
        private void SetConnectionDateTime()
        {
            try
            {
                if (this.m_ConfigurationService != null)
                {
                    // The panel is set to the local time, then read back on a worker so the
                    // display shows what the panel actually holds.
                    this.m_ConfigurationService.SetDate(DateTime.Now);
                }

                ThreadingHelper.ExecuteAsyncAction(GetConnectionDateTime, null);
            }
            catch (DisconnectionFailedException)
            {
                // A failed send asks the user whether to retry. Yes sends the date again, and No
                // just reads the panel's current date again.
                ThreadingHelper.ExecuteOnUiThread(() => DialogService.ShowYesNo(
                                    LocalizationStrings.UpdateDate,
                                    LocalizationStrings.ErrorSendCommand,
                                    SetDateInErrorCallback));
            }
            catch (CommunicationRestrictedException)
            {
                ThreadingHelper.ExecuteOnUiThread(() => DialogService.ShowError(
                                    LocalizationStrings.UpdateDate,
                                    LocalizationStrings.ErrorCommunicationRestricted,
                                    DisconnectCommunicationCallback));
            }
            catch (NotImplementedException)
            {
                ThreadingHelper.ExecuteOnUiThread(() => DialogService.ShowError(
                                    LocalizationStrings.UpdateDate,
                                    LocalizationStrings.ErrorProblemVersion,
                                    DisconnectCommunicationCallback));
            }
            catch (UnexpectedDisconnectionException)
            {
                ThreadingHelper.ExecuteOnUiThread(() => DialogService.ShowError(
                                    LocalizationStrings.UpdateDate,
                                    LocalizationStrings.ErrorUnexpectedDisconnection,
                                    DisconnectCommunicationCallback));
            }
            catch (Exception exception)
            {
                if (!(exception is ThreadAbortException))
                {
                    ExecuteOnUiThread(() => { throw exception; }, true);
                }
            }
        }

        /// <summary>
        /// Sets the date in error callback.
        /// </summary>
        /// <param name="customDialogResult">The custom dialog result.</param>
        private void SetDateInErrorCallback(CustomDialogResult customDialogResult)
        {
            if (customDialogResult == CustomDialogResult.Yes)
            {
                UpdateDate();
            }
            else
            {
                StartThreadGetConnectionDateTime(false);
            }
        }

        /// <summary>
        /// Updates the date.
        /// </summary>
        private void UpdateDate()
        {
            // Nothing happens after Cleanup, because both services are then null.
            if (m_ConfigurationService != null && m_CurrentTimeService != null)
            {
                IsSettingTime = true;

                // The worker thread copies the UI cultures so that localized error texts and date
                // formats match the interface.
                Thread updateDateThread = new Thread(this.SetConnectionDateTime)
                {
                    Name = "Worker UpdateDate",
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                };

                updateDateThread.Start();
            }
        }

        #region IEditableObject Members

        /// <summary>
        /// Begins the edit.
        /// </summary>
        public void BeginEdit()
        {
            // The name saved here is what CancelEdit restores.
            m_AlarmSystemNameCopy = m_AlarmSystemName;
        }

        /// <summary>
        /// Cancels the edit.
        /// </summary>
        public void CancelEdit()
        {
            AlarmSystemName = m_AlarmSystemNameCopy;
        }

        /// <summary>
        /// Ends the edit.
        /// </summary>
        public void EndEdit()
        {
            m_AlarmSystemNameCopy = m_AlarmSystemName;
        }

        #endregion

        /// <summary>
        /// Checks if is connected camera edition mode.
        /// </summary>
        /// <returns><c>true</c> if [is connected camera edition mode] [the specified communication service]; otherwise, <c>false</c>.</returns>
        private bool CheckIfIsConnectedCameraEditionMode()
        {
            // Camera edition mode means connected over Wi-Fi as an installer; administrators are
            // not included here.
            return CheckIfIsConnectedMode() && this.m_CommunicationService.Type == CommunicationType.WebService && this.m_CommunicationService.UserTypeConnected == CommunicationUserType.Installer;
        }

        /// <summary>
        /// Determines whether this instance can launch save vocal messages command.
        /// </summary>
        /// <returns><c>true</c> if this instance can launch save vocal messages command; otherwise, <c>false</c>.</returns>
        private bool CanLaunchSaveVocalMessagesCommand()
        {
            return IsValidDongleConnection() || IsValidWebServiceConnection(true);
        }

        /// <summary>
        /// Determines whether [is valid user type and alarm system].
        /// </summary>
        /// <returns><c>true</c> if [is valid user type and alarm system]; otherwise, <c>false</c>.</returns>
        private bool IsValidUserTypeAndAlarmSystem()
        {
            // Saving vocal messages needs an installer or administrator and a main firmware at or
            // above its minimum. Plug and transmitter paths also check their own firmware.
            return (this.m_ConnectionService.UserTypeConnected == CommunicationUserType.Installer || this.m_ConnectionService.UserTypeConnected == CommunicationUserType.Administrator) && m_AlarmSystem.FirmwareSoftwareVersion >= FirmwareVersion.MAIN_FIRMWARE_MINIMAL_VERSION_FOR_SAVE_VOCAL_MESSAGES;
        }

        /// <summary>
        /// Determines whether [is valid dongle connection].
        /// </summary>
        /// <returns><c>true</c> if [is valid dongle connection]; otherwise, <c>false</c>.</returns>
        private bool IsValidDongleConnection()
        {
            return IsValidUserTypeAndAlarmSystem() && this.m_ConnectionService.Type == CommunicationType.Dongle;
        }

        /// <summary>
        /// Determines whether [is valid web service connection] according to the parameter.
        /// </summary>
        /// <param name="elementRelayAuthorized">Wether or not the case with an element relay is authorized.</param>
        /// <returns><c>true</c> if [is valid web service connection]; otherwise, <c>false</c>.</returns>
        private bool IsValidWebServiceConnection(bool elementRelayAuthorized)
        {
            bool isWebServiceConnectionWithTransmittor = false;
            bool isWebServiceConnectionWithTransmittorElementRelay = false;
            ITransmittorDeviceBo transmittorDevice = this.m_ConfigurationService.GetConnectedByWebServiceTransmittor();

            if (transmittorDevice != null)
            {
                isWebServiceConnectionWithTransmittor = true;
                // A relay number of zero or less means the transmitter is not reached through an
                // element relay. A relayed transmitter is accepted only when
                // elementRelayAuthorized is true, which the manual command allows and the
                // automatic warning does not.
                isWebServiceConnectionWithTransmittorElementRelay = (m_AlarmSystem.GetConnectedTransmittorRelayNumber(transmittorDevice.DeviceIndex) <= 0) || elementRelayAuthorized;
            }

            // A plug connection counts only when no transmitter is connected by web service, so
            // the two paths exclude each other.
            bool isWebServiceConnectionValid = !isWebServiceConnectionWithTransmittor && IsValidPlugConnection();
            bool isWebServiceConnectionValidWithTransmittor = isWebServiceConnectionWithTransmittor && IsValidTransmittorConnection() && isWebServiceConnectionWithTransmittorElementRelay;

            return isWebServiceConnectionValid || isWebServiceConnectionValidWithTransmittor;
        }

        /// <summary>
        /// Determines whether [is valid plug connection].
        /// </summary>
        /// <returns><c>true</c> if [is valid plug connection]; otherwise, <c>false</c>.</returns>
        private bool IsValidPlugConnection()
        {
            return IsValidUserTypeAndAlarmSystem() && this.m_ConnectionService.Type == CommunicationType.WebService && m_PlugDevice != null && m_PlugDevice.PlugFirmwareSoftwareVersion >= FirmwareVersion.PLUG_FIRMWARE_MINIMAL_VERSION_FOR_SAVE_VOCAL_MESSAGES;
        }

        /// <summary>
        /// Determines whether [is valid transmittor connection].
        /// </summary>
        /// <returns><c>true</c> if [is valid transmittor connection]; otherwise, <c>false</c>.</returns>
        private bool IsValidTransmittorConnection()
        {
            bool isWebServiceConnectionValidWithTransmittor = false;
            ITransmittorDeviceBo transmittorDevice = this.m_ConfigurationService.GetConnectedByWebServiceTransmittor();

            if (transmittorDevice != null)
            {
                isWebServiceConnectionValidWithTransmittor = IsValidUserTypeAndAlarmSystem() && this.m_ConnectionService.Type == CommunicationType.WebService && transmittorDevice.PlugFirmwareSoftwareVersion >= FirmwareVersion.PLUG_FIRMWARE_MINIMAL_VERSION_FOR_SAVE_VOCAL_MESSAGES;
            }

            return isWebServiceConnectionValidWithTransmittor;
        }

        /// <summary>
        /// Called when [apply event].
        /// </summary>
        protected override void OnApplyEvent()
        {
            // m_IsReloading stays set for the whole apply so that EndEdit and the write back to
            // the device do not fire ValueChanged; it must be cleared at the end or later user
            // edits would go unreported.
            m_IsReloading = true;

            // EndEdit runs first so the copy matches the applied name; a later cancel then
            // restores this value rather than the one from before the apply.
            EndEdit();
            if (m_AlarmSystem != null)
            {
                // A null or empty name is stored on the device as string.Empty, so the device
                // never receives null.
                if (string.IsNullOrEmpty(AlarmSystemName))
                {
                    m_AlarmSystem.NameAlarmSystem = string.Empty;
                }
                else
                {
                    m_AlarmSystem.NameAlarmSystem = AlarmSystemName;
                }
            }

            m_IsReloading = false;
        }

        /// <summary>
        /// Called when [cancel event].
        /// </summary>
        protected override void OnCancelEvent()
        {
            // m_IsReloading is set around CancelEdit because restoring the saved name goes through
            // the AlarmSystemName setter, which would otherwise report the restore as a change.
            m_IsReloading = true;

            CancelEdit();

            m_IsReloading = false;
        }

        /// <summary>
        /// Called when [device updated event].
        /// </summary>
        /// <param name="deviceChanged">The device changed.</param>
        protected virtual void OnDeviceUpdatedEvent(Tuple<int, string> deviceChanged)
        {
            // Item1 is compared with the device type as an integer and Item2 with the Inova
            // address. A match marks the panel as edited for later export and import.
            if (m_AlarmSystem != null && (int)m_AlarmSystem.Type == deviceChanged.Item1 && m_AlarmSystem.AddressInova == deviceChanged.Item2)
            {
                m_IsEdited = true;
            }
        }

        /// <summary>
        /// Called when [installation action event].
        /// </summary>
        /// <param name="installationAction">The installation action.</param>
        protected virtual void OnInstallationActionEvent(InstallationAction installationAction)
        {
            if (m_AlarmSystem != null && (installationAction == InstallationAction.New || installationAction == InstallationAction.Open))
            {
                // After a new or opened installation, the edited flag is taken from the device
                // again, discarding the state from earlier update events.
                m_IsEdited = m_AlarmSystem.IsEdited;
            }
        }

        /// <summary>
        /// Called when [culture information changed event].
        /// </summary>
        /// <param name="cultureInfo">The culture information.</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            base.OnCultureInfoChangedEvent(cultureInfo);

            // A culture change refreshes the localized references and designations, and reruns
            // InitializePlug, which also shows the firmware checks again unless already
            // acknowledged. The date and time strings are raised again because they format with
            // the current culture.
            SetAlarmSystemProperties();

            this.InitializePlug(false);
            RaisePropertyChanged(() => ConnectionDate);
            RaisePropertyChanged(() => ConnectionTime);
        }

        /// <summary>
        /// Called when [create typical configuration command].
        /// </summary>
        protected virtual void OnCreateTypicalConfigurationCommand()
        {
            if (m_ImportExportTypicalConfigurationService != null && m_AlarmSystem != null)
            {
                // m_IsEdited is passed so the service knows whether unsaved changes exist.
                m_ImportExportTypicalConfigurationService.CreateTypicalConfiguration(m_AlarmSystem.AddressInova, m_AlarmSystem.Type, m_AlarmSystem.RefCom, m_IsEdited);
            }
        }

        /// <summary>
        /// Called when [import typical configuration command].
        /// </summary>
        protected virtual void OnImportTypicalConfigurationCommand()
        {
            if (m_ImportExportTypicalConfigurationService != null && m_AlarmSystem != null)
            {
                m_ImportExportTypicalConfigurationService.ImportTypicalConfiguration(m_AlarmSystem.AddressInova, m_AlarmSystem.Type, m_AlarmSystem.RefCom, m_IsEdited);
            }
        }

        /// <summary>
        /// Called when [save vocal messages command].
        /// </summary>
        private void OnSaveVocalMessagesCommand()
        {
            if (m_LaunchingImportExportConfigurationService != null)
            {
                m_LaunchingImportExportConfigurationService.LaunchSaveVocalMessagesManual(TypeDevice.AlarmSystem);
            }
        }
        #endregion
    }
}
