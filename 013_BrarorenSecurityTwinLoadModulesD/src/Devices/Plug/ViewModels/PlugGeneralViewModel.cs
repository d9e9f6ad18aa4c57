/*
 * Turns a plug device's settings into editable row view models in four observable groups (general,
 * Vds2465 alarm addresses, VdsSecurIp alarm addresses, calls) and copies accepted edits back into
 * the same device object. Initialize must come first. It stores the device and alarm system and
 * builds a row for each setting whose visibility is not NotVisible. It then walks the x1003 to
 * x4003 steps through as-casts that stop at the first type the device lacks, enables the rows,
 * opens their edits and hooks their change callbacks. OnApplyEvent follows the same chain to write
 * rows back, while cancel, cleanup and culture changes reach rows through the m_ fields.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
    using Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
    using Business.Services.ServicesContract.Enumeration;
    using Business.Services.ServicesContract.Enumeration.Plug;
    using Core.ViewModels.Common;
    using Infrastructure.Delegates;
    using Common.ViewModels;
    using Localization;

    /// <summary>
    /// Overrides OnApplyEvent, OnCancelEvent, Validate, Cleanup, SetAsPrintableViewModel and
    /// OnCultureInfoChangedEvent from CommonDeviceViewModel. It relies on inherited helpers such as
    /// InstantiateParameter, TestIsValid, UpdateDefaultsLabels, CheckIfIsConnectedMode and the
    /// m_ValidationSucceed field.
    /// </summary>
    public class PlugGeneralViewModel : CommonDeviceViewModel
    {
        #region Members

        /// <summary>
        /// Device being edited, set by Initialize. It is cast to IPluggableDevice003Bo for the base
        /// settings and tried with as-casts against PlugDevice1003Bo to PlugDevice4003Bo for the
        /// extended ones. Reads and writes both go to this one object, so apply changes it in
        /// place.
        /// </summary>
        private IPlugDeviceBo m_PlugDevice;

        /// <summary>
        /// Backing fields for the four visibility properties. Initialize sets each one to whether
        /// its list received at least one row, so a group with no rows can be hidden.
        /// </summary>
        private bool m_GeneralIsVisible;
        private bool m_Vds2465AlarmParametersIsVisible;
        private bool m_VdsSecurIpAlarmParametersIsVisible;
        private bool m_CallsIsVisible;

        /// <summary>
        /// One field per row. OnApplyEvent uses it to cast the row back to its concrete type and
        /// copy its value, and OnCultureInfoChangedEvent uses it to relabel the row. A field stays
        /// null when its setting was not visible, and the apply step tests for that before writing.
        /// </summary>
        private BaseConfigurationParameterViewModel m_TensionAnomaliesTransmission;
        private BaseConfigurationParameterViewModel m_PrincipalIpMedia;
        private BaseConfigurationParameterViewModel m_PrincipalVocalMedia;
        private BaseConfigurationParameterViewModel m_StartStopTransmission;
        private BaseConfigurationParameterViewModel m_OperationMode;
        private BaseConfigurationParameterViewModel m_CyclicCall;
        private BaseConfigurationParameterViewModel m_HourFirstCyclicCall;
        private BaseConfigurationParameterViewModel m_PeriodicityCyclicCall;

        /// <summary>
        /// Alarm system that owns the plug. Its IsPlugGSMConnected, IsPlugIPConnected and
        /// IsPlugRTCConnected flags gate the media rows, WorkingZonesNumber limits the SecurIp
        /// group rows, and GenericTransmittorDevices decides whether Backup mode is offered.
        /// </summary>
        private IAlarmSystemDeviceBo m_AlarmSystem;
        private BaseConfigurationParameterViewModel m_MediaSupervisionGSM;
        private BaseConfigurationParameterViewModel m_MediaSupervisionADSL;
        private BaseConfigurationParameterViewModel m_MediaSupervisionRTC;
        private BaseConfigurationParameterViewModel m_SectorTransmissionDelay;
        private BaseConfigurationParameterViewModel m_TimezoneInformation;
        private BaseConfigurationParameterViewModel m_Vds2465IPPort;
        private BaseConfigurationParameterViewModel m_Vds2465GPRSPort;
        private BaseConfigurationParameterViewModel m_Vds2465ConnexionPort;
        /// <summary>
        /// The key-number row also serves as an anchor: the x4003 step inserts the SecurIp
        /// initialization key at its index.
        /// </summary>
        private BaseConfigurationParameterViewModel m_Vds2465EncryptionKeyNumber;
        private BaseConfigurationParameterViewModel m_Vds2465EncryptionKey;
        /// <summary>
        /// Hex boxes, one per key byte, built inside the encryption key row's factory and handed to
        /// TextBoxSegmentedViewModel. On apply the key is rebuilt from the segmented row's Values,
        /// not from this field.
        /// </summary>
        private IList<TextBoxHexadecimalValidatorViewModel> m_ConvertedEncryptionKeys;
        private BaseConfigurationParameterViewModel m_Vds2465PermanentConnexion;
        /// <summary>
        /// Maps each Vds2465 alarm address enum value to its row, so apply and relabeling know
        /// which address a row stands for. The same rows are also added to Vds2465AlarmParameters
        /// for display.
        /// </summary>
        private Dictionary<PlugVds2465AlarmAddress, BaseConfigurationParameterViewModel> m_Vds2465AlarmAddresses;
        private BaseConfigurationParameterViewModel m_VDSAddressAddition;
        private BaseConfigurationParameterViewModel m_IntrusionTransmissionDelay;
        private BaseConfigurationParameterViewModel m_BackupCyclicCallCondition;
        private BaseConfigurationParameterViewModel m_BackupCyclicCallPeriod;
        private BaseConfigurationParameterViewModel m_DeviceNameVdsTransmission;
        private BaseConfigurationParameterViewModel m_VdsSecurIpInitializationKey;
        /// <summary>
        /// Holds only the addresses that passed GetAvailableVdsSecurIpAlarmAddresses. When the
        /// group exists, apply writes every enum value missing from this map as disabled.
        /// </summary>
        private Dictionary<PlugVdsSecurIpAlarmAddress, BaseConfigurationParameterViewModel> m_VdsSecurIpAlarmAddresses;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a method to be called when the value has changed
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        /// <summary>
        /// Gets or sets a list of settings to display
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }

        /// <summary>
        /// Gets or sets the ViewModels of parameters about the Vds2465 processing (if Presenter is a 2x00)
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Vds2465AlarmParameters { get; private set; }

        /// <summary>
        /// Gets or sets the ViewModels of parameters about the VdsSecurIp processing (if Presenter is a 2x00)
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> VdsSecurIpAlarmParameters { get; private set; }

        /// <summary>
        /// Gets or sets the ViewModels of parameters about the calls processing
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Calls { get; private set; }

        /// <summary>
        /// Raises PropertyChanged only when the value actually differs, so assigning the same
        /// visibility again does not refresh bindings. The other three visibility properties follow
        /// the same pattern.
        /// </summary>
        public bool GeneralIsVisible
        {
            get { return m_GeneralIsVisible; }
            set
            {
                if (m_GeneralIsVisible != value)
                {
                    m_GeneralIsVisible = value;

                    RaisePropertyChanged(() => GeneralIsVisible);
                }
            }
        }

        /// <summary>
        /// True only when the Vds2465 address group was built. That needs a PlugDevice2003Bo whose
        /// display flag favours Vds2465 addresses over SecurIp.
        /// </summary>
        public bool Vds2465AlarmParametersIsVisible
        {
            get { return m_Vds2465AlarmParametersIsVisible; }
            set
            {
                if (m_Vds2465AlarmParametersIsVisible != value)
                {
                    m_Vds2465AlarmParametersIsVisible = value;

                    RaisePropertyChanged(() => Vds2465AlarmParametersIsVisible);
                }
            }
        }

        /// <summary>
        /// True only when the SecurIp group was built in the x4003 step, where the display flag
        /// must favour SecurIp over Vds2465.
        /// </summary>
        public bool VdsSecurIpAlarmParametersIsVisible
        {
            get { return m_VdsSecurIpAlarmParametersIsVisible; }
            set
            {
                if (m_VdsSecurIpAlarmParametersIsVisible != value)
                {
                    m_VdsSecurIpAlarmParametersIsVisible = value;

                    RaisePropertyChanged(() => VdsSecurIpAlarmParametersIsVisible);
                }
            }
        }

        /// <summary>
        /// True when any call row exists: the three cyclic call rows from the base block or the two
        /// backup rows from the x3003 step.
        /// </summary>
        public bool CallsIsVisible
        {
            get { return m_CallsIsVisible; }
            set
            {
                if (m_CallsIsVisible != value)
                {
                    m_CallsIsVisible = value;

                    RaisePropertyChanged(() => CallsIsVisible);
                }
            }
        }

        #endregion

        #region Constructors & Destructor

        /// <summary>
        /// Builder of PlugGeneralViewModel
        /// </summary>
        public PlugGeneralViewModel()
        {
            // ObservableCollection lets bound views see each Add and Insert made later by
            // Initialize. The lists and both dictionaries are created once here, so Initialize
            // only fills them.
            this.Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
            this.Vds2465AlarmParameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
            this.VdsSecurIpAlarmParameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
            this.Calls = new ObservableCollection<BaseConfigurationParameterViewModel>();
            this.m_Vds2465AlarmAddresses = new Dictionary<PlugVds2465AlarmAddress, BaseConfigurationParameterViewModel>();
            this.m_VdsSecurIpAlarmAddresses = new Dictionary<PlugVdsSecurIpAlarmAddress, BaseConfigurationParameterViewModel>();
        }

        #endregion

        #region Methods public

        /// <summary>
        /// Initialize the ViewModel with the current presenter.
        /// </summary>
        /// <param name="alarmSystem">alarmSystem to use to initialize the ViewModel</param>
        /// <param name="plugDevice">plugDevice to use to initialize the ViewModel</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, IPlugDeviceBo plugDevice)
        {
            // Stored before the null check. SetConnectionMode and the x1003 chain below therefore
            // see the device even when the alarm system is null and the base block is skipped.
            this.m_PlugDevice = plugDevice;
            this.m_AlarmSystem = alarmSystem;

            // Setup every setting associated to the general module tab
            if (this.m_PlugDevice != null && this.m_AlarmSystem != null)
            {
                // Shared by every block below: each block sets both strings, then passes them to
                // InstantiateParameter and to the row constructor inside its factory.
                string title;
                string description;

                // A row is built only when the device reports a visibility other than NotVisible
                // for that property. The lambda pp => pp.TensionAnomaliesTransmission names which
                // property's visibility to look up.
                if (m_PlugDevice.GetParameterVisibility(pp => pp.TensionAnomaliesTransmission) !=
                    ParameterVisibility.NotVisible)
                {
                    // Labels are read from LocalizationStrings at build time.
                    // OnCultureInfoChangedEvent later reapplies them from the same strings when
                    // the culture changes.
                    title = LocalizationStrings.TensionAnomaliesTransmission;
                    description = LocalizationStrings.TensionAnomaliesTransmissionDescription;

                    // InstantiateParameter receives a factory rather than a finished row, so it
                    // decides how the row is created. Apply tests IsOutOfBoundsError on the stored
                    // result before it casts the row back to FunctionStateViewModel.
                    this.m_TensionAnomaliesTransmission =
                        this.InstantiateParameter(title,
                                                  description,
                                                  () =>
                                                  new FunctionStateViewModel(title,
                                                                             description,
                                                                             ((IPluggableDevice003Bo) m_PlugDevice).TensionAnomaliesTransmission));
                    // The order of these Add calls sets the display order of the general rows.
                    // Later steps insert some rows between them by index.
                    this.Parameters.Add(this.m_TensionAnomaliesTransmission);
                }

                // Shown only when visibility allows it and the device reports IP media types
                // displayable for the alarm system's current GSM and IP connection flags.
                if (m_PlugDevice.GetParameterVisibility(pp => pp.IPMediaType) != ParameterVisibility.NotVisible &&
                    ((IPluggableDevice003Bo) m_PlugDevice).IsIPMediaTypesDisplayable(m_AlarmSystem.IsPlugGSMConnected,
                                                                                     m_AlarmSystem.IsPlugIPConnected))
                {
                    title = LocalizationStrings.PrincipalIpMedia;
                    description = LocalizationStrings.PrincipalIpMediaDescription;

                    // IpMediaTypeViewModel edits IPMediaType; apply writes its SelectedItem back
                    // to the same property.
                    this.m_PrincipalIpMedia = this.InstantiateParameter(title,
                                                                        description,
                                                                        () =>
                                                                        new IpMediaTypeViewModel(title,
                                                                                                description,
                                                                                                ((IPluggableDevice003Bo) m_PlugDevice).IPMediaType));
                    this.Parameters.Add(this.m_PrincipalIpMedia);
                }

                // Same pattern as the IP media row, but the device is asked with the GSM and RTC
                // connection flags instead of GSM and IP.
                if (m_PlugDevice.GetParameterVisibility(pp => pp.VocalMediaType) != ParameterVisibility.NotVisible &&
                    ((IPluggableDevice003Bo) m_PlugDevice).IsVocalMediaTypesDisplayable(m_AlarmSystem.IsPlugGSMConnected,
                                                                                        m_AlarmSystem.IsPlugRTCConnected))
                {
                    title = LocalizationStrings.PrincipalVocalMedia;
                    description = LocalizationStrings.PrincipalVocalMediaDescription;

                    // VocalMediaTypeViewModel edits VocalMediaType; apply copies its SelectedItem
                    // back.
                    this.m_PrincipalVocalMedia = this.InstantiateParameter(title,
                                                                        description,
                                                                        () =>
                                                                        new VocalMediaTypeViewModel(title,
                                                                                                description,
                                                                                                ((IPluggableDevice003Bo) m_PlugDevice).VocalMediaType));
                    this.Parameters.Add(this.m_PrincipalVocalMedia);
                }

                // The device property OnOffTransmission is shown under the StartStopTransmission
                // label and kept in the m_StartStopTransmission field.
                if (m_PlugDevice.GetParameterVisibility(pp => pp.OnOffTransmission) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.StartStopTransmission;
                    description = LocalizationStrings.StartStopTransmissionDescription;

                    this.m_StartStopTransmission = this.InstantiateParameter(title,
                                                                             description,
                                                                             () =>
                                                                             new FunctionStateViewModel(title,
                                                                                                        description,
                                                                                                        ((IPluggableDevice003Bo) m_PlugDevice).OnOffTransmission));
                    this.Parameters.Add(this.m_StartStopTransmission);
                }

                // Operation mode needs a filtered list of choices, so CreateOperationMode builds
                // the row and adds it to Parameters itself.
                if (m_PlugDevice.GetParameterVisibility(pp => pp.OperationMode) != ParameterVisibility.NotVisible)
                {
                    this.CreateOperationMode();
                }

                // Each media supervision row also needs the matching link on the alarm system: GSM
                // here, IP for ADSL and RTC for RTC. A disconnected medium gets no row, so its
                // device value is never rewritten on apply.
                if (m_PlugDevice.GetParameterVisibility(pp => pp.MediaSupervisionGSM) !=
                    ParameterVisibility.NotVisible &&
                    m_AlarmSystem.IsPlugGSMConnected)
                {
                    title = LocalizationStrings.MediaSupervisionGSM;
                    description = LocalizationStrings.MediaSupervisionGSMDescription;

                    this.m_MediaSupervisionGSM = this.InstantiateParameter(title,
                                                                           description,
                                                                           () =>
                                                                           new FunctionStateViewModel(title,
                                                                                                      description,
                                                                                                      ((IPluggableDevice003Bo) m_PlugDevice).MediaSupervisionGSM));
                    this.Parameters.Add(this.m_MediaSupervisionGSM);
                }

                if (m_PlugDevice.GetParameterVisibility(pp => pp.MediaSupervisionADSL) !=
                    ParameterVisibility.NotVisible &&
                    m_AlarmSystem.IsPlugIPConnected)
                {
                    title = LocalizationStrings.MediaSupervisionADSL;
                    description = LocalizationStrings.MediaSupervisionADSLDescription;

                    this.m_MediaSupervisionADSL = this.InstantiateParameter(title,
                                                                            description,
                                                                            () =>
                                                                            new FunctionStateViewModel(title,
                                                                                                       description,
                                                                                                       ((IPluggableDevice003Bo) m_PlugDevice).MediaSupervisionADSL));
                    this.Parameters.Add(this.m_MediaSupervisionADSL);
                }

                if (m_PlugDevice.GetParameterVisibility(pp => pp.MediaSupervisionRTC) !=
                    ParameterVisibility.NotVisible &&
                    m_AlarmSystem.IsPlugRTCConnected)
                {
                    title = LocalizationStrings.MediaSupervisionRTC;
                    description = LocalizationStrings.MediaSupervisionRTCDescription;

                    this.m_MediaSupervisionRTC = this.InstantiateParameter(title,
                                                                           description,
                                                                           () =>
                                                                           new FunctionStateViewModel(title,
                                                                                                      description,
                                                                                                      ((IPluggableDevice003Bo) m_PlugDevice).MediaSupervisionRTC));
                    this.Parameters.Add(this.m_MediaSupervisionRTC);
                }

                // Cyclic call rows go into Calls rather than Parameters, which forms the separate
                // calls group and its own visibility flag.
                if (m_PlugDevice.GetParameterVisibility(pp => pp.CallCycle) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.CyclicCall;
                    description = LocalizationStrings.CyclicCallDescription;

                    this.m_CyclicCall = this.InstantiateParameter(title,
                                                                  description,
                                                                  () =>
                                                                  new FunctionStateViewModel(title,
                                                                                             description,
                                                                                             ((IPluggableDevice003Bo) m_PlugDevice).CallCycle));
                    this.Calls.Add(this.m_CyclicCall);
                }

                if (m_PlugDevice.GetParameterVisibility(pp => pp.FirstCallCycleHour) !=
                    ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.HourFirstCyclicCall;
                    description = LocalizationStrings.HourFirstCyclicCallDescription;

                    // HourCyclicCallViewModel receives the stored hour and minute plus separate
                    // min and max bounds for each, all read from the device. Apply writes Hour and
                    // Minute back to FirstCallCycleHour and FirstCallCycleMinute.
                    this.m_HourFirstCyclicCall = this.InstantiateParameter(title,
                                                                           description,
                                                                           () =>
                                                                           new HourCyclicCallViewModel(title,
                                                                                                       description,
                                                                                                       ((IPluggableDevice003Bo)
                                                                                                        m_PlugDevice).
                                                                                                           FirstCallCycleHour,
                                                                                                       ((IPluggableDevice003Bo)
                                                                                                        m_PlugDevice).
                                                                                                           FirstCallCycleMinute,
                                                                                                       ((IPluggableDevice003Bo)
                                                                                                        m_PlugDevice).
                                                                                                           FirstCallCycleHourMin
                                                                                                           (),
                                                                                                       ((IPluggableDevice003Bo)
                                                                                                        m_PlugDevice).
                                                                                                           FirstCallCycleHourMax
                                                                                                           (),
                                                                                                       ((IPluggableDevice003Bo)
                                                                                                        m_PlugDevice).
                                                                                                           FirstCallCycleMinuteMin
                                                                                                           (),
                                                                                                       ((IPluggableDevice003Bo)
                                                                                                        m_PlugDevice).
                                                                                                           FirstCallCycleMinuteMax
                                                                                                           ()));
                    this.Calls.Add(this.m_HourFirstCyclicCall);
                }

                if (m_PlugDevice.GetParameterVisibility(pp => pp.CallCyclePeriode) !=
                    ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.CyclicCallPeriodicity;
                    description = LocalizationStrings.CyclicCallPeriodicityDescription;

                    // The row edits a period choice and a periodicity number within
                    // CallCyclePeriodicityMin and Max. The Period and Periodicity strings are its
                    // sub-labels, which the culture handler refreshes separately from the title.
                    this.m_PeriodicityCyclicCall = this.InstantiateParameter(title,
                                                                             description,
                                                                             () =>
                                                                             new PeriodicityCyclicCallViewModel(title,
                                                                                                                description,
                                                                                                                ((IPluggableDevice003Bo)
                                                                                                                 m_PlugDevice).
                                                                                                                    CallCyclePeriode,
                                                                                                                ((IPluggableDevice003Bo)
                                                                                                                 m_PlugDevice).
                                                                                                                    CallCyclePeriodicity,
                                                                                                                LocalizationStrings.
                                                                                                                    Period,
                                                                                                                LocalizationStrings.
                                                                                                                    Periodicity,
                                                                                                                ((IPluggableDevice003Bo)
                                                                                                                 m_PlugDevice).
                                                                                                                    CallCyclePeriodicityMin
                                                                                                                    (),
                                                                                                                ((IPluggableDevice003Bo)
                                                                                                                 m_PlugDevice).
                                                                                                                    CallCyclePeriodicityMax
                                                                                                                    ()));
                    // Third and last base call row; the x3003 step may append two backup call rows
                    // after it.
                    this.Calls.Add(this.m_PeriodicityCyclicCall);
                }
            }

            // Runs outside the null check above, so the extended rows depend only on the device's
            // type. A device that is not a PlugDevice1003Bo yields null here, and the whole chain
            // is skipped.
            this.InitializeExtendedx1003(this.m_PlugDevice as PlugDevice1003Bo);

            // Runs after all four lists are filled and before edits begin, so rows added by the
            // extended steps are enabled or disabled too.
            this.SetConnectionMode();

            // Initialize all BaseConfigurationParameterViewModel of Parameters
            // and affect each of ValueChanged to OnValueChanged
            this.Parameters.ToList().ForEach((x) =>
                {
                // Opens each row's edit session; OnApplyEvent closes it with EndEdit and
                // OnCancelEvent with CancelEdit. ToList copies the IList so that List.ForEach is
                // available.
                x.BeginEdit();
                // Delegate.Combine appends OnValueChanged to any callback the row already has,
                // without replacing it; a null existing callback just yields OnValueChanged.
                // Cleanup takes it off again with Delegate.Remove.
                x.ValueChanged = (ValueChangedDelegate)
                    Delegate.Combine(x.ValueChanged, new ValueChangedDelegate(OnValueChanged));
            });

            // Same thing for VDs2465 parameters
            this.Vds2465AlarmParameters.ToList().ForEach(x =>
            {
                x.BeginEdit();
                x.ValueChanged = (ValueChangedDelegate)
                   Delegate.Combine(x.ValueChanged, new ValueChangedDelegate(OnValueChanged));
            });

            // Same thing for VdsSecurIp parameters
            this.VdsSecurIpAlarmParameters.ToList().ForEach(x =>
            {
                x.BeginEdit();
                x.ValueChanged = (ValueChangedDelegate)
                   Delegate.Combine(x.ValueChanged, new ValueChangedDelegate(OnValueChanged));
            });

            // Same thing for calls parameters
            this.Calls.ToList().ForEach(x =>
            {
                x.BeginEdit();
                x.ValueChanged = (ValueChangedDelegate)
                    Delegate.Combine(x.ValueChanged, new ValueChangedDelegate(OnValueChanged));
            });

            // Computed last, from the filled lists, so a group is shown only when at least one of
            // its rows passed the visibility checks. For example, a device that is not a
            // PlugDevice2003Bo leaves both alarm address groups empty and hidden.
            this.GeneralIsVisible = this.Parameters.Any();
            this.Vds2465AlarmParametersIsVisible = this.Vds2465AlarmParameters.Any();
            this.VdsSecurIpAlarmParametersIsVisible = this.VdsSecurIpAlarmParameters.Any();
            this.CallsIsVisible = this.Calls.Any();
        }

        /// <summary>
        /// Adds the x1003 row, then passes the device on as PlugDevice2003Bo. Each step adds its
        /// own rows and calls the next, so a PlugDevice4003Bo runs x1003, x2003, x3003 and x4003 in
        /// that order.
        /// </summary>
        private void InitializeExtendedx1003(PlugDevice1003Bo plugDevice)
        {
            // A null here means the device is not a PlugDevice1003Bo; nothing is added and no
            // later step runs.
            if (plugDevice != null)
            {
                string title;
                string description;

                if (plugDevice.GetParameterVisibility(pp => pp.SectorTransmissionDelay) !=
                    ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.SectorTransmissionDelay;
                    description = LocalizationStrings.SectorTransmissionDelayDescription;

                    // A numeric row with the stored delay, the literal 1, the device's min and
                    // max, the literal 0 and a minutes unit label. Apply narrows the row's Value
                    // back to byte.
                    this.m_SectorTransmissionDelay =
                        this.InstantiateParameter(title,
                                                  description,
                                                  () =>
                                                  new NumericUpDownViewModel(title,
                                                                             description,
                                                                             plugDevice.
                                                                                 SectorTransmissionDelay,
                                                                             1,
                                                                             plugDevice.
                                                                                 SectorTransmissionDelayMin
                                                                                 (),
                                                                             plugDevice.
                                                                                 SectorTransmissionDelayMax(),
                                                                             0,
                                                                             LocalizationStrings.Minutes));
                    this.Parameters.Add(this.m_SectorTransmissionDelay);
                }

                // Called inside the null check, so the chain stops at the first type the device
                // does not have.
                this.InitializeExtendedx2003(plugDevice as PlugDevice2003Bo);
            }
        }

        private void InitializeExtendedx2003(PlugDevice2003Bo plugDevice)
        {
            if (plugDevice != null)
            {
                string title;
                string description;

                // First x2003 row, appended after the base rows and the x1003 sector delay.
                if (plugDevice.GetParameterVisibility(pp => pp.TimezoneInformation) !=
                    ParameterVisibility.NotVisible)
                {
                    // The time zone row has no description, both here and in the culture refresh.
                    title = LocalizationStrings.TimezoneInformation;
                    description = string.Empty;

                    this.m_TimezoneInformation =
                        this.InstantiateParameter(title,
                                                  description,
                                                  () =>
                                                  new PlugTimezoneInformationViewModel(title,
                                                                                       description,
                                                                                       plugDevice.
                                                                                           TimezoneInformation));
                    this.Parameters.Add(this.m_TimezoneInformation);
                }

                if (plugDevice.GetParameterVisibility(pp => pp.Vds2465ConnexionPort) !=
                    ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.Vds2465ConnexionPort;
                    description = LocalizationStrings.Vds2465ConnexionPortDescription;

                    // Port and key-number rows accept 0 to UInt16.MaxValue (65535), the same range
                    // that UInt16.Parse accepts when apply converts the text back.
                    this.m_Vds2465ConnexionPort =
                        this.InstantiateParameter(title,
                                                  description,
                                                  () =>
                                                  new TextBoxIntegerValidatorViewModel(title,
                                                                                       description,
                                                                                       plugDevice.
                                                                                           Vds2465ConnexionPort,
                                                                                       string.Empty,
                                                                                       0,
                                                                                       UInt16.MaxValue));
                    // This row is the anchor for the x3003 step, which inserts the IP and GPRS
                    // port rows at its index.
                    this.Parameters.Add(this.m_Vds2465ConnexionPort);
                }

                if (plugDevice.GetParameterVisibility(pp => pp.Vds2465EncryptionKeyNumber) !=
                    ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.Vds2465EncryptionKeyNumber;
                    description = LocalizationStrings.Vds2465EncryptionKeyNumberDescription;

                    this.m_Vds2465EncryptionKeyNumber =
                        this.InstantiateParameter(title,
                                                  description,
                                                  () =>
                                                  new TextBoxIntegerValidatorViewModel(title,
                                                                                       description,
                                                                                       plugDevice.
                                                                                           Vds2465EncryptionKeyNumber,
                                                                                       string.Empty,
                                                                                       0,
                                                                                       UInt16.MaxValue));
                    this.Parameters.Add(this.m_Vds2465EncryptionKeyNumber);
                }

                if (plugDevice.GetParameterVisibility(pp => pp.Vds2465EncryptionKey) !=
                    ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.Vds2465EncryptionKey;
                    description = LocalizationStrings.Vds2465EncryptionKeyDescription;

                    // This factory has a body. It first turns the stored key bytes into hex boxes
                    // and keeps them in m_ConvertedEncryptionKeys, then wraps them in one
                    // segmented row. A null key gives an empty list of boxes.
                    this.m_Vds2465EncryptionKey = this.InstantiateParameter(title,
                                                                            description,
                                                                            () =>
                                                                            {
                                                                                this.
                                                                                    m_ConvertedEncryptionKeys =
                                                                                        this.
                                                                                            InitializeVds2465EncryptionKeyValues
                                                                                            (plugDevice.
                                                                                                 Vds2465EncryptionKey);

                                                                                return
                                                                                    new TextBoxSegmentedViewModel
                                                                                        (title,
                                                                                         description,
                                                                                         this.
                                                                                             m_ConvertedEncryptionKeys);
                                                                            });

                    this.Parameters.Add(this.m_Vds2465EncryptionKey);
                }

                if (plugDevice.GetParameterVisibility(pp => pp.Vds2465PermanentConnexion) !=
                    ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.Vds2465PermanentConnexion;
                    description = LocalizationStrings.Vds2465PermanentConnexionDescription;

                    // The permanent connection row is the anchor for the x3003 step's
                    // address-addition switch, which is inserted right after it.
                    this.m_Vds2465PermanentConnexion = this.InstantiateParameter(title,
                                                                                 description,
                                                                                 () =>
                                                                                 new FunctionStateViewModel
                                                                                     (title,
                                                                                      description,
                                                                                      plugDevice.
                                                                                          Vds2465PermanentConnexion));
                    this.Parameters.Add(this.m_Vds2465PermanentConnexion);
                }

                // The Fire address's visibility gates the whole Vds2465 group, and the group is
                // built only when the device prefers Vds2465 addresses over SecurIp. The x4003
                // step tests the opposite sense of the same flag for the SecurIp group.
                if (plugDevice.GetParameterVisibility(pp => pp.GetVds2465AlarmAddress(PlugVds2465AlarmAddress.Fire)) !=
                    ParameterVisibility.NotVisible &&
                    plugDevice.GetDisplayVds2465AlarmAddressesInsteadOfSecurIp())
                {
                    // Enum.GetValues returns every declared PlugVds2465AlarmAddress value sorted
                    // by underlying value, so one row is made per value in that order.
                    var pVs2465AlarmAdresses = (PlugVds2465AlarmAddress[])Enum.GetValues(typeof(PlugVds2465AlarmAddress));

                    // Read once and shared by every address row in the loop.
                    var min = plugDevice.Vds2465AlarmAddressMin();
                    var max = plugDevice.Vds2465AlarmAddressMax();

                    // For every possible value of the vds2465 parameters
                    // we create a specific numeric up down in the Vds2465AlarmParameters
                    foreach (var alarmAddress in pVs2465AlarmAdresses)
                    {
                        // The label comes from a switch; a value without a case falls back to the
                        // Fire label.
                        title = GetVds2465AlarmAddressesLocalizedKey(alarmAddress);
                        description = string.Empty;

                        // The stored address string is converted with byte.Parse in the current
                        // culture, which throws for text that is not a whole number in 0 to 255.
                        // For example, a stored "12" becomes a row showing 12 between min and max.
                        var result = this.InstantiateParameter(title,
                                                 description,
                                                 () =>
                                                    CreateNumericUpDownViewModel(title,
                                                                                 description,
                                                                                 byte.Parse(plugDevice.GetVds2465AlarmAddress(alarmAddress)),
                                                                                 min,
                                                                                 max));
                        // The row goes into the dictionary, for apply and relabeling, and into the
                        // displayed list; each enum value is visited once per call.
                        m_Vds2465AlarmAddresses.Add(alarmAddress, result);
                        Vds2465AlarmParameters.Add(result);
                    }
                }

                if (plugDevice.GetParameterVisibility(pp => pp.IntrusionTransmissionDelay) !=
                    ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.IntrusionTransmissionDelay;
                    description = LocalizationStrings.IntrusionTransmissionDelayDescription;

                    // Last x2003 row; it is read back as FunctionStateViewModel.SelectedItem in
                    // OnApplyEventExtendedx2003.
                    this.m_IntrusionTransmissionDelay =
                    this.InstantiateParameter(title,
                                              description,
                                              () =>
                                              new FunctionStateViewModel(title,
                                                                         description,
                                                                         plugDevice.IntrusionTransmissionDelay));
                    this.Parameters.Add(this.m_IntrusionTransmissionDelay);
                }

                this.InitializeExtendedx3003(plugDevice as PlugDevice3003Bo);
            }
        }

        /// <summary>
        /// Adds the VDS port rows, the address-addition switch and the two backup call rows. Some
        /// of these are placed by index relative to rows the x2003 step added, so that step must
        /// have run first.
        /// </summary>
        private void InitializeExtendedx3003(PlugDevice3003Bo plugDevice)
        {
            if (plugDevice != null)
            {
                string title;
                string description;

                // Taken before any insert. The IP port goes in at this index, pushing the
                // connection port down, and the GPRS port goes in at index+1. Example: connection
                // port at 3 gives IP port 3, GPRS port 4, connection port 5. When the IP port is
                // not visible, GPRS at index+1 lands just after the connection port. The
                // connection port row must already be in Parameters for the index to point at it.
                var indexOfVds2465ConnexionPort = this.Parameters.IndexOf(this.m_Vds2465ConnexionPort);

                if (plugDevice.GetParameterVisibility(pp => pp.VDSIPPort) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.VDSIPPort;
                    description = LocalizationStrings.VDSIPPortDescription;

                    // Same 0 to 65535 text row as the connection port, editing VDSIPPort.
                    this.m_Vds2465IPPort = this.InstantiateParameter(title,
                                                                     description,
                                                                     () =>
                                                                     new TextBoxIntegerValidatorViewModel
                                                                         (title,
                                                                          description,
                                                                          plugDevice.
                                                                              VDSIPPort,
                                                                          string.Empty,
                                                                          0,
                                                                          UInt16.MaxValue));
                    this.Parameters.Insert(indexOfVds2465ConnexionPort, this.m_Vds2465IPPort);
                }

                if (plugDevice.GetParameterVisibility(pp => pp.VDSGPRSPort) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.VDSGPRSPort;
                    description = LocalizationStrings.VDSGPRSPortDescription;

                    // Same text row, editing VDSGPRSPort.
                    this.m_Vds2465GPRSPort = this.InstantiateParameter(title,
                                                                       description,
                                                                       () =>
                                                                       new TextBoxIntegerValidatorViewModel
                                                                           (title,
                                                                            description,
                                                                            plugDevice.
                                                                                VDSGPRSPort,
                                                                            string.Empty,
                                                                            0,
                                                                            UInt16.MaxValue));
                    this.Parameters.Insert(indexOfVds2465ConnexionPort + 1, this.m_Vds2465GPRSPort);
                }

                // Taken after the port inserts, so it reflects their shift; the address-addition
                // switch goes immediately after the permanent connection row.
                var indexOfVds2465PermanentConnexion = this.Parameters.IndexOf(this.m_Vds2465PermanentConnexion);

                if (plugDevice.GetParameterVisibility(pp => pp.VDSAddressAddition) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.VDSAddressAddition;
                    description = LocalizationStrings.VDSAddressAdditionDescription;

                    this.m_VDSAddressAddition = this.InstantiateParameter(title,
                                                                          description,
                                                                          () =>
                                                                          new FunctionStateViewModel(title,
                                                                                                     description,
                                                                                                     plugDevice.
                                                                                                         VDSAddressAddition));
                    this.Parameters.Insert(indexOfVds2465PermanentConnexion + 1, this.m_VDSAddressAddition);
                }

                if (plugDevice.GetParameterVisibility(pp => pp.BackupCyclicCallPeriod) !=
                    ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.BackupCyclicCallPeriod;
                    description = LocalizationStrings.BackupCyclicCallPeriodDescription;

                    // The backup period row reuses CallCyclePeriodicityMin and Max through a cast
                    // to PlugDevice003Bo. Both periodicity rows therefore share one range.
                    this.m_BackupCyclicCallPeriod = this.InstantiateParameter(title,
                                                                              description,
                                                                              () =>
                                                                              new PeriodicityCyclicCallViewModel
                                                                                  (title,
                                                                                   description,
                                                                                   plugDevice.
                                                                                       BackupCyclicCallPeriod,
                                                                                   plugDevice.
                                                                                       BackupCyclicCallPeriodicity,
                                                                                   LocalizationStrings.Period,
                                                                                   LocalizationStrings.
                                                                                       Periodicity,
                                                                                   ((PlugDevice003Bo) plugDevice).CallCyclePeriodicityMin
                                                                                       (),
                                                                                   ((PlugDevice003Bo) plugDevice).CallCyclePeriodicityMax()));
                    // Both backup rows are appended to Calls after the three base call rows:
                    // period first, then condition.
                    this.Calls.Add(this.m_BackupCyclicCallPeriod);
                }

                if (plugDevice.GetParameterVisibility(pp => pp.BackupCyclicCallCondition) !=
                    ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.BackupCyclicCallCondition;
                    description = LocalizationStrings.BackupCyclicCallConditionDescription;

                    this.m_BackupCyclicCallCondition = this.InstantiateParameter(title,
                                                                                 description,
                                                                                 () =>
                                                                                 new BackupCyclicCallConditionViewModel
                                                                                     (title,
                                                                                      description,
                                                                                      plugDevice.
                                                                                          BackupCyclicCallCondition));
                    // BackupCyclicCallConditionViewModel's SelectedItem is copied back to
                    // BackupCyclicCallCondition on apply.
                    this.Calls.Add(this.m_BackupCyclicCallCondition);
                }

                // Last link of the chain, reached only for a PlugDevice4003Bo.
                this.InitializeExtendedx4003(plugDevice as PlugDevice4003Bo);
            }
        }

        /// <summary>
        /// Adds the device-name switch, the SecurIp initialization key and, when the display flag
        /// favours SecurIp, one row per available SecurIp alarm address.
        /// </summary>
        private void InitializeExtendedx4003(PlugDevice4003Bo plugDevice)
        {
            if (plugDevice != null)
            {
                string title;
                string description;

                if (plugDevice.GetParameterVisibility(pp => pp.DeviceNameVdsTransmission) !=
                    ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DeviceNameVdsTransmission;
                    description = LocalizationStrings.DeviceNameVdsTransmissionDescription;

                    this.m_DeviceNameVdsTransmission = this.InstantiateParameter(title,
                                                                                 description,
                                                                                 () =>
                                                                                 new FunctionStateViewModel
                                                                                     (title,
                                                                                      description,
                                                                                      plugDevice.
                                                                                          DeviceNameVdsTransmission));
                    // Appended at the end, which does not move the key-number row used as an
                    // anchor next.
                    this.Parameters.Add(this.m_DeviceNameVdsTransmission);
                }

                // Index of the key-number row. Inserting at it places the initialization key just
                // before the key number.
                var indexOfVds2465EncryptionKeyNumber = this.Parameters.IndexOf(this.m_Vds2465EncryptionKeyNumber);

                if (plugDevice.GetParameterVisibility(pp => pp.VdsSecurIpInitializationKey) !=
                    ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.VdsSecurIpInitializationKey;
                    description = LocalizationStrings.VdsSecurIpInitializationKeyDescription;

                    // The key row gets the stored key and the device's required key length. Apply
                    // reads it back with GetVdsKeyValues or resets it, depending on IsChecked.
                    this.m_VdsSecurIpInitializationKey =
                        this.InstantiateParameter(title,
                                                  description,
                                                  () =>
                                                  new VdsSecurIpInitializationKeyViewModel(title,
                                                                                           description,
                                                                                           plugDevice.
                                                                                               VdsSecurIpInitializationKey,
                                                                                           plugDevice.
                                                                                               VdsSecurIpInitializationKeyLength
                                                                                               ()));
                    this.Parameters.Insert(indexOfVds2465EncryptionKeyNumber, this.m_VdsSecurIpInitializationKey);
                }


                // The OnOffSystem address's visibility gates the whole group, which is built only
                // when the device does not prefer Vds2465 addresses.
                if (plugDevice.GetParameterVisibility(pp => pp.GetVdsSecurIpAlarmAddress(PlugVdsSecurIpAlarmAddress.OnOffSystem)) !=
                    ParameterVisibility.NotVisible && !plugDevice.GetDisplayVds2465AlarmAddressesInsteadOfSecurIp())
                {
                    // Bounds read once and shared by every SecurIp row.
                    var min = plugDevice.VdsSecurIpAlarmAddressMin();
                    var max = plugDevice.VdsSecurIpAlarmAddressMax();

                    // For every possible value of the VdsSecurIp parameters
                    // we create a specific Vds Securip parameter in the VdsSecurIpAlarmParameters
                    var pVdsSecurIpAlarmAdresses = GetAvailableVdsSecurIpAlarmAddresses();

                    foreach (var alarmAddress in pVdsSecurIpAlarmAdresses)
                    {
                        // Each title carries a fixed ordinal prefix, such as "4- " for
                        // OnOffGroup1. The numbers do not close up when some group rows are
                        // filtered out.
                        title = this.GetVdsSecurIpAlarmAddressesLocalizedKey(alarmAddress);
                        description = string.Empty;

                        // Each address is split into an on/off state and a number. The device's
                        // disabled marker becomes Inactive with 0, and any other stored value
                        // becomes Active with that value; apply reverses the split.
                        var activated = AlarmSystemFunctionState.Active;
                        byte actualValue;
                        // The device value is narrowed to byte before it is compared with
                        // VdsSecurIpAlarmAddressDisabled().
                        var valueFromDevice = (byte)plugDevice.GetVdsSecurIpAlarmAddress(alarmAddress);

                        if (valueFromDevice == plugDevice.VdsSecurIpAlarmAddressDisabled())
                        {
                            actualValue = 0;
                            activated = AlarmSystemFunctionState.Inactive;
                        }
                        else
                        {
                            actualValue = valueFromDevice;
                        }

                        // VdsSecurIpAlarmAddressViewModel receives the state, the number and the
                        // shared bounds. Apply reads them back through
                        // ActivationValue.SelectedItem and NumericValue.Value.
                        var result = this.InstantiateParameter(title,
                                                               description,
                                                               () =>
                                                               new VdsSecurIpAlarmAddressViewModel(title,
                                                                                                   description,
                                                                                                   activated,
                                                                                                   actualValue,
                                                                                                   min,
                                                                                                   max));
                        // Only addresses kept by the filter are keyed here, which is what apply
                        // checks to decide between writing a row's value and writing disabled.
                        m_VdsSecurIpAlarmAddresses.Add(alarmAddress, result);
                        VdsSecurIpAlarmParameters.Add(result);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one hex box per key byte, each with bounds 0 to Byte.MaxValue and the key's title
        /// and description. A null array gives an empty list rather than null. Example: bytes 0x0A
        /// and 0xFF give boxes "0A" and "FF".
        /// </summary>
        protected IList<TextBoxHexadecimalValidatorViewModel> InitializeVds2465EncryptionKeyValues(byte[] values)
        {
            IList<TextBoxHexadecimalValidatorViewModel> returnList = new List<TextBoxHexadecimalValidatorViewModel>();

            if(values != null)
            {
                foreach (var value in values)
                {
                    // "X2" formats the byte as two uppercase hex digits with a leading zero, so
                    // every box starts with exactly two characters.
                    var keyHexadecimal = new TextBoxHexadecimalValidatorViewModel(LocalizationStrings.Vds2465EncryptionKey,
                                                                                  LocalizationStrings.Vds2465EncryptionKeyDescription,
                                                                                  value.ToString("X2"),
                                                                                  0,
                                                                                  Byte.MaxValue);
                    returnList.Add(keyHexadecimal);
                }
            }

            return returnList;
        }

        /// <summary>
        /// Turns the segmented row's hex boxes back into a key no longer than keyLength. The array
        /// length is the smaller of box count and keyLength, and extra boxes are ignored. Example:
        /// 20 boxes with keyLength 16 give 16 bytes; 10 boxes give a 10-byte array.
        /// </summary>
        protected byte[] ConvertVds2465EncryptionKeyValues(IList<TextBoxValidatorViewModel> values, byte keyLength)
        {
            var returnList = new byte[Math.Min(values.Count, keyLength)];

            // A byte counter is enough because the array length never exceeds keyLength, which is
            // itself a byte.
            byte i = 0;

            // The foreach casts each element to TextBoxHexadecimalValidatorViewModel, so every box
            // in the list must be of that type.
            foreach (TextBoxHexadecimalValidatorViewModel value in values)
            {
                // Stops once the array is full, which is how boxes beyond keyLength are dropped.
                if (i >= returnList.Length)
                {
                    break;
                }

                // Parses the box text as hex: "0A" gives 10 and "FF" gives 255. Text that is not
                // hex, or that is above FF, makes byte.Parse throw.
                returnList[i] = byte.Parse(value.Value, System.Globalization.NumberStyles.HexNumber);
                i++;
            }

            return returnList;
        }

        /// <summary>
        /// Apply the modifications done since the last call to BeginEdit. 
        /// </summary>
        protected override void OnApplyEvent()
        {
            // Indicate to every BaseConfigurationParameterViewModel parameters of Parameters
            // to EndEdit
            this.Parameters.ToList().ForEach(x => x.EndEdit());

            // Same thing for VDs2465 parameters
            this.Vds2465AlarmParameters.ToList().ForEach(x => x.EndEdit());

            // Same thing for VdsSecurIp parameters
            this.VdsSecurIpAlarmParameters.ToList().ForEach(x => x.EndEdit());

            // Same thing for calls parameters
            this.Calls.ToList().ForEach(x => x.EndEdit());

            // Save all ViewModels entries
            if (this.m_TensionAnomaliesTransmission != null && !this.m_TensionAnomaliesTransmission.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)this.m_PlugDevice).TensionAnomaliesTransmission = ((FunctionStateViewModel)this.m_TensionAnomaliesTransmission).SelectedItem;
            }
            
            // Every block below follows one rule. When the row was never created or reports
            // IsOutOfBoundsError, it is skipped and the device keeps its value. Otherwise the row
            // is cast to the type its factory built and its value is copied.
            if(this.m_PrincipalIpMedia != null && !this.m_PrincipalIpMedia.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)this.m_PlugDevice).IPMediaType = ((IpMediaTypeViewModel)this.m_PrincipalIpMedia).SelectedItem;
            }
            
            if(this.m_PrincipalVocalMedia != null && !this.m_PrincipalVocalMedia.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo)this.m_PlugDevice).VocalMediaType = ((VocalMediaTypeViewModel)this.m_PrincipalVocalMedia).SelectedItem;
            }

            if (this.m_StartStopTransmission != null && !this.m_StartStopTransmission.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo) this.m_PlugDevice).OnOffTransmission =
                    ((FunctionStateViewModel) this.m_StartStopTransmission).SelectedItem;
            }

            // The row comes from CreateOperationMode; its SelectedItem is written to
            // OperationMode.
            if (this.m_OperationMode != null && !this.m_OperationMode.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo) this.m_PlugDevice).OperationMode = ((OperationModeViewModel) this.m_OperationMode).SelectedItem;
            }

            // These media rows exist only when their link was connected at Initialize, so an
            // unconnected medium's setting is left as stored.
            if (this.m_MediaSupervisionGSM != null && !this.m_MediaSupervisionGSM.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo) this.m_PlugDevice).MediaSupervisionGSM =
                    ((FunctionStateViewModel) this.m_MediaSupervisionGSM).SelectedItem;
            }

            if (this.m_MediaSupervisionADSL != null && !this.m_MediaSupervisionADSL.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo) this.m_PlugDevice).MediaSupervisionADSL = ((FunctionStateViewModel) this.m_MediaSupervisionADSL).SelectedItem;
            }

            if (this.m_MediaSupervisionRTC != null && !this.m_MediaSupervisionRTC.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo) this.m_PlugDevice).MediaSupervisionRTC =
                    ((FunctionStateViewModel) this.m_MediaSupervisionRTC).SelectedItem;
            }

            if (this.m_CyclicCall != null && !this.m_CyclicCall.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo) this.m_PlugDevice).CallCycle = ((FunctionStateViewModel) this.m_CyclicCall).SelectedItem;
            }

            // One row feeds two device properties, hour then minute, and both are written together
            // or not at all.
            if (this.m_HourFirstCyclicCall != null && !this.m_HourFirstCyclicCall.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo) this.m_PlugDevice).FirstCallCycleHour =
                    ((HourCyclicCallViewModel) this.m_HourFirstCyclicCall).Hour;
                ((IPluggableDevice003Bo) this.m_PlugDevice).FirstCallCycleMinute =
                    ((HourCyclicCallViewModel) this.m_HourFirstCyclicCall).Minute;
            }

            // Period is itself a selector whose SelectedItem is written, while Periodicity is
            // written as it stands.
            if (this.m_PeriodicityCyclicCall != null && !this.m_PeriodicityCyclicCall.IsOutOfBoundsError)
            {
                ((IPluggableDevice003Bo) this.m_PlugDevice).CallCyclePeriode =
                    ((PeriodicityCyclicCallViewModel) this.m_PeriodicityCyclicCall).Period.SelectedItem;
                ((IPluggableDevice003Bo) this.m_PlugDevice).CallCyclePeriodicity =
                    ((PeriodicityCyclicCallViewModel) this.m_PeriodicityCyclicCall).Periodicity;
            }

            // Hands over to the extended apply chain, which matches the Initialize chain and stops
            // at the first type the device lacks.
            this.OnApplyEventExtendedx1003(this.m_PlugDevice as PlugDevice1003Bo);       
        }

        /// <summary>
        /// Writes the x1003 sector delay, then passes the device on as PlugDevice2003Bo.
        /// </summary>
        private void OnApplyEventExtendedx1003(PlugDevice1003Bo plugDevice)
        {
            if (plugDevice != null)
            {
                if (this.m_SectorTransmissionDelay != null && !this.m_SectorTransmissionDelay.IsOutOfBoundsError)
                {
                    // Value is narrowed to byte with an explicit cast; the row was built with
                    // SectorTransmissionDelayMin and Max as its bounds.
                    plugDevice.SectorTransmissionDelay = (byte)((NumericUpDownViewModel)this.m_SectorTransmissionDelay).Value;
                }

                this.OnApplyEventExtendedx2003(plugDevice as PlugDevice2003Bo);
            }
        }

        /// <summary>
        /// Extended apply method enable to manage additional parameters.
        /// </summary>
        /// <param name="plugDevice">Device to apply parameters.</param>
        private void OnApplyEventExtendedx2003(PlugDevice2003Bo plugDevice)
        {
            if (plugDevice != null)
            {
                if (this.m_TimezoneInformation != null && !this.m_TimezoneInformation.IsOutOfBoundsError)
                {
                    plugDevice.TimezoneInformation =
                        ((PlugTimezoneInformationViewModel) this.m_TimezoneInformation).SelectedItem;
                }

                if (this.m_Vds2465ConnexionPort != null && !this.m_Vds2465ConnexionPort.IsOutOfBoundsError)
                {
                    // UInt16.Parse reads the text in the current culture; text that is not a
                    // number, or is outside 0 to 65535, throws.
                    plugDevice.Vds2465ConnexionPort =
                        UInt16.Parse(((TextBoxIntegerValidatorViewModel) this.m_Vds2465ConnexionPort).Value);
                }

                if (this.m_Vds2465EncryptionKeyNumber != null && !this.m_Vds2465EncryptionKeyNumber.IsOutOfBoundsError)
                {
                    plugDevice.Vds2465EncryptionKeyNumber =
                        UInt16.Parse(((TextBoxIntegerValidatorViewModel) this.m_Vds2465EncryptionKeyNumber).Value);
                }

                // Written through ConvertVds2465EncryptionKeyValues, which trims the segmented
                // values to the device's Vds2465EncryptionKeyLength().
                if (this.m_Vds2465EncryptionKey != null && !this.m_Vds2465EncryptionKey.IsOutOfBoundsError)
                {
                    plugDevice.Vds2465EncryptionKey =
                        this.ConvertVds2465EncryptionKeyValues(((TextBoxSegmentedViewModel) this.m_Vds2465EncryptionKey).Values, plugDevice.Vds2465EncryptionKeyLength());
                }

                if (this.m_Vds2465PermanentConnexion != null && !this.m_Vds2465PermanentConnexion.IsOutOfBoundsError)
                {
                    plugDevice.Vds2465PermanentConnexion =
                        ((FunctionStateViewModel) this.m_Vds2465PermanentConnexion).SelectedItem;
                }

                // Writes each Vds2465 row back under its enum key. An out-of-bounds row is
                // skipped, leaving that address as stored.
                if (m_Vds2465AlarmAddresses != null)
                {
                    foreach (var pair in m_Vds2465AlarmAddresses)
                    {
                        var alarmAddress = pair.Key;
                        var vm = pair.Value;

                        if(!vm.IsOutOfBoundsError)
                        {
                            // Value is formatted with the invariant culture, so the stored string
                            // is plain digits such as "12", the same form byte.Parse read in
                            // Initialize.
                            plugDevice.SetVds2465AlarmAddress(alarmAddress,
                                                              ((NumericUpDownViewModel)vm).Value.ToString(CultureInfo.InvariantCulture));
                        }
                    }
                }

                if (this.m_IntrusionTransmissionDelay != null && !this.m_IntrusionTransmissionDelay.IsOutOfBoundsError)
                {
                    plugDevice.IntrusionTransmissionDelay = ((FunctionStateViewModel)this.m_IntrusionTransmissionDelay).SelectedItem;
                }

                // Continues the chain only for a PlugDevice3003Bo.
                this.OnApplyEventExtendedx3003(plugDevice as PlugDevice3003Bo);
            }
        }

        /// <summary>
        /// Extended apply method enable to manage additional parameters.
        /// </summary>
        /// <param name="plugDevice">Device to apply parameters.</param>
        private void OnApplyEventExtendedx3003(PlugDevice3003Bo plugDevice)
        {
            if (plugDevice != null)
            {
                // The x3003 rows are written in field order regardless of where they were inserted
                // for display.
                if (this.m_Vds2465IPPort != null && !this.m_Vds2465IPPort.IsOutOfBoundsError)
                {
                    plugDevice.VDSIPPort =
                        UInt16.Parse(((TextBoxIntegerValidatorViewModel) this.m_Vds2465IPPort).Value);
                }

                if (this.m_Vds2465GPRSPort != null && !this.m_Vds2465GPRSPort.IsOutOfBoundsError)
                {
                    plugDevice.VDSGPRSPort =
                        UInt16.Parse(((TextBoxIntegerValidatorViewModel) this.m_Vds2465GPRSPort).Value);
                }

                if (this.m_VDSAddressAddition != null && !this.m_VDSAddressAddition.IsOutOfBoundsError)
                {
                    plugDevice.VDSAddressAddition = ((FunctionStateViewModel)this.m_VDSAddressAddition).SelectedItem;
                }

                if (this.m_BackupCyclicCallCondition != null && !this.m_BackupCyclicCallCondition.IsOutOfBoundsError)
                {
                    plugDevice.BackupCyclicCallCondition =
                        ((BackupCyclicCallConditionViewModel)this.m_BackupCyclicCallCondition).SelectedItem;
                }

                // Both backup values come from one row: the period selector's SelectedItem and the
                // periodicity number.
                if (this.m_BackupCyclicCallPeriod != null && !this.m_BackupCyclicCallPeriod.IsOutOfBoundsError)
                {
                    plugDevice.BackupCyclicCallPeriod =
                        ((PeriodicityCyclicCallViewModel) this.m_BackupCyclicCallPeriod).Period.SelectedItem;
                    plugDevice.BackupCyclicCallPeriodicity =
                        ((PeriodicityCyclicCallViewModel) this.m_BackupCyclicCallPeriod).Periodicity;
                }

                // Continues the chain only for a PlugDevice4003Bo.
                this.OnApplyEventExtendedx4003(plugDevice as PlugDevice4003Bo);
            }
        }

        /// <summary>
        /// Extended apply method enable to manage additional parameters.
        /// </summary>
        /// <param name="plugDevice">Device to apply parameters.</param>
        private void OnApplyEventExtendedx4003(PlugDevice4003Bo plugDevice)
        {
            if (plugDevice != null)
            {
                if (this.m_DeviceNameVdsTransmission != null && !this.m_DeviceNameVdsTransmission.IsOutOfBoundsError)
                {
                    plugDevice.DeviceNameVdsTransmission = ((FunctionStateViewModel)this.m_DeviceNameVdsTransmission).SelectedItem;
                }

                if (this.m_VdsSecurIpInitializationKey != null && !this.m_VdsSecurIpInitializationKey.IsOutOfBoundsError)
                {
                    var vm = (VdsSecurIpInitializationKeyViewModel) m_VdsSecurIpInitializationKey;

                    // When the row is checked, its box is cleared without raising its event and
                    // the key values it holds are written to the device. When it is unchecked,
                    // both the row's key and the device key are reset.
                    if (vm.IsChecked)
                    {
                        vm.UncheckWithoutEvent();
                        plugDevice.VdsSecurIpInitializationKey = vm.GetVdsKeyValues();
                    }
                    else
                    {
                        vm.ResetVdsSecurIpInitializationKeyWithoutEvent();
                        plugDevice.ResetVdsSecurIpInitializationKey();
                    }
                }

                if (m_VdsSecurIpAlarmAddresses != null && m_VdsSecurIpAlarmAddresses.Count != 0)
                {
                    // Only when the SecurIp rows were built; otherwise the device keeps its values.
                    // Walks every enum value, not only the keys that were shown. An address
                    // filtered out by GetAvailableVdsSecurIpAlarmAddresses (for example a group
                    // above the working zone count) is written back as disabled, so the device
                    // never keeps a stale value for a hidden row.
                    foreach (var alarmAddress in (PlugVdsSecurIpAlarmAddress[])Enum.GetValues(typeof(PlugVdsSecurIpAlarmAddress)))
                    {
                        // A shown address is written from its row; an out-of-bounds row is
                        // skipped, so the device keeps that address as it was.
                        if (m_VdsSecurIpAlarmAddresses.ContainsKey(alarmAddress))
                        {
                            var vm = m_VdsSecurIpAlarmAddresses[alarmAddress];

                            if (!vm.IsOutOfBoundsError)
                            {
                                // Reverses the split made in Initialize: Inactive writes the
                                // device's disabled marker and Active writes the number. Example:
                                // Active with 5 writes 5, while Inactive with 5 writes the marker
                                // and drops the 5.
                                var activated = ((VdsSecurIpAlarmAddressViewModel)vm).ActivationValue.SelectedItem;
                                var actualValue = (int)((VdsSecurIpAlarmAddressViewModel)vm).NumericValue.Value;

                                var value = activated == AlarmSystemFunctionState.Inactive ? plugDevice.VdsSecurIpAlarmAddressDisabled() : actualValue;

                                plugDevice.SetVdsSecurIpAlarmAddress(alarmAddress, value);
                            }
                        }
                        else
                        {
                            plugDevice.SetVdsSecurIpAlarmAddress(alarmAddress, plugDevice.VdsSecurIpAlarmAddressDisabled());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event called when the cancel method is called. ViewModel must give up every modifications done 
        /// since the last call to BeginEdit..
        /// </summary>
        protected override void OnCancelEvent()
        {
            // Indicate to every BaseConfigurationParameterViewModel parameters of Parameters
            // to CancelEdit
            this.Parameters.ToList().ForEach(x => x.CancelEdit());

            // Same thing for VDs2465 parameters
            this.Vds2465AlarmParameters.ToList().ForEach(x => x.CancelEdit());

            // Same thing for Vds Securip parameters
            this.VdsSecurIpAlarmParameters.ToList().ForEach(x => x.CancelEdit());

            // Same thing for calls parameters
            this.Calls.ToList().ForEach(x => x.CancelEdit());
        }

        /// <summary>
        /// Raised when value has changed. This enable to enable and disable the right elements.
        /// </summary>
        /// <param name="source">Source of the event.</param>
        /// <param name="lastValue">Last value</param>
        /// <param name="newValue">New value</param>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            // Forwards any row change to the owner as one call with this view model as source and
            // null values, so listeners learn only that something changed, not what. With no
            // listener set, the change is dropped.
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// Test if all current properties are validated
        /// </summary>
        public override void Validate ()
        {
            // && stops at the first group with an invalid row, so later groups are not tested once
            // one fails. The result goes into the inherited m_ValidationSucceed field.
            this.m_ValidationSucceed = (this.TestIsValid(this.Parameters) &&
                                        this.TestIsValid(this.Vds2465AlarmParameters) &&
                                        this.TestIsValid(this.VdsSecurIpAlarmParameters) &&
                                        this.TestIsValid(this.Calls));
        }

        public override void Cleanup()
        {
            // The base cleanup runs before the rows are unhooked and cleaned.
            base.Cleanup();

            // Remove events
            this.Parameters.ToList().ForEach(x =>
                {
                // Delegate.Remove with a new delegate for the same target and method matches the
                // one Combine added and removes its last occurrence. Any other callbacks on the
                // row stay in place.
                x.ValueChanged = (ValueChangedDelegate)
                    Delegate.Remove(x.ValueChanged, new ValueChangedDelegate(this.OnValueChanged));
                // Each row then releases its own resources; the rows stay in the lists.
                x.Cleanup();
            });

            // Remove events
            this.Vds2465AlarmParameters.ToList().ForEach(x =>
            {
                x.ValueChanged = (ValueChangedDelegate)
                    Delegate.Remove(x.ValueChanged, new ValueChangedDelegate(this.OnValueChanged));
                x.Cleanup();
            });

            // Remove events
            this.VdsSecurIpAlarmParameters.ToList().ForEach(x =>
            {
                x.ValueChanged = (ValueChangedDelegate)
                    Delegate.Remove(x.ValueChanged, new ValueChangedDelegate(this.OnValueChanged));
                x.Cleanup();
            });

            // Remove events
            this.Calls.ToList().ForEach(x =>
            {
                x.ValueChanged = (ValueChangedDelegate)
                    Delegate.Remove(x.ValueChanged, new ValueChangedDelegate(this.OnValueChanged));
                x.Cleanup();
            });
        }

        /// <summary>
        /// Export ViewModel content to a specific document format. Virtual method to give a chance
        /// to override the content.
        /// </summary>
        /// <param name="parameters">Parameters.</param>
        public override void SetAsPrintableViewModel (IDictionary<string, string> parameters)
        {
            // IsPrinting makes the export run once: after the first call sets it true, later calls
            // do nothing.
            if (!this.IsPrinting)
            {
                if(Parameters != null)
                    this.Parameters.ToList().ForEach(x =>
                    {
                        if (x != null)
                        {
                            // Each row is disabled before it exports itself into the shared
                            // parameters dictionary; null entries are skipped.
                            x.IsEnabled = false;
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });

                if(Vds2465AlarmParameters != null)
                    this.Vds2465AlarmParameters.ToList().ForEach(x =>
                    {
                        if(x != null)
                        {
                            x.IsEnabled = false;
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });

                if(VdsSecurIpAlarmParameters != null)
                    this.VdsSecurIpAlarmParameters.ToList().ForEach(x =>
                    {
                        if(x != null)
                        {
                            x.IsEnabled = false;
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });

                if(Calls != null)
                    this.Calls.ToList().ForEach(x =>
                    {
                        if(x != null)
                        {
                            x.IsEnabled = false;
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });

                // Set only after all four groups have exported, which marks the whole view model
                // as printed.
                this.IsPrinting = true;
            }
        }

        #endregion

        #region Methods private

        /// <summary>
        /// Builds the numeric row for a Vds2465 address, passing the literal 1 and 0 in the same
        /// positions the sector delay row uses but without a unit label.
        /// </summary>
        private NumericUpDownViewModel CreateNumericUpDownViewModel(string title, string description, byte value, int min, int max)
        {
            return new NumericUpDownViewModel(title,
                                              description,
                                              value,
                                              1,
                                              min,
                                              max,
                                              0);
        }

        /// <summary>
        /// Maps each Vds2465 address to its localized label, and any value without a case gets the
        /// Fire label. It is called at creation and again on culture change, so labels follow the
        /// current culture.
        /// </summary>
        private string GetVds2465AlarmAddressesLocalizedKey(PlugVds2465AlarmAddress alarmAddress)
        {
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
        /// Each label carries a fixed ordinal prefix from "1- " to "36- " in the order of the
        /// cases, giving rows stable numbers. A value without a case falls back to the OnOffSystem
        /// label with "1- ".
        /// </summary>
        private string GetVdsSecurIpAlarmAddressesLocalizedKey(PlugVdsSecurIpAlarmAddress alarmAddress)
        {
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
        /// Filters the SecurIp addresses against the alarm system's WorkingZonesNumber. The entries
        /// OnOffGroupN and IntrusionSimpleOrConfirmedGroupN are kept only when N is at most the
        /// zone count, while the listed global entries are always kept. Example: with 3 working
        /// zones, groups 1 to 3 of both kinds stay and groups 4 to 8 are dropped; with 0 zones, no
        /// group entry stays.
        /// </summary>
        private PlugVdsSecurIpAlarmAddress[] GetAvailableVdsSecurIpAlarmAddresses()
        {
            var available = new List<PlugVdsSecurIpAlarmAddress>();

            // Read once before the loop; the alarm system must be set, as Initialize ensures
            // before the x4003 step reaches this call.
            var zonesNumber = this.m_AlarmSystem.WorkingZonesNumber;

            var pVdsSecurIpAlarmAdresses = (PlugVdsSecurIpAlarmAddress[])Enum.GetValues(typeof(PlugVdsSecurIpAlarmAddress));

            // Set by each matched case before the test below: isSpecial marks a per-group entry
            // and specificValue holds its group number from 1 to 8.
            var isSpecial = false;
            byte specificValue = 0;

            foreach (var pVdsSecurIpAlarmAdress in pVdsSecurIpAlarmAdresses)
            {
                switch (pVdsSecurIpAlarmAdress)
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
                        // Global entries clear both flags so they pass the test unconditionally.
                        isSpecial = false;
                        specificValue = 0;
                        break;
                    case PlugVdsSecurIpAlarmAddress.OnOffGroup1:
                    case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup1:
                        isSpecial = true;
                        specificValue = 1;
                        break;
                    case PlugVdsSecurIpAlarmAddress.OnOffGroup2:
                    case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup2:
                        isSpecial = true;
                        specificValue = 2;
                        break;
                    case PlugVdsSecurIpAlarmAddress.OnOffGroup3:
                    case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup3:
                        isSpecial = true;
                        specificValue = 3;
                        break;
                    case PlugVdsSecurIpAlarmAddress.OnOffGroup4:
                    case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup4:
                        isSpecial = true;
                        specificValue = 4;
                        break;
                    case PlugVdsSecurIpAlarmAddress.OnOffGroup5:
                    case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup5:
                        isSpecial = true;
                        specificValue = 5;
                        break;
                    case PlugVdsSecurIpAlarmAddress.OnOffGroup6:
                    case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup6:
                        isSpecial = true;
                        specificValue = 6;
                        break;
                    case PlugVdsSecurIpAlarmAddress.OnOffGroup7:
                    case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup7:
                        isSpecial = true;
                        specificValue = 7;
                        break;
                    case PlugVdsSecurIpAlarmAddress.OnOffGroup8:
                    case PlugVdsSecurIpAlarmAddress.IntrusionSimpleOrConfirmedGroup8:
                        isSpecial = true;
                        specificValue = 8;
                        break;
                }

                // Keeps a global entry unconditionally, and a group entry when the zone count
                // reaches its number. For OnOffGroup4 with 3 zones, 3 >= 4 is false, so it is
                // dropped.
                if (!isSpecial || (isSpecial && zonesNumber >= specificValue))
                {
                    available.Add(pVdsSecurIpAlarmAdress);
                }
            }

            // The result keeps enum order, which is the order the SecurIp rows are displayed in.
            return available.ToArray();
        }

        /// <summary>
        /// Principal is always offered. Backup is offered when the alarm system has another generic
        /// transmitter device or the device is already set to Backup, so a stored Backup stays
        /// selectable.
        /// </summary>
        private void CreateOperationMode()
        {
            if (this.m_AlarmSystem != null && this.m_PlugDevice != null)
            {
                var title = LocalizationStrings.OperationMode;
                var description = LocalizationStrings.OperationModeDescription;

                var availableOperationModes = new List<PlugOperationMode>();

                availableOperationModes.Add(PlugOperationMode.Principal);

                if (IsAnyOtherGenericTransmittorDevice(this.m_PlugDevice.AddressInova) ||
                    ((IPluggableDevice003Bo) m_PlugDevice).OperationMode == PlugOperationMode.Backup)
                {
                    availableOperationModes.Add(PlugOperationMode.Backup);
                }

                // OperationModeViewModel receives the current mode and the filtered list; apply
                // writes its SelectedItem back to OperationMode.
                m_OperationMode = this.InstantiateParameter(title,
                                                                description,
                                                                () =>
                                                                new OperationModeViewModel(title,
                                                                                            description,
                                                                                           ((IPluggableDevice003Bo)m_PlugDevice).OperationMode,
                                                                                           availableOperationModes));
                Parameters.Add(m_OperationMode);
            }            
        }

        /// <summary>
        /// Drops the first character of the current device's id and counts generic transmitter
        /// devices whose InovaId does not end with the rest. A device whose id ends with that
        /// suffix, such as the current one, is not counted. Example: current "A1234" gives suffix
        /// "1234", so "B1234" is skipped and "B5678" counts, making the result true. The id needs
        /// at least one character for Substring.
        /// </summary>
        private bool IsAnyOtherGenericTransmittorDevice(string currentDeviceInovaId)
        {
            var total = 0;

            if (this.m_AlarmSystem != null && this.m_PlugDevice != null)
            {
                var alarmSystemLearnedDeviceBos = this.m_AlarmSystem.GenericTransmittorDevices;

                // Ajout des transmetteurs génériques
                total += alarmSystemLearnedDeviceBos.Count(alarmSystemLearnedDeviceBo
                                                            => !alarmSystemLearnedDeviceBo.InovaId.EndsWith(currentDeviceInovaId.Substring(1, currentDeviceInovaId.Length - 1)));
            }

            // True as soon as one other device was counted; false when the alarm system or device
            // is null or none differs.
            return total > 0;
        }

        private void SetConnectionMode()
        {
            // Rows are editable only when the base reports connected mode and the device is
            // loaded; otherwise every row in all four groups is disabled.
            var isConnectionMode = this.CheckIfIsConnectedMode() && this.m_PlugDevice != null && this.m_PlugDevice.Loaded;

            this.Parameters.ToList().ForEach(x =>
                {
                x.IsEnabled = isConnectionMode;
            });

            this.Vds2465AlarmParameters.ToList().ForEach(x =>
            {
                x.IsEnabled = isConnectionMode;
            });

            this.VdsSecurIpAlarmParameters.ToList().ForEach(x =>
            {
                x.IsEnabled = isConnectionMode;
            });

            this.Calls.ToList().ForEach(x =>
            {
                x.IsEnabled = isConnectionMode;
            });
        }

        /// <summary>
        /// Re-reads every localized title and description from LocalizationStrings and pushes them
        /// to the stored rows. This includes the address rows held in the dictionaries, whose
        /// labels are rebuilt from their enum keys.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Update defaults labels
            this.UpdateDefaultsLabels(this.m_TensionAnomaliesTransmission, LocalizationStrings.TensionAnomaliesTransmission, LocalizationStrings.TensionAnomaliesTransmissionDescription);
            this.UpdateDefaultsLabels(this.m_PrincipalIpMedia, LocalizationStrings.PrincipalIpMedia, LocalizationStrings.PrincipalIpMediaDescription);
            this.UpdateDefaultsLabels(this.m_PrincipalVocalMedia, LocalizationStrings.PrincipalVocalMedia, LocalizationStrings.PrincipalVocalMediaDescription);
            this.UpdateDefaultsLabels(this.m_StartStopTransmission, LocalizationStrings.StartStopTransmission, LocalizationStrings.StartStopTransmissionDescription);
            this.UpdateDefaultsLabels(this.m_OperationMode, LocalizationStrings.OperationMode, LocalizationStrings.OperationModeDescription);
            this.UpdateDefaultsLabels(this.m_MediaSupervisionGSM, LocalizationStrings.MediaSupervisionGSM, LocalizationStrings.MediaSupervisionGSMDescription);
            this.UpdateDefaultsLabels(this.m_MediaSupervisionADSL, LocalizationStrings.MediaSupervisionADSL, LocalizationStrings.MediaSupervisionADSLDescription);
            this.UpdateDefaultsLabels(this.m_MediaSupervisionRTC, LocalizationStrings.MediaSupervisionRTC, LocalizationStrings.MediaSupervisionRTCDescription);
            // Null when the sector delay was never created, an OutOfBoundsErrorViewModel when out of
            // bounds: neither gets the numeric labels.
            this.UpdateNumericUpDownLabels(this.m_SectorTransmissionDelay as NumericUpDownViewModel, LocalizationStrings.SectorTransmissionDelay, LocalizationStrings.SectorTransmissionDelayDescription, LocalizationStrings.Minutes);
            this.UpdateDefaultsLabels(this.m_TimezoneInformation, LocalizationStrings.TimezoneInformation, string.Empty);
            this.UpdateDefaultsLabels(this.m_Vds2465ConnexionPort, LocalizationStrings.Vds2465ConnexionPort, LocalizationStrings.Vds2465ConnexionPortDescription);
            this.UpdateDefaultsLabels(this.m_Vds2465EncryptionKeyNumber, LocalizationStrings.Vds2465EncryptionKeyNumber, LocalizationStrings.Vds2465EncryptionKeyNumberDescription);
            this.UpdateDefaultsLabels(this.m_Vds2465EncryptionKey, LocalizationStrings.Vds2465EncryptionKey, LocalizationStrings.Vds2465EncryptionKeyDescription);
            this.UpdateDefaultsLabels(this.m_Vds2465PermanentConnexion, LocalizationStrings.Vds2465PermanentConnexion, LocalizationStrings.Vds2465PermanentConnexionDescription);
            this.UpdateDefaultsLabels(this.m_IntrusionTransmissionDelay, LocalizationStrings.IntrusionTransmissionDelay, LocalizationStrings.IntrusionTransmissionDelayDescription);
            this.UpdateDefaultsLabels(this.m_CyclicCall, LocalizationStrings.CyclicCall, LocalizationStrings.CyclicCallDescription);
            this.UpdateDefaultsLabels(this.m_HourFirstCyclicCall, LocalizationStrings.HourFirstCyclicCall, LocalizationStrings.HourFirstCyclicCallDescription);
            this.UpdateDefaultsLabels(this.m_PeriodicityCyclicCall, LocalizationStrings.CyclicCallPeriodicity, LocalizationStrings.CyclicCallPeriodicityDescription);
            // The type test guards the cast used to set the periodicity sub-labels, which are
            // separate from the title and description set just above.
            if (this.m_PeriodicityCyclicCall is PeriodicityCyclicCallViewModel)
            {
                ((PeriodicityCyclicCallViewModel) this.m_PeriodicityCyclicCall).PeriodicityLabel = LocalizationStrings.Period;
                ((PeriodicityCyclicCallViewModel) this.m_PeriodicityCyclicCall).PeriodicityValueLabel = LocalizationStrings.Periodicity;
            }
            // Address rows are relabeled from their enum keys, which also recomputes the SecurIp
            // ordinal prefixes.
            if (m_Vds2465AlarmAddresses != null)
            {
                foreach (var pair in m_Vds2465AlarmAddresses)
                {
                    pair.Value.Title = GetVds2465AlarmAddressesLocalizedKey(pair.Key);
                }
            }
            if (m_VdsSecurIpAlarmAddresses != null)
            {
                foreach (var pair in m_VdsSecurIpAlarmAddresses)
                {
                    pair.Value.Title = GetVdsSecurIpAlarmAddressesLocalizedKey(pair.Key);
                }
            }

            // Rows from the x3003 and x4003 steps, refreshed the same way as the base rows.
            this.UpdateDefaultsLabels(this.m_Vds2465IPPort, LocalizationStrings.VDSIPPort, LocalizationStrings.VDSIPPortDescription);
            this.UpdateDefaultsLabels(this.m_Vds2465GPRSPort, LocalizationStrings.VDSGPRSPort, LocalizationStrings.VDSGPRSPortDescription);
            this.UpdateDefaultsLabels(this.m_VDSAddressAddition, LocalizationStrings.VDSAddressAddition, LocalizationStrings.VDSAddressAdditionDescription);
            this.UpdateDefaultsLabels(this.m_BackupCyclicCallCondition, LocalizationStrings.BackupCyclicCallCondition, LocalizationStrings.BackupCyclicCallConditionDescription);
            this.UpdateDefaultsLabels(this.m_BackupCyclicCallPeriod, LocalizationStrings.BackupCyclicCallPeriod, LocalizationStrings.BackupCyclicCallPeriodDescription);
            this.UpdateDefaultsLabels(this.m_VdsSecurIpInitializationKey, LocalizationStrings.VdsSecurIpInitializationKey, LocalizationStrings.VdsSecurIpInitializationKeyDescription);
            this.UpdateDefaultsLabels(this.m_DeviceNameVdsTransmission, LocalizationStrings.DeviceNameVdsTransmission, LocalizationStrings.DeviceNameVdsTransmissionDescription);
            // The backup period sub-labels are refreshed like the main periodicity row's; the test
            // here is for null only.
            if (this.m_BackupCyclicCallPeriod != null)
            {
                ((PeriodicityCyclicCallViewModel) this.m_BackupCyclicCallPeriod).PeriodicityLabel = LocalizationStrings.Period;
                ((PeriodicityCyclicCallViewModel) this.m_BackupCyclicCallPeriod).PeriodicityValueLabel = LocalizationStrings.Periodicity;
            }
        }

        #endregion
    }
}
