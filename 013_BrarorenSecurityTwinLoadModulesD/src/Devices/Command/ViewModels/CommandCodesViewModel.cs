using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Command;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Command;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Command;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Command.ViewModels
{
    /// <summary>
    /// This class is the view model used to execute codes' configurations.
    /// </summary>
    public class CommandCodesViewModel : CommonDeviceViewModel
    {
        #region private

        #region constants

        /// <summary>
        /// The identification number first default.
        /// </summary>
        private const int IDENTIFICATION_NUMBER_FIRST_DEFAULT_VALUE = 0;

        /// <summary>
        /// The identification number second default.
        /// </summary>
        private const int IDENTIFICATION_NUMBER_SECOND_DEFAULT_VALUE = 255;

        #endregion

        #region fields

        /// <summary>
        /// The launching transfer access codes service contract.
        /// </summary>
        private readonly ILaunchingTransferAccessCodesService m_LaunchingTransferAccessCodesService;

        /// <summary>
        /// The transfer access codes selection view model.
        /// </summary>
        private TransferAccessCodesSelectionViewModel m_TransferAccessCodesSelectionViewModel;

        /// <summary>
        /// The command.
        /// </summary>
        protected CommandDevice601Bo m_Command;

        /// <summary>
        /// This is the alarm system context.
        /// </summary>
        protected IAlarmSystemDeviceBo m_CurrentAlarmSystem;

        /// <summary>
        /// The code length view model.
        /// </summary>
        private NumericUpDownViewModel m_CodeLengthViewModel;

        /// <summary>
        /// The access codes length is visible.
        /// </summary>
        private bool m_AccessCodesLengthIsVisible;

        /// <summary>
        /// The connection codes.
        /// </summary>
        private IDictionary<AccessCodeTypes, AlarmSystemAccessCodeParameterViewModel> m_ConnectionCodes;

        /// <summary>
        /// The code length.
        /// </summary>
        private int m_CodeLength;

        /// <summary>
        /// The already used passwords.
        /// </summary>
        private IList<string> m_AlreadyUsedPasswords;

        /// <summary>
        /// The master code.
        /// </summary>
        private string m_MasterCode;

        /// <summary>
        /// The flag is reloading.
        /// </summary>
        private bool m_IsReloading;

        /// <summary>
        /// The codes.
        /// </summary>
        private IDictionary<AccessCodeTypes, AlarmSystemAccessCodeParameterViewModel> m_Codes;

        /// <summary>
        /// The service codes identification number taken values.
        /// </summary>
        private IList<byte> m_ServiceCodesIdentificationNumberTakenValues;

        /// <summary>
        /// The service code identification number change token.
        /// </summary>
        private SubscriptionToken m_ServiceCodeIdentificationNumberChangeToken;

        /// <summary>
        /// The device updated token.
        /// </summary>
        private SubscriptionToken m_DeviceUpdatedToken;

        /// <summary>
        /// The installation action event.
        /// </summary>
        private SubscriptionToken m_InstallationActionToken;

        /// <summary>
        /// The is warning service code displayed.
        /// </summary>
        private bool m_IsWarningServiceCodeDisplayed;

        /// <summary>
        /// The is transfer access codes command.
        /// </summary>
        private DelegateCommand m_TransferAccessCodesCommand;

        /// <summary>
        /// The label transfer access codes.
        /// </summary>
        private string m_TransferAccessCodesLabel;

        /// <summary>
        /// The flag is connected mode.
        /// </summary>
        private bool m_IsConnectedMode;

        /// <summary>
        /// The flag is edited.
        /// </summary>
        private bool m_IsEdited;

        #endregion

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets a value indicating whether the access codes length is visible.
        /// </summary>
        public bool AccessCodesLengthIsVisible
        {
            get => m_AccessCodesLengthIsVisible;
            set
            {
                if (m_AccessCodesLengthIsVisible != value)
                {
                    m_AccessCodesLengthIsVisible = value;
                    RaisePropertyChanged(() => AccessCodesLengthIsVisible);
                }
            }
        }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }

        /// <summary>
        /// Gets the codes.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Codes { get; private set; }

        /// <summary>
        /// Gets the services codes.
        /// </summary>
        public IList<GenericCodeParameterViewModel> ServicesCodes { get; private set; }

        /// <summary>
        /// Gets or sets the value changed.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        /// <summary>
        /// Gets a value indicating whether is warning service code displayed.
        /// </summary>
        public bool IsWarningServiceCodeDisplayed => m_IsWarningServiceCodeDisplayed;

        /// <summary>
        /// Gets or sets a value indicating whether is connected mode.
        /// </summary>
        public bool IsConnectedMode
        {
            get => m_IsConnectedMode;
            set
            {
                if (m_IsConnectedMode != value)
                {
                    m_IsConnectedMode = value;
                    RaisePropertyChanged(() => IsConnectedMode);
                }
            }
        }

        /// <summary>
        /// Gets or sets the transfer access codes label.
        /// </summary>
        public string TransferAccessCodesLabel
        {
            get => m_TransferAccessCodesLabel;
            set
            {
                if (m_TransferAccessCodesLabel != value)
                {
                    m_TransferAccessCodesLabel = value;
                    RaisePropertyChanged(() => TransferAccessCodesLabel);
                }
            }
        }

        /// <summary>
        /// Gets the transfer access codes command.
        /// </summary>
        public DelegateCommand TransferAccessCodesCommand => m_TransferAccessCodesCommand ?? (m_TransferAccessCodesCommand = new DelegateCommand(OnLaunchTransferAccessCodes));

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="CommandCodesViewModel"/> class.
        /// </summary>
        /// <param name="launchingTransferAccessCodesService">The launching transfer access codes service.</param>
        public CommandCodesViewModel(ILaunchingTransferAccessCodesService launchingTransferAccessCodesService)
        {
            // Logged before throwing, so a missing dependency is recorded.
            if (launchingTransferAccessCodesService == null)
            {
                var message = GetType().Name + " - Constructor CommandCodesViewModel - The parameter 'launchingTransferAccessCodesService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("launchingTransferAccessCodesService", "The parameter 'launchingTransferAccessCodesService' is null");
            }

            m_LaunchingTransferAccessCodesService = launchingTransferAccessCodesService;

            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
            Codes = new ObservableCollection<BaseConfigurationParameterViewModel>();
            ServicesCodes = new ObservableCollection<GenericCodeParameterViewModel>();
            m_ConnectionCodes = new Dictionary<AccessCodeTypes, AlarmSystemAccessCodeParameterViewModel>();
            m_Codes = new Dictionary<AccessCodeTypes, AlarmSystemAccessCodeParameterViewModel>();
            m_AlreadyUsedPasswords = new List<string>();
            m_ServiceCodesIdentificationNumberTakenValues = new List<byte>();

            // We subscribe the events
            m_ServiceCodeIdentificationNumberChangeToken = EventAggregator.GetEvent<ServiceCodeIdentificationNumberChangeEvent>().Subscribe(OnServiceCodeIdentificationNumberChange);
            // These tokens are released in Cleanup. Without that, the aggregator would keep
            // calling this instance.
            m_DeviceUpdatedToken = EventAggregator.GetEvent<DeviceUpdatedEvent>().Subscribe(OnDeviceUpdatedEvent);
            m_InstallationActionToken = EventAggregator.GetEvent<InstallationActionEvent>().Subscribe(OnInstallationActionEvent);
        }

        #endregion

        #region methodes

        /// <summary>
        /// Called to initialize view model with a given context.
        /// This method is used by the framework and should not be called manually.
        /// </summary>
        /// <param name="currentAlarmSystem">The current alarm system.</param>
        /// <param name="command">The command.</param>
        public void Initialize(IAlarmSystemDeviceBo currentAlarmSystem, CommandDevice601Bo command)
        {
            // We save the current context
            m_CurrentAlarmSystem = currentAlarmSystem;
            m_Command = command;

            // We check the connected mode
            var connectedMode = CheckIfIsConnectedMode();

            // We check if the command and the alarm system exist
            if (m_CurrentAlarmSystem != null && m_Command != null)
            {
                AccessCodesLengthIsVisible = m_Command.GetParameterVisibility(x => x.AccessCodesLength) != ParameterVisibility.NotVisible;

                // We check if the access code length is visible
                if (AccessCodesLengthIsVisible)
                {
                    m_CodeLengthViewModel = new NumericUpDownViewModel(LocalizationStrings.CodeLength, LocalizationStrings.CodeLengthDescription,
                        m_Command.AccessCodesLength, 1, m_Command.AccessCodesLengthMin(), m_Command.AccessCodesLengthMax(), 0)
                    {
                        IsEnabled = connectedMode
                    };
                    m_CodeLengthViewModel.AccessCodeValueChanged += AccessCodeLengthChanged;
                    Parameters.Add(m_CodeLengthViewModel);
                }

                m_CodeLength = m_Command.AccessCodesLength;

                // We create the master code access code view model
                CreateAccessCodeParameterViewModel(
                    AccessCodeTypes.Master,
                    connectedMode,
                    LocalizationStrings.MasterCode,
                    LocalizationStrings.MasterCodeDescription,
                    true);

                // We create the installer access code view model
                CreateAccessCodeParameterViewModel(
                    AccessCodeTypes.Installer,
                    connectedMode,
                    LocalizationStrings.InstallerCode,
                    LocalizationStrings.InstallerCodeDescription,
                    true);

                // We create the monitoring operator access code view model
                CreateAccessCodeParameterViewModel(
                    AccessCodeTypes.MonitoringOperator,
                    connectedMode,
                    LocalizationStrings.MonitoringOperatorCode,
                    LocalizationStrings.MonitoringOperatorCodeDescription,
                    false);

                // We create the video access code view model
                CreateAccessCodeParameterViewModel(
                    AccessCodeTypes.Video,
                    connectedMode,
                    LocalizationStrings.VideoCode,
                    LocalizationStrings.VideoCodeDescription,
                    false);

                // Read after the four connection codes are created. The service code view models
                // built below receive it as their verification value.
                m_MasterCode = m_ConnectionCodes[AccessCodeTypes.Master].CodeEditor.CurrentValue;

                var serviceCodes = m_Command.GetServiceCodes();

                foreach (var serviceCode in serviceCodes)
                {
                    var identificationNumber = serviceCode.IdentificationNumber;

                    // Only plain service codes reserve their identification number. Badges never
                    // reserve one, and 0 and 255 are never treated as taken. Each number is kept
                    // once.
                    if (serviceCode.GetServiceCodeType() == AlarmSystemServiceCodeType.None
                        && !m_ServiceCodesIdentificationNumberTakenValues.Contains(identificationNumber)
                        && identificationNumber != IDENTIFICATION_NUMBER_FIRST_DEFAULT_VALUE
                        && identificationNumber != IDENTIFICATION_NUMBER_SECOND_DEFAULT_VALUE)
                    {
                        m_ServiceCodesIdentificationNumberTakenValues.Add(identificationNumber);
                    }

                    // Every service code adds its code to the list of forbidden passwords,
                    // including empty codes and badges, so no access code can duplicate it.
                    m_AlreadyUsedPasswords.Add(serviceCode.Code);
                }

                // The second pass starts only after the first has filled the taken numbers and the
                // password list, because the view models receive that list when they are built.
                foreach (var serviceCode in serviceCodes)
                {
                    var titleDescriptionTuple = GetServiceCodeTitleAndDescription(serviceCode.GetServiceCodeType());
                    var genericCodeParameter = CreateGenericCodeParameterViewModel(titleDescriptionTuple.Item1, titleDescriptionTuple.Item2, serviceCode);

                    if (genericCodeParameter != null)
                    {
                        if (serviceCode.IsFactoryDefault)
                        {
                            genericCodeParameter.IsActiveAccess = false;
                        }

                        genericCodeParameter.AccessCodeEditor.OnCodeChanged += CodeChangedHandler;
                        ServicesCodes.Add(genericCodeParameter);
                    }
                }

                // Runs after every code and service code is created, so each editor rejects the
                // values of all the others.
                SetInvalidPasswords();
                // Enables or disables the code-length editor, depending on whether every code is
                // still at its default.
                CheckIsDefaultAccessCodes();
            }

            // We set the connection mode
            SetConnectionMode();

            // We set the transfer access codes label
            SetTransfertAccessCodesLabel();

            // We subscribe to valueChanged event.
            Parameters.ToList().ForEach(x =>
            {
                x.BeginEdit();
                x.ValueChanged += OnValueChanged;
            });

            // We subscribe to valueChanged event.
            Codes.ToList().ForEach(x =>
            {
                x.BeginEdit();
                x.ValueChanged += OnValueChanged;
            });

            // We subscribe to valueChanged event.
            ServicesCodes.ToList().ForEach(x =>
            {
                x.BeginEdit();
                x.ValueChanged += OnValueChanged;
            });
        }

        /// <summary>
        /// Sets the transfer access codes label.
        /// </summary>
        private void SetTransfertAccessCodesLabel()
        {
            // The label stays unchanged until the command is loaded. The proxy option decides
            // whether service codes are named in it.
            if (m_Command != null && m_Command.Loaded)
            {
                TransferAccessCodesLabel = m_Command.KeyboardOptionsProxy ? LocalizationStrings.TransferAccessCodesAndService : LocalizationStrings.TransferAccessCodes;
            }
        }

        /// <summary>
        /// Sets the connection mode.
        /// </summary>
        private void SetConnectionMode()
        {
            // The UI is editable only when connected and the command's data has been loaded.
            IsConnectedMode = CheckIfIsConnectedMode() && m_Command != null && m_Command.Loaded;

            // The connected case is left as it is, so each parameter keeps the state chosen when
            // it was created.
            if (!IsConnectedMode)
            {
                Parameters.ToList().ForEach(x => { x.IsEnabled = IsConnectedMode; });
                Codes.ToList().ForEach(x => { x.IsEnabled = IsConnectedMode; });
                ServicesCodes.ToList().ForEach(x => { x.IsEnabled = IsConnectedMode; });
            }
        }

        /// <summary>
        /// Sets the invalid passwords.
        /// </summary>
        private void SetInvalidPasswords()
        {
            foreach (var code in m_ConnectionCodes)
            {
                m_AlreadyUsedPasswords.ToList().ForEach(x => { code.Value.AddInvalidPassword(x); });
            }

            foreach (var code in ServicesCodes)
            {
                m_AlreadyUsedPasswords.ToList().ForEach(x => { code.AddInvalidPassword(x); });
            }
        }

        /// <summary>
        /// Creates the access code parameter view model.
        /// </summary>
        /// <param name="accessCodeType">Type of the access code.</param>
        /// <param name="isConnectedMode">The connected mode.</param>
        /// <param name="title">The title.</param>
        /// <param name="description">The description.</param>
        /// <param name="displayToUser">The display to user.</param>
        private void CreateAccessCodeParameterViewModel(AccessCodeTypes accessCodeType, bool isConnectedMode, string title, string description, bool displayToUser)
        {
            // The access code is always recorded in the password list and in the connection codes,
            // even when it is hidden from the user.
            var accessCode = m_Command.GetAccessCode(accessCodeType);
            // The editor is read-only when this code belongs to the user type currently connected,
            // so that user's own login code cannot be edited.
            var accessCodeViewModel = new AlarmSystemAccessCodeParameterViewModel(title, description, accessCode, m_CodeLength, !CheckUserTypeConnection(accessCodeType), isConnectedMode, m_Command.AccessCodesLengthMax());

            // Only the displayed codes are listed, watched for changes and written back by
            // SetCodes. Hidden codes are never written.
            if (displayToUser)
            {
                Codes.Add(accessCodeViewModel);
                m_Codes.Add(accessCodeType, accessCodeViewModel);
                accessCodeViewModel.OnCodeChanged += CodeChangedHandler;
            }

            m_AlreadyUsedPasswords.Add(accessCode);
            m_ConnectionCodes.Add(accessCodeType, accessCodeViewModel);
        }

        /// <summary>
        ///     Creates the generic code parameter view model.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="description">The description.</param>
        /// <param name="genericCode">The generic code.</param>
        /// <returns>
        ///     A <see cref="GenericCodeParameterViewModel" />.
        /// </returns>
        private GenericCodeParameterViewModel CreateGenericCodeParameterViewModel(string title, string description, AlarmSystemServiceCode genericCode)
        {
            GenericCodeParameterViewModel result = null;
            IList<NumberFunctionKeyExtended> functionKeys = GetAvailableFunctionKeys();
            if (genericCode != null)
            {
                switch (genericCode.GetServiceCodeType())
                {
                    case AlarmSystemServiceCodeType.HandBadge:
                        result = new CommandHandBadgeParameterViewModel(title, description, genericCode, m_MasterCode, m_CodeLength, m_CurrentAlarmSystem, m_Command, m_Command.AccessCodesLengthMax(), functionKeys);
                        break;
                    case AlarmSystemServiceCodeType.ProxyBadge:
                        result = new CommandProxyBadgeParameterViewModel(title, description, genericCode, m_MasterCode, m_CodeLength, m_CurrentAlarmSystem, m_Command, m_Command.AccessCodesLengthMax(), functionKeys);
                        break;

                    default:
                        result = new CommandServiceCodeParameterViewModel(title, description, genericCode, m_MasterCode, m_CodeLength, m_CurrentAlarmSystem, m_Command, m_Command.AccessCodesLengthMax(), m_ServiceCodesIdentificationNumberTakenValues, functionKeys);

                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the available function keys.
        /// </summary>
        /// <returns>
        /// A <see cref="IList{NumberFunctionKey}"/>.
        /// </returns>
        private IList<NumberFunctionKeyExtended> GetAvailableFunctionKeys()
        {
            return ((IEnumerable<NumberFunctionKeyExtended>)Enum.GetValues(typeof(NumberFunctionKeyExtended))).Cast<NumberFunctionKeyExtended>().Where(GetIsFunctionKeyConfigurationVisible).ToList();
        }

        /// <summary>
        ///     Gets the is function key configuration visible.
        /// </summary>
        /// <param name="functionKey">The function key.</param>
        /// <returns>
        ///     A <see cref="bool" />.
        /// </returns>
        private bool GetIsFunctionKeyConfigurationVisible(NumberFunctionKeyExtended functionKey)
        {
            bool result = false;
            if (m_Command != null)
            {
                bool visibility = true;
                switch (functionKey)
                {
                    case NumberFunctionKeyExtended.Key1:
                        // This returns true when the key is hidden; the result is negated below. A
                        // value outside the eight listed keys keeps visibility true, so it is
                        // never offered.
                        visibility = m_Command.GetParameterVisibility(x => x.FunctionKeyConfiguration1) == ParameterVisibility.NotVisible;
                        break;
                    case NumberFunctionKeyExtended.Key2:
                        visibility = m_Command.GetParameterVisibility(x => x.FunctionKeyConfiguration2) == ParameterVisibility.NotVisible;
                        break;
                    case NumberFunctionKeyExtended.Key3:
                        visibility = m_Command.GetParameterVisibility(x => x.FunctionKeyConfiguration3) == ParameterVisibility.NotVisible;
                        break;
                    case NumberFunctionKeyExtended.Key4:
                        visibility = m_Command.GetParameterVisibility(x => x.FunctionKeyConfiguration4) == ParameterVisibility.NotVisible;
                        break;
                    case NumberFunctionKeyExtended.Key5:
                        visibility = m_Command.GetParameterVisibility(x => x.FunctionKeyConfiguration5) == ParameterVisibility.NotVisible;
                        break;
                    case NumberFunctionKeyExtended.Key6:
                        visibility = m_Command.GetParameterVisibility(x => x.FunctionKeyConfiguration6) == ParameterVisibility.NotVisible;
                        break;
                    case NumberFunctionKeyExtended.Key7:
                        visibility = m_Command.GetParameterVisibility(x => x.FunctionKeyConfiguration7) == ParameterVisibility.NotVisible;
                        break;
                    case NumberFunctionKeyExtended.Key8:
                        visibility = m_Command.GetParameterVisibility(x => x.FunctionKeyConfiguration8) == ParameterVisibility.NotVisible;
                        break;
                }

                // The value is inverted here, so a key counts as available only when its
                // configuration is visible. Without a command no key is available.
                result = !visibility;
            }

            return result;
        }

        /// <summary>
        /// Checks the type of the user type connection.
        /// </summary>
        /// <param name="accessCodeTypes">The access code types.</param>
        /// <returns>
        /// A <see cref="System.Boolean"/>.
        /// </returns>
        private bool CheckUserTypeConnection(AccessCodeTypes accessCodeTypes)
        {
            bool result = false;

            // Offline no code is treated as the connection code, so none becomes read-only.
            if (CheckIfIsConnectedMode())
            {
                var currentUserTypeConnection = m_CommunicationService.UserTypeConnected;

                switch (currentUserTypeConnection)
                {
                    case CommunicationUserType.Master:
                        if (accessCodeTypes == AccessCodeTypes.Master)
                        {
                            result = true;
                        }

                        break;

                    case CommunicationUserType.Installer:
                        if (accessCodeTypes == AccessCodeTypes.Installer)
                        {
                            result = true;
                        }

                        break;

                    case CommunicationUserType.MonitoringOperator:
                        if (accessCodeTypes == AccessCodeTypes.MonitoringOperator)
                        {
                            result = true;
                        }

                        break;

                    default:
                        result = false;
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Checks is default access codes.
        /// </summary>
        private void CheckIsDefaultAccessCodes()
        {
            // Length changes are allowed only while every connection code equals its default for
            // the current length and no service code holds a value. Otherwise the editor stays
            // disabled.
            if (m_CodeLengthViewModel != null)
            {
                m_CodeLengthViewModel.Enable();
            }

            var check = true;

            foreach (var code in m_ConnectionCodes)
            {
                // Every connection code is compared here, including the hidden monitoring operator
                // and video codes.
                var defaultAccessCode = m_Command.GetAccessCodeDefault(code.Key, m_CodeLength);
                if (!code.Value.CodeEditor.CurrentValue.Equals(defaultAccessCode))
                {
                    if (m_CodeLengthViewModel != null)
                    {
                        m_CodeLengthViewModel.Disable();
                    }

                    check = false;
                    break;
                }
            }

            if (check)
            {
                // Runs only when all connection codes are at their defaults. Then any non-empty
                // service code is enough to lock the length.
                if (ServicesCodes.Any(serviceCode => !string.IsNullOrEmpty(serviceCode.AccessCodeEditor.CurrentValue)) && m_CodeLengthViewModel != null)
                {
                    // Allow service codes creation only if all the access codes are empty.
                    m_CodeLengthViewModel.Disable();
                }
            }
        }

        /// <summary>
        /// Changes the already used passwords.
        /// </summary>
        private void ChangeAlreadyUsedPasswords()
        {
            // We remove in already used passwords all things we could make
            foreach (var code in m_ConnectionCodes)
            {
                // All old entries are removed first. Re-adding them without this step would
                // duplicate entries.
                m_AlreadyUsedPasswords.ToList().ForEach(x => { code.Value.RemoveInvalidPassword(x); });
            }

            foreach (var code in ServicesCodes)
            {
                m_AlreadyUsedPasswords.ToList().ForEach(x => { code.RemoveInvalidPassword(x); });
            }

            foreach (var code in m_ConnectionCodes)
            {
                // The list is never cleared, so entries for earlier values remain in it and are
                // added again on each rebuild.
                m_AlreadyUsedPasswords.Add(code.Value.CodeEditor.CurrentValue);
            }

            foreach (var serviceCode in ServicesCodes)
            {
                m_AlreadyUsedPasswords.Add(serviceCode.AccessCodeEditor.CurrentValue);
            }

            // This re-adds the whole list, including the entries gathered at initialisation.
            SetInvalidPasswords();
        }

        /// <summary>
        /// Updates the lenght of all access codes.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        private void UpdateLenghtOfAllAccessCodes(string newValue)
        {
            // Throws if the text is not an integer. A value outside the command's min–max range is
            // ignored and leaves everything unchanged.
            var newCodeLength = int.Parse(newValue, CultureInfo.InvariantCulture);

            if (newCodeLength <= m_Command.AccessCodesLengthMax() && newCodeLength >= m_Command.AccessCodesLengthMin())
            {
                m_CodeLength = newCodeLength;

                foreach (var code in m_ConnectionCodes)
                {
                    code.Value.CodeEditor.CharacterNumber = newCodeLength;
                    // A length change resets every connection code, current and confirmation value
                    // alike, to the default for that length. User-entered codes are lost.
                    code.Value.CodeEditor.CurrentValue = m_Command.GetAccessCodeDefault(code.Key, newCodeLength);
                    code.Value.CodeEditor.VerificationValue = m_Command.GetAccessCodeDefault(code.Key, newCodeLength);
                }

                var masterCode = m_ConnectionCodes[AccessCodeTypes.Master].CodeEditor.CurrentValue;

                foreach (var serviceCode in ServicesCodes)
                {
                    serviceCode.AccessCodeEditor.CharacterNumber = newCodeLength;
                    // Service-code values are kept and only their length changes. Their
                    // verification value is the master code, which has just been reset.
                    serviceCode.AccessCodeEditor.VerificationValue = masterCode;
                }
            }
        }

        /// <summary>
        /// Sets the services codes.
        /// </summary>
        private void SetServicesCodes()
        {
            var index = 0;
            var serviceCodes = new List<AlarmSystemServiceCode>();

            foreach (var serviceCode in ServicesCodes)
            {
                // We check if the service code is activated
                var isActive = serviceCode.ActivationState == 1;
                var isServiceCodeSessionCreated = false;

                var firstKeyGenericCode = serviceCode.GenericCode.FirstKeyGenericCode;
                var secondKeyGenericCode = serviceCode.GenericCode.SecondKeyGenericCode;

                switch (serviceCode.GenericCodeType)
                {
                    case AlarmSystemServiceCodeType.None:
                    default:
                        // Any type other than a badge is cast to a service-code view model.
                        // CreateGenericCodeParameterViewModel builds that type for every non-badge
                        // code.
                        isServiceCodeSessionCreated = ((CommandServiceCodeParameterViewModel)serviceCode).IsServiceCodeSessionCreated;
                        break;

                    case AlarmSystemServiceCodeType.HandBadge:
                        break;
                    case AlarmSystemServiceCodeType.ProxyBadge:
                        break;
                }

                // We create the service code
                var aux = new AlarmSystemServiceCode(
                    index,
                    serviceCode.AccessCodeEditor.CurrentValue,
                    ConvertCheckItemsToBinaryZoneContainer(serviceCode.AccessibleGroups.Groups),
                    ConverterCheckItemsToFunctionKey(serviceCode.FirstFunctionKeys.Groups),
                    serviceCode.GenericCode.SecondFunctionKeys,
                    isActive,
                    serviceCode.GenericCode.ProxyBadge,
                    GetServiceCodeBooleanValue(serviceCode.GenericCode, isServiceCodeSessionCreated),
                    serviceCode.GenericCode.HandBadge,
                    serviceCode.GenericCode.HandBadgeTensionThreshold,
                    serviceCode.GenericCode.UninitiatedTurningCode,
                    serviceCode.GenericCode.DesynchronizedCode,
                    serviceCode.IdentificationNumber,
                    serviceCode.GenericCode.TurningCode,
                    serviceCode.GenericCode.CryptedKey,
                    firstKeyGenericCode,
                    secondKeyGenericCode);

                // We set his information
                serviceCodes.Add(aux);
                index++;
            }

            // This replaces every service code of the command in a single call.
            m_Command.SetServiceCodes(serviceCodes);
        }

        /// <summary>
        /// Get the calculated attribute of the current service code(in case when a service code is created from the device, the service code flag value is not saved on panel memory).
        /// The calculated value is made considering the code configuration and the current type of the service code(shown on GUI).
        /// </summary>
        /// <param name="oldServiceCode">The current version of the service code.</param>
        /// <param name="isServiceCodeSessionCreated">Is a new created service code with an active session.</param>
        /// <returns>The value for ServiceCode field from a memory code.</returns>
        private bool GetServiceCodeBooleanValue(AlarmSystemServiceCode oldServiceCode, bool isServiceCodeSessionCreated)
        {
            bool value = false;

            if (oldServiceCode != null)
            {
                var serviceCodeFromFile = oldServiceCode.ServiceCode;
                var serviceCodeFromSessionIsCreated = isServiceCodeSessionCreated && oldServiceCode.GetServiceCodeType() == AlarmSystemServiceCodeType.None;
                // The flag is set if it was already set, or if a plain service code was created in
                // a session. Badges rely only on the stored flag.
                value = serviceCodeFromFile || serviceCodeFromSessionIsCreated;
            }

            return value;
        }

        /// <summary>
        /// Convert a list of check items value corresponding to function keys(ex : List&lt;"Turn device off" = true, "Turn device on" = false&gt; return 80).
        /// </summary>
        /// <param name="keys">A full list of keys with true or false to identify a function key is visible.</param>
        /// <returns>The corresponding integer value.</returns>
        private AlarmSystemServiceCodeFunctionKeys ConverterCheckItemsToFunctionKey(IEnumerable<CheckItemValueViewModel> keys)
        {
            byte firstKeyGenericCode = 0;
            byte index = 0;

            foreach (var key in keys)
            {
                if (key.IsChecked)
                {
                    // Bit value of the key at this position: first key 1, third key 4, so checking
                    // the first and third gives 1 + 4 = 5. The byte holds at most eight keys. A
                    // ninth checked key makes 256, which byte.Parse rejects with an
                    // OverflowException.
                    var firstKeyGenericCodeValue = byte.Parse(Math.Pow(2, index).ToString(CultureInfo.InvariantCulture));
                    firstKeyGenericCode += firstKeyGenericCodeValue;
                }

                index++;
            }

            return new AlarmSystemServiceCodeFunctionKeys(firstKeyGenericCode);
        }

        /// <summary>
        /// Sets the codes.
        /// </summary>
        private void SetCodes()
        {
            foreach (var code in m_Codes)
            {
                m_Command.SetAccessCode(code.Key, code.Value.CodeEditor.CurrentValue);
            }
        }

        /// <summary>
        /// Gets the service code title and description.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The title and description of code in a tuple.</returns>
        private Tuple<string, string> GetServiceCodeTitleAndDescription(AlarmSystemServiceCodeType type)
        {
            var title = string.Empty;
            var description = string.Empty;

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
                default:
                    title = LocalizationStrings.AlarmSystemTabCodesServiceCode;
                    description = LocalizationStrings.ServiceCodeDescription;
                    break;
            }

            return new Tuple<string, string>(title, description);
        }

        /// <summary>
        /// Updates services codes identification number taken values.
        /// List which stores the used identification numbers to make easy the searching process.
        /// </summary>
        private void UpdateServiceCodesIdentificationNumberTakenValues()
        {
            // The list is rebuilt from scratch with the same rules as at initialisation, excluding
            // badges and 0 and 255. Duplicates are stored once.
            m_ServiceCodesIdentificationNumberTakenValues.Clear();

            foreach (var serviceCode in ServicesCodes)
            {
                var identificationNumber = serviceCode.IdentificationNumber;

                if (serviceCode.GenericCodeType == AlarmSystemServiceCodeType.None
                    && !m_ServiceCodesIdentificationNumberTakenValues.Contains(identificationNumber)
                    && identificationNumber != IDENTIFICATION_NUMBER_FIRST_DEFAULT_VALUE
                    && identificationNumber != IDENTIFICATION_NUMBER_SECOND_DEFAULT_VALUE)
                {
                    m_ServiceCodesIdentificationNumberTakenValues.Add(identificationNumber);
                }
            }
        }

        /// <summary>
        /// Called when [launch transfer access codes].
        /// </summary>
        private void OnLaunchTransferAccessCodes()
        {
            if (m_LaunchingTransferAccessCodesService != null)
            {
                if (m_TransferAccessCodesSelectionViewModel != null)
                {
                    m_TransferAccessCodesSelectionViewModel.Cleanup();
                }

                // Transfer is refused while unsaved changes exist, so stale codes are not sent.
                // Any previous selection dialog has already been cleaned up.
                if (m_IsEdited)
                {
                    DialogService.ShowWarning(LocalizationStrings.TransferAccessCodesSelectionPopupTitle, LocalizationStrings.TransferAccessCodesSelectionPopupIsEdited, null);
                    return;
                }

                m_TransferAccessCodesSelectionViewModel = Container.Resolve<TransferAccessCodesSelectionViewModel>(new ParameterOverride("type", Business.Services.ServicesContract.Enumeration.TypeDevice.Command),
                    new ParameterOverride("addressInova", m_Command.AddressInova));
                DialogService.ShowModuleDialog(LocalizationStrings.TransferAccessCodesSelectionPopupTitle, "TransferAccessCodesSelectionView",
                    OnTransferAccessCodesSelectionPopupClosed, m_TransferAccessCodesSelectionViewModel);
            }
        }

        /// <summary>
        /// Called when [transfer access codes selection popup closed].
        /// </summary>
        /// <param name="result">The result.</param>
        private void OnTransferAccessCodesSelectionPopupClosed(CustomDialogResult result)
        {
            // Nothing happens unless the dialog returns OK and at least one device is checked. The
            // user then confirms once more.
            if (result == CustomDialogResult.Ok && m_TransferAccessCodesSelectionViewModel != null && m_TransferAccessCodesSelectionViewModel.DevicesFound != null)
            {
                var isAnyDeviceSelected = m_TransferAccessCodesSelectionViewModel.DevicesFound.Any(x => x.IsChecked);

                if (isAnyDeviceSelected)
                {
                    DialogService.ShowYesNo(LocalizationStrings.TransferAccessCodesSelectionPopupTitle, LocalizationStrings.TransferAccessCodesWarningContentPopup, (customDialogButton =>
                    {
                        if (customDialogButton == CustomDialogResult.Yes)
                        {
                            var selectedDevices = m_TransferAccessCodesSelectionViewModel.DevicesFound
                                .Where(x => x.IsChecked && x.DevicePresented != null)
                                .Select(x => x.DevicePresented).ToList();

                            // When a target already holds hand badges with codes, the user is
                            // informed first. The transfer starts whatever button closes that
                            // notice.
                            if (CheckWarningAboutHandBadgesRequired(selectedDevices))
                            {
                                DialogService.ShowInformation(LocalizationStrings.TransferAccessCodesWarningAboutHandBadgesTitlePopup, LocalizationStrings.TransferAccessCodesWarningAboutHandBadgesPopup, (customDialogButton2 =>
                                {
                                    OnTransferAccessCodesLaunching(selectedDevices);
                                }));
                            }
                            else
                            {
                                OnTransferAccessCodesLaunching(selectedDevices);
                            }
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// Called when [transfer access codes launching].
        /// </summary>
        /// <param name="selectedDevices">The selectedDevices.</param>
        private void OnTransferAccessCodesLaunching(IList<DeviceBo> selectedDevices)
        {
            if (selectedDevices != null && selectedDevices.Any())
            {
                IList<Tuple<string, TypeDevice>> result = new List<Tuple<string, TypeDevice>>();

                foreach (DeviceBo item in selectedDevices)
                {
                    // Each target is sent with its own address, looked up by the service from its
                    // index and type.
                    result.Add(new Tuple<string, TypeDevice>(this.m_LaunchingTransferAccessCodesService.GetCorrespondingAddressInovaDevice(item.DeviceIndex, item.Type), item.Type));
                }

                this.m_LaunchingTransferAccessCodesService.LaunchTransferAccessCodes(this.m_Command.AddressInova, TypeDevice.Command, result);
            }
        }

        /// <summary>
        /// Checks the warning about hand badges required.
        /// </summary>
        /// <param name="selectedDevices">The selectedDevices.</param>
        /// <returns>True or False.</returns>
        private bool CheckWarningAboutHandBadgesRequired(IList<DeviceBo> selectedDevices)
        {
            var result = false;

            if (selectedDevices != null && selectedDevices.Any())
            {
                foreach (var device in selectedDevices)
                {
                    if (device is IDeviceWithServiceCodes deviceWithServiceCodes)
                    {
                        // Only non-empty hand badges raise the warning. Devices without service
                        // codes are skipped.
                        if (deviceWithServiceCodes.GetServiceCodes().Any(x => x.HandBadge && !string.IsNullOrEmpty(x.Code)))
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Called when [device updated event].
        /// </summary>
        /// <param name="deviceChanged">The device changed.</param>
        protected void OnDeviceUpdatedEvent(Tuple<int, string> deviceChanged)
        {
            // A change counts only when both the device type and the address match this command.
            if (m_Command != null && (int)m_Command.Type == deviceChanged.Item1 && m_Command.AddressInova == deviceChanged.Item2)
            {
                m_IsEdited = true;
            }
        }

        /// <summary>
        /// Handles the <see cref="InstallationActionEvent" />configuration event.
        /// </summary>
        /// <param name="installationAction">The installation action.</param>
        protected void OnInstallationActionEvent(InstallationAction installationAction)
        {
            if (m_Command != null && (installationAction == InstallationAction.Save || installationAction == InstallationAction.UploadConfiguration))
            {
                // After a save or upload, the edited flag follows the command itself.
                m_IsEdited = m_Command.IsEdited;
            }
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        public override void Validate()
        {
            // All three groups must be valid, and the check stops at the first failure.
            m_ValidationSucceed = TestIsValid(Parameters)
                                  && TestIsValid(Codes)
                                  && TestIsValid(ServicesCodes.Select(c => c as BaseConfigurationParameterViewModel).ToList());
        }

        /// <summary>
        /// Called to cleanup the view model before sub view models are cleaned.
        /// This method is used by the framework and should not be called manually.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            // Release event subscription
            Parameters.ToList().ForEach(x =>
            {
                // Unsubscribe to valueChanged event.
                x.ValueChanged -= OnValueChanged;
                x.Cleanup();
            });

            // Release event subscription
            if (m_CodeLengthViewModel != null)
            {
                m_CodeLengthViewModel.AccessCodeValueChanged -= AccessCodeLengthChanged;
                m_CodeLengthViewModel = null;
            }

            // Every connection code is unsubscribed here, although only the displayed ones were
            // subscribed. Removing an unsubscribed handler has no effect.
            m_ConnectionCodes.ToList().ForEach(x =>
            {
                // We unsubscribe the code changed
                var codeParameter = x.Value;
                codeParameter.OnCodeChanged -= CodeChangedHandler;
            });

            // Release event subscription
            Codes.ToList().ForEach(x =>
            {
                // Unsubscribe to valueChanged event.
                x.ValueChanged -= OnValueChanged;
                x.Cleanup();
            });

            // Release event subscription
            ServicesCodes.ToList().ForEach(x =>
            {
                // We unsubscribe the code changed
                var codeEditor = x.AccessCodeEditor;
                codeEditor.OnCodeChanged -= CodeChangedHandler;

                // Unsubscribe to valueChanged event.
                x.ValueChanged -= OnValueChanged;

                x.Cleanup();
            });

            // We unsubscribe the events
            if (m_ServiceCodeIdentificationNumberChangeToken != null)
            {
                EventAggregator.GetEvent<ServiceCodeIdentificationNumberChangeEvent>().Unsubscribe(m_ServiceCodeIdentificationNumberChangeToken);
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
        /// Called when this instance is of type <see cref="PrintableViewModel" />.
        /// This method is used by the framework and should not be called manually.
        /// </summary>
        /// <param name="parameters">Specify how to differentiate view model can specialize his behavior.</param>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            if (!IsPrinting)
            {
                if (Parameters != null)
                {
                    Parameters.ToList().ForEach(x =>
                    {
                        if (x != null)
                        {
                            x.IsEnabled = false;
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });
                }

                if (Codes != null)
                {
                    Codes.ToList().ForEach(x =>
                    {
                        if (x != null)
                        {
                            x.IsEnabled = false;
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });
                }

                if (ServicesCodes != null)
                {
                    // Keep old count for check further
                    var oldCount = ServicesCodes.Count;

                    // Remove service code
                    // - with activation state at zero
                    // - and who is not hand or proxy badge
                    var items = ServicesCodes
                        .Where(x => (x.GenericCodeType == AlarmSystemServiceCodeType.None && x.ActivationState != 0) || x.GenericCodeType == AlarmSystemServiceCodeType.HandBadge || x.GenericCodeType == AlarmSystemServiceCodeType.ProxyBadge)
                        .ToList();
                    // Only this property is replaced. The editors removed from it are still
                    // subscribed, and Cleanup no longer reaches them.
                    ServicesCodes = items;

                    // The warning appears only when some codes were dropped and at least one
                    // remains.
                    if (ServicesCodes.Count != 0 && ServicesCodes.Count != oldCount)
                    {
                        m_IsWarningServiceCodeDisplayed = true;
                    }

                    // Then try to set a printable view model
                    ServicesCodes.ToList().ForEach(x =>
                    {
                        if (x != null)
                        {
                            x.IsEnabled = false;
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });
                }

                // The guard keeps later calls from filtering and disabling a second time.
                IsPrinting = true;
            }
        }

        /// <summary>
        /// Called when [service code identification number change].
        /// </summary>
        /// <param name="args">The args.</param>
        private void OnServiceCodeIdentificationNumberChange(object args)
        {
            UpdateServiceCodesIdentificationNumberTakenValues();

            foreach (var serviceCode in ServicesCodes)
            {
                // Only plain service-code editors receive the updated list. Badges take no
                // identification number.
                if (serviceCode is CommandServiceCodeParameterViewModel)
                {
                    ((CommandServiceCodeParameterViewModel)serviceCode).UpdateIdentificationNumberTakenValues(m_ServiceCodesIdentificationNumberTakenValues);
                }
            }
        }

        /// <summary>
        /// Called when [culture information changed event].
        /// </summary>
        /// <param name="cultureInfo">The culture information.</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // We set the parameters' labels
            UpdateDefaultsLabels(m_CodeLengthViewModel, LocalizationStrings.CodeLength, LocalizationStrings.CodeLengthDescription);
            // Codes are looked up with TryGetValue because the dictionary is empty when Initialize
            // ran without a command or an alarm system.
            if (m_ConnectionCodes.TryGetValue(AccessCodeTypes.Master, out var code))
            {
                UpdateDefaultsLabels(code, LocalizationStrings.MasterCode, LocalizationStrings.MasterCodeDescription);
            }

            if (m_ConnectionCodes.TryGetValue(AccessCodeTypes.Installer, out code))
            {
                UpdateDefaultsLabels(code, LocalizationStrings.InstallerCode, LocalizationStrings.InstallerCodeDescription);
            }

            if (m_ConnectionCodes.TryGetValue(AccessCodeTypes.MonitoringOperator, out code))
            {
                UpdateDefaultsLabels(code, LocalizationStrings.MonitoringOperatorCode, LocalizationStrings.MonitoringOperatorCodeDescription);
            }

            if (m_ConnectionCodes.TryGetValue(AccessCodeTypes.Video, out code))
            {
                UpdateDefaultsLabels(code, LocalizationStrings.VideoCode, LocalizationStrings.VideoCodeDescription);
            }

            foreach (var serviceCode in ServicesCodes)
            {
                var titleDescriptionTuple = GetServiceCodeTitleAndDescription(serviceCode.GenericCodeType);
                UpdateDefaultsLabels(serviceCode, titleDescriptionTuple.Item1, titleDescriptionTuple.Item2);
            }

            SetTransfertAccessCodesLabel();
        }

        /// <summary>
        /// Called when [access code changed handler].
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="lastValue">The last value.</param>
        /// <param name="newValue">The new value.</param>
        private void CodeChangedHandler(object source, string lastValue, string newValue)
        {
            // Apply and cancel write values back into the editors. This flag keeps those writes
            // from being handled as user edits.
            if (!m_IsReloading)
            {
                // We check if access codes are default
                CheckIsDefaultAccessCodes();

                // We check if master code is changed
                var isMasterCodeChanged = source == m_ConnectionCodes[AccessCodeTypes.Master];

                m_ConnectionCodes.ToList().ForEach(x =>
                {
                    // The previous value is freed and the new one is reserved in every editor, the
                    // changed editor included.
                    x.Value.RemoveInvalidPassword(lastValue);
                    x.Value.AddInvalidPassword(newValue);
                });

                // We update also in service codes list
                ServicesCodes.ToList().ForEach(x =>
                {
                    x.RemoveInvalidPassword(lastValue);
                    x.AddInvalidPassword(newValue);

                    if (isMasterCodeChanged)
                    {
                        // Service codes are verified against the current master code, so they
                        // follow it whenever it changes.
                        x.AccessCodeEditor.VerificationValue = newValue;
                    }

                    // A service code whose value is cleared becomes inactive. Any value makes it
                    // active.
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
        /// Called when [access code length changed].
        /// </summary>
        /// <param name="lastValue">The last value.</param>
        /// <param name="newValue">The new value.</param>
        private void AccessCodeLengthChanged(string lastValue, string newValue)
        {
            // The length is updated first so that the password lists are rebuilt from the reset
            // values.
            UpdateLenghtOfAllAccessCodes(newValue);
            ChangeAlreadyUsedPasswords();
        }

        /// <summary>
        /// Called to apply changes on configuration.
        /// </summary>
        protected override void OnApplyEvent()
        {
            // Set around the writes so that change events raised by EndEdit do not update the
            // password lists.
            m_IsReloading = true;

            // Apply change notification
            Parameters.ToList().ForEach(x => x.EndEdit());

            Codes.ToList().ForEach(x => { x.EndEdit(); });

            // Apply change notification
            ServicesCodes.ToList().ForEach(x => { x.EndEdit(); });

            if (m_CodeLengthViewModel != null)
            {
                // The numeric value is written back as a byte and must lie between 0 and 255.
                m_Command.AccessCodesLength = byte.Parse(m_CodeLengthViewModel.Value.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }

            // The access codes are written before the service codes.
            SetCodes();
            SetServicesCodes();

            m_IsReloading = false;
        }

        /// <summary>
        /// Called to cancel changes on configuration.
        /// </summary>
        protected override void OnCancelEvent()
        {
            m_IsReloading = true;

            // Cancels change notification (undo)
            Parameters.ToList().ForEach(x => { x.CancelEdit(); });

            Codes.ToList().ForEach(x => { x.CancelEdit(); });

            // Cancels change notification (undo)
            ServicesCodes.ToList().ForEach(x => { x.CancelEdit(); });

            // We update the serviceCode identification number taken values
            UpdateServiceCodesIdentificationNumberTakenValues();

            m_IsReloading = false;
        }

        /// <summary>
        /// Called when the value changed.
        /// This method is used by the framework and should not be called manually.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="lastValue">The last value.</param>
        /// <param name="newValue">The new value.</param>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            // We invoke the value changed delegate
            if (ValueChanged != null)
            {
                // Callers are told only that something changed. The source and values are not
                // forwarded.
                ValueChanged(this, null, null);
            }
        }

        #endregion
    }
}
