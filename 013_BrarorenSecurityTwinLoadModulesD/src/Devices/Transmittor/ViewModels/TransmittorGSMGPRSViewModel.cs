/*
 * Builds an editable view of a transmittor's GSM, GPRS, MMS and credit-monitoring settings and
 * writes the edited values back to the device. Initialize asks the device which settings are
 * visible and wraps each visible one in a parameter view model that holds the device's current
 * value. It sorts these into four lists (general, GPRS, MMS, and credit monitoring with SIM
 * validity), enables them only when connected and the device is loaded, starts an edit on each,
 * hooks their change notifications and sets one visibility flag per list. OnApplyEvent ends the
 * edits and copies each in-bounds value onto the device, OnCancelEvent rolls the edits back, and
 * Cleanup unhooks and releases the items. Initialize has to run first, because apply, cancel,
 * validate and print all walk the lists and fields it fills.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.ViewModels
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;

    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Infrastructure.Delegates;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels;

    #endregion

    /// <summary>
    /// View model for GSM/GPRS transmittor device settings management
    /// </summary>
    public class TransmittorGSMGPRSViewModel : CommonDeviceViewModel
    {
        #region Parameters

        /// <summary>
        /// Management interface for transmittor device
        /// </summary>
        private ITransmittorDeviceBo m_TransmittorDevice;

        /// <summary>
        /// State of the general configuration
        /// </summary>
        private bool m_GeneralIsVisible;

        /// <summary>
        /// State of the GPRS configuration
        /// </summary>
        private bool m_GPRSIsVisible;

        /// <summary>
        /// State of the mms configuration
        /// </summary>
        private bool m_MMSIsVisible;

        /// <summary>
        /// State of the credit monitoring configuration
        /// </summary>
        private bool m_CreditMonitoringIsVisible;

        /// <summary>
        /// The GSM antenna type
        /// </summary>
        private BaseConfigurationParameterViewModel m_PlugGSMAntennaType;

        /// <summary>
        /// Number of ring bells before answering an incoming GSM call
        /// </summary>
        private BaseConfigurationParameterViewModel m_RingbellsNumberBeforeGSMPickup;

        /// <summary>
        /// PIN code for cellular module
        /// </summary>
        private BaseConfigurationParameterViewModel m_GSMPINCode;

        /// <summary>
        /// PUK code for cellular module
        /// </summary>
        private BaseConfigurationParameterViewModel m_GSMPUKCode;

        /// <summary>
        /// GPRS parameter access point name
        /// </summary>
        private BaseConfigurationParameterViewModel m_GPRSAccessPointName;

        /// <summary>
        /// GPRS parameter login name
        /// </summary>
        private BaseConfigurationParameterViewModel m_GPRSLogin;

        /// <summary>
        /// GPRS parameter password
        /// </summary>
        private BaseConfigurationParameterViewModel m_GPRSPassword;

        /// <summary>
        /// MMS parameter access point name
        /// </summary>
        private BaseConfigurationParameterViewModel m_MMSAccessPointName;

        /// <summary>
        /// MMS parameter login name
        /// </summary>
        private BaseConfigurationParameterViewModel m_MMSLogin;

        /// <summary>
        /// MMS parameter password
        /// </summary>
        private BaseConfigurationParameterViewModel m_MMSPassword;

        /// <summary>
        /// MMS parameter gateway
        /// </summary>
        private BaseConfigurationParameterViewModel m_MMSGateway;

        /// <summary>
        /// MMS url
        /// </summary>
        private BaseConfigurationParameterViewModel m_MMSUrl;
        
        /// <summary>
        /// MMS port
        /// </summary>
        private BaseConfigurationParameterViewModel m_MMSPort;
        
        /// <summary>
        /// Monitoring of the credit of the SIM card
        /// </summary>
        private BaseConfigurationParameterViewModel m_CreditMonitoringState;

        /// <summary>
        /// Call type for credit monitoring
        /// </summary>
        private BaseConfigurationParameterViewModel m_CreditMonitoringCallType;

        /// <summary>
        /// Phone number for credit monitoring
        /// </summary>
        private BaseConfigurationParameterViewModel m_CreditMonitoringNumber;

        /// <summary>
        /// Text to be displayed in case of call for credit monitoring
        /// </summary>
        private BaseConfigurationParameterViewModel m_CreditMonitoringText;

        /// <summary>
        /// SIM validity state
        /// </summary>
        private BaseConfigurationParameterViewModel m_SIMValidityState;

        /// <summary>
        /// SIM validity date
        /// </summary>
        private BaseConfigurationParameterViewModel m_SIMValidityDate;

        #endregion

        #region Events

        /// <summary>
        /// Value changed delegate
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }
        
        #endregion
        #region Properties

        /// <summary>
        /// Parameter settings
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }

        /// <summary>
        /// GPRS configuration
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> GPRS { get; private set; }
        
        /// <summary>
        /// MMS configuration
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> MMS { get; private set; }

        /// <summary>
        /// Credit monitoring configuration
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> CreditMonitoring { get; private set; }
        
        /// <summary>
        /// State of the general configuration
        /// </summary>
        public bool GeneralIsVisible
        {
            get
            {
                // Holds the value Initialize computes from Parameters.Any(), so it is true only
                // when at least one general setting passed its visibility check.
                return m_GeneralIsVisible;
            }
            set
            {
                // Comparing first means that assigning the value the flag already holds raises no
                // PropertyChanged; only a real flip notifies listeners.
                if (m_GeneralIsVisible != value)
                {
                    m_GeneralIsVisible = value;
                    // The property is named through a lambda expression instead of a string
                    // literal, so renaming the property keeps the notification pointing at it.
                    RaisePropertyChanged(() => GeneralIsVisible);
                }
            }
        }

        /// <summary>
        /// State of the gprs configuration
        /// </summary>
        public bool GPRSIsVisible
        {
            get
            {
                // Holds the value Initialize computes from GPRS.Any(); it is false when the device
                // hides all three GPRS settings.
                return m_GPRSIsVisible;
            }
            set
            {
                // Same change guard as GeneralIsVisible: repeated assignments of an unchanged
                // value stay silent.
                if (m_GPRSIsVisible != value)
                {
                    m_GPRSIsVisible = value;
                    RaisePropertyChanged(() => GPRSIsVisible);
                }
            }
        }

        /// <summary>
        /// State of the mms configuration
        /// </summary>
        public bool MMSIsVisible
        {
            get
            {
                // Holds the value Initialize computes from MMS.Any(); the MMS list can hold up to
                // six settings, and any one of them makes this true.
                return m_MMSIsVisible;
            }
            set
            {
                // Notification is raised only when the stored flag actually changes.
                if (m_MMSIsVisible != value)
                {
                    m_MMSIsVisible = value;
                    RaisePropertyChanged(() => MMSIsVisible);
                }
            }
        }

        /// <summary>
        /// State of the credit monitoring configuration
        /// </summary>
        public bool CreditMonitoringIsVisible
        {
            get
            {
                // Holds the value Initialize computes from CreditMonitoring.Any(); that list also
                // carries the SIM validity state and date, so either of those alone makes this
                // true.
                return m_CreditMonitoringIsVisible;
            }
            set
            {
                // Notification is raised only when the stored flag actually changes.
                if (m_CreditMonitoringIsVisible != value)
                {
                    m_CreditMonitoringIsVisible = value;
                    RaisePropertyChanged(() => CreditMonitoringIsVisible);
                }
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public TransmittorGSMGPRSViewModel()
        {
            // Parameters configuration list initialization
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
            
            // GPRS configuration list initialization
            GPRS = new ObservableCollection<BaseConfigurationParameterViewModel>();
            
            // MMS configuration list initialization
            MMS = new ObservableCollection<BaseConfigurationParameterViewModel>();
            
            // Credit monitoring configuration list initialization
            CreditMonitoring = new ObservableCollection<BaseConfigurationParameterViewModel>();

        }

        #endregion

        #region Methods

        /// <summary>
        /// Initialize the view model
        /// </summary>
        /// <param name="transmittorDevice">The transmittor device</param>
        public void Initialize(ITransmittorDeviceBo transmittorDevice)
        {
            // The device is stored before the null check so that SetConnectionMode below,
            // OnApplyEvent and the other handlers all read the same reference, null included.
            m_TransmittorDevice = transmittorDevice;

            // With a null device no parameter is built, but the code after this block still runs,
            // so SetConnectionMode, the edit hooks and the visibility flags act only on what the
            // lists already hold, which is nothing on a first call.
            if (m_TransmittorDevice != null)
            {
                // title and description are reused by every block below. Each block assigns them
                // just before building its parameter. The factory lambda captures these variables
                // themselves, not copies, so it reads whatever they hold at the moment it is
                // invoked.
                string title;
                string description;

                // Gsm antenna type
                if (m_TransmittorDevice.GetParameterVisibility<PlugGSMAntennaType>(x => x.GSMAntennaType) != ParameterVisibility.NotVisible)
                {
                    // A setting is built only when its visibility is anything other than
                    // NotVisible. A hidden setting leaves its field null, and every later null
                    // check on that field skips it, both on apply and when labels are refreshed.
                    title = LocalizationStrings.GSMAntennaType;
                    description = LocalizationStrings.GSMAntennaTypeDescription;
                    // The device is cast to IPluggableDevice003Bo inside the factory to read the
                    // current value. If the device does not implement that interface, the explicit
                    // cast throws InvalidCastException when the factory runs.
                    m_PlugGSMAntennaType = InstantiateParameter(title, description, () => new PlugGSMAntennaTypeViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).GSMAntennaType));
                    // Antenna type, ring count, PIN and PUK all go into Parameters, the general
                    // section, and the list keeps them in the order they are added.
                    Parameters.Add(m_PlugGSMAntennaType);
                }

                // Ring bell nber before gsm pickup answer
                if (m_TransmittorDevice.GetParameterVisibility<byte>(x => x.RingbellsNumberBeforeGSMPickup) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.RingbellsNumberBeforeGSMPickup;
                    description = LocalizationStrings.RingbellsNumberBeforeGSMPickupDescription;
                    // The chooser receives the device's current ring count together with
                    // RingbellsNumberBeforeGSMPickupMax() as its upper limit. OnApplyEvent later
                    // reads the choice back through SelectedItem and converts it to a byte.
                    m_RingbellsNumberBeforeGSMPickup = InstantiateParameter(title, description, () => new IntegerChooserViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).RingbellsNumberBeforeGSMPickup, ((IPluggableDevice003Bo)m_TransmittorDevice).RingbellsNumberBeforeGSMPickupMax()));
                    Parameters.Add(m_RingbellsNumberBeforeGSMPickup);
                }

                // Gsm pin code
                if (m_TransmittorDevice.GetParameterVisibility<string>(x => x.GSMPINCode) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.GSMPINCode;
                    description = LocalizationStrings.GSMPINCodeDescription;
                    // PIN and PUK both use SimCodeViewModel, and each gets its own maximum length
                    // from the device: GSMPINCodeMaxLength() here and GSMPUKCodeMaxLength() below.
                    m_GSMPINCode = InstantiateParameter(title, description, () => new SimCodeViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).GSMPINCode, ((IPluggableDevice003Bo)m_TransmittorDevice).GSMPINCodeMaxLength()));
                    Parameters.Add(m_GSMPINCode);
                }

                // Gsm puk code
                if (m_TransmittorDevice.GetParameterVisibility<string>(x => x.GSMPUKCode) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.GSMPUKCode;
                    description = LocalizationStrings.GSMPUKCodeDescription;
                    // The PUK field is edited separately from the PIN field and is written back on
                    // its own in OnApplyEvent.
                    m_GSMPUKCode = InstantiateParameter(title, description, () => new SimCodeViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).GSMPUKCode, ((IPluggableDevice003Bo)m_TransmittorDevice).GSMPUKCodeMaxLength()));
                    Parameters.Add(m_GSMPUKCode);
                }

                // Gprs access point name
                if (m_TransmittorDevice.GetParameterVisibility<string>(x => x.GPRSParameterAccessPointName) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.GPRSAPN;
                    description = LocalizationStrings.GPRSAPNDescription;
                    // APN, login and password all use TextBoxValidatorViewModel, each with a
                    // maximum taken from its own device method, and they all land in the GPRS
                    // list.
                    m_GPRSAccessPointName = InstantiateParameter(title, description, () => new TextBoxValidatorViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).GPRSParameterAccessPointName, ((IPluggableDevice003Bo)m_TransmittorDevice).GPRSParameterAccessPointNameMax()));
                    GPRS.Add(m_GPRSAccessPointName);
                }

                // Gprs login
                if (m_TransmittorDevice.GetParameterVisibility<string>(x => x.GPRSParameterLogin) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.GPRSLogin;
                    description = LocalizationStrings.GPRSLoginDescription;
                    // The login limit comes from GPRSParameterLoginMax(), independent of the APN
                    // limit above.
                    m_GPRSLogin = InstantiateParameter(title, description, () => new TextBoxValidatorViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).GPRSParameterLogin, ((IPluggableDevice003Bo)m_TransmittorDevice).GPRSParameterLoginMax()));
                    GPRS.Add(m_GPRSLogin);
                }

                // Gprs password
                if (m_TransmittorDevice.GetParameterVisibility<string>(x => x.GPRSParameterPassword) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.GPRSPassword;
                    description = LocalizationStrings.GPRSPasswordDescription;
                    // The password is edited as plain validator text with the limit from
                    // GPRSParameterPasswordMax().
                    m_GPRSPassword = InstantiateParameter(title, description, () => new TextBoxValidatorViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).GPRSParameterPassword, ((IPluggableDevice003Bo)m_TransmittorDevice).GPRSParameterPasswordMax()));
                    GPRS.Add(m_GPRSPassword);
                }

                // Mms access point name
                if (m_TransmittorDevice.GetParameterVisibility<string>(x => x.MMSParameterAccessPointName) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.MMSAPN;
                    description = LocalizationStrings.MMSAPNDescription;
                    // The MMS text settings (APN, login, password, gateway, URL) repeat the GPRS
                    // pattern with their own device limits and go into the MMS list.
                    m_MMSAccessPointName = InstantiateParameter(title, description, () => new TextBoxValidatorViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).MMSParameterAccessPointName, ((IPluggableDevice003Bo)m_TransmittorDevice).MMSParameterAccessPointNameMax()));
                    MMS.Add(m_MMSAccessPointName);
                }

                // Mms login
                if (m_TransmittorDevice.GetParameterVisibility<string>(x => x.MMSParameterLogin) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.MMSLogin;
                    description = LocalizationStrings.MMSLoginDescription;
                    m_MMSLogin = InstantiateParameter(title, description, () => new TextBoxValidatorViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).MMSParameterLogin, ((IPluggableDevice003Bo)m_TransmittorDevice).MMSParameterLoginMax()));
                    MMS.Add(m_MMSLogin);
                }

                // Mms password
                if (m_TransmittorDevice.GetParameterVisibility<string>(x => x.MMSParameterPassword) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.MMSPassword;
                    description = LocalizationStrings.MMSPasswordDescription;
                    m_MMSPassword = InstantiateParameter(title, description, () => new TextBoxValidatorViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).MMSParameterPassword, ((IPluggableDevice003Bo)m_TransmittorDevice).MMSParameterPasswordMax()));
                    MMS.Add(m_MMSPassword);
                }

                // Mms gateway
                if (m_TransmittorDevice.GetParameterVisibility<string>(x => x.MMSParameterGateway) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.MMSGateway;
                    description = LocalizationStrings.MMSGatewayDescription;
                    // The gateway is edited as validator text; its limit comes from
                    // MMSParameterGatewayMax().
                    m_MMSGateway = InstantiateParameter(title, description, () => new TextBoxValidatorViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).MMSParameterGateway, ((IPluggableDevice003Bo)m_TransmittorDevice).MMSParameterGatewayMax()));
                    MMS.Add(m_MMSGateway);
                }

                // Mms url
                if (m_TransmittorDevice.GetParameterVisibility<string>(x => x.MMSParameterUrl) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.MMSUrl;
                    description = LocalizationStrings.MMSUrlDescription;
                    // The URL is edited as validator text; its limit comes from
                    // MMSParameterUrlMax().
                    m_MMSUrl = InstantiateParameter(title, description, () => new TextBoxValidatorViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).MMSParameterUrl, ((IPluggableDevice003Bo)m_TransmittorDevice).MMSParameterUrlMax()));
                    MMS.Add(m_MMSUrl);
                }

                // Mms port
                if (m_TransmittorDevice.GetParameterVisibility<ushort>(x => x.MMSParameterPort) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.MMSPort;
                    description = LocalizationStrings.MMSPortDescription;
                    // The port is a ushort on the device but is edited as text through the integer
                    // validator. That validator gets string.Empty as its fourth argument and the
                    // range 1 to 65535, so 0, which a ushort can hold, is outside the accepted
                    // range.
                    m_MMSPort = InstantiateParameter(title, description, () => new TextBoxIntegerValidatorViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).MMSParameterPort, string.Empty, 1, 65535));
                    MMS.Add(m_MMSPort);
                }

                // Credit monitoring state
                if (m_TransmittorDevice.GetParameterVisibility<AlarmSystemFunctionState>(x => x.CreditMonitoringState) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.CreditMonitoringState;
                    description = LocalizationStrings.CreditMonitoringStateDescription;
                    // The credit monitoring on/off setting is an AlarmSystemFunctionState edited
                    // through FunctionStateViewModel; the SIM validity state further down reuses
                    // the same view model type.
                    m_CreditMonitoringState = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).CreditMonitoringState));
                    CreditMonitoring.Add(m_CreditMonitoringState);
                }

                // Credit monitoring call type
                if (m_TransmittorDevice.GetParameterVisibility<PlugCreditMonitoringCallProtocol>(x => x.CreditMonitoringCallType) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.CreditMonitoringCallType;
                    description = LocalizationStrings.CreditMonitoringCallTypeDescription;
                    // The call-type chooser receives the current protocol and, as a further
                    // argument, the result of the device's
                    // PlugVariableCreditMonitoringCallProtocol().
                    m_CreditMonitoringCallType = InstantiateParameter(title, description, () => new PlugCreditMonitoringCallProtocolViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).CreditMonitoringCallType, ((IPluggableDevice003Bo)m_TransmittorDevice).PlugVariableCreditMonitoringCallProtocol()));
                    CreditMonitoring.Add(m_CreditMonitoringCallType);
                }

                // Credit monitoring number
                if (m_TransmittorDevice.GetParameterVisibility<string>(x => x.CreditMonitoringNumber) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.CreditMonitoringNumber;
                    description = LocalizationStrings.CreditMonitoringNumberDescription;
                    // The number uses TextBoxOperatorNumberViewModel rather than the plain text
                    // validator, bounded by CreditMonitoringNumberMaxLength().
                    m_CreditMonitoringNumber = InstantiateParameter(title, description, () => new TextBoxOperatorNumberViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).CreditMonitoringNumber, ((IPluggableDevice003Bo)m_TransmittorDevice).CreditMonitoringNumberMaxLength()));
                    CreditMonitoring.Add(m_CreditMonitoringNumber);
                }

                // Credit monitoring text
                if (m_TransmittorDevice.GetParameterVisibility<string>(x => x.CreditMonitoringText) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.CreditMonitoringText;
                    description = LocalizationStrings.CreditMonitoringTextDescription;
                    // The text shown on a credit monitoring call uses the plain validator with
                    // CreditMonitoringTextMaxLength() as its limit.
                    m_CreditMonitoringText = InstantiateParameter(title, description, () => new TextBoxValidatorViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).CreditMonitoringText, ((IPluggableDevice003Bo)m_TransmittorDevice).CreditMonitoringTextMaxLength()));
                    CreditMonitoring.Add(m_CreditMonitoringText);
                }

                // SIM validity state
                if (m_TransmittorDevice.GetParameterVisibility<AlarmSystemFunctionState>(x => x.SIMValidityState) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.SIMValidityState;
                    description = LocalizationStrings.SIMValidityStateDescription;
                    m_SIMValidityState = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, ((IPluggableDevice003Bo)m_TransmittorDevice).SIMValidityState));
                    // The SIM validity state and date are added to CreditMonitoring rather than to
                    // a list of their own, so they count toward CreditMonitoringIsVisible and are
                    // handled with that section in every loop.
                    CreditMonitoring.Add(m_SIMValidityState);
                }

                // SIM validity date 
                if (m_TransmittorDevice.GetParameterVisibility<PlugSimValidityDate>(x => x.SIMValidityDate) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.SIMValidityDate;
                    description = LocalizationStrings.SIMValidityDateDescription;
                    // The device's date carries no year. FormatPlugSimValidityDate turns it into a
                    // DateTime for the chooser, and OnApplyEvent later keeps only the month, day
                    // and hour of the edited date.
                    m_SIMValidityDate = InstantiateParameter(title, description, () => new NextYearDateChooserViewModel(title, description, FormatPlugSimValidityDate(((IPluggableDevice003Bo)m_TransmittorDevice).SIMValidityDate)));
                    CreditMonitoring.Add(m_SIMValidityDate);
                }
            }

            // This runs after all four lists are filled so that every created parameter receives
            // its IsEnabled state. A parameter added after this call would keep whatever IsEnabled
            // it had when it was created.
            SetConnectionMode();

            // Initialize configuration support
            Parameters.ToList().ForEach(x =>
                {
                    // BeginEdit opens the edit that OnApplyEvent later closes with EndEdit and
                    // OnCancelEvent rolls back with CancelEdit.
                    x.BeginEdit();
                    // Delegate.Combine appends OnValueChanged to any handler already on the item
                    // instead of replacing it. Initialize does not clear the lists, so a second
                    // call would append new items and subscribe OnValueChanged once more on the
                    // items already there.
                    x.ValueChanged = (ValueChangedDelegate)Delegate.Combine(x.ValueChanged, new ValueChangedDelegate(OnValueChanged));
                });

            // ToList() takes a snapshot so that List<T>.ForEach can be used; the same
            // begin-and-hook step runs for the GPRS items.
            GPRS.ToList().ForEach(x =>
                {
                    x.BeginEdit();
                    // Each GPRS item forwards its changes through the same OnValueChanged handler
                    // as the general items.
                    x.ValueChanged = (ValueChangedDelegate)Delegate.Combine(x.ValueChanged, new ValueChangedDelegate(OnValueChanged));
                });
            
            // MMS items get the same begin-and-hook treatment.
            MMS.ToList().ForEach(x =>
                {
                    x.BeginEdit();
                    // Each MMS item forwards its changes through OnValueChanged.
                    x.ValueChanged = (ValueChangedDelegate)Delegate.Combine(x.ValueChanged, new ValueChangedDelegate(OnValueChanged));
                });

            // Credit monitoring items, including both SIM validity entries, get the same
            // begin-and-hook treatment.
            CreditMonitoring.ToList().ForEach(x =>
                {
                    x.BeginEdit();
                    // Each credit monitoring item forwards its changes through OnValueChanged.
                    x.ValueChanged = (ValueChangedDelegate)Delegate.Combine(x.ValueChanged, new ValueChangedDelegate(OnValueChanged));
                });

            // Each section flag is true only when its list received at least one visible setting.
            // For example, if all six MMS settings report NotVisible, MMS stays empty and
            // MMSIsVisible becomes false, while the other sections are unaffected.
            GeneralIsVisible = Parameters.Any();
            // Follows the same rule for the GPRS list, which can hold at most three settings.
            GPRSIsVisible = GPRS.Any();
            // Follows the same rule for the MMS list.
            MMSIsVisible = MMS.Any();
            // Follows the same rule for the credit monitoring list.
            CreditMonitoringIsVisible = CreditMonitoring.Any();
        }

        /// <summary>
        /// Format the Plug sim validity date as a date
        /// </summary>
        /// <param name="date">The date</param>
        /// <returns>The date with its month, day and hour</returns>
        private DateTime FormatPlugSimValidityDate(PlugSimValidityDate date)
        {
            // Year 4 (a leap year, so February 29 exists) is a placeholder because the device
            // stores no year; an hour of 25 or a day of 31 in a 30-day month makes this constructor
            // throw ArgumentOutOfRangeException. For example, month 6, day 15, hour 8 gives 15 June
            // of year 4 at 08:00.
            return new DateTime(4, date.Month, date.Day, date.Hour, 0, 0);
        }

        /// <summary>
        /// Determines if the parameter is readable or writable in the current connection mode and the parameter was not read before
        /// </summary>
        private void SetConnectionMode()
        {
            // If the parameter was not read, the parameter will not be writable
            bool activateConnectionMode = m_TransmittorDevice != null && m_TransmittorDevice.Loaded;

            // Determines if the parameter is readable or writable regarding to the current connection mode
            bool isConnectionMode = CheckIfIsConnectedMode() && activateConnectionMode;

            // Update parameter state for the IsEnabled member
            Parameters.ToList().ForEach(x => { x.IsEnabled = isConnectionMode; });
            // All four lists share one enabled state. For example, a loaded device while
            // CheckIfIsConnectedMode() returns false gives false, as does a connected but unloaded
            // or null device, and every field is then disabled.
            GPRS.ToList().ForEach(x => { x.IsEnabled = isConnectionMode; });
            // MMS items follow the same enabled state.
            MMS.ToList().ForEach(x => { x.IsEnabled = isConnectionMode; });
            // Credit monitoring items follow the same enabled state.
            CreditMonitoring.ToList().ForEach(x => { x.IsEnabled = isConnectionMode; });
        }

        #region override

        /// <summary>
        /// Event calls on value modification
        /// </summary>
        /// <param name="source">The source</param>
        /// <param name="lastValue">The value before the modification</param>
        /// <param name="newValue">The new value</param>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            // The null check skips forwarding when no handler is attached to this view model.
            if (ValueChanged != null)
            {
                // Every item change is forwarded with this view model as the source and null for
                // both values. Listeners therefore learn only that something in this panel
                // changed, not which setting changed or what its new value is.
                ValueChanged(this, null, null);
            }
            
        }

        /// <summary>
        /// Event calls on language changed
        /// </summary>
        /// <param name="cultureInfo">The choosen language</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // GSM antenna type
            UpdateDefaultsLabels(m_PlugGSMAntennaType, LocalizationStrings.GSMAntennaType, LocalizationStrings.GSMAntennaTypeDescription);

            // Ringbells number before gsm pickup
            UpdateDefaultsLabels(m_RingbellsNumberBeforeGSMPickup, LocalizationStrings.RingbellsNumberBeforeGSMPickup, LocalizationStrings.RingbellsNumberBeforeGSMPickupDescription);

            // PIN code
            UpdateDefaultsLabels(m_GSMPINCode, LocalizationStrings.GSMPINCode, LocalizationStrings.GSMPINCodeDescription);

            // PUK code
            UpdateDefaultsLabels(m_GSMPUKCode, LocalizationStrings.GSMPUKCode, LocalizationStrings.GSMPUKCodeDescription);

            // Gprs access point name
            UpdateDefaultsLabels(m_GPRSAccessPointName, LocalizationStrings.GPRSAPN, LocalizationStrings.GPRSAPNDescription);

            // Gprs login
            UpdateDefaultsLabels(m_GPRSLogin, LocalizationStrings.GPRSLogin, LocalizationStrings.GPRSLoginDescription);

            // Gprs password
            UpdateDefaultsLabels(m_GPRSPassword, LocalizationStrings.GPRSPassword, LocalizationStrings.GPRSPasswordDescription);

            // Mms access point name
            UpdateDefaultsLabels(m_MMSAccessPointName, LocalizationStrings.MMSAPN, LocalizationStrings.MMSAPNDescription);

            // Mms login
            UpdateDefaultsLabels(m_MMSLogin, LocalizationStrings.MMSLogin, LocalizationStrings.MMSLoginDescription);

            // Mms password
            UpdateDefaultsLabels(m_MMSPassword, LocalizationStrings.MMSPassword, LocalizationStrings.MMSPasswordDescription);

            // Mms gateway
            UpdateDefaultsLabels(m_MMSGateway, LocalizationStrings.MMSGateway, LocalizationStrings.MMSGatewayDescription);

            // Mms url
            UpdateDefaultsLabels(m_MMSUrl, LocalizationStrings.MMSUrl, LocalizationStrings.MMSUrlDescription);

            // Mms port
            UpdateDefaultsLabels(m_MMSPort, LocalizationStrings.MMSPort, LocalizationStrings.MMSPortDescription);
            
            // Credit monitoring state
            UpdateDefaultsLabels(m_CreditMonitoringState, LocalizationStrings.CreditMonitoringState, LocalizationStrings.CreditMonitoringStateDescription);

            // Credit monitoring call type
            UpdateDefaultsLabels(m_CreditMonitoringCallType, LocalizationStrings.CreditMonitoringCallType, LocalizationStrings.CreditMonitoringCallTypeDescription);

            // Credit monitoring number
            UpdateDefaultsLabels(m_CreditMonitoringNumber, LocalizationStrings.CreditMonitoringNumber, LocalizationStrings.CreditMonitoringNumberDescription);

            // Credit monitoring text
            UpdateDefaultsLabels(m_CreditMonitoringText, LocalizationStrings.CreditMonitoringText, LocalizationStrings.CreditMonitoringTextDescription);

            // SIM validity state
            UpdateDefaultsLabels(m_SIMValidityState, LocalizationStrings.SIMValidityState, LocalizationStrings.SIMValidityStateDescription);

            // SIM validity date
            UpdateDefaultsLabels(m_SIMValidityDate, LocalizationStrings.SIMValidityDate, LocalizationStrings.SIMValidityDateDescription);
        }

        /// <summary>
        /// Validation of the settings
        /// </summary>
        protected override void OnApplyEvent()
        {
            // Configuration
            Parameters.ToList().ForEach(x => { x.EndEdit(); });
            // Every item's edit is ended on all four lists before the first value is copied to the
            // device, so all the reads below come after EndEdit.
            GPRS.ToList().ForEach(x => { x.EndEdit(); });
            // MMS edits are ended before any write-back.
            MMS.ToList().ForEach(x => { x.EndEdit(); });
            // Credit monitoring edits, including both SIM validity entries, are ended before any
            // write-back.
            CreditMonitoring.ToList().ForEach(x => { x.EndEdit(); });

            // Each write-back needs two things: the field must exist, meaning the setting was
            // visible during Initialize, and the item must not report IsOutOfBoundsError. An
            // out-of-bounds item leaves that device value unchanged, while the other settings are
            // still written.
            if (m_PlugGSMAntennaType != null && !m_PlugGSMAntennaType.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).GSMAntennaType = ((PlugGSMAntennaTypeViewModel)m_PlugGSMAntennaType).SelectedItem;
            }

            // The selected count is converted to invariant-culture text and parsed back. For
            // example, SelectedItem 3 becomes "3" and then byte 3; a value above 255 would make
            // byte.Parse throw OverflowException.
            if (m_RingbellsNumberBeforeGSMPickup != null && !m_RingbellsNumberBeforeGSMPickup.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).RingbellsNumberBeforeGSMPickup = (byte)byte.Parse(((IntegerChooserViewModel)m_RingbellsNumberBeforeGSMPickup).SelectedItem.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }

            // The PIN is copied as the Value string of its SimCodeViewModel.
            if (m_GSMPINCode != null && !m_GSMPINCode.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).GSMPINCode = ((SimCodeViewModel)m_GSMPINCode).Value;
            }

            // The PUK is copied the same way as the PIN, from its own view model.
            if (m_GSMPUKCode != null && !m_GSMPUKCode.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).GSMPUKCode = ((SimCodeViewModel)m_GSMPUKCode).Value;
            }

            // The GPRS and MMS text settings are copied as the Value string of their validator
            // view models.
            if (m_GPRSAccessPointName != null && !m_GPRSAccessPointName.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).GPRSParameterAccessPointName = ((TextBoxValidatorViewModel)m_GPRSAccessPointName).Value;
            }

            if (m_GPRSLogin != null && !m_GPRSLogin.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).GPRSParameterLogin = ((TextBoxValidatorViewModel)m_GPRSLogin).Value;
            }

            if (m_GPRSPassword != null && !m_GPRSPassword.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).GPRSParameterPassword = ((TextBoxValidatorViewModel)m_GPRSPassword).Value;
            }

            if (m_MMSAccessPointName != null && !m_MMSAccessPointName.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).MMSParameterAccessPointName = ((TextBoxValidatorViewModel)m_MMSAccessPointName).Value;
            }

            if (m_MMSLogin != null && !m_MMSLogin.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).MMSParameterLogin = ((TextBoxValidatorViewModel)m_MMSLogin).Value;
            }

            if (m_MMSPassword != null && !m_MMSPassword.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).MMSParameterPassword =((TextBoxValidatorViewModel)m_MMSPassword).Value;
            }

            if (m_MMSGateway != null && !m_MMSGateway.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).MMSParameterGateway =((TextBoxValidatorViewModel)m_MMSGateway).Value;
            }

            if (m_MMSUrl != null && !m_MMSUrl.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).MMSParameterUrl =((TextBoxValidatorViewModel)m_MMSUrl).Value;
            }

            if (m_MMSPassword != null && !m_MMSPassword.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).MMSParameterPassword = ((TextBoxValidatorViewModel)m_MMSPassword).Value;
            }

            // ushort.Parse uses the current culture. For example, "8080" gives 8080, while an
            // empty or non-numeric Value throws FormatException and a number above 65535 throws
            // OverflowException.
            if (m_MMSPort != null && !m_MMSPort.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).MMSParameterPort = ushort.Parse(((TextBoxIntegerValidatorViewModel)m_MMSPort).Value);
            }
            
            // Both function-state settings and the call type are copied from the chooser's
            // SelectedItem rather than from a text value.
            if (m_CreditMonitoringState != null && !m_CreditMonitoringState.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).CreditMonitoringState = ((FunctionStateViewModel)m_CreditMonitoringState).SelectedItem;
            }

            if (m_CreditMonitoringCallType != null && !m_CreditMonitoringCallType.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).CreditMonitoringCallType = ((PlugCreditMonitoringCallProtocolViewModel)m_CreditMonitoringCallType).SelectedItem;
            }

            // The operator number is copied as the Value string of TextBoxOperatorNumberViewModel.
            if (m_CreditMonitoringNumber != null && !m_CreditMonitoringNumber.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).CreditMonitoringNumber = ((TextBoxOperatorNumberViewModel)m_CreditMonitoringNumber).Value;
            }

            // The monitoring text is copied as the Value string of its validator view model.
            if (m_CreditMonitoringText != null && !m_CreditMonitoringText.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).CreditMonitoringText = ((TextBoxValidatorViewModel)m_CreditMonitoringText).Value;
            }

            // The SIM validity state is copied from SelectedItem, like the credit monitoring state
            // above.
            if (m_SIMValidityState != null && !m_SIMValidityState.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)m_TransmittorDevice).SIMValidityState = ((FunctionStateViewModel)m_SIMValidityState).SelectedItem;
            }

            // Only the hour, day and month of the chosen DateTime are kept, because
            // PlugSimValidityDate is built from those three bytes; the year shown in the chooser
            // is dropped.
            if (m_SIMValidityDate != null && !m_SIMValidityDate.IsOutOfBoundsError)
            {
                // Hours 0 to 23, days 1 to 31 and months 1 to 12 all fit in a byte, so these casts
                // keep the full value. For example, 15 June at 08:00 gives hour 8, day 15 and
                // month 6.
                byte hour = (byte)((NextYearDateChooserViewModel)m_SIMValidityDate).Date.Hour;
                byte day = (byte)((NextYearDateChooserViewModel)m_SIMValidityDate).Date.Day;
                // The PlugSimValidityDate constructor takes hour, day and month in that order, the
                // reverse of how FormatPlugSimValidityDate passes month, day and hour to DateTime.
                byte month = (byte)((NextYearDateChooserViewModel)m_SIMValidityDate).Date.Month;
                ((IPluggableDevice003Bo)m_TransmittorDevice).SIMValidityDate = new PlugSimValidityDate(hour, day, month);
            }
        }

        /// <summary>
        /// Cancelation of the settings
        /// </summary>
        protected override void OnCancelEvent()
        {
            // Configuration
            Parameters.ToList().ForEach(x => { x.CancelEdit(); });
            // CancelEdit runs on every item of all four lists. Nothing is written to the device
            // here, so the device keeps the values it already had.
            GPRS.ToList().ForEach(x => { x.CancelEdit(); });
            // MMS edits are rolled back.
            MMS.ToList().ForEach(x => { x.CancelEdit(); });
            // Credit monitoring edits are rolled back.
            CreditMonitoring.ToList().ForEach(x => { x.CancelEdit(); });
       }

        #region Dettach
        
        /// <summary>
        /// Dettach the view model
        /// </summary>
        public override void Cleanup()
        {
            // Base dettach
            base.Cleanup();

            // Parameter settings
            Parameters.ToList().ForEach(x =>
            {
                // A new delegate for the same method and the same target compares equal to the one
                // added with Combine in Initialize, so Delegate.Remove takes one matching
                // occurrence off the item's handler.
                x.ValueChanged = (ValueChangedDelegate)Delegate.Remove(x.ValueChanged, new ValueChangedDelegate(OnValueChanged));
                // The item's own Cleanup runs after it is unhooked, so nothing it raises while
                // cleaning up reaches OnValueChanged. The item stays in its list afterwards.
                x.Cleanup();
            });

            // GPRS settings
            GPRS.ToList().ForEach(x =>
            {
                // GPRS items are unhooked the same way.
                x.ValueChanged = (ValueChangedDelegate)Delegate.Remove(x.ValueChanged, new ValueChangedDelegate(OnValueChanged));
                // Each GPRS item is cleaned up after unhooking.
                x.Cleanup();
            });
            
            // MMS settings
            MMS.ToList().ForEach(x =>
            {
                // MMS items are unhooked the same way.
                x.ValueChanged = (ValueChangedDelegate)Delegate.Remove(x.ValueChanged, new ValueChangedDelegate(OnValueChanged));
                // Each MMS item is cleaned up after unhooking.
                x.Cleanup();
            });

            // Credit monitoring settings
            CreditMonitoring.ToList().ForEach(x =>
            {
                // Credit monitoring items, including both SIM validity entries, are unhooked the
                // same way.
                x.ValueChanged = (ValueChangedDelegate)Delegate.Remove(x.ValueChanged, new ValueChangedDelegate(OnValueChanged));
                // Each credit monitoring item is cleaned up after unhooking.
                x.Cleanup();
            });
        }
        
        #endregion

        /// <summary>
        /// Check the parameter
        /// </summary>
        public override void Validate()
        {
            // && short-circuits, so once one list fails TestIsValid the lists after it are not
            // tested. m_ValidationSucceed is true only when all four calls return true, and empty
            // lists are checked like any other.
            m_ValidationSucceed = TestIsValid(Parameters) && TestIsValid(GPRS) && TestIsValid(MMS) && TestIsValid(CreditMonitoring);
        }

        /// <summary>
        /// Set the view model for printable
        /// </summary>
        /// <param name="parameters">The parameters</param>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // IsPrinting makes this act only once: the first call disables and converts every item
            // and then sets the flag, and later calls do nothing.
            if (!IsPrinting)
            {
                // Parameters settings
                if (Parameters != null)
                {
                    // The list and each item are null-checked before use, and a null entry is
                    // skipped without stopping the loop.
                    Parameters.ToList().ForEach(x => 
                    { 
                        // Each item is disabled first and then receives the same parameters
                        // dictionary through its own SetAsPrintableViewModel.
                        if (x != null)
                        {
                            // Update parameter state for the IsEnabled member
                            x.IsEnabled = false;

                            // Call base functionallity
                            x.SetAsPrintableViewModel(parameters);
                        } 
                    });
                }

                // GPRS settings
                if (GPRS != null)
                {
                    // GPRS items are disabled and handed the same dictionary.
                    GPRS.ToList().ForEach(x =>
                    {
                        // A null GPRS entry is skipped.
                        if (x != null)
                        {
                            // Update parameter state for the IsEnabled member
                            x.IsEnabled = false;

                            // Call base functionallity
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });
                }
                
                // MMS settings
                if (MMS != null)
                {
                    // MMS items are disabled and handed the same dictionary.
                    MMS.ToList().ForEach(x =>
                    {
                        // A null MMS entry is skipped.
                        if (x != null)
                        {
                            // Update parameter state for the IsEnabled member
                            x.IsEnabled = false;

                            // Call base functionallity
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });
                }

                // Credit monitoring settings
                if (CreditMonitoring != null)
                {
                    // Credit monitoring items, including both SIM validity entries, are disabled
                    // and handed the same dictionary.
                    CreditMonitoring.ToList().ForEach(x =>
                    {
                        // A null credit monitoring entry is skipped.
                        if (x != null)
                        {
                            // Update parameter state for the IsEnabled member
                            x.IsEnabled = false;

                            // Call base functionallity
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });
                }

                // The flag is set only after all four lists have been processed, so a later call
                // finds it true and returns without touching any item.
                IsPrinting = true;
            }
        }

        #endregion

        #endregion
    }
}
