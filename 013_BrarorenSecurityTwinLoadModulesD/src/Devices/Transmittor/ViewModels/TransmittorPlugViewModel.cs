/*
 * Builds and edits the configuration screen of a transmittor plug attached to an alarm system.
 * Initialize reads an ITransmittorDeviceBo and creates one row view model per visible parameter,
 * grouped into four bound lists: general parameters, VDS 2465 alarm addresses, VDS Secur IP alarm
 * addresses and calls. It then starts an edit on every row and subscribes to its changes. Rows
 * beyond the basic set come from a chain of four memory area stages, each building rows only when
 * the device's descriptor is that area or a later one, then calling the next stage. The row fields
 * kept on the instance are shared by the culture, apply, cancel, validate, print and cleanup
 * overrides, and OnApplyEvent writes valid rows back into the same device object through a
 * matching chain, so Initialize must run first.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq;
    using System.ComponentModel;

    using Microsoft.Practices.ServiceLocation;

    using Infrastructure.Delegates;

    using Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;

    using Business.Services.ServicesContract.Enumeration;
    using Business.Services.ServicesContract.Enumeration.Plug;
    using Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Business.Services.ServicesContract.BusinessObject;
    using Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;

    using Core.ViewModels.Common;

    using Common.ViewModels;

    using Plug.ViewModels;
    using System.Globalization;
using Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Localization;
using System.Windows;

    /// <summary>
    /// Transmittor plug view model.
    /// </summary>
    public class TransmittorPlugViewModel : CommonDeviceViewModel
    {
        #region Constants
        /// <summary>
        /// Descriptor values of the four plug memory area layouts.
        /// IsTransmittorPlugMemoryAreaDescriptorInherited treats them as an ordered chain 1003,
        /// 2003, 3003, 4003, where a device at a later layout also carries the parameters of every
        /// earlier one. A device whose PlugUserParametersDescriptor matches none of the four gets
        /// only the basic rows built directly in Initialize, and none of the extended ones.
        /// </summary>
        private const int TRANSMITTOR_PLUG_MEMORY_AREA_1003_DESCRIPTOR = 4099;
        private const int TRANSMITTOR_PLUG_MEMORY_AREA_2003_DESCRIPTOR = 8195;
        private const int TRANSMITTOR_PLUG_MEMORY_AREA_3003_DESCRIPTOR = 12291;
        private const int TRANSMITTOR_PLUG_MEMORY_AREA_4003_DESCRIPTOR = 16387;
        #endregion

        #region Members

        /// <summary>
        /// Transmittor device.
        /// </summary>
        private ITransmittorDeviceBo m_Transmittor;

        /// <summary>
        /// Backing fields for the four IsVisible properties. Initialize sets each from whether its
        /// list received any rows, so a section that got no rows stays hidden.
        /// </summary>
        private bool m_GeneralIsVisible;
        private bool m_Vds2465AlarmParametersIsVisible;
        private bool m_VdsSecurIpAlarmParametersIsVisible;
        private bool m_CallsIsVisible;

        /// <summary>
        /// The tension anomalies transmission.
        /// </summary>
        private BaseConfigurationParameterViewModel m_TensionAnomaliesTransmission;

        /// <summary>
        /// Row view models for the basic parameters. Each stays null unless Initialize created its
        /// row, and OnApplyEvent skips a null field, treating it as a row that was never shown.
        /// </summary>
        private BaseConfigurationParameterViewModel m_PrincipalIpMedia;
        private BaseConfigurationParameterViewModel m_PrincipalVocalMedia;
        private BaseConfigurationParameterViewModel m_StartStopTransmission;
        /// <summary>
        /// Built by CreateOperationMode, which also decides which modes the row offers.
        /// </summary>
        private BaseConfigurationParameterViewModel m_OperationMode;
        /// <summary>
        /// These three rows go into Calls rather than Parameters, so they render in the separate
        /// calls section.
        /// </summary>
        private BaseConfigurationParameterViewModel m_CyclicCall;
        private BaseConfigurationParameterViewModel m_HourFirstCyclicCall;
        private BaseConfigurationParameterViewModel m_PeriodicityCyclicCall;

        /// <summary>
        /// Alarm system that owns the transmittor. Its WorkingZonesNumber limits which Secur IP
        /// group addresses get rows, and its learned generic transmittors decide whether the voice
        /// operation mode is offered.
        /// </summary>
        private IAlarmSystemDeviceBo m_AlarmSystem;

        /// <summary>
        /// The media supervision gsm.
        /// </summary>
        private BaseConfigurationParameterViewModel m_MediaSupervisionGSM;

        /// <summary>
        /// The media supervision adsl.
        /// </summary>
        private BaseConfigurationParameterViewModel m_MediaSupervisionADSL;

        /// <summary>
        /// The media supervision rtc.
        /// </summary>
        private BaseConfigurationParameterViewModel m_MediaSupervisionRTC;

        /// <summary>
        /// Created only by the 1003 stage and shown with a minutes unit label.
        /// </summary>
        private BaseConfigurationParameterViewModel m_SectorTransmissionDelay;

        /// <summary>
        /// Rows created by the 2003 and 3003 stages. The IP and GPRS ports come from the 3003 stage
        /// and are inserted around the connection port rather than appended at the end.
        /// </summary>
        private BaseConfigurationParameterViewModel m_TimezoneInformation;
        private BaseConfigurationParameterViewModel m_Vds2465IPPort;
        private BaseConfigurationParameterViewModel m_Vds2465GPRSPort;
        private BaseConfigurationParameterViewModel m_Vds2465ConnexionPort;
        private BaseConfigurationParameterViewModel m_Vds2465EncryptionKeyNumber;
        private BaseConfigurationParameterViewModel m_Vds2465EncryptionKey;
        /// <summary>
        /// Hexadecimal text boxes, one per key byte, built inside the encryption key factory and
        /// handed to the segmented row. On apply, the segmented row's Values are read back, not
        /// this field.
        /// </summary>
        private IList<TextBoxHexadecimalValidatorViewModel> m_ConvertedEncryptionKeys;
        private BaseConfigurationParameterViewModel m_Vds2465PermanentConnexion;
        /// <summary>
        /// One row per VDS 2465 alarm address, keyed by enum member so the culture handler can
        /// retitle each row and apply can write each value back to its own address. The same row
        /// objects also sit in Vds2465AlarmParameters for display.
        /// </summary>
        private Dictionary<PlugVds2465AlarmAddress, BaseConfigurationParameterViewModel> m_Vds2465AlarmAddresses;
        private BaseConfigurationParameterViewModel m_VDSAddressAddition;
        private BaseConfigurationParameterViewModel m_IntrusionTransmissionDelay;
        /// <summary>
        /// Both backup rows come from the 3003 stage and are appended to Calls, period first, then
        /// condition.
        /// </summary>
        private BaseConfigurationParameterViewModel m_BackupCyclicCallCondition;
        private BaseConfigurationParameterViewModel m_BackupCyclicCallPeriod;

        /// <summary>
        /// Rows created by the 4003 stage, the last of the chain.
        /// </summary>
        private BaseConfigurationParameterViewModel m_DeviceNameVdsTransmission;
        private BaseConfigurationParameterViewModel m_VdsSecurIpInitializationKey;
        /// <summary>
        /// Same role as m_Vds2465AlarmAddresses for Secur IP addresses. It holds only the addresses
        /// that GetAvailableVdsSecurIpAlarmAddresses let through, and the 4003 apply stage relies
        /// on that to tell shown addresses from filtered ones.
        /// </summary>
        private Dictionary<PlugVdsSecurIpAlarmAddress, BaseConfigurationParameterViewModel> m_VdsSecurIpAlarmAddresses;

        #endregion

        #region Properties

        /// <summary>
        /// Value changed delegate.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        /// <summary>
        /// Parameters.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }

        /// <summary>
        /// Vds 2465 alarm parameters.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Vds2465AlarmParameters { get; private set; }

        /// <summary>
        /// Vds secur IP alarm parameters.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> VdsSecurIpAlarmParameters { get; private set; }

        /// <summary>
        /// Calls.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Calls { get; private set; }

        /// <summary>
        /// General is visible.
        /// </summary>
        public bool GeneralIsVisible
        {
            get
            {
                return this.m_GeneralIsVisible;
            }
            set
            {
                // Assigning the value it already holds raises no PropertyChanged; only an actual
                // change notifies the view.
                if (this.m_GeneralIsVisible != value)
                {
                    this.m_GeneralIsVisible = value;
                    this.RaisePropertyChanged(() => GeneralIsVisible);
                }
            }
        }

        /// <summary>
        /// Vds 2465 alarm parameters is visible.
        /// </summary>
        public bool Vds2465AlarmParametersIsVisible
        {
            get
            {
                return this.m_Vds2465AlarmParametersIsVisible;
            }
            set
            {
                // Set once from Initialize: true when the 2003 stage created the VDS 2465 address
                // rows.
                if (this.m_Vds2465AlarmParametersIsVisible != value)
                {
                    this.m_Vds2465AlarmParametersIsVisible = value;
                    this.RaisePropertyChanged(() => Vds2465AlarmParametersIsVisible);
                }
            }
        }

        /// <summary>
        /// Vds secur IP alarm parameters is visible.
        /// </summary>
        public bool VdsSecurIpAlarmParametersIsVisible
        {
            get
            {
                return this.m_VdsSecurIpAlarmParametersIsVisible;
            }
            set
            {
                // True only when the 4003 stage created Secur IP rows, which needs the device to
                // choose Secur IP over VDS 2465 addresses.
                if (this.m_VdsSecurIpAlarmParametersIsVisible != value)
                {
                    this.m_VdsSecurIpAlarmParametersIsVisible = value;
                    this.RaisePropertyChanged(() => VdsSecurIpAlarmParametersIsVisible);
                }
            }
        }

        /// <summary>
        /// Calls is visible.
        /// </summary>
        public bool CallsIsVisible
        {
            get
            {
                return this.m_CallsIsVisible;
            }
            set
            {
                // True when any basic cyclic call row or any 3003 backup call row exists.
                if (this.m_CallsIsVisible != value)
                {
                    this.m_CallsIsVisible = value;
                    this.RaisePropertyChanged(() => CallsIsVisible);
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Transmittor plug view model constructor.
        /// </summary>
        public TransmittorPlugViewModel()
            : base()
        {
            // ObservableCollection raises CollectionChanged on Add and Insert, so a view bound to
            // these lists follows the rows as Initialize builds them. The setters are private and
            // only used here, so each list keeps the same instance for the object's whole life.
            this.Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
            this.Vds2465AlarmParameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
            this.VdsSecurIpAlarmParameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
            this.Calls = new ObservableCollection<BaseConfigurationParameterViewModel>();

            // Both maps start empty and non-null, so the null tests in the culture and apply
            // handlers pass, and an empty map means no rows of that kind were built.
            this.m_Vds2465AlarmAddresses = new Dictionary<PlugVds2465AlarmAddress, BaseConfigurationParameterViewModel>();
            this.m_VdsSecurIpAlarmAddresses = new Dictionary<PlugVdsSecurIpAlarmAddress, BaseConfigurationParameterViewModel>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the view model from given Bo.
        /// </summary>
        /// <param name="alarmSystem">Alarm system device.</param>
        /// <param name="transmittorDevice">Transmittor Business object.</param>
        public void Initialize(
            IAlarmSystemDeviceBo alarmSystem,
            ITransmittorDeviceBo transmittorDevice)
        {
            // Both references are stored before the null test, so the later stages,
            // SetConnectionMode and the overrides read them even when one of them is null.
            this.m_Transmittor = transmittorDevice;
            this.m_AlarmSystem = alarmSystem;
            string title;
            string description;

            // The basic rows need both objects. The 1003 chain below only tests the transmittor,
            // so a transmittor given with a null alarm system still gets its extended rows but
            // none of the basic ones.
            if (this.m_Transmittor != null && this.m_AlarmSystem != null)
            {
                // Each row follows the same pattern: skip it when the device reports the parameter
                // as NotVisible, otherwise fetch the localized title and description, build the
                // typed row through the inherited InstantiateParameter with a factory lambda, keep
                // it in its field for apply and culture updates, and add it to its list. The order
                // of these blocks is the display order.
                if (this.m_Transmittor.GetParameterVisibility(x => x.TensionAnomaliesTransmission) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.TensionAnomaliesTransmission;
                    description = LocalizationStrings.TensionAnomaliesTransmissionDescription;
                    m_TensionAnomaliesTransmission = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, this.m_Transmittor.TensionAnomaliesTransmission));
                    this.Parameters.Add(m_TensionAnomaliesTransmission);
                }

                // The principal IP media row also needs the device to accept IP media types for
                // the current GSM and IP plug connection flags, so a visible parameter can still
                // get no row when the connected media do not allow it.
                if (this.m_Transmittor.GetParameterVisibility(x => x.IPMediaType) != ParameterVisibility.NotVisible
                    && this.m_Transmittor.IsIPMediaTypesDisplayable(this.m_Transmittor.IsPlugGSMConnected, this.m_Transmittor.IsPlugIPConnected))
                {
                    title = LocalizationStrings.PrincipalIpMedia;
                    description = LocalizationStrings.PrincipalIpMediaDescription;
                    m_PrincipalIpMedia = InstantiateParameter(title, description, () => new IpMediaTypeViewModel(title, description, this.m_Transmittor.IPMediaType));
                    this.Parameters.Add(m_PrincipalIpMedia);
                }

                // Same rule as the IP media row, but the connection flags passed are GSM and RTC.
                if (this.m_Transmittor.GetParameterVisibility(x => x.VocalMediaType) != ParameterVisibility.NotVisible
                    && this.m_Transmittor.IsVocalMediaTypesDisplayable(this.m_Transmittor.IsPlugGSMConnected, this.m_Transmittor.IsPlugRTCConnected))
                {
                    title = LocalizationStrings.PrincipalVocalMedia;
                    description = LocalizationStrings.PrincipalVocalMediaDescription;
                    m_PrincipalVocalMedia = InstantiateParameter(title, description, () => new VocalMediaTypeViewModel(title, description, this.m_Transmittor.VocalMediaType));
                    this.Parameters.Add(m_PrincipalVocalMedia);
                }

                if (this.m_Transmittor.GetParameterVisibility(x => x.OnOffTransmission) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.StartStopTransmission;
                    description = LocalizationStrings.StartStopTransmissionDescription;
                    m_StartStopTransmission = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, this.m_Transmittor.OnOffTransmission));
                    this.Parameters.Add(m_StartStopTransmission);
                }
                
                // CreateOperationMode builds the row and repeats the null checks itself before
                // adding it to Parameters.
                if (this.m_Transmittor.GetParameterVisibility(x => x.OperationMode) != ParameterVisibility.NotVisible)
                {
                    CreateOperationMode();
                }

                // Each media supervision row also requires its own medium to be connected: the GSM
                // plug for GSM, the IP plug for ADSL and the RTC plug for RTC.
                if (this.m_Transmittor.GetParameterVisibility(x => x.MediaSupervisionGSM) != ParameterVisibility.NotVisible
                    && this.m_Transmittor.IsPlugGSMConnected)
                {
                    title = LocalizationStrings.MediaSupervisionGSM;
                    description = LocalizationStrings.MediaSupervisionGSMDescription;                
                    m_MediaSupervisionGSM = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, this.m_Transmittor.MediaSupervisionGSM));
                    this.Parameters.Add(m_MediaSupervisionGSM);
                }

                if (this.m_Transmittor.GetParameterVisibility(x => x.MediaSupervisionADSL) != ParameterVisibility.NotVisible
                    && this.m_Transmittor.IsPlugIPConnected)
                {
                    title = LocalizationStrings.MediaSupervisionADSL;
                    description = LocalizationStrings.MediaSupervisionADSLDescription;
                    m_MediaSupervisionADSL = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, this.m_Transmittor.MediaSupervisionADSL));
                    this.Parameters.Add(m_MediaSupervisionADSL);
                }

                if (this.m_Transmittor.GetParameterVisibility(x => x.MediaSupervisionRTC) != ParameterVisibility.NotVisible
                    && this.m_Transmittor.IsPlugRTCConnected)
                {
                    title = LocalizationStrings.MediaSupervisionRTC;
                    description = LocalizationStrings.MediaSupervisionRTCDescription;
                    m_MediaSupervisionRTC = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, this.m_Transmittor.MediaSupervisionRTC));
                    this.Parameters.Add(m_MediaSupervisionRTC);
                }

                // The cyclic call rows are added to Calls; the 3003 stage appends its backup call
                // rows after them.
                if (this.m_Transmittor.GetParameterVisibility(x => x.CallCycle) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.CyclicCall;
                    description = LocalizationStrings.CyclicCallDescription;
                    m_CyclicCall = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, this.m_Transmittor.CallCycle));
                    this.Calls.Add(m_CyclicCall);
                }

                if (this.m_Transmittor.GetParameterVisibility(x => x.FirstCallCycleHour) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.HourFirstCyclicCall;
                    description = LocalizationStrings.HourFirstCyclicCallDescription;
                    // The hour and minute bounds are read from the device once, when the row is
                    // built, and passed as separate minimum and maximum pairs for each part.
                    m_HourFirstCyclicCall = InstantiateParameter(title, description, () => new HourCyclicCallViewModel(title, description, m_Transmittor.FirstCallCycleHour, m_Transmittor.FirstCallCycleMinute, m_Transmittor.FirstCallCycleHourMin(), m_Transmittor.FirstCallCycleHourMax(), m_Transmittor.FirstCallCycleMinuteMin(), m_Transmittor.FirstCallCycleMinuteMax()));
                    this.Calls.Add(m_HourFirstCyclicCall);
                }

                if (this.m_Transmittor.GetParameterVisibility(x => x.CallCyclePeriode) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.CyclicCallPeriodicity;
                    description = LocalizationStrings.CyclicCallPeriodicityDescription;
                    // Period and periodicity are edited in one row. Its periodicity bounds come
                    // from the device, and the 3003 backup call row reuses the same bounds.
                    m_PeriodicityCyclicCall = InstantiateParameter(title, description, () => new PeriodicityCyclicCallViewModel(title, description, this.m_Transmittor.CallCyclePeriode, this.m_Transmittor.CallCyclePeriodicity, LocalizationStrings.Period, LocalizationStrings.Periodicity, this.m_Transmittor.CallCyclePeriodicityMin(), this.m_Transmittor.CallCyclePeriodicityMax()));
                    this.Calls.Add(m_PeriodicityCyclicCall);
                }
            }

            // Runs even when the basic block was skipped; the chain adds rows only for the
            // descriptor areas the device carries. It must run before the loops below so that
            // extended rows are enabled, put in edit mode and subscribed just like the basic ones.
            InitializeExtendedPlugx1003(m_Transmittor);

            // Sets IsEnabled on every row created so far, so it has to follow the whole build,
            // extended stages included.
            SetConnectionMode();

            // ToList takes a copy, so each list is walked as it stood after the build. BeginEdit
            // here pairs with EndEdit in OnApplyEvent and CancelEdit in OnCancelEvent, and every
            // row's ValueChanged is funneled into OnValueChanged. A second call to Initialize
            // appends the rows again, and Dictionary.Add can throw on the repeated alarm address
            // keys.
            Parameters.ToList().ForEach((x) => { x.BeginEdit(); x.ValueChanged += new ValueChangedDelegate(OnValueChanged); });
            Vds2465AlarmParameters.ToList().ForEach((x) => { x.BeginEdit(); x.ValueChanged += new ValueChangedDelegate(OnValueChanged); });
            VdsSecurIpAlarmParameters.ToList().ForEach((x) => { x.BeginEdit(); x.ValueChanged += new ValueChangedDelegate(OnValueChanged); });
            Calls.ToList().ForEach((x) => { x.BeginEdit(); x.ValueChanged += new ValueChangedDelegate(OnValueChanged); });

            // Visibility is derived last, after every stage has added its rows; a list left empty
            // hides its section.
            GeneralIsVisible = Parameters.Any();
            Vds2465AlarmParametersIsVisible = Vds2465AlarmParameters.Any();
            VdsSecurIpAlarmParametersIsVisible = VdsSecurIpAlarmParameters.Any();
            CallsIsVisible = Calls.Any();
        }

        /// <summary>
        /// Initializes the instance from sections descriptor inheritance.
        /// </summary>
        /// <param name="transmittorDevice">The transmittor device.</param>
        private void InitializeExtendedPlugx1003(ITransmittorDeviceBo transmittorDevice)
        {
            string title;
            string description;

            // The test passes for a 1003, 2003, 3003 or 4003 descriptor. Each stage calls the next
            // only inside its own test, so the chain stops at the first area the device does not
            // carry.
            if (transmittorDevice != null && IsTransmittorPlugMemoryAreaDescriptorInherited(TRANSMITTOR_PLUG_MEMORY_AREA_1003_DESCRIPTOR, transmittorDevice.PlugUserParametersDescriptor))
            {
                if (transmittorDevice.GetParameterVisibility(x => x.SectorTransmissionDelay) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.SectorTransmissionDelay;
                    description = LocalizationStrings.SectorTransmissionDelayDescription;
                    // The delay's minimum and maximum come from the device, and the minutes unit
                    // label is refreshed again on a culture change.
                    m_SectorTransmissionDelay = InstantiateParameter(title, description, () => new NumericUpDownViewModel(title, description, transmittorDevice.SectorTransmissionDelay, 1, transmittorDevice.SectorTransmissionDelayMin(), transmittorDevice.SectorTransmissionDelayMax(), 0, LocalizationStrings.Minutes));
                    this.Parameters.Add(m_SectorTransmissionDelay);
                }

                // Called after the 1003 row is added, so the 2003 rows follow the sector delay in
                // Parameters.
                InitializeExtendedPlugx2003(transmittorDevice);
            }
        }

        /// <summary>
        /// Initializes the instance from sections descriptor inheritance.
        /// </summary>
        /// <param name="transmittorDevice">The transmittor device.</param>
        private void InitializeExtendedPlugx2003(ITransmittorDeviceBo transmittorDevice)
        {
            string title;
            string description;

            // Passes for 2003, 3003 and 4003 descriptors.
            if (transmittorDevice != null && IsTransmittorPlugMemoryAreaDescriptorInherited(TRANSMITTOR_PLUG_MEMORY_AREA_2003_DESCRIPTOR, transmittorDevice.PlugUserParametersDescriptor))
            {
                if (transmittorDevice.GetParameterVisibility(x => x.TimezoneInformation) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.TimezoneInformation;
                    // The time zone row has no description; the culture handler passes an empty
                    // one as well.
                    description = string.Empty;
                    m_TimezoneInformation = InstantiateParameter(title, description, () => new PlugTimezoneInformationViewModel(title, description, transmittorDevice.TimezoneInformation));
                    this.Parameters.Add(m_TimezoneInformation);
                }

                if (transmittorDevice.GetParameterVisibility(x => x.Vds2465ConnexionPort) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.Vds2465ConnexionPort;
                    description = LocalizationStrings.Vds2465ConnexionPortDescription;
                    // The port and the key number are entered as text limited to 0 through
                    // ushort.MaxValue, 65535, the range that ushort.Parse accepts when the apply
                    // stage reads them back.
                    m_Vds2465ConnexionPort = InstantiateParameter(title, description, () => new TextBoxIntegerValidatorViewModel(title, description, transmittorDevice.Vds2465ConnexionPort, string.Empty, 0, ushort.MaxValue));
                    this.Parameters.Add(m_Vds2465ConnexionPort);
                }

                if (transmittorDevice.GetParameterVisibility(x => x.Vds2465EncryptionKeyNumber) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.Vds2465EncryptionKeyNumber;
                    description = LocalizationStrings.Vds2465EncryptionKeyNumberDescription;
                    m_Vds2465EncryptionKeyNumber = InstantiateParameter(title, description, () => new TextBoxIntegerValidatorViewModel(title, description, transmittorDevice.Vds2465EncryptionKeyNumber, string.Empty, 0, ushort.MaxValue));
                    this.Parameters.Add(m_Vds2465EncryptionKeyNumber);
                }

                if (transmittorDevice.GetParameterVisibility(x => x.Vds2465EncryptionKey) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.Vds2465EncryptionKey;
                    description = LocalizationStrings.Vds2465EncryptionKeyDescription;
                    // The factory lambda both builds the hex boxes and keeps them in
                    // m_ConvertedEncryptionKeys, so that field is only set when the lambda runs.
                    m_Vds2465EncryptionKey = InstantiateParameter(title, description, () =>
                        {
                            this.m_ConvertedEncryptionKeys = InitializeVds2465EncryptionKeyValues(transmittorDevice.Vds2465EncryptionKey);
                            return new TextBoxSegmentedViewModel(title, description, this.m_ConvertedEncryptionKeys);
                        });
                    this.Parameters.Add(m_Vds2465EncryptionKey);
                }

                if (transmittorDevice.GetParameterVisibility(x => x.Vds2465PermanentConnexion) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.Vds2465PermanentConnexion;
                    description = LocalizationStrings.Vds2465PermanentConnexionDescription;
                    m_Vds2465PermanentConnexion = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, transmittorDevice.Vds2465PermanentConnexion));
                    this.Parameters.Add(m_Vds2465PermanentConnexion);
                }

                // Only Fire's visibility is tested, standing for every VDS 2465 address. The
                // device's choice between the two address sets is tested with the opposite sign in
                // the 4003 stage, so at most one of the two address lists gets rows.
                if (transmittorDevice.GetParameterVisibility(x => x.GetVds2465AlarmAddress(PlugVds2465AlarmAddress.Fire)) != ParameterVisibility.NotVisible
                    && transmittorDevice.GetDisplayVds2465AlarmAddressesInsteadOfSecurIp())
                {
                    // Enum.GetValues returns the members in ascending order of their underlying
                    // values, which sets the row order. The bounds are read once and shared by
                    // every address row.
                    PlugVds2465AlarmAddress[] alarmAddressesEnumValues = (PlugVds2465AlarmAddress[])Enum.GetValues(typeof(PlugVds2465AlarmAddress));
                    byte minAlarm = transmittorDevice.Vds2465AlarmAddressMin();
                    byte maxAlarm = transmittorDevice.Vds2465AlarmAddressMax();
                    foreach (PlugVds2465AlarmAddress alarmAddress in alarmAddressesEnumValues)
                    {
                        title = GetVds2465AlarmAddressesLocalizedKey(alarmAddress);
                        description = string.Empty;
                        // The device stores each address as a string; byte.Parse turns it into the
                        // row's value, so "17" becomes 17. The same row goes into the map for
                        // apply and retitling and into the list for display, and Add throws if an
                        // address key is already present.
                        BaseConfigurationParameterViewModel parameterViewModel = InstantiateParameter(title, description, () => CreateNumericUpDownViewModel(title, description, byte.Parse(transmittorDevice.GetVds2465AlarmAddress(alarmAddress)), minAlarm, maxAlarm));
                        this.m_Vds2465AlarmAddresses.Add(alarmAddress, parameterViewModel);
                        this.Vds2465AlarmParameters.Add(parameterViewModel);
                    }
                }

                if (transmittorDevice.GetParameterVisibility(x => x.IntrusionTransmissionDelay) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.IntrusionTransmissionDelay;
                    description = LocalizationStrings.IntrusionTransmissionDelayDescription;
                    m_IntrusionTransmissionDelay = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, transmittorDevice.IntrusionTransmissionDelay));
                    this.Parameters.Add(m_IntrusionTransmissionDelay);
                }

                // Still inside the 2003 test, so the 3003 stage only runs for devices that passed
                // it.
                InitializeExtendedPlugx3003(transmittorDevice);
            }
        }

        /// <summary>
        /// Initializes the instance from sections descriptor inheritance.
        /// </summary>
        /// <param name="transmittorDevice">The transmittor device.</param>
        private void InitializeExtendedPlugx3003(ITransmittorDeviceBo transmittorDevice)
        {
            string title;
            string description;

            // Passes for 3003 and 4003 descriptors.
            if (transmittorDevice != null && IsTransmittorPlugMemoryAreaDescriptorInherited(TRANSMITTOR_PLUG_MEMORY_AREA_3003_DESCRIPTOR, transmittorDevice.PlugUserParametersDescriptor))
            {
                // The index is read before any insert, and both port inserts use it. The IP port
                // takes the connection port's slot and the GPRS port goes right after it, so the
                // order becomes IP, GPRS, connection. If the connection port was not created,
                // the ports are added at the end of the list.
                int vds2465connexionPortIndex = this.Parameters.IndexOf(m_Vds2465ConnexionPort);
                if (vds2465connexionPortIndex < 0)
                {
                    vds2465connexionPortIndex = this.Parameters.Count;
                }

                if (transmittorDevice.GetParameterVisibility(x => x.VDSIPPort) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.VDSIPPort;
                    description = LocalizationStrings.VDSIPPortDescription;
                    m_Vds2465IPPort = InstantiateParameter(title, description, () => new TextBoxIntegerValidatorViewModel(title, description, transmittorDevice.VDSIPPort, string.Empty, 0, ushort.MaxValue));
                    this.Parameters.Insert(vds2465connexionPortIndex, m_Vds2465IPPort);
                }

                if (transmittorDevice.GetParameterVisibility(x => x.VDSGPRSPort) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.VDSGPRSPort;
                    description = LocalizationStrings.VDSGPRSPortDescription;
                    m_Vds2465GPRSPort = InstantiateParameter(title, description, () => new TextBoxIntegerValidatorViewModel(title, description, transmittorDevice.VDSGPRSPort, string.Empty, 0, ushort.MaxValue));
                    // Math.Min keeps the insert index inside the list. Example: with no connection
                    // port and no IP port in a list of 7 rows, the saved index is 7 and Count is
                    // still 7, so Math.Min(8, 7) places GPRS at 7, the end; an index of 8 would
                    // make Insert throw ArgumentOutOfRangeException.
                    this.Parameters.Insert(Math.Min(vds2465connexionPortIndex + 1, this.Parameters.Count), m_Vds2465GPRSPort);
                }

                // Read after the port inserts, so the index already counts them. When the
                // permanent connection row is absent, IndexOf gives -1 and the address addition
                // row is inserted at 0, the top of the list.
                int vds2465permanentConnexion = this.Parameters.IndexOf(m_Vds2465PermanentConnexion);

                if (transmittorDevice.GetParameterVisibility(x => x.VDSAddressAddition) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.VDSAddressAddition;
                    description = LocalizationStrings.VDSAddressAdditionDescription;
                    m_VDSAddressAddition = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, transmittorDevice.VDSAddressAddition));
                    // Example: a permanent connection row at index 4 puts the address addition row
                    // at 5, right below it.
                    this.Parameters.Insert(vds2465permanentConnexion + 1, m_VDSAddressAddition);
                }

                if (transmittorDevice.GetParameterVisibility(x => x.BackupCyclicCallPeriod) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.BackupCyclicCallPeriod;
                    description = LocalizationStrings.BackupCyclicCallPeriodDescription;
                    // The backup period reuses the main cyclic call's periodicity bounds from
                    // CallCyclePeriodicityMin and CallCyclePeriodicityMax rather than bounds of
                    // its own.
                    m_BackupCyclicCallPeriod = InstantiateParameter(title, description, () => new PeriodicityCyclicCallViewModel(title, description, transmittorDevice.BackupCyclicCallPeriod, transmittorDevice.BackupCyclicCallPeriodicity, LocalizationStrings.Period, LocalizationStrings.Periodicity, transmittorDevice.CallCyclePeriodicityMin(), transmittorDevice.CallCyclePeriodicityMax()));
                    this.Calls.Add(m_BackupCyclicCallPeriod);
                }

                if (transmittorDevice.GetParameterVisibility(x => x.BackupCyclicCallCondition) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.BackupCyclicCallCondition;
                    description = LocalizationStrings.BackupCyclicCallConditionDescription;
                    m_BackupCyclicCallCondition = InstantiateParameter(title, description, () => new BackupCyclicCallConditionViewModel(title, description, transmittorDevice.BackupCyclicCallCondition));
                    this.Calls.Add(m_BackupCyclicCallCondition);
                }

                // Still inside the 3003 test, so the 4003 stage only runs for a 4003 descriptor.
                InitializeExtendedPlugx4003(transmittorDevice);
            }        
        }

        /// <summary>
        /// Initializes the instance from sections descriptor inheritance.
        /// </summary>
        /// <param name="transmittorDevice">The transmittor device.</param>
        private void InitializeExtendedPlugx4003(ITransmittorDeviceBo transmittorDevice)
        {
            string title;
            string description;

            // Passes only for the 4003 descriptor itself, the last area of the chain.
            if (transmittorDevice != null && IsTransmittorPlugMemoryAreaDescriptorInherited(TRANSMITTOR_PLUG_MEMORY_AREA_4003_DESCRIPTOR, transmittorDevice.PlugUserParametersDescriptor))
            {
                if (transmittorDevice.GetParameterVisibility(x => x.DeviceNameVdsTransmission) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DeviceNameVdsTransmission;
                    description = LocalizationStrings.DeviceNameVdsTransmissionDescription;
                    m_DeviceNameVdsTransmission = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, transmittorDevice.DeviceNameVdsTransmission));
                    this.Parameters.Add(m_DeviceNameVdsTransmission);
                }

                // The initialization key is inserted at the encryption key number's current slot,
                // so it shows just before that field. If the 2003 section did not create that
                // field, the initialization key is added at the end of the list.
                int vds2465EncryptionKeyNumberIndex = this.Parameters.IndexOf(m_Vds2465EncryptionKeyNumber);
                if (vds2465EncryptionKeyNumberIndex < 0)
                {
                    vds2465EncryptionKeyNumberIndex = this.Parameters.Count;
                }

                if (transmittorDevice.GetParameterVisibility(x => x.VdsSecurIpInitializationKey) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.VdsSecurIpInitializationKey;
                    description = LocalizationStrings.VdsSecurIpInitializationKeyDescription;
                    m_VdsSecurIpInitializationKey = InstantiateParameter(title, description, () => new VdsSecurIpInitializationKeyViewModel(title, description, transmittorDevice.VdsSecurIpInitializationKey, transmittorDevice.VdsSecurIpInitializationKeyLength()));
                    this.Parameters.Insert(vds2465EncryptionKeyNumberIndex, m_VdsSecurIpInitializationKey);
                }

                // Secur IP rows are built only when the device does not prefer VDS 2465 addresses
                // and OnOffSystem, standing for every Secur IP address, is visible.
                if (transmittorDevice.GetParameterVisibility(x => x.GetVdsSecurIpAlarmAddress(PlugVdsSecurIpAlarmAddress.OnOffSystem)) != ParameterVisibility.NotVisible
                    && !transmittorDevice.GetDisplayVds2465AlarmAddressesInsteadOfSecurIp())
                {
                    byte minAlarm = transmittorDevice.VdsSecurIpAlarmAddressMin();
                    byte maxAlarm = transmittorDevice.VdsSecurIpAlarmAddressMax();
                    // Only the addresses kept by GetAvailableVdsSecurIpAlarmAddresses for the
                    // alarm system's zone count get rows, in that method's order.
                    foreach (PlugVdsSecurIpAlarmAddress alarmAddress in GetAvailableVdsSecurIpAlarmAddresses())
                    {
                        title = GetVdsSecurIpAlarmAddressesLocalizedKey(alarmAddress);
                        description = string.Empty;
                        AlarmSystemFunctionState activated;
                        byte actualValue;
                        // The device stores a disabled address as the marker returned by
                        // VdsSecurIpAlarmAddressDisabled. That marker is shown as Inactive with a
                        // value of 0, and any other stored byte as Active with that byte, so the
                        // marker itself never appears as a number in the row.
                        byte currentAlarmAddress = (byte)transmittorDevice.GetVdsSecurIpAlarmAddress(alarmAddress);
                        if (currentAlarmAddress == transmittorDevice.VdsSecurIpAlarmAddressDisabled())
                        {
                            actualValue = 0;
                            activated = AlarmSystemFunctionState.Inactive;
                        }
                        else
                        {
                            actualValue = currentAlarmAddress;
                            activated = AlarmSystemFunctionState.Active;
                        }
                        // Each row is keyed by its address in the map for retitling and apply, and
                        // listed for display in the filtered order.
                        BaseConfigurationParameterViewModel parameterViewModel = InstantiateParameter(title, description, () => new VdsSecurIpAlarmAddressViewModel(title, description, activated, actualValue, minAlarm, maxAlarm));
                        this.m_VdsSecurIpAlarmAddresses.Add(alarmAddress, parameterViewModel);
                        this.VdsSecurIpAlarmParameters.Add(parameterViewModel);
                    }
                }
            }
        }

        /// <summary>
        /// Initialize VDS2465 encryption key values (as hex string).
        /// </summary>
        /// <param name="values">Keys in byte[] format.</param>
        /// <returns>All keys values as hex string.</returns>
        protected IList<TextBoxHexadecimalValidatorViewModel> InitializeVds2465EncryptionKeyValues(byte[] values)
        {
            // Builds one hex text box per key byte, in byte order, each bounded to 0 through 255.
            // A null key yields an empty list, so the segmented row has no boxes.
            IList<TextBoxHexadecimalValidatorViewModel> result = new List<TextBoxHexadecimalValidatorViewModel>();
            if (values != null)
            {
                foreach (byte keyValue in values)
                {
                    // "X2" writes two upper-case hex digits: 10 becomes "0A" and 255 becomes "FF".
                    // Every box shares the encryption key's title and description.
                    TextBoxHexadecimalValidatorViewModel vm = new TextBoxHexadecimalValidatorViewModel(LocalizationStrings.Vds2465EncryptionKey, LocalizationStrings.Vds2465EncryptionKeyDescription, keyValue.ToString("X2"), byte.MinValue, byte.MaxValue);
                    result.Add(vm);
                }
            }
            return result;
        }

        /// <summary>
        /// Convert a list of text box validator viewmodel to a byte array representing VDS2465 encryption key.
        /// </summary>
        /// <param name="values">List of textbox validator viewmodel.</param>
        /// <param name="keyLength">Length of key.</param>
        /// <returns>Byte array representing key.</returns>
        protected byte[] ConvertVds2465EncryptionKeyValues(IList<TextBoxValidatorViewModel> values, byte keyLength)
        {
            // Reverse of InitializeVds2465EncryptionKeyValues. The result length is the smaller of
            // the box count and keyLength: 16 boxes with a key length of 8 give 8 bytes from the
            // first 8 boxes, while 4 boxes give a 4-byte array. Each element must be a
            // TextBoxHexadecimalValidatorViewModel, since the foreach casts to that type.
            byte i = 0;
            byte[] keys = new byte[Math.Min(values.Count, keyLength)];
            foreach (TextBoxHexadecimalValidatorViewModel value in values)
            {
                if (i >= keys.Length)
                {
                    break;
                }
                // Parses the box text as hex, so "0A" becomes 10 and "ff" becomes 255; text that
                // is not a hex byte makes byte.Parse throw.
                keys[i] = byte.Parse(value.Value, System.Globalization.NumberStyles.HexNumber);
                ++i;
            }
            return keys;
        }

        /// <summary>
        /// Creates a NumericUpDownViewModel with given parameters.
        /// </summary>
        /// <param name="title">Title of view model.</param>
        /// <param name="description">Description of view model.</param>
        /// <param name="value">Actual value.</param>
        /// <param name="min">Min value.</param>
        /// <param name="max">Max value.</param>
        /// <returns>A new NumericUpDownViewModel with given parameters.</returns>
        private NumericUpDownViewModel CreateNumericUpDownViewModel(string title, string description, byte value, int min, int max)
        {
            // Used for the VDS 2465 alarm address rows; unlike the sector delay row, no unit label
            // is passed.
            return new NumericUpDownViewModel(title, description, value, 1, min, max, 0);
        }

        /// <summary>
        /// Get the localized title key for VDS2465 alarm address.
        /// </summary>
        /// <param name="alarmAddress">Address to get localized title for.</param>
        /// <returns>Localized title.</returns>
        private string GetVds2465AlarmAddressesLocalizedKey(PlugVds2465AlarmAddress alarmAddress)
        {
            // Returns the localized title itself, which is both shown at build time and reapplied
            // on a culture change. An enum value without a case falls back to the Fire title.
            switch (alarmAddress)
            {
                case PlugVds2465AlarmAddress.Fire:
                    return LocalizationStrings.Vds2465AlarmAddressFire;
                case PlugVds2465AlarmAddress.Intrusion:
                    return LocalizationStrings.Vds2465AlarmAddressIntrusion;
                case PlugVds2465AlarmAddress.Technical:
                    return LocalizationStrings.Vds2465AlarmAddressTechnical;
                case PlugVds2465AlarmAddress.DefaultsAnomaly:
                    return LocalizationStrings.Vds2465AlarmAddressDefaultsAnomaly;
                case PlugVds2465AlarmAddress.Prealarm:
                    return LocalizationStrings.Vds2465AlarmAddressPrealarm;
                case PlugVds2465AlarmAddress.PanicAlarm:
                    return LocalizationStrings.Vds2465AlarmAddressPanicAlarm;
                case PlugVds2465AlarmAddress.OnOff:
                    return LocalizationStrings.Vds2465AlarmAddressOnOff;
                case PlugVds2465AlarmAddress.SelfProtection:
                    return LocalizationStrings.Vds2465AlarmAddressSelfProtection;
                default:
                    return LocalizationStrings.Vds2465AlarmAddressFire;
            }
        }

        /// <summary>
        /// Get the localized title key for VDS Secur IP alarm address.
        /// </summary>
        /// <param name="alarmAddress">Address to get localized title for.</param>
        /// <returns>Localized title.</returns>
        private string GetVdsSecurIpAlarmAddressesLocalizedKey(PlugVdsSecurIpAlarmAddress alarmAddress)
        {
            // Each title gets a fixed number prefix from 1 to 36, tied to the address, not to its
            // position in the shown list. With 3 working zones the labels numbered 7 to 11, on/off
            // groups 4 to 8, do not appear, and the numbers are not renumbered to close the gap.
            // An address without a case falls back to the OnOffSystem title.
            switch (alarmAddress)
            {
                case PlugVdsSecurIpAlarmAddress.OnOffSystem:
                    return "1- " + LocalizationStrings.VdsSecurIpOnOffSystem;
                case PlugVdsSecurIpAlarmAddress.ArmedPartial1:
                    return "2- " + LocalizationStrings.VdsSecurIpArmedPartial1;
                case PlugVdsSecurIpAlarmAddress.ArmedPartial2:
                    return "3- " + LocalizationStrings.VdsSecurIpArmedPartial2;
                case PlugVdsSecurIpAlarmAddress.OnOffGroup1:
                    return "4- " + LocalizationStrings.VdsSecurIpOnOffGroup1;
                case PlugVdsSecurIpAlarmAddress.OnOffGroup2:
                    return "5- " + LocalizationStrings.VdsSecurIpOnOffGroup2;
                case PlugVdsSecurIpAlarmAddress.OnOffGroup3:
                    return "6- " + LocalizationStrings.VdsSecurIpOnOffGroup3;
                case PlugVdsSecurIpAlarmAddress.OnOffGroup4:
                    return "7- " + LocalizationStrings.VdsSecurIpOnOffGroup4;
                case PlugVdsSecurIpAlarmAddress.OnOffGroup5:
                    return "8- " + LocalizationStrings.VdsSecurIpOnOffGroup5;
                case PlugVdsSecurIpAlarmAddress.OnOffGroup6:
                    return "9- " + LocalizationStrings.VdsSecurIpOnOffGroup6;
                case PlugVdsSecurIpAlarmAddress.OnOffGroup7:
                    return "10- " + LocalizationStrings.VdsSecurIpOnOffGroup7;
                case PlugVdsSecurIpAlarmAddress.OnOffGroup8:
                    return "11- " + LocalizationStrings.VdsSecurIpOnOffGroup8;
                case PlugVdsSecurIpAlarmAddress.Dissuasion:
                    return "12- " + LocalizationStrings.VdsSecurIpDissuasion;
                case PlugVdsSecurIpAlarmAddress.Prealarm:
                    return "13- " + LocalizationStrings.VdsSecurIpPrealarm;
                case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup1:
                    return "14- " + LocalizationStrings.VdsSecurIpIntrusionSimpleOrConfirmedGroup1;
                case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup2:
                    return "15- " + LocalizationStrings.VdsSecurIpIntrusionSimpleOrConfirmedGroup2;
                case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup3:
                    return "16- " + LocalizationStrings.VdsSecurIpIntrusionSimpleOrConfirmedGroup3;
                case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup4:
                    return "17- " + LocalizationStrings.VdsSecurIpIntrusionSimpleOrConfirmedGroup4;
                case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup5:
                    return "18- " + LocalizationStrings.VdsSecurIpIntrusionSimpleOrConfirmedGroup5;
                case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup6:
                    return "19- " + LocalizationStrings.VdsSecurIpIntrusionSimpleOrConfirmedGroup6;
                case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup7:
                    return "20- " + LocalizationStrings.VdsSecurIpIntrusionSimpleOrConfirmedGroup7;
                case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup8:
                    return "21- " + LocalizationStrings.VdsSecurIpIntrusionSimpleOrConfirmedGroup8;
                case PlugVdsSecurIpAlarmAddress.Alarm:
                    return "22- " + LocalizationStrings.VdsSecurIpAlarm;
                case PlugVdsSecurIpAlarmAddress.AlarmSilent:
                    return "23- " + LocalizationStrings.VdsSecurIpAlarmSilent;
                case PlugVdsSecurIpAlarmAddress.OffConstraint:
                    return "24- " + LocalizationStrings.VdsSecurIpOffConstraint;
                case PlugVdsSecurIpAlarmAddress.MedicalEmergency:
                    return "25- " + LocalizationStrings.VdsSecurIpMedicalEmergency;
                case PlugVdsSecurIpAlarmAddress.FireAlarm:
                    return "26- " + LocalizationStrings.VdsSecurIpFireAlarm;
                case PlugVdsSecurIpAlarmAddress.TechnicalAlarm:
                    return "27- " + LocalizationStrings.VdsSecurIpTechnicalAlarm;
                case PlugVdsSecurIpAlarmAddress.SelfProtectionRTC:
                    return "28- " + LocalizationStrings.VdsSecurIpSelfProtectionRTC;
                case PlugVdsSecurIpAlarmAddress.SelfProtectionGSM:
                    return "29- " + LocalizationStrings.VdsSecurIpSelfProtectionGSM;
                case PlugVdsSecurIpAlarmAddress.SelfProtectionADSL:
                    return "30- " + LocalizationStrings.VdsSecurIpSelfProtectionADSL;
                case PlugVdsSecurIpAlarmAddress.SelfProtectionMechanical:
                    return "31- " + LocalizationStrings.VdsSecurIpSelfProtectionMechanical;
                case PlugVdsSecurIpAlarmAddress.SelfProtectionRadio:
                    return "32- " + LocalizationStrings.VdsSecurIpSelfProtectionRadio;
                case PlugVdsSecurIpAlarmAddress.SelfProtectionAntimask:
                    return "33- " + LocalizationStrings.VdsSecurIpSelfProtectionAntimask;
                case PlugVdsSecurIpAlarmAddress.PowerCut:
                    return "34- " + LocalizationStrings.VdsSecurIpPowerCut;
                case PlugVdsSecurIpAlarmAddress.AnomalyBattery:
                    return "35- " + LocalizationStrings.VdsSecurIpAnomalyBattery;
                case PlugVdsSecurIpAlarmAddress.AnomalyRadio:
                    return "36- " + LocalizationStrings.VdsSecurIpAnomalyRadio;
                default:
                    return "1- " + LocalizationStrings.VdsSecurIpOnOffSystem;
            }
        }

        /// <summary>
        /// Get all available VDS Secur IP alarm address for the current context.
        /// </summary>
        /// <returns>All available VDS Secur IP alarm address.</returns>
        private PlugVdsSecurIpAlarmAddress[] GetAvailableVdsSecurIpAlarmAddresses()
        {
            // Filters the Secur IP addresses by the alarm system's working zone count. The 20
            // addresses of the first case block are kept whatever the count. A group N address,
            // on/off or intrusion, is kept only when WorkingZonesNumber is at least N. Example:
            // with 3 working zones, OnOffGroup1 to 3 and IntrusionSimpleOrConfirmedGroup1 to 3 are
            // kept and groups 4 to 8 of both kinds are dropped; with 0 zones every group address
            // is dropped.
            List<PlugVdsSecurIpAlarmAddress> result = new List<PlugVdsSecurIpAlarmAddress>();
            // Precondition: Initialize stored a non-null alarm system. Debug.Assert only checks
            // this in debug builds.
            Debug.Assert(m_AlarmSystem != null, "m_AlarmSystem");
            int workingZonesNumber = m_AlarmSystem.WorkingZonesNumber;
            PlugVdsSecurIpAlarmAddress[] alarmAddressesEnumValues = (PlugVdsSecurIpAlarmAddress[])Enum.GetValues(typeof(PlugVdsSecurIpAlarmAddress));
            bool valid = false;
            byte currentWorkingZoneCount = 0;
            foreach(PlugVdsSecurIpAlarmAddress address in alarmAddressesEnumValues)
            {
                switch(address)
                {
                    case PlugVdsSecurIpAlarmAddress.OnOffSystem:
                    case PlugVdsSecurIpAlarmAddress.ArmedPartial1:
                    case PlugVdsSecurIpAlarmAddress.ArmedPartial2:
                    case PlugVdsSecurIpAlarmAddress.Dissuasion:
                    case PlugVdsSecurIpAlarmAddress.Prealarm:
                    case PlugVdsSecurIpAlarmAddress.Alarm:
                    case PlugVdsSecurIpAlarmAddress.AlarmSilent:
                    case PlugVdsSecurIpAlarmAddress.OffConstraint:
                    case PlugVdsSecurIpAlarmAddress.MedicalEmergency:
                    case PlugVdsSecurIpAlarmAddress.FireAlarm:
                    case PlugVdsSecurIpAlarmAddress.TechnicalAlarm:
                    case PlugVdsSecurIpAlarmAddress.SelfProtectionRTC:
                    case PlugVdsSecurIpAlarmAddress.SelfProtectionGSM:
                    case PlugVdsSecurIpAlarmAddress.SelfProtectionADSL:
                    case PlugVdsSecurIpAlarmAddress.SelfProtectionMechanical:
                    case PlugVdsSecurIpAlarmAddress.SelfProtectionRadio:
                    case PlugVdsSecurIpAlarmAddress.SelfProtectionAntimask:
                    case PlugVdsSecurIpAlarmAddress.PowerCut:
                    case PlugVdsSecurIpAlarmAddress.AnomalyBattery:
                    case PlugVdsSecurIpAlarmAddress.AnomalyRadio:
                        valid = false;
                        currentWorkingZoneCount = 0;
                        break;
                    case PlugVdsSecurIpAlarmAddress.OnOffGroup1:
                    case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup1:
                        valid = true;
                        currentWorkingZoneCount = 1;
                        break;
                    case PlugVdsSecurIpAlarmAddress.OnOffGroup2:
                    case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup2:
                        valid = true;
                        currentWorkingZoneCount = 2;
                        break;
                    case PlugVdsSecurIpAlarmAddress.OnOffGroup3:
                    case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup3:
                        valid = true;
                        currentWorkingZoneCount = 3;
                        break;
                    case PlugVdsSecurIpAlarmAddress.OnOffGroup4:
                    case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup4:
                        valid = true;
                        currentWorkingZoneCount = 4;
                        break;
                    case PlugVdsSecurIpAlarmAddress.OnOffGroup5:
                    case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup5:
                        valid = true;
                        currentWorkingZoneCount = 5;
                        break;
                    case PlugVdsSecurIpAlarmAddress.OnOffGroup6:
                    case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup6:
                        valid = true;
                        currentWorkingZoneCount = 6;
                        break;
                    case PlugVdsSecurIpAlarmAddress.OnOffGroup7:
                    case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup7:
                        valid = true;
                        currentWorkingZoneCount = 7;
                        break;
                    case PlugVdsSecurIpAlarmAddress.OnOffGroup8:
                    case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup8:
                        valid = true;
                        currentWorkingZoneCount = 8;
                        break;
                }
                // Reads as: keep when not a group address, or when the group number fits the zone
                // count. Example: IntrusionSimpleOrConfirmedGroup5 with 4 working zones gives
                // valid true and 4 >= 5 false, so that address is dropped.
                if (!valid || (valid && workingZonesNumber >= currentWorkingZoneCount))
                {
                    result.Add(address);
                }
            }
            // The result follows Enum.GetValues order, ascending by underlying value, which
            // becomes the row order of VdsSecurIpAlarmParameters.
            return result.ToArray();
        }

        /// <summary>
        /// Builds the operation mode row with only the modes that may be chosen. Data is always
        /// offered. Voice is offered when the alarm system has learned another generic transmittor,
        /// or when the device is already in Voice mode, so a stored Voice value stays in the
        /// choices.
        /// </summary>
        private void CreateOperationMode()
        {
            if (this.m_AlarmSystem != null && this.m_Transmittor != null)
            {
                string title = LocalizationStrings.OperationMode;
                string description = LocalizationStrings.OperationModeDescription;
                List<PlugOperationMode> availableOperationModes = new List<PlugOperationMode>();
                availableOperationModes.Add(PlugOperationMode.Data);
                if (IsAnyOtherGenericTransmittorDevice(this.m_Transmittor.AddressInova) || this.m_Transmittor.OperationMode == PlugOperationMode.Voice)
                {
                    availableOperationModes.Add(PlugOperationMode.Voice);
                }
                m_OperationMode = InstantiateParameter(title, description, () => new OperationModeViewModel(title, description, this.m_Transmittor.OperationMode, availableOperationModes));

                this.Parameters.Add(m_OperationMode);
            }
        }

        /// <summary>
        /// Counts the alarm system's learned generic transmittors whose InovaId does not end with
        /// the given id minus its first character, and reports whether any exist. Example: for
        /// "A1234" the suffix is "1234"; a learned "B1234" is taken as this device and not counted,
        /// while "B5678" counts and makes the result true. Returns false when either stored object
        /// is null.
        /// </summary>
        private bool IsAnyOtherGenericTransmittorDevice(string currentDeviceInovaId)
        {
            int result = 0;
            if (this.m_AlarmSystem != null && this.m_Transmittor != null)
            {
                IList<AlarmSystemLearnedDeviceBo> genericTransmittorDevices = m_AlarmSystem.GenericTransmittorDevices;
                result += genericTransmittorDevices.Count((alarmSystemLearnedDeviceBo) => !alarmSystemLearnedDeviceBo.InovaId.EndsWith(currentDeviceInovaId.Substring(1, currentDeviceInovaId.Length - 1)));
            }
            return result > 0;
        }

        /// <summary>
        /// Rows are editable only when the inherited CheckIfIsConnectedMode returns true and the
        /// transmittor exists and reports Loaded; otherwise every row of all four lists is
        /// disabled. Initialize calls this once, after all rows exist.
        /// </summary>
        private void SetConnectionMode()
        {
            bool isConnectionMode = CheckIfIsConnectedMode() && this.m_Transmittor != null && this.m_Transmittor.Loaded;

            // Force all item to "read only" mode if alarmSystem is not in connection mode.
            Parameters.ToList().ForEach((x) => { x.IsEnabled = isConnectionMode; });
            Vds2465AlarmParameters.ToList().ForEach((x) => { x.IsEnabled = isConnectionMode; });
            VdsSecurIpAlarmParameters.ToList().ForEach((x) => { x.IsEnabled = isConnectionMode; });
            Calls.ToList().ForEach((x) => { x.IsEnabled = isConnectionMode; });
        }

        /// <summary>
        /// Value changed handler.
        /// </summary>
        /// <param name="source">Source.</param>
        /// <param name="lastValue">Last value.</param>
        /// <param name="newValue">New value.</param>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            // Forwards any row change as a single signal: the source is this view model and both
            // values are null, so listeners learn that something changed but not which row or what
            // value.
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// Re-reads every localized title, description and sub-label after a culture change. Every
        /// field is passed whether or not its row was built, so UpdateDefaultsLabels receives null
        /// for rows never created.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            UpdateDefaultsLabels(m_TensionAnomaliesTransmission, LocalizationStrings.TensionAnomaliesTransmission, LocalizationStrings.TensionAnomaliesTransmissionDescription);
            UpdateDefaultsLabels(m_PrincipalIpMedia, LocalizationStrings.PrincipalIpMedia, LocalizationStrings.PrincipalIpMediaDescription);
            UpdateDefaultsLabels(m_PrincipalVocalMedia, LocalizationStrings.PrincipalVocalMedia, LocalizationStrings.PrincipalVocalMediaDescription);
            UpdateDefaultsLabels(m_StartStopTransmission, LocalizationStrings.StartStopTransmission, LocalizationStrings.StartStopTransmissionDescription);
            UpdateDefaultsLabels(m_OperationMode, LocalizationStrings.OperationMode, LocalizationStrings.OperationModeDescription);
            UpdateDefaultsLabels(m_MediaSupervisionGSM, LocalizationStrings.MediaSupervisionGSM, LocalizationStrings.MediaSupervisionGSMDescription);
            UpdateDefaultsLabels(m_MediaSupervisionADSL, LocalizationStrings.MediaSupervisionADSL, LocalizationStrings.MediaSupervisionADSLDescription);
            UpdateDefaultsLabels(m_MediaSupervisionRTC, LocalizationStrings.MediaSupervisionRTC, LocalizationStrings.MediaSupervisionRTCDescription);
            // Null or an OutOfBoundsErrorViewModel (value out of bounds) gets no label. The extra
            // argument refreshes the unit label.
            UpdateNumericUpDownLabels(m_SectorTransmissionDelay as NumericUpDownViewModel, LocalizationStrings.SectorTransmissionDelay, LocalizationStrings.SectorTransmissionDelayDescription, LocalizationStrings.Minutes);
            UpdateDefaultsLabels(m_TimezoneInformation, LocalizationStrings.TimezoneInformation, string.Empty);
            UpdateDefaultsLabels(m_Vds2465ConnexionPort, LocalizationStrings.Vds2465ConnexionPort, LocalizationStrings.Vds2465ConnexionPortDescription);
            UpdateDefaultsLabels(m_Vds2465EncryptionKeyNumber, LocalizationStrings.Vds2465EncryptionKeyNumber, LocalizationStrings.Vds2465EncryptionKeyNumberDescription);
            UpdateDefaultsLabels(m_Vds2465EncryptionKey, LocalizationStrings.Vds2465EncryptionKey, LocalizationStrings.Vds2465EncryptionKeyDescription);
            UpdateDefaultsLabels(m_Vds2465PermanentConnexion, LocalizationStrings.Vds2465PermanentConnexion, LocalizationStrings.Vds2465PermanentConnexionDescription);
            UpdateDefaultsLabels(m_IntrusionTransmissionDelay, LocalizationStrings.IntrusionTransmissionDelay, LocalizationStrings.IntrusionTransmissionDelayDescription);
            UpdateDefaultsLabels(m_CyclicCall, LocalizationStrings.CyclicCall, LocalizationStrings.CyclicCallDescription);
            UpdateDefaultsLabels(m_HourFirstCyclicCall, LocalizationStrings.HourFirstCyclicCall, LocalizationStrings.HourFirstCyclicCallDescription);
            UpdateDefaultsLabels(m_PeriodicityCyclicCall, LocalizationStrings.CyclicCallPeriodicity, LocalizationStrings.CyclicCallPeriodicityDescription);
            // The type test skips the sub-labels when the field is null or holds another row type,
            // such as an out-of-bounds error row.
            if (m_PeriodicityCyclicCall is PeriodicityCyclicCallViewModel)
            {
                ((PeriodicityCyclicCallViewModel)m_PeriodicityCyclicCall).PeriodicityLabel = LocalizationStrings.Period;
                ((PeriodicityCyclicCallViewModel)m_PeriodicityCyclicCall).PeriodicityValueLabel = LocalizationStrings.Periodicity;
            }

            // Alarm address titles come from the same switch methods used at build time, so the
            // Secur IP number prefixes stay the same after the culture change.
            if (m_Vds2465AlarmAddresses != null)
            {
                foreach (KeyValuePair<PlugVds2465AlarmAddress, BaseConfigurationParameterViewModel> parameter in m_Vds2465AlarmAddresses)
                {
                    string title = GetVds2465AlarmAddressesLocalizedKey(parameter.Key);
                    parameter.Value.Title = title;
                }
            }

            if (m_VdsSecurIpAlarmAddresses != null)
            {
                foreach (KeyValuePair<PlugVdsSecurIpAlarmAddress, BaseConfigurationParameterViewModel> parameter in m_VdsSecurIpAlarmAddresses)
                {
                    string title = GetVdsSecurIpAlarmAddressesLocalizedKey(parameter.Key);
                    parameter.Value.Title = title;
                }
            }

            UpdateDefaultsLabels(m_Vds2465IPPort, LocalizationStrings.VDSIPPort, LocalizationStrings.VDSIPPortDescription);
            UpdateDefaultsLabels(m_Vds2465GPRSPort, LocalizationStrings.VDSGPRSPort, LocalizationStrings.VDSGPRSPortDescription);
            UpdateDefaultsLabels(m_VDSAddressAddition, LocalizationStrings.VDSAddressAddition, LocalizationStrings.VDSAddressAdditionDescription);
            UpdateDefaultsLabels(m_BackupCyclicCallCondition, LocalizationStrings.BackupCyclicCallCondition, LocalizationStrings.BackupCyclicCallConditionDescription);
            UpdateDefaultsLabels(m_BackupCyclicCallPeriod, LocalizationStrings.BackupCyclicCallPeriod, LocalizationStrings.BackupCyclicCallPeriodDescription);
            UpdateDefaultsLabels(m_VdsSecurIpInitializationKey, LocalizationStrings.VdsSecurIpInitializationKey, LocalizationStrings.VdsSecurIpInitializationKeyDescription);
            UpdateDefaultsLabels(m_DeviceNameVdsTransmission, LocalizationStrings.DeviceNameVdsTransmission, LocalizationStrings.DeviceNameVdsTransmissionDescription);
            // The backup period row gets the same period and periodicity sub-labels as the main
            // periodicity row.
            if (m_BackupCyclicCallPeriod != null)
            {
                ((PeriodicityCyclicCallViewModel)m_BackupCyclicCallPeriod).PeriodicityLabel = LocalizationStrings.Period;
                ((PeriodicityCyclicCallViewModel)m_BackupCyclicCallPeriod).PeriodicityValueLabel = LocalizationStrings.Periodicity;
            }
        }

        /// <summary>
        /// Edits the memory into object view model for the inherited parts.
        /// </summary>
        protected override void OnApplyEvent()
        {
            // EndEdit runs first on every row of all four lists, so the values read below are the
            // committed ones. Then each basic row is written into the transmittor, skipping a
            // field that is null because its row was never built, or whose row reports
            // IsOutOfBoundsError. Every field was created only while m_Transmittor was non-null,
            // which is why m_Transmittor is used here without a test of its own.
            Parameters.ToList().ForEach((x) => { x.EndEdit(); });
            Vds2465AlarmParameters.ToList().ForEach((x) => { x.EndEdit(); });
            VdsSecurIpAlarmParameters.ToList().ForEach((x) => { x.EndEdit(); });
            Calls.ToList().ForEach((x) => { x.EndEdit(); });

            // Each cast must match the type that the row's factory built in Initialize; changing a
            // factory means changing the matching cast here.
            if (m_TensionAnomaliesTransmission != null && !m_TensionAnomaliesTransmission.IsOutOfBoundsError)
            {
                this.m_Transmittor.TensionAnomaliesTransmission = ((FunctionStateViewModel)m_TensionAnomaliesTransmission).SelectedItem;
            }

            if (m_PrincipalIpMedia != null && !m_PrincipalIpMedia.IsOutOfBoundsError)
            {
                this.m_Transmittor.IPMediaType = ((IpMediaTypeViewModel)this.m_PrincipalIpMedia).SelectedItem;
            }

            if (m_PrincipalVocalMedia != null && !m_PrincipalVocalMedia.IsOutOfBoundsError)
            {
                this.m_Transmittor.VocalMediaType = ((VocalMediaTypeViewModel)this.m_PrincipalVocalMedia).SelectedItem;
            }

            if (m_StartStopTransmission != null && !m_StartStopTransmission.IsOutOfBoundsError)
            {
                this.m_Transmittor.OnOffTransmission = ((FunctionStateViewModel)m_StartStopTransmission).SelectedItem;
            }

            if (m_OperationMode != null && !m_OperationMode.IsOutOfBoundsError)
            {
                this.m_Transmittor.OperationMode = ((OperationModeViewModel)m_OperationMode).SelectedItem;
            }

            if (m_MediaSupervisionGSM != null && !m_MediaSupervisionGSM.IsOutOfBoundsError)
            {
                this.m_Transmittor.MediaSupervisionGSM = ((FunctionStateViewModel)m_MediaSupervisionGSM).SelectedItem;
            }

            if (m_MediaSupervisionADSL != null && !m_MediaSupervisionADSL.IsOutOfBoundsError)
            {
                this.m_Transmittor.MediaSupervisionADSL = ((FunctionStateViewModel)m_MediaSupervisionADSL).SelectedItem;
            }

            if (m_MediaSupervisionRTC != null && !m_MediaSupervisionRTC.IsOutOfBoundsError)
            {
                this.m_Transmittor.MediaSupervisionRTC = ((FunctionStateViewModel)m_MediaSupervisionRTC).SelectedItem;
            }

            if (m_CyclicCall != null && !m_CyclicCall.IsOutOfBoundsError)
            {
                this.m_Transmittor.CallCycle = ((FunctionStateViewModel)m_CyclicCall).SelectedItem;
            }

            // The single hour row feeds two device fields, hour and minute.
            if (m_HourFirstCyclicCall != null && !m_HourFirstCyclicCall.IsOutOfBoundsError)
            {
                this.m_Transmittor.FirstCallCycleHour = ((HourCyclicCallViewModel)m_HourFirstCyclicCall).Hour;
                this.m_Transmittor.FirstCallCycleMinute = ((HourCyclicCallViewModel)m_HourFirstCyclicCall).Minute;
            }

            if (m_PeriodicityCyclicCall != null && !m_PeriodicityCyclicCall.IsOutOfBoundsError)
            {
                // The period comes from the nested Period selector's SelectedItem, the periodicity
                // number directly from the row.
                this.m_Transmittor.CallCyclePeriode = ((PeriodicityCyclicCallViewModel)m_PeriodicityCyclicCall).Period.SelectedItem;
                this.m_Transmittor.CallCyclePeriodicity = ((PeriodicityCyclicCallViewModel)m_PeriodicityCyclicCall).Periodicity;
            }

            // Extended fields are written after the basic ones, through a chain that mirrors the
            // build chain.
            OnApplyEventExtendedPlugx1003(this.m_Transmittor);
        }

        /// <summary>
        /// Edits the memory into object view model for the own part.
        /// </summary>
        private void OnApplyEventExtendedPlugx1003(ITransmittorDeviceBo transmittorDevice)
        {
            // Each apply stage repeats its build stage's descriptor test and then calls the next
            // stage, so fields are written only for areas the device carries, in the same 1003 to
            // 4003 order.
            if (transmittorDevice != null && IsTransmittorPlugMemoryAreaDescriptorInherited(TRANSMITTOR_PLUG_MEMORY_AREA_1003_DESCRIPTOR, transmittorDevice.PlugUserParametersDescriptor))
            {
                if (m_SectorTransmissionDelay != null && !m_SectorTransmissionDelay.IsOutOfBoundsError)
                {
                    // The numeric value is cast to byte; the row's bounds were taken from
                    // SectorTransmissionDelayMin and SectorTransmissionDelayMax.
                    transmittorDevice.SectorTransmissionDelay = (byte)((NumericUpDownViewModel)m_SectorTransmissionDelay).Value;
                }

                OnApplyEventExtendedPlugx2003(transmittorDevice);
            }
        }

        /// <summary>
        /// Edits the memory into object view model for the own part.
        /// </summary>
        private void OnApplyEventExtendedPlugx2003(ITransmittorDeviceBo transmittorDevice)
        {
            if (transmittorDevice != null && IsTransmittorPlugMemoryAreaDescriptorInherited(TRANSMITTOR_PLUG_MEMORY_AREA_2003_DESCRIPTOR, transmittorDevice.PlugUserParametersDescriptor))
            {
                if (m_TimezoneInformation != null && !m_TimezoneInformation.IsOutOfBoundsError)
                {
                    transmittorDevice.TimezoneInformation = ((PlugTimezoneInformationViewModel)m_TimezoneInformation).SelectedItem;
                }

                if (m_Vds2465ConnexionPort != null && !m_Vds2465ConnexionPort.IsOutOfBoundsError)
                {
                    // ushort.Parse throws on text that is not an integer from 0 to 65535; the same
                    // parse is used for the key number and the 3003 ports.
                    transmittorDevice.Vds2465ConnexionPort = ushort.Parse(((TextBoxIntegerValidatorViewModel)m_Vds2465ConnexionPort).Value);
                }

                if (m_Vds2465EncryptionKeyNumber != null && !m_Vds2465EncryptionKeyNumber.IsOutOfBoundsError)
                {
                    transmittorDevice.Vds2465EncryptionKeyNumber = ushort.Parse(((TextBoxIntegerValidatorViewModel)m_Vds2465EncryptionKeyNumber).Value);
                }

                if (m_Vds2465EncryptionKey != null && !m_Vds2465EncryptionKey.IsOutOfBoundsError)
                {
                    // The key length from the device caps how many hex boxes are converted, as
                    // traced in ConvertVds2465EncryptionKeyValues.
                    transmittorDevice.Vds2465EncryptionKey = ConvertVds2465EncryptionKeyValues(((TextBoxSegmentedViewModel)m_Vds2465EncryptionKey).Values, transmittorDevice.Vds2465EncryptionKeyLength());
                }

                if (m_Vds2465PermanentConnexion != null && !m_Vds2465PermanentConnexion.IsOutOfBoundsError)
                {
                    transmittorDevice.Vds2465PermanentConnexion = ((FunctionStateViewModel)m_Vds2465PermanentConnexion).SelectedItem;
                }

                // Every VDS 2465 row that is not out of bounds is written; the map is empty when
                // the 2003 stage built no address rows, and then nothing is written.
                if (m_Vds2465AlarmAddresses != null)
                {
                    foreach (KeyValuePair<PlugVds2465AlarmAddress, BaseConfigurationParameterViewModel> parameter in m_Vds2465AlarmAddresses)
                    {
                        PlugVds2465AlarmAddress key = parameter.Key;
                        BaseConfigurationParameterViewModel value = parameter.Value;
                        if (!value.IsOutOfBoundsError)
                        {
                            // Stored back as a string formatted with the invariant culture, the
                            // reverse of the byte.Parse used at build time: 17 is written as "17".
                            transmittorDevice.SetVds2465AlarmAddress(key, ((NumericUpDownViewModel)value).Value.ToString(CultureInfo.InvariantCulture));
                        }
                    }
                }

                if (m_IntrusionTransmissionDelay != null && !m_IntrusionTransmissionDelay.IsOutOfBoundsError)
                {
                    transmittorDevice.IntrusionTransmissionDelay = ((FunctionStateViewModel)m_IntrusionTransmissionDelay).SelectedItem;
                }

                OnApplyEventExtendedPlugx3003(transmittorDevice);
            }
        }

        /// <summary>
        /// Edits the memory into object view model for the own part.
        /// </summary>
        private void OnApplyEventExtendedPlugx3003(ITransmittorDeviceBo transmittorDevice)
        {
            if (transmittorDevice != null && IsTransmittorPlugMemoryAreaDescriptorInherited(TRANSMITTOR_PLUG_MEMORY_AREA_3003_DESCRIPTOR, transmittorDevice.PlugUserParametersDescriptor))
            {
                // The port rows are parsed the same way as the connection port in the 2003 stage.
                if (m_Vds2465IPPort!= null && !m_Vds2465IPPort.IsOutOfBoundsError)
                {
                    transmittorDevice.VDSIPPort = ushort.Parse(((TextBoxIntegerValidatorViewModel)m_Vds2465IPPort).Value);
                }

                if (m_Vds2465GPRSPort != null && !m_Vds2465GPRSPort.IsOutOfBoundsError)
                {
                    transmittorDevice.VDSGPRSPort = ushort.Parse(((TextBoxIntegerValidatorViewModel)m_Vds2465GPRSPort).Value);
                }

                if (m_VDSAddressAddition != null && !m_VDSAddressAddition.IsOutOfBoundsError)
                {
                    transmittorDevice.VDSAddressAddition = ((FunctionStateViewModel)m_VDSAddressAddition).SelectedItem;
                }

                if (m_BackupCyclicCallCondition != null && !m_BackupCyclicCallCondition.IsOutOfBoundsError)
                {
                    transmittorDevice.BackupCyclicCallCondition = ((BackupCyclicCallConditionViewModel)m_BackupCyclicCallCondition).SelectedItem;
                }

                if (m_BackupCyclicCallPeriod != null && !m_BackupCyclicCallPeriod.IsOutOfBoundsError)
                {
                    // Same split as the main periodicity row: period from the nested selector,
                    // periodicity number from the row itself.
                    transmittorDevice.BackupCyclicCallPeriod = ((PeriodicityCyclicCallViewModel)m_BackupCyclicCallPeriod).Period.SelectedItem;
                    transmittorDevice.BackupCyclicCallPeriodicity = ((PeriodicityCyclicCallViewModel)m_BackupCyclicCallPeriod).Periodicity;
                }

                OnApplyEventExtendedPlugx4003(transmittorDevice);
            }
        }

        /// <summary>
        /// Edits the memory into object view model for the own part.
        /// </summary>
        private void OnApplyEventExtendedPlugx4003(ITransmittorDeviceBo transmittorDevice)
        {
            // Runs only for the 4003 descriptor.
            if (transmittorDevice != null && IsTransmittorPlugMemoryAreaDescriptorInherited(TRANSMITTOR_PLUG_MEMORY_AREA_4003_DESCRIPTOR, transmittorDevice.PlugUserParametersDescriptor))
            {
                if (m_DeviceNameVdsTransmission != null && !m_DeviceNameVdsTransmission.IsOutOfBoundsError)
                {
                    transmittorDevice.DeviceNameVdsTransmission = ((FunctionStateViewModel)m_DeviceNameVdsTransmission).SelectedItem;
                }

                if (m_VdsSecurIpInitializationKey != null && !m_VdsSecurIpInitializationKey.IsOutOfBoundsError)
                {
                    VdsSecurIpInitializationKeyViewModel vdsKeyInitiazationVm = (VdsSecurIpInitializationKeyViewModel)m_VdsSecurIpInitializationKey;

                    // When the row is checked, it is unchecked and the key values from
                    // GetVdsKeyValues are written to the device. When it is not checked, both the
                    // row and the device key are reset, so an apply without a checked box always
                    // resets the device's initialization key.
                    if (vdsKeyInitiazationVm.IsChecked)
                    {
                        vdsKeyInitiazationVm.UncheckWithoutEvent();
                        transmittorDevice.VdsSecurIpInitializationKey = vdsKeyInitiazationVm.GetVdsKeyValues();
                    }
                    else
                    {
                        vdsKeyInitiazationVm.ResetVdsSecurIpInitializationKeyWithoutEvent();
                        transmittorDevice.ResetVdsSecurIpInitializationKey();
                    }
                }

                if (m_VdsSecurIpAlarmAddresses != null && m_VdsSecurIpAlarmAddresses.Count != 0)
                {
                    // Only when the SecurIp rows were built; otherwise the device keeps its values.
                    // This goes over every enum member, not only the displayed ones. Addresses
                    // filtered out by the zone count are written as disabled, so a reduced zone
                    // count clears the groups that are no longer available.
                    foreach (PlugVdsSecurIpAlarmAddress parameter in (PlugVdsSecurIpAlarmAddress[])Enum.GetValues(typeof(PlugVdsSecurIpAlarmAddress)))
                    {
                        if (m_VdsSecurIpAlarmAddresses.ContainsKey(parameter))
                        {
                            BaseConfigurationParameterViewModel value = m_VdsSecurIpAlarmAddresses[parameter];
                            // An out-of-bounds row leaves the device value untouched, unlike an
                            // address missing from the map, which is written as disabled below.
                            if (!value.IsOutOfBoundsError)
                            {
                                AlarmSystemFunctionState isActivated = ((VdsSecurIpAlarmAddressViewModel)value).ActivationValue.SelectedItem;
                                int address = (int)((VdsSecurIpAlarmAddressViewModel)value).NumericValue.Value;
                                // Inactive maps to the device's disabled marker whatever number
                                // the row shows; Active writes the row's number. Example: Active
                                // with 12 writes 12, Inactive with 12 writes the marker, which the
                                // next Initialize shows as Inactive with 0.
                                int newAddress = isActivated == AlarmSystemFunctionState.Inactive ? transmittorDevice.VdsSecurIpAlarmAddressDisabled() : address;
                                transmittorDevice.SetVdsSecurIpAlarmAddress(parameter, newAddress);
                            }
                        }
                        else
                        {
                            transmittorDevice.SetVdsSecurIpAlarmAddress(parameter, (int)transmittorDevice.VdsSecurIpAlarmAddressDisabled());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Indicates if a given descriptor is the same or is inherited from the current one.
        /// </summary>
        /// <param name="requiredDescriptor">Required descriptor.</param>
        /// <param name="currentDescriptor">Current descriptor.</param>
        /// <returns>True if descriptor is inherited.</returns>
        private bool IsTransmittorPlugMemoryAreaDescriptorInherited(int requiredDescriptor, int currentDescriptor)
        {
            bool result = false;

            // A required area is satisfied by itself or by any later area in the chain 1003, 2003,
            // 3003, 4003. Examples: required 2003 with current 4003 gives true; required 4003 with
            // current 3003 gives false. A current descriptor outside the four gives false for
            // every required area, as does any required value other than the four constants.
            switch (requiredDescriptor)
            {
                case TRANSMITTOR_PLUG_MEMORY_AREA_1003_DESCRIPTOR:
                    result = requiredDescriptor == currentDescriptor
                        || currentDescriptor == TRANSMITTOR_PLUG_MEMORY_AREA_2003_DESCRIPTOR
                        || currentDescriptor == TRANSMITTOR_PLUG_MEMORY_AREA_3003_DESCRIPTOR
                        || currentDescriptor == TRANSMITTOR_PLUG_MEMORY_AREA_4003_DESCRIPTOR;
                    break;
                case TRANSMITTOR_PLUG_MEMORY_AREA_2003_DESCRIPTOR:
                    result = requiredDescriptor == currentDescriptor
                        || currentDescriptor == TRANSMITTOR_PLUG_MEMORY_AREA_3003_DESCRIPTOR
                        || currentDescriptor == TRANSMITTOR_PLUG_MEMORY_AREA_4003_DESCRIPTOR;
                    break;
                case TRANSMITTOR_PLUG_MEMORY_AREA_3003_DESCRIPTOR:
                    result = requiredDescriptor == currentDescriptor
                        || currentDescriptor == TRANSMITTOR_PLUG_MEMORY_AREA_4003_DESCRIPTOR;
                    break;
                case TRANSMITTOR_PLUG_MEMORY_AREA_4003_DESCRIPTOR:
                    result = requiredDescriptor == currentDescriptor;
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }
        
        protected override void OnCancelEvent()
        {
            // Pairs with BeginEdit in Initialize; unlike OnApplyEvent, nothing is written to the
            // transmittor.
            Parameters.ToList().ForEach((x) => { x.CancelEdit(); });
            Vds2465AlarmParameters.ToList().ForEach((x) => { x.CancelEdit(); });
            VdsSecurIpAlarmParameters.ToList().ForEach((x) => { x.CancelEdit(); });
            Calls.ToList().ForEach((x) => { x.CancelEdit(); });
        }

        /// <summary>
        /// Tests if all parameters are valid.
        /// </summary>
        public override void Validate()
        {
            // The result is stored in the inherited m_ValidationSucceed. The && operator
            // short-circuits, so once one list fails, the later lists are not tested.
            this.m_ValidationSucceed = this.TestIsValid(this.Parameters)
                && this.TestIsValid(this.Vds2465AlarmParameters)
                && this.TestIsValid(this.VdsSecurIpAlarmParameters)
                && this.TestIsValid(this.Calls);
        }

        public override void Cleanup()
        {
            // Base cleanup runs first, then each row is unsubscribed and cleaned. A new
            // ValueChangedDelegate over the same method and target compares equal to the one added
            // in Initialize, so the -= removes that subscription.
            base.Cleanup();

            Parameters.ToList().ForEach((x) => { x.ValueChanged -= new ValueChangedDelegate(OnValueChanged); x.Cleanup(); });
            Vds2465AlarmParameters.ToList().ForEach((x) => { x.ValueChanged -= new ValueChangedDelegate(OnValueChanged); x.Cleanup(); });
            VdsSecurIpAlarmParameters.ToList().ForEach((x) => { x.ValueChanged -= new ValueChangedDelegate(OnValueChanged); x.Cleanup(); });
            Calls.ToList().ForEach((x) => { x.ValueChanged -= new ValueChangedDelegate(OnValueChanged); x.Cleanup(); });
        }

        /// <summary>
        /// Sets the transmittor plug as printable.
        /// </summary>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // Only the first call acts, since IsPrinting is set at the end and blocks any later
            // call. Each non-null row of the four lists is disabled and passed the same print
            // parameters.
            if (!this.IsPrinting)
            {
                // Disable and show each subview model
                if (Parameters != null)
                {
                    Parameters.ToList().ForEach((x) =>
                    {
                        if (x != null)
                        {
                            x.IsEnabled = false;
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });
                }
                if (Vds2465AlarmParameters != null)
                {
                    Vds2465AlarmParameters.ToList().ForEach((x) =>
                    {
                        if (x != null)
                        {
                            x.IsEnabled = false;
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });
                }
                if (VdsSecurIpAlarmParameters != null)
                {
                    VdsSecurIpAlarmParameters.ToList().ForEach((x) =>
                    {
                        if (x != null)
                        {
                            x.IsEnabled = false;
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });
                }
                if (Calls != null)
                {
                    Calls.ToList().ForEach((x) =>
                    {
                        if (x != null)
                        {
                            x.IsEnabled = false;
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });
                }
                // Set status
                this.IsPrinting = true;
            }
        }

        #endregion
    }
}
