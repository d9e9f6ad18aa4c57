using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Relay;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Relay.ViewModels
{
    /// <summary>Class <c>RelayInformationsViewModel</c> define the ViewModel used by the View <c>RelayInformationsView</c>.</summary>
    /// <remarks>This ViewModel is constructed by the IoC (Unity container) when the module DeviceViewFinder is initialized.</remarks>
    public class RelayInformationsViewModel : CommonDeviceViewModel, IEditableObject, IImportExportConfigurationViewModel
    {
        #region PROPERTIES

        private bool m_IsEdited = false;
        private string m_DeviceNumber;
        private bool m_IsEnabled;

        private SubscriptionToken m_LanguageChangedToken;
        private SubscriptionToken m_DeviceUpdatedToken;
        private SubscriptionToken m_InstallationActionToken;

        private IRelayDeviceBo m_Relay;
        private IAlarmSystemDeviceBo m_AlarmSystem;
        private string m_RelayName;
        private string m_CommercialReference;
        private string m_CommercialDesignation;
        private string m_SerialNumber;
        private string m_RelayNameCopy;

        private IConfigurationService m_ConfigurationService;
        private IConnectionService m_ConnectionService;
        private IImportExportTypicalConfigurationService m_ImportExportTypicalConfigurationService;

        #region COMMANDS

        private bool m_IsInhibited;

        private DelegateCommand m_ActivateCommand;
        private DelegateCommand m_InhibitionCommand;

        /// <summary>Gets if the relay is inhibited.</summary>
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
                    RaisePropertyChanged(() => this.IsInhibited);
                }
            }
        }

        /// <summary>Gets the Inhibition command associated to the Inhibition button.</summary>
        public ICommand InhibitionCommand
        {
            get
            {
                if (m_InhibitionCommand == null)
                {
                    m_InhibitionCommand = new DelegateCommand(OnInhibitionCommand);
                }
                return this.m_InhibitionCommand;
            }
        }

        /// <summary>Gets the Activate command associated to the Activate button.</summary>
        public ICommand ActivateCommand
        {
            get
            {
                if (m_ActivateCommand == null)
                {
                    m_ActivateCommand = new DelegateCommand(OnActivateCommand);
                }
                return this.m_ActivateCommand;
            }
        }

        /// <summary>
        /// Gets or sets if the view is enabled
        /// </summary>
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

        #endregion

        /// <summary>Gets or sets the RelayName.</summary>
        public string RelayName
        {
            get
            {
                return this.m_RelayName;
            }

            set
            {
                // Setting the same name again changes nothing: no ValueChanged call and no
                // PropertyChanged notification.
                if (this.m_RelayName != value)
                {
                    // Raise the value changed event
                    if (ValueChanged != null)
                    {
                        // The handler is called before the field is assigned, so it receives the
                        // old value and the new one. Moving the assignment above this call would
                        // pass the new value twice.
                        ValueChanged(this, this.m_RelayName, value);
                    }
                    this.m_RelayName = value;
                    RaisePropertyChanged(() => this.RelayName);
                }
            }
        }

        /// <summary>Gets the max length to store the relay Name.</summary>        
        public int RelayNameMaxLength
        {
            get
            {
                // The alarm system limit is used only when both the relay and the alarm system are
                // known; otherwise the shared default length applies.
                return m_Relay != null && m_AlarmSystem != null ? m_AlarmSystem.GetNameRelayMaxLength() : DEVICE_DEFAULT_NAME_MAXLENGTH;
            }
        }

        /// <summary>Gets or sets the DeviceNumber,</summary>
        public string DeviceNumber
        {
            get
            {
                return this.m_DeviceNumber;
            }

            private set
            {
                if (this.m_DeviceNumber != value)
                {
                    this.m_DeviceNumber = value;
                    this.RaisePropertyChanged(() => this.DeviceNumber);
                }
            }
        }

        /// <summary>Gets the relay serial number.</summary>
        public string SerialNumber
        {
            get
            {
                return this.m_SerialNumber;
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

        /// <summary>Gets the relay commercial reference.</summary>
        public string CommercialReference
        {
            get
            {
                return this.m_CommercialReference;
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

        /// <summary>Gets the relay commercial designation.</summary>
        public string CommercialDesignation
        {
            get
            {
                return this.m_CommercialDesignation;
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

        /// <summary>Gets or sets the delegate when the value is changed</summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        private bool m_IsImportConfigurationEnabled;
        private bool m_IsExportConfigurationEnabled;

        /// <summary>
        /// Gets if the import configuration is enabled
        /// </summary>
        public bool IsImportConfigurationEnabled
        {
            get { return this.m_IsImportConfigurationEnabled; }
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
        /// Gets if the export configuration is enabled
        /// </summary>
        public bool IsExportConfigurationEnabled
        {
            get { return this.m_IsExportConfigurationEnabled; }
            private set
            {
                if (this.m_IsExportConfigurationEnabled != value)
                {
                    this.m_IsExportConfigurationEnabled = value;
                    this.RaisePropertyChanged(() => this.IsExportConfigurationEnabled);
                }
            }
        }

        private ICommand m_CreateTypicalConfigurationCommand;
        /// <summary>Gets the command to create a typical configuration</summary>
        public ICommand CreateTypicalConfigurationCommand
        {
            get
            {
                if (this.m_CreateTypicalConfigurationCommand == null)
                {
                    this.m_CreateTypicalConfigurationCommand = new DelegateCommand(OnCreateTypicalConfigurationCommand);
                }

                return this.m_CreateTypicalConfigurationCommand;
            }
        }

        private ICommand m_ImportTypicalConfigurationCommand;
        /// <summary>Gets the command to import a typical configuration</summary>
        public ICommand ImportTypicalConfigurationCommand
        {
            get
            {
                if (this.m_ImportTypicalConfigurationCommand == null)
                {
                    this.m_ImportTypicalConfigurationCommand = new DelegateCommand(OnImportTypicalConfigurationCommand);
                }

                return this.m_ImportTypicalConfigurationCommand;
            }
        }
        #endregion PROPERTIES

        #region CONSTRUCTOR

        /// <summary>Initializes a new instance of the RelayInformationsViewModel class.</summary>
        /// <param name="configurationService">The configuration service injected.</param>
        /// <param name="connectionService">The connection service injected.</param>
        /// <param name="importExportTypicalConfigurationService">The import/export typical configuration service injected</param>
        public RelayInformationsViewModel(IConfigurationService configurationService, IConnectionService connectionService, IImportExportTypicalConfigurationService importExportTypicalConfigurationService)
        {
            // Each missing dependency is logged before the exception is thrown, so construction
            // failures inside the container are recorded.
            if (configurationService == null)
            {
                string message = this.GetType().Name + " - Constructor 'RelayInformationsViewModel' - The parameter 'configurationService' is null.";
                this.Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            m_ConfigurationService = configurationService;

            if (connectionService == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'connectionService' is null.";
                this.Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                throw new ArgumentNullException("connectionService", "The parameter 'connectionService' is null");
            }
            m_ConnectionService = connectionService;

            if (importExportTypicalConfigurationService == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'importExportTypicalConfigurationService' is null.";
                this.Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                throw new ArgumentNullException("importExportTypicalConfigurationService", "The parameter 'importExportTypicalConfigurationService' is null");
            }

            m_ImportExportTypicalConfigurationService = importExportTypicalConfigurationService;

            // Gets the current alarm system
            this.m_AlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

            // Registers to the CultureInfoChangedEvent from Mediator to be informed when the current culture have changed.
            this.m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
            
            // Registers to the DeviceUpdatedEvent from Mediator to be informed when a device is updated.
            this.m_DeviceUpdatedToken = EventAggregator.GetEvent<DeviceUpdatedEvent>().Subscribe(OnDeviceUpdatedEvent);

            this.m_InstallationActionToken = EventAggregator.GetEvent<InstallationActionEvent>().Subscribe(OnInstallationActionEvent);
        }

        /// <summary>Initialize the ViewModel.</summary>
        /// <param name="relay">the selected relay</param>
        public void Initialize(IRelayDeviceBo relay)
        {
            this.m_Relay = relay;

            if (m_Relay != null && m_AlarmSystem != null)
            {
                // Set the relay values
                SetRelayProperties();
            }

            // Set if the view is editable or not 
            SetConnectionMode();

            // The snapshot is taken after SetRelayProperties, so a later cancel restores the name
            // read from the alarm system. If the relay or alarm system is null, the snapshot is
            // the previous name, which may still be null.
            BeginEdit();
        }


        /// <summary>
        /// Execute Activate commande.
        /// </summary>
        private void OnActivateCommand()
        {
            // Both commands only publish a request; IsInhibited is not changed here and is
            // refreshed only when SetRelayProperties runs again. m_Relay must be set, because a
            // null relay would throw here.
            this.EventAggregator.GetEvent<DeviceRequestInhibitionEvent>().Publish(new SendInhibitionCommandEventArgs(TypeDevice.Relay, m_Relay.DeviceNumber, m_Relay.DeviceIndex, false));
        }

        /// <summary>
        /// Execute Inhibition commande.
        /// </summary>
        private void OnInhibitionCommand()
        {
            this.EventAggregator.GetEvent<DeviceRequestInhibitionEvent>().Publish(new SendInhibitionCommandEventArgs(TypeDevice.Relay, m_Relay.DeviceNumber, m_Relay.DeviceIndex, true));
        }

        /// <summary>
        /// Set the different information accessibility
        /// </summary>
        private void SetConnectionMode()
        {
            // The view is editable only in connected mode and only for a relay that is not null
            // and is loaded. A relay that is present but not loaded stays read-only.
            this.IsEnabled = CheckIfIsConnectedMode() && (m_Relay != null && m_Relay.Loaded);
        }

        /// <summary>Set the current relay properties values</summary>
        private void SetRelayProperties()
        {
            if (m_Relay != null && m_AlarmSystem != null)
            {
                // Update name
                RelayName = m_AlarmSystem.GetNameRelay(m_Relay.DeviceIndex);
                SerialNumber = m_Relay.SerialNumber;

                // A missing or empty reference shows the localized version error text instead of a
                // blank field.
                if (m_Relay != null && !string.IsNullOrEmpty(m_Relay.CommercialReference))
                {
                    this.CommercialReference = m_Relay.CommercialReference;
                }
                else
                {
                    this.CommercialReference = LocalizationStrings.ErrorProblemVersion;
                }
                this.IsInhibited = m_AlarmSystem.GetConnectedRelayInhibited(m_Relay.DeviceIndex);

                this.SetCommercialDesignationLanguageValue();
                // InvariantCulture keeps the number's format the same whatever language the
                // application uses.
                this.DeviceNumber = m_Relay.DeviceNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);

                // Export needs no particular user when there is no connection; with a connection
                // only a technician or an installer may export. A relay of type RelayDevice000Bo
                // can never export, whatever the connection.
                this.IsExportConfigurationEnabled = ((m_ConnectionService.Type != CommunicationType.None) && ((m_ConnectionService.UserTypeConnected == CommunicationUserType.Installer) || (m_ConnectionService.UserTypeConnected == CommunicationUserType.Installer)) || (m_ConnectionService.Type == CommunicationType.None)) && !(m_Relay is Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Relay.RelayDevice000Bo);

                // Import is stricter than export: it needs a technician or installer on a USB or
                // Radio link and a loaded relay, so it is never enabled offline. A
                // RelayDevice000Bo is excluded here too.
                this.IsImportConfigurationEnabled = ((m_ConnectionService.UserTypeConnected == CommunicationUserType.Installer) || (m_ConnectionService.UserTypeConnected == CommunicationUserType.Installer))
                    && ((m_ConnectionService.Type == CommunicationType.Dongle) || (m_ConnectionService.Type == CommunicationType.Dongle))
                    && m_Relay.Loaded && !(m_Relay is Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Relay.RelayDevice000Bo);
            }
        }

        /// <summary>Set the device the commercial designation return the value in the good language.</summary>
        private void SetCommercialDesignationLanguageValue()
        {
            CultureInfo cultureInfo = this.LocalizationService.CurrentCulture;

            // Set the commercial designation return the value in the good language.
            if (cultureInfo != null && m_Relay.CommercialDesignations.ContainsKey(cultureInfo.Name))
            {
                this.CommercialDesignation = m_Relay.CommercialDesignations[cultureInfo.Name];
            }
            else
            {
                this.CommercialDesignation = LocalizationStrings.ErrorProblemVersion;
            }
        }
        #endregion

        #region METHODS

        /// <summary>Call when the module is unintialized.</summary>
        public override void Cleanup()
        {
            base.Cleanup();

            // Each token exists only if its subscription succeeded in the constructor;
            // unsubscribing stops the aggregator from calling back into a cleaned-up instance.
            if (this.m_LanguageChangedToken != null)
            {
                this.EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            }
            if (this.m_DeviceUpdatedToken != null)
            {
                this.EventAggregator.GetEvent<DeviceUpdatedEvent>().Unsubscribe(m_DeviceUpdatedToken);
            }
            if (this.m_InstallationActionToken != null)
            {
                this.EventAggregator.GetEvent<InstallationActionEvent>().Unsubscribe(m_InstallationActionToken);
            }
        }

        #region Delegate actions from IEditObjectInterface

        /// <summary>Call when we would modifying the properties values.</summary>
        public void BeginEdit()
        {
            // Save values of the properties
            this.m_RelayNameCopy = this.m_RelayName;
        }

        /// <summary>Event raised when you push on the button cancel on the editing view. Used to turns the modification and save the previous values.</summary>
        public void CancelEdit()
        {
            // Going through the property rather than the field raises ValueChanged and
            // PropertyChanged, so the view shows the restored name.
            this.RelayName = this.m_RelayNameCopy;
        }

        /// <summary>Event raised when you push on the button apply on the editing view. Used to save modification.</summary>
        public void EndEdit()
        {
            this.m_RelayNameCopy = this.m_RelayName;
        }

        /// <summary>Implement this method to execute the apply event.</summary>
        protected override void OnApplyEvent()
        {
            // The snapshot is updated first, so a cancel after an apply keeps the applied name and
            // does not bring back the older one.
            this.EndEdit();

            // Set the relay properties in the device object
            if (m_Relay != null && m_AlarmSystem != null)
            {
                // Update the relay name
                if (string.IsNullOrEmpty(RelayName))
                {
                    m_AlarmSystem.SetNameRelay(m_Relay.DeviceIndex, string.Empty);
                }
                else
                {
                    m_AlarmSystem.SetNameRelay(m_Relay.DeviceIndex, RelayName);
                }
            }
        }

        /// <summary>Implement this method to execute the cancel event.</summary>
        protected override void OnCancelEvent()
        {
            this.CancelEdit();
        }
        #endregion

        /// <summary>Method called when the devices are updated</summary>
        /// <param name="deviceChanged">the device updated</param>
        private void OnDeviceUpdatedEvent(Tuple<int, string> deviceChanged)
        {
            // A device matches only when both its type and its AddressInova agree. Ignored while
            // no relay is set: these handlers are subscribed in the constructor, before Initialize.
            if (this.m_Relay != null && (int)this.m_Relay.Type == deviceChanged.Item1 && this.m_Relay.AddressInova == deviceChanged.Item2)
            {
                this.m_IsEdited = true;
            }
        }

        /// <summary>Method called when the installation state change</summary>
        /// <param name="installationAction">the installation action done</param>
        private void OnInstallationActionEvent(Infrastructure.Enums.InstallationAction installationAction)
        {
            if (this.m_Relay != null && (installationAction == Infrastructure.Enums.InstallationAction.CancelEdit || installationAction == Infrastructure.Enums.InstallationAction.Save))
            {
                // After a save or discard, the edited flag follows the relay's own state; other
                // installation actions leave it unchanged.
                this.m_IsEdited = this.m_Relay.IsEdited;
            }
        }

        /// <summary>Method callend when the application language is changed</summary>
        /// <param name="cultureInfo">the new language</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            base.OnCultureInfoChangedEvent(cultureInfo);
            // The designation depends on the culture, so every relay property is read again. Any
            // pending unsaved name edit is replaced by the stored name.
            SetRelayProperties();
        }

        #region IImportExportConfigurationViewModel members
        /// <summary>
        /// Manage the command to create a typical configuration
        /// </summary>
        private void OnCreateTypicalConfigurationCommand()
        {
            if (this.m_ImportExportTypicalConfigurationService != null && this.m_AlarmSystem != null && m_Relay != null)
            {
                // The id bytes are written as hexadecimal with no separators, for example bytes 0A
                // 1B become "0A1B".
                string inovaID = BitConverter.ToString(this.m_AlarmSystem.GetConnectedRelayInovaId(this.m_Relay.DeviceIndex)).Replace("-", string.Empty);
                // m_IsEdited tells the service whether this relay has changed since it was last
                // saved or discarded.
                this.m_ImportExportTypicalConfigurationService.CreateTypicalConfiguration(inovaID, this.m_Relay.Type, this.m_Relay.RefCom, this.m_IsEdited);
            }
        }

        /// <summary>
        /// Manage the command to import a typical configuration
        /// </summary>
        private void OnImportTypicalConfigurationCommand()
        {
            if (this.m_ImportExportTypicalConfigurationService != null && this.m_AlarmSystem != null && m_Relay != null)
            {
                string inovaID = BitConverter.ToString(this.m_AlarmSystem.GetConnectedRelayInovaId(this.m_Relay.DeviceIndex)).Replace("-", string.Empty);
                this.m_ImportExportTypicalConfigurationService.ImportTypicalConfiguration(inovaID, this.m_Relay.Type, this.m_Relay.RefCom, this.m_IsEdited);
            }
        }

        #endregion IImportExportConfigurationViewModel members

        #endregion
    }
}
