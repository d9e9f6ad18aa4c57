namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Input;

    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Alarm;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Infrastructure;
    using Braroren.Security.TwinLoad.Infrastructure.Delegates;
    using Braroren.Security.TwinLoad.Infrastructure.Enums;
    using Braroren.Security.TwinLoad.Infrastructure.Events;
    using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// View model for one alarm siren's information panel. It holds an editable copy of the name,
    /// read-only commercial data, and the commands that publish inhibit, activate and
    /// typical-configuration requests. Call Initialize before binding, and Cleanup to release the
    /// event subscriptions.
    /// </summary>
    public class AlarmInformationsViewModel : CommonDeviceViewModel, IEditableObject, IImportExportConfigurationViewModel
    {
        /// <summary>
        /// Boolean if the device has been edited
        /// </summary>
        private bool m_IsEdited = false;

        /// <summary>
        /// The device number
        /// </summary>
        private string m_DeviceNumber;

        /// <summary>
        /// Boolean if the alarm is enabled
        /// </summary>
        private bool m_IsEnabled = false;

        /// <summary>
        /// the token for the event culture changed.
        /// </summary>
        private SubscriptionToken m_LanguageChangedToken;

        /// <summary>
        /// The device updated event subscription token
        /// </summary>
        private SubscriptionToken m_DeviceUpdatedToken;

        /// <summary>
        /// The installation action event subscription token
        /// </summary>
        private SubscriptionToken m_InstallationActionToken;

        /// <summary>
        /// The alarm device business object
        /// </summary>
        private IAlarmDeviceBo m_Alarm;

        /// <summary>
        /// The alarm system device business object
        /// </summary>
        private IAlarmSystemDeviceBo m_AlarmSystem;

        /// <summary>
        /// the alarm name
        /// </summary>
        private string m_AlarmName;

        /// <summary>
        /// The commercial reference of the alarm
        /// </summary>
        private string m_CommercialReference;

        /// <summary>
        /// The commercial designation of the alarm
        /// </summary>
        private string m_CommercialDesignation;

        /// <summary>
        /// The serial number of the alarm
        /// </summary>
        private string m_SerialNumber;

        /// <summary>
        /// The alarm name (copy)
        /// </summary>
        private string m_AlarmNameCopy;

        /// <summary>
        /// The relay number of alarm
        /// </summary>
        private string m_RelayNumber;

        /// <summary>
        /// boolean if the alarm is inhibited 
        /// </summary>
        private bool m_IsInhibited;

        /// <summary>
        /// The activate command
        /// </summary>
        private DelegateCommand m_ActivateCommand;

        /// <summary>
        /// The inhibition command
        /// </summary>
        private DelegateCommand m_InhibitionCommand;

        /// <summary>
        /// The configuration service
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// The connection service
        /// </summary>
        private IConnectionService m_ConnectionService;

        /// <summary>
        /// The import export typical configuration service
        /// </summary>
        private IImportExportTypicalConfigurationService m_ImportExportTypicalConfigurationService;

        /// <summary>
        /// Boolean if Import configuration button is enabled
        /// </summary>
        private bool m_IsImportConfigurationEnabled;

        /// <summary>
        /// Boolean if Export configuration button is enabled
        /// </summary>
        private bool m_IsExportConfigurationEnabled;

        /// <summary>
        /// The create typical configuration command
        /// </summary>
        private DelegateCommand m_CreateTypicalConfigurationCommand;

        /// <summary>
        /// The import typical configuration command
        /// </summary>
        private DelegateCommand m_ImportTypicalConfigurationCommand;

        /// <summary>
        /// Gets the Inhibition command
        /// </summary>
        public ICommand InhibitionCommand
        {
            get
            {
                if (this.m_InhibitionCommand == null)
                {
                    // Created lazily so every binding gets the same command instance. It has no
                    // CanExecute, so it stays enabled even when no alarm is set.
                    this.m_InhibitionCommand = new DelegateCommand(this.OnInhibitionCommand);
                }

                return this.m_InhibitionCommand;
            }
        }

        /// <summary>
        /// Gets the activate command
        /// </summary>
        public ICommand ActivateCommand
        {
            get
            {
                if (this.m_ActivateCommand == null)
                {
                    // Same lazy pattern as the inhibition command. It too is never disabled.
                    this.m_ActivateCommand = new DelegateCommand(this.OnActivateCommand);
                }

                return this.m_ActivateCommand;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the alarm is inhibited
        /// </summary>
        public bool IsInhibited
        {
            get
            {
                return this.m_IsInhibited;
            }

            private set
            {
                // Only raises PropertyChanged on a real change, so rebinding the same state does
                // not refresh the view.
                if (!value.Equals(this.m_IsInhibited))
                {
                    this.m_IsInhibited = value;
                    this.RaisePropertyChanged(() => this.IsInhibited);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsEnabled
        {
            get
            {
                return this.m_IsEnabled;
            }

            set
            {
                if (this.m_IsEnabled != value)
                {
                    this.m_IsEnabled = value;
                    this.RaisePropertyChanged(() => this.IsEnabled);
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the alarm.
        /// </summary>
        /// <value>
        /// The name of the alarm.
        /// </value>
        public string AlarmName
        {
            get
            {
                return this.m_AlarmName;
            }

            set
            {
                // ValueChanged is called before the field is updated, so handlers see the old
                // value and the new one. CancelEdit goes through this setter, so a rollback also
                // reports a change.
                if (this.m_AlarmName != value)
                {
                    if (this.ValueChanged != null)
                    {
                        this.ValueChanged(this, this.m_AlarmName, value);
                    }

                    this.m_AlarmName = value;
                    this.RaisePropertyChanged(() => this.AlarmName);
                }
            }
        }

        /// <summary>
        /// Gets the maximum length of the Alarm name
        /// </summary>
        public int AlarmNameMaxLength
        {
            get
            {
                // The system limit is used only once both the alarm and the alarm system are
                // known. Before Initialize, the default length applies.
                if (this.m_Alarm != null && this.m_AlarmSystem != null)
                {
                    return this.m_AlarmSystem.GetNameAlarmMaxLength();
                }

                return DEVICE_DEFAULT_NAME_MAXLENGTH;
            }
        }

        /// <summary>
        /// Gets or sets the device number.
        /// </summary>
        /// <value>
        /// The device number.
        /// </value>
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
                    this.m_DeviceNumber = value;
                    this.RaisePropertyChanged(() => this.DeviceNumber);
                }
            }
        }

        /// <summary>
        /// Gets or sets the relay number.
        /// </summary>
        /// <value>
        /// The relay number.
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
                    this.m_RelayNumber = value;
                    this.RaisePropertyChanged(() => this.RelayNumber);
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
                return this.m_SerialNumber;
            }

            set
            {
                if (this.m_SerialNumber != value)
                {
                    this.m_SerialNumber = value;
                    this.RaisePropertyChanged(() => this.SerialNumber);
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
                return this.m_CommercialReference;
            }

            set
            {
                if (this.m_CommercialReference != value)
                {
                    this.m_CommercialReference = value;
                    this.RaisePropertyChanged(() => this.CommercialReference);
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
                return this.m_CommercialDesignation;
            }

            set
            {
                if (this.m_CommercialDesignation != value)
                {
                    this.m_CommercialDesignation = value;
                    this.RaisePropertyChanged(() => this.CommercialDesignation);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value changed delegate.
        /// </summary>
        /// <value>The value changed delegate.</value>
        public ValueChangedDelegate ValueChanged { get; set; }

        /// <summary>
        /// Gets a value indicating whether [import configuration is enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [import configuration is enabled]; otherwise, <c>false</c>.
        /// </value>
        public bool IsImportConfigurationEnabled
        {
            get
            {
                return this.m_IsImportConfigurationEnabled;
            }

            private set
            {
                if (this.m_IsImportConfigurationEnabled != value)
                {
                    this.m_IsImportConfigurationEnabled = value;
                    this.RaisePropertyChanged(() => this.IsImportConfigurationEnabled);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [export configuration is enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [export configuration is enabled]; otherwise, <c>false</c>.
        /// </value>
        public bool IsExportConfigurationEnabled
        {
            get
            {
                return this.m_IsExportConfigurationEnabled;
            }

            private set
            {
                if (this.m_IsExportConfigurationEnabled != value)
                {
                    this.m_IsExportConfigurationEnabled = value;
                    this.RaisePropertyChanged(() => this.IsExportConfigurationEnabled);
                }
            }
        }

        /// <summary>
        /// Gets the create typical configuration command.
        /// </summary>
        /// <value>
        /// The create typical configuration command.
        /// </value>
        public ICommand CreateTypicalConfigurationCommand
        {
            get
            {
                if (this.m_CreateTypicalConfigurationCommand == null)
                {
                    m_CreateTypicalConfigurationCommand = new DelegateCommand(OnCreateTypicalConfigurationCommand);
                }

                return this.m_CreateTypicalConfigurationCommand;
            }
        }

        /// <summary>
        /// Gets the import typical configuration command.
        /// </summary>
        /// <value>
        /// The import typical configuration command.
        /// </value>
        public ICommand ImportTypicalConfigurationCommand
        {
            get
            {
                if (this.m_ImportTypicalConfigurationCommand == null)
                {
                    m_ImportTypicalConfigurationCommand = new DelegateCommand(OnImportTypicalConfigurationCommand);
                }

                return this.m_ImportTypicalConfigurationCommand;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmInformationsViewModel" /> class.
        /// </summary>
        /// <param name="configurationService">The configuration service.</param>
        /// <param name="connectionService">The connection service.</param>
        /// <param name="importExportTypicalConfigurationService">The import export typical configuration service.</param>
        public AlarmInformationsViewModel(IConfigurationService configurationService, IConnectionService connectionService, IImportExportTypicalConfigurationService importExportTypicalConfigurationService)
        {
            if (configurationService == null)
            {
                string message = this.GetType().Name + " - Constructor 'AlarmInformationsViewModel' - The parameter 'configurationService' is null.";
                this.Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            this.m_ConfigurationService = configurationService;

            if (connectionService == null)
            {
                string message = this.GetType().Name + " - Constructor 'AlarmInformationsViewModel' - The parameter 'connectionService' is null.";
                this.Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                throw new ArgumentNullException("connectionService", "The parameter 'connectionService' is null");
            }

            this.m_ConnectionService = connectionService;

            if (importExportTypicalConfigurationService == null)
            {
                string message = this.GetType().Name + " - Constructor 'AlarmInformationsViewModel' - The parameter 'importExportTypicalConfigurationService' is null.";
                this.Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                throw new ArgumentNullException("importExportTypicalConfigurationService", "The parameter 'importExportTypicalConfigurationService' is null");
            }

            this.m_ImportExportTypicalConfigurationService = importExportTypicalConfigurationService;

            // The "as" cast gives null if the current system is of another type. Every later
            // access then skips the alarm-specific setup.
            this.m_AlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

            // Subscribe to the event culture changed
            this.m_LanguageChangedToken = this.EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(this.OnCultureInfoChangedEvent);

            // Subscribe to the device updated event
            this.m_DeviceUpdatedToken = this.EventAggregator.GetEvent<DeviceUpdatedEvent>().Subscribe(this.OnDeviceUpdatedEvent);

            // Subscribe to the installation action event
            this.m_InstallationActionToken = this.EventAggregator.GetEvent<InstallationActionEvent>().Subscribe(this.OnInstallationActionEvent);
        }

        /// <summary>
        /// Initializes the specified alarm.
        /// </summary>
        /// <param name="alarm">The alarm.</param>
        public void Initialize(IAlarmDeviceBo alarm)
        {
            // A null alarm is accepted here. Properties then keep their previous values, but the
            // editing snapshot is still taken.
            this.m_Alarm = alarm;

            if (this.m_Alarm != null && this.m_AlarmSystem != null)
            {
                this.SetAlarmProperties();
            }

            // Must run after the alarm is assigned, because being enabled depends on the alarm
            // being loaded.
            this.SetConnectionMode();

            // Snapshots the name only after it has been loaded, so Cancel restores the device's
            // value rather than null.
            this.BeginEdit();
        }

        /// <summary>
        /// Called when [activate command].
        /// </summary>
        private void OnActivateCommand()
        {
            // The argument false asks for the alarm to be reactivated. This handler dereferences
            // m_Alarm without a null check, so the command assumes Initialize was called with a
            // device.
            this.EventAggregator.GetEvent<DeviceRequestInhibitionEvent>().Publish(new SendInhibitionCommandEventArgs(TypeDevice.Alarm, this.m_Alarm.DeviceNumber, this.m_Alarm.DeviceIndex, false));
        }

        /// <summary>
        /// Called when [inhibition command].
        /// </summary>
        private void OnInhibitionCommand()
        {
            // The argument true asks for an inhibition. Nothing changes locally: IsInhibited is
            // refreshed only when the properties are reloaded.
            this.EventAggregator.GetEvent<DeviceRequestInhibitionEvent>().Publish(new SendInhibitionCommandEventArgs(TypeDevice.Alarm, this.m_Alarm.DeviceNumber,  this.m_Alarm.DeviceIndex, true));
        }
        
        /// <summary>
        /// Sets the connection mode.
        /// </summary>
        private void SetConnectionMode()
        {
            // Editing is possible only when connected and the alarm data have been loaded from the
            // device.
            this.IsEnabled = this.CheckIfIsConnectedMode() && this.m_Alarm != null && this.m_Alarm.Loaded;
        }

        /// <summary>
        /// Sets the alarm properties.
        /// </summary>
        private void SetAlarmProperties()
        {
            if (this.m_Alarm != null && this.m_AlarmSystem != null)
            {
                this.AlarmName = this.m_AlarmSystem.GetNameAlarm(this.m_Alarm.DeviceIndex);
                this.SerialNumber = this.m_Alarm.SerialNumber;

                // An empty or null reference is shown as a version-problem message rather than as
                // a blank field.
                if (!string.IsNullOrEmpty(this.m_Alarm.CommercialReference))
                {
                    CommercialReference = this.m_Alarm.CommercialReference;
                }
                else
                {
                    CommercialReference = LocalizationStrings.ErrorProblemVersion;
                }

                this.IsInhibited = this.m_AlarmSystem.GetConnectedAlarmInhibited(this.m_Alarm.DeviceIndex);

                // Set commercial designation language value
                this.SetCommercialDesignationLanguageValue();

                // Set relay number
                this.SetRelayNumberValue();

                //// Device number
                DeviceNumber = this.m_Alarm.DeviceNumber.ToString(CultureInfo.InvariantCulture);

                // Export is allowed offline, or online for installer and manufacturer users. It is
                // never allowed for AlarmDevice000Bo.
                this.IsExportConfigurationEnabled = (this.m_ConnectionService.Type != CommunicationType.None && (this.m_ConnectionService.UserTypeConnected == CommunicationUserType.Installer || this.m_ConnectionService.UserTypeConnected == CommunicationUserType.Administrator) || this.m_ConnectionService.Type == CommunicationType.None) && !(this.m_Alarm is AlarmDevice000Bo);
                // Import needs an installer or manufacturer user on a LAN or RS232 link, with the
                // alarm loaded. It is never allowed for AlarmDevice000Bo.
                this.IsImportConfigurationEnabled = (this.m_ConnectionService.UserTypeConnected == CommunicationUserType.Installer || this.m_ConnectionService.UserTypeConnected == CommunicationUserType.Administrator) && (this.m_ConnectionService.Type == CommunicationType.WebService || this.m_ConnectionService.Type == CommunicationType.Dongle) && this.m_Alarm.Loaded && !(this.m_Alarm is AlarmDevice000Bo);
            }
        }

        /// <summary>
        /// Sets the commercial designation language value.
        /// </summary>
        private void SetCommercialDesignationLanguageValue()
        {
            CultureInfo currentCultureInfo = this.LocalizationService.CurrentCulture;

            // The designation is looked up by the full culture name, for example "fr-FR". A
            // missing entry shows the version-problem message and does not fall back to another
            // language.
            if (currentCultureInfo != null && this.m_Alarm.CommercialDesignations.ContainsKey(currentCultureInfo.Name))
            {
                this.CommercialDesignation = this.m_Alarm.CommercialDesignations[currentCultureInfo.Name];
            }
            else
            {
                this.CommercialDesignation = LocalizationStrings.ErrorProblemVersion;
            }
        }

        /// <summary>
        /// Sets the relay number value.
        /// </summary>
        private void SetRelayNumberValue()
        {
            int relayNumber = this.m_AlarmSystem.GetConnectedAlarmRelayNumber(this.m_Alarm.DeviceIndex);

            // A relay number of zero or below means the siren has no relay, and the localized
            // "None" is shown.
            if (relayNumber > 0)
            {
                this.RelayNumber = relayNumber.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                this.RelayNumber = LocalizationStrings.None;
            }
        }

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            // Unsubscribing keeps the event aggregator from calling into this view model after the
            // view is closed.
            base.Cleanup();

            if (this.m_LanguageChangedToken != null)
            {
                this.EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(this.m_LanguageChangedToken);
            }

            if (this.m_DeviceUpdatedToken != null)
            {
                this.EventAggregator.GetEvent<DeviceUpdatedEvent>().Unsubscribe(this.m_DeviceUpdatedToken);
            }

            if (this.m_InstallationActionToken != null)
            {
                this.EventAggregator.GetEvent<InstallationActionEvent>().Unsubscribe(this.m_InstallationActionToken);
            }
        }

        /// <summary>
        /// Begins edit.
        /// </summary>
        public void BeginEdit()
        {
            this.m_AlarmNameCopy = this.m_AlarmName;
        }

        /// <summary>
        /// Cancels the edit.
        /// </summary>
        public void CancelEdit()
        {
            this.AlarmName = this.m_AlarmNameCopy;
        }

        /// <summary>
        /// Ends edit.
        /// </summary>
        public void EndEdit()
        {
            this.m_AlarmNameCopy = this.m_AlarmName;
        }

        /// <summary>
        /// Called when [apply event].
        /// </summary>
        protected override void OnApplyEvent()
        {
            // Commits the snapshot first, so a later Cancel does not undo the applied name.
            this.EndEdit();

            if (this.m_Alarm != null && this.m_AlarmSystem != null)
            {
                // A null name is normalized to an empty string before it is written to the system.
                if (string.IsNullOrEmpty(this.AlarmName))
                {
                    this.m_AlarmSystem.SetNameAlarm(this.m_Alarm.DeviceIndex, string.Empty);
                }
                else
                {
                    this.m_AlarmSystem.SetNameAlarm(this.m_Alarm.DeviceIndex, this.AlarmName);
                }
            }
        }

        /// <summary>
        /// Called when event is canceled
        /// </summary>
        protected override void OnCancelEvent()
        {
            this.CancelEdit();
        }

        /// <summary>
        /// On device updated event
        /// </summary>
        /// <param name="deviceChanged">the tuple of device type index id and device inova id</param>
        private void OnDeviceUpdatedEvent(Tuple<int, string> deviceChanged)
        {
            // The update counts only when both the device type and the Inova address match. Any
            // other device's update is ignored. Nothing is done while no alarm is set.
            if (this.m_Alarm != null && (int)this.m_Alarm.Type == deviceChanged.Item1 && this.m_Alarm.AddressInova == deviceChanged.Item2)
            {
                this.m_IsEdited = true;
            }
        }

        /// <summary>
        /// On installation action event
        /// </summary>
        /// <param name="installationAction">The new installation action</param>
        private void OnInstallationActionEvent(InstallationAction installationAction)
        {
            // After an import, the edited flag is taken from the business object instead of from
            // events. Other actions leave it unchanged.
            if (this.m_Alarm != null && (installationAction == InstallationAction.ImportInstallationBySimpleCopy ||
                installationAction == InstallationAction.ImportInstallationComplete))
            {
                this.m_IsEdited = this.m_Alarm.IsEdited;
            }
        }

        /// <summary>
        /// On culture info event
        /// </summary>
        /// <param name="cultureInfo">New culture info</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            base.OnCultureInfoChangedEvent(cultureInfo);

            // Reloads all properties so that localized texts (designation, None, the error string)
            // follow the new culture. This also overwrites an unapplied name edit.
            this.SetAlarmProperties();
        }

        /// <summary>
        /// Called when [create typical configuration command].
        /// </summary>
        private void OnCreateTypicalConfigurationCommand()
        {
            if (this.m_ImportExportTypicalConfigurationService != null && this.m_AlarmSystem != null && this.m_Alarm != null)
            {
                // The Inova id bytes are turned into hex without separators, for example
                // {0x0A,0x1B} gives "0A1B". The edited flag tells the service whether the device
                // has local changes.
                this.m_ImportExportTypicalConfigurationService.CreateTypicalConfiguration(BitConverter.ToString(this.m_AlarmSystem.GetConnectedAlarmInovaId(this.m_Alarm.DeviceIndex)).Replace("-", string.Empty), this.m_Alarm.Type, this.m_Alarm.RefCom, this.m_IsEdited);
            }
        }

        /// <summary>
        /// Called when [import typical configuration command].
        /// </summary>
        private void OnImportTypicalConfigurationCommand()
        {
            if (this.m_ImportExportTypicalConfigurationService != null && this.m_AlarmSystem != null && this.m_Alarm != null)
            {
                // The id is formatted the same way as in the create command, so both operations
                // refer to the same device key.
                this.m_ImportExportTypicalConfigurationService.ImportTypicalConfiguration(BitConverter.ToString(this.m_AlarmSystem.GetConnectedAlarmInovaId(this.m_Alarm.DeviceIndex)).Replace("-", string.Empty), this.m_Alarm.Type, this.m_Alarm.RefCom, this.m_IsEdited);
            }
        }
    }
}
