/*
 * Presents a plug device's GSM, GPRS, MMS and credit monitoring settings as four lists of editable
 * parameter view models and writes accepted edits back to the device. Initialize builds one
 * parameter for each setting the device does not report as NotVisible. It then enables the
 * parameters only when connected and the device is loaded, opens an edit on each, and subscribes
 * to its changes, which are forwarded to the host through ValueChanged. Afterwards the host drives
 * either OnApplyEvent, which ends the edits and copies each parameter that has no out-of-bounds
 * error back to the device, or OnCancelEvent, which cancels them. Each setting is held both in a
 * typed field, used for relabelling and write-back, and in one of the lists, used for bulk steps
 * such as enabling, validation, printing and Cleanup.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    using Core.ViewModels.Common;
    using Infrastructure.Delegates;
    using Localization;
    using Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
    using Business.Services.ServicesContract.Enumeration;
    using Business.Services.ServicesContract.Enumeration.Plug;
    using Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
    using Common.ViewModels;

    /// <summary>
    /// GSM/GPRS and Credit Monitoring configuration
    /// </summary>
    public class PlugGSMGPRSViewModel : CommonDeviceViewModel
    {
        #region Properties

        /// <summary>
        /// Backend plug
        /// </summary>
        private IPlugDeviceBo m_PlugDevice;

        /// <summary>
        /// Called when a value changed event occured through parameters
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        /// <summary>
        /// List of General Parameters ViewModels
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }

        /// <summary>
        /// List of GPRS Parameters ViewModels
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> GPRS { get; private set; }

        /// <summary>
        /// List of MMS Parameters ViewModels
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> MMS { get; private set; }

        /// <summary>
        /// List of Credit Monitoring Parameters ViewModels
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> CreditMonitoring { get; private set; }

        /// <summary>
        /// general parameters visibility
        /// </summary>
        private bool m_GeneralIsVisible;

        /// <summary>
        /// general parameters visibility
        /// </summary>
        public bool GeneralIsVisible
        {
            // Initialize sets this to true only when the Parameters list received at least one
            // entry, so it starts false and stays false when no general setting is visible.
            get { return m_GeneralIsVisible; }
            set
            {
                // Only a real change is stored and announced, so assigning the current value again
                // raises no PropertyChanged notification.
                if (m_GeneralIsVisible != value)
                {
                    m_GeneralIsVisible = value;
                    RaisePropertyChanged(() => GeneralIsVisible);
                }
            }
        }

        /// <summary>
        /// gprs parameters visibility
        /// </summary>
        private bool m_GPRSIsVisible;

        /// <summary>
        /// gprs parameters visibility
        /// </summary>
        public bool GPRSIsVisible
        {
            // Initialize sets this to true only when the GPRS list holds at least one parameter.
            get { return m_GPRSIsVisible; }
            set
            {
                // Same change guard as GeneralIsVisible: an equal value is ignored and nothing is
                // raised.
                if (m_GPRSIsVisible != value)
                {
                    m_GPRSIsVisible = value;
                    RaisePropertyChanged(() => GPRSIsVisible);
                }
            }
        }

        /// <summary>
        /// mms parameters visibility
        /// </summary>
        private bool m_MMSIsVisible;

        /// <summary>
        /// mms parameters visibility
        /// </summary>
        public bool MMSIsVisible
        {
            // Initialize sets this to true only when the MMS list holds at least one parameter.
            get { return m_MMSIsVisible; }
            set
            {
                // Same change guard: a notification is raised only when the stored flag actually
                // flips.
                if (m_MMSIsVisible != value)
                {
                    m_MMSIsVisible = value;
                    RaisePropertyChanged(() => MMSIsVisible);
                }
            }
        }

        /// <summary>
        /// credit monitoring parameters visibility
        /// </summary>
        private bool m_CreditMonitoringIsVisible;

        /// <summary>
        /// credit monitoring parameters visibility
        /// </summary>
        public bool CreditMonitoringIsVisible
        {
            // Initialize sets this to true only when the CreditMonitoring list holds at least one
            // parameter, including the SIM validity entries that share this list.
            get { return m_CreditMonitoringIsVisible; }
            set
            {
                // Same change guard: an equal value is ignored.
                if (m_CreditMonitoringIsVisible != value)
                {
                    m_CreditMonitoringIsVisible = value;
                    RaisePropertyChanged(() => CreditMonitoringIsVisible);
                }
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// GSM Antenna type
        /// </summary>
        private BaseConfigurationParameterViewModel m_PlugGSMAntennaType;

        /// <summary>
        /// Ringbells before answer
        /// </summary>
        private BaseConfigurationParameterViewModel m_RingbellsNumberBeforeGSMPickup;

        /// <summary>
        /// Sim PIN Code
        /// </summary>
        private BaseConfigurationParameterViewModel m_GSMPINCode;

        /// <summary>
        /// Sim PUK Code
        /// </summary>
        private BaseConfigurationParameterViewModel m_GSMPUKCode;

        /// <summary>
        /// GPRS APN
        /// </summary>
        private BaseConfigurationParameterViewModel m_GPRSAccessPointName;

        /// <summary>
        /// GPRS Login
        /// </summary>
        private BaseConfigurationParameterViewModel m_GPRSLogin;
        
        /// <summary>
        /// GPRS Password
        /// </summary>
        private BaseConfigurationParameterViewModel m_GPRSPassword;
        
        /// <summary>
        /// MMS APN
        /// </summary>
        private BaseConfigurationParameterViewModel m_MMSAccessPointName;
        
        /// <summary>
        /// MMS Login
        /// </summary>
        private BaseConfigurationParameterViewModel m_MMSLogin;
        
        /// <summary>
        /// MMS Password
        /// </summary>
        private BaseConfigurationParameterViewModel m_MMSPassword;
        
        /// <summary>
        /// MMS Gateway
        /// </summary>
        private BaseConfigurationParameterViewModel m_MMSGateway;
        
        /// <summary>
        /// MMS Url
        /// </summary>
        private BaseConfigurationParameterViewModel m_MMSUrl;
        
        /// <summary>
        /// MMS Port
        /// </summary>
        private BaseConfigurationParameterViewModel m_MMSPort;
        
        /// <summary>
        /// Credit Monitoring State
        /// </summary>
        private BaseConfigurationParameterViewModel m_CreditMonitoringState;
        
        /// <summary>
        /// Credit Monitoring Call Type
        /// </summary>
        private BaseConfigurationParameterViewModel m_CreditMonitoringCallType;
        
        /// <summary>
        /// Credit Monitoring Number
        /// </summary>
        private BaseConfigurationParameterViewModel m_CreditMonitoringNumber;
        
        /// <summary>
        /// Credit Monitoring Text
        /// </summary>
        private BaseConfigurationParameterViewModel m_CreditMonitoringText;
        
        /// <summary>
        /// SIM Validity State
        /// </summary>
        private BaseConfigurationParameterViewModel m_SIMValidityState;

        /// <summary>
        /// SIM Validity Date
        /// </summary>
        private BaseConfigurationParameterViewModel m_SIMValidityDate;

        #endregion

        #region Construction

        /// <summary>
        /// Creates the four group lists empty, so they are never null after construction and the
        /// loops in every later method can run even before Initialize. The typed parameter fields
        /// stay null until Initialize fills the visible ones.
        /// </summary>
        public PlugGSMGPRSViewModel()
        {
            // ObservableCollection is used so that views bound to these lists can observe the
            // parameters Initialize adds later.
            this.Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
            this.GPRS = new ObservableCollection<BaseConfigurationParameterViewModel>();
            this.MMS = new ObservableCollection<BaseConfigurationParameterViewModel>();
            this.CreditMonitoring = new ObservableCollection<BaseConfigurationParameterViewModel>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Method called when ViewModel is Initializing
        /// </summary>
        /// <param name="alarmSystem">Backend alarm System</param>
        /// <param name="plugDevice">Backend plug</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, IPlugDeviceBo plugDevice)
        {
            // The device is stored before the null checks, so it is kept even when alarmSystem is
            // null. In that case no parameter is built, but SetConnectionMode still reads this
            // reference.
            this.m_PlugDevice = plugDevice;

            // Both backends are required before anything is built, and the alarm system is only
            // checked here and not read elsewhere. When either is null, every list stays empty,
            // the loops below do nothing and all four visibility flags end up false.
            if (this.m_PlugDevice != null && alarmSystem != null)
            {
                // These are shared by every block below. Each block reassigns them before building
                // its parameter, and they are passed both to InstantiateParameter and into the
                // factory lambda.
                string title;
                string description;

                // General parameters
                if (this.m_PlugDevice.GetParameterVisibility<PlugGSMAntennaType>(x => x.GSMAntennaType) != ParameterVisibility.NotVisible)
                {
                    // Each setting follows the same pattern: ask the device whether the property
                    // selected by the expression is visible, build the matching editor with
                    // localized title and description and the device's current value, keep it in
                    // its field and add it to its group list. A NotVisible setting leaves its
                    // field null, which OnApplyEvent checks before writing back.
                    title = LocalizationStrings.GSMAntennaType;
                    description = LocalizationStrings.GSMAntennaTypeDescription;
                    this.m_PlugGSMAntennaType = this.InstantiateParameter(
                        title,
                        description,
                        () => new PlugGSMAntennaTypeViewModel(title, description, this.m_PlugDevice.GSMAntennaType));
                    // The order of the Add calls fixes the order of parameters within each list,
                    // and therefore the order in which bulk operations visit them.
                    this.Parameters.Add(this.m_PlugGSMAntennaType);
                }

                if (this.m_PlugDevice.GetParameterVisibility<byte>(x => x.RingbellsNumberBeforeGSMPickup) != ParameterVisibility.NotVisible)
                {
                    // The device stores this count as a byte. The integer chooser is bounded by
                    // the device's own maximum, and OnApplyEvent turns the chosen int back into a
                    // byte.
                    title = LocalizationStrings.RingbellsNumberBeforeGSMPickup;
                    description = LocalizationStrings.RingbellsNumberBeforeGSMPickupDescription;
                    this.m_RingbellsNumberBeforeGSMPickup = this.InstantiateParameter(
                        title,
                        description,
                        () => new IntegerChooserViewModel(title, description, this.m_PlugDevice.RingbellsNumberBeforeGSMPickup, this.m_PlugDevice.RingbellsNumberBeforeGSMPickupMax()));
                    this.Parameters.Add(this.m_RingbellsNumberBeforeGSMPickup);
                }

                if (this.m_PlugDevice.GetParameterVisibility<string>(x => x.GSMPINCode) != ParameterVisibility.NotVisible)
                {
                    // PIN and PUK each get a SIM code editor limited to the maximum length the
                    // device reports for that particular code.
                    title = LocalizationStrings.GSMPINCode;
                    description = LocalizationStrings.GSMPINCodeDescription;
                    this.m_GSMPINCode = this.InstantiateParameter(
                        title,
                        description,
                        () => new SimCodeViewModel(title, description, this.m_PlugDevice.GSMPINCode, this.m_PlugDevice.GSMPINCodeMaxLength()));
                    this.Parameters.Add(this.m_GSMPINCode);
                }

                if (this.m_PlugDevice.GetParameterVisibility<string>(x => x.GSMPUKCode) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.GSMPUKCode;
                    description = LocalizationStrings.GSMPUKCodeDescription;
                    this.m_GSMPUKCode = this.InstantiateParameter(
                        title,
                        description,
                        () => new SimCodeViewModel(title, description, this.m_PlugDevice.GSMPUKCode, this.m_PlugDevice.GSMPUKCodeMaxLength()));
                    this.Parameters.Add(this.m_GSMPUKCode);
                }

                // GPRS parameters
                if (this.m_PlugDevice.GetParameterVisibility<string>(x => x.GPRSParameterAccessPointName) != ParameterVisibility.NotVisible)
                {
                    // The three GPRS settings go to the GPRS list. Each is a text box validated
                    // against the maximum the device reports for that field.
                    title = LocalizationStrings.GPRSAPN;
                    description = LocalizationStrings.GPRSAPNDescription;
                    this.m_GPRSAccessPointName = this.InstantiateParameter(
                        title,
                        description,
                        () => new TextBoxValidatorViewModel(title, description, this.m_PlugDevice.GPRSParameterAccessPointName, this.m_PlugDevice.GPRSParameterAccessPointNameMax()));
                    this.GPRS.Add(this.m_GPRSAccessPointName);
                }

                if (this.m_PlugDevice.GetParameterVisibility<string>(x => x.GPRSParameterLogin) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.GPRSLogin;
                    description = LocalizationStrings.GPRSLoginDescription;
                    this.m_GPRSLogin = this.InstantiateParameter(
                        title,
                        description,
                        () => new TextBoxValidatorViewModel(title, description, this.m_PlugDevice.GPRSParameterLogin, this.m_PlugDevice.GPRSParameterLoginMax()));
                    this.GPRS.Add(this.m_GPRSLogin);
                }

                if (this.m_PlugDevice.GetParameterVisibility<string>(x => x.GPRSParameterPassword) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.GPRSPassword;
                    description = LocalizationStrings.GPRSPasswordDescription;
                    this.m_GPRSPassword = this.InstantiateParameter(
                        title,
                        description,
                        () => new TextBoxValidatorViewModel(title, description, this.m_PlugDevice.GPRSParameterPassword, this.m_PlugDevice.GPRSParameterPasswordMax()));
                    this.GPRS.Add(this.m_GPRSPassword);
                }

                // MMS parameters
                if (this.m_PlugDevice.GetParameterVisibility<string>(x => x.MMSParameterAccessPointName) != ParameterVisibility.NotVisible)
                {
                    // The MMS settings fill the MMS list. Access point, login, password, gateway
                    // and URL are text fields limited by their device maximums.
                    title = LocalizationStrings.MMSAPN;
                    description = LocalizationStrings.MMSAPNDescription;
                    this.m_MMSAccessPointName = this.InstantiateParameter(
                        title,
                        description,
                        () => new TextBoxValidatorViewModel(title, description, this.m_PlugDevice.MMSParameterAccessPointName, this.m_PlugDevice.MMSParameterAccessPointNameMax()));
                    this.MMS.Add(this.m_MMSAccessPointName);
                }

                if (this.m_PlugDevice.GetParameterVisibility<string>(x => x.MMSParameterLogin) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.MMSLogin;
                    description = LocalizationStrings.MMSLoginDescription;
                    this.m_MMSLogin = this.InstantiateParameter(
                        title,
                        description,
                        () => new TextBoxValidatorViewModel(title, description, this.m_PlugDevice.MMSParameterLogin, this.m_PlugDevice.MMSParameterLoginMax()));
                    this.MMS.Add(this.m_MMSLogin);
                }

                if (this.m_PlugDevice.GetParameterVisibility<string>(x => x.MMSParameterPassword) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.MMSPassword;
                    description = LocalizationStrings.MMSPasswordDescription;
                    this.m_MMSPassword = this.InstantiateParameter(
                        title,
                        description,
                        () => new TextBoxValidatorViewModel(title, description, this.m_PlugDevice.MMSParameterPassword, this.m_PlugDevice.MMSParameterPasswordMax()));
                    this.MMS.Add(this.m_MMSPassword);
                }

                if (this.m_PlugDevice.GetParameterVisibility<string>(x => x.MMSParameterGateway) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.MMSGateway;
                    description = LocalizationStrings.MMSGatewayDescription;
                    this.m_MMSGateway = this.InstantiateParameter(
                        title,
                        description,
                        () => new TextBoxValidatorViewModel(title, description, this.m_PlugDevice.MMSParameterGateway, this.m_PlugDevice.MMSParameterGatewayMax()));
                    this.MMS.Add(this.m_MMSGateway);
                }

                if (this.m_PlugDevice.GetParameterVisibility<string>(x => x.MMSParameterUrl) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.MMSUrl;
                    description = LocalizationStrings.MMSUrlDescription;
                    this.m_MMSUrl = this.InstantiateParameter(
                        title,
                        description,
                        () => new TextBoxValidatorViewModel(title, description, this.m_PlugDevice.MMSParameterUrl, this.m_PlugDevice.MMSParameterUrlMax()));
                    this.MMS.Add(this.m_MMSUrl);
                }

                if (this.m_PlugDevice.GetParameterVisibility<ushort>(x => x.MMSParameterPort) != ParameterVisibility.NotVisible)
                {
                    // The device holds the port as a ushort. It is widened to int for the integer
                    // text editor, which is also given the bounds 1 and 65535. OnApplyEvent parses
                    // the editor's text back into a ushort.
                    title = LocalizationStrings.MMSPort;
                    description = LocalizationStrings.MMSPortDescription;
                    this.m_MMSPort = this.InstantiateParameter(
                        title,
                        description,
                        () => new TextBoxIntegerValidatorViewModel(title, description, (int)this.m_PlugDevice.MMSParameterPort, string.Empty, 1, 65535));
                    this.MMS.Add(this.m_MMSPort);
                }

                // Credit Monitoring parameters
                if (this.m_PlugDevice.GetParameterVisibility<AlarmSystemFunctionState>(x => x.CreditMonitoringState) != ParameterVisibility.NotVisible)
                {
                    // Credit monitoring state and SIM validity state both use the function state
                    // editor over AlarmSystemFunctionState values. All six credit and SIM validity
                    // settings share the CreditMonitoring list.
                    title = LocalizationStrings.CreditMonitoringState;
                    description = LocalizationStrings.CreditMonitoringStateDescription;
                    this.m_CreditMonitoringState = this.InstantiateParameter(
                        title,
                        description,
                        () => new FunctionStateViewModel(title, description, this.m_PlugDevice.CreditMonitoringState));
                    this.CreditMonitoring.Add(this.m_CreditMonitoringState);
                }

                if (this.m_PlugDevice.GetParameterVisibility<PlugCreditMonitoringCallProtocol>(x => x.CreditMonitoringCallType) != ParameterVisibility.NotVisible)
                {
                    // The call type editor receives the current protocol together with the result
                    // of PlugVariableCreditMonitoringCallProtocol() from the device.
                    title = LocalizationStrings.CreditMonitoringCallType;
                    description = LocalizationStrings.CreditMonitoringCallTypeDescription;
                    this.m_CreditMonitoringCallType = this.InstantiateParameter(
                        title,
                        description,
                        () => new PlugCreditMonitoringCallProtocolViewModel(title, description, this.m_PlugDevice.CreditMonitoringCallType, this.m_PlugDevice.PlugVariableCreditMonitoringCallProtocol()));
                    this.CreditMonitoring.Add(this.m_CreditMonitoringCallType);
                }

                if (this.m_PlugDevice.GetParameterVisibility<string>(x => x.CreditMonitoringNumber) != ParameterVisibility.NotVisible)
                {
                    // The monitoring number uses an operator number text box limited by the
                    // device's maximum length. The monitoring text below uses a plain validated
                    // text box instead.
                    title = LocalizationStrings.CreditMonitoringNumber;
                    description = LocalizationStrings.CreditMonitoringNumberDescription;
                    this.m_CreditMonitoringNumber = this.InstantiateParameter(
                        title,
                        description,
                        () => new TextBoxOperatorNumberViewModel(title, description, this.m_PlugDevice.CreditMonitoringNumber, this.m_PlugDevice.CreditMonitoringNumberMaxLength()));
                    this.CreditMonitoring.Add(this.m_CreditMonitoringNumber);
                }

                if (this.m_PlugDevice.GetParameterVisibility<string>(x => x.CreditMonitoringText) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.CreditMonitoringText;
                    description = LocalizationStrings.CreditMonitoringTextDescription;
                    this.m_CreditMonitoringText = this.InstantiateParameter(
                        title,
                        description,
                        () => new TextBoxValidatorViewModel(title, description, this.m_PlugDevice.CreditMonitoringText, this.m_PlugDevice.CreditMonitoringTextMaxLength()));
                    this.CreditMonitoring.Add(this.m_CreditMonitoringText);
                }

                if (this.m_PlugDevice.GetParameterVisibility<AlarmSystemFunctionState>(x => x.SIMValidityState) != ParameterVisibility.NotVisible)
                {
                    // The SIM validity state is shown in the CreditMonitoring group, next to the
                    // date it governs.
                    title = LocalizationStrings.SIMValidityState;
                    description = LocalizationStrings.SIMValidityStateDescription;
                    this.m_SIMValidityState = this.InstantiateParameter(
                        title,
                        description,
                        () => new FunctionStateViewModel(title, description, this.m_PlugDevice.SIMValidityState));
                    this.CreditMonitoring.Add(this.m_SIMValidityState);
                }

                if (this.m_PlugDevice.GetParameterVisibility<PlugSimValidityDate>(x => x.SIMValidityDate) != ParameterVisibility.NotVisible)
                {
                    // The device keeps only month, day and hour for this date.
                    // FormatPlugSimValidityDate turns them into a DateTime for the next-year date
                    // chooser, and OnApplyEvent takes the same three parts back out.
                    title = LocalizationStrings.SIMValidityDate;
                    description = LocalizationStrings.SIMValidityDateDescription;
                    this.m_SIMValidityDate = this.InstantiateParameter(
                        title,
                        description,
                        () => new NextYearDateChooserViewModel(title, description, this.FormatPlugSimValidityDate(this.m_PlugDevice.SIMValidityDate)));
                    this.CreditMonitoring.Add(this.m_SIMValidityDate);
                }
            }

            // Enables/Disables fields depending on mode (desktop connected / offline)
            this.SetConnectionMode();

            // Registers events when parameters changed
            this.Parameters.ToList().ForEach(x =>
                {
                    // SetConnectionMode has already run, so enablement is decided before any edit
                    // begins. BeginEdit opens the edit that OnApplyEvent closes with EndEdit and
                    // OnCancelEvent with CancelEdit. ToList is needed because ForEach is a List<T>
                    // method and the groups are typed as IList.
                    x.BeginEdit();

                    // Every change is routed to OnValueChanged, which notifies the host, and
                    // Cleanup removes this same handler. The lists are not cleared here, so a
                    // second Initialize call on the same instance would append another set of
                    // parameters and handlers.
                    x.ValueChanged += this.OnValueChanged;
                });

            // Registers events when GPRS parameters changed
            this.GPRS.ToList().ForEach(x =>
            {
                // Same begin-edit and subscription steps as for the general parameters.
                x.BeginEdit();

                x.ValueChanged += this.OnValueChanged;
            });

            // Registers events when MMS parameters changed
            this.MMS.ToList().ForEach(x =>
            {
                // Same steps for the MMS group. An empty group simply skips the loop.
                x.BeginEdit();

                x.ValueChanged += this.OnValueChanged;
            });

            // Registers events when Credit Monitoring parameters changed
            this.CreditMonitoring.ToList().ForEach(x =>
            {
                // Same steps for the credit monitoring and SIM validity group.
                x.BeginEdit();

                x.ValueChanged += this.OnValueChanged;
            });

            // Visibility depending on potential parameters availability
            this.GeneralIsVisible = this.Parameters.Any();
            // Each group flag is true only when its list received at least one parameter. A group
            // whose settings are all NotVisible is hidden, and so is every group when a backend
            // was null.
            this.GPRSIsVisible = this.GPRS.Any();
            this.MMSIsVisible = this.MMS.Any();
            this.CreditMonitoringIsVisible = this.CreditMonitoring.Any();
        }

        /// <summary>
        /// Formats backend PlugSimValidityDate as ViewModel expects it
        /// </summary>
        /// <param name="date">Date to format</param>
        /// <returns>Date formatted as viewmodel expect it</returns>
        private DateTime FormatPlugSimValidityDate(PlugSimValidityDate date)
        {
            // Only month, day and hour are kept, so year 4 (a leap year, so February 29 exists)
            // serves as a placeholder and minutes and seconds are zero. For example, month 3,
            // day 15, hour 8 becomes 0004-03-15 08:00.
            return new DateTime(4, date.Month, date.Day, date.Hour, 0, 0);
        }

        /// <summary>
        /// Sets fields as disabled if backend device is not loaded
        /// </summary>
        private void SetConnectionMode()
        {
            // Fields are editable only when the base class reports connected mode, a device was
            // supplied and it reports Loaded. The && order means Loaded is not read when the
            // device is null. For example, a loaded device while not connected still gives false,
            // and every parameter in all four lists is disabled.
            var isConnectionMode = this.CheckIfIsConnectedMode() && this.m_PlugDevice != null && this.m_PlugDevice.Loaded;

            // Disables fields if in offline mode
            this.Parameters.ToList().ForEach(x => x.IsEnabled = isConnectionMode);

            // Disables fields if in offline mode
            this.GPRS.ToList().ForEach(x => x.IsEnabled = isConnectionMode);

            // Disables fields if in offline mode
            this.MMS.ToList().ForEach(x => x.IsEnabled = isConnectionMode);

            // Disables fields if in offline mode
            this.CreditMonitoring.ToList().ForEach(x => x.IsEnabled = isConnectionMode);
        }

        /// <summary>
        /// Called when a value changed event occured through parameters to forward it to host
        /// </summary>
        /// <param name="source">Not used</param>
        /// <param name="lastValue">Not used</param>
        /// <param name="newValue">Not used</param>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            // Without a subscriber the change is dropped. The parameter's own source and values
            // are not passed on: the host receives this view model as source and null for both
            // values, so it learns only that something on this page changed.
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// Method called when host culture has changed
        /// </summary>
        /// <param name="cultureInfo">Culture changed</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Update labels values depending on culture
            this.UpdateDefaultsLabels(
                this.m_PlugGSMAntennaType,
                LocalizationStrings.GSMAntennaType,
                LocalizationStrings.GSMAntennaTypeDescription);

            // Each call pairs a field with the same two localized strings Initialize used for it,
            // read again here so they reflect the new culture. Fields left null because their
            // setting was NotVisible are passed as they are.
            this.UpdateDefaultsLabels(
                this.m_RingbellsNumberBeforeGSMPickup,
                LocalizationStrings.RingbellsNumberBeforeGSMPickup,
                LocalizationStrings.RingbellsNumberBeforeGSMPickupDescription);

            this.UpdateDefaultsLabels(
                this.m_GSMPINCode,
                LocalizationStrings.GSMPINCode,
                LocalizationStrings.GSMPINCodeDescription);

            this.UpdateDefaultsLabels(
                this.m_GSMPUKCode,
                LocalizationStrings.GSMPUKCode,
                LocalizationStrings.GSMPUKCodeDescription);

            // The GPRS fields follow, in the same order as Initialize added them to the GPRS list.
            this.UpdateDefaultsLabels(
                this.m_GPRSAccessPointName,
                LocalizationStrings.GPRSAPN,
                LocalizationStrings.GPRSAPNDescription);

            this.UpdateDefaultsLabels(
                this.m_GPRSLogin,
                LocalizationStrings.GPRSLogin,
                LocalizationStrings.GPRSLoginDescription);

            this.UpdateDefaultsLabels(
                this.m_GPRSPassword,
                LocalizationStrings.GPRSPassword,
                LocalizationStrings.GPRSPasswordDescription);

            // The MMS fields follow, from access point through port.
            this.UpdateDefaultsLabels(
                this.m_MMSAccessPointName,
                LocalizationStrings.MMSAPN,
                LocalizationStrings.MMSAPNDescription);

            this.UpdateDefaultsLabels(
                this.m_MMSLogin,
                LocalizationStrings.MMSLogin,
                LocalizationStrings.MMSLoginDescription);

            this.UpdateDefaultsLabels(
                this.m_MMSPassword,
                LocalizationStrings.MMSPassword,
                LocalizationStrings.MMSPasswordDescription);

            this.UpdateDefaultsLabels(
                this.m_MMSGateway,
                LocalizationStrings.MMSGateway,
                LocalizationStrings.MMSGatewayDescription);

            this.UpdateDefaultsLabels(
                this.m_MMSUrl,
                LocalizationStrings.MMSUrl,
                LocalizationStrings.MMSUrlDescription);

            this.UpdateDefaultsLabels(
                this.m_MMSPort,
                LocalizationStrings.MMSPort,
                LocalizationStrings.MMSPortDescription);

            // The credit monitoring and SIM validity fields close the sequence, matching the
            // CreditMonitoring list.
            this.UpdateDefaultsLabels(
                this.m_CreditMonitoringState,
                LocalizationStrings.CreditMonitoringState,
                LocalizationStrings.CreditMonitoringStateDescription);

            this.UpdateDefaultsLabels(
                this.m_CreditMonitoringCallType,
                LocalizationStrings.CreditMonitoringCallType,
                LocalizationStrings.CreditMonitoringCallTypeDescription);

            this.UpdateDefaultsLabels(
                this.m_CreditMonitoringNumber,
                LocalizationStrings.CreditMonitoringNumber,
                LocalizationStrings.CreditMonitoringNumberDescription);

            this.UpdateDefaultsLabels(
                this.m_CreditMonitoringText,
                LocalizationStrings.CreditMonitoringText,
                LocalizationStrings.CreditMonitoringTextDescription);

            this.UpdateDefaultsLabels(
                this.m_SIMValidityState,
                LocalizationStrings.SIMValidityState,
                LocalizationStrings.SIMValidityStateDescription);

            this.UpdateDefaultsLabels(
                this.m_SIMValidityDate,
                LocalizationStrings.SIMValidityDate,
                LocalizationStrings.SIMValidityDateDescription);
        }

        /// <summary>
        /// Called when host is applying
        /// </summary>
        protected override void OnApplyEvent()
        {
            // Ends parameters edit
            this.Parameters.ToList().ForEach(x => x.EndEdit());

            // Ends GPRS edit
            this.GPRS.ToList().ForEach(x => x.EndEdit());

            // Ends MMS edit
            this.MMS.ToList().ForEach(x => x.EndEdit());

            // Ends Credit Monitoring edit
            this.CreditMonitoring.ToList().ForEach(x => x.EndEdit());

            // Updates parameters changed if there is no TwinLine parameters in error
            if (this.m_PlugGSMAntennaType != null && !this.m_PlugGSMAntennaType.IsOutOfBoundsError)
            {
                // EndEdit has already run on every list. Each write-back is skipped when its field
                // is null because the setting was not visible, or when the parameter flags
                // IsOutOfBoundsError, so such device properties are left as they were. The cast
                // assumes the field holds the PlugGSMAntennaTypeViewModel built in Initialize; any
                // other type would throw InvalidCastException.
                this.m_PlugDevice.GSMAntennaType = ((PlugGSMAntennaTypeViewModel)this.m_PlugGSMAntennaType).SelectedItem;
            }

            // Updates parameters changed if there is no TwinLine parameters in error
            if (this.m_RingbellsNumberBeforeGSMPickup != null && !this.m_RingbellsNumberBeforeGSMPickup.IsOutOfBoundsError)
            {
                // The chooser yields an int, which is written as invariant text and parsed as a
                // byte. For example, 3 becomes "3" and then byte 3, while a value outside 0..255
                // would make byte.Parse throw OverflowException.
                var intValue = ((IntegerChooserViewModel)this.m_RingbellsNumberBeforeGSMPickup).SelectedItem;
                this.m_PlugDevice.RingbellsNumberBeforeGSMPickup = byte.Parse(intValue.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }

            // Updates parameters changed if there is no TwinLine parameters in error
            if (this.m_GSMPINCode != null && !this.m_GSMPINCode.IsOutOfBoundsError)
            {
                // PIN and PUK codes are copied back as the strings held by their SIM code editors.
                this.m_PlugDevice.GSMPINCode = ((SimCodeViewModel)this.m_GSMPINCode).Value;
            }

            // Updates parameters changed if there is no TwinLine parameters in error
            if (this.m_GSMPUKCode != null && !this.m_GSMPUKCode.IsOutOfBoundsError)
            {
                this.m_PlugDevice.GSMPUKCode = ((SimCodeViewModel)this.m_GSMPUKCode).Value;
            }

            // Updates parameters changed if there is no TwinLine parameters in error
            if (this.m_GPRSAccessPointName != null && !this.m_GPRSAccessPointName.IsOutOfBoundsError)
            {
                // The GPRS and MMS text settings are copied back unchanged from each validator's
                // Value.
                this.m_PlugDevice.GPRSParameterAccessPointName = ((TextBoxValidatorViewModel)this.m_GPRSAccessPointName).Value;
            }

            // Updates parameters changed if there is no TwinLine parameters in error
            if (this.m_GPRSLogin != null && !this.m_GPRSLogin.IsOutOfBoundsError)
            {
                this.m_PlugDevice.GPRSParameterLogin = ((TextBoxValidatorViewModel)this.m_GPRSLogin).Value;
            }

            // Updates parameters changed if there is no TwinLine parameters in error
            if (this.m_GPRSPassword != null && !this.m_GPRSPassword.IsOutOfBoundsError)
            {
                this.m_PlugDevice.GPRSParameterPassword = ((TextBoxValidatorViewModel)this.m_GPRSPassword).Value;
            }

            // Updates parameters changed if there is no TwinLine parameters in error
            if (this.m_MMSAccessPointName != null && !this.m_MMSAccessPointName.IsOutOfBoundsError)
            {
                this.m_PlugDevice.MMSParameterAccessPointName = ((TextBoxValidatorViewModel)this.m_MMSAccessPointName).Value;
            }

            // Updates parameters changed if there is no TwinLine parameters in error
            if (this.m_MMSLogin != null && !this.m_MMSLogin.IsOutOfBoundsError)
            {
                this.m_PlugDevice.MMSParameterLogin = ((TextBoxValidatorViewModel)this.m_MMSLogin).Value;
            }

            // Updates parameters changed if there is no TwinLine parameters in error
            if (this.m_MMSPassword != null && !this.m_MMSPassword.IsOutOfBoundsError)
            {
                this.m_PlugDevice.MMSParameterPassword = ((TextBoxValidatorViewModel)this.m_MMSPassword).Value;
            }

            // Updates parameters changed if there is no TwinLine parameters in error
            if (this.m_MMSGateway != null && !this.m_MMSGateway.IsOutOfBoundsError)
            {
                this.m_PlugDevice.MMSParameterGateway = ((TextBoxValidatorViewModel)this.m_MMSGateway).Value;
            }

            // Updates parameters changed if there is no TwinLine parameters in error
            if (this.m_MMSUrl != null && !this.m_MMSUrl.IsOutOfBoundsError)
            {
                this.m_PlugDevice.MMSParameterUrl = ((TextBoxValidatorViewModel)this.m_MMSUrl).Value;
            }

            // Updates parameters changed if there is no TwinLine parameters in error
            if (this.m_MMSPassword != null && !this.m_MMSPassword.IsOutOfBoundsError)
            {
                this.m_PlugDevice.MMSParameterPassword = ((TextBoxValidatorViewModel)this.m_MMSPassword).Value;
            }

            // Updates parameters changed if there is no TwinLine parameters in error
            if (this.m_MMSPort != null && !this.m_MMSPort.IsOutOfBoundsError)
            {
                // Value is the editor's text. ushort.Parse reads it with the current culture and
                // throws FormatException on non-numeric text or OverflowException above 65535.
                this.m_PlugDevice.MMSParameterPort = ushort.Parse(((TextBoxIntegerValidatorViewModel)this.m_MMSPort).Value);
            }

            // Updates parameters changed if there is no TwinLine parameters in error
            if (this.m_CreditMonitoringState != null && !this.m_CreditMonitoringState.IsOutOfBoundsError)
            {
                // The function state and call type editors expose the chosen value as
                // SelectedItem, which is assigned directly to the device property.
                this.m_PlugDevice.CreditMonitoringState = ((FunctionStateViewModel)this.m_CreditMonitoringState).SelectedItem;
            }

            // Updates parameters changed if there is no TwinLine parameters in error
            if (this.m_CreditMonitoringCallType != null && !this.m_CreditMonitoringCallType.IsOutOfBoundsError)
            {
                this.m_PlugDevice.CreditMonitoringCallType = ((PlugCreditMonitoringCallProtocolViewModel)this.m_CreditMonitoringCallType).SelectedItem;
            }

            // Updates parameters changed if there is no TwinLine parameters in error
            if (this.m_CreditMonitoringNumber != null && !this.m_CreditMonitoringNumber.IsOutOfBoundsError)
            {
                // The operator number and monitoring text are copied back as plain strings from
                // their editors.
                this.m_PlugDevice.CreditMonitoringNumber = ((TextBoxOperatorNumberViewModel)this.m_CreditMonitoringNumber).Value;
            }

            // Updates parameters changed if there is no TwinLine parameters in error
            if (this.m_CreditMonitoringText != null && !this.m_CreditMonitoringText.IsOutOfBoundsError)
            {
                this.m_PlugDevice.CreditMonitoringText = ((TextBoxValidatorViewModel)this.m_CreditMonitoringText).Value;
            }

            // Updates parameters changed if there is no TwinLine parameters in error
            if (this.m_SIMValidityState != null && !this.m_SIMValidityState.IsOutOfBoundsError)
            {
                this.m_PlugDevice.SIMValidityState = ((FunctionStateViewModel)this.m_SIMValidityState).SelectedItem;
            }

            // Updates parameters changed if there is no TwinLine parameters in error
            if (this.m_SIMValidityDate != null && !this.m_SIMValidityDate.IsOutOfBoundsError)
            {
                // Only hour, day and month are taken from the chooser's date, and the year is
                // dropped. Each is cast to byte, and their ranges of 0 to 23, 1 to 31 and 1 to 12
                // fit. For example, a chosen 12 November at 20:00 gives PlugSimValidityDate(20,
                // 12, 11).
                var hour = (byte)((NextYearDateChooserViewModel)this.m_SIMValidityDate).Date.Hour;
                var day = (byte)((NextYearDateChooserViewModel)this.m_SIMValidityDate).Date.Day;
                var month = (byte)((NextYearDateChooserViewModel)this.m_SIMValidityDate).Date.Month;
                // The arguments go in hour, day, month order, while FormatPlugSimValidityDate
                // reads the parts as month, day, hour.
                this.m_PlugDevice.SIMValidityDate = new PlugSimValidityDate(hour, day, month);
            }
        }

        /// <summary>
        /// Called when host is canceling
        /// </summary>
        protected override void OnCancelEvent()
        {
            // Cancels parameters edit
            this.Parameters.ToList().ForEach(x => x.CancelEdit());

            // Cancels GPRS edit
            this.GPRS.ToList().ForEach(x => x.CancelEdit());

            // Cancels MMS edit
            this.MMS.ToList().ForEach(x => x.CancelEdit());

            // Cancels Credit Monitoring edit
            this.CreditMonitoring.ToList().ForEach(x => x.CancelEdit());
        }

        /// <summary>
        /// Method called when ViewModel is Cleaning up
        /// </summary>
        public override void Cleanup()
        {
            // The base cleanup runs first. Then each parameter is detached from OnValueChanged
            // before its own Cleanup, so no later change reaches the host.
            base.Cleanup();

            // Unregisters parameters updated event
            this.Parameters.ToList().ForEach(x =>
                {
                    x.ValueChanged -= this.OnValueChanged;

                    // Parameters are not removed from the lists and the typed fields still
                    // reference them after cleanup.
                    x.Cleanup();
                });

            // Unregisters GPRS parameters updated event
            this.GPRS.ToList().ForEach(x =>
            {
                x.ValueChanged -= this.OnValueChanged;

                x.Cleanup();
            });

            // Unregisters MMS parameters updated event
            this.MMS.ToList().ForEach(x =>
            {
                x.ValueChanged -= this.OnValueChanged;

                x.Cleanup();
            });

            // Unregisters Credit Monitoring parameters updated event
            this.CreditMonitoring.ToList().ForEach(x =>
            {
                x.ValueChanged -= this.OnValueChanged;

                x.Cleanup();
            });
        }

        /// <summary>
        /// Verifies if data displayed are valid
        /// </summary>
        public override void Validate()
        {
            // Each group is passed to TestIsValid in turn. Because && stops at the first failing
            // group, later groups are not tested then, and m_ValidationSucceed is true only when
            // all four pass.
            m_ValidationSucceed = TestIsValid(this.Parameters) && TestIsValid(this.GPRS) && TestIsValid(this.MMS) &&
                                  TestIsValid(this.CreditMonitoring);
        }


        /// <summary>
        /// Sets viewMode as printable
        /// </summary>
        /// <param name="parameters">Additionnals parameters for printing</param>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // IsPrinting makes this a one-time switch: once it is set at the end, later calls do
            // nothing, even when given different parameters.
            if (!IsPrinting)
            {
                // Sets parameters as printable
                if (Parameters != null)
                {
                    // Null entries are filtered out. Each remaining parameter is disabled and then
                    // switched to printable mode with the same dictionary.
                    Parameters.Where(x => x != null).ToList().ForEach(x =>
                    {
                        x.IsEnabled = false;
                        x.SetAsPrintableViewModel(parameters);
                    });
                }

                // Sets GPRS as printable
                if (GPRS != null)
                {
                    // The GPRS group gets the same disable-then-print treatment.
                    GPRS.Where(x => x != null).ToList().ForEach(x =>
                    {
                        x.IsEnabled = false;
                        x.SetAsPrintableViewModel(parameters);
                    });
                }

                // Sets MMS as printable
                if (MMS != null)
                {
                    // The MMS group gets the same treatment.
                    MMS.Where(x => x != null).ToList().ForEach(x =>
                    {
                        x.IsEnabled = false;
                        x.SetAsPrintableViewModel(parameters);
                    });
                }

                // Sets Credit Monitoring as printable
                if (CreditMonitoring != null)
                {
                    // The credit monitoring group, including the SIM validity entries, gets the
                    // same treatment.
                    CreditMonitoring.Where(x => x != null).ToList().ForEach(x =>
                    {
                        x.IsEnabled = false;
                        x.SetAsPrintableViewModel(parameters);
                    });
                }

                // Set only after all four groups have been processed, so the guard above covers
                // the whole page.
                IsPrinting = true;
            }
        }

        #endregion
    }
}
