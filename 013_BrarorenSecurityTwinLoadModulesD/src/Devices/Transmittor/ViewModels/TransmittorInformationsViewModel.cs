using System;
using System.ComponentModel;
using System.Text;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using System.Windows.Input;
using System.Globalization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.ViewModels
{
    /// <summary>
    /// Transmittor informations ViewModel
    /// </summary>
    public partial class TransmittorInformationsViewModel : CommonDeviceViewModel, IEditableObject, IImportExportConfigurationViewModel
    {
        #region Fields
        /// <summary>
        /// Is module reloading
        /// </summary>
        private bool m_IsReloading;

        /// <summary>
        /// Is device edited
        /// </summary>
        private bool m_IsEdited;

        /// <summary>
        ///  Installation identifier
        /// </summary>
        private Guid m_InstallationId;

        /// <summary>
        /// Device number
        /// </summary>
        private string m_DeviceNumber;

        /// <summary>
        /// Is enabled
        /// </summary>
        private bool m_IsEnabled;

        /// <summary>
        /// Plug visible
        /// </summary>
        private bool m_PlugIsVisible;

        /// <summary>
        /// Commercial reference
        /// </summary>
        private string m_CommercialReference;

        /// <summary>
        /// Commercial reference plug
        /// </summary>
        private string m_CommercialReferencePlug;

        /// <summary>
        /// Commercial designation
        /// </summary>
        private string m_CommercialDesignation;

        /// <summary>
        /// Commercial designation plug
        /// </summary>
        private string m_CommercialDesignationPlug;

        /// <summary>
        /// Subscription token to device updated event
        /// </summary>
        private SubscriptionToken m_DeviceUpdatedToken;

        /// <summary>
        /// Subscription token to installation action event
        /// </summary>
        private SubscriptionToken m_InstallationActionToken;

        /// <summary>
        /// Subscription token to language changed event
        /// </summary>
        private SubscriptionToken m_LanguageChangedToken;

        /// <summary>
        /// Alarm system device
        /// </summary>
        protected IAlarmSystemDeviceBo m_AlarmSystem;

        /// <summary>
        /// Transmittor device
        /// </summary>
        protected ITransmittorDeviceBo m_Transmittor;

        /// <summary>
        /// Serial number
        /// </summary>
        protected string m_SerialNumber;

        /// <summary>
        /// Transmittor name
        /// </summary>
        private string m_TransmittorName;

        /// <summary>
        /// Transmittor name
        /// </summary>
        private string m_TransmittorNameCopy;

        /// <summary>
        /// Relay number
        /// </summary>
        private string m_RelayNumber;

        /// <summary>
        /// Serial number plug
        /// </summary>
        private string m_SerialNumberPlug;

        /// <summary>
        /// ToolTip plug
        /// </summary>
        private string m_ToolTipPlug;

        /// <summary>
        /// Device catalog service
        /// </summary>
        private IDeviceCatalogService m_DeviceCatalogService;

        /// <summary>
        /// Configuration service
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// Camera informations service
        /// </summary>
        private ICameraInformationsService m_CameraInformationsService;

        /// <summary>
        /// Connection service
        /// </summary>
        private IConnectionService m_ConnectionService;

        /// <summary>
        /// Import/Export typical configuration service
        /// </summary>
        private IImportExportTypicalConfigurationService m_ImportExportTypicalConfigurationService;

        /// <summary>
        /// Is ImportConfiguration enabled
        /// </summary>
        private bool m_IsImportConfigurationEnabled;

        /// <summary>
        /// Is ExportConfiguration enabled
        /// </summary>
        private bool m_IsExportConfigurationEnabled;

        /// <summary>
        /// Create typical configuration command
        /// </summary>
        private DelegateCommand m_CreateTypicalConfigurationCommand;

        /// <summary>
        /// Import typical configuration command
        /// </summary>
        private DelegateCommand m_ImportTypicalConfigurationCommand;

        /// <summary>
        /// Firmware software version
        /// </summary>
        private string m_FirmwareSoftwareVersion;

        /// <summary>
        /// Transcap software version
        /// </summary>
        private string m_TranscapSoftwareVersion;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the plug commercial reference
        /// </summary>
        /// <value>
        /// The commercial reference plug.
        /// </value>
        public string ToolTipPlug
        {
            get
            {
                return m_ToolTipPlug;
            }

            set
            {
                if (m_ToolTipPlug != value)
                {
                    m_ToolTipPlug = value;
                    RaisePropertyChanged(() => this.ToolTipPlug);
                }
            }
        }

        /// <summary>
        /// Gets or sets the serial number plug
        /// </summary>
        /// <value>
        /// The serial number plug.
        /// </value>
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
                    RaisePropertyChanged(() => this.SerialNumberPlug);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is enabled; otherwise, <c>false</c>.
        /// </value>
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
                    RaisePropertyChanged(() => this.IsEnabled);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the plug is visible
        /// </summary>
        /// <value>
        /// True if the plug is visible, otherwise false.
        /// </value>
        public bool PlugIsVisible
        {
            get
            {
                return m_PlugIsVisible;
            }

            set
            {
                if (m_PlugIsVisible != value)
                {
                    m_PlugIsVisible = value;
                    RaisePropertyChanged(() => this.PlugIsVisible);
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the transmitter
        /// </summary>
        /// <value>
        /// The name of the transmitter
        /// </value>
        public string TransmittorName
        {
            get
            {
                return m_TransmittorName;
            }

            set
            {
                if (m_TransmittorName != value)
                {
                    // ValueChanged receives the old and the new name before the field changes; it
                    // is not called while m_IsReloading is set, which is the case during apply and
                    // cancel.
                    if (ValueChanged != null && !m_IsReloading)
                    {
                        // Manage value changed notification
                        ValueChanged(this, m_TransmittorName, value);                  
                    }
                    
                    m_TransmittorName = value;
                    RaisePropertyChanged(() => this.TransmittorName);
                }
            }
        }

        /// <summary>
        /// Gets the MaxLength of the transmitter name
        /// </summary>
        /// <value>
        /// The MaxLength of the transmitter name
        /// </value>
        public int NameTransmittorMaxLength
        {
            get
            {
                // Without an alarm system the default device name limit is used.
                if (m_AlarmSystem != null)
                {
                    return m_AlarmSystem.GetNameTransmittorMaxLength();
                }

                return DEVICE_DEFAULT_NAME_MAXLENGTH;
            }
        }

        /// <summary>
        /// Gets the device number
        /// </summary>
        /// <value>
        /// The device number
        /// </value>
        public string DeviceNumber
        {
            get
            {
                return this.m_DeviceNumber;
            }

            private set
            {
                if (m_DeviceNumber != value)
                {
                    this.m_DeviceNumber = value;
                    this.RaisePropertyChanged(() => this.DeviceNumber);
                }
            }
        }

        /// <summary>
        /// Gets the relay number
        /// </summary>
        /// <value>
        /// The relay number
        /// </value>
        public string RelayNumber
        {
            get
            {
                return m_RelayNumber;
            }

            set
            {
                if (m_RelayNumber != value)
                {
                    m_RelayNumber = value;
                    RaisePropertyChanged(() => this.RelayNumber);
                }
            }
        }

        /// <summary>
        /// Gets or sets the serial number of the transmitter
        /// </summary>
        /// <value>
        /// The serial number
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
                    RaisePropertyChanged(() => this.SerialNumber);
                }
            }
        }

        /// <summary>
        /// Gets or sets the commercial reference of the transmitter
        /// </summary>
        /// <value>
        /// The commercial reference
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
                    RaisePropertyChanged(() => this.CommercialReference);
                }
            }
        }

        /// <summary>
        /// Gets or sets the plug commercial reference
        /// </summary>
        /// <value>
        /// The commercial reference plug.
        /// </value>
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
                    RaisePropertyChanged(() => this.CommercialReferencePlug);
                }
            }
        }

        /// <summary>
        /// Gets or sets the commercial designation of the transmitter
        /// </summary>
        /// <value>
        /// The commercial designation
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
                    RaisePropertyChanged(() => this.CommercialDesignation);
                }
            }
        }

        /// <summary>
        /// Gets or sets the plug commercial reference
        /// </summary>
        /// <value>
        /// The commercial designation plug.
        /// </value>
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
                    RaisePropertyChanged(() => this.CommercialDesignationPlug);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value changed delegate
        /// </summary>
        /// <value>
        /// The value changed delegate
        /// </value>
        public ValueChangedDelegate ValueChanged
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether installation import configuration is enabled 
        /// </summary>
        /// <value>
        /// True if installation import configuration is enabled, otherwise return false. 
        /// </value>
        public bool IsImportConfigurationEnabled
        {
            get
            {
                return m_IsImportConfigurationEnabled;
            }

            private set
            {
                if (m_IsImportConfigurationEnabled != value)
                {
                    m_IsImportConfigurationEnabled = value;
                    RaisePropertyChanged(() => this.IsImportConfigurationEnabled);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether installation export configuration is enabled 
        /// </summary>
        /// <value>
        /// True if installation export configuration is enabled, otherwise return false. 
        /// </value>
        public bool IsExportConfigurationEnabled
        {
            get
            {
                return m_IsExportConfigurationEnabled;
            }

            private set
            {
                if (m_IsExportConfigurationEnabled != value)
                {
                    m_IsExportConfigurationEnabled = value;
                    RaisePropertyChanged(() => this.IsExportConfigurationEnabled);
                }
            }
        }

        /// <summary>
        /// Gets create typical configuration command
        /// </summary>
        /// <value>
        /// Create typical configuration command
        /// </value>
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
        /// Gets import typical configuration command
        /// </summary>
        /// <value>
        /// Import typical configuration command
        /// </value>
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
        /// Gets or sets firmware software version
        /// </summary>
        public string FirmwareSoftwareVersion
        {
            get
            {
                return m_FirmwareSoftwareVersion;
            }

            set
            {
                if (value != m_FirmwareSoftwareVersion)
                {
                    m_FirmwareSoftwareVersion = value;
                    RaisePropertyChanged(() => FirmwareSoftwareVersion);
                }
            }
        }

        /// <summary>
        /// Gets or sets transcap software version
        /// </summary>
        public string TranscapSoftwareVersion
        {
            get
            {
                return m_TranscapSoftwareVersion;
            }

            set
            {
                if (value != m_TranscapSoftwareVersion)
                {
                    m_TranscapSoftwareVersion = value;
                    RaisePropertyChanged(() => TranscapSoftwareVersion);
                }
            }
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Initializes a new instance of the <see cref="TransmittorInformationsViewModel" /> class.
        /// </summary>
        /// <param name="deviceCatalogService">The device catalog service.</param>
        /// <param name="configurationService">Configuration service</param>
        /// <param name="connectionService">Connection service</param>
        /// <param name="importExportTypicalConfigurationService">Import/Export typical configuration service</param>
        /// <param name="cameraInformationsService">Camera informations service</param>
        public TransmittorInformationsViewModel(
            IDeviceCatalogService deviceCatalogService,
            IConfigurationService configurationService,
            IConnectionService connectionService,
            IImportExportTypicalConfigurationService importExportTypicalConfigurationService,
            ICameraInformationsService cameraInformationsService)
        {
            // Each dependency is checked before it is stored, so a missing one stops construction
            // with an exception after being logged.
            if (deviceCatalogService == null)
            {
                string log = this.GetType().Name + " - Constructor 'TransmittorInformationsViewModel' - The parameter 'deviceCatalogService' is null.";
                Logger.Log(log, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                throw new ArgumentNullException("deviceCatalogService", "The parameter 'deviceCatalogService' is null");
            }

            this.m_DeviceCatalogService = deviceCatalogService;

            if (configurationService == null)
            {
                string log = this.GetType().Name + " - Constructor 'TransmittorInformationsViewModel' - The parameter 'configurationService' is null.";
                Logger.Log(log, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            m_ConfigurationService = configurationService;

            if (connectionService == null)
            {
                string log = this.GetType().Name + " - Constructor - The parameter 'connectionService' is null.";
                Logger.Log(log, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("connectionService", "The parameter 'connectionService' is null");
            }

            m_ConnectionService = connectionService;
            
            if (importExportTypicalConfigurationService == null)
            {
                string log = this.GetType().Name + " - Constructor - The parameter 'importExportTypicalConfigurationService' is null.";
                Logger.Log(log, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("importExportTypicalConfigurationService", "The parameter 'importExportTypicalConfigurationService' is null");
            }

            m_ImportExportTypicalConfigurationService = importExportTypicalConfigurationService;

            if (cameraInformationsService == null)
            {
                string log = this.GetType().Name + " - Constructor - The parameter 'cameraInformationsService' is null.";
                Logger.Log(log, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("cameraInformationsService", "The parameter 'cameraInformationsService' is null");
            }

            m_CameraInformationsService = cameraInformationsService;
            // Any current alarm system that is not an IAlarmSystemDeviceBo leaves m_AlarmSystem
            // null, and Initialize then fills none of the device properties.
            m_AlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

            // Subscription to events
            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
            // Subscribed before Initialize runs, so these handlers can be called while
            // m_Transmittor is still null.
            m_DeviceUpdatedToken = EventAggregator.GetEvent<DeviceUpdatedEvent>().Subscribe(OnDeviceUpdatedEvent);
            m_InstallationActionToken = EventAggregator.GetEvent<InstallationActionEvent>().Subscribe(OnInstallationActionEvent);
        }

        /// <summary>
        /// Initializes the transmittor informations view model
        /// </summary>
        /// <param name="transmittor">The transmittor device</param>
        /// <param name="installationId">The installation identifier</param>
        /// <param name="isPrinting">True if the view model is used for printing</param>
        public void Initialize(ITransmittorDeviceBo transmittor, Guid installationId, bool isPrinting)
        {
            m_Transmittor = transmittor;
            m_InstallationId = installationId;

            // If the transmitter or the alarm system is missing, none of the displayed properties
            // are filled, but the connection mode and the edit copy are still set.
            if (m_Transmittor != null && m_AlarmSystem != null)
            {
                // The plug fields are shown for every transmitter type except
                // TransmittorDevice000Bo; the import and export rules below also use this test.
                PlugIsVisible = !(m_Transmittor is TransmittorDevice000Bo);
                // SetTransmittorProperties reads PlugIsVisible, so PlugIsVisible has to be set
                // first.
                SetTransmittorProperties(isPrinting);
            }
 
            // Set current connection mode
            SetConnectionMode();

            // Save datas to restore original data
            BeginEdit();
        }

        /// <summary>
        /// Initializes the connection mode
        /// </summary>
        private void SetConnectionMode()
        {
            // Editing is enabled only in connected mode and only for a transmitter that is present
            // and loaded.
            IsEnabled = this.CheckIfIsConnectedMode() 
                && this.m_Transmittor != null 
                && this.m_Transmittor.Loaded;
        }

        /// <summary>
        /// Loads, once per configuration, the device carrying the video user parameters of the
        /// installation, then updates the cameras' state from the transmission module. The load
        /// runs only for an installer connected through the web service; offline the cameras are
        /// updated at once, and any other connected session does nothing.
        /// </summary>
        /// <param name="isPrinting">True if the view model is used for printing</param>
        private void LoadInstallationDeviceWithUserParametersVideo(bool isPrinting)
        {
            if (!m_ConfigurationService.IsInstallationDeviceWithUserParametersVideoLoaded)
            {
                if (CheckIfIsConnectedMode() &&
                    m_CommunicationService.Type == CommunicationType.WebService &&
                    m_CommunicationService.UserTypeConnected == CommunicationUserType.Installer)
                {
                    m_ConfigurationService.LoadInstallationDeviceWithUserParametersVideoAsync(
                        m_InstallationId,
                        () => m_CameraInformationsService.UpdateCamerasStatusWithTransmissionModule());
                }
                else if (!CheckIfIsConnectedMode())
                {
                    m_CameraInformationsService.UpdateCamerasStatusWithTransmissionModule();
                }
            }
        }

        /// <summary>
        /// Sets the transmittor properties
        /// </summary>
        /// <param name="isPrinting">True if the view model is used for printing</param>
        private void SetTransmittorProperties(bool isPrinting)
        {                        
            if (m_Transmittor != null && m_AlarmSystem != null)
            {
                LoadInstallationDeviceWithUserParametersVideo(isPrinting);

                // Device name
                TransmittorName = m_AlarmSystem.GetNameTransmittor(m_Transmittor.DeviceIndex);

                // Serial number
                SerialNumber = m_Transmittor.SerialNumber;

                // Device number
                DeviceNumber = m_Transmittor.DeviceNumber.ToString(CultureInfo.InvariantCulture);

                // Commercial reference
                if (!string.IsNullOrEmpty(m_Transmittor.CommercialReference))
                {
                    CommercialReference = m_Transmittor.CommercialReference;
                }
                else
                {
                    // An empty reference from the device is shown as the localized version-problem
                    // message, not as an empty field.
                    CommercialReference = LocalizationStrings.ErrorProblemVersion;
                }

                // Commercial designation
                SetCommercialDesignationLanguageValue();

                // Relay number
                SetRelayNumberValue();

                if (PlugIsVisible)
                {
                    var strBuilder = new StringBuilder();
                    SerialNumberPlug = m_Transmittor.SerialNumberPlug;

                    // Plug catalog data is looked up only when the device has no plug reference
                    // yet; the result is written to the device so later refreshes skip the lookup.
                    if (string.IsNullOrEmpty(m_Transmittor.CommercialReferencePlug))
                    {
                        LoadRefComPlug(m_Transmittor);
                    }

                    if (!string.IsNullOrEmpty(m_Transmittor.CommercialReferencePlug))
                    {
                        CommercialReferencePlug = m_Transmittor.CommercialReferencePlug;
                        strBuilder.AppendLine(LocalizationStrings.CommercialReference + " : " + m_Transmittor.CommercialReferencePlug);
                    }
                    else
                    {
                        CommercialReferencePlug = LocalizationStrings.ErrorProblemVersion;
                        strBuilder.AppendLine(LocalizationStrings.CommercialReference + " : " + LocalizationStrings.ErrorProblemVersion);
                    }

                    CultureInfo ci = LocalizationService.CurrentCulture;
                    // Designations are keyed by culture name, for example "fr-FR"; when the
                    // current culture has no entry, the error text is shown instead.
                    if (ci != null && m_Transmittor.CommercialDesignationsPlug.ContainsKey(ci.Name))
                    {
                        CommercialDesignationPlug = m_Transmittor.CommercialDesignationsPlug[ci.Name];
                        strBuilder.Append(LocalizationStrings.Description + " : " + m_Transmittor.CommercialDesignationsPlug[ci.Name]);
                    }
                    else
                    {
                        CommercialDesignationPlug = LocalizationStrings.ErrorProblemVersion;
                        strBuilder.Append(LocalizationStrings.Description + " : " + LocalizationStrings.ErrorProblemVersion);
                    }

                    // The tooltip has two lines: the reference line ends with a line break and the
                    // description line has none.
                    ToolTipPlug = strBuilder.ToString();
                }

                // Both versions are reloaded on every call, including after a culture change.
                FirmwareSoftwareVersion = m_Transmittor.FirmwareSoftwareVersion.ToString();
                TranscapSoftwareVersion = m_Transmittor.NewTranscapSoftwareVersion.ToString();
                
                // Export is allowed when offline, or when connected as Installer or FullRight; it
                // is never allowed for TransmittorDevice000Bo.
                IsExportConfigurationEnabled = ((m_ConnectionService.Type != CommunicationType.None
                                                && (m_ConnectionService.UserTypeConnected == CommunicationUserType.Installer || m_ConnectionService.UserTypeConnected == CommunicationUserType.Administrator)) || m_ConnectionService.Type == CommunicationType.None)
                                                && !(m_Transmittor is TransmittorDevice000Bo);

                // Import is stricter than export: it needs Installer or FullRight rights, an
                // online or simulated connection, and a loaded device, and it is never allowed for
                // TransmittorDevice000Bo.
                IsImportConfigurationEnabled = (m_ConnectionService.UserTypeConnected == CommunicationUserType.Installer || m_ConnectionService.UserTypeConnected == CommunicationUserType.Administrator)
                                                && (m_ConnectionService.Type == CommunicationType.None || m_ConnectionService.Type == CommunicationType.WebService)
                                                && m_Transmittor.Loaded 
                                                && !(m_Transmittor is TransmittorDevice000Bo);
            }
        }

        /// <summary>
        /// Loads ref com plug from Refid
        /// </summary>
        /// <param name="device">The transmittor device.</param>
        private void LoadRefComPlug(ITransmittorDeviceBo device)
        {
            // Load data for RefCom
            ProductXmlBo productXml = m_DeviceCatalogService.GetProduct(device.CodedReferencePlug);

            if (productXml != null)
            {
                device.CommercialReferencePlug = productXml.RefCom;
                // The keys are set rather than added. This path runs only while
                // CommercialReferencePlug is empty, so if the product has an empty RefCom, a
                // second call sets the same keys again.
                device.CommercialDesignationsPlug["de-DE"] = productXml.NameDe;
                device.CommercialDesignationsPlug["es-ES"] = productXml.NameEs;
                device.CommercialDesignationsPlug["fr-FR"] = productXml.NameFr;
                device.CommercialDesignationsPlug["it-IT"] = productXml.NameIt;
                device.CommercialDesignationsPlug["nl-NL"] = productXml.NameNl;
                // The English name is stored under "en-US", so a culture named en-GB finds no
                // designation.
                device.CommercialDesignationsPlug["en-US"] = productXml.NameGb;
            }
        }

        /// <summary>
        /// Sets the commercial designation language value
        /// </summary>
        private void SetCommercialDesignationLanguageValue()
        {
            // Get language culture info
            CultureInfo ci = LocalizationService.CurrentCulture;
            if (ci != null && m_Transmittor.CommercialDesignations.ContainsKey(ci.Name))
            {
                CommercialDesignation = m_Transmittor.CommercialDesignations[ci.Name];
            }
            else
            {
                CommercialDesignation = LocalizationStrings.ErrorProblemVersion;
            }
        }

        /// <summary>
        /// Sets the relay number value for the transmittor
        /// </summary>
        private void SetRelayNumberValue()
        {
            int relayNumber = m_AlarmSystem.GetConnectedTransmittorRelayNumber(m_Transmittor.DeviceIndex);

            // Zero or a negative value means no connected relay and is shown as the localized
            // "None" text.
            if (relayNumber > 0)
            {
                // Always same format (DIN or new)
                RelayNumber = relayNumber.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                RelayNumber = LocalizationStrings.None;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public override void Cleanup()
        {
            // Subscriptions are released so the event aggregator stops delivering events to this
            // view model after cleanup.
            base.Cleanup();

            // Unsubscription to events
            if (this.m_LanguageChangedToken != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(this.m_LanguageChangedToken);
            }

            if (this.m_DeviceUpdatedToken != null)
            {
                EventAggregator.GetEvent<DeviceUpdatedEvent>().Unsubscribe(this.m_DeviceUpdatedToken);
            }

            if (m_InstallationActionToken != null)
            {
                EventAggregator.GetEvent<InstallationActionEvent>().Unsubscribe(m_InstallationActionToken);
            }
        }
        #endregion

        #region IEditableObject Methods
        /// <summary>
        /// Method to save original datas
        /// </summary>
        public void BeginEdit()
        {
            // The copy holds the last accepted name; CancelEdit restores it and EndEdit moves it
            // forward to the current name.
            m_TransmittorNameCopy = m_TransmittorName;
        }

        /// <summary>
        /// Method to restore original datas
        /// </summary>
        public void CancelEdit()
        {
            TransmittorName = m_TransmittorNameCopy;
        }

        /// <summary>
        /// Method to update datas
        /// </summary>
        public void EndEdit()
        {
            m_TransmittorNameCopy = m_TransmittorName;
        }
        #endregion

        #region IApplicationView Methods
        /// <summary>
        /// Method called when IApplyCancel.Apply() method is called
        /// </summary>
        protected override void OnApplyEvent()
        {
            // While the flag is set the TransmittorName setter does not call ValueChanged, so
            // applying the name is not reported as a user change.
            m_IsReloading = true;
            this.EndEdit();

            if (m_Transmittor != null)
            {
                if (string.IsNullOrEmpty(this.TransmittorName))
                {
                    // A null name is stored as an empty string, so the alarm system never receives
                    // null.
                    m_AlarmSystem.SetNameTransmittor(m_Transmittor.DeviceIndex, string.Empty);
                }
                else
                {
                    m_AlarmSystem.SetNameTransmittor(m_Transmittor.DeviceIndex, this.TransmittorName);
                }
            }

            m_IsReloading = false;
        }

        /// <summary>
        /// Method called when IApplyCancel.Cancel() method is called
        /// </summary>
        protected override void OnCancelEvent()
        {
            // The flag keeps ValueChanged from firing while CancelEdit puts back the saved name.
            m_IsReloading = true;

            this.CancelEdit();

            m_IsReloading = false;
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Called when a device updated event is raised
        /// </summary>
        /// <param name="deviceChanged">The device changed</param>
        private void OnDeviceUpdatedEvent(Tuple<int, string> deviceChanged)
        {
            // Ignored while no transmitter is set, as this handler is subscribed in the constructor,
            // before Initialize. A device matches only when both its type, compared as an int, and
            // its AddressInova equal the event tuple.
            if (m_Transmittor != null && (int)m_Transmittor.Type == deviceChanged.Item1
                    && m_Transmittor.AddressInova == deviceChanged.Item2)
            {
                m_IsEdited = true;
            }
        }

        /// <summary>
        /// Called when installation action event is raised
        /// </summary>
        /// <param name="installationAction">Instalation action</param>
        private void OnInstallationActionEvent(InstallationAction installationAction)
        {
            if (m_Transmittor != null && (installationAction == InstallationAction.ImportInstallation || installationAction == InstallationAction.ImportInstallationLocked))
            {
                // Only the two import actions are handled here: after an import the edited flag is
                // taken from the device itself instead of accumulating from device updated events,
                // so it can also go back to false.
                this.m_IsEdited = this.m_Transmittor.IsEdited;
            }
        }

        /// <summary>
        /// Called when culture info changed event is raised
        /// </summary>
        /// <param name="cultureInfo">Culture info</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            base.OnCultureInfoChangedEvent(cultureInfo);

            // A culture change reloads every displayed property, so designations and fallback
            // texts follow the new language. This calls the TransmittorName setter while
            // m_IsReloading is false, but the name only changes if the alarm system returns a
            // different value.
            SetTransmittorProperties(false);
        }

        /// <summary>
        /// Called when create typical configuration command is called
        /// </summary>
        private void OnCreateTypicalConfigurationCommand()
        {
            if (m_ImportExportTypicalConfigurationService != null && m_AlarmSystem != null && m_Transmittor != null)
            {
                // The Inova identifier bytes are sent as uppercase hex without separators, for
                // example bytes 0x0A, 0x1B, 0x2C give "0A-1B-2C" from BitConverter and then
                // "0A1B2C".
                m_ImportExportTypicalConfigurationService.CreateTypicalConfigurationTransmittor(
                       BitConverter.ToString(m_AlarmSystem.GetConnectedTransmittorInovaId(m_Transmittor.DeviceIndex)).Replace("-", string.Empty),
                       m_Transmittor.Type,
                       m_Transmittor.RefCom,
                       m_Transmittor.CommercialReferencePlug,
                       m_IsEdited);
            }
        }

        /// <summary>
        /// Called when import typical configuration command is called
        /// </summary>
        private void OnImportTypicalConfigurationCommand()
        {
            if (m_ImportExportTypicalConfigurationService != null && m_AlarmSystem != null && m_Transmittor != null)
            {
                // Uses the same identifier, type, references and edited flag as the export
                // command, so both operations describe the transmitter in the same way.
                m_ImportExportTypicalConfigurationService.ImportTypicalConfigurationTransmittor(
                    BitConverter.ToString(m_AlarmSystem.GetConnectedTransmittorInovaId(m_Transmittor.DeviceIndex)).Replace("-", string.Empty),
                    m_Transmittor.Type,
                    m_Transmittor.RefCom,
                    m_Transmittor.CommercialReferencePlug,
                    m_IsEdited);
            }
        }
        #endregion
    }
}
