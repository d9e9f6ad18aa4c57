/*
 * Presents a transmitter's call-cycle and correspondent settings for editing and writes them back
 * to the device. Initialize reads the device once. It builds six alarm-type rows that each hold
 * one option value per call cycle, puts the correspondents of each visible cycle into CallCycle1–3
 * and a keyed dictionary, and may add a system correspondent. It then derives enabled state from
 * connection, load and alarm-routing state, opens an edit on every child and forwards child
 * changes through ValueChanged. OnApplyEvent commits the edits and rebuilds cycles and
 * correspondents on the device, OnCancelEvent rolls them back, and Cleanup detaches the handlers.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.ViewModels
{
    #region Using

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
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;

    #endregion

    public class TransmittorCorrespondentsViewModel : CommonDeviceViewModel
    {
        #region Members

        /// <summary>
        /// Device the screen reads from in Initialize and writes to in OnApplyEvent; it stays null
        /// if Initialize received null, and OnApplyEvent then has nothing to write to.
        /// </summary>
        private ITransmittorDeviceBo m_TransmittorDevice;

        /// <summary>
        /// Correspondent rows keyed by their number. It holds only the rows Initialize created, so
        /// a hidden cycle or a hidden correspondent leaves its key absent, which is why lookups use
        /// TryGetValue. Apply, cancel, culture change, cleanup and printing all walk this
        /// dictionary rather than CallCycle1–3.
        /// </summary>
        private IDictionary<NumberCorrespondent, BaseConfigurationParameterViewModel> m_Correspondents;

        /// <summary>
        /// System correspondent row. It stays null unless the device is GSM-connected and the
        /// system correspondent is visible, so OnApplyEvent checks it for null before writing.
        /// </summary>
        private BaseConfigurationParameterViewModel m_CorrespondentSystem;

        /// <summary>
        /// The six alarm-type rows. Each carries the option value for cycles 1, 2 and 3, and the
        /// CreateCorrespondentCallCycle methods read their Cycle1–Cycle3 values back to rebuild the
        /// device's call cycles.
        /// </summary>
        private CorrespondentCallCycleViewModel m_Fire;

        private CorrespondentCallCycleViewModel m_Intrusion;

        private CorrespondentCallCycleViewModel m_Household;

        private CorrespondentCallCycleViewModel m_PreAlarmStrong;

        private CorrespondentCallCycleViewModel m_PreAlarmWeak;

        private CorrespondentCallCycleViewModel m_DefaultsAnomaly;

        /// <summary>
        /// Copied from the device's GSM connection flag in Initialize; it gates creation of the
        /// system correspondent.
        /// </summary>
        private bool m_IsGsmGprs;

        private bool m_IsAlarmRouting;

        private bool m_IsEnabled;

        /// <summary>
        /// The four visibility flags start true and Initialize overwrites them from the device's
        /// parameter visibility; SetAsPrintableViewModel may later clear the three call-cycle
        /// flags.
        /// </summary>
        private bool m_CorrespondentCallCycle1IsVisible = true;

        private bool m_CorrespondentCallCycle2IsVisible = true;

        private bool m_CorrespondentCallCycle3IsVisible = true;

        private bool m_CorrespondentSystemIsVisible = true;

        #endregion

        #region Properties

        /// <summary>
        /// Raised once for each child edit, with this view model as source and null old and new
        /// values, so listeners learn only that something changed, not what.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        /// <summary>
        /// Holds the six alarm-type rows in display order: Fire, Intrusion, Household,
        /// DefaultsAnomaly, PreAlarmWeak, PreAlarmStrong.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Cycles { get; private set; }
        /// <summary>
        /// Correspondents 1–3 go in CallCycle1, 4–5 in CallCycle2 and 6–8 in CallCycle3;
        /// SystemCycle holds at most the one system correspondent.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> CallCycle1 { get; private set; }
        public IList<BaseConfigurationParameterViewModel> CallCycle2 { get; private set; }
        public IList<BaseConfigurationParameterViewModel> CallCycle3 { get; private set; }
        public IList<BaseConfigurationParameterViewModel> SystemCycle { get; private set; }

        /// <summary>
        /// Each setter below compares first and raises PropertyChanged only on a real change, so
        /// assigning the same value again, as Initialize and printing may do, notifies nobody.
        /// </summary>
        public bool CorrespondentCallCycle1IsVisible
        {
            get
            {
                return m_CorrespondentCallCycle1IsVisible;
            }
            set
            {
                if (m_CorrespondentCallCycle1IsVisible != value)
                {
                    m_CorrespondentCallCycle1IsVisible = value;
                    RaisePropertyChanged(() => CorrespondentCallCycle1IsVisible);
                }
            }
        }
        public bool CorrespondentCallCycle2IsVisible
        {
            get
            {
                return m_CorrespondentCallCycle2IsVisible;
            }
            set
            {
                if (m_CorrespondentCallCycle2IsVisible != value)
                {
                    m_CorrespondentCallCycle2IsVisible = value;
                    RaisePropertyChanged(() => CorrespondentCallCycle2IsVisible);
                }
            }
        }
        public bool CorrespondentCallCycle3IsVisible
        {
            get
            {
                return m_CorrespondentCallCycle3IsVisible;
            }
            set
            {
                if (m_CorrespondentCallCycle3IsVisible != value)
                {
                    m_CorrespondentCallCycle3IsVisible = value;
                    RaisePropertyChanged(() => CorrespondentCallCycle3IsVisible);
                }
            }
        }
        public bool CorrespondentSystemIsVisible
        {
            get
            {
                return m_CorrespondentSystemIsVisible;
            }
            set
            {
                if (m_CorrespondentSystemIsVisible != value)
                {
                    m_CorrespondentSystemIsVisible = value;
                    RaisePropertyChanged(() => CorrespondentSystemIsVisible);
                }
            }
        }
        /// <summary>
        /// Read back inside Initialize right after it is set, to decide whether the system
        /// correspondent row is built.
        /// </summary>
        public bool IsGsmGprs
        {
            get
            {
                return m_IsGsmGprs;
            }
            set
            {
                if (m_IsGsmGprs != value)
                {
                    m_IsGsmGprs = value;
                    RaisePropertyChanged(() => IsGsmGprs);
                }
            }
        }
        /// <summary>
        /// Mirrors whether the device's alarm routing is Active; SetConnectionMode sets it and
        /// SetAsPrintableViewModel uses it to hide the call cycles.
        /// </summary>
        public bool IsAlarmRouting
        {
            get
            {
                return m_IsAlarmRouting;
            }
            set
            {
                if (value != m_IsAlarmRouting)
                {
                    m_IsAlarmRouting = value;
                    RaisePropertyChanged(() => IsAlarmRouting);
                }
            }
        }
        /// <summary>
        /// True when the device is in connected mode and loaded; unlike the rows' IsEnabled, it
        /// does not look at alarm routing.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return m_IsEnabled;
            }
            set
            {
                if (value != m_IsEnabled)
                {
                    m_IsEnabled = value;
                    RaisePropertyChanged(() => IsEnabled);
                }
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Creates the collections empty so bindings have targets before Initialize runs;
        /// ObservableCollection lets the view see the rows Initialize adds later.
        /// </summary>
        public TransmittorCorrespondentsViewModel()
        {
            this.Cycles = new ObservableCollection<BaseConfigurationParameterViewModel>();
            this.CallCycle1 = new ObservableCollection<BaseConfigurationParameterViewModel>();
            this.CallCycle2 = new ObservableCollection<BaseConfigurationParameterViewModel>();
            this.CallCycle3 = new ObservableCollection<BaseConfigurationParameterViewModel>();
            this.SystemCycle = new ObservableCollection<BaseConfigurationParameterViewModel>();
            m_Correspondents = new Dictionary<NumberCorrespondent, BaseConfigurationParameterViewModel>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the device once and builds every row; a null device leaves all collections empty
        /// and all row fields null. The dictionary is filled with Add and is never cleared here, so
        /// the method is meant to run once per instance: a second call would throw on the
        /// correspondent keys already present.
        /// </summary>
        public void Initialize(ITransmittorDeviceBo transmittorDevice)
        {
            m_TransmittorDevice = transmittorDevice;

            if (m_TransmittorDevice != null)
            {
                String title;
                String description;

                // Set before the system correspondent block further down, which tests it.
                IsGsmGprs = m_TransmittorDevice.IsPlugGSMConnected;

                // A cycle counts as visible unless the device reports NotVisible, so any other
                // visibility value shows it.
                CorrespondentCallCycle1IsVisible = this.m_TransmittorDevice.GetParameterVisibility(x => x.CorrespondentCallCycle1) != ParameterVisibility.NotVisible;
                CorrespondentCallCycle2IsVisible = this.m_TransmittorDevice.GetParameterVisibility(x => x.CorrespondentCallCycle2) != ParameterVisibility.NotVisible;
                CorrespondentCallCycle3IsVisible = this.m_TransmittorDevice.GetParameterVisibility(x => x.CorrespondentCallCycle3) != ParameterVisibility.NotVisible;
                CorrespondentSystemIsVisible = this.m_TransmittorDevice.GetParameterVisibility(x => x.CorrespondentSystem) != ParameterVisibility.NotVisible;

                // Every row is built the same way: for one option, the values are read from call
                // cycles 1, 2 and 3, so a row shows one option across the three cycles. For
                // example, the Fire row receives cycle 1's Fire value, then cycle 2's, then cycle
                // 3's. All three cycles are read even when a cycle is hidden.
                PlugCorrespondentCallCycleOption callCycleOptionType;
                callCycleOptionType = PlugCorrespondentCallCycleOption.Fire;
                this.m_Fire = new CorrespondentCallCycleViewModel(LocalizationStrings.Fire,
                                                                  LocalizationStrings.FireDescription,
                                                                  m_TransmittorDevice.CorrespondentCallCycle1.GetOptionValue(callCycleOptionType),
                                                                  m_TransmittorDevice.CorrespondentCallCycle2.GetOptionValue(callCycleOptionType),
                                                                  m_TransmittorDevice.CorrespondentCallCycle3.GetOptionValue(callCycleOptionType));
                callCycleOptionType = PlugCorrespondentCallCycleOption.Intrusion;
                this.m_Intrusion = new CorrespondentCallCycleViewModel(LocalizationStrings.Intrusion,
                                                                       LocalizationStrings.IntrusionDescription,
                                                                       m_TransmittorDevice.CorrespondentCallCycle1.GetOptionValue(callCycleOptionType),
                                                                       m_TransmittorDevice.CorrespondentCallCycle2.GetOptionValue(callCycleOptionType),
                                                                       m_TransmittorDevice.CorrespondentCallCycle3.GetOptionValue(callCycleOptionType));
                callCycleOptionType = PlugCorrespondentCallCycleOption.Household;
                this.m_Household = new CorrespondentCallCycleViewModel(LocalizationStrings.Household,
                                                                       LocalizationStrings.HouseholdDescription,
                                                                       m_TransmittorDevice.CorrespondentCallCycle1.GetOptionValue(callCycleOptionType),
                                                                       m_TransmittorDevice.CorrespondentCallCycle2.GetOptionValue(callCycleOptionType),
                                                                       m_TransmittorDevice.CorrespondentCallCycle3.GetOptionValue(callCycleOptionType));
                callCycleOptionType = PlugCorrespondentCallCycleOption.DefaultsAnomaly;
                this.m_DefaultsAnomaly = new CorrespondentCallCycleViewModel(LocalizationStrings.DefaultsAnomaly,
                                                                             LocalizationStrings.DefaultsAnomalyDescription,
                                                                             m_TransmittorDevice.CorrespondentCallCycle1.GetOptionValue(callCycleOptionType),
                                                                             m_TransmittorDevice.CorrespondentCallCycle2.GetOptionValue(callCycleOptionType),
                                                                             m_TransmittorDevice.CorrespondentCallCycle3.GetOptionValue(callCycleOptionType));
                callCycleOptionType = PlugCorrespondentCallCycleOption.PreAlarmWeak;
                this.m_PreAlarmWeak = new CorrespondentCallCycleViewModel(LocalizationStrings.PrealarmWeak,
                                                                          LocalizationStrings.PrealarmWeakDescription,
                                                                          m_TransmittorDevice.CorrespondentCallCycle1.GetOptionValue(callCycleOptionType),
                                                                          m_TransmittorDevice.CorrespondentCallCycle2.GetOptionValue(callCycleOptionType),
                                                                          m_TransmittorDevice.CorrespondentCallCycle3.GetOptionValue(callCycleOptionType));
                callCycleOptionType = PlugCorrespondentCallCycleOption.PreAlarmStrong;
                this.m_PreAlarmStrong = new CorrespondentCallCycleViewModel(LocalizationStrings.PrealarmStrong,
                                                                            LocalizationStrings.PrealarmStrongDescription,
                                                                            m_TransmittorDevice.CorrespondentCallCycle1.GetOptionValue(callCycleOptionType),
                                                                            m_TransmittorDevice.CorrespondentCallCycle2.GetOptionValue(callCycleOptionType),
                                                                            m_TransmittorDevice.CorrespondentCallCycle3.GetOptionValue(callCycleOptionType));
                // Added in display order. OnApplyEvent reaches the rows through their fields, so
                // reordering this list does not change what is written.
                this.Cycles.Add(m_Fire);
                this.Cycles.Add(m_Intrusion);
                this.Cycles.Add(m_Household);
                this.Cycles.Add(m_DefaultsAnomaly);
                this.Cycles.Add(m_PreAlarmWeak);
                this.Cycles.Add(m_PreAlarmStrong);
                // A correspondent row is created only when both its call cycle and the
                // correspondent itself are visible. For example, with cycle 1 visible but
                // Correspondent2 NotVisible, CallCycle1 gets only correspondents 1 and 3, and the
                // dictionary has no Correspondent2 key.
                if (CorrespondentCallCycle1IsVisible)
                {
                    if (m_TransmittorDevice.GetParameterVisibility(x => x.Correspondent1) != ParameterVisibility.NotVisible)
                    {
                        title = LocalizationStrings.Correspondent1;
                        description = LocalizationStrings.Correspondent1Description;
                        // InstantiateParameter receives the factory lambda. The object it returns
                        // goes into both the dictionary and the cycle list, so an edit through
                        // either is the same edit.
                        BaseConfigurationParameterViewModel correspondent1 = InstantiateParameter(title, description,
                                                () => CreateCorrespondentViewModel(m_TransmittorDevice.Correspondent1, title, description));
                        m_Correspondents.Add(NumberCorrespondent.Correspondent1, correspondent1);
                        CallCycle1.Add(correspondent1);
                    }

                    if (m_TransmittorDevice.GetParameterVisibility(x => x.Correspondent2) != ParameterVisibility.NotVisible)
                    {
                        title = LocalizationStrings.Correspondent2;
                        description = LocalizationStrings.Correspondent2Description;
                        BaseConfigurationParameterViewModel correspondent2 = InstantiateParameter(title, description,
                                                () => CreateCorrespondentViewModel(m_TransmittorDevice.Correspondent2, title, description));
                        m_Correspondents.Add(NumberCorrespondent.Correspondent2, correspondent2);
                        CallCycle1.Add(correspondent2);
                    }

                    if (m_TransmittorDevice.GetParameterVisibility(x => x.Correspondent3) != ParameterVisibility.NotVisible)
                    {
                        title = LocalizationStrings.Correspondent3;
                        description = LocalizationStrings.Correspondent3Description;
                        BaseConfigurationParameterViewModel correspondent3 = InstantiateParameter(title, description,
                                                () => CreateCorrespondentViewModel(m_TransmittorDevice.Correspondent3, title, description));
                        m_Correspondents.Add(NumberCorrespondent.Correspondent3, correspondent3);
                        CallCycle1.Add(correspondent3);
                    }
                }

                // Cycle 2 has two correspondents (4 and 5), and cycle 3 below has three (6 to 8).
                if (CorrespondentCallCycle2IsVisible)
                {
                    if (m_TransmittorDevice.GetParameterVisibility(x => x.Correspondent4) != ParameterVisibility.NotVisible)
                    {
                        title = LocalizationStrings.Correspondent4;
                        description = LocalizationStrings.Correspondent4Description;
                        BaseConfigurationParameterViewModel correspondent4 = InstantiateParameter(title, description,
                                                () => CreateCorrespondentViewModel(m_TransmittorDevice.Correspondent4, title, description));
                        m_Correspondents.Add(NumberCorrespondent.Correspondent4, correspondent4);
                        CallCycle2.Add(correspondent4);
                    }

                    if (m_TransmittorDevice.GetParameterVisibility(x => x.Correspondent5) != ParameterVisibility.NotVisible)
                    {
                        title = LocalizationStrings.Correspondent5;
                        description = LocalizationStrings.Correspondent5Description;
                        BaseConfigurationParameterViewModel correspondent5 = InstantiateParameter(title, description,
                                                () => CreateCorrespondentViewModel(m_TransmittorDevice.Correspondent5, title, description));
                        m_Correspondents.Add(NumberCorrespondent.Correspondent5, correspondent5);
                        CallCycle2.Add(correspondent5);
                    }
                }

                if (CorrespondentCallCycle3IsVisible)
                {
                    if (m_TransmittorDevice.GetParameterVisibility(x => x.Correspondent6) != ParameterVisibility.NotVisible)
                    {
                        title = LocalizationStrings.Correspondent6;
                        description = LocalizationStrings.Correspondent6Description;
                        BaseConfigurationParameterViewModel correspondent6 = InstantiateParameter(title, description,
                                                () => CreateCorrespondentViewModel(m_TransmittorDevice.Correspondent6, title, description));
                        m_Correspondents.Add(NumberCorrespondent.Correspondent6, correspondent6);
                        CallCycle3.Add(correspondent6);
                    }

                    if (m_TransmittorDevice.GetParameterVisibility(x => x.Correspondent7) != ParameterVisibility.NotVisible)
                    {
                        title = LocalizationStrings.Correspondent7;
                        description = LocalizationStrings.Correspondent7Description;
                        BaseConfigurationParameterViewModel correspondent7 = InstantiateParameter(title, description,
                                                () => CreateCorrespondentViewModel(m_TransmittorDevice.Correspondent7, title, description));
                        m_Correspondents.Add(NumberCorrespondent.Correspondent7, correspondent7);
                        CallCycle3.Add(correspondent7);
                    }
                    if (m_TransmittorDevice.GetParameterVisibility(x => x.Correspondent8) != ParameterVisibility.NotVisible)
                    {
                        title = LocalizationStrings.Correspondent8;
                        description = LocalizationStrings.Correspondent8Description;
                        BaseConfigurationParameterViewModel correspondent8 = InstantiateParameter(title, description,
                                                () => CreateCorrespondentViewModel(m_TransmittorDevice.Correspondent8, title, description));
                        m_Correspondents.Add(NumberCorrespondent.Correspondent8, correspondent8);
                        CallCycle3.Add(correspondent8);
                    }
                }

                // The system correspondent needs both a GSM connection and visibility; otherwise
                // m_CorrespondentSystem stays null and SystemCycle stays empty.
                if (IsGsmGprs && CorrespondentSystemIsVisible)
                {
                    title = LocalizationStrings.SystemCorrespondent;
                    description = LocalizationStrings.SystemCorrespondentDescription;
                    m_CorrespondentSystem = InstantiateParameter(title, description,
                                            () =>
                                            {
                                                PlugCorrespondentSystem correspondentSystem = m_TransmittorDevice.CorrespondentSystem;
                                                // Its limits come from the device's default id
                                                // length and number length, and unlike the other
                                                // correspondents it is given no protocol or listen
                                                // setting.
                                                return new SystemCorrespondentViewModel(title,
                                                                                        description,
                                                                                        correspondentSystem.Id,
                                                                                        correspondentSystem.Number,
                                                                                        m_TransmittorDevice.CorrespondentsIdDefaultMaxLength(),
                                                                                        m_TransmittorDevice.CorrespondentsNumberMaxLength());
                                            });
                    this.SystemCycle.Add(m_CorrespondentSystem);
                }

                // Called only after every row exists, so the enabled state reaches all of them.
                SetConnectionMode();

                // BeginEdit takes a snapshot of each row, so OnCancelEvent can restore it and
                // OnApplyEvent can commit it. Handlers are attached only now, so values set while
                // the rows were built never reach ValueChanged.
                this.Cycles.ToList().ForEach(x =>
                {
                    x.BeginEdit();
                    x.ValueChanged += OnValueChanged;
                });

                // Correspondents are taken from the dictionary, which already holds every row in
                // CallCycle1–3.
                m_Correspondents.ToList().ForEach(x =>
                {
                    x.Value.BeginEdit();
                    x.Value.ValueChanged += OnValueChanged;
                });

                this.SystemCycle.ToList().ForEach(x =>
                {
                    x.BeginEdit();
                    x.ValueChanged += OnValueChanged;
                });
            }
        }

        /// <summary>
        /// Drops the child's source and values and raises ValueChanged with this instance; does
        /// nothing when no listener is attached.
        /// </summary>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// Works out two levels of enabling. The screen is enabled when the device is in connected
        /// mode and loaded, and the rows are enabled only if, in addition, alarm routing is not
        /// Active. For example, connected, loaded and routing Active gives IsEnabled true, every
        /// row disabled and IsAlarmRouting true; a device that is not loaded disables everything. A
        /// null device counts as neither loaded nor routing.
        /// </summary>
        private void SetConnectionMode()
        {
            bool isAlarmRouting = this.m_TransmittorDevice != null && this.m_TransmittorDevice.AlarmRouting == AlarmSystemFunctionState.Active;
            bool isDeviceLoaded = this.m_TransmittorDevice != null && this.m_TransmittorDevice.Loaded;
            bool newVisibility = CheckIfIsConnectedMode() && isDeviceLoaded;
            Boolean isViewModelEnabled = newVisibility && !isAlarmRouting;
            // Each of the three groups gets the same flag, including the system row when it
            // exists.
            this.Cycles.ToList().ForEach(x => x.IsEnabled = isViewModelEnabled);
            this.m_Correspondents.ToList().ForEach(x => x.Value.IsEnabled = isViewModelEnabled);
            this.SystemCycle.ToList().ForEach(x => x.IsEnabled = isViewModelEnabled);
            IsEnabled = newVisibility;
            IsAlarmRouting = isAlarmRouting;
        }

        /// <summary>
        ///     Метод вызывается при изменении культуры
        /// </summary>
        /// <param name="cultureInfo">Схема локализации</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // LocalizationStrings is read again here, so the labels take whatever culture is
            // current when this event runs.
            UpdateDefaultsLabels(m_Fire, LocalizationStrings.Fire, LocalizationStrings.FireDescription);
            UpdateDefaultsLabels(m_Intrusion, LocalizationStrings.Intrusion, LocalizationStrings.IntrusionDescription);
            UpdateDefaultsLabels(m_Household, LocalizationStrings.Household, LocalizationStrings.HouseholdDescription);
            UpdateDefaultsLabels(m_DefaultsAnomaly, LocalizationStrings.DefaultsAnomaly, LocalizationStrings.DefaultsAnomalyDescription);
            UpdateDefaultsLabels(m_PreAlarmWeak, LocalizationStrings.PrealarmWeak, LocalizationStrings.PrealarmWeakDescription);
            UpdateDefaultsLabels(m_PreAlarmStrong, LocalizationStrings.PrealarmStrong, LocalizationStrings.PrealarmStrongDescription);

            BaseConfigurationParameterViewModel correspondent;
            // Correspondents hidden at Initialize have no key, so TryGetValue skips them instead
            // of throwing.
            if (m_Correspondents.TryGetValue(NumberCorrespondent.Correspondent1, out correspondent))
            {
                UpdateDefaultsLabels(correspondent, LocalizationStrings.Correspondent1, LocalizationStrings.Correspondent1Description);
            }
            if (m_Correspondents.TryGetValue(NumberCorrespondent.Correspondent2, out correspondent))
            {
                UpdateDefaultsLabels(correspondent, LocalizationStrings.Correspondent2, LocalizationStrings.Correspondent2Description);
            }
            if (m_Correspondents.TryGetValue(NumberCorrespondent.Correspondent3, out correspondent))
            {
                UpdateDefaultsLabels(correspondent, LocalizationStrings.Correspondent3, LocalizationStrings.Correspondent3Description);
            }
            if (m_Correspondents.TryGetValue(NumberCorrespondent.Correspondent4, out correspondent))
            {
                UpdateDefaultsLabels(correspondent, LocalizationStrings.Correspondent4, LocalizationStrings.Correspondent4Description);
            }
            if (m_Correspondents.TryGetValue(NumberCorrespondent.Correspondent5, out correspondent))
            {
                UpdateDefaultsLabels(correspondent, LocalizationStrings.Correspondent5, LocalizationStrings.Correspondent5Description);
            }
            if (m_Correspondents.TryGetValue(NumberCorrespondent.Correspondent6, out correspondent))
            {
                UpdateDefaultsLabels(correspondent, LocalizationStrings.Correspondent6, LocalizationStrings.Correspondent6Description);
            }
            if (m_Correspondents.TryGetValue(NumberCorrespondent.Correspondent7, out correspondent))
            {
                UpdateDefaultsLabels(correspondent, LocalizationStrings.Correspondent7, LocalizationStrings.Correspondent7Description);
            }
            if (m_Correspondents.TryGetValue(NumberCorrespondent.Correspondent8, out correspondent))
            {
                UpdateDefaultsLabels(correspondent, LocalizationStrings.Correspondent8, LocalizationStrings.Correspondent8Description);
            }

            // The system row is passed even when it was never created, in which case it is null.
            UpdateDefaultsLabels(m_CorrespondentSystem, LocalizationStrings.SystemCorrespondent, LocalizationStrings.SystemCorrespondentDescription);
        }

        /// <summary>
        ///     Данный метод обязательно должен быть переопределен, т.к инициализируется процедура подтверждения изменения
        ///     параметра и деактивируется данный дружественный класс
        /// </summary>
        protected override void OnApplyEvent()
        {
            // EndEdit runs first, so the rows hold committed values before they are read back into
            // device objects.
            this.Cycles.ToList().ForEach(x => x.EndEdit());
            m_Correspondents.ToList().ForEach(x => x.Value.EndEdit());
            this.SystemCycle.ToList().ForEach(x => x.EndEdit());

            // Each call cycle is written only when its own parameter is not hidden.
            if (m_TransmittorDevice.GetParameterVisibility(x => x.CorrespondentCallCycle1) != ParameterVisibility.NotVisible)
            {
                // Visibility is asked of the device again instead of taken from
                // CorrespondentCallCycle1IsVisible, so clearing that flag for printing does not
                // stop the write.
                m_TransmittorDevice.CorrespondentCallCycle1 = CreateCorrespondentCallCycle1();
            }
            if (m_TransmittorDevice.GetParameterVisibility(x => x.CorrespondentCallCycle2) != ParameterVisibility.NotVisible)
            {
                m_TransmittorDevice.CorrespondentCallCycle2 = CreateCorrespondentCallCycle2();
            }
            if (m_TransmittorDevice.GetParameterVisibility(x => x.CorrespondentCallCycle3) != ParameterVisibility.NotVisible)
            {
                m_TransmittorDevice.CorrespondentCallCycle3 = CreateCorrespondentCallCycle3();
            }

            // Rows that report IsOutOfBoundsError leave their device correspondent unchanged. The
            // others are cast to CorrespondentViewModel, so every entry reaching the cast must be
            // of that type.
            foreach (KeyValuePair<NumberCorrespondent, BaseConfigurationParameterViewModel> pair in m_Correspondents)
            {
                if (!pair.Value.IsOutOfBoundsError)
                {
                    CorrespondentViewModel correspondent = (CorrespondentViewModel)pair.Value;
                    var newCorrespondent = new PlugCorrespondent(correspondent.Protocol.SelectedItem,
                                                                 correspondent.Id.Value,
                                                                 correspondent.Listen.SelectedItem,
                                                                 correspondent.Number.Value);
                    // SetCorrespondent takes the dictionary key, so each row is written back to
                    // the slot it was read from.
                    m_TransmittorDevice.SetCorrespondent(pair.Key, newCorrespondent);
                }
            }

            // Written only when the row exists and is in bounds, so without a GSM connection the
            // device's system correspondent is never touched.
            if (m_CorrespondentSystem != null && !m_CorrespondentSystem.IsOutOfBoundsError)
            {
                SystemCorrespondentViewModel correspondentSystem = (SystemCorrespondentViewModel)m_CorrespondentSystem;
                var newCorrespondent = new PlugCorrespondentSystem(correspondentSystem.Id.Value,
                                                                   correspondentSystem.Number.Value);
                m_TransmittorDevice.CorrespondentSystem = newCorrespondent;
            }
        }

        /// <summary>
        /// Builds a new cycle 1 from scratch. Each alarm-type option takes the Cycle1 value of its
        /// row, so the device's cycle is replaced as a whole rather than patched.
        /// </summary>
        private PlugCallCycle CreateCorrespondentCallCycle1()
        {
            PlugCallCycle plugCallCycle = new PlugCallCycle(0);
            // The ProtectionToPersons option is not edited on this screen, so it is copied from the
            // device's current cycle to keep it unchanged.
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.ProtectionToPersons, m_TransmittorDevice.CorrespondentCallCycle1.GetOptionValue(PlugCorrespondentCallCycleOption.ProtectionToPersons));
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.Fire, m_Fire.Cycle1);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.Intrusion, m_Intrusion.Cycle1);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.Household, m_Household.Cycle1);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.DefaultsAnomaly, m_DefaultsAnomaly.Cycle1);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.PreAlarmWeak, m_PreAlarmWeak.Cycle1);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.PreAlarmStrong, m_PreAlarmStrong.Cycle1);
            return plugCallCycle;
        }

        /// <summary>
        /// Same as cycle 1, but every alarm-type option takes its row's Cycle2 value.
        /// </summary>
        private PlugCallCycle CreateCorrespondentCallCycle2()
        {
            PlugCallCycle plugCallCycle = new PlugCallCycle(0);
            // The ProtectionToPersons option is copied from the device's second cycle, so only the
            // alarm-type options are replaced.
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.ProtectionToPersons, m_TransmittorDevice.CorrespondentCallCycle2.GetOptionValue(PlugCorrespondentCallCycleOption.ProtectionToPersons));
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.Fire, this.m_Fire.Cycle2);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.Intrusion, this.m_Intrusion.Cycle2);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.Household, this.m_Household.Cycle2);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.DefaultsAnomaly, this.m_DefaultsAnomaly.Cycle2);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.PreAlarmWeak, this.m_PreAlarmWeak.Cycle2);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.PreAlarmStrong, this.m_PreAlarmStrong.Cycle2);
            return plugCallCycle;
        }

        /// <summary>
        /// Same again, with every alarm-type option taking its row's Cycle3 value.
        /// </summary>
        private PlugCallCycle CreateCorrespondentCallCycle3()
        {
            PlugCallCycle plugCallCycle = new PlugCallCycle(0);
            // The ProtectionToPersons option is copied from the device's third cycle, so only the
            // alarm-type options are replaced.
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.ProtectionToPersons, m_TransmittorDevice.CorrespondentCallCycle3.GetOptionValue(PlugCorrespondentCallCycleOption.ProtectionToPersons));
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.Fire, this.m_Fire.Cycle3);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.Intrusion, this.m_Intrusion.Cycle3);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.Household, this.m_Household.Cycle3);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.DefaultsAnomaly, this.m_DefaultsAnomaly.Cycle3);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.PreAlarmWeak, this.m_PreAlarmWeak.Cycle3);
            plugCallCycle.SetOptionValue(PlugCorrespondentCallCycleOption.PreAlarmStrong, this.m_PreAlarmStrong.Cycle3);
            return plugCallCycle;
        }

        /// <summary>
        /// Passes the correspondent's protocol, id, listen setting and number, plus length limits
        /// from the device: a default id length, three further id lengths and a number length. The
        /// protocols on offer depend on which of the RTC, GSM and IP plugs the device reports as
        /// connected.
        /// </summary>
        private CorrespondentViewModel CreateCorrespondentViewModel(PlugCorrespondent correspondent, String title, String description)
        {
            return new CorrespondentViewModel(title,
                                              description,
                                              correspondent.CallProtocol,
                                              correspondent.Id,
                                              correspondent.Listener,
                                              correspondent.Number,
                                              m_TransmittorDevice.CorrespondentsIdDefaultMaxLength(),
                                              m_TransmittorDevice.CorrespondentsIdFSK2000CodeLength(),
                                              m_TransmittorDevice.CorrespondentsIdViewcomIPLength(),
                                              m_TransmittorDevice.CorrespondentsIdVdsSecureIpLength(),
                                              m_TransmittorDevice.CorrespondentsNumberMaxLength(),
                                              m_TransmittorDevice.PlugVariableCorrespondentCallProtocols(m_TransmittorDevice.IsPlugRTCConnected,
                                                                                                         m_TransmittorDevice.IsPlugGSMConnected,
                                                                                                         m_TransmittorDevice.IsPlugIPConnected));
        }

        /// <summary>
        ///     Данный метод обязательно должен быть переопределен, т.к инициализируется процедура отмены изменения
        ///     параметра и деактивируется данный дружественный класс
        /// </summary>
        protected override void OnCancelEvent()
        {
            // CancelEdit returns each row to its BeginEdit snapshot. The device is left as it was,
            // since nothing is written until OnApplyEvent.
            this.Cycles.ToList().ForEach(x => x.CancelEdit());
            m_Correspondents.ToList().ForEach(x => x.Value.CancelEdit());
            this.SystemCycle.ToList().ForEach(x => x.CancelEdit());
        }

        /// <summary>
        ///     Метод очищает память
        /// </summary>
        public override void Cleanup()
        {
            // Each row is detached from OnValueChanged before its own Cleanup, so a change raised
            // during its teardown is not forwarded.
            base.Cleanup();
            this.Cycles.ToList().ForEach(
                x =>
                {
                    x.ValueChanged -= OnValueChanged;
                    x.Cleanup();
                });
            m_Correspondents.ToList().ForEach(
                x =>
                {
                    x.Value.ValueChanged -= OnValueChanged;
                    x.Value.Cleanup();
                });
            this.SystemCycle.ToList().ForEach(
                x =>
                {
                    x.ValueChanged -= this.OnValueChanged;
                    x.Cleanup();
                });
            // The row fields are dropped, while the collections and the dictionary keep their
            // entries.
            m_CorrespondentSystem = null;
            m_Fire = null;
            m_Intrusion = null;
            m_Household = null;
            m_DefaultsAnomaly = null;
            m_PreAlarmWeak = null;
            m_PreAlarmStrong = null;
        }

        /// <summary>
        ///     Процедура ручной валидации
        /// </summary>
        public override void Validate()
        {
            // Groups are checked in the order CallCycle1, CallCycle2, CallCycle3, Cycles,
            // SystemCycle, and && stops at the first failure. For example, if CallCycle2 fails,
            // CallCycle3, Cycles and SystemCycle are not tested, and m_ValidationSucceed ends
            // false.
            this.m_ValidationSucceed = TestIsValid(CallCycle1);
            this.m_ValidationSucceed = this.m_ValidationSucceed && TestIsValid(CallCycle2);
            this.m_ValidationSucceed = this.m_ValidationSucceed && TestIsValid(CallCycle3);
            this.m_ValidationSucceed = this.m_ValidationSucceed && TestIsValid(Cycles);
            this.m_ValidationSucceed = this.m_ValidationSucceed && TestIsValid(SystemCycle);
        }

        /// <summary>
        /// Switches to a read-only form for printing, at most once per instance because of the
        /// IsPrinting guard. The call cycles are hidden when alarm routing is Active, while the
        /// system correspondent's visibility is left alone.
        /// </summary>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            if (!IsPrinting)
            {
                CorrespondentCallCycle1IsVisible = CorrespondentCallCycle1IsVisible && !IsAlarmRouting;
                CorrespondentCallCycle2IsVisible = CorrespondentCallCycle2IsVisible && !IsAlarmRouting;
                CorrespondentCallCycle3IsVisible = CorrespondentCallCycle3IsVisible && !IsAlarmRouting;

                // Each row is disabled and then passed the same parameters for its own printable
                // setup; null lists and null entries are skipped.
                if (Cycles != null)
                {
                    Cycles.ToList().ForEach(x =>
                                              {
                                                  if (x != null)
                                                  {
                                                      x.IsEnabled = false;
                                                      x.SetAsPrintableViewModel(parameters);
                                                  }
                                              });
                }
                if (m_Correspondents != null)
                {
                    m_Correspondents.ToList().ForEach(x =>
                                                        {
                                                            if (x.Value != null)
                                                            {
                                                                x.Value.IsEnabled = false;
                                                                x.Value.SetAsPrintableViewModel(parameters);
                                                            }
                                                        });
                }

                if (SystemCycle != null)
                {
                    SystemCycle.ToList().ForEach(x =>
                                                    {
                                                        if (x != null)
                                                        {
                                                            x.IsEnabled = false;
                                                            x.SetAsPrintableViewModel(parameters);
                                                        }
                                                    });
                }

                // Set last, so any later call returns without doing anything.
                IsPrinting = true;
            }
        }

        #endregion
    }
}
