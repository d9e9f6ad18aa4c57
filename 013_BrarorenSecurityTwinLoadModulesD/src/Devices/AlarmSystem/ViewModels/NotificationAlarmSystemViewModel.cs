/*
 * Builds and manages the editable notification settings of an alarm system device as a list of
 * parameter view models, then writes the edited values back to the device object. Initialize
 * stores the device and, for each setting the device does not report as NotVisible, creates a
 * parameter view model, keeps it in a dedicated field and appends it to Parameters. It then sets
 * every parameter's enabled state from the connection state, opens an edit on each and subscribes
 * to its changes. Apply closes the edits and copies each created parameter's selection back to the
 * matching device property, while Cancel only cancels the edits. Some settings exist only when the
 * device object is also an AlarmSystemDevice1103Bo, AlarmSystemDevice2103Bo or
 * AlarmSystemDevice3103Bo, and both Initialize and Apply reach those through a chain of casts that
 * stops at the first failed cast.
 */
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    /// <summary>
    /// ViewModel providing access to the alarm system reporting, management of presence and absences alarms parameters
    /// </summary>
    public class NotificationAlarmSystemViewModel : CommonAlarmSystemViewModel
    {

        #region Fields

        // Corresponds to the sound level of the alarm
        private BaseConfigurationParameterViewModel m_SoundIndicationLevelViewModel;

        // Corresponds to the sound notification activation of the alarm
        private BaseConfigurationParameterViewModel m_SoundNotificationOnOffOnViewModel;

        // Corresponds to the timed alarm notification
        private BaseConfigurationParameterViewModel m_AlarmNotificationTimedViewModel;

        // Corresponds to the OAS function
        private BaseConfigurationParameterViewModel m_FunctionOASViewModel;

        // Corresponds to the alert alarm notification
        private BaseConfigurationParameterViewModel m_WarningNotificationViewModel;

        // Corresponds to the preventive alarm notification
        private BaseConfigurationParameterViewModel m_DissuasionNotificationViewModel;

        // Corresponds to the pre-alarm notification
        private BaseConfigurationParameterViewModel m_PreAlarmNotificationViewModel;

        // Corresponds to the activation on audible signal and doorbell
        private BaseConfigurationParameterViewModel m_FunctionAudibleSignalAndDoorBellViewModel;

        // Corresponds to the radio anti tamper sytem
        private BaseConfigurationParameterViewModel m_RadioAntiTamperSystemDataContext;

        // Corresponds to the anti mask sytem
        private BaseConfigurationParameterViewModel m_AntiMaskSystemDataContext;

        // Corresponds to the radio anti tamper sytem extended
        private BaseConfigurationParameterViewModel m_RadioAntiTamperSystemExtendedDataContext;

        // Corresponds to the anti mask sytem extended
        private BaseConfigurationParameterViewModel m_AntiMaskSystemExtendedDataContext;

        // Corresponds to the anomaly sound signalization
        private BaseConfigurationParameterViewModel m_AnomalySoundSignalization;

        // Sound notification activation (cached parameter)
        private AlarmSystemTypeOfSoundIndicationForIntrusionProtectionCommands? m_SoundNotificationOnOffOn;

        // Timed alarm notification (cached parameter)
        private AlarmSystemFunctionState? m_AlarmNotificationTimed;

        // OAS function (cached parameter)
        private AlarmSystemTriggeringSirenInArmedPresence? m_FunctionOAS;

        // Alert alarm notification (cached parameter)
        private AlarmSystemAudibleSoundIndication? m_WarningNotification;

        // Preventive alarm notification (cached parameter)
        private AlarmSystemAudibleSoundIndication? m_DissuasionNotification;

        // Pre-alarm notification (cached parameter)
        private AlarmSystemAudibleSoundIndication? m_PreAlarmNotification;

        // Activation on audible signal and doorbell (cached parameter)
        private AlarmSystemFunctionState? m_FunctionAudibleSignalAndDoorBell;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the values list.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }

        /// <summary>
        /// Gets or sets a callback when a parameter has changes.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        /// <summary>
        /// Gets or sets Sound notification activation.
        /// </summary>
        /// <value>
        /// The Sound notification activation.
        /// </value>
        private AlarmSystemTypeOfSoundIndicationForIntrusionProtectionCommands SoundNotificationOnOffOn
        {
            // Lazy read: the first access copies the device's
            // TypeOfSoundIndicationForIntrusionProtectionCommands into the nullable cache, and
            // later accesses return the cached copy without reading the device again, so a device
            // change made after that first read is not seen here.
            get
            {
                // An empty nullable is the only "not read yet" marker; nothing in this class
                // clears it again, not even Cleanup.
                if (!m_SoundNotificationOnOffOn.HasValue)
                {
                    m_SoundNotificationOnOffOn = m_AlarmSystem.TypeOfSoundIndicationForIntrusionProtectionCommands;
                }

                return m_SoundNotificationOnOffOn.Value;
            }
            // Assigning only overwrites the cache; the device property itself is written by
            // OnApplyEvent from the parameter view model, not from this setter.
            set
            {
                m_SoundNotificationOnOffOn = value;
            }
        }

        /// <summary>
        /// Gets or sets Timed alarm notification.
        /// </summary>
        /// <value>
        /// The Timed alarm notification.
        /// </value>
        private AlarmSystemFunctionState AlarmNotificationTimed
        {
            // Same lazy pattern as SoundNotificationOnOffOn, backed by the device's
            // ProtectionActiveWarning; it seeds the timed alarm FunctionStateViewModel during
            // Initialize.
            get
            {
                if (!m_AlarmNotificationTimed.HasValue)
                {
                    m_AlarmNotificationTimed = m_AlarmSystem.ProtectionActiveWarning;
                }

                return m_AlarmNotificationTimed.Value;
            }
            // Changes only the cached copy; the device is untouched until apply.
            set
            {
                m_AlarmNotificationTimed = value;
            }
        }

        /// <summary>
        /// Gets or sets OAS function.
        /// </summary>
        /// <value>
        /// The OAS function.
        /// </value>
        private AlarmSystemTriggeringSirenInArmedPresence FunctionOAS
        {
            // Lazy copy of the device's SirenTriggeringInArmedPresence, read once and then served
            // from m_FunctionOAS.
            get
            {
                if (!m_FunctionOAS.HasValue)
                {
                    m_FunctionOAS = m_AlarmSystem.SirenTriggeringInArmedPresence;
                }

                return m_FunctionOAS.Value;
            }
            set
            {
                m_FunctionOAS = value;
            }
        }

        /// <summary>
        /// Gets or sets Alert alarm notification.
        /// </summary>
        /// <value>
        /// The Alert alarm notification.
        /// </value>
        private AlarmSystemAudibleSoundIndication WarningNotification
        {
            // Lazy copy of SoundIndicationWarning; the three sound indication properties share one
            // enum type but each has its own cache field and device property.
            get
            {
                if (!m_WarningNotification.HasValue)
                {
                    m_WarningNotification = m_AlarmSystem.SoundIndicationWarning;
                }

                return m_WarningNotification.Value;
            }
            set
            {
                m_WarningNotification = value;
            }

        }

        /// <summary>
        /// Gets or sets Preventive alarm notification.
        /// </summary>
        /// <value>
        /// The Preventive alarm notification.
        /// </value>
        private AlarmSystemAudibleSoundIndication DissuasionNotification
        {
            // Lazy copy of SoundIndicationDeterrence, kept separately from the warning and
            // pre-alarm values.
            get
            {
                if (!m_DissuasionNotification.HasValue)
                {
                    m_DissuasionNotification = m_AlarmSystem.SoundIndicationDeterrence;
                }

                return m_DissuasionNotification.Value;
            }
            set
            {
                m_DissuasionNotification = value;
            }

        }

        /// <summary>
        /// Gets or sets Pre-alarm notification.
        /// </summary>
        /// <value>
        /// The Pre-alarm notification.
        /// </value>
        private AlarmSystemAudibleSoundIndication PreAlarmNotification
        {
            // Lazy copy of SoundIndicationPrealarm, read on first access only.
            get
            {
                if (!m_PreAlarmNotification.HasValue)
                {
                    m_PreAlarmNotification = m_AlarmSystem.SoundIndicationPrealarm;
                }

                return m_PreAlarmNotification.Value;
            }
            set
            {
                m_PreAlarmNotification = value;
            }
        }

        /// <summary>
        /// Gets or sets Activation on audible signal and doorbell.
        /// </summary>
        /// <value>
        /// The Activation on audible signal and doorbell.
        /// </value>
        private AlarmSystemFunctionState FunctionAudibleSignalAndDoorBell
        {
            // Lazy copy of ActivationOnAudibleSignalAndDoorbell; like AlarmNotificationTimed it
            // seeds a FunctionStateViewModel.
            get
            {
                if (!m_FunctionAudibleSignalAndDoorBell.HasValue)
                {
                    m_FunctionAudibleSignalAndDoorBell = m_AlarmSystem.ActivationOnAudibleSignalAndDoorbell;
                }

                return m_FunctionAudibleSignalAndDoorBell.Value;
            }
            set
            {
                m_FunctionAudibleSignalAndDoorBell = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="NotificationAlarmSystemViewModel" /> class.
        /// </summary>
        public NotificationAlarmSystemViewModel()
        {
            // An ObservableCollection raises change notifications when Initialize appends
            // parameters, so a view bound to Parameters sees additions.
            Parameters = new System.Collections.ObjectModel.ObservableCollection<BaseConfigurationParameterViewModel>();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Initializes the specified alarm system.
        /// </summary>
        /// <param name="alarmSystem">The alarm system.</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem)
        {
            // The device is stored even when null; in that case no parameter is created and the
            // collection stays as it was.
            m_AlarmSystem = alarmSystem;
            if (m_AlarmSystem != null)
            {
                // Both locals are reused by every block below; each block assigns them just before
                // building its parameter.
                string title;
                string description;

                #region SoundIndicationLevel

                // Called first, so the sound level parameter is the first entry; the order of
                // Parameters follows the order of these calls.
                HandleSoundIndicationLevelExtended();

                #endregion

                #region Sound notification On/Off/On

                // Any visibility other than NotVisible creates the parameter; when it is skipped
                // the field stays null, and OnApplyEvent's null checks then leave the device
                // property unchanged.
                if (m_AlarmSystem.GetParameterVisibility<AlarmSystemTypeOfSoundIndicationForIntrusionProtectionCommands>(x => x.TypeOfSoundIndicationForIntrusionProtectionCommands) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.SoundNotificationOnOffOn;
                    description =
                        LocalizationStrings.SoundNotificationOnOffOnDescription;
                    // The instance is kept in its own field as well as in the list so that
                    // OnApplyEvent and OnCultureInfoChangedEvent can reach it and cast it back to
                    // SoundNotificationOnOffOnViewModel.
                    m_SoundNotificationOnOffOnViewModel = InstantiateParameter(title, description,
                        () => new SoundNotificationOnOffOnViewModel(title, description, SoundNotificationOnOffOn));
                    Parameters.Add(m_SoundNotificationOnOffOnViewModel);
                }

                #endregion

                #region Alarm notification timed

                // Visibility is looked up through the property selector; only NotVisible hides the
                // timed alarm setting.
                if (m_AlarmSystem.GetParameterVisibility<AlarmSystemFunctionState>(x => x.ProtectionActiveWarning) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.AlarmNotificationTimed;
                    description =
                        LocalizationStrings.AlarmNotificationTimedDescription;
                    // The initial selection comes through the lazy AlarmNotificationTimed
                    // property, which fills its cache on this first read.
                    m_AlarmNotificationTimedViewModel = InstantiateParameter(title, description,
                        () => new FunctionStateViewModel(title, description, AlarmNotificationTimed));
                    Parameters.Add(m_AlarmNotificationTimedViewModel);
                }

                #endregion

                #region Function OAS

                // The OAS setting is added only when the siren triggering in armed presence
                // property is not NotVisible.
                if (m_AlarmSystem.GetParameterVisibility<AlarmSystemTriggeringSirenInArmedPresence>(x => x.SirenTriggeringInArmedPresence) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.FunctionOAS;
                    // The same string serves as title and description, and
                    // OnCultureInfoChangedEvent repeats that pairing when relabelling.
                    description =
                        LocalizationStrings.FunctionOAS;
                    m_FunctionOASViewModel = InstantiateParameter(title, description,
                        () => new FunctionOASViewModel(title, description, FunctionOAS));
                    Parameters.Add(m_FunctionOASViewModel);
                }

                #endregion

                #region Sound Notification

                // Warning, deterrence and pre-alarm are three independent checks, so any subset of
                // them can appear, in this fixed order.
                if (m_AlarmSystem.GetParameterVisibility<AlarmSystemAudibleSoundIndication>(x => x.SoundIndicationWarning) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.WarningNotification;
                    description = LocalizationStrings.WarningNotification;
                    // All three sound indications use SoundNotificationViewModel; apply tells them
                    // apart only by the field each is stored in.
                    m_WarningNotificationViewModel = InstantiateParameter(title, description,
                        () => new SoundNotificationViewModel(title, description, WarningNotification));
                    Parameters.Add(m_WarningNotificationViewModel);
                }

                if (m_AlarmSystem.GetParameterVisibility<AlarmSystemAudibleSoundIndication>(x => x.SoundIndicationDeterrence) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DissuasionNotification;
                    description =
                        LocalizationStrings.DissuasionNotification;
                    m_DissuasionNotificationViewModel = InstantiateParameter(title, description,
                        () => new SoundNotificationViewModel(title, description, DissuasionNotification));
                    Parameters.Add(m_DissuasionNotificationViewModel);
                }

                if (m_AlarmSystem.GetParameterVisibility<AlarmSystemAudibleSoundIndication>(x => x.SoundIndicationPrealarm) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.PrealarmNotification;
                    description = LocalizationStrings.PrealarmNotification;
                    m_PreAlarmNotificationViewModel = InstantiateParameter(title, description,
                        () => new SoundNotificationViewModel(title, description, PreAlarmNotification));
                    Parameters.Add(m_PreAlarmNotificationViewModel);
                }

                #endregion

                #region Function audible signal and doorbell

                // Visibility check for the audible signal and doorbell function; a hidden setting
                // leaves its field null.
                if (m_AlarmSystem.GetParameterVisibility<AlarmSystemFunctionState>(x => x.ActivationOnAudibleSignalAndDoorbell) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.FunctionAudibleSignalAndDoorBell;
                    description = LocalizationStrings.FunctionAudibleSignalAndDoorBell;
                    // Uses FunctionStateViewModel like the timed alarm setting, seeded from the
                    // lazy FunctionAudibleSignalAndDoorBell property.
                    m_FunctionAudibleSignalAndDoorBellViewModel = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, FunctionAudibleSignalAndDoorBell));
                    Parameters.Add(m_FunctionAudibleSignalAndDoorBellViewModel);
                }

                #endregion

                #region Antitamper system detection and anti-mask system

                // Adds either the extended or the basic tamper and mask pair, never both,
                // depending on the device type.
                HandleRadioAntiTamperSystemAndAntiMaskSystemExtended();

                #endregion

                #region Extended Alarm System 1-1-0-3

                // The as cast yields null for any other device type, and the chain then adds
                // nothing more.
                InitializeExtendedx1103(m_AlarmSystem as AlarmSystemDevice1103Bo);

                #endregion
                
            }

            // Runs even when no device was given; with a null device every parameter is disabled.
            SetConnectionMode();

            // hook
            Parameters.ToList().ForEach(x =>
            {
                x.BeginEdit();
                // Each change is forwarded through OnValueChanged to the public ValueChanged
                // callback.
                x.ValueChanged += OnValueChanged;
            });
        }

        /// <summary>
        /// First link of the chain: continues only when the device object is an
        /// AlarmSystemDevice1103Bo and then tries the 2103 level.
        /// </summary>
        private void InitializeExtendedx1103(AlarmSystemDevice1103Bo alarmSystem)
        {
            if (alarmSystem != null)
            {
                InitializeExtendedx2103(alarmSystem as AlarmSystemDevice2103Bo);
            }
        }

        /// <summary>
        /// Second link: continues to the 3103 level only when the object is also an
        /// AlarmSystemDevice2103Bo; it adds no parameters of its own, because the 2103 tamper
        /// settings are added by HandleRadioAntiTamperSystemAndAntiMaskSystemExtended.
        /// </summary>
        private void InitializeExtendedx2103(AlarmSystemDevice2103Bo alarmSystem)
        {
            if (alarmSystem != null)
            {
                InitializeExtendedx3103(alarmSystem as AlarmSystemDevice3103Bo);
            }
        }

        /// <summary>
        /// Last link: only here are settings specific to AlarmSystemDevice3103Bo added.
        /// </summary>
        private void InitializeExtendedx3103(AlarmSystemDevice3103Bo alarmSystem)
        {
            if (alarmSystem != null)
            {
                string title;
                string description;

                #region Anomaly sound signalization

                // The anomaly setting is added only if the 3103 device does not report it as
                // NotVisible.
                if (alarmSystem.GetParameterVisibility<AlarmSystemFunctionState>(x => x.AnomalySoundSignalization) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.AnomalySoundSignalization;
                    description = LocalizationStrings.AnomalySoundSignalizationDescription;
                    // The initial value is read straight from the device each time, with no cached
                    // property in between.
                    m_AnomalySoundSignalization = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, alarmSystem.AnomalySoundSignalization));
                    Parameters.Add(m_AnomalySoundSignalization);
                }

                #endregion
            }

        }

        /// <summary>
        /// Handles the radio anti tamper system and anti mask system.
        /// </summary>
        private void HandleRadioAntiTamperSystemAndAntiMaskSystemExtended()
        {
            // The type test below picks one of two branches, so a device gets either the extended
            // pair or the basic pair of tamper and mask parameters.
            string title;
            string description;
            // This test is direct and does not go through the 1103 link used by
            // InitializeExtendedx1103.
            if (m_AlarmSystem is AlarmSystemDevice2103Bo)
            {
                AlarmSystemDevice2103Bo alarmSystem = m_AlarmSystem as AlarmSystemDevice2103Bo;

                #region Radio anti tamper system extended

                // Extended radio tamper detection uses the
                // AlarmSystemAntiTamperDetectionSystemExtended enum and
                // DetectionNotificationExtendedViewModel; OnApplyEventExtendedx2103 writes it
                // back.
                if (alarmSystem.GetParameterVisibility<AlarmSystemAntiTamperDetectionSystemExtended>(x => x.RadioAntiTamperSystemExtended) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DetectionOfRadioGlare;
                    description = LocalizationStrings.DetectionOfRadioGlareAlarmDescription;
                    m_RadioAntiTamperSystemExtendedDataContext = InstantiateParameter(title, description,
                        () => new DetectionNotificationExtendedViewModel(title, description, alarmSystem.RadioAntiTamperSystemExtended));
                    Parameters.Add(m_RadioAntiTamperSystemExtendedDataContext);
                }

                #endregion

                #region Anti mask system extended

                // Extended anti-mask setting, added under its own visibility check.
                if (alarmSystem.GetParameterVisibility<AlarmSystemAntiTamperDetectionSystemExtended>(x => x.AntiMaskSystemExtended) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.AntiTamperDetectionSystem;
                    description = LocalizationStrings.AntiTamperDetectionSystemDescription;
                    m_AntiMaskSystemExtendedDataContext = InstantiateParameter(title, description,
                        () => new DetectionNotificationExtendedViewModel(title, description, alarmSystem.AntiMaskSystemExtended));
                    Parameters.Add(m_AntiMaskSystemExtendedDataContext);
                }

                #endregion
            }
            else
            {
                #region Radio anti tamper system

                // Basic radio tamper detection for devices that are not AlarmSystemDevice2103Bo,
                // written back in OnApplyEvent's own region.
                if (m_AlarmSystem.GetParameterVisibility<AlarmSystemAntiTamperDetectionSystem>(x => x.RadioAntiTamperSystem) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DetectionOfRadioGlare;
                    description = LocalizationStrings.DetectionOfRadioGlareAlarmDescription;
                    m_RadioAntiTamperSystemDataContext = InstantiateParameter(title, description,
                        () => new DetectionNotificationViewModel(title, description, m_AlarmSystem.RadioAntiTamperSystem));
                    Parameters.Add(m_RadioAntiTamperSystemDataContext);
                }

                #endregion

                #region Anti mask system

                // Basic anti-mask setting, with the same visibility rule as the others.
                if (m_AlarmSystem.GetParameterVisibility<AlarmSystemAntiTamperDetectionSystem>(x => x.AntiMaskSystem) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.AntiTamperDetectionSystem;
                    description = LocalizationStrings.AntiTamperDetectionSystemDescription;
                    m_AntiMaskSystemDataContext = InstantiateParameter(title, description,
                        () => new DetectionNotificationViewModel(title, description, m_AlarmSystem.AntiMaskSystem));
                    Parameters.Add(m_AntiMaskSystemDataContext);
                }

                #endregion
            }

        }

        /// <summary>
        /// Handles the sound indication level extended.
        /// </summary>
        private void HandleSoundIndicationLevelExtended()
        {
            // Picks the allowed range of the sound level, then adds the numeric parameter if the
            // level is visible.
            string title;
            string description;
            int minValue;
            int maxValue;

            // An AlarmSystemDevice3103Bo supplies its extended min and max; any other device uses
            // the standard SoundIndicationLevelMin and SoundIndicationLevelMax.
            if (m_AlarmSystem is AlarmSystemDevice3103Bo)
            {
                AlarmSystemDevice3103Bo alarmSystem = m_AlarmSystem as AlarmSystemDevice3103Bo;
                // The range is read even when the level turns out not to be visible below.
                minValue = alarmSystem.SoundIndicationLevelExtendedMin();
                maxValue = alarmSystem.SoundIndicationLevelExtendedMax();
            }
            else
            {
                minValue = m_AlarmSystem.SoundIndicationLevelMin();
                maxValue = m_AlarmSystem.SoundIndicationLevelMax();
            }

            // The level is a byte on the device, hence the byte type argument to the visibility
            // lookup.
            if (m_AlarmSystem.GetParameterVisibility<byte>(x => x.SoundIndicationLevel) != ParameterVisibility.NotVisible)
            {
                title = LocalizationStrings.SoundIndicationLevel;
                description = LocalizationStrings.SoundIndicationLevelDescription;
                // The computed minValue and maxValue are passed to the numeric editor together
                // with the current device level, decimal.One and 0.
                m_SoundIndicationLevelViewModel = InstantiateParameter(title, description,
                                        () => new NumericUpDownViewModel(title, description, m_AlarmSystem.SoundIndicationLevel, decimal.One, minValue,
                                                maxValue, 0));
                // Added before any other parameter, because Initialize calls this method first.
                Parameters.Add(m_SoundIndicationLevelViewModel);
            }
        }

        /// <summary>
        /// Sets the connection mode.
        /// </summary>
        private void SetConnectionMode()
        {
            // Parameters are enabled only when connected mode is on, a device is present and the
            // device reports Loaded; if any of the three is false, every parameter is disabled.
            var isConnectionMode = CheckIfIsConnectedMode() && m_AlarmSystem != null && m_AlarmSystem.Loaded;
            // Sets the flag on every parameter, including the extended and 3103 ones.
            Parameters.ToList().ForEach(x => x.IsEnabled = isConnectionMode);
        }

        #endregion

        #region Overriden methods

        /// <summary>
        /// Called when [culture information changed event].
        /// </summary>
        /// <param name="cultureInfo">The culture information.</param>
        protected override void OnCultureInfoChangedEvent(System.Globalization.CultureInfo cultureInfo)
        {
            // synchronize 
            UpdateDefaultsLabels(m_SoundIndicationLevelViewModel, LocalizationStrings.SoundIndicationLevel,
                LocalizationStrings.SoundIndicationLevelDescription);

            // synchronize 
            UpdateDefaultsLabels(m_SoundNotificationOnOffOnViewModel, LocalizationStrings.SoundNotificationOnOffOn,
                LocalizationStrings.SoundNotificationOnOffOnDescription);

            // synchronize 
            UpdateDefaultsLabels(m_AlarmNotificationTimedViewModel, LocalizationStrings.AlarmNotificationTimed,
                LocalizationStrings.AlarmNotificationTimedDescription);

            // synchronize 
            UpdateDefaultsLabels(m_FunctionOASViewModel, LocalizationStrings.FunctionOAS,
                LocalizationStrings.FunctionOAS);

            // synchronize 
            UpdateDefaultsLabels(m_WarningNotificationViewModel, LocalizationStrings.WarningNotification,
                LocalizationStrings.WarningNotification);

            // synchronize 
            UpdateDefaultsLabels(m_DissuasionNotificationViewModel, LocalizationStrings.DissuasionNotification,
                LocalizationStrings.DissuasionNotification);

            // synchronize 
            UpdateDefaultsLabels(m_PreAlarmNotificationViewModel, LocalizationStrings.PrealarmNotification,
                LocalizationStrings.PrealarmNotification);

            // synchronize 
            UpdateDefaultsLabels(m_FunctionAudibleSignalAndDoorBellViewModel, LocalizationStrings.FunctionAudibleSignalAndDoorBell,
                LocalizationStrings.FunctionAudibleSignalAndDoorBell);

            // synchronize 
            UpdateDefaultsLabels(m_RadioAntiTamperSystemDataContext, LocalizationStrings.DetectionOfRadioGlare,
                LocalizationStrings.DetectionOfRadioGlareDescription);

            // synchronize 
            UpdateDefaultsLabels(m_AntiMaskSystemDataContext, LocalizationStrings.AntiTamperDetectionSystem,
                LocalizationStrings.AntiTamperDetectionSystemDescription);

            // synchronize 
            UpdateDefaultsLabels(m_RadioAntiTamperSystemExtendedDataContext, LocalizationStrings.DetectionOfRadioGlare,
                LocalizationStrings.DetectionOfRadioGlareDescription);

            // synchronize 
            UpdateDefaultsLabels(m_AntiMaskSystemExtendedDataContext, LocalizationStrings.AntiTamperDetectionSystem,
                LocalizationStrings.AntiTamperDetectionSystemDescription);

            // synchronize 
            UpdateDefaultsLabels(m_AnomalySoundSignalization, LocalizationStrings.AnomalySoundSignalization,
                LocalizationStrings.AnomalySoundSignalizationDescription);

            // The labels of every parameter field are refreshed from LocalizationStrings before
            // the base handler runs; fields of settings that were never created are still null at
            // this point.
            base.OnCultureInfoChangedEvent(cultureInfo);
        }

        /// <summary>
        /// Occurs when a value has changed.
        /// </summary>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            // Nothing is raised when no callback is set.
            if (ValueChanged != null)
            {
                // The callback gets this view model as source and null for both old and new
                // values, so a listener learns only that something changed, not what.
                ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// Called when [apply event].
        /// </summary>
        protected override void OnApplyEvent()
        {
            // Edits are closed first so that the reads below see the committed values.
            Parameters.ToList().ForEach(x => x.EndEdit());

            #region SoundIndicationLevel

            // Each write is guarded: the field must exist, meaning the setting was created in
            // Initialize, and its IsOutOfBoundsError must be false; otherwise the device keeps its
            // old value.
            if (m_SoundIndicationLevelViewModel != null && !m_SoundIndicationLevelViewModel.IsOutOfBoundsError)
            {
                // The decimal value is turned into invariant text and parsed as a byte, e.g. a
                // value of 7 becomes "7" and then the byte 7; this needs a whole number from 0 to
                // 255, or byte.Parse throws.
                m_AlarmSystem.SoundIndicationLevel =
                    byte.Parse(
                        ((NumericUpDownViewModel)m_SoundIndicationLevelViewModel).Value.ToString(System.Globalization.CultureInfo.InvariantCulture),
                        System.Globalization.CultureInfo.InvariantCulture);
            }

            #endregion

            #region Sound notification On/Off/On

            if (m_SoundNotificationOnOffOnViewModel != null && !m_SoundNotificationOnOffOnViewModel.IsOutOfBoundsError)
            {
                // The cast matches the type built for this field in Initialize; SelectedItem goes
                // directly to the device, not through the cached property.
                m_AlarmSystem.TypeOfSoundIndicationForIntrusionProtectionCommands = ((SoundNotificationOnOffOnViewModel)m_SoundNotificationOnOffOnViewModel).SelectedItem;
            }

            #endregion

            #region Alarm notification timed

            if (m_AlarmNotificationTimedViewModel != null && !m_AlarmNotificationTimedViewModel.IsOutOfBoundsError)
            {
                // Written to ProtectionActiveWarning, the same device property the lazy
                // AlarmNotificationTimed getter read from.
                m_AlarmSystem.ProtectionActiveWarning = ((FunctionStateViewModel)m_AlarmNotificationTimedViewModel).SelectedItem;
            }

            #endregion

            #region Function OAS

            if (m_FunctionOASViewModel != null && !m_FunctionOASViewModel.IsOutOfBoundsError)
            {
                // Writes the OAS selection to SirenTriggeringInArmedPresence.
                m_AlarmSystem.SirenTriggeringInArmedPresence = ((FunctionOASViewModel)m_FunctionOASViewModel).SelectedItem;
            }

            #endregion

            #region Sound notification

            if (m_WarningNotificationViewModel != null && !m_WarningNotificationViewModel.IsOutOfBoundsError)
            {
                // The three sound indications are written independently; a hidden or out-of-bounds
                // one leaves its device property as it was.
                m_AlarmSystem.SoundIndicationWarning = ((SoundNotificationViewModel)m_WarningNotificationViewModel).SelectedItem;
            }

            if (m_DissuasionNotificationViewModel != null && !m_DissuasionNotificationViewModel.IsOutOfBoundsError)
            {
                m_AlarmSystem.SoundIndicationDeterrence = ((SoundNotificationViewModel)m_DissuasionNotificationViewModel).SelectedItem;
            }

            if (m_PreAlarmNotificationViewModel != null && !m_PreAlarmNotificationViewModel.IsOutOfBoundsError)
            {
                m_AlarmSystem.SoundIndicationPrealarm = ((SoundNotificationViewModel)m_PreAlarmNotificationViewModel).SelectedItem;
            }

            #endregion

            #region Function audible signal and doorbell

            if (m_FunctionAudibleSignalAndDoorBellViewModel != null && !m_FunctionAudibleSignalAndDoorBellViewModel.IsOutOfBoundsError)
            {
                // Writes the doorbell and audible signal state back to the device.
                m_AlarmSystem.ActivationOnAudibleSignalAndDoorbell = ((FunctionStateViewModel)m_FunctionAudibleSignalAndDoorBellViewModel).SelectedItem;
            }

            #endregion

            #region Radio anti tamper system

            // Only the basic branch of HandleRadioAntiTamperSystemAndAntiMaskSystemExtended fills
            // this field, so for AlarmSystemDevice2103Bo devices it stays null and this block is
            // skipped.
            if (m_RadioAntiTamperSystemDataContext != null && !m_RadioAntiTamperSystemDataContext.IsOutOfBoundsError)
            {
                m_AlarmSystem.RadioAntiTamperSystem = ((DetectionNotificationViewModel)m_RadioAntiTamperSystemDataContext).SelectedItem;
            }

            #endregion

            #region Anti mask system

            // Same rule for the basic anti-mask setting.
            if (m_AntiMaskSystemDataContext != null && !m_AntiMaskSystemDataContext.IsOutOfBoundsError)
            {
                m_AlarmSystem.AntiMaskSystem = ((DetectionNotificationViewModel)m_AntiMaskSystemDataContext).SelectedItem;
            }

            #endregion

            #region Extended Alarm System 1-1-0-3

            // The extended settings are written through the same chain of casts as in Initialize,
            // stopping at the first level the device object does not match.
            OnApplyEventExtendedx1103(m_AlarmSystem as AlarmSystemDevice1103Bo);

            #endregion
            
        }

        /// <summary>
        /// Passes on to the 2103 level only for an AlarmSystemDevice1103Bo.
        /// </summary>
        private void OnApplyEventExtendedx1103(AlarmSystemDevice1103Bo alarmSystem)
        {
            if (alarmSystem != null)
            {
                OnApplyEventExtendedx2103(alarmSystem as AlarmSystemDevice2103Bo);
            }
        }

        /// <summary>
        /// Writes the two extended tamper and mask settings, then tries the 3103 level.
        /// </summary>
        private void OnApplyEventExtendedx2103(AlarmSystemDevice2103Bo alarmSystem)
        {
            if (alarmSystem != null)
            {
                #region Radio anti tamper system extended

                // Filled only when HandleRadioAntiTamperSystemAndAntiMaskSystemExtended took its
                // extended branch.
                if (m_RadioAntiTamperSystemExtendedDataContext != null && !m_RadioAntiTamperSystemExtendedDataContext.IsOutOfBoundsError)
                {
                    alarmSystem.RadioAntiTamperSystemExtended = ((DetectionNotificationExtendedViewModel)m_RadioAntiTamperSystemExtendedDataContext).SelectedItem;
                }

                #endregion

                #region Anti mask system extended

                if (m_AntiMaskSystemExtendedDataContext != null && !m_AntiMaskSystemExtendedDataContext.IsOutOfBoundsError)
                {
                    alarmSystem.AntiMaskSystemExtended = ((DetectionNotificationExtendedViewModel)m_AntiMaskSystemExtendedDataContext).SelectedItem;
                }

                #endregion

                // Continues only when the object is also an AlarmSystemDevice3103Bo.
                OnApplyEventExtendedx3103(alarmSystem as AlarmSystemDevice3103Bo);
            }
        }

        /// <summary>
        /// Last link of the apply chain, for the anomaly sound setting.
        /// </summary>
        private void OnApplyEventExtendedx3103(AlarmSystemDevice3103Bo alarmSystem)
        {
            if (alarmSystem != null)
            {
                #region Anomaly sound signalization

                if (alarmSystem != null && m_AnomalySoundSignalization != null && !m_AnomalySoundSignalization.IsOutOfBoundsError)
                {
                    // Writes the anomaly selection straight to the 3103 device property.
                    alarmSystem.AnomalySoundSignalization = ((FunctionStateViewModel)m_AnomalySoundSignalization).SelectedItem;
                }

                #endregion
            }
        }

        /// <summary>
        /// Called when [cancel event].
        /// </summary>
        protected override void OnCancelEvent()
        {
            // Only cancels the pending edit of each parameter; no device property is written.
            Parameters.ToList().ForEach(x => x.CancelEdit());
        }

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            // Base cleanup runs first; then each parameter is unsubscribed from OnValueChanged so
            // it no longer calls back into this view model, and is cleaned up itself.
            base.Cleanup();

            Parameters.ToList().ForEach(x =>
                                            {
                                                x.ValueChanged -= OnValueChanged;
                                                x.Cleanup();
                                            });

            // With the fields cleared, a later apply or culture change finds null fields and skips
            // them; the Parameters collection itself still holds the items.
            m_SoundIndicationLevelViewModel = null;
            m_SoundNotificationOnOffOnViewModel = null;
            m_AlarmNotificationTimedViewModel = null;
            m_FunctionOASViewModel = null;
            m_WarningNotificationViewModel = null;
            m_DissuasionNotificationViewModel = null;
            m_PreAlarmNotificationViewModel = null;
            m_FunctionAudibleSignalAndDoorBellViewModel = null;
            m_RadioAntiTamperSystemDataContext = null;
            m_AntiMaskSystemDataContext = null;
            m_RadioAntiTamperSystemExtendedDataContext = null;
            m_AntiMaskSystemExtendedDataContext = null;
            m_AnomalySoundSignalization = null;
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        public override void Validate()
        {
            // The result of TestIsValid over the whole collection is stored in the inherited
            // m_ValidationSucceed flag.
            m_ValidationSucceed = TestIsValid(Parameters);
        }

        /// <summary>
        /// Sets as a printable ViewModel.
        /// </summary>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // The IsPrinting flag makes this run once; any later call does nothing.
            if (IsPrinting == false)
            {
                if (Parameters != null)
                {
                    // Null entries are skipped; every other parameter is disabled and then
                    // receives the same parameters dictionary.
                    Parameters.ToList().ForEach(x =>
                    {
                        if (x != null)
                        {
                            // overrided
                            x.IsEnabled = false;

                            // propagated
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });
                }

                // Set even when Parameters is null, so a later call still does nothing.
                IsPrinting = true;
            }
        }

        #endregion
    }
}
