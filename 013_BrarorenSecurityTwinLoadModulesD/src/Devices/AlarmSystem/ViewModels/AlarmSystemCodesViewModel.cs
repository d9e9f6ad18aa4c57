/*
 * Builds editable view models for an alarm system's code length, its four connection access codes
 * (Master, Installer, MonitoringOperator, Video) and its service codes, and writes the edited
 * values back to the device object. Initialize must run first. It fills Parameters, Codes and
 * ServicesCodes, gathers every existing code into a shared list of used passwords that each editor
 * treats as invalid, and calls BeginEdit on every item. Code edits return through
 * CodeChangedHandler and length edits through AccessCodeLengthChanged. OnApplyEvent commits with
 * EndEdit and writes the codes to m_AlarmSystem, while OnCancelEvent reverts with CancelEdit. The
 * constructor subscribes three aggregator events that Cleanup unsubscribes, and a command opens a
 * dialog chain for transferring access codes to other devices.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Infrastructure.Delegates;
    using Braroren.Security.TwinLoad.Infrastructure.Enums;
    using Braroren.Security.TwinLoad.Infrastructure.Events;
    using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Models;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Unity;

    /// <summary>
    /// Class representing the ViewModel of the AlarmSystemCodesView
    /// </summary>
    public class AlarmSystemCodesViewModel : CommonAlarmSystemViewModel
    {
        #region Fields

        /// <summary>
        /// First default value of the Identification Number of a service code
        /// </summary>
        private const int IDENTIFICATION_NUMBER_FIRST_DEFAULT_VALUE = 0;

        /// <summary>
        /// Second default value of the Identification Number of a service code
        /// </summary>
        private const int IDENTIFICATION_NUMBER_SECOND_DEFAULT_VALUE = 255;

        /// <summary>
        /// The launching transfer access codes service
        /// </summary>
        private ILaunchingTransferAccessCodesService m_LaunchingTransferAccessCodesService;

        /// <summary>
        /// The ViewModel of the TransferAccessCodesSelectionView
        /// </summary>
        private TransferAccessCodesSelectionViewModel m_TransferAccessCodesSelectionViewModel;

        /// <summary>
        /// Visibility of the button TransferAccessCodes
        /// </summary>
        private bool m_TransferAccessCodesIsVisible;

        /// <summary>
        /// NumericUpDownViewModel of the code length
        /// </summary>
        private NumericUpDownViewModel m_CodeLengthViewModel;

        /// <summary>
        /// Visibility of the access codes length
        /// </summary>
        private bool m_AccessCodesLengthIsVisible;

        /// <summary>
        /// List of connection codes
        /// </summary>
        private IDictionary<AccessCodeTypes, AlarmSystemAccessCodeParameterViewModel> m_ConnectionCodes;

        /// <summary>
        /// The code length
        /// </summary>
        private int m_CodeLength;

        /// <summary>
        /// The already used unvalidable passwords
        /// </summary>
        private IList<string> m_AlreadyUsedPasswords;

        /// <summary>
        /// The master code
        /// </summary>
        private string m_MasterCode;

        /// <summary>
        /// Reloading Parameters
        /// </summary>
        private bool m_IsReloading;

        /// <summary>
        /// List of access codes
        /// </summary>
        private IDictionary<AccessCodeTypes, AlarmSystemAccessCodeParameterViewModel> m_Codes;

        /// <summary>
        /// List of already taken value by generic code for the identification number
        /// </summary>
        private IList<byte> m_ServiceCodesIdentificationNumberTakenValues;

        /// <summary>
        /// Token of the event
        /// </summary>
        private SubscriptionToken m_ServiceCodeIdentificationNumberChangeToken;

        /// <summary>
        /// Token of the event
        /// </summary>
        private SubscriptionToken m_DeviceUpdatedToken;

        /// <summary>
        /// Token of the event
        /// </summary>
        private SubscriptionToken m_InstallationActionToken;

        /// <summary>
        /// Is warning service code displayed or not
        /// </summary>
        private bool m_IsWarningServiceCodeDisplayed;

        /// <summary>
        /// The transfer access codes command
        /// </summary>
        private DelegateCommand m_TransferAccessCodesCommand;

        /// <summary>
        /// Is connected mode or not
        /// </summary>
        private bool m_IsConnectedMode;

        /// <summary>
        /// Is edited or not
        /// </summary>
        private bool m_IsEdited;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether TransferAccessCodes button is visible
        /// </summary>
        /// <value><c>true</c> if TransferAccessCodes button is visible; otherwise, <c>false</c>.</value>
        public bool TransferAccessCodesIsVisible
        {
            get
            {
                return this.m_TransferAccessCodesIsVisible;
            }

            set
            {
                // The equality guard means PropertyChanged is raised only on a real change, so
                // setting the same visibility twice does not make bindings refresh. The other
                // setters in this class follow the same rule.
                if (this.m_TransferAccessCodesIsVisible != value)
                {
                    this.m_TransferAccessCodesIsVisible = value;
                    this.RaisePropertyChanged(() => this.TransferAccessCodesIsVisible);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether AccessCodesLength is visible
        /// </summary>
        /// <value><c>true</c> if AccessCodesLength is visible; otherwise, <c>false</c>.</value>
        public bool AccessCodesLengthIsVisible
        {
            get
            {
                return this.m_AccessCodesLengthIsVisible;
            }

            set
            {
                if (this.m_AccessCodesLengthIsVisible != value)
                {
                    this.m_AccessCodesLengthIsVisible = value;
                    this.RaisePropertyChanged(() => this.AccessCodesLengthIsVisible);
                }
            }
        }

        /// <summary>
        /// Gets the parameters of the device.
        /// </summary>
        /// <value>The parameters.</value>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }

        /// <summary>
        /// Gets the access codes.
        /// </summary>
        /// <value>The codes.</value>
        public IList<BaseConfigurationParameterViewModel> Codes { get; private set; }

        /// <summary>
        /// Gets the services codes.
        /// </summary>
        /// <value>The codes.</value>
        public IList<GenericCodeParameterViewModel> ServicesCodes { get; private set; }

        /// <summary>
        /// Gets or sets the value changed.
        /// </summary>
        /// <value>The value changed.</value>
        public ValueChangedDelegate ValueChanged { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is warning service code displayed.
        /// </summary>
        /// <value><c>true</c> if this instance is warning service code displayed; otherwise, <c>false</c>.</value>
        public bool IsWarningServiceCodeDisplayed
        {
            get
            {
                return this.m_IsWarningServiceCodeDisplayed;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is connected mode or not.
        /// </summary>
        /// <value><c>true</c> if this instance is connected mode; otherwise, <c>false</c>.</value>
        public bool IsConnectedMode
        {
            get
            {
                return this.m_IsConnectedMode;
            }

            set
            {
                // IsConnectedMode is assigned only in SetConnectionMode. The view binds to it
                // through the raised PropertyChanged notification.
                if (this.m_IsConnectedMode != value)
                {
                    this.m_IsConnectedMode = value;
                    this.RaisePropertyChanged(() => this.IsConnectedMode);
                }
            }
        }

        /// <summary>
        /// Gets the transfer access codes command.
        /// </summary>
        /// <value>The transfer access codes command.</value>
        public DelegateCommand TransferAccessCodesCommand
        {
            get
            {
                // The command is created on the first read and the same instance is returned on
                // every later read, so every binding shares one command that runs
                // OnLaunchTransferAccessCodes.
                if (this.m_TransferAccessCodesCommand == null)
                {
                    this.m_TransferAccessCodesCommand = new DelegateCommand(this.OnLaunchTransferAccessCodes);
                }

                return this.m_TransferAccessCodesCommand;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmSystemCodesViewModel"/> class.
        /// </summary>
        /// <param name="launchingTransferAccessCodesService">The launching transfer access codes service.</param>
        public AlarmSystemCodesViewModel(ILaunchingTransferAccessCodesService launchingTransferAccessCodesService)
        {
            // The service is required because OnLaunchTransferAccessCodes and
            // OnTransferAccessCodesLaunching call into it. A null argument is logged and then
            // rejected before any field is set.
            if (launchingTransferAccessCodesService == null)
            {
                var message = this.GetType().Name + " - Constructor AlarmSystemCodesViewModel - The parameter 'launchingTransferAccessCodesService' is null.";
                this.Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("launchingTransferAccessCodesService", "The parameter 'launchingTransferAccessCodesService' is null");
            }

            this.m_LaunchingTransferAccessCodesService = launchingTransferAccessCodesService;
            // The three public lists are ObservableCollections, so the items that Initialize adds
            // after construction reach the bound view. SetAsPrintableViewModel later replaces
            // ServicesCodes with a plain List.
            this.Parameters = new System.Collections.ObjectModel.ObservableCollection<BaseConfigurationParameterViewModel>();
            this.Codes = new System.Collections.ObjectModel.ObservableCollection<BaseConfigurationParameterViewModel>();
            this.ServicesCodes = new System.Collections.ObjectModel.ObservableCollection<GenericCodeParameterViewModel>();
            // The two dictionaries receive the same four view models in
            // CreateAccessCodeParameterViewModel. m_Codes feeds SetCodes on apply.
            // m_ConnectionCodes feeds the invalid-password, default-value and length-change logic.
            this.m_ConnectionCodes = new Dictionary<AccessCodeTypes, AlarmSystemAccessCodeParameterViewModel>();
            this.m_Codes = new Dictionary<AccessCodeTypes, AlarmSystemAccessCodeParameterViewModel>();
            // Every code string that is seen is appended here without any duplicate check, so the
            // same value can appear more than once. Empty service code values are appended as
            // well.
            this.m_AlreadyUsedPasswords = new List<string>();
            this.m_ServiceCodesIdentificationNumberTakenValues = new List<byte>();

            // The subscriptions are made in the constructor, so these events can arrive before
            // Initialize has set m_AlarmSystem. The device and installation handlers check for
            // null, and the identification handler only walks lists that may still be empty.
            this.m_ServiceCodeIdentificationNumberChangeToken = this.EventAggregator.GetEvent<ServiceCodeIdentificationNumberChangeEvent>().Subscribe(this.OnServiceCodeIdentificationNumberChange);
            this.m_DeviceUpdatedToken = this.EventAggregator.GetEvent<DeviceUpdatedEvent>().Subscribe(this.OnDeviceUpdatedEvent);
            this.m_InstallationActionToken = this.EventAggregator.GetEvent<InstallationActionEvent>().Subscribe(this.OnInstallationActionEvent);
        }

        #endregion Constructors

        #region Methods from Interface

        /// <summary>
        /// Initializes the specified alarm system.
        /// </summary>
        /// <param name="alarmSystem">The alarm system.</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem)
        {
            // m_AlarmSystem may be null. In that case nothing is built, and only SetConnectionMode
            // and the BeginEdit loops run, on empty collections.
            this.m_AlarmSystem = alarmSystem;
            // The connection state is read once and passed to every editor created below.
            // SetConnectionMode later reads it again together with the device's Loaded flag.
            var isConnectedMode = this.CheckIfIsConnectedMode();
            if (this.m_AlarmSystem != null)
            {
                // The transfer button is shown only when the device also implements
                // IDeviceWithServiceCodes, the interface that CheckWarningAboutHandBadgesRequired
                // looks for on target devices.
                this.TransferAccessCodesIsVisible = this.m_AlarmSystem is IDeviceWithServiceCodes;
                // A non-zero visibility value for AccessCodesLength shows the length editor, and
                // zero hides it. When the editor is hidden, m_CodeLengthViewModel stays null, and
                // the later calls test for that null.
                this.AccessCodesLengthIsVisible = this.m_AlarmSystem.GetParameterVisibility<byte>(x => x.AccessCodesLength) != 0u;
                if (this.AccessCodesLengthIsVisible)
                {
                    // The editor starts at the device's current length and is bounded by the
                    // device's AccessCodesLengthMin and AccessCodesLengthMax. The same bounds are
                    // checked again in UpdateLenghtOfAllAccessCodes.
                    this.m_CodeLengthViewModel = new NumericUpDownViewModel(LocalizationStrings.CodeLength, LocalizationStrings.CodeLengthDescription, this.m_AlarmSystem.AccessCodesLength, decimal.One, this.m_AlarmSystem.AccessCodesLengthMin(), this.m_AlarmSystem.AccessCodesLengthMax(), 0);
                    this.m_CodeLengthViewModel.IsEnabled = isConnectedMode;
                    // Each change to the length raises AccessCodeLengthChanged. That handler
                    // resets all four connection codes to their defaults for the new length.
                    this.m_CodeLengthViewModel.AccessCodeValueChanged += this.AccessCodeLengthChanged;
                    this.Parameters.Add(this.m_CodeLengthViewModel);
                }

                // m_CodeLength is set even when the length editor is hidden. It must be set before
                // the four creation calls below because each editor is built with it.
                this.m_CodeLength = this.m_AlarmSystem.AccessCodesLength;
                // The four connection codes are created before m_MasterCode is read on the
                // following lines. Every service code editor built later receives that master
                // code.
                this.CreateAccessCodeParameterViewModel(AccessCodeTypes.Master, isConnectedMode, LocalizationStrings.MasterCode, LocalizationStrings.MasterCodeDescription);
                this.CreateAccessCodeParameterViewModel(AccessCodeTypes.Installer, isConnectedMode, LocalizationStrings.InstallerCode, LocalizationStrings.InstallerCodeDescription);
                this.CreateAccessCodeParameterViewModel(AccessCodeTypes.MonitoringOperator, isConnectedMode, LocalizationStrings.MonitoringOperatorCode, LocalizationStrings.MonitoringOperatorCodeDescription);
                this.CreateAccessCodeParameterViewModel(AccessCodeTypes.Video, isConnectedMode, LocalizationStrings.VideoCode, LocalizationStrings.VideoCodeDescription);

                // The Master entry always exists at this point because the first creation call
                // added it, so the indexer lookup cannot miss.
                this.m_MasterCode = this.m_ConnectionCodes[AccessCodeTypes.Master].CodeEditor.CurrentValue;

                // The service codes are read in two passes. The first pass collects taken
                // identification numbers and used passwords, so every editor built in the second
                // pass sees the complete sets. For example, ServiceCode entries with numbers 3, 0,
                // 3, 7 and 255 give the taken list [3, 7], because 0 and 255 are the two default
                // values and the repeated 3 is added only once.
                var orderedServiceCodes = this.m_AlarmSystem.GetServiceCodes();
                foreach (var serviceCode in orderedServiceCodes)
                {
                    var identificationNumber = serviceCode.IdentificationNumber;
                    if (serviceCode.GetServiceCodeType() == AlarmSystemServiceCodeType.ServiceCode && !(this.m_ServiceCodesIdentificationNumberTakenValues.Contains(identificationNumber)) && identificationNumber != IDENTIFICATION_NUMBER_FIRST_DEFAULT_VALUE && identificationNumber != IDENTIFICATION_NUMBER_SECOND_DEFAULT_VALUE)
                    {
                        this.m_ServiceCodesIdentificationNumberTakenValues.Add(identificationNumber);
                    }

                    // The code of every service code entry is recorded here, whatever its type.
                    // This includes hand and proxy badges and empty values.
                    this.m_AlreadyUsedPasswords.Add(serviceCode.Code);
                }

                foreach (var serviceCode in orderedServiceCodes)
                {
                    var keys = this.GetServiceCodeTitleAndDescription(serviceCode.GetServiceCodeType());
                    var genericCode = this.CreateGenericCodeParameterViewModel(keys.Item1, keys.Item2, serviceCode);
                    // The result is null only when the service code itself was null. Such an entry
                    // is not added to ServicesCodes and gets no handler.
                    if (genericCode != null)
                    {
                        // Factory-default service codes start with IsActiveAccess false.
                        // CodeChangedHandler later sets this flag from whether the code is empty.
                        if (serviceCode.IsFactoryDefault)
                        {
                            genericCode.IsActiveAccess = false;
                        }

                        // The handler is attached to the inner AccessCodeEditor of a service code,
                        // whereas connection codes raise OnCodeChanged on the view model itself.
                        // Cleanup detaches both forms.
                        genericCode.AccessCodeEditor.OnCodeChanged += this.CodeChangedHandler;
                        this.ServicesCodes.Add(genericCode);
                    }
                }

                // This runs only after every editor exists, so each connection and service code
                // editor receives the full list of used passwords gathered above.
                this.SetInvalidPasswords();

                // This decides whether the length editor starts enabled, based on the values just
                // loaded.
                this.CheckIsDefaultAccessCodes();
            }

            // SetConnectionMode runs even when no device was given. When the state is not
            // connected, it disables every item built above.
            this.SetConnectionMode();

            // BeginEdit records the current state of each item. OnApplyEvent later commits it with
            // EndEdit, and OnCancelEvent returns to it with CancelEdit. ValueChanged is attached
            // only after the items are filled, so the values set while building them are not
            // forwarded.
            this.Parameters.ToList().ForEach(x => { x.BeginEdit(); x.ValueChanged += this.OnValueChanged; });
            this.Codes.ToList().ForEach(x => { x.BeginEdit(); x.ValueChanged += this.OnValueChanged; });
            this.ServicesCodes.ToList().ForEach(x => { x.BeginEdit(); x.ValueChanged += this.OnValueChanged; });
        }

        /// <summary>
        /// Sets the connection mode.
        /// </summary>
        private void SetConnectionMode()
        {
            // Connected mode needs three things: a live connection, a device, and a device whose
            // Loaded flag is true. When all three hold, the items keep the enabled state they
            // received at construction, because this method never enables anything.
            this.IsConnectedMode = this.CheckIfIsConnectedMode() && this.m_AlarmSystem != null && this.m_AlarmSystem.Loaded;
            if (!this.IsConnectedMode)
            {
                this.Parameters.ToList().ForEach(x => x.IsEnabled = this.IsConnectedMode);
                this.Codes.ToList().ForEach(x => x.IsEnabled = this.IsConnectedMode);
                this.ServicesCodes.ToList().ForEach(x => x.IsEnabled = this.IsConnectedMode);
            }
        }

        /// <summary>
        /// Sets the invalid passwords.
        /// </summary>
        private void SetInvalidPasswords()
        {
            // Every entry of m_AlreadyUsedPasswords is added as an invalid password to every
            // connection code and every service code editor. Iterating over a ToList copy keeps
            // each loop independent of changes to the shared list.
            foreach (var code in this.m_ConnectionCodes)
            {
                this.m_AlreadyUsedPasswords.ToList().ForEach(x => code.Value.AddInvalidPassword(x));
            }

            foreach (var code in this.ServicesCodes)
            {
                this.m_AlreadyUsedPasswords.ToList().ForEach(x => code.AddInvalidPassword(x));
            }
        }

        /// <summary>
        /// Creates the access code parameter view model.
        /// </summary>
        /// <param name="accessCodeType">Type of the access code.</param>
        private void CreateAccessCodeParameterViewModel(AccessCodeTypes accessCodeType, bool isConnectedMode, string title, string description)
        {
            // The fifth constructor argument is the negation of CheckUserTypeConnection. It is
            // false only for the code whose type matches the user type currently connected.
            var code = this.m_AlarmSystem.GetAccessCode(accessCodeType);
            AlarmSystemAccessCodeParameterViewModel connectionCode = new AlarmSystemAccessCodeParameterViewModel(title, description, code, this.m_CodeLength, !this.CheckUserTypeConnection(accessCodeType), isConnectedMode, this.m_AlarmSystem.AccessCodesLengthMax());

            // The same instance is stored in Codes for display, in m_Codes for SetCodes, and in
            // m_ConnectionCodes below. Dictionary.Add throws ArgumentException if the same type is
            // created twice, so each type may be created only once per instance.
            this.Codes.Add(connectionCode);
            this.m_Codes.Add(accessCodeType, connectionCode);
            // The code's current value joins the used passwords. SetInvalidPasswords then spreads
            // it to the other editors.
            this.m_AlreadyUsedPasswords.Add(code);

            connectionCode.OnCodeChanged += this.CodeChangedHandler;

            this.m_ConnectionCodes.Add(accessCodeType, connectionCode);
        }

        /// <summary>
        /// Creates the generic code parameter view model.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="description">The description.</param>
        /// <param name="genericCode">The generic code.</param>
        /// <returns>The generic code ViewModel</returns>
        private GenericCodeParameterViewModel CreateGenericCodeParameterViewModel(string title, string description, AlarmSystemServiceCode genericCode)
        {
            GenericCodeParameterViewModel genericCodeViewModel = null;
            // Both editor kinds receive the same four function keys, Key1 to Key4.
            var numberFunctionKeys = new List<NumberFunctionKeyExtended> { NumberFunctionKeyExtended.Key1, NumberFunctionKeyExtended.Key2, NumberFunctionKeyExtended.Key3, NumberFunctionKeyExtended.Key4 };

            if (genericCode != null)
            {
                // HandBadge codes get a hand badge editor. ServiceCode, ProxyBadge and any other
                // type get the service code editor, which is also given the list of taken
                // identification numbers.
                switch (genericCode.GetServiceCodeType())
                {
                    case AlarmSystemServiceCodeType.HandBadge:
                        // When the device does not implement IDeviceWithServiceCodes, the as cast
                        // passes null for that argument.
                        genericCodeViewModel = new AlarmSystemHandBadgeParameterViewModel(title, description, genericCode, this.m_MasterCode, this.m_CodeLength, this.m_AlarmSystem, this.m_AlarmSystem as IDeviceWithServiceCodes, this.m_AlarmSystem.AccessCodesLengthMax(), numberFunctionKeys);
                        break;

                    case AlarmSystemServiceCodeType.ServiceCode:
                    case AlarmSystemServiceCodeType.ProxyBadge:
                    default:
                        genericCodeViewModel = new AlarmSystemServiceCodeParameterViewModel(title, description, genericCode, this.m_MasterCode, this.m_CodeLength, this.m_AlarmSystem, this.m_AlarmSystem as IDeviceWithServiceCodes, this.m_AlarmSystem.AccessCodesLengthMax(), this.m_ServiceCodesIdentificationNumberTakenValues, numberFunctionKeys);
                        break;
                }
            }

            return genericCodeViewModel;
        }

        /// <summary>
        /// Checks the user type connection.
        /// </summary>
        /// <param name="accessCodeTypes">The access code types.</param>
        /// <returns>True if the user type corresponding to the accessCodeTypes is connected.</returns>
        private bool CheckUserTypeConnection(AccessCodeTypes accessCodeTypes)
        {
            // Only three pairs count as connected: a master connection with the master code, an
            // installer connection with the installer code, and a monitoring operator connection
            // with the monitoring operator code. Video, any other user type, and the disconnected
            // state give false.
            bool isConnected = false;

            // When the state is not connected, UserTypeConnected is never read and the method
            // returns false.
            if (this.CheckIfIsConnectedMode())
            {
                switch (this.m_CommunicationService.UserTypeConnected)
                {
                    case CommunicationUserType.Master:
                        if (accessCodeTypes == AccessCodeTypes.Master)
                        {
                            isConnected = true;
                        }

                        break;
                    case CommunicationUserType.Installer:
                        if (accessCodeTypes == AccessCodeTypes.Installer)
                        {
                            isConnected = true;
                        }

                        break;
                    case CommunicationUserType.MonitoringOperator:
                        if (accessCodeTypes == AccessCodeTypes.MonitoringOperator)
                        {
                            isConnected = true;
                        }

                        break;
                    case CommunicationUserType.Video:
                        isConnected = false;
                        break;
                }
            }

            return isConnected;
        }

        /// <summary>
        /// Checks if all the access codes are default access codes.
        /// </summary>
        private void CheckIsDefaultAccessCodes()
        {
            // The length editor is enabled first. It is then disabled when any connection code
            // differs from its default for the current length, or when all four are defaults but
            // some service code is non-empty. So the length can change only while every connection
            // code is at its default and every service code is empty.
            if (this.m_CodeLengthViewModel != null)
            {
                this.m_CodeLengthViewModel.Enable();
            }

            bool isDefaultAccessCodes = true;
            foreach (var connectionCode in this.m_ConnectionCodes)
            {
                // The default value depends on m_CodeLength, so this check has to use the length
                // currently in effect. Once a code differs from its default, the loop stops at
                // that first non-default code.
                string defaultValue = this.m_AlarmSystem.GetAccessCodeDefault(connectionCode.Key, this.m_CodeLength);
                if (!connectionCode.Value.CodeEditor.CurrentValue.Equals(defaultValue))
                {
                    if (this.m_CodeLengthViewModel != null)
                    {
                        this.m_CodeLengthViewModel.Disable();
                    }

                    isDefaultAccessCodes = false;
                    break;
                }
            }

            // Any returns true for the first service code whose editor holds a non-empty value.
            // With no service codes at all, this branch is skipped.
            if (isDefaultAccessCodes && this.ServicesCodes.Any(serviceCode => !string.IsNullOrEmpty(serviceCode.AccessCodeEditor.CurrentValue)))
            {
                if (this.m_CodeLengthViewModel != null)
                {
                    this.m_CodeLengthViewModel.Disable();
                }
            }
        }

        /// <summary>
        /// Changes the already used passwords.
        /// </summary>
        private void ChangeAlreadyUsedPasswords()
        {
            // The current contents of the used-password list are first removed from every editor
            // as invalid passwords. Then each editor's current value is appended, and
            // SetInvalidPasswords adds the whole list to every editor again.
            foreach (var code in this.m_ConnectionCodes)
            {
                this.m_AlreadyUsedPasswords.ToList().ForEach(x => code.Value.RemoveInvalidPassword(x));
            }

            foreach (var code in this.ServicesCodes)
            {
                this.m_AlreadyUsedPasswords.ToList().ForEach(x => code.RemoveInvalidPassword(x));
            }

            foreach (var accessCode in this.m_ConnectionCodes)
            {
                // After UpdateLenghtOfAllAccessCodes, these values are the defaults for the new
                // length.
                this.m_AlreadyUsedPasswords.Add(accessCode.Value.CodeEditor.CurrentValue);
            }

            foreach (var code in this.ServicesCodes)
            {
                this.m_AlreadyUsedPasswords.Add(code.AccessCodeEditor.CurrentValue);
            }

            this.SetInvalidPasswords();
        }

        /// <summary>
        /// Updates the lenght of all access codes.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        private void UpdateLenghtOfAllAccessCodes(string newValue)
        {
            // int.Parse with InvariantCulture throws FormatException for text that is not an
            // integer. A value outside the device's range changes nothing. For example, with a
            // minimum of 4 and a maximum of 6, "7" leaves every code as it was.
            var value = int.Parse(newValue, CultureInfo.InvariantCulture);
            if (value <= this.m_AlarmSystem.AccessCodesLengthMax() && value >= this.m_AlarmSystem.AccessCodesLengthMin())
            {
                this.m_CodeLength = value;

                foreach (var connectionCode in this.m_ConnectionCodes)
                {
                    // For each connection code, the character count is set and both the current
                    // value and the verification value are overwritten with the type's default for
                    // the new length. Any code typed earlier is discarded.
                    connectionCode.Value.CodeEditor.CharacterNumber = value;
                    connectionCode.Value.CodeEditor.CurrentValue = this.m_AlarmSystem.GetAccessCodeDefault(connectionCode.Key, value);
                    connectionCode.Value.CodeEditor.VerificationValue = this.m_AlarmSystem.GetAccessCodeDefault(connectionCode.Key, value);
                }

                // This reads the master code after the reset, so it is the master default for the
                // new length. Each service code's verification value is set to it, and the typed
                // service code values are left unchanged.
                var newMasterCode = this.m_ConnectionCodes[AccessCodeTypes.Master].CodeEditor.CurrentValue;

                foreach (var code in this.ServicesCodes)
                {
                    code.AccessCodeEditor.CharacterNumber = value;
                    code.AccessCodeEditor.VerificationValue = newMasterCode;
                }
            }
        }

        /// <summary>
        /// Sets the services codes.
        /// </summary>
        private void SetServicesCodes()
        {
            // The index counts from 0 in the order of ServicesCodes. For example, the third entry
            // is written with index 2, whatever index it had when it was loaded.
            var index = 0;
            var serviceCodes = new List<AlarmSystemServiceCode>();
            foreach (var serviceCode in this.ServicesCodes)
            {
                var functionKey = false;
                var handBadgeKey = false;
                var functionKeyFirstButton = serviceCode.GenericCode.FirstKeyGenericCode;
                var functionKeySecondButton = serviceCode.GenericCode.SecondKeyGenericCode;

                // Hand badge entries take both key assignments from their editor's selections. All
                // other entries keep the key assignments of the original code and compute the
                // session flag from IsServiceCodeSessionCreated. The casts rely on the editor's
                // class matching its GenericCodeType.
                switch (serviceCode.GenericCodeType)
                {
                    case AlarmSystemServiceCodeType.HandBadge:
                        functionKeyFirstButton = ((AlarmSystemHandBadgeParameterViewModel)serviceCode).SelectedItemFirstKeyGenericCode;
                        functionKeySecondButton = ((AlarmSystemHandBadgeParameterViewModel)serviceCode).SelectedItemSecondKeyGenericCode;
                        break;

                    case AlarmSystemServiceCodeType.ServiceCode:
                    case AlarmSystemServiceCodeType.ProxyBadge:
                    default:
                        functionKey = ((AlarmSystemServiceCodeParameterViewModel)serviceCode).IsServiceCodeSessionCreated;
                        break;
                }

                // The code value, accessible groups, first function keys, activation state and
                // identification number come from the editor. Every other field is copied from the
                // original GenericCode the editor was built from. The activation flag is true only
                // for ActivationStateGenericCode.On.
                AlarmSystemServiceCode code = new AlarmSystemServiceCode(index, serviceCode.AccessCodeEditor.CurrentValue, this.ConvertCheckItemsToBinaryZoneContainer(serviceCode.AccessibleGroups.Groups), this.ConverterCheckItemsToFunctionKey(serviceCode.FirstFunctionKeys.Groups), serviceCode.GenericCode.SecondFunctionKeys, serviceCode.ActivationState == ActivationStateGenericCode.On, serviceCode.GenericCode.ProxyBadge, this.GetServiceCodeBooleanValue(serviceCode.GenericCode, functionKey), serviceCode.GenericCode.HandBadge, serviceCode.GenericCode.HandBadgeTensionThreshold, serviceCode.GenericCode.UninitiatedTurningCode, serviceCode.GenericCode.DesynchronizedCode, serviceCode.IdentificationNumber, serviceCode.GenericCode.TurningCode, serviceCode.GenericCode.CryptedKey, functionKeyFirstButton, functionKeySecondButton);
                serviceCodes.Add(code);
                index++;
            }

            // The rebuilt list is handed to the device in one call, once for all service codes.
            this.m_AlarmSystem.SetServiceCodes(serviceCodes);
        }

        /// <summary>
        /// Gets the service code boolean value.
        /// </summary>
        /// <param name="oldServiceCode">The old service code.</param>
        /// <param name="isServiceCodeSessionCreated">The is service code session created.</param>
        /// <returns>Returns if the service code boolean value is true or false.</returns>
        private bool GetServiceCodeBooleanValue(AlarmSystemServiceCode oldServiceCode, bool isServiceCodeSessionCreated)
        {
            // The result is true when the original code already had its ServiceCode flag set, or
            // when a session was created for a code of type ServiceCode. For example, a ProxyBadge
            // code with the flag unset gives false even if functionKey is true. A null original
            // gives false.
            var result = false;

            if (oldServiceCode != null)
            {
                result = oldServiceCode.ServiceCode || (isServiceCodeSessionCreated && oldServiceCode.GetServiceCodeType() == AlarmSystemServiceCodeType.ServiceCode);
            }

            return result;
        }

        /// <summary>
        /// Converters the check items to function key.
        /// </summary>
        /// <param name="keys">The keys.</param>
        /// <returns>The function key</returns>
        private AlarmSystemServiceCodeFunctionKeys ConverterCheckItemsToFunctionKey(IEnumerable<CheckItemValueViewModel> keys)
        {
            // Each checked key adds 2 to the power of its position. For example, checked keys at
            // positions 0 and 2 give 1 + 4 = 5. The positions must stay below eight because the
            // value has to fit in a byte: position 8 would make byte.Parse fail on 256.
            byte code = 0;
            byte index = 0;
            foreach (var key in keys)
            {
                if (key.IsChecked)
                {
                    byte power = byte.Parse(Math.Pow(2, index).ToString(CultureInfo.InvariantCulture));
                    code += power;
                }

                index++;
            }

            return new AlarmSystemServiceCodeFunctionKeys(code);
        }

        /// <summary>
        /// Sets the codes.
        /// </summary>
        private void SetCodes()
        {
            // All four connection codes are written by type from their editors' current values.
            // This runs before SetServicesCodes in OnApplyEvent.
            foreach (var connectionCode in this.m_Codes)
            {
                this.m_AlarmSystem.SetAccessCode(connectionCode.Key, connectionCode.Value.CodeEditor.CurrentValue);
            }
        }

        /// <summary>
        /// Gets the service code title and description.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>Return the Service code title and description.</returns>
        private Tuple<string, string> GetServiceCodeTitleAndDescription(AlarmSystemServiceCodeType type)
        {
            // ServiceCode types and any type not listed fall to the default labels. The same
            // mapping is used in Initialize and again when the culture changes.
            string title, description;
            switch (type)
            {
                case AlarmSystemServiceCodeType.HandBadge:
                    title = LocalizationStrings.ServiceCodesHandbadge;
                    description = LocalizationStrings.ServiceCodesHandbadgeDescription;
                    break;

                case AlarmSystemServiceCodeType.ProxyBadge:
                    title = LocalizationStrings.ServiceCodesProxybadge;
                    description = LocalizationStrings.ServiceCodesProxybadgeDescription;
                    break;

                case AlarmSystemServiceCodeType.ServiceCode:
                default:
                    title = LocalizationStrings.AlarmSystemTabCodesServiceCode;
                    description = LocalizationStrings.ServiceCodeDescription;
                    break;
            }

            return new Tuple<string, string>(title, description);
        }

        /// <summary>
        /// Updates the service codes identification number taken values.
        /// </summary>
        private void UpdateServiceCodesIdentificationNumberTakenValues()
        {
            // The list is cleared and rebuilt from the editors' current values with the same
            // filter Initialize uses. Only ServiceCode entries count, 0 and 255 are skipped, and
            // each number is added once.
            this.m_ServiceCodesIdentificationNumberTakenValues.Clear();

            foreach (var serviceCode in this.ServicesCodes)
            {
                var identificationNumber = serviceCode.IdentificationNumber;
                if (serviceCode.GenericCodeType == AlarmSystemServiceCodeType.ServiceCode && !(this.m_ServiceCodesIdentificationNumberTakenValues.Contains(identificationNumber)) && identificationNumber != IDENTIFICATION_NUMBER_FIRST_DEFAULT_VALUE && identificationNumber != IDENTIFICATION_NUMBER_SECOND_DEFAULT_VALUE)
                {
                    this.m_ServiceCodesIdentificationNumberTakenValues.Add(identificationNumber);
                }
            }
        }

        /// <summary>
        /// Called when [launch transfer access codes].
        /// </summary>
        private void OnLaunchTransferAccessCodes()
        {
            if (this.m_LaunchingTransferAccessCodesService != null)
            {
                // Any previous selection view model is cleaned up before the edited check, so it
                // is released even when the dialog does not open.
                if (this.m_TransferAccessCodesSelectionViewModel != null)
                {
                    this.m_TransferAccessCodesSelectionViewModel.Cleanup();
                }

                // m_IsEdited is set by OnDeviceUpdatedEvent and reset by
                // OnInstallationActionEvent. While it is true, the transfer is refused with a
                // warning and no dialog is opened.
                if (this.m_IsEdited)
                {
                    this.DialogService.ShowWarning(LocalizationStrings.TransferAccessCodesSelectionPopupTitle, LocalizationStrings.TransferAccessCodesSelectionPopupIsEdited, null);
                    return;
                }

                // Unity's ParameterOverride matches by constructor parameter name, so "type" and
                // "addressInova" must match the names in TransferAccessCodesSelectionViewModel's
                // constructor.
                this.m_TransferAccessCodesSelectionViewModel = Container.Resolve<TransferAccessCodesSelectionViewModel>(new ParameterOverride("type", TypeDevice.AlarmSystem), new ParameterOverride("addressInova", this.m_AlarmSystem.AddressInova));
                this.DialogService.ShowModuleDialog(LocalizationStrings.TransferAccessCodesSelectionPopupTitle, "TransferAccessCodesSelectionView", this.OnTransferAccessCodesSelectionPopupClosed, this.m_TransferAccessCodesSelectionViewModel);
            }
        }

        /// <summary>
        /// Called when [transfer access codes selection popup closed].
        /// </summary>
        /// <param name="result">The result.</param>
        private void OnTransferAccessCodesSelectionPopupClosed(CustomDialogResult result)
        {
            // The flow runs as a chain of dialogs. The selection popup must close with Ok and at
            // least one device must be checked. The user must then answer Yes to the warning, and
            // an information popup about hand badges may appear before the launch. Any other
            // result ends the flow without a transfer.
            if (result == CustomDialogResult.Ok)
            {
                if (this.m_TransferAccessCodesSelectionViewModel != null && this.m_TransferAccessCodesSelectionViewModel.DevicesFound != null)
                {
                    if (this.m_TransferAccessCodesSelectionViewModel.DevicesFound.Any(x => x.IsChecked))
                    {
                        this.DialogService.ShowYesNo(LocalizationStrings.TransferAccessCodesSelectionPopupTitle, LocalizationStrings.TransferAccessCodesWarningContentPopup, (customDialogButton) =>
                        {
                            if (customDialogButton == CustomDialogResult.Yes)
                            {
                                // Only checked entries with a non-null DevicePresented are passed
                                // on, so a checked entry without a device is dropped here.
                                IList<DeviceBo> selectedDevices = this.m_TransferAccessCodesSelectionViewModel.DevicesFound.Where(x => x.IsChecked && x.DevicePresented != null).Select(x => x.DevicePresented).ToList();

                                if (this.CheckWarningAboutHandBadgesRequired(selectedDevices))
                                {
                                    // The information popup's result is not examined. The transfer
                                    // starts whatever button closes it.
                                    this.DialogService.ShowInformation(LocalizationStrings.TransferAccessCodesWarningAboutHandBadgesTitlePopup, LocalizationStrings.TransferAccessCodesWarningAboutHandBadgesPopup, (customDialogButton2) =>
                                    {
                                        this.OnTransferAccessCodesLaunching(selectedDevices);
                                    });
                                }
                                else
                                {
                                    this.OnTransferAccessCodesLaunching(selectedDevices);
                                }
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Launches the transfer access codes.
        /// </summary>
        /// <param name="selectedDevices">The selected devices.</param>
        private void OnTransferAccessCodesLaunching(IList<DeviceBo> selectedDevices)
        {
            if (selectedDevices != null && selectedDevices.Any())
            {
                IList<Tuple<string, TypeDevice>> selectedDevicesInovaAddress = new List<Tuple<string, TypeDevice>>();
                foreach (var selectedDevice in selectedDevices)
                {
                    // Each selected device is mapped by index and type to its address through the
                    // service. The tuples keep the order of selectedDevices.
                    selectedDevicesInovaAddress.Add(new Tuple<string, TypeDevice>(this.m_LaunchingTransferAccessCodesService.GetCorrespondingAddressInovaDevice(selectedDevice.DeviceIndex, selectedDevice.Type), selectedDevice.Type));
                }

                // The source is this alarm system's own address and type, and the targets are the
                // addresses collected above.
                this.m_LaunchingTransferAccessCodesService.LaunchTransferAccessCodes(this.m_AlarmSystem.AddressInova, TypeDevice.AlarmSystem, selectedDevicesInovaAddress);
            }
        }

        /// <summary>
        /// Checks the warning about hand badges required.
        /// </summary>
        /// <param name="selectedDevices">The selected devices.</param>
        /// <returns>True if the warning about Hand Badges required.</returns>
        private bool CheckWarningAboutHandBadgesRequired(IList<DeviceBo> selectedDevices)
        {
            // The result is true as soon as any selected device that implements
            // IDeviceWithServiceCodes has a hand badge code with a non-empty value. Devices
            // without that interface are skipped, and an empty or null selection gives false.
            var showWarningAboutHandBagesRequired = false;
            if (selectedDevices != null && selectedDevices.Any())
            {
                foreach (DeviceBo device in selectedDevices)
                {
                    var deviceWithServiceCodes = device as IDeviceWithServiceCodes;
                    if (deviceWithServiceCodes != null)
                    {
                        if (deviceWithServiceCodes.GetServiceCodes().Any(x => x.HandBadge && !string.IsNullOrEmpty(x.Code)))
                        {
                            showWarningAboutHandBagesRequired = true;
                            break;
                        }
                    }
                }
            }

            return showWarningAboutHandBagesRequired;
        }

        /// <summary>
        /// Called when [device updated event].
        /// </summary>
        /// <param name="deviceChanged">The device changed.</param>
        protected void OnDeviceUpdatedEvent(Tuple<int, string> deviceChanged)
        {
            // The event carries the device type as an int in Item1 and the address in Item2. Only
            // a match on both marks this view as edited, which then blocks the transfer command.
            if (this.m_AlarmSystem != null && (int)this.m_AlarmSystem.Type == deviceChanged.Item1 && this.m_AlarmSystem.AddressInova == deviceChanged.Item2)
            {
                this.m_IsEdited = true;
            }
        }

        /// <summary>
        /// Raises the <see cref="E:InstallationActionEvent" /> event.
        /// </summary>
        /// <param name="installationAction">The installation action.</param>
        protected void OnInstallationActionEvent(InstallationAction installationAction)
        {
            // Only New and Load actions resynchronise m_IsEdited, taking the device's own IsEdited
            // flag. Other actions leave it unchanged.
            if (this.m_AlarmSystem != null && (installationAction == InstallationAction.New || installationAction == InstallationAction.Load))
            {
                this.m_IsEdited = this.m_AlarmSystem.IsEdited;
            }
        }

        /// <summary>
        /// Validates all services codes.
        /// </summary>
        public override void Validate()
        {
            // The && chain stops at the first failing list, so later lists are not tested once an
            // earlier one is invalid. ServicesCodes is cast to the base type because TestIsValid
            // takes BaseConfigurationParameterViewModel items.
            this.m_ValidationSucceed = this.TestIsValid(this.Parameters) && this.TestIsValid(this.Codes) && this.TestIsValid(this.ServicesCodes.Select(c => c as BaseConfigurationParameterViewModel).ToList());
        }

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            // Handlers are detached and each item is cleaned up. The connection codes are the same
            // instances as Codes, so their Cleanup happens in the Codes loop, and the loop over
            // m_ConnectionCodes only detaches CodeChangedHandler.
            this.Parameters.ToList().ForEach(x => { x.ValueChanged -= this.OnValueChanged; x.Cleanup(); });
            if (this.m_CodeLengthViewModel != null)
            {
                this.m_CodeLengthViewModel.AccessCodeValueChanged -= this.AccessCodeLengthChanged;
                this.m_CodeLengthViewModel = null;
            }

            this.m_ConnectionCodes.ToList().ForEach(x =>
            {
                var connectionCode = x.Value;
                connectionCode.OnCodeChanged -= this.CodeChangedHandler;
            });

            this.Codes.ToList().ForEach(x => { x.ValueChanged -= this.OnValueChanged; x.Cleanup(); });
            this.ServicesCodes.ToList().ForEach(x =>
            {
                var code = x.AccessCodeEditor;
                code.OnCodeChanged -= this.CodeChangedHandler;
                x.ValueChanged -= this.OnValueChanged;
                x.Cleanup();
            });

            // Each token is checked for null before unsubscribing. All three are set in the
            // constructor, so a fully constructed instance unsubscribes all three.
            if (this.m_ServiceCodeIdentificationNumberChangeToken != null)
            {
                this.EventAggregator.GetEvent<ServiceCodeIdentificationNumberChangeEvent>().Unsubscribe(this.m_ServiceCodeIdentificationNumberChangeToken);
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
        /// Sets as printable view model.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // The IsPrinting flag makes the method run once. A second call leaves everything as
            // the first call set it.
            if (!this.IsPrinting)
            {
                if (this.Parameters != null)
                {
                    this.Parameters.ToList().ForEach(x =>
                    {
                        if (x != null)
                        {
                            x.IsEnabled = false;
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });
                }

                if (this.Codes != null)
                {
                    this.Codes.ToList().ForEach(x =>
                    {
                        if (x != null)
                        {
                            x.IsEnabled = false;
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });
                }

                if (this.ServicesCodes != null)
                {
                    var listCount = this.ServicesCodes.Count;
                    // ServicesCodes is replaced by a plain List that keeps ServiceCode entries not
                    // set to Off and all hand and proxy badges. For example, 5 entries with 2
                    // service codes Off keep 3, so the counts differ and the warning is shown. If
                    // every entry is filtered out, the count is 0 and the warning stays off.
                    this.ServicesCodes = this.ServicesCodes.Where(x => (x.GenericCodeType == AlarmSystemServiceCodeType.ServiceCode && x.ActivationState != ActivationStateGenericCode.Off) || x.GenericCodeType == AlarmSystemServiceCodeType.HandBadge || x.GenericCodeType == AlarmSystemServiceCodeType.ProxyBadge).ToList();
                    if (this.ServicesCodes.Count != 0 && this.ServicesCodes.Count != listCount)
                    {
                        this.m_IsWarningServiceCodeDisplayed = true;
                    }

                    this.ServicesCodes.ToList().ForEach(x =>
                    {
                        if (x != null)
                        {
                            x.IsEnabled = false;
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });
                }

                this.IsPrinting = true;
            }
        }

        #endregion Methods from Interface

        #region Event handling

        /// <summary>
        /// Called when [updated ServiceCode identification number via event].
        /// </summary>
        /// <param name="args">The args.</param>
        private void OnServiceCodeIdentificationNumberChange(object args)
        {
            // The taken numbers are recomputed from all current editors first. The new list is
            // then pushed to every service code editor, and hand badge editors are skipped.
            this.UpdateServiceCodesIdentificationNumberTakenValues();

            foreach (var serviceCode in this.ServicesCodes)
            {
                if (serviceCode is AlarmSystemServiceCodeParameterViewModel)
                {
                    ((AlarmSystemServiceCodeParameterViewModel)serviceCode).UpdateIdentificationNumberTakenValues(this.m_ServiceCodesIdentificationNumberTakenValues);
                }
            }
        }
        #endregion Event handling

        /// <summary>
        /// Called when [culture information changed event].
        /// </summary>
        /// <param name="cultureInfo">The culture information.</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Each label is refreshed from LocalizationStrings for the new culture. TryGetValue
            // skips connection codes that do not exist, as happens when Initialize ran without a
            // device.
            this.UpdateDefaultsLabels(this.m_CodeLengthViewModel, LocalizationStrings.CodeLength, LocalizationStrings.CodeLengthDescription);

            AlarmSystemAccessCodeParameterViewModel connectionCode;
            if (this.m_ConnectionCodes.TryGetValue(AccessCodeTypes.Master, out connectionCode))
            {
                this.UpdateDefaultsLabels(connectionCode, LocalizationStrings.MasterCode, LocalizationStrings.MasterCodeDescription);
            }

            if (this.m_ConnectionCodes.TryGetValue(AccessCodeTypes.Installer, out connectionCode))
            {
                this.UpdateDefaultsLabels(connectionCode, LocalizationStrings.InstallerCode, LocalizationStrings.InstallerCodeDescription);
            }

            if (this.m_ConnectionCodes.TryGetValue(AccessCodeTypes.MonitoringOperator, out connectionCode))
            {
                this.UpdateDefaultsLabels(connectionCode, LocalizationStrings.MonitoringOperatorCode, LocalizationStrings.MonitoringOperatorCodeDescription);
            }

            if (this.m_ConnectionCodes.TryGetValue(AccessCodeTypes.Video, out connectionCode))
            {
                this.UpdateDefaultsLabels(connectionCode, LocalizationStrings.VideoCode, LocalizationStrings.VideoCodeDescription);
            }

            foreach (var serviceCode in this.ServicesCodes)
            {
                var keys = this.GetServiceCodeTitleAndDescription(serviceCode.GenericCodeType);
                this.UpdateDefaultsLabels(serviceCode, keys.Item1, keys.Item2);
            }
        }

        /// <summary>
        /// Codes the changed handler.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="lastValue">The last value.</param>
        /// <param name="newValue">The new value.</param>
        private void CodeChangedHandler(object source, string lastValue, string newValue)
        {
            // m_IsReloading is true during OnApplyEvent and OnCancelEvent, so the value changes
            // caused by EndEdit or CancelEdit do not redo the password and default checks here.
            if (!this.m_IsReloading)
            {
                this.CheckIsDefaultAccessCodes();
                // The source is compared by reference with the master editor. Only a master change
                // updates the service codes' verification values.
                bool isMasterCodeChanged = source == this.m_ConnectionCodes[AccessCodeTypes.Master];

                this.m_ConnectionCodes.ToList().ForEach(x =>
                {
                    // Every editor swaps the old value for the new one in its invalid passwords.
                    // For example, when the installer code changes from "1111" to "2222", each
                    // editor stops rejecting "1111" and starts rejecting "2222".
                    x.Value.RemoveInvalidPassword(lastValue);
                    x.Value.AddInvalidPassword(newValue);
                });

                this.ServicesCodes.ToList().ForEach(x =>
                {
                    x.RemoveInvalidPassword(lastValue);
                    x.AddInvalidPassword(newValue);

                    if (isMasterCodeChanged)
                    {
                        x.AccessCodeEditor.VerificationValue = newValue;
                    }

                    // IsActiveAccess follows each service code's own value, true when it is
                    // non-empty. It is recomputed for every service code, not only the one that
                    // changed.
                    if (string.IsNullOrEmpty(x.AccessCodeEditor.CurrentValue))
                    {
                        x.IsActiveAccess = false;
                    }
                    else
                    {
                        x.IsActiveAccess = true;
                    }
                });
            }
        }

        /// <summary>
        /// Accesses the code length changed.
        /// </summary>
        /// <param name="lastValue">The last value.</param>
        /// <param name="newValue">The new value.</param>
        private void AccessCodeLengthChanged(string lastValue, string newValue)
        {
            // The length update runs first so that ChangeAlreadyUsedPasswords reads the connection
            // codes after they were reset to the defaults for the new length.
            this.UpdateLenghtOfAllAccessCodes(newValue);
            this.ChangeAlreadyUsedPasswords();
        }

        #region OnApplyEvent/OnCancelEvent

        /// <summary>
        /// Called when [apply event].
        /// </summary>
        protected override void OnApplyEvent()
        {
            // The flag stays set while edits are committed and written, so CodeChangedHandler
            // ignores any code changes raised during the commit.
            this.m_IsReloading = true;

            this.Parameters.ToList().ForEach(x => x.EndEdit());
            this.Codes.ToList().ForEach(x => x.EndEdit());
            this.ServicesCodes.ToList().ForEach(x => x.EndEdit());

            if (this.m_CodeLengthViewModel != null)
            {
                // The numeric value is turned into invariant text and parsed as a byte. For
                // example, a value of 6 becomes "6" and then 6. This runs only when the length
                // editor exists, otherwise the device keeps its length.
                this.m_AlarmSystem.AccessCodesLength = byte.Parse(this.m_CodeLengthViewModel.Value.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }

            // Connection codes are written before service codes. SetServicesCodes rebuilds the
            // whole service code list from the editors.
            this.SetCodes();
            this.SetServicesCodes();

            this.m_IsReloading = false;
        }

        /// <summary>
        /// Called when [cancel event].
        /// </summary>
        protected override void OnCancelEvent()
        {
            this.m_IsReloading = true;

            this.Parameters.ToList().ForEach(x => x.CancelEdit());
            this.Codes.ToList().ForEach(x => x.CancelEdit());
            this.ServicesCodes.ToList().ForEach(x => x.CancelEdit());

            // After the revert, the taken identification numbers are recomputed from the restored
            // editor values.
            this.UpdateServiceCodesIdentificationNumberTakenValues();

            this.m_IsReloading = false;
        }

        #endregion OnApplyEvent/OnCancelEvent

        #region Callback EventHandler

        /// <summary>
        /// Handles the ValueChanged event of the ViewModel control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="lastValue">The last value.</param>
        /// <param name="newValue">The new value.</param>
        private void OnValueChanged(object source, dynamic lastValue, dynamic newValue)
        {
            // The forwarded call passes this view model as source and null for both values, so
            // subscribers learn only that something changed, not which value or what it became.
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, null, null);
            }
        }
        #endregion Callback EventHandler
    }
}
