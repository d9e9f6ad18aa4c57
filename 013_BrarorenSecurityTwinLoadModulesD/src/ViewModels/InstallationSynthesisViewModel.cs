/*
 * Shows a summary of one installation. Navigation supplies an installation id. The view model then
 * loads the installation name and client details, reads the connection flags, and fills four
 * observable lists with summary items for the alarm system, its plug, its input card, remote
 * commands, detectors and transmitters. The constructor receives the services and subscribes to
 * culture, rename and system-mode notifications; Cleanup removes those subscriptions. Each refresh
 * clears the four lists in place and calls InitializeDevices, which reads the configuration
 * service's current alarm system again. Commands rename the installation, open the client page,
 * open the report options, export the warranty file, and switch the alarm system between
 * installation and test mode after the user confirms.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Data;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Command;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Core.Services.System;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
    /// <summary>
    /// Fin projet
    /// </summary>
    public class InstallationSynthesisViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// RefCode for the command OK (system state)
        /// </summary>
        private const string COMMAND_OK = "CMD_OK";

        /// <summary>
        /// Services de configuration
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// The installation id
        /// </summary>
        private Guid m_InstallationId;

        /// <summary>
        /// The installation data service
        /// </summary>
        private IInstallationService m_InstallationService;

        /// <summary>
        /// The property <see cref="InstallationName"/> value
        /// </summary>
        private string m_InstallationName;

        /// <summary>
        /// The property <see cref="SystemState"/> value
        /// </summary>
        private string m_SystemState;

        /// <summary>
        /// The installation rename command
        /// </summary>
        private DelegateCommand m_InstallationRenameCommand;

        /// <summary>
        /// Service de connexion
        /// </summary>
        private IConnectionService m_ConnectionService;

        /// <summary>
        /// Indicateur de connexion à l'installation
        /// </summary>
        private bool m_IsConnectedToInstallation;

        /// <summary>
        /// Indicateur de connexion à la clef dongle
        /// </summary>
        private bool m_IsDongleConnection;

        /// <summary>
        /// Indicateur de connexion aux services webs
        /// </summary>
        private bool m_IsWebServiceConnection;

        /// <summary>
        /// The property <see cref="IsAlarmSystemValidDevice"/> value
        /// </summary>
        private bool m_IsAlarmSystemValidDevice;

        /// <summary>
        /// Le service de catalogue du produit
        /// </summary>
        private IDeviceCatalogService m_DeviceCatalogService;

        /// <summary>
        /// The system service.
        /// </summary>
        private ISystemService m_SystemService;

        /// <summary>
        /// system command service
        /// </summary>
        private ISystemCommandService m_SystemCommandService;

        /// <summary>
        /// The reference to the CultureInfoChanged event
        /// </summary>
        private SubscriptionToken m_CultureInfoChangedEvent;

        /// <summary>
        /// Le service de communication
        /// </summary>
        private ICommunicationService m_CommunicationService;

        /// <summary>
        /// Indicateur de mode connecté
        /// </summary>
        private bool m_IsConnectedMode;

        /// <summary>
        /// The property <see cref="IsSystemStateInstallation"/> value
        /// </summary>
        private bool m_IsSystemStateInstallation;

        /// <summary>
        /// The property <see cref="IsSystemStateTest"/> value
        /// </summary>
        private bool m_IsSystemStateTest;

        /// <summary>
        /// The property <see cref="AlarmSystemStatus"/> value
        /// </summary>
        private GenericAlarmSystemSynthesisStatus m_AlarmSystemStatus;

        /// <summary>
        /// The current installation
        /// </summary>
        private InstallationBo m_Installation;

        /// <summary>
        /// The reference to the InstallationRenamed event
        /// </summary>
        private SubscriptionToken m_InstallationRenamedEvent;

        /// <summary>
        /// The installation client service
        /// </summary>
        private IInstallationClientService m_InstallationClientService;

        /// <summary>
        /// Service d'export du fichier pour garantie en ligne
        /// </summary>
        private IExportOnlineWarrantyService m_ExportOnlineWarrantyService;

        /// <summary>
        /// The client of the installation
        /// </summary>
        private ClientBo m_Client;

        /// <summary>
        /// The property <see cref="HasClient"/> value
        /// </summary>
        private bool m_HasClient;

        /// <summary>
        /// The property <see cref="ClientName"/> value
        /// </summary>
        private string m_ClientName;

        /// <summary>
        /// The property <see cref="ClientAddress"/> value
        /// </summary>
        private string m_ClientAddress;

        /// <summary>
        /// The property <see cref="ClientPhone"/> value
        /// </summary>
        private string m_ClientPhone;

        /// <summary>
        /// The commande to use client from Installation
        /// </summary>
        private DelegateCommand m_ClientFromInstallationCommand;

        /// <summary>
        /// SystemState installation switching command.
        /// </summary>
        private DelegateCommand m_SystemStateInstallationSwitchingCommand;

        /// <summary>
        /// SystemState test switching command.
        /// </summary>
        private DelegateCommand m_SystemStateTestSwitchingCommand;

        /// <summary>
        /// The installation report command
        /// </summary>
        private DelegateCommand m_InstallationReportCommand;

        /// <summary>
        /// The commande to used online warranty
        /// </summary>
        private DelegateCommand m_OnlineWarrantyCommand;

        /// <summary>
        /// The city of client
        /// </summary>
        private string m_ClientCity;

        /// <summary>
        /// The postal code of client
        /// </summary>
        private string m_PostalCode;

        #region Properties

        /// <summary>
        /// Gets or Sets the AlarmSystemDevices to display
        /// </summary>
        public IList<GenericAlarmSystemSynthesisItem> AlarmSystemDevices { get; set; }

        /// <summary>
        /// Gets or sets the CommandDevices to display
        /// </summary>
        public IList<CommandSynthesisItem> CommandDevices { get; set; }

        /// <summary>
        /// Gets or sets the DetectorDevices to display
        /// </summary>
        public IList<DetectorSynthesisItem> DetectorDevices { get; set; }

        /// <summary>
        /// Gets or sets the TransmittorDevices to display
        /// </summary>
        public IList<TransmittorSynthesisItem> TransmittorDevices { get; set; }

        /// <summary>
        /// Name of the current installation
        /// </summary>
        public string InstallationName
        {
            // Returns the name that UpdateInstallationName copied from the stored installation
            // record. It stays null until navigation supplies an installation id and that record
            // has been read.
            get { return m_InstallationName; }
            set
            {
                // The string comparison is ordinal. Assigning the same name again raises no
                // PropertyChanged, so a rename event that reloads an unchanged name does not
                // refresh the bindings.
                if (value != m_InstallationName)
                {
                    m_InstallationName = value;
                    RaisePropertyChanged(() => InstallationName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the system state
        /// </summary>
        public string SystemState
        {
            get
            {
                return m_SystemState;
            }
            set
            {
                // SystemState is assigned every time InitializeSystemState runs, and that happens
                // on each rebuild of the device lists. The early return keeps an unchanged state
                // text from raising a notification each time.
                if (m_SystemState == value)
                {
                    return;
                }

                m_SystemState = value;
                RaisePropertyChanged(() => SystemState);
            }
        }
        
        /// <summary>
        /// Gets the installation rename command
        /// </summary>
        public ICommand InstallationRenameCommand
        {
            get
            {
                // The command is created on first read and then cached, so every binding gets the
                // same instance. Its CanExecute delegate has no condition, so the rename action is
                // never disabled.
                if (m_InstallationRenameCommand == null)
                {
                    m_InstallationRenameCommand = new DelegateCommand(OnInstallationRename, CanInstallationRename);
                }

                return m_InstallationRenameCommand;
            }
        }

        /// <summary>
        /// Indique si l'utilisateur est connecté à une installation
        /// </summary>
        public bool IsConnectedToInstallation
        {
            get { return m_IsConnectedToInstallation; }
            set
            {
                // The value is recomputed from the connection service on every Connected and
                // Disconnecting notification. Comparing first means only a real change is
                // announced to the view.
                if (!value.Equals(m_IsConnectedToInstallation))
                {
                    m_IsConnectedToInstallation = value;
                    RaisePropertyChanged(() => IsConnectedToInstallation);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether current connection is web service connection.
        /// </summary>
        public bool IsWebServiceConnection
        {
            get { return m_IsWebServiceConnection; }
            set
            {
                // True only while the connection state is Connected or Disconnecting and the
                // connection type is WebService, as CheckIfWebServiceConnection works it out.
                if (!value.Equals(m_IsWebServiceConnection))
                {
                    m_IsWebServiceConnection = value;
                    RaisePropertyChanged(() => IsWebServiceConnection);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether current connection is dongle connection.
        /// </summary>
        public bool IsDongleConnection
        {
            get { return m_IsDongleConnection; }
            set
            {
                // InitializeSystemState reads this flag and forces both system-state flags to
                // false while it is true. It must therefore be refreshed before the device lists
                // are built, and Initialize does this in that order.
                if (!value.Equals(m_IsDongleConnection))
                {
                    m_IsDongleConnection = value;
                    RaisePropertyChanged(() => IsDongleConnection);
                }
            }
        }

        /// <summary>
        /// Indique s'il est en mode connecté
        /// </summary>
        public bool IsConnectedMode
        {
            get { return m_IsConnectedMode; }
            set
            {
                // InitializeDevices sets this before any item is built, and each summary item gets
                // a copy of it. When it is false, the command, detector and transmitter loops call
                // ConsultDevice for each device they list.
                if (!value.Equals(m_IsConnectedMode))
                {
                    m_IsConnectedMode = value;
                    RaisePropertyChanged(() => IsConnectedMode);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether system mode of alarm system is installation or not.
        /// </summary>
        public bool IsSystemStateInstallation
        {
            get
            {
                return m_IsSystemStateInstallation;
            }

            set
            {
                // True only for an installer user on a connection that is not a dongle, with an
                // alarm system that reports Installation mode. InitializeSystemState recomputes it
                // on each rebuild.
                if (!value.Equals(m_IsSystemStateInstallation))
                {
                    m_IsSystemStateInstallation = value;
                    RaisePropertyChanged(() => IsSystemStateInstallation);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether system mode of alarm system is test or not.
        /// </summary>
        public bool IsSystemStateTest
        {
            get
            {
                return m_IsSystemStateTest;
            }

            set
            {
                // Follows the same rule as IsSystemStateInstallation, but for Test mode. Both
                // flags compare the same single SystemMode value against different modes, so at
                // most one of them can be true at a time.
                if (!value.Equals(m_IsSystemStateTest))
                {
                    m_IsSystemStateTest = value;
                    RaisePropertyChanged(() => IsSystemStateTest);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the installation contain an alarm system valid device.
        /// </summary>
        public bool IsAlarmSystemValidDevice
        {
            get { return m_IsAlarmSystemValidDevice; }

            set
            {
                // True whenever the configuration service's current device is an
                // IAlarmSystemDeviceBo. When it is false, InitializeDevices builds no items, and
                // after a rebuild all four lists are left empty.
                if (!value.Equals(m_IsAlarmSystemValidDevice))
                {
                    m_IsAlarmSystemValidDevice = value;
                    RaisePropertyChanged(() => IsAlarmSystemValidDevice);
                }
            }
        }

        /// <summary>
        /// Gets or sets the alarm system status
        /// </summary>
        public GenericAlarmSystemSynthesisStatus AlarmSystemStatus
        {
            get
            {
                return m_AlarmSystemStatus;
            }
            set
            {
                // The static object.Equals accepts null on either side. The first assignment in
                // Initialize, made over a null field, therefore always counts as a change and is
                // announced.
                if (!Equals(value, m_AlarmSystemStatus))
                {
                    m_AlarmSystemStatus = value;
                    RaisePropertyChanged(() => AlarmSystemStatus);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the installation has a client.
        /// </summary>
        public bool HasClient
        {
            get
            {
                return m_HasClient;
            }

            set
            {
                // Only UpdateClientData writes this flag, and only with true when a client record
                // is found. When no client is found, the value is left as it was.
                if (!value.Equals(m_HasClient))
                {
                    m_HasClient = value;
                    RaisePropertyChanged(() => HasClient);
                }
            }
        }

        /// <summary>
        /// Gets or sets the CorporateName (Name) of the Client.
        /// </summary>
        public string ClientName
        {
            get
            {
                return m_ClientName;
            }

            set
            {
                // A change-guarded setter. UpdateClientData is the only code in this class that
                // writes it, building the text from the client's first and last names.
                if (value != m_ClientName)
                {
                    m_ClientName = value;
                    RaisePropertyChanged(() => ClientName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Client Address.
        /// </summary>
        public string ClientAddress
        {
            get
            {
                return m_ClientAddress;
            }

            set
            {
                // UpdateClientData copies the address straight from the client record. It is left
                // untouched when the installation has no linked client.
                if (value != m_ClientAddress)
                {
                    m_ClientAddress = value;
                    RaisePropertyChanged(() => ClientAddress);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Phone number of the Client.
        /// </summary>
        public string ClientPhone
        {
            get
            {
                return m_ClientPhone;
            }

            set
            {
                // UpdateClientData copies the phone number unchanged from the client record, in
                // the same step that fills the address and name.
                if (value != m_ClientPhone)
                {
                    m_ClientPhone = value;
                    RaisePropertyChanged(() => ClientPhone);
                }
            }
        }

        /// <summary>
        /// Gets or sets the city of the Client, followed by the postal code when known.
        /// </summary>
        public string ClientCity
        {
            get
            {
                // The displayed text is built on each read from the city field and the postal code
                // field; the postal code has no property of its own. With city "Town" and postal
                // code "12345" the result is "Town - 12345". An empty city gives the postal code
                // alone, and an empty postal code gives the city alone.
                if (string.IsNullOrEmpty(m_ClientCity))
                {
                    // When both values are empty, this returns the postal code field as it is,
                    // which may be null or an empty string.
                    return m_PostalCode;
                }

                if (string.IsNullOrEmpty(m_PostalCode))
                {
                    return m_ClientCity;
                }

                return m_ClientCity + " - " + m_PostalCode;
            }

            set
            {
                // The setter compares against the raw city field, not the combined text from the
                // getter, and stores only the city. UpdateClientData writes the postal code field
                // just before calling this setter, so the notification raised here leads bindings
                // to read the combined text with the new postal code.
                if (value != m_ClientCity)
                {
                    m_ClientCity = value;
                    RaisePropertyChanged(() => ClientCity);
                }
            }
        }

        /// <summary>
        /// Gets the command to use client from Installation
        /// </summary>
        public ICommand ClientFromInstallationCommand
        {
            get
            {
                // No CanExecute delegate is given, so the command is always enabled.
                // OnClientFromInstallation picks the target page from whether a client was loaded.
                if (m_ClientFromInstallationCommand == null)
                {
                    m_ClientFromInstallationCommand = new DelegateCommand(OnClientFromInstallation);
                }

                return m_ClientFromInstallationCommand;
            }
        }

        /// <summary>
        /// Gets the system state installation switching command.
        /// </summary>
        public ICommand SystemStateInstallationSwitchingCommand
        {
            get
            {
                // The command is always enabled. Its handler does nothing unless the alarm system
                // is currently in Test mode.
                if (m_SystemStateInstallationSwitchingCommand == null)
                {
                    m_SystemStateInstallationSwitchingCommand = new DelegateCommand(
                        OnSystemStateInstallationSwitchingCommand);
                }

                return m_SystemStateInstallationSwitchingCommand;
            }
        }

        /// <summary>
        /// Gets the system state test switching command.
        /// </summary>
        public ICommand SystemStateTestSwitchingCommand
        {
            get
            {
                // The command is always enabled. Its handler only acts when the alarm system is
                // currently in Installation mode.
                if (m_SystemStateTestSwitchingCommand == null)
                {
                    m_SystemStateTestSwitchingCommand = new DelegateCommand(OnSystemStateTestSwitchingCommand);
                }

                return m_SystemStateTestSwitchingCommand;
            }
        }

        /// <summary>
        /// Gets the installation report command
        /// </summary>
        public ICommand InstallationReportCommand
        {
            get
            {
                // Created on first read and cached. Its handler opens the report options dialog
                // only when a dialog service is available.
                if (m_InstallationReportCommand == null)
                {
                    m_InstallationReportCommand = new DelegateCommand(OnInstallationReportCommand);
                }

                return m_InstallationReportCommand;
            }
        }
        /// <summary>
        /// Gets the command to used online warranty
        /// </summary>
        public ICommand OnlineWarrantyCommand
        {
            get
            {
                // Created on first read and cached. Executing it hands the whole export to the
                // export service, and this class checks nothing before the call.
                if (m_OnlineWarrantyCommand == null)
                {
                    m_OnlineWarrantyCommand = new DelegateCommand(OnOnlineWarrantyCommand);
                }

                return m_OnlineWarrantyCommand;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationSynthesisViewModel"/> class.
        /// </summary>
        /// <param name="installationService">Service d'installation</param>
        /// <param name="configurationService">Service de configuration</param>
        /// <param name="connectionService">The connection service.</param>
        /// <param name="deviceCatalogService">The device catalog service.</param>
        /// <param name="communicationService">The communication service.</param>
        /// <param name="installationClientService">the installation to client service</param>
        /// <param name="systemService">The system service.</param>
        /// <param name="systemCommandService">The system command service.</param>
        /// <param name="exportOnlineWarrantyService">the export of online warrantfile service.</param>
        public InstallationSynthesisViewModel(
            IInstallationService installationService,
            IConfigurationService configurationService,
            IConnectionService connectionService,
            IDeviceCatalogService deviceCatalogService,
            ICommunicationService communicationService,
            IInstallationClientService installationClientService,
            ISystemService systemService,
            ISystemCommandService systemCommandService,
            IExportOnlineWarrantyService exportOnlineWarrantyService)
        {
            // Every service is checked before any field is assigned. A null argument logs a
            // message and throws ArgumentNullException naming that parameter, so no subscription
            // is made for a half-built instance.
            if (configurationService == null)
            {
                string message = GetType().Name +
                                 " - Constructor 'InstallationSynthesisViewModel' - The parameter 'configurationService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            // The checks run in a fixed order, and that order decides which parameter is reported
            // when several are null. For example, if both the configuration service and the
            // installation service are null, the configuration service is named.
            if (installationService == null)
            {
                string message = GetType().Name +
                                 " - Constructor 'InstallationSynthesisViewModel' - The parameter 'installationService' is null.";
                Logger.Log(message, Category.Info, Priority.Low);
                throw new ArgumentNullException("installationService", "The parameter 'installationService' is null");
            }

            if (connectionService == null)
            {
                string message = GetType().Name +
                                 " - Constructor 'InstallationSynthesisViewModel' - The parameter 'connectionService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("connectionService", "The parameter 'connectionService' is null");
            }

            if (deviceCatalogService == null)
            {
                string message = GetType().Name +
                                 " - Constructor 'InstallationSynthesisViewModel' - The parameter 'deviceCatalogService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("deviceCatalogService", "The parameter 'deviceCatalogService' is null");
            }

            if (communicationService == null)
            {
                string message = GetType().Name +
                                 " - Constructor 'InstallationSynthesisViewModel' - The parameter 'communicationService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }

            if (installationClientService == null)
            {
                string message = GetType().Name +
                                 " - Constructor 'InstallationSynthesisViewModel' - The parameter 'installationClientService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("installationClientService", "The parameter 'installationClientService' is null");
            }

            if (systemService == null)
            {
                string message = GetType().Name +
                             " - Constructor 'InstallationSynthesisViewModel' - The parameter 'systemService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("systemService", "The parameter 'systemService' is null");
            }

            if (systemCommandService == null)
            {
                string message = GetType().Name +
                                 " - Constructor 'InstallationSynthesisViewModel' - The parameter 'systemCommandService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("systemCommandService", "The parameter 'systemCommandService' is null");
            }

            if (exportOnlineWarrantyService == null)
            {
                string message = GetType().Name +
                                 " - Constructor 'InstallationSynthesisViewModel' - The parameter 'exportOnlineWarrantyService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("exportOnlineWarrantyService", "The parameter 'exportOnlineWarrantyService' is null");
            }

            // Fields are only assigned after all nine checks have passed.
            m_InstallationService = installationService;
            m_ConfigurationService = configurationService;
            // The system-mode handler is attached to whichever alarm system the configuration
            // service holds at construction. If no device is current, or the current one is not an
            // IAlarmSystemDeviceBo, this instance does not follow mode changes.
            if (m_ConfigurationService != null && m_ConfigurationService.CurrentAlarmSystem != null && m_ConfigurationService.CurrentAlarmSystem is IAlarmSystemDeviceBo)
            {
                ((IAlarmSystemDeviceBo)m_ConfigurationService.CurrentAlarmSystem).SystemModeChanged += OnSystemModeChanged;
            }

            m_ConnectionService = connectionService;
            m_DeviceCatalogService = deviceCatalogService;
            m_CommunicationService = communicationService;
            m_InstallationClientService = installationClientService;
            m_SystemService = systemService;
            m_SystemCommandService = systemCommandService;
            m_ExportOnlineWarrantyService = exportOnlineWarrantyService;
            // The four lists are created once here as observable collections, and later they are
            // cleared and refilled in place. The auto-properties raise no PropertyChanged, so
            // replacing a list with a new one would not reach existing bindings.
            AlarmSystemDevices = new ObservableCollection<GenericAlarmSystemSynthesisItem>();
            CommandDevices = new ObservableCollection<CommandSynthesisItem>();
            DetectorDevices = new ObservableCollection<DetectorSynthesisItem>();
            TransmittorDevices = new ObservableCollection<TransmittorSynthesisItem>();
            // The subscription tokens are kept so that Cleanup can unsubscribe with them. The
            // culture handler rebuilds the device lists, and the rename handler reloads the name
            // when the id matches.
            m_CultureInfoChangedEvent = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
            m_InstallationRenamedEvent = EventAggregator.GetEvent<InstallationRenamedEvent>().Subscribe(OnInstallationRenamedEvent);
        }

        #endregion

        #region Methods

        #region Initialize

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            
            // The Connected and Disconnecting events both go to the same handler, which re-reads
            // all three connection flags. Cleanup removes these handlers again.
            m_ConnectionService.Connected += OnConnectionToInstallationChanged;
            m_ConnectionService.Disconnecting += OnConnectionToInstallationChanged;

            // The installation id must already be set, because both the name lookup and the client
            // lookup read m_InstallationId. OnNavigatedTo assigns it just before calling
            // Initialize.
            UpdateInstallationName();
            UpdateClientData();
            // The connection handler is called directly once so the connection flags hold current
            // values before InitializeSystemState reads IsDongleConnection during
            // InitializeDevices.
            OnConnectionToInstallationChanged();

            // Each Initialize builds a new status object tied to the communication service. It is
            // given the current alarm system, and the as cast passes null when the current device
            // is not an alarm system.
            AlarmSystemStatus = new GenericAlarmSystemSynthesisStatus(m_CommunicationService);
            AlarmSystemStatus.Initialize(m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo);

            // The device lists are built last, after the connection flags above, because the
            // system-state flags depend on IsDongleConnection.
            InitializeDevices();
        }

        /// <summary>
        /// Updates the InstallationName value
        /// </summary>
        private void UpdateInstallationName()
        {
            // The service takes a list of ids, so the single id is wrapped in a one-element list.
            // First needs at least one entry back and throws InvalidOperationException on an empty
            // result; the null check below only covers a null element.
            List<Guid> installationIds = new List<Guid>() { m_InstallationId };
            m_Installation = m_InstallationService.FindByIds(installationIds).First();

            if (m_Installation != null)
            {
                // m_Installation keeps the whole record, but only its Name is shown in this view.
                InstallationName = m_Installation.Name;
            }
        }

        /// <summary>
        /// Update the HasClient Value
        /// </summary>
        private void UpdateClientData()
        {
            // Looks up the link between the installation and its client. Both the link and its
            // Client must be non-null for any client field to change.
            InstallationClientBo installationClientBo = m_InstallationClientService.FindByInstallationId(m_InstallationId);

            if (installationClientBo != null && installationClientBo.Client != null)
            {
                m_Client = installationClientBo.Client;
                HasClient = true;

                // The first and last names are joined with one space. For example, first name "A"
                // and last name "B" give "A B". A null part formats as empty text, so two null
                // parts give a single space.
                ClientName = string.Format("{0} {1}", m_Client.FirstName, m_Client.LastName);
                // The postal code goes into its field before ClientCity is set, so the ClientCity
                // notification already sees it when bindings read the combined text.
                m_PostalCode = m_Client.PostalCode;
                ClientAddress = m_Client.Address;
                ClientPhone = m_Client.Phone;
                ClientCity = m_Client.City;
            }
        }

        /// <summary>
        /// Initializes the device synthesis views.
        /// </summary>
        private void InitializeDevices()
        {
            // The as cast gives null when the current device is not an alarm system. The check
            // below then leaves every list empty.
            var alarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

            // Connected mode: a communication service with a type, whose link is not disconnected.
            // It decides which devices get ConsultDevice calls further down.
            IsConnectedMode = m_CommunicationService != null
                              && m_CommunicationService.Type != CommunicationType.None
                              && m_CommunicationService.State != CommunicationState.Disconnected;

            IsAlarmSystemValidDevice = alarmSystem != null;
            if (IsAlarmSystemValidDevice)
            {
                // The call order fixes the order of items in AlarmSystemDevices: the alarm system
                // first, then its plug, then the input card when one is connected. Commands,
                // detectors and transmitters each fill their own list.
                InitializeSystemState(alarmSystem);
                InitializeAlarmSystem(alarmSystem);
                InitializePlug(alarmSystem);
                InitializeInputOutputCard(alarmSystem);
                InitializeCommands(alarmSystem);
                InitializeDetectors(alarmSystem);
                InitializeTransmittors(alarmSystem);
            }
        }
        /// <summary>
        /// Initializes the system state.
        /// </summary>
        /// <param name="currentAlarmSystem">The current alarm system.</param>
        private void InitializeSystemState(IAlarmSystemDeviceBo currentAlarmSystem)
        {
            if (currentAlarmSystem != null)
            {
                // The SystemState text comes from the system service, not from the alarm system
                // object passed in. Only the two flags below read that object.
                SystemState = m_SystemService.GetSystemState();
                // Only an installer login can make either mode flag true; any other user type
                // leaves both flags false.
                bool isAuthorizedSystemStateMode = m_ConnectionService.UserTypeConnected == CommunicationUserType.Installer;

                // Example: an installer on a connection that is not a dongle, with the alarm
                // system in Test mode, gets IsSystemStateInstallation false and IsSystemStateTest
                // true. The same user over a dongle gets both flags false.
                IsSystemStateInstallation = isAuthorizedSystemStateMode
                                     && currentAlarmSystem.SystemMode == AlarmSystemSystemMode.Installation
                                     && !IsDongleConnection;
                IsSystemStateTest = isAuthorizedSystemStateMode
                                     && currentAlarmSystem.SystemMode == AlarmSystemSystemMode.Test
                                     && !IsDongleConnection;
            }
        }

        /// <summary>
        /// Initializes Alarm System.
        /// </summary>
        /// <param name="currentAlarmSystem">The current alarm system.</param>
        private void InitializeAlarmSystem(IAlarmSystemDeviceBo currentAlarmSystem)
        {
            if (currentAlarmSystem != null)
            {
                // GetAnomalyAlarmSystem supplies the anomaly marker that is set on the alarm
                // system item below.
                bool isAnomalyAlarmSystem = currentAlarmSystem.GetAnomalyAlarmSystem();
                CultureInfo currentCulture = LocalizationService.CurrentCulture;
                // The id of the first plug entry is used to fetch a device record of type
                // AlarmSystem. With no plug entries, no lookup is made and the item is built
                // without plug data.
                DeviceBo alarmSystemDevice = !currentAlarmSystem.PlugDevices.Any() ? null : m_ConfigurationService.GetDevice(currentAlarmSystem.PlugDevices.First().InovaId, TypeDevice.AlarmSystem);

                GenericAlarmSystemSynthesisItem alarmSystem;
                // The is test is also false for null, so a missing record, or one that is not an
                // IPlugDeviceBo, goes to the constructor without a plug.
                if (alarmSystemDevice is IPlugDeviceBo)
                {
                    alarmSystem = new GenericAlarmSystemSynthesisItem(TreeViewNodeCategory.AlarmSystem, currentAlarmSystem, alarmSystemDevice as IPlugDeviceBo);
                }
                else
                {
                    alarmSystem = new GenericAlarmSystemSynthesisItem(TreeViewNodeCategory.AlarmSystem, currentAlarmSystem);
                }

                alarmSystem.Name = currentAlarmSystem.NameAlarmSystem;
                alarmSystem.IsInAnomaly = isAnomalyAlarmSystem;
                // As in InitializePlug, a culture without an entry leaves the designation unset.
                if (currentAlarmSystem.CommercialDesignations.ContainsKey(currentCulture.Name))
                {
                    alarmSystem.CommercialDesignation = currentAlarmSystem.CommercialDesignations[currentCulture.Name];
                }
                alarmSystem.CommercialReference = currentAlarmSystem.CommercialReference;
                // The serial number passes through GetSerialNumberDisplayed before it is shown.
                // The value stored on the alarm system object is not changed.
                alarmSystem.SerialNumber = m_ConfigurationService.GetSerialNumberDisplayed(currentAlarmSystem.SerialNumber);
                // Each item keeps its own copy of the connected-mode flag as it was when the list
                // was built, and a rebuild refreshes it.
                alarmSystem.IsConnectedMode = m_IsConnectedMode;
                AlarmSystemDevices.Add(alarmSystem);
            }
        }

        /// <summary>
        /// Initializes the plug
        /// </summary>
        /// <param name="alarmSystem">The alarm system.</param>
        private void InitializePlug(IAlarmSystemDeviceBo alarmSystem)
        {
            // The plug item is only built when the alarm system lists at least one plug. Only the
            // first entry is used, with the same AlarmSystem device type as in
            // InitializeAlarmSystem.
            if (alarmSystem != null && alarmSystem.PlugDevices.Any())
            {
                DeviceBo device = m_ConfigurationService.GetDevice(alarmSystem.PlugDevices.First().InovaId, TypeDevice.AlarmSystem);
                CultureInfo currentCulture = LocalizationService.CurrentCulture;

                // set general information
                string commercialDesignation = string.Empty;
                string commercialReference = string.Empty;
                string serialNumber = string.Empty;
                // This starts true, so a missing device record marks the plug item as not loaded.
                // It becomes false as soon as a record is found.
                bool isProductNotSupported = true;

                if (device != null)
                {
                    // A culture without an entry leaves the designation as the empty string set
                    // above.
                    if (device.CommercialDesignations.ContainsKey(currentCulture.Name))
                    {
                        commercialDesignation = device.CommercialDesignations[currentCulture.Name];
                    }

                    // The serial number is copied exactly as stored on the device record.
                    serialNumber = device.SerialNumber;
                    // RefCode must hold a decimal integer here. int.Parse throws FormatException
                    // on any other text, and that exception leaves this method before the plug
                    // item is added.
                    int codePLM = int.Parse(device.RefCode);
                    // The catalogue lookup by that number only supplies the commercial reference.
                    // Without a catalogue entry the reference stays empty, but the device still
                    // counts as loaded.
                    ProductXmlBo currentPlugProduct = m_DeviceCatalogService.GetProduct(codePLM);
                    if (currentPlugProduct != null)
                    {
                        commercialReference = currentPlugProduct.RefCom;
                    }

                    isProductNotSupported = false;
                }

                // When the record is missing or is not an IPlugDeviceBo, the as cast passes null
                // as the plug. The item then carries empty texts with IsDeviceNotLoaded set to
                // true.
                var plugSynthesisItem = new GenericAlarmSystemSynthesisItem(TreeViewNodeCategory.Plug, alarmSystem, device as IPlugDeviceBo)
                {
                    CommercialDesignation = commercialDesignation,
                    CommercialReference = commercialReference,
                    SerialNumber = serialNumber,
                    IsDeviceNotLoaded = isProductNotSupported,
                    IsConnectedMode = m_IsConnectedMode,
                };

                AlarmSystemDevices.Add(plugSynthesisItem);
            }
        }

        /// <summary>
        /// Initializes the input output card.
        /// </summary>
        /// <param name="alarmSystem">The alarm system.</param>
        private void InitializeInputOutputCard(IAlarmSystemDeviceBo alarmSystem)
        {
            // The card item exists only while the alarm system reports an input card as connected.
            // It has no device record, so only a fixed localized designation and the
            // connected-mode flag are filled in.
            if (alarmSystem != null && alarmSystem.IsInputCardConnected)
            {
                var cardSynthesisItem = new GenericAlarmSystemSynthesisItem(TreeViewNodeCategory.InputCard, alarmSystem)
                {
                    CommercialDesignation = LocalizationStrings.DefaultExtensionCardDesignation,
                    IsConnectedMode = m_IsConnectedMode
                };

                AlarmSystemDevices.Add(cardSynthesisItem);
            }
        }

        /// <summary>
        /// Initializes the commands.
        /// </summary>
        /// <param name="alarmSystem">The alarm system.</param>
        private void InitializeCommands(IAlarmSystemDeviceBo alarmSystem)
        {
            // The Any check only skips the loop when the list is empty. Each learned command is
            // then shown only when the alarm system reports a connected remote at that command's
            // device index.
            if (alarmSystem != null && alarmSystem.CommandDevices.Any())
            {
                foreach (AlarmSystemLearnedDeviceBo alarmSystemCommandDevice in alarmSystem.CommandDevices)
                {
                    bool isConnectedCommandRemote = alarmSystem.GetConnectedCommandRemoteConfiguration(alarmSystemCommandDevice.DeviceIndex);
                    if (isConnectedCommandRemote)
                    {
                        // Outside connected mode, each shown command first goes through
                        // ConsultDevice with its id, reference code and index before GetDevice
                        // reads the record. In connected mode GetDevice is used alone.
                        if (!m_IsConnectedMode)
                        {
                            m_ConfigurationService.ConsultDevice(
                                alarmSystemCommandDevice.InovaId,
                                alarmSystemCommandDevice.RefCode,
                                alarmSystemCommandDevice.DeviceIndex,
                                TypeDevice.Command);
                        }

                        // The as cast keeps only CommandDevice601Bo records. Any other type gives
                        // null, and the command is then shown with the not-loaded texts.
                        var device = m_ConfigurationService.GetDevice(
                            alarmSystemCommandDevice.InovaId, 
                            TypeDevice.Command) as CommandDevice601Bo;

                        // set general information
                        bool isProductNotSupported = true;
                        // The catalogue product is looked up by the learned entry's RefCode. The
                        // real texts need both the device record and this product.
                        ProductXmlBo product = m_DeviceCatalogService.GetProduct(alarmSystemCommandDevice.RefCode);
                        // isDevice only records whether a device record was found, whatever the
                        // catalogue lookup returned.
                        bool isDevice = device != null;

                        string commercialDesignation;
                        string commercialReference;
                        string serialNumber;
                        
                        if (device != null && product != null)
                        {
                            CultureInfo currentCulture = LocalizationService.CurrentCulture;

                            // A device without a designation for the current culture gets none.
                            device.CommercialDesignations.TryGetValue(currentCulture.Name, out commercialDesignation);
                            commercialReference = product.RefCom;
                            serialNumber = m_ConfigurationService.GetSerialNumberDisplayed(device.SerialNumber);

                            // Example: with the connection service Disconnected, the product
                            // counts as supported whatever Loaded says. While connected, a device
                            // with Loaded false is flagged as not supported. This reads the
                            // connection service, not the communication service used for
                            // IsConnectedMode.
                            if (m_ConnectionService.State == CommunicationState.Disconnected)
                            {
                                isProductNotSupported = false;
                            }
                            else
                            {
                                isProductNotSupported = !device.Loaded;
                            }
                        }
                        else
                        {
                            // If either the record or the product is missing, all three texts
                            // become the ProductNotLoaded string, and isProductNotSupported keeps
                            // its starting value of true.
                            commercialDesignation = LocalizationStrings.ProductNotLoaded;
                            commercialReference = LocalizationStrings.ProductNotLoaded;
                            serialNumber = LocalizationStrings.ProductNotLoaded;
                        }

                        // The item receives the device record, which may be null, together with
                        // the texts and flags worked out above.
                        var commandSynthesisItem = new CommandSynthesisItem(
                            alarmSystem,
                            device,
                            m_IsConnectedMode,
                            commercialDesignation,
                            commercialReference,
                            serialNumber,
                            isDevice,
                            isProductNotSupported);

                        CommandDevices.Add(commandSynthesisItem);
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the detectors.
        /// </summary>
        /// <param name="alarmSystem">The alarm system.</param>
        private void InitializeDetectors(IAlarmSystemDeviceBo alarmSystem)
        {
            if (alarmSystem != null && alarmSystem.DetectorDevices.Any())
            {
                foreach (AlarmSystemLearnedDeviceBo alarmSystemDetectorDevice in alarmSystem.DetectorDevices)
                {
                    // A detector is listed only when GetConnectedDetectorIsCarirOutdoor returns
                    // true for its index. Other learned detectors are left out of the summary.
                    bool isCarirOutdoor = alarmSystem.GetConnectedDetectorIsCarirOutdoor(alarmSystemDetectorDevice.DeviceIndex);

                    if (isCarirOutdoor)
                    {
                        // This is the same ConsultDevice step as for commands, with the Detector
                        // device type, and it is skipped in connected mode.
                        if (!m_IsConnectedMode)
                        {
                            m_ConfigurationService.ConsultDevice(
                                alarmSystemDetectorDevice.InovaId,
                                alarmSystemDetectorDevice.RefCode,
                                alarmSystemDetectorDevice.DeviceIndex,
                                TypeDevice.Detector);
                        }

                        // Only DetectorDevice704Bo records pass the as cast. Any other type is
                        // handled in the same way as a missing device.
                        var device = m_ConfigurationService.GetDevice(
                            alarmSystemDetectorDevice.InovaId, 
                            TypeDevice.Detector) as DetectorDevice704Bo;

                        // set general information
                        bool isProductNotSupported = true;
                        ProductXmlBo product = m_DeviceCatalogService.GetProduct(alarmSystemDetectorDevice.RefCode);
                        bool isDevice = device != null;
                        
                        string commercialDesignation;
                        string commercialReference;
                        string serialNumber;
                        
                        if (device != null && product != null)
                        {
                            CultureInfo currentCulture = LocalizationService.CurrentCulture;

                            // TryGetValue leaves the designation null when the current culture has
                            // no entry.
                            device.CommercialDesignations.TryGetValue(currentCulture.Name, out commercialDesignation);
                            commercialReference = product.RefCom;
                            serialNumber = m_ConfigurationService.GetSerialNumberDisplayed(device.SerialNumber);

                            // This applies the same rule as for commands: Disconnected counts as
                            // supported, and otherwise the device's Loaded flag decides.
                            if (m_ConnectionService.State == CommunicationState.Disconnected)
                            {
                                isProductNotSupported = false;
                            }
                            else
                            {
                                isProductNotSupported = !device.Loaded;
                            }
                        }
                        else
                        {
                            // If the record or the product is missing, all three texts fall back
                            // to ProductNotLoaded, and the detector stays marked as not supported.
                            commercialDesignation = LocalizationStrings.ProductNotLoaded;
                            commercialReference = LocalizationStrings.ProductNotLoaded;
                            serialNumber = LocalizationStrings.ProductNotLoaded;
                        }

                        var detectorSynthesisItem = new DetectorSynthesisItem(
                            alarmSystem,
                            device,
                            m_IsConnectedMode,
                            commercialDesignation,
                            commercialReference,
                            serialNumber,
                            isDevice,
                            isProductNotSupported);

                        DetectorDevices.Add(detectorSynthesisItem);
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the transmittors.
        /// </summary>
        /// <param name="alarmSystem">The alarm system.</param>
        private void InitializeTransmittors(IAlarmSystemDeviceBo alarmSystem)
        {
            // Unlike commands and detectors, every learned transmitter is listed; there is no
            // check per index.
            if (alarmSystem != null && alarmSystem.TransmittorDevices.Any())
            {
                foreach (AlarmSystemLearnedDeviceBo alarmSystemTransmittorDevice in alarmSystem.TransmittorDevices)
                {
                    // The same ConsultDevice step runs outside connected mode, here with the TT
                    // device type.
                    if (!m_IsConnectedMode)
                    {
                        m_ConfigurationService.ConsultDevice(
                           alarmSystemTransmittorDevice.InovaId,
                           alarmSystemTransmittorDevice.RefCode,
                           alarmSystemTransmittorDevice.DeviceIndex,
                           TypeDevice.TT);
                    }

                    // The record is cast to the ITransmittorDeviceBo interface, so any
                    // implementation passes the cast, including TransmittorDevice000Bo.
                    var device = m_ConfigurationService.GetDevice(
                        alarmSystemTransmittorDevice.InovaId, 
                        TypeDevice.TT) as ITransmittorDeviceBo;

                    // set general information
                    bool isProductNotSupported = true;
                    ProductXmlBo product = m_DeviceCatalogService.GetProduct(alarmSystemTransmittorDevice.RefCode);
                    // isDevice is false both for a missing record and for a
                    // TransmittorDevice000Bo, and that picks the branch without plug details
                    // below.
                    bool isDevice = device != null && !(device is TransmittorDevice000Bo);
                    
                    string commercialDesignation;
                    string commercialReference;
                    string serialNumber;
                    string commercialDesignationPlug;
                    string serialNumberPlug;
                    
                    if (device != null && product != null)
                    {
                        CultureInfo culture = LocalizationService.CurrentCulture;

                        device.CommercialDesignations.TryGetValue(culture.Name, out commercialDesignation);
                        commercialReference = product.RefCom;
                        // The transmitter's serial number is copied exactly as stored on the
                        // record.
                        serialNumber = device.SerialNumber;

                        if (isDevice)
                        {
                            // Plug details are only fetched from the catalogue while the stored
                            // plug reference is null or empty. Once it is filled in, later
                            // rebuilds reuse the values held on the same device object.
                            if (string.IsNullOrEmpty(device.CommercialReferencePlug))
                            {
                                LoadPlugCommercialInformation(device);
                            }

                            // A culture not among the six keys added by LoadPlugCommercialInformation,
                            // or no catalogue product, leaves it null and the error text is shown.
                            string tempPlugCommercialDesignation;
                            device.CommercialDesignationsPlug.TryGetValue(culture.Name, out tempPlugCommercialDesignation);
                            string tempPlugCommercialReference = device.CommercialReferencePlug;

                            // The plug text has two lines, joined by AppendLine. Each value that
                            // is null or empty is replaced by the ErrorProblemVersion text.
                            StringBuilder sb = new StringBuilder();
                            sb.AppendLine(string.Format("{0} : {1}", LocalizationStrings.CommercialReference, string.IsNullOrEmpty(tempPlugCommercialDesignation) ? LocalizationStrings.ErrorProblemVersion : tempPlugCommercialDesignation));
                            sb.Append(string.Format("{0} : {1}", LocalizationStrings.Description, string.IsNullOrEmpty(tempPlugCommercialReference) ? LocalizationStrings.ErrorProblemVersion : tempPlugCommercialReference));

                            commercialDesignationPlug = sb.ToString();
                            serialNumberPlug = device.SerialNumberPlug;
                        }
                        else
                        {
                            // A TransmittorDevice000Bo gets an empty plug description, and the
                            // OldRangeProduct text takes the place of a plug serial number.
                            commercialDesignationPlug = string.Empty;
                            serialNumberPlug = LocalizationStrings.OldRangeProduct;
                        }

                        // This applies the same rule as for commands and detectors: Disconnected
                        // counts as supported, and otherwise Loaded decides.
                        if (m_ConnectionService.State == CommunicationState.Disconnected)
                        {
                            isProductNotSupported = false;
                        }
                        else
                        {
                            isProductNotSupported = !device.Loaded;
                        }
                    }
                    else
                    {
                        commercialDesignation = LocalizationStrings.ProductNotLoaded;
                        commercialReference = LocalizationStrings.ProductNotLoaded;
                        serialNumber = LocalizationStrings.ProductNotLoaded;
                        // Without a record or a product, both plug fields also get
                        // ProductNotLoaded, so all five texts show the same string.
                        commercialDesignationPlug = LocalizationStrings.ProductNotLoaded;
                        serialNumberPlug = LocalizationStrings.ProductNotLoaded;
                    }

                    var transmittorSynthesisItem = new TransmittorSynthesisItem(
                        alarmSystem,
                        device,
                        m_IsConnectedMode,
                        commercialDesignation,
                        commercialReference,
                        serialNumber,
                        isDevice,
                        commercialDesignationPlug,
                        serialNumberPlug,
                        isProductNotSupported);

                    // Transmitters are added in the order the alarm system lists them.
                    TransmittorDevices.Add(transmittorSynthesisItem);
                }
            }
        }

        /// <summary>
        /// Loads the plug commercial information.
        /// </summary>
        /// <param name="transmittor">The transmittor.</param>
        private void LoadPlugCommercialInformation(ITransmittorDeviceBo transmittor)
        {
            // The plug product is looked up by CodedReferencePlug, not by the transmitter's own
            // reference code.
            ProductXmlBo productXmlBo = m_DeviceCatalogService.GetProduct(transmittor.CodedReferencePlug);

            // Without a catalogue product the transmitter is left unchanged, so its plug reference
            // stays empty and the caller shows the ErrorProblemVersion text.
            if (productXmlBo != null)
            {
                // The reference and the designations are written onto the transmitter object
                // itself, so they last as long as that object does.
                transmittor.CommercialReferencePlug = productXmlBo.RefCom;
                // The designations are set by key, because a catalogue product with an empty
                // reference leaves the call site's empty-reference check true and brings the
                // transmittor here again on each refresh.
                transmittor.CommercialDesignationsPlug["de-DE"] = productXmlBo.NameDe;
                transmittor.CommercialDesignationsPlug["es-ES"] = productXmlBo.NameEs;
                transmittor.CommercialDesignationsPlug["fr-FR"] = productXmlBo.NameFr;
                transmittor.CommercialDesignationsPlug["it-IT"] = productXmlBo.NameIt;
                transmittor.CommercialDesignationsPlug["nl-NL"] = productXmlBo.NameNl;
                // The en-US key receives the NameGb text. A culture outside these six keys finds
                // no plug designation.
                transmittor.CommercialDesignationsPlug["en-US"] = productXmlBo.NameGb;
            }
        }

        /// <summary>
        /// Checks the type of the connection is a dongle one
        /// </summary>
        /// <returns>True or False if it's a dongle connection</returns>
        private bool CheckIfDongleConnection()
        {
            // Returns false when the service is null or in any state other than Connected or
            // Disconnecting. Example: state Disconnecting with type Dongle gives true, and state
            // Disconnected with type Dongle gives false.
            if (m_ConnectionService != null)
            {
                if (m_ConnectionService.State == CommunicationState.Connected
                   || m_ConnectionService.State == CommunicationState.Disconnecting)
                {
                    return m_ConnectionService.Type == CommunicationType.Dongle;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks if the connection is a web service connection.
        /// </summary>
        /// <returns>True or False if it's a web service connection</returns>
        private bool CheckIfWebServiceConnection()
        {
            // Uses the same state rule as CheckIfDongleConnection, testing for WebService instead.
            // The connection has one Type value, so the two checks cannot both be true.
            if (m_ConnectionService != null)
            {
                if (m_ConnectionService.State == CommunicationState.Connected
                   || m_ConnectionService.State == CommunicationState.Disconnecting)
                {
                    return m_ConnectionService.Type == CommunicationType.WebService;
                }
            }

            return false;
        }

        /// <summary>
        /// Check if the connection is an installation connection
        /// </summary>
        /// <returns>True if connected to installation</returns>
        private bool CheckIfConnectedToInstallation()
        {
            // Only Connected counts here. During Disconnecting this returns false, while the
            // dongle and web service checks can still return true.
            return (m_ConnectionService.State == CommunicationState.Connected);
        }


        /// <summary>
        /// Determines whether this instance can rename.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance can rename; otherwise, <c>false</c>.
        /// </returns>
        private bool CanInstallationRename()
        {
            // The CanExecute delegate of the rename command; it has no condition.
            return true;
        }

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            // Base cleanup runs first. Then the two event aggregator subscriptions are removed by
            // token, the mode handler is detached from the alarm system that is current at this
            // moment, and the connection handlers are removed.
            base.Cleanup();

            if (m_CultureInfoChangedEvent != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_CultureInfoChangedEvent);
            }

            if (m_InstallationRenamedEvent != null)
            {
                EventAggregator.GetEvent<InstallationRenamedEvent>().Unsubscribe(m_InstallationRenamedEvent);
            }

            if (m_ConfigurationService != null && m_ConfigurationService.CurrentAlarmSystem != null && m_ConfigurationService.CurrentAlarmSystem is IAlarmSystemDeviceBo)
            {
                ((IAlarmSystemDeviceBo)m_ConfigurationService.CurrentAlarmSystem).SystemModeChanged -= OnSystemModeChanged;
            }
            
            if (m_ConnectionService != null)
            {
                m_ConnectionService.Connected -= OnConnectionToInstallationChanged;
                m_ConnectionService.Disconnecting -= OnConnectionToInstallationChanged;
                // The field is set to null once its handlers are removed, so the instance should
                // not be refreshed after Cleanup.
                m_ConnectionService = null;
            }
        }

        /// <summary>
        /// Called when [installation renamed event].
        /// </summary>
        /// <param name="installationId">The installation id.</param>
        private void OnInstallationRenamedEvent(Guid installationId)
        {
            // Rename notifications for other installations are ignored. A match reloads the
            // record, and InstallationName is announced only if the name differs.
            if (installationId.Equals(m_InstallationId))
            {
                UpdateInstallationName();
            }
        }

        /// <summary>
        /// Called when connection to installation changed.
        /// </summary>
        private void OnConnectionToInstallationChanged()
        {
            // Runs on both connection events and once from Initialize, recomputing the three flags
            // together. Example: during Disconnecting over a dongle, IsConnectedToInstallation
            // becomes false while IsDongleConnection becomes true.
            IsConnectedToInstallation = CheckIfConnectedToInstallation();
            IsDongleConnection = CheckIfDongleConnection();
            IsWebServiceConnection = CheckIfWebServiceConnection();
        }

        /// <summary>
        /// Invoked when the [installation rename].
        /// </summary>
        private void OnInstallationRename()
        {
            // The dialog view gets the installation id from its query string. No callback is
            // passed, so this view only picks up a new name through the InstallationRenamedEvent
            // handled above.
            string relativeUri = string.Format("InstallationRenameView?installationid={0}", m_InstallationId);
            DialogService.ShowModuleDialog(LocalizationStrings.RenameAnInstallation, relativeUri, null);
        }

        /// <summary>
        /// Invoked when the [client from Installation].
        /// </summary>
        private void OnClientFromInstallation()
        {
            // m_Client is only set when UpdateClientData found a client. Without one, the page
            // opens with just the installation id; otherwise it gets both the client id and the
            // installation id.
            if (m_Client == null)
            {
                string relativeUriClient = string.Format("ClientFromInstallationView?installationid={0}", m_InstallationId);
                // Both cases navigate within the MainConfigurationRegion region.
                SendRelativeNavigationRequest("MainConfigurationRegion", relativeUriClient);
            }
            else
            {
                string relativeUriClient = string.Format("ClientFromInstallationView?clientid={0}&installationid={1}", m_Client.Id, m_InstallationId);
                SendRelativeNavigationRequest("MainConfigurationRegion", relativeUriClient);
            }
        }

        /// <summary>
        /// Invoked when the [system state installation switching command] command.
        /// </summary>
        private void OnSystemStateInstallationSwitchingCommand()
        {
            var device = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

            // Switching to installation mode is only offered from Test mode. In any other mode, or
            // with no alarm system, the command does nothing.
            if (device != null && device.SystemMode == AlarmSystemSystemMode.Test)
            {
                DialogService.ShowYesNo(
                    LocalizationStrings.SystemStateInstallationSwitchingCommand,
                    LocalizationStrings.SystemStateInstallationSwitchingCommandDescription,
                    dialogResult =>
                        {
                            // Both Yes and Ok confirm the switch. Any other dialog result leaves
                            // the mode unchanged.
                            if (dialogResult == CustomDialogResult.Yes || dialogResult == CustomDialogResult.Ok)
                            {
                                // The report must be non-null, have status Done, carry a non-null
                                // result with code Done, and have a StateCommand equal to
                                // COMMAND_OK. If any one of these fails, neither the local mode
                                // nor the database changes.
                                SendCommandActionCommunicationBo validatedReport = m_SystemCommandService.LaunchInstallationCommand();

                                if (validatedReport != null
                                    && validatedReport.Status == ActionCommunicationStatus.Done
                                    && validatedReport.Result != null
                                    && validatedReport.Result.Code == ResultCommunicationCode.Done
                                    && validatedReport.StateCommand == COMMAND_OK)
                                {
                                    ((IAlarmSystemDeviceBo)m_ConfigurationService.CurrentAlarmSystem).SystemMode = AlarmSystemSystemMode.Installation;
                                    // The alarm system is read again from the configuration
                                    // service when the user confirms, rather than taken from the
                                    // device captured before the dialog. The new mode is set in
                                    // memory first and then saved.
                                    m_ConfigurationService.SaveDeviceInDatabase(m_ConfigurationService.CurrentAlarmSystem);
                                }
                            }
                        });
            }
        }

        /// <summary>
        /// Invoked when the [system state test switching command] command.
        /// </summary>
        private void OnSystemStateTestSwitchingCommand()
        {
            var device = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

            // Switching to test mode is only offered from Installation mode, which mirrors the
            // installation switch above.
            if (device != null && device.SystemMode == AlarmSystemSystemMode.Installation)
            {
                DialogService.ShowYesNo(
                    LocalizationStrings.SystemStateTestSwitchingCommand,
                    LocalizationStrings.SystemStateTestSwitchingCommandDescription,
                    dialogResult =>
                    {
                        if (dialogResult == CustomDialogResult.Yes || dialogResult == CustomDialogResult.Ok)
                        {
                            // The test command's report must meet the same five conditions before
                            // the mode is changed.
                            SendCommandActionCommunicationBo validatedReport = m_SystemCommandService.LaunchTestCommand();

                            if (validatedReport != null
                                && validatedReport.Status == ActionCommunicationStatus.Done
                                && validatedReport.Result != null
                                && validatedReport.Result.Code == ResultCommunicationCode.Done
                                && validatedReport.StateCommand == COMMAND_OK)
                            {
                                ((IAlarmSystemDeviceBo)m_ConfigurationService.CurrentAlarmSystem).SystemMode = AlarmSystemSystemMode.Test;
                                // The Test mode is set on the current alarm system and then saved
                                // to the database in the same step.
                                m_ConfigurationService.SaveDeviceInDatabase(m_ConfigurationService.CurrentAlarmSystem);
                            }
                        }
                    });
            }
        }

        /// <summary>
        /// Handles the CultureInfoChangedEvent
        /// </summary>
        /// <param name="obj">The CultureInfo object</param>
        private void OnCultureInfoChangedEvent(CultureInfo obj)
        {
            // The CultureInfo argument is not read, because InitializeDevices takes the culture
            // from LocalizationService.CurrentCulture. All four lists are emptied and rebuilt so
            // the designations appear in the new language; AlarmSystemStatus and the client fields
            // are not rebuilt.
            AlarmSystemDevices.Clear();
            CommandDevices.Clear();
            DetectorDevices.Clear();
            TransmittorDevices.Clear();
            InitializeDevices();
        }
        #endregion

        /// <summary>
        /// Invoked when the [navigated to].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            Guid installationId;
            // A missing navigation context, or an installationid parameter that does not parse as
            // a Guid, skips initialization entirely. Every field then keeps its constructor value.
            if (navigationContext != null && Guid.TryParse(navigationContext.Parameters["installationid"], out installationId))
            {
                // The id is stored before Initialize runs, because the name and client lookups
                // read it from the field.
                m_InstallationId = installationId;
                Initialize();
            }
        }

        /// <summary>
        /// Handle the SystemMode changed event.
        /// </summary>
        /// <param name="newSystemMode">The new system mode.</param>
        private void OnSystemModeChanged(AlarmSystemSystemMode newSystemMode)
        {
            // The rebuild goes through ExecuteOnUiThread because it changes observable collections
            // bound to the view. newSystemMode is not read, because InitializeSystemState reads
            // SystemMode again from the alarm system.
            ExecuteOnUiThread(        
                () =>
                    {
                        AlarmSystemDevices.Clear();
                        CommandDevices.Clear();
                        DetectorDevices.Clear();
                        TransmittorDevices.Clear();
                        InitializeDevices();
                    },
                true);
        }

        /// <summary>
        /// Fonction qui ouvre la fenêtre permettant d'imprimer le rapport de visite
        /// </summary>
        private void OnInstallationReportCommand()
        {
            // Skipped when there is no dialog service. The dialog is opened by view name with no
            // parameters, so this call does not pass the installation id.
            if (DialogService != null)
            {
                DialogService.ShowModuleDialog(LocalizationStrings.OptionsInstallationReportPopupTitle, "InstallationReportOptionsView", null);
            }
        }

        /// <summary>
        /// méthode pour le export du fichier pour garantie en ligne
        /// </summary>
        private void OnOnlineWarrantyCommand()
        {
            // The export service handles the whole export. This handler passes no arguments and
            // reads no result.
            m_ExportOnlineWarrantyService.ExportOnlineWarrantyFile();
        }

        #endregion
    }
}
