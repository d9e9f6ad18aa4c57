/*
 * Shows one command device of the current alarm system for display and editing: its name, serial
 * number, commercial reference and designation, relay number, inhibition state and linked
 * detector. The constructor checks its three services, takes the current alarm system and
 * subscribes to culture, device-update and installation-action events. Initialize must then be
 * called with the command, which fills the properties and takes the name snapshot used for edit
 * and cancel. Apply writes the edited name back to the alarm system, and cancel restores the
 * snapshot while m_IsReloading is set. The buttons publish inhibition or navigation requests, or
 * pass the command's identifier to the typical-configuration service, and Cleanup unsubscribes the
 * three handlers.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Command;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Command.ViewModels
{
    public class CommandInformationsViewModel : CommonDeviceViewModel, IEditableObject, IImportExportConfigurationViewModel
    {
        #region Fields

        /// <summary>
        /// True only while OnApplyEvent or OnCancelEvent runs, so that name changes made then do
        /// not raise ValueChanged.
        /// </summary>
        private bool m_IsReloading;

        private ICommand m_AssociatedDetectorCommand;

        private readonly IConfigurationService m_ConfigurationService;

        /// <summary>
        /// Detector whose InovaId equals the address given to Initialize. It stays null when that
        /// address is empty or matches no detector, and then HasAssociatedDetector is not set to
        /// true.
        /// </summary>
        private AlarmSystemLearnedDeviceBo m_AssociatedDetector;

        /// <summary>
        /// Address given to Initialize. It is used both to look up the detector and as the
        /// navigation target for the detector button.
        /// </summary>
        private string m_AssociatedDetectorAddressInova;

        /// <summary>
        /// Flag passed to the typical-configuration service. A matching DeviceUpdatedEvent sets it
        /// to true, and New or OnUpdateFromDevice installation actions replace it with the
        /// command's own IsEdited.
        /// </summary>
        private bool m_IsEdited;

        private string m_DeviceNumber;

        private bool m_IsEnabled;

        /// <summary>
        /// Tokens are kept so that Cleanup can unsubscribe exactly the handlers registered in the
        /// constructor.
        /// </summary>
        private SubscriptionToken m_LanguageChangedToken;
        private SubscriptionToken m_DeviceUpdatedToken;
        private SubscriptionToken m_InstallationActionToken;

        private ICommandDeviceBo m_Command;
        private IAlarmSystemDeviceBo m_AlarmSystem;
        private string m_CommandName;
        private string m_CommercialReference;
        private string m_CommercialDesignation;
        private string m_SerialNumber;
        /// <summary>
        /// Restore point for the name. BeginEdit and EndEdit take it, and CancelEdit writes it
        /// back.
        /// </summary>
        private string m_CommandNameCopy;
        private string m_RelayNumber;
        private string m_ButtonContentAssociatedDetector;
        private bool m_HasAssociatedDetector;
        private bool m_IsInhibited;

        private DelegateCommand m_ActivateCommand;
        private DelegateCommand m_InhibitionCommand;

        private IConnectionService m_ConnectionService;
        private IImportExportTypicalConfigurationService m_ImportExportTypicalConfigurationService;
        private bool m_IsImportConfigurationEnabled;
        private bool m_IsExportConfigurationEnabled;
        private DelegateCommand m_CreateTypicalConfigurationCommand;
        private DelegateCommand m_ImportTypicalConfigurationCommand;

        #endregion

        #region Properties

        /// <summary>
        /// Created on first access. The handler publishes an inhibit request, while ActivateCommand
        /// below publishes the same request with the flag false.
        /// </summary>
        public ICommand InhibitionCommand { get { return m_InhibitionCommand ?? (m_InhibitionCommand = new DelegateCommand(OnInhibitionCommand)); } }

        public ICommand ActivateCommand { get { return m_ActivateCommand ?? (m_ActivateCommand = new DelegateCommand(OnActivateCommand)); } }

        public ICommand AssociatedDetectorCommand
        {
            get
            {
                if (m_AssociatedDetectorCommand == null)
                {
                    m_AssociatedDetectorCommand = new DelegateCommand(GoToAssociatedDetector);
                }
                return m_AssociatedDetectorCommand;
            }
        }

        public bool IsInhibited
        {
            get
            {
                return m_IsInhibited;
            }
            private set
            {
                if (!value.Equals(m_IsInhibited))
                {
                    m_IsInhibited = value;
                    RaisePropertyChanged(() => IsInhibited);
                }
            }
        }

        public string ButtonContentAssociatedDetector
        {
            get
            {
                return m_ButtonContentAssociatedDetector;
            }
            set
            {
                if (m_ButtonContentAssociatedDetector != value)
                {
                    m_ButtonContentAssociatedDetector = value;
                    RaisePropertyChanged(() => ButtonContentAssociatedDetector);
                }
            }
        }

        public bool HasAssociatedDetector
        {
            get
            {
                return m_HasAssociatedDetector;
            }
            set
            {
                if (m_HasAssociatedDetector != value)
                {
                    m_HasAssociatedDetector = value;
                    RaisePropertyChanged(() => HasAssociatedDetector);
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

        public string CommandName
        {
            get
            {
                return m_CommandName;
            }
            // Reports the old and new value before storing, unless a reload is running. For
            // example, typing "Hall" over "Door" calls ValueChanged(this, "Door", "Hall"). It also
            // fires when SetCommandProperties loads a different name, such as on a culture change.
            set
            {
                if (m_CommandName != value)
                {
                    if (ValueChanged != null && !m_IsReloading)
                    {
                        ValueChanged(this, m_CommandName, value);
                    }
                    m_CommandName = value;
                    RaisePropertyChanged(() => CommandName);
                }
            }
        }

        /// <summary>
        /// Asks the alarm system only once both a command and an alarm system are known. Before
        /// Initialize, or without an alarm system, it falls back to DEVICE_DEFAULT_NAME_MAXLENGTH.
        /// </summary>
        public int CommandNameMaxLength
        {
            get
            {
                if (m_Command != null && m_AlarmSystem != null)
                {
                    return m_AlarmSystem.GetNameCommandMaxLength();
                }
                return DEVICE_DEFAULT_NAME_MAXLENGTH;
            }
        }

        public string DeviceNumber
        {
            get
            {
                return m_DeviceNumber;
            }
            private set
            {
                if (m_DeviceNumber != value)
                {
                    m_DeviceNumber = value;
                    RaisePropertyChanged(() => DeviceNumber);
                }
            }
        }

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
                    RaisePropertyChanged(() => RelayNumber);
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

        public ValueChangedDelegate ValueChanged
        {
            get;
            set;
        }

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
                    RaisePropertyChanged(() => IsImportConfigurationEnabled);
                }
            }
        }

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
                    RaisePropertyChanged(() => IsExportConfigurationEnabled);
                }
            }
        }

        public ICommand CreateTypicalConfigurationCommand { get { return m_CreateTypicalConfigurationCommand ?? (m_CreateTypicalConfigurationCommand = new DelegateCommand(OnCreateTypicalConfigurationCommand)); } }

        public ICommand ImportTypicalConfigurationCommand { get { return m_ImportTypicalConfigurationCommand ?? (m_ImportTypicalConfigurationCommand = new DelegateCommand(OnImportTypicalConfigurationCommand)); } }

        #endregion

        #region Ctor

        /// <summary>
        /// Services are checked in order. The first null one is logged and raises
        /// ArgumentNullException, so the later ones are never examined.
        /// </summary>
        public CommandInformationsViewModel(IConfigurationService configurationService,
                                            IConnectionService connectionService,
                                            IImportExportTypicalConfigurationService importExportTypicalConfigurationService)
        {
            if (configurationService == null)
            {
                string message = GetType().Name + " - Constructor 'CommandInformationsViewModel 'configurationService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            m_ConfigurationService = configurationService;

            if (connectionService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'connectionService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("connectionService", "The parameter 'connectionService' is null");
            }
            m_ConnectionService = connectionService;

            if (importExportTypicalConfigurationService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'importExportTypicalConfigurationService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("importExportTypicalConfigurationService", "The parameter 'importExportTypicalConfigurationService' is null");
            }
            m_ImportExportTypicalConfigurationService = importExportTypicalConfigurationService;

            // The cast gives null when the current alarm system is not an IAlarmSystemDeviceBo. In
            // that case Initialize skips the detector lookup and the property fill.
            m_AlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

            // Subscriptions start before Initialize, so each handler has to cope with m_Command
            // still being null.
            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
            m_DeviceUpdatedToken = EventAggregator.GetEvent<DeviceUpdatedEvent>().Subscribe(OnDeviceUpdatedEvent);
            m_InstallationActionToken = EventAggregator.GetEvent<InstallationActionEvent>().Subscribe(OnInstallationActionEvent);
        }

        #endregion

        /// <summary>
        /// The detector lookup and the property fill need both the command and the alarm system.
        /// SetConnectionMode and BeginEdit always run, so with a null command IsEnabled becomes
        /// false and the snapshot is the current name.
        /// </summary>
        public void Initialize(ICommandDeviceBo command, string associatedDetectorAddressInova)
        {
            m_Command = command;
            m_AssociatedDetectorAddressInova = associatedDetectorAddressInova;
            if (m_Command != null && m_AlarmSystem != null)
            {
                if (!String.IsNullOrEmpty(m_AssociatedDetectorAddressInova))
                {
                    // FirstOrDefault yields null when no detector has that address, which leaves
                    // the detector button hidden.
                    m_AssociatedDetector = m_AlarmSystem.DetectorDevices.FirstOrDefault(x => x.InovaId == m_AssociatedDetectorAddressInova);
                }


                SetCommandProperties();
            }

            SetConnectionMode();
            BeginEdit();
        }

        private void OnActivateCommand()
        {
            // Publishes an activate request (inhibit flag false) carrying this command's number
            // and index, and a subscriber carries it out. IsInhibited is not changed here; it is
            // refreshed only when SetCommandProperties runs again.
            EventAggregator.GetEvent<DeviceRequestInhibitionEvent>().Publish(new SendInhibitionCommandEventArgs(Business.Services.ServicesContract.Enumeration.TypeDevice.Command, m_Command.DeviceNumber, m_Command.DeviceIndex, false));
        }

        private void OnInhibitionCommand()
        {
            // Same request as activation but with the inhibit flag true.
            EventAggregator.GetEvent<DeviceRequestInhibitionEvent>().Publish(new SendInhibitionCommandEventArgs(Business.Services.ServicesContract.Enumeration.TypeDevice.Command, m_Command.DeviceNumber, m_Command.DeviceIndex, true));
        }

        private void SetConnectionMode()
        {
            // Editing is enabled only in connected mode with a command that has been loaded.
            IsEnabled = CheckIfIsConnectedMode() && m_Command != null && m_Command.Loaded;
        }

        /// <summary>
        /// Reads every displayed value from the alarm system by the command's device index. It runs
        /// from Initialize and again on each culture change, so the localized fallback texts follow
        /// the language.
        /// </summary>
        private void SetCommandProperties()
        {
            if (m_Command != null && m_AlarmSystem != null)
            {
                CommandName = m_AlarmSystem.GetNameCommand(m_Command.DeviceIndex);

                SerialNumber = m_ConfigurationService.GetSerialNumberDisplayed(m_Command.SerialNumber);

                // An empty reference is shown as the localized version-problem text instead of a
                // blank field.
                if (m_Command != null && !String.IsNullOrEmpty(m_Command.CommercialReference))
                {
                    CommercialReference = m_Command.CommercialReference;
                }
                else
                {
                    CommercialReference = LocalizationStrings.ErrorProblemVersion;
                }

                IsInhibited = m_AlarmSystem.GetConnectedCommandInhibited(m_Command.DeviceIndex);

                SetCommercialDesignationLanguageValue();

                SetRelayNumberValue();

                DeviceNumber = m_Command.DeviceNumber.ToString(CultureInfo.InvariantCulture);

                // When there is no detector, HasAssociatedDetector and the button text keep
                // whatever values they already had.
                if (m_AssociatedDetector != null)
                {
                    HasAssociatedDetector = true;
                    if (m_ConfigurationService.CurrentAlarmSystem is IAlarmSystemDeviceBo)
                    {
                        ButtonContentAssociatedDetector = ((IAlarmSystemDeviceBo)m_ConfigurationService.CurrentAlarmSystem).GetNameDetector(m_AssociatedDetector.DeviceIndex);
                        // A detector without a name is labelled with the localized word plus its
                        // number; device number 12 gives that word followed by " 12".
                        if (String.IsNullOrEmpty(ButtonContentAssociatedDetector))
                        {
                            ButtonContentAssociatedDetector = LocalizationStrings.Detector + " " + m_AssociatedDetector.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                        }
                    }
                }

                // Export is allowed offline (type None) whatever the user, or when connected as
                // Administrator or Installer. It is never allowed for CommandDevice000Bo. For
                // example, a dongle connection with another user type gives false.
                IsExportConfigurationEnabled = (m_ConnectionService.Type != Business.Services.ServicesContract.Enumeration.CommunicationType.None && (m_ConnectionService.UserTypeConnected == Business.Services.ServicesContract.Enumeration.CommunicationUserType.Administrator || m_ConnectionService.UserTypeConnected == Business.Services.ServicesContract.Enumeration.CommunicationUserType.Installer)
                                               || m_ConnectionService.Type == Business.Services.ServicesContract.Enumeration.CommunicationType.None) && !(m_Command is CommandDevice000Bo);

                // Import is stricter: it needs Administrator or Installer over Dongle or
                // WebService, a loaded command and not CommandDevice000Bo. Offline it is always
                // false.
                IsImportConfigurationEnabled = (m_ConnectionService.UserTypeConnected == Business.Services.ServicesContract.Enumeration.CommunicationUserType.Administrator
                     || m_ConnectionService.UserTypeConnected == Business.Services.ServicesContract.Enumeration.CommunicationUserType.Installer)
                    && (m_ConnectionService.Type == Business.Services.ServicesContract.Enumeration.CommunicationType.Dongle
                     || m_ConnectionService.Type == Business.Services.ServicesContract.Enumeration.CommunicationType.WebService) && m_Command.Loaded && !(m_Command is CommandDevice000Bo);
            }
        }

        private void SetCommercialDesignationLanguageValue()
        {
            var cultureInfo = LocalizationService.CurrentCulture;
            // Designations are keyed by culture name, such as "fr-FR". A missing culture or a
            // missing entry shows the version-problem text.
            if (cultureInfo != null && m_Command.CommercialDesignations.ContainsKey(cultureInfo.Name))
            {
                CommercialDesignation = m_Command.CommercialDesignations[cultureInfo.Name];
            }
            else
            {
                CommercialDesignation = LocalizationStrings.ErrorProblemVersion;
            }
        }

        private void SetRelayNumberValue()
        {
            int relayNumber = m_AlarmSystem.GetConnectedCommandRelayNumber(m_Command.DeviceIndex);
            // Zero or a negative count means no relay and shows the localized None text; 3 shows
            // "3".
            if (relayNumber > 0)
            {
                RelayNumber = relayNumber.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                RelayNumber = LocalizationStrings.None;
            }
        }

        /// <summary>
        /// Runs the base cleanup first, then unsubscribes only the tokens that were actually
        /// obtained.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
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

        #region IEditableObject interface

        public void BeginEdit()
        {
            // Takes the name snapshot that CancelEdit restores.
            m_CommandNameCopy = m_CommandName;
        }

        public void CancelEdit()
        {
            CommandName = m_CommandNameCopy;
        }

        public void EndEdit()
        {
            m_CommandNameCopy = m_CommandName;
        }

        #endregion

        /// <summary>
        /// EndEdit first makes the current name the new restore point, so a later cancel does not
        /// undo an applied name.
        /// </summary>
        protected override void OnApplyEvent()
        {
            m_IsReloading = true;
            EndEdit();
            if (m_Command != null && m_AlarmSystem != null)
            {
                // Null and empty names are both written as String.Empty, so the alarm system is
                // never handed null.
                if (String.IsNullOrEmpty(CommandName))
                {
                    m_AlarmSystem.SetNameCommand(m_Command.DeviceIndex, String.Empty);
                }
                else
                {
                    m_AlarmSystem.SetNameCommand(m_Command.DeviceIndex, CommandName);
                }
            }
            m_IsReloading = false;
        }

        protected override void OnCancelEvent()
        {
            // Restores the snapshot with the reload flag set, so the restore raises
            // PropertyChanged but not ValueChanged.
            m_IsReloading = true;
            CancelEdit();
            m_IsReloading = false;
        }

        private void GoToAssociatedDetector()
        {
            // The navigation request pairs the Detector tree category as an int with the stored
            // detector address.
            EventAggregator.GetEvent<DeviceNavigationRequestEvent>().Publish(Tuple.Create((int)TreeViewNodeCategory.Detector, m_AssociatedDetectorAddressInova));
        }

        private void OnDeviceUpdatedEvent(Tuple<int, string> deviceChanged)
        {
            // Marks this command edited only when both the device type and its address match the
            // updated device. Ignored while no command is set.
            if (m_Command != null && (int)m_Command.Type == deviceChanged.Item1 && m_Command.AddressInova == deviceChanged.Item2)
            {
                // Nothing else here sets this flag to true; only the installation-action handler
                // can reset it.
                m_IsEdited = true;
            }
        }

        private void OnInstallationActionEvent(InstallationAction installationAction)
        {
            // Only New and OnUpdateFromDevice resynchronise the flag from the business object.
            // Other actions leave it as it is.
            if (m_Command != null && (installationAction == InstallationAction.New || installationAction == InstallationAction.OnUpdateFromDevice))
            {
                m_IsEdited = m_Command.IsEdited;
            }
        }

        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // After the base handler, reloads every property so that the designation and the
            // fallback texts use the new culture.
            base.OnCultureInfoChangedEvent(cultureInfo);
            SetCommandProperties();
        }

        private void OnCreateTypicalConfigurationCommand()
        {
            if (m_ImportExportTypicalConfigurationService != null && m_AlarmSystem != null && m_Command != null)
            {
                // The identifier bytes become hex without separators: BitConverter gives
                // "0A-1B-2C" and Replace turns that into "0A1B2C". The result is passed with the
                // type, RefCom and the edited flag.
                m_ImportExportTypicalConfigurationService.CreateTypicalConfiguration(BitConverter.ToString(m_AlarmSystem.GetConnectedCommandInovaId(m_Command.DeviceIndex)).Replace("-", string.Empty), m_Command.Type, m_Command.RefCom, m_IsEdited);
            }
        }

        private void OnImportTypicalConfigurationCommand()
        {
            if (m_ImportExportTypicalConfigurationService != null && m_AlarmSystem != null && m_Command != null)
            {
                // Builds the identifier the same way as creation, so export and import refer to
                // the command by the same hex string.
                m_ImportExportTypicalConfigurationService.ImportTypicalConfiguration(BitConverter.ToString(m_AlarmSystem.GetConnectedCommandInovaId(m_Command.DeviceIndex)).Replace("-", string.Empty), m_Command.Type, m_Command.RefCom, m_IsEdited);
            }
        }
    }
}
