/*
 * Shows one Inorec device's details in a view, lets the user rename it, and starts inhibition
 * requests and typical configuration import or export for it. The constructor takes the alarm
 * system from the configuration service and subscribes to culture, device-updated and installation
 * events. Initialize must then be called with the device: it fills the display properties from the
 * device and the alarm system, sets the enabled state, and takes a snapshot of the name. Apply
 * writes the name back to the alarm system and Cancel restores the snapshot. The inhibition and
 * typical configuration commands hand their work to the event aggregator or to the import/export
 * service, and Cleanup removes the event subscriptions.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Inorec;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Inorec.ViewModels
{
    /// <summary>
    /// Inorec informations view model
    /// </summary>
    public class InorecInformationsViewModel : CommonDeviceViewModel, System.ComponentModel.IEditableObject, IImportExportConfigurationViewModel
    {
        #region variables

        /// <summary>
        /// Edited flag passed to the typical configuration service by both the create and import
        /// commands. It starts false and is changed only by the device-updated and
        /// installation-action handlers.
        /// </summary>
        private bool m_IsEdited;
        /// <summary>
        /// Device number as text, formatted with the invariant culture from the device's number.
        /// </summary>
        private string m_DeviceNumber;
        /// <summary>
        /// True only while in connected mode with a loaded device, as computed by
        /// SetConnectionMode.
        /// </summary>
        private bool m_IsEnabled;

        /// <summary>
        /// Tokens returned by the subscriptions made in the constructor; Cleanup uses them to
        /// unsubscribe.
        /// </summary>
        private SubscriptionToken m_LanguageChangedToken;
        private SubscriptionToken m_DeviceUpdatedToken;
        private SubscriptionToken m_InstallationActionToken;

        /// <summary>
        /// Device being shown, set by Initialize and null until then, so several members check it
        /// before use.
        /// </summary>
        private IInorecDeviceBo m_Inorec;
        /// <summary>
        /// Alarm system taken once from the configuration service at construction; names,
        /// inhibition state, relay numbers and identifiers are read from it by the device's index.
        /// </summary>
        private IAlarmSystemDeviceBo m_AlarmSystem;

        private string m_InorecName;
        private string m_CommercialReference;
        private string m_CommercialDesignation;
        private string m_SerialNumber;
        /// <summary>
        /// Name snapshot taken by BeginEdit and EndEdit and restored by CancelEdit.
        /// </summary>
        private string m_InorecNameCopy;
        /// <summary>
        /// Relay number as text, or the localized None string when no relay is associated.
        /// </summary>
        private string m_RelayNumber;
        private bool m_IsInhibited;

        /// <summary>
        /// Commands are created on the first read of their property, and later reads return the
        /// same instance.
        /// </summary>
        private DelegateCommand m_ActivateCommand;
        private DelegateCommand m_InhibitionCommand;

        /// <summary>
        /// Services injected through the constructor; the constructor throws before assigning any
        /// of them that is null.
        /// </summary>
        private IConfigurationService m_ConfigurationService;
        private IConnectionService m_ConnectionService;
        private IImportExportTypicalConfigurationService m_ImportExportTypicalConfigurationService;
        /// <summary>
        /// Import and export button states, computed in SetInorecProperties from the connection
        /// type, the user type and the device.
        /// </summary>
        private bool m_IsImportConfigurationEnabled;
        private bool m_IsExportConfigurationEnabled;

        #endregion

        #region Properties

        /// <summary>
        /// Publishes a request to inhibit the device, with the inhibit flag set to true;
        /// ActivateCommand sends the same request with false.
        /// </summary>
        public ICommand InhibitionCommand
        {
            get
            {
                if (m_InhibitionCommand == null)
                {
                    m_InhibitionCommand = new DelegateCommand(OnInhibitionCommand);
                }

                return m_InhibitionCommand;
            }
        }

        public ICommand ActivateCommand
        {
            get
            {
                if (m_ActivateCommand == null)
                {
                    m_ActivateCommand = new DelegateCommand(OnActivateCommand);
                }

                return m_ActivateCommand;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this inorec is inhibited.
        /// </summary>
        /// <value><c>true</c> if this inorec is inhibited; otherwise, <c>false</c>.</value>
        public bool IsInhibited
        {
            get
            {
                return m_IsInhibited;
            }

            // Raises PropertyChanged only when the value actually changes, so repeated refreshes
            // do not notify the view again.
            private set
            {
                if (!value.Equals(m_IsInhibited))
                {
                    m_IsInhibited = value;
                    RaisePropertyChanged(() => IsInhibited);
                }
            }
        }

        /// <summary>Gets or sets a value indicating whether this instance is enabled.</summary>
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
        /// Gets or sets the name of the inorec.
        /// </summary>
        /// <value>The name of the inorec.</value>
        public string InorecName
        {
            get
            {
                return m_InorecName;
            }

            set
            {
                // ValueChanged is called with the old and new names before the new value is
                // stored, so a listener still finds the previous value in m_InorecName.
                if (m_InorecName != value)
                {
                    // Check if there is a change of value
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, m_InorecName, value);
                    }

                    // Update the characteristic of the entity with the value
                    m_InorecName = value;
                    RaisePropertyChanged(() => InorecName);
                }
            }
        }

        /// <summary>
        /// Limit for the name: the alarm system's limit once both a device and an alarm system are
        /// known, otherwise the DEVICE_DEFAULT_NAME_MAXLENGTH fallback.
        /// </summary>
        public int InorecNameMaxLength
        {
            get
            {
                if (m_Inorec != null && m_AlarmSystem != null)
                {
                    return m_AlarmSystem.GetNameInorecMaxLength();
                }
                return DEVICE_DEFAULT_NAME_MAXLENGTH;
            }
        }

        /// <summary>
        /// Gets or sets the device number.
        /// </summary>
        /// <value>The device number.</value>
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

        /// <summary>
        /// Gets the relay number.
        /// </summary>
        /// <value>The relay number.</value>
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
        /// Optional callback that the InorecName setter invokes with the old and new names; when it
        /// is null, no one is notified.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        #region IImportExportConfigurationViewModel

        /// <summary>
        /// Set only by SetInorecProperties, so the value is refreshed on Initialize and on each
        /// culture change.
        /// </summary>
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

        #endregion

        #endregion

        /// <summary>
        /// Runs OnCreateTypicalConfigurationCommand; the command is built on the first read.
        /// </summary>
        private DelegateCommand m_CreateTypicalConfigurationCommand;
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
        /// Runs OnImportTypicalConfigurationCommand; the command is built on the first read.
        /// </summary>
        private DelegateCommand m_ImportTypicalConfigurationCommand;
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
        /// Initializes a new instance of the <see cref="InorecInformationsViewModel" /> class.
        /// </summary>
        /// <param name="configurationService">The configuration Service</param>
        /// <param name="connectionService">The connection Service</param>
        /// <param name="importExportTypicalConfigurationService">The import/export typical configuration Service</param>
        public InorecInformationsViewModel(IConfigurationService configurationService, IConnectionService connectionService, IImportExportTypicalConfigurationService importExportTypicalConfigurationService)
        {
            #region parameters check

            // Check of configurationService parameters for the constructor
            if (configurationService == null)
            {
                // Each missing service is logged as an exception and then reported with
                // ArgumentNullException, so construction stops at the first null argument.
                string message = GetType().Name + " - Constructor 'InorecInformationsViewModel 'configurationService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            // Assign the configuration service
            m_ConfigurationService = configurationService;

            // Check of connectionService parameters for the constructor
            if (connectionService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'connectionService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("connectionService", "The parameter 'connectionService' is null");
            }

            // Assign the connection service
            m_ConnectionService = connectionService;

            if (importExportTypicalConfigurationService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'importExportTypicalConfigurationService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("importExportTypicalConfigurationService", "The parameter 'importExportTypicalConfigurationService' is null");
            }

            // Assign the importExportTypicalConfigurationService
            m_ImportExportTypicalConfigurationService = importExportTypicalConfigurationService;

            #endregion

            // The "as" cast gives null when the current alarm system is not an
            // IAlarmSystemDeviceBo, and the property setup and configuration commands then do
            // nothing.
            m_AlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

            // Intit the token
            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
            // These subscriptions stay active until Cleanup. Events can arrive before Initialize
            // has set a device, which is why the handlers check m_Inorec.
            m_DeviceUpdatedToken = EventAggregator.GetEvent<DeviceUpdatedEvent>().Subscribe(OnDeviceUpdatedEvent);
            m_InstallationActionToken = EventAggregator.GetEvent<InstallationActionEvent>().Subscribe(OnInstallationActionEvent);
        }

        /// <summary>
        /// Initialize the view model
        /// </summary>
        /// <param name="inorec">The inorec</param>
        public void Initialize(IInorecDeviceBo inorec)
        {
            // A null device is accepted: the display properties keep their values, the view is
            // disabled and the snapshot holds the current name. BeginEdit runs last so that Cancel
            // returns to the name just loaded from the alarm system.
            m_Inorec = inorec;

            if (m_Inorec != null && m_AlarmSystem != null)
            {
                // Sets the inorec informations
                SetInorecProperties();
            }

            // Set the connection mode
            SetConnectionMode();

            // Start editing
            BeginEdit();
        }

        /// <summary>Called when [activate command].</summary>
        private void OnActivateCommand()
        {
            // Publishes a request to lift inhibition, carrying the device number and index.
            // IsInhibited is not changed here; it is only read again from the alarm system when
            // SetInorecProperties next runs.
            EventAggregator.GetEvent<DeviceRequestInhibitionEvent>().Publish(new SendInhibitionCommandEventArgs(TypeDevice.Inorec, m_Inorec.DeviceNumber, m_Inorec.DeviceIndex, false));
        }

        /// <summary>Handles the <see cref="E:Inhibition" /> event.</summary>
        private void OnInhibitionCommand()
        {
            EventAggregator.GetEvent<DeviceRequestInhibitionEvent>().Publish(new SendInhibitionCommandEventArgs(TypeDevice.Inorec, m_Inorec.DeviceNumber, m_Inorec.DeviceIndex, true));
        }

        /// <summary>Sets the connection mode.</summary>
        private void SetConnectionMode()
        {
            // Needs CheckIfIsConnectedMode from the base class to return true and a loaded device.
            // For example, working offline, or with a device that is not loaded, disables the
            // view.
            IsEnabled = ((CheckIfIsConnectedMode()) && (m_Inorec != null) && (m_Inorec.Loaded));
        }

        /// <summary>Sets the inorec properties.</summary>
        private void SetInorecProperties()
        {
            // The guard repeats the check in Initialize because OnCultureInfoChangedEvent also
            // calls this method, possibly before a device is set.
            if (m_Inorec != null && m_AlarmSystem != null)
            {
                // Sets the name
                InorecName = m_AlarmSystem.GetNameInorec(m_Inorec.DeviceIndex);

                // Sets the serial number
                SerialNumber = m_Inorec.SerialNumber;

                // Set the commercial reference
                if (m_Inorec != null && !String.IsNullOrEmpty(m_Inorec.CommercialReference))
                {
                    CommercialReference = m_Inorec.CommercialReference;
                }
                else
                {
                    // A device with no commercial reference shows the localized
                    // ErrorProblemVersion text instead.
                    CommercialReference = LocalizationStrings.ErrorProblemVersion;
                }

                // Inhibition state is read from the alarm system by the device index, not from the
                // device object.
                IsInhibited = m_AlarmSystem.GetConnectedInorecInhibited(m_Inorec.DeviceIndex);

                SetCommercialDesignationLanguageValue();
                SetRelayNumberValue();

                // The invariant culture keeps the number's format the same whatever the interface
                // language.
                DeviceNumber = m_Inorec.DeviceNumber.ToString(CultureInfo.InvariantCulture);

                //Sets the import/export button state
                IsExportConfigurationEnabled = (((m_ConnectionService.Type != CommunicationType.None) && (m_ConnectionService.UserTypeConnected == CommunicationUserType.Administrator || m_ConnectionService.UserTypeConnected == CommunicationUserType.Administrator)) || (m_ConnectionService.Type == CommunicationType.None)) && !(m_Inorec is InorecDevice000Bo);
                IsImportConfigurationEnabled = ((m_ConnectionService.UserTypeConnected == CommunicationUserType.Administrator || m_ConnectionService.UserTypeConnected == CommunicationUserType.Administrator)) &&
                                               (m_ConnectionService.Type == CommunicationType.Dongle || m_ConnectionService.Type == CommunicationType.WebService) &&
                                               m_Inorec.Loaded &&
                                               !(m_Inorec is InorecDevice000Bo);
            }
        }

        /// <summary>Sets the commercial designation language value.</summary>
        private void SetCommercialDesignationLanguageValue()
        {
            // The designation is looked up by the current culture's name, such as "fr-FR". A null
            // culture or a name missing from the dictionary falls back to ErrorProblemVersion.
            CultureInfo currentCulture = LocalizationService.CurrentCulture;

            // Checks that the commercial designation is available for the current language
            if (currentCulture != null && m_Inorec.CommercialDesignations.ContainsKey(currentCulture.Name))
            {
                CommercialDesignation = m_Inorec.CommercialDesignations[currentCulture.Name];
            }
            else
            {
                CommercialDesignation = LocalizationStrings.ErrorProblemVersion;
            }
        }

        /// <summary>Sets the relay number value.</summary>
        private void SetRelayNumberValue()
        {
            // Gets the associated relay number (0 if none)
            int relayNumber = m_AlarmSystem.GetConnectedInorecRelayNumber(m_Inorec.DeviceIndex);

            // A positive number is shown as invariant digits, so 3 becomes "3"; zero or a negative
            // value shows the localized None text.
            if (relayNumber > 0)
            {
                RelayNumber = relayNumber.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                RelayNumber = LocalizationStrings.None;
            }
        }

        #region Overrides

        /// <summary>Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.</summary>
        public override void Cleanup()
        {
            // Runs the base cleanup first, then removes each subscription made in the constructor
            // so the event aggregator no longer calls back into this instance.
            base.Cleanup();

            // unsubscribe from the language change event
            if (m_LanguageChangedToken != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            }

            // unsubscribe from the child updated event
            if (m_DeviceUpdatedToken != null)
            {
                EventAggregator.GetEvent<DeviceUpdatedEvent>().Unsubscribe(m_DeviceUpdatedToken);
            }

            if (m_InstallationActionToken != null)
            {
                EventAggregator.GetEvent<InstallationActionEvent>().Unsubscribe(m_InstallationActionToken);
            }
        }
        #endregion

        #region IEditableObject

        /// <summary>
        /// Begins editing action.
        /// </summary>
        public void BeginEdit()
        {
            // Records the current name as the value CancelEdit will restore.
            m_InorecNameCopy = m_InorecName;
        }

        /// <summary>
        /// Rollback action.
        /// </summary>
        public void CancelEdit()
        {
           // The restore goes through the setter, so ValueChanged and PropertyChanged fire when
           // the restored name differs from the current one.
           InorecName = m_InorecNameCopy;
        }

        /// <summary>
        /// Ends the editing action.
        /// </summary>
        public void EndEdit()
        {
            // Takes the current name as the new baseline, so a later cancel returns to it rather
            // than to the name loaded at Initialize.
            m_InorecNameCopy = m_InorecName;
        }

        /// <summary>Called when [apply event].</summary>
        protected override void OnApplyEvent()
        {
            // Nothing to cancel
            EndEdit();

            // Only runs with both a device and an alarm system. A null name and an empty name are
            // both written as String.Empty, so the alarm system never receives null.
            if (m_Inorec != null && m_AlarmSystem != null)
            {
                // Checks for an empty or null name
                if (String.IsNullOrEmpty(InorecName))
                {
                    // Updates the label with an empty string (in order to remove it from system - user can choose 2 times empty
                    m_AlarmSystem.SetNameInorec(m_Inorec.DeviceIndex, String.Empty);
                }
                else
                {
                    // Updates the label with the new value
                    m_AlarmSystem.SetNameInorec(m_Inorec.DeviceIndex, InorecName);
                }
            }
        }

        /// <summary>
        /// Called when [cancel event].
        /// </summary>
        protected override void OnCancelEvent()
        {
            // Only the name is restored to the last snapshot; the other properties are left as
            // they are.
            CancelEdit();
        }

        /// <summary>Called when [device updated event].</summary>
        private void OnDeviceUpdatedEvent(Tuple<int, string> deviceChanged)
        {
            // Both the device type and the Inova address must match before the flag is set. Once
            // set, m_IsEdited stays true until an import or load event copies the business
            // object's flag back. Ignored while no Inorec is set.
            if (m_Inorec != null && (int)m_Inorec.Type == deviceChanged.Item1 && m_Inorec.AddressInova == deviceChanged.Item2)
            {
                m_IsEdited = true;
            }
        }

        /// <summary>Called when [installation action event].</summary>
        private void OnInstallationActionEvent(InstallationAction installationAction)
        {
            // Installation actions other than import and load leave m_IsEdited unchanged.
            if (m_Inorec != null && (installationAction == InstallationAction.ImportInstallation || installationAction == InstallationAction.Load))
            {
                m_IsEdited = m_Inorec.IsEdited;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Called when [culture info changed event].
        /// </summary>
        /// <param name="cultureInfo">The culture info.</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // call the base implementaion
            base.OnCultureInfoChangedEvent(cultureInfo);

            // force the value update
            SetInorecProperties();
        }
        #endregion

        /// <summary>
        /// Sends the identifier from GetConnectedInorecInovaId as hex without dashes, along with
        /// the device type, RefCom and the edited flag. For example, the bytes 0x0A and 0x1B become
        /// "0A-1B" through BitConverter, then "0A1B". The command does nothing while the alarm
        /// system or the device is missing.
        /// </summary>
        private void OnCreateTypicalConfigurationCommand()
        {
            if (m_ImportExportTypicalConfigurationService != null)
            {
                if (m_AlarmSystem != null && m_Inorec != null)
                {
                    m_ImportExportTypicalConfigurationService.CreateTypicalConfiguration(
                        BitConverter.ToString(m_AlarmSystem.GetConnectedInorecInovaId(m_Inorec.DeviceIndex)).Replace("-", String.Empty),
                        m_Inorec.Type,
                        m_Inorec.RefCom,
                        m_IsEdited);
                }
            }
        }

        /// <summary>
        /// Builds exactly the same arguments as the create command; only the service method called
        /// differs.
        /// </summary>
        private void OnImportTypicalConfigurationCommand()
        {
            if (m_ImportExportTypicalConfigurationService != null)
            {
                if (m_AlarmSystem != null && m_Inorec != null)
                {
                    m_ImportExportTypicalConfigurationService.ImportTypicalConfiguration(
                        BitConverter.ToString(m_AlarmSystem.GetConnectedInorecInovaId(m_Inorec.DeviceIndex)).Replace("-", String.Empty),
                        m_Inorec.Type,
                        m_Inorec.RefCom,
                        m_IsEdited);
                }
            }
        }
    }
}
