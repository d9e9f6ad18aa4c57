/*
 * Shows one detector's details for data binding and lets its name be edited, applied or cancelled.
 * Initialize stores the detector and the associated command address, looks up the command device,
 * fills the display properties, computes IsEnabled and then calls BeginEdit. Name edits go through
 * DetectorName, which calls ValueChanged. Apply writes the name into the detector and the alarm
 * system, and cancel restores the snapshot. The inhibit, activate and navigation commands only
 * publish aggregator events. Culture, device-updated and installation-action events are subscribed
 * in the constructor and must be released through Cleanup; the alarm system is read once at
 * construction, so Initialize must come after the constructor.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    /// <summary>
    /// View model for detectors generic informations
    /// </summary>
    public class DetectorInformationsViewModel : CommonDeviceViewModel, IEditableObject
    {
        /// <summary>
        /// Commands
        /// </summary>
        private ICommand m_AssociatedCommandCommand = null;

        /// <summary>
        /// Services managed by Unity IoC container
        /// </summary>
        private IConfigurationService m_ConfigurationService = null; // inverse of control Unity

        /// <summary>
        /// Informations (properties)
        /// </summary>
        private AlarmSystemLearnedDeviceBo m_AssociatedCommand = null;
        /// <summary>
        /// Used twice: Initialize matches it against the InovaId of the alarm system's command
        /// devices, and GoToAssociatedCommand publishes it as the navigation target.
        /// </summary>
        private string m_AssociatedCommandAddressInova = null;
        private string m_ButtonContentAssociatedCommand = null;
        private bool m_HasAssociatedCommand = false;
        /// <summary>
        /// Written by the device-updated and installation-action handlers.
        /// </summary>
        private bool m_IsEdited = false;
        /// <summary>
        /// Filled from the detector's DeviceNumber, formatted with the invariant culture, so it
        /// never shows culture-specific digits or separators.
        /// </summary>
        private string m_DeviceNumber = null; // displayed as human number (not index)
        private bool m_IsEnabled = false; // edit enable
        private bool m_IsIntrusion = false; // envelope
        /// <summary>
        /// The three subscription tokens are kept only so that Cleanup can unsubscribe each
        /// handler. Without that, the aggregator would keep calling into this view model after it
        /// is discarded.
        /// </summary>
        private SubscriptionToken m_LanguageChangedToken = null;
        private SubscriptionToken m_DeviceUpdatedToken = null;
        private SubscriptionToken m_InstallationActionToken = null;
        /// <summary>
        /// Stays null until Initialize runs. Most methods check it for null, but the inhibit and
        /// activate handlers read it directly.
        /// </summary>
        private IDetectorDeviceBo m_Detector = null;
        private IAlarmSystemDeviceBo m_AlarmSystem = null;

        /// <summary>
        /// Informations (properties)
        /// </summary>
        private string m_DetectorName = null;

        // cache
        private string m_CommercialReference = null; // informations
        private string m_CommercialDesignation = null; // informations
        private string m_SerialNumber = null;
        /// <summary>
        /// Holds the name snapshot that the IEditableObject methods use. CancelEdit restores it,
        /// and BeginEdit and EndEdit both refresh it.
        /// </summary>
        private string m_DetectorNameCopy = null;
        private string m_RelayNumber = null;
        private string m_EnvelopeNumber = null;
        private bool m_IsInhibited = false;
        private DelegateCommand m_ActivateCommand = null;
        private DelegateCommand m_InhibitionCommand = null;
        private IConnectionService m_ConnectionService;
        private IImportExportTypicalConfigurationService m_ImportExportTypicalConfigurationService;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configurationService">the configuration service</param>
        public DetectorInformationsViewModel(
            IConfigurationService configurationService, IConnectionService connectionService,
            IImportExportTypicalConfigurationService importExportTypicalConfigurationService)
        {
            // services
            if (configurationService == null)
            {
                // Each required service is checked in turn; a null one is logged as an exception
                // and then rejected. Because the checks come first, a failed construction never
                // reaches the event subscriptions below.
                string message = this.GetType().Name + " - Constructor 'DetectorInformationsViewModel 'configurationService' is null.";
                this.Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            this.m_ConfigurationService = configurationService;

            if (connectionService == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'connectionService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("connectionService", "The parameter 'connectionService' is null");
            }

            m_ConnectionService = connectionService;

            if (importExportTypicalConfigurationService == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'importExportTypicalConfigurationService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("importExportTypicalConfigurationService", "The parameter 'importExportTypicalConfigurationService' is null");
            }
            // The import/export service is stored here, after the same log-and-throw null check as
            // the other two services.
            m_ImportExportTypicalConfigurationService = importExportTypicalConfigurationService;

            // informations
            this.m_AlarmSystem = this.m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

            // register to events
            this.m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(this.OnCultureInfoChangedEvent);

            // The alarm system was captured just above with an as-cast, so it stays null when the
            // current alarm system is not an IAlarmSystemDeviceBo. In that case Initialize and
            // most setters leave the display untouched. The tokens for these subscriptions and for
            // the culture subscription are released in Cleanup.
            this.m_DeviceUpdatedToken = EventAggregator.GetEvent<DeviceUpdatedEvent>().Subscribe(this.OnDeviceUpdatedEvent);

            this.m_InstallationActionToken = EventAggregator.GetEvent<InstallationActionEvent>().Subscribe(this.OnInstallationActionEvent);
        }

        #region DP Binding, DetectorInformationsView + 4 SubViews, ViewActiveElementIndex=7, NavigationView + 1 SubViews, ViewActiveElementIndex=0

        #region ICommand, informations

        /// <summary>
        /// Get the command to go to the device in the installation tree
        /// </summary>
        public ICommand AssociatedCommandCommand
        {
            get
            {
                // Created lazily on the first read and then reused, so every binding gets the same
                // command instance.
                if (this.m_AssociatedCommandCommand == null)
                {
                    this.m_AssociatedCommandCommand = new DelegateCommand(this.GoToAssociatedCommand);
                }
                return this.m_AssociatedCommandCommand;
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
                // The property-changed notification is raised only when the value really changes.
                // SetDetectorProperties sets this from the alarm system's inhibition state for the
                // detector's index.
                if (!value.Equals(this.m_IsInhibited))
                {
                    this.m_IsInhibited = value;
                    this.RaisePropertyChanged(() => IsInhibited);
                }
            }
        }

        /// <summary>
        /// Get inhibition command
        /// </summary>
        public ICommand InhibitionCommand
        {
            get
            {
                // Lazily created like the other commands. It publishes an inhibition request with
                // the flag set to true, while ActivateCommand publishes the same request with
                // false.
                if (this.m_InhibitionCommand == null)
                {
                    this.m_InhibitionCommand = new DelegateCommand(this.OnInhibitionCommand);
                }
                return this.m_InhibitionCommand;
            }
        }

        public ICommand ActivateCommand
        {
            get
            {
                if (this.m_ActivateCommand == null)
                {
                    this.m_ActivateCommand = new DelegateCommand(this.OnActivateCommand);
                }
                return this.m_ActivateCommand;
            }
        }

        public string ButtonContentAssociatedCommand
        {
            get { return m_ButtonContentAssociatedCommand; }
            set
            {
                // The fields below are all filled by SetDetectorProperties. Each setter follows
                // the same rule: notify only when the value differs, using string value equality
                // for the text fields.
                if (m_ButtonContentAssociatedCommand != value)
                {
                    m_ButtonContentAssociatedCommand = value;
                    RaisePropertyChanged(() => ButtonContentAssociatedCommand);
                }
            }
        }

        public bool HasAssociatedCommand
        {
            get { return m_HasAssociatedCommand; }
            set
            {
                if (this.m_HasAssociatedCommand != value)
                {
                    this.m_HasAssociatedCommand = value;
                    RaisePropertyChanged(() => HasAssociatedCommand);
                }
            }
        }

        /// <summary>
        /// Enabled state
        /// </summary>
        public bool IsEnabled
        {
            get { return this.m_IsEnabled; }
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
        /// Envelope intrusion
        /// </summary>
        public bool IsIntrusion
        {
            get { return this.m_IsIntrusion; }
            set
            {
                if (this.m_IsIntrusion != value)
                {
                    this.m_IsIntrusion = value;
                    this.RaisePropertyChanged(() => this.IsIntrusion);
                }
            }
        }

        /// <summary>
        /// Get/Set the name of the detector
        /// </summary>
        public string DetectorName
        {
            get { return this.m_DetectorName; }
            set
            {
                if (this.m_DetectorName != value)
                {
                    // ValueChanged is called before the field changes, with the old and the new
                    // name as arguments. It fires for every real change, including ones made by
                    // CancelEdit or a reload in SetDetectorProperties, not only for user typing.
                    if (this.ValueChanged != null)
                    {
                        this.ValueChanged(this, this.m_DetectorName, value);
                    }
                    this.m_DetectorName = value;
                    this.RaisePropertyChanged(() => this.DetectorName);
                }
            }
        }

        public int DetectorNameMaxLength
        {
            get
            {
                // Computed again on each read and not stored, so SetDetectorProperties has to
                // announce its change by hand.
                return GetCurrentDetectorNameMaxLength();
            }
        }

        /// <summary>
        /// Getter, device number
        /// </summary>
        public string DeviceNumber
        {
            get { return this.m_DeviceNumber; }
            private set
            {
                if (this.m_DeviceNumber != value)
                {
                    this.m_DeviceNumber = value;
                    this.RaisePropertyChanged(() => this.DeviceNumber);
                }
            }
        }

        /// <summary>
        /// Get/Set envelope number
        /// </summary>
        public string EnvelopeNumber
        {
            get { return this.m_EnvelopeNumber; }
            set
            {
                if (this.m_EnvelopeNumber != value)
                {
                    this.m_EnvelopeNumber = value;
                    this.RaisePropertyChanged(() => this.EnvelopeNumber);
                }
            }
        }

        /// <summary>
        /// Get/Set relay number
        /// </summary>
        public string RelayNumber
        {
            get { return m_RelayNumber; }
            set
            {
                if (this.m_RelayNumber != value)
                {
                    this.m_RelayNumber = value;
                    this.RaisePropertyChanged(() => this.RelayNumber);
                }
            }
        }

        /// <summary>
        /// Get/Set serial number
        /// </summary>
        public string SerialNumber
        {
            get { return this.m_SerialNumber; }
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
        /// Get/Set the commercial reference
        /// </summary>
        public string CommercialReference
        {
            get { return this.m_CommercialReference; }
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
        /// Get/Set the commercial designation
        /// </summary>
        public string CommercialDesignation
        {
            get { return this.m_CommercialDesignation; }
            set
            {
                if (this.m_CommercialDesignation != value)
                {
                    this.m_CommercialDesignation = value;
                    this.RaisePropertyChanged(() => this.CommercialDesignation);
                }
            }
        }
        #endregion

        #region Delegate
        /// <summary>
        /// Delegate on value changed
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }
        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// Initialize this view model
        /// </summary>
        public void Initialize(IDetectorDeviceBo detector, string associatedCommandAddressInova)
        {
            m_Detector = detector;
            m_AssociatedCommandAddressInova = associatedCommandAddressInova;

            // The display properties are filled only when both the detector and the alarm system
            // exist; otherwise they keep their previous values. When the address is empty,
            // m_AssociatedCommand is not reset and keeps whatever an earlier call found.
            if (m_Detector != null && m_AlarmSystem != null)
            {
                if (!string.IsNullOrEmpty(m_AssociatedCommandAddressInova))
                {
                    // FirstOrDefault returns null when no command device has this InovaId. The
                    // associated-command button then stays unset.
                    m_AssociatedCommand = m_AlarmSystem.CommandDevices.FirstOrDefault(x => x.InovaId == m_AssociatedCommandAddressInova);
                }
                SetDetectorProperties();
            }

            // Runs even with a null detector, which makes IsEnabled false.
            this.SetConnectionMode();

            // Called last, so the snapshot holds the name just loaded. A later cancel then returns
            // to the model's name.
            this.BeginEdit();
        }

        /// <summary>
        /// Active maintenance
        /// </summary>
        private void OnActivateCommand()
        {
            // Reads DeviceNumber and DeviceIndex from the detector set by Initialize. The final
            // false asks for inhibition to be lifted, while OnInhibitionCommand sends true.
            EventAggregator.GetEvent<DeviceRequestInhibitionEvent>().Publish(
                new SendInhibitionCommandEventArgs(
                        TypeDevice.Detector,
                        m_Detector.DeviceNumber,
                        m_Detector.DeviceIndex,
                        false));
        }

        /// <summary>
        /// Inhibition handler
        /// </summary>
        private void OnInhibitionCommand()
        {
            // Publishes the same request as OnActivateCommand, but with the flag set to true.
            EventAggregator.GetEvent<DeviceRequestInhibitionEvent>().Publish(
                new SendInhibitionCommandEventArgs(
                        TypeDevice.Detector,
                        m_Detector.DeviceNumber,
                        m_Detector.DeviceIndex,
                        true));
        }

        /// <summary>
        /// Set connection mode
        /// </summary>
        private void SetConnectionMode()
        {
            // Editing is allowed only when the base class reports connected mode and a detector is
            // present and loaded. All three conditions must hold.
            this.IsEnabled = CheckIfIsConnectedMode() && m_Detector != null && m_Detector.Loaded;
        }

        /// <summary>
        /// Set device informations
        /// </summary>
        private void SetDetectorProperties()
        {
            // set informations
            if (this.m_Detector != null && this.m_AlarmSystem != null)
            {
                // The maximum length depends on the detector type, so its change is raised before
                // the new name is assigned.
                this.RaisePropertyChanged(() => this.DetectorNameMaxLength);
                // Assigning through the property raises ValueChanged whenever the model's name
                // differs from the current one.
                this.DetectorName = this.GetCurrentDetectorName();

                // serial number
                this.SerialNumber = this.m_ConfigurationService.GetSerialNumberDisplayed(this.m_Detector.SerialNumber);

                // now set reference
                if (m_Detector != null && !string.IsNullOrEmpty(m_Detector.CommercialReference))
                {
                    // An empty or missing commercial reference is shown as the localized
                    // ErrorProblemVersion text.
                    CommercialReference = m_Detector.CommercialReference;
                }
                else
                {
                    CommercialReference = LocalizationStrings.ErrorProblemVersion;
                }
                // set inhibition
                IsInhibited = m_AlarmSystem.GetConnectedDetectorInhibited(m_Detector.DeviceIndex) == AlarmSystemFunctionState.Active;

                // now set CommercialDesignation
                this.SetCommercialDesignationLanguageValue();

                // set envelope
                IsIntrusion = m_AlarmSystem.GetConnectedDetectorIsIntrusion(m_Detector.DeviceIndex);

                // set envelope number
                if (IsIntrusion)
                {
                    // The envelope number is refreshed only for intrusion detectors; otherwise
                    // EnvelopeNumber keeps its earlier text.
                    this.SetEnvelopeNumberValue();
                }

                // set relay number
                this.SetRelayNumberValue();

                // set device number
                this.DeviceNumber = m_Detector.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                // HasAssociatedCommand is only ever set to true here. When no command is found, it
                // keeps its previous value.
                if (this.m_AssociatedCommand != null)
                {
                    this.HasAssociatedCommand = true;
                    // Reads CurrentAlarmSystem again rather than using m_AlarmSystem. The button
                    // takes the command's stored name; an empty name falls back to the localized
                    // Command label plus its number, for example DeviceNumber 3 gives that label
                    // followed by " 3".
                    if (this.m_ConfigurationService.CurrentAlarmSystem is IAlarmSystemDeviceBo)
                    {
                        this.ButtonContentAssociatedCommand =
                            ((IAlarmSystemDeviceBo)this.m_ConfigurationService.CurrentAlarmSystem).GetNameCommand(this.m_AssociatedCommand.DeviceIndex);
                        if (string.IsNullOrEmpty(this.ButtonContentAssociatedCommand))
                        {
                            this.ButtonContentAssociatedCommand = LocalizationStrings.Command + " " + this.m_AssociatedCommand.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set current language to commercial designation
        /// after a language changed event
        /// </summary>
        private void SetCommercialDesignationLanguageValue()
        {
            // The lookup uses the exact culture name, such as "fr-FR", with no fallback to the
            // neutral "fr". A missing key, or a null culture, shows ErrorProblemVersion.
            CultureInfo cultureInfo = LocalizationService.CurrentCulture;
            if (cultureInfo != null && (this.m_Detector.CommercialDesignations.ContainsKey(cultureInfo.Name)))
            {
                CommercialDesignation = this.m_Detector.CommercialDesignations[cultureInfo.Name];
            }
            else
            {
                CommercialDesignation = LocalizationStrings.ErrorProblemVersion;
            }

        }

        /// <summary>
        /// Set Envelop number
        /// </summary>
        private void SetEnvelopeNumberValue()
        {
            // For IsCarirWithVideo detectors the envelope comes from the detector object's own
            // EnvelopeNumber. For all others it comes from the alarm system, looked up by the
            // detector's index.
            if (IsCarirWithVideo())
            {
                switch (((DetectorDevice704Bo)m_Detector).EnvelopeNumber)
                {
                    case CarirEnvelopeNumber.Intrusion:
                        this.EnvelopeNumber = LocalizationStrings.Intrusion;
                        break;
                    case CarirEnvelopeNumber.Prealarm:
                        this.EnvelopeNumber = LocalizationStrings.Prealarm;
                        break;
                    case CarirEnvelopeNumber.Dissuasion:
                        this.EnvelopeNumber = LocalizationStrings.Dissuasion;
                        break;
                    case CarirEnvelopeNumber.Warning:
                        this.EnvelopeNumber = LocalizationStrings.Warning;
                        break;
                    default:
                        // Any other value shows an empty string.
                        this.EnvelopeNumber = string.Empty;
                        break;
                }
            }
            else
            {
                switch (m_AlarmSystem.GetConnectedDetectorEnvelopeNumber(m_Detector.DeviceIndex))
                {
                    // Only this branch has an Inactive label. Unconnected and unknown values show
                    // an empty string.
                    case DetectorEnvelopeNumber.Inactive:
                        this.EnvelopeNumber = LocalizationStrings.Inactive;
                        break;
                    case DetectorEnvelopeNumber.Intrusion:
                        this.EnvelopeNumber = LocalizationStrings.Intrusion;
                        break;
                    case DetectorEnvelopeNumber.Prealarm:
                        this.EnvelopeNumber = LocalizationStrings.Prealarm;
                        break;
                    case DetectorEnvelopeNumber.Dissuasion:
                        this.EnvelopeNumber = LocalizationStrings.Dissuasion;
                        break;
                    case DetectorEnvelopeNumber.Warning:
                        this.EnvelopeNumber = LocalizationStrings.Warning;
                        break;
                    case DetectorEnvelopeNumber.Unconnected:
                    default:
                        this.EnvelopeNumber = string.Empty;
                        break;
                }
            }
        }

        /// <summary>
        /// Set relay number
        /// </summary>
        private void SetRelayNumberValue()
        {
            // A relay number of zero or less means no relay: 0 shows the localized None text,
            // while 2 shows "2".
            int relayNumber = m_AlarmSystem.GetConnectedDetectorRelayNumber(m_Detector.DeviceIndex);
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
        /// Free resources
        /// </summary>
        public override void Cleanup()
        {
            // Base cleanup runs first. Then each subscription that was actually made is released
            // with its token.
            base.Cleanup();
            if (this.m_LanguageChangedToken != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(this.m_LanguageChangedToken);
            }
            if (this.m_DeviceUpdatedToken != null)
            {
                EventAggregator.GetEvent<DeviceUpdatedEvent>().Unsubscribe(this.m_DeviceUpdatedToken);
            }
            if (this.m_InstallationActionToken != null)
            {
                EventAggregator.GetEvent<InstallationActionEvent>().Unsubscribe(this.m_InstallationActionToken);
            }
        }
        #endregion

        #region IEditableObject
        /// <summary>
        /// Cache a copy of bound datas
        /// </summary>
        public void BeginEdit()
        {
            // Copies the field directly, so taking the snapshot raises no notifications.
            this.m_DetectorNameCopy = this.m_DetectorName;
        }

        /// <summary>
        /// Revert to a cached copy of bound datas
        /// </summary>
        public void CancelEdit()
        {
            // Restores the snapshot through the property setter, so PropertyChanged and
            // ValueChanged fire whenever the name differs.
            this.DetectorName = this.m_DetectorNameCopy;
        }

        /// <summary>
        /// Cache a new cached copy of bound datas
        /// </summary>
        public void EndEdit()
        {
            // Accepts the current name as the new snapshot, so a later CancelEdit returns to this
            // value.
            this.m_DetectorNameCopy = this.m_DetectorName;
        }
        #endregion

        #region Action handlers
        /// <summary>
        /// Do some stuff on apply 
        /// BEWARE user can change selected device without unselecting current selection
        /// as well as select a new one, resulting in none apply event to be fired
        /// let's be prepared
        /// </summary>
        protected override void OnApplyEvent()
        {
            // The edit is committed before the model is written, so a cancel that follows the
            // apply keeps the applied name.
            this.EndEdit();

            if (this.m_Detector != null && this.m_AlarmSystem != null)
            {
                // set detector name
                string name = string.IsNullOrEmpty(this.DetectorName) ? string.Empty : this.DetectorName;
                // A null or empty name is written as an empty string.
                SetCurrentDetectorName(name);
            }
        }

        /// <summary>
        /// Revert cached data on cancel
        /// </summary>
        protected override void OnCancelEvent()
        {
            this.CancelEdit();
        }

        private void GoToAssociatedCommand()
        {
            // The payload pairs the Command tree-node category, cast to int, with the command's
            // address.
            EventAggregator.GetEvent<DeviceNavigationRequestEvent>().
                                Publish(Tuple.Create((int)Infrastructure.Enums.TreeViewNodeCategory.Command, m_AssociatedCommandAddressInova));
        }
        #endregion

        #region Methods
        /// <summary>
        /// Get the maximum authorized length of name for current detector in a standardized way
        /// </summary>
        /// <returns>Return the maximum length in number of characters</returns>
        private int GetCurrentDetectorNameMaxLength()
        {
            // The default constant is kept only when there is no alarm system and the detector is
            // not an IsCarirWithVideo detector.
            int detectorNameMaxLength = DEVICE_DEFAULT_NAME_MAXLENGTH;

            // retrieve model
            if (this.m_Detector != null)
            {
                // maximum length depends on detector type
                if (IsCarirWithVideo())
                {
                    // IsCarirWithVideo detectors take the limit from the detector object itself;
                    // all others take it from the alarm system's detector-name limit.
                    detectorNameMaxLength = ((DetectorDevice704Bo)m_Detector).ModuleSystemIdMaxLength();
                }
                else if (this.m_AlarmSystem != null)
                {
                    detectorNameMaxLength = this.m_AlarmSystem.GetNameDetectorMaxLength();
                }
            }
            else if (this.m_AlarmSystem != null)
            {
                detectorNameMaxLength = this.m_AlarmSystem.GetNameDetectorMaxLength();
            }

            return detectorNameMaxLength;
        }

        /// <summary>
        /// Get detector name
        /// </summary>
        private string GetCurrentDetectorName()
        {
            // Returns an empty string when there is no detector, or when a detector of another
            // type has no alarm system to ask.
            string detectorName = string.Empty;

            // retrieve model
            if (this.m_Detector != null)
            {
                // get name depends on detector type
                if (IsCarirWithVideo())
                {
                    detectorName = ((DetectorDevice704Bo)m_Detector).ModuleSystemId;
                }
                else if (this.m_AlarmSystem != null)
                {
                    detectorName = this.m_AlarmSystem.GetNameDetector(m_Detector.DeviceIndex);
                }
            }
            return detectorName;
        }

        /// <summary>
        /// Update detector name, if it has changed, the alarm system will generate a "detector value changed" event
        /// </summary>
        public void UpdateCurrentDetectorNameAlarmSystem()
        {
            // Runs only when editing is enabled and the detector is an IsCarirWithVideo detector.
            // It compares the values already held in the detector object against the values the
            // alarm system still stores.
            if (this.IsEnabled && IsCarirWithVideo())
            {
                string newDetectorName = ((DetectorDevice704Bo)m_Detector).ModuleSystemId;
                CarirGroupAffectation newDetectorGroupAffectation = ((DetectorDevice704Bo)m_Detector).GroupAffectation;

                string oldDetectorName = string.Empty;
                CarirGroupAffectation oldDetectorGroupAffectation = CarirGroupAffectation.None;
                if (m_AlarmSystem != null) // Mandatory object for this method, but still check to avoid risk
                {
                    oldDetectorName = m_AlarmSystem.GetNameDetector(m_Detector.DeviceIndex);

                    // Calculate the zone, can have many group affectations to this associated zone
                    byte oldAssociatedZoneAlarmSystem = m_AlarmSystem.GetConnectedDetectorAssociatedZone(m_Detector.DeviceIndex);
                    // The alarm system stores a zone number, so it is converted into a group
                    // affectation before being compared with the detector's value.
                    oldDetectorGroupAffectation = ((DetectorDevice704Bo)m_Detector).ConvertAssociatedZoneToGroupAffectation(oldAssociatedZoneAlarmSystem);
                }

                // string.Equals compares ordinally. Without an alarm system, the old name stays
                // empty and the old group stays None.
                bool detectorNameHasChanged = !string.Equals(newDetectorName, oldDetectorName);
                bool detectorGroupAffectationHasChanged = !oldDetectorGroupAffectation.Equals(newDetectorGroupAffectation);
                if (ValueChanged != null && (detectorNameHasChanged || detectorGroupAffectationHasChanged))
                {
                    // Only the names are passed, even when just the group changed. For example,
                    // name "A" with group None changed to another group calls ValueChanged with
                    // "A" and "A".
                    ValueChanged(this, oldDetectorName, newDetectorName);
                }
            }
        }

        /// <summary>
        /// Update unique name property in model
        /// </summary>
        private void SetCurrentDetectorName(string newName)
        {
            // A null name or a missing detector writes nothing. IsCarirWithVideo detectors get the
            // name both as ModuleSystemId and in the alarm system; other detectors get it only in
            // the alarm system.
            if (newName != null && m_Detector != null)
            {
                // set name depending on detector type
                if (IsCarirWithVideo())
                {
                    ((DetectorDevice704Bo)m_Detector).ModuleSystemId = newName;
                }
                if (m_AlarmSystem != null)
                {
                    m_AlarmSystem.SetNameDetector(m_Detector.DeviceIndex, newName);
                }
            }
        }

        private bool IsCarirWithVideo()
        {
            // The is-tests bind tighter than ==, so this is true only for a DetectorDevice704Bo
            // that is not also a DetectorDevice0E04Bo.
            return m_Detector is DetectorDevice704Bo && m_Detector is DetectorDevice0E04Bo == false;
        }

        private void OnDeviceUpdatedEvent(Tuple<int, string> deviceChanged)
        {
            // Ignored until a detector has been set.
            if (m_Detector != null && ((int)m_Detector.Type == deviceChanged.Item1) &&
                m_Detector.AddressInova == deviceChanged.Item2)
            {
                // Only an event whose type number and AddressInova both match this detector marks
                // it as edited; events for other devices are ignored.
                this.m_IsEdited = true;
            }
        }

        private void OnInstallationActionEvent(Infrastructure.Enums.InstallationAction installationAction)
        {
            if (this.m_Detector != null &&
                (installationAction == Infrastructure.Enums.InstallationAction.Modified ||
                installationAction == Infrastructure.Enums.InstallationAction.ModifiedAndGeneratedOccult))
            {
                // Copies the detector's own IsEdited flag, but only for the Modified and
                // ModifiedAndGeneratedOccult actions.
                this.m_IsEdited = this.m_Detector.IsEdited;
            }
        }

        /// <summary>
        /// On culture info changed event, refresh bindings properties localized
        /// </summary>
        /// <param name="cultureInfo"></param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Base handling runs first. Then all detector properties are reloaded, so the
            // localized designation, envelope label, relay None text and command button follow the
            // new culture. This also reassigns DetectorName from the model, which replaces a name
            // that was typed but not yet applied.
            base.OnCultureInfoChangedEvent(cultureInfo);

            // Update specifics detector informations
            SetDetectorProperties();
        }
        #endregion
    }
}
