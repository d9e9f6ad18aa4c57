/*
 * Builds the editing panel for an alarm device's configuration and writes the edited settings back
 * to the device object. Initialize asks the device which settings are visible. For each visible
 * setting it creates a parameter view model through InstantiateParameter, keeps it in a field and
 * adds it to Parameters. It then sets whether the parameters are enabled, opens an edit session on
 * each one and subscribes to its value changes. OnApplyEvent commits the edits and copies every
 * kept, in-bounds value into m_Alarm. OnCancelEvent rolls the edits back, a culture change reloads
 * the labels, and Cleanup detaches everything, so Initialize must run before any of these.
 */
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Alarm;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.ViewModels
{
    /// <summary>
    /// ViewModel for the AlarmNotification bo.
    /// </summary>
    public class AlarmNotificationViewModel : CommonDeviceViewModel
    {
        #region private members
        /// <summary>
        /// Device object that supplies visibility, initial values, ranges and option lists in
        /// Initialize, and that receives the edited values in OnApplyEvent.
        /// </summary>
        private IAlarmDeviceBo m_Alarm;
        /// <summary>
        /// Each field below holds the view model of one device setting; it stays null when the
        /// setting is not visible or when Initialize got a null alarm or alarm system, and Cleanup
        /// sets it back to null.
        /// </summary>
        private BaseConfigurationParameterViewModel m_BellSoundingDelayViewModel;
        private BaseConfigurationParameterViewModel m_BellSoundingIntrusionDurationViewModel;
        /// <summary>
        /// Holds a TextBoxIntegerValidatorViewModel measured in minutes, unlike the two
        /// bell-sounding fields above, which use seconds.
        /// </summary>
        private BaseConfigurationParameterViewModel m_IntrusionFlashDuration;
        private BaseConfigurationParameterViewModel m_AcknowledgmentSoundLevel;
        /// <summary>
        /// Despite its name, this field carries the fire alarm signalization setting.
        /// </summary>
        private BaseConfigurationParameterViewModel m_AlarmSignalization;
        private BaseConfigurationParameterViewModel m_BellSoundingAttenuatedPower;
        private BaseConfigurationParameterViewModel m_ModulationType;
        private BaseConfigurationParameterViewModel m_ActivationOnAudibleSignalAndDoorbell;
        private BaseConfigurationParameterViewModel m_IntrusionPresenceIndication;
        private BaseConfigurationParameterViewModel m_IntrusionLocalizationViewModel;
        private BaseConfigurationParameterViewModel m_AlarmVariableOnOffSignalizationType;
        private BaseConfigurationParameterViewModel m_AlarmVariableProtectionWarning;
        private BaseConfigurationParameterViewModel m_TriggeringInArmedPresence;
        /// <summary>
        /// The three indication-type fields share one view model type and one option list and
        /// differ only in the device property they read and write.
        /// </summary>
        private BaseConfigurationParameterViewModel m_IndicationTypeWarning;
        private BaseConfigurationParameterViewModel m_IndicationTypeDeterrence;
        private BaseConfigurationParameterViewModel m_IndicationTypePrealarm;
        #endregion
        #region properties
        /// <summary>
        /// Gets or sets the value changed.
        /// </summary>
        /// <value>
        /// The value changed.
        /// </value>
        public ValueChangedDelegate ValueChanged { get; set; }
        /// <summary>
        /// Parameters of the viewmodel.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }
        #endregion
        #region constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public AlarmNotificationViewModel()
            : base()
        {
            // An ObservableCollection raises change notifications as items are added, so anything
            // bound to Parameters sees each setting as Initialize appends it.
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
        }
        #endregion
        #region public methods
        /// <summary>
        /// Initialize with the specified alarm system and alarm.
        /// </summary>
        /// <param name="alarmSystem">The alarm system.</param>
        /// <param name="alarm">The alarm.</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, IAlarmDeviceBo alarm)
        {
            // The alarm is stored even when null, because SetConnectionMode below reads it to
            // decide the enabled state.
            m_Alarm = alarm;

            // When either argument is null, no setting is added, and the rest of the method runs
            // over whatever Parameters already holds.
            if ((m_Alarm != null) && (alarmSystem != null))
            {
                // These two locals are reassigned for every setting and are also captured by the
                // factory lambdas passed to InstantiateParameter.
                string title;
                string description;

                //bell sounding
                if (m_Alarm.GetParameterVisibility<byte>(x => x.IntrusionBellSoundingDelay) != ParameterVisibility.NotVisible)
                {
                    // Any visibility other than NotVisible adds the setting; the lambda only names
                    // the device property whose visibility is requested.
                    title = LocalizationStrings.BellSoundingDelay;
                    description = LocalizationStrings.BellSoundingDelayDescription;
                    // The byte value is widened to int for the text box, and the device supplies
                    // the allowed minimum and maximum, so the range follows the device model
                    // rather than a constant.
                    m_BellSoundingDelayViewModel = InstantiateParameter(title, description, () => { return new TextBoxIntegerValidatorViewModel(title, description, (int)m_Alarm.IntrusionBellSoundingDelay, LocalizationStrings.Second, m_Alarm.IntrusionBellSoundingDelayMin(), m_Alarm.IntrusionBellSoundingDelayMax()); });
                    // The order of the Add calls sets the order of Parameters, which every later
                    // loop and Validate walk.
                    Parameters.Add(m_BellSoundingDelayViewModel);
                }

                //bell sounding
                if (m_Alarm.GetParameterVisibility<byte>(x => x.IntrusionBellSoundingDuration) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.BellSoundingIntrusionDuration;
                    description = LocalizationStrings.BellSoundingIntrusionDurationDescription;
                    // Same pattern as the delay: current byte value, seconds unit, and the
                    // device's own minimum and maximum for the duration.
                    m_BellSoundingIntrusionDurationViewModel = InstantiateParameter(title, description, () => { return new TextBoxIntegerValidatorViewModel(title, description, (int)m_Alarm.IntrusionBellSoundingDuration, LocalizationStrings.Second, m_Alarm.IntrusionBellSoundingDurationMin(), m_Alarm.IntrusionBellSoundingDurationMax()); });
                    Parameters.Add(m_BellSoundingIntrusionDurationViewModel);
                }

                if (m_Alarm.GetParameterVisibility<byte>(x => x.IntrusionFlashDuration) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.IntrusionFlashDuration;
                    description = LocalizationStrings.IntrusionFlashDurationDescription;
                    // The flash duration is labelled in minutes, and OnCultureInfoChangedEvent
                    // must repeat that unit when it refreshes this text box.
                    m_IntrusionFlashDuration = InstantiateParameter(title, description, () => { return new TextBoxIntegerValidatorViewModel(title, description, (int)m_Alarm.IntrusionFlashDuration, LocalizationStrings.Minutes, m_Alarm.IntrusionFlashDurationMin(), m_Alarm.IntrusionFlashDurationMax()); });
                    Parameters.Add(m_IntrusionFlashDuration);
                }

                if (m_Alarm.GetParameterVisibility<AlarmIntrusionPresenceIndication>(x => x.IntrusionPresenceIndication) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.IntrusionPresenceIndication;
                    description = LocalizationStrings.IntrusionPresenceIndicationDescription;
                    // Enum-valued settings get a dedicated view model seeded only with the current
                    // value; OnApplyEvent reads it back through SelectedItem.
                    m_IntrusionPresenceIndication = InstantiateParameter(title, description, () => { return new IntrusionPresenceIndicationViewModel(title, description, m_Alarm.IntrusionPresenceIndication); });
                    Parameters.Add(m_IntrusionPresenceIndication);
                }

                if (m_Alarm.GetParameterVisibility<AlarmIntrusionLocalization>(x => x.IntrusionLocalization) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.IntrusionLocalization;
                    description = LocalizationStrings.IntrusionLocalizationDescription;
                    // The localization setting follows the same pattern, and OnApplyEvent casts
                    // this field back to IntrusionLocalizationViewModel.
                    m_IntrusionLocalizationViewModel = InstantiateParameter(title, description, () => { return new IntrusionLocalizationViewModel(title, description, m_Alarm.IntrusionLocalization); });
                    Parameters.Add(m_IntrusionLocalizationViewModel);
                }

                if (m_Alarm.GetParameterVisibility<byte>(x => x.AcknowledgmentSoundLevel) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.AcknowledgmentSoundLevel;
                    description = LocalizationStrings.AcknowledgmentSoundLevelDescription;
                    // The sound level is the only NumericUpDownViewModel; its byte value and
                    // device range are converted to decimal here, and OnApplyEvent converts the
                    // value back to byte through invariant-culture text.
                    m_AcknowledgmentSoundLevel = InstantiateParameter(title, description, () => { return new NumericUpDownViewModel(title, description, (decimal)m_Alarm.AcknowledgmentSoundLevel, 1M, (decimal)m_Alarm.AcknowledgmentSoundLevelMin(), (decimal)m_Alarm.AcknowledgmentSoundLevelMax(), 0); });
                    Parameters.Add(m_AcknowledgmentSoundLevel);
                }

                if (m_Alarm.GetParameterVisibility<AlarmVariableOnOffSignalizationType>(x => x.OnOffSignalizationType) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.OnOffSignalizationType;
                    description = LocalizationStrings.OnOffSignalizationTypeDescription;
                    // Besides the current value, this view model receives the device's list of
                    // allowed signalization types, so the choices depend on the device.
                    m_AlarmVariableOnOffSignalizationType = InstantiateParameter(title, description, () => { return new AlarmVariableOnOffSignalizationTypeViewModel(title, description, m_Alarm.OnOffSignalizationType, m_Alarm.AlarmVariableOnOffSignalizationTypes); });
                    Parameters.Add(m_AlarmVariableOnOffSignalizationType);
                }

                if (m_Alarm.GetParameterVisibility<AlarmVariableTriggeringInArmedPresence>(x => x.TriggeringInArmedPresence) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.TriggeringInArmedPresence;
                    description = LocalizationStrings.TriggeringInArmedPresenceDescription;
                    // As with the signalization type, the device passes its list of allowed
                    // triggering modes together with the current value.
                    m_TriggeringInArmedPresence = InstantiateParameter(title, description, () => { return new AlarmVariableTriggeringInArmedPresenceViewModel(title, description, m_Alarm.TriggeringInArmedPresence, m_Alarm.AlarmVariableTriggeringsInArmedPresence); });
                    Parameters.Add(m_TriggeringInArmedPresence);
                }

                if (m_Alarm.GetParameterVisibility<AlarmVariableProtectionWarning>(x => x.ActiveProtectionWarning) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.ActiveProtectionWarning;
                    description = LocalizationStrings.ActiveProtectionWarningDescription;
                    // The protection warning choices likewise come from the device's
                    // AlarmVariableProtectionWarnings list.
                    m_AlarmVariableProtectionWarning = InstantiateParameter(title, description, () => { return new AlarmVariableProtectionWarningViewModel(title, description, m_Alarm.ActiveProtectionWarning, m_Alarm.AlarmVariableProtectionWarnings); });
                    Parameters.Add(m_AlarmVariableProtectionWarning);
                }

                if (m_Alarm.GetParameterVisibility<AlarmVariableFireAlarmSignalization>(x => x.FireAlarmSignalization) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.AlarmFireAlarmSignalization;
                    description = LocalizationStrings.AlarmFireAlarmSignalizationDescription;
                    // The visibility check uses the FireAlarmSignalization property, and the
                    // result is stored in m_AlarmSignalization.
                    m_AlarmSignalization = InstantiateParameter(title, description, () => { return new AlarmVariableFireAlarmSignalizationViewModel(title, description, m_Alarm.FireAlarmSignalization, m_Alarm.AlarmVariableFireAlarmSignalizationTypes); });
                    Parameters.Add(m_AlarmSignalization);
                }

                if (m_Alarm.GetParameterVisibility<AlarmVariableIndicationType>(x => x.IndicationTypeWarning) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.IndicationTypeWarning;
                    description = LocalizationStrings.IndicationTypeWarningDescription;
                    // All three indication types pass the same option list and the
                    // IsInteriorAlarmDevice flag, so one view model type serves warning,
                    // deterrence and prealarm alike.
                    m_IndicationTypeWarning = InstantiateParameter(title, description, () => { return new AlarmVariableIndicationTypeViewModel(title, description, m_Alarm.IndicationTypeWarning, m_Alarm.AlarmVariableIndicationTypes, m_Alarm.IsInteriorAlarmDevice); });
                    Parameters.Add(m_IndicationTypeWarning);
                }

                if (m_Alarm.GetParameterVisibility<AlarmVariableIndicationType>(x => x.IndicationTypeDeterrence) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.IndicationTypeDeterrence;
                    description = LocalizationStrings.IndicationTypeDeterrenceDescription;
                    m_IndicationTypeDeterrence = InstantiateParameter(title, description, () => { return new AlarmVariableIndicationTypeViewModel(title, description, m_Alarm.IndicationTypeDeterrence, m_Alarm.AlarmVariableIndicationTypes, m_Alarm.IsInteriorAlarmDevice); });
                    Parameters.Add(m_IndicationTypeDeterrence);
                }

                if (m_Alarm.GetParameterVisibility<AlarmVariableIndicationType>(x => x.IndicationTypePrealarm) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.IndicationTypePrealarm;
                    description = LocalizationStrings.IndicationTypePrealarmDescription;
                    m_IndicationTypePrealarm = InstantiateParameter(title, description, () => { return new AlarmVariableIndicationTypeViewModel(title, description, m_Alarm.IndicationTypePrealarm, m_Alarm.AlarmVariableIndicationTypes, m_Alarm.IsInteriorAlarmDevice); });
                    Parameters.Add(m_IndicationTypePrealarm);
                }

                //bell sounding
                if (m_Alarm.GetParameterVisibility<AlarmSystemFunctionState>(x => x.BellSoundingAttenuatedPower) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.BellSoundingAttenuatedPower;
                    description = LocalizationStrings.BellSoundingAttenuatedPowerDescription;
                    // Function-state settings use FunctionStateViewModel; it is reused below for
                    // the audible signal and doorbell activation.
                    m_BellSoundingAttenuatedPower = InstantiateParameter(title, description, () => { return new FunctionStateViewModel(title, description, m_Alarm.BellSoundingAttenuatedPower); });
                    Parameters.Add(m_BellSoundingAttenuatedPower);
                }

                if (m_Alarm.GetParameterVisibility<AlarmModulationType>(x => x.ModulationType) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.ModulationType;
                    description = LocalizationStrings.ModulationTypeDescription;
                    // The modulation type has its own view model, seeded with the device's current
                    // modulation.
                    m_ModulationType = InstantiateParameter(title, description, () => { return new AlarmModulationTypeViewModel(title, description, m_Alarm.ModulationType); });
                    Parameters.Add(m_ModulationType);
                }

                if (m_Alarm.GetParameterVisibility<AlarmSystemFunctionState>(x => x.ActivationOnAudibleSignalAndDoorbell) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.ActivationOnAudibleSignalAndDoorbell;
                    description = LocalizationStrings.ActivationOnAudibleSignalAndDoorbellDescription;
                    // Last setting added, so it ends up at the end of Parameters.
                    m_ActivationOnAudibleSignalAndDoorbell = InstantiateParameter(title, description, () => { return new FunctionStateViewModel(title, description, m_Alarm.ActivationOnAudibleSignalAndDoorbell); });
                    Parameters.Add(m_ActivationOnAudibleSignalAndDoorbell);
                }
            }

            // This must follow the additions above so that every new parameter gets its IsEnabled
            // state; it runs even when nothing was added.
            SetConnectionMode();

            // ToList works on a copy, so the loop does not depend on the collection staying
            // unchanged while it runs.
            Parameters.ToList().ForEach(x =>
                                            {
                                                // BeginEdit opens the edit session that OnApplyEvent
                                                // closes with EndEdit and OnCancelEvent closes with
                                                // CancelEdit.
                                                x.BeginEdit();
                                                // Subscribing after BeginEdit lets every later
                                                // change of a parameter reach OnValueChanged;
                                                // Cleanup removes this handler.
                                                x.ValueChanged += OnValueChanged;
                                            });
        }

        #endregion
        #region private methods
        /// <summary>
        /// Sets the connection mode.
        /// </summary>
        private void SetConnectionMode()
        {
            // Enabled state needs both checks: for example, a connected panel whose device has not
            // finished loading (Loaded false) disables every parameter, and so does a null alarm.
            bool isConnectionMode = CheckIfIsConnectedMode();
            bool isLoaded = (m_Alarm != null) && m_Alarm.Loaded;

            // One shared flag is applied to all parameters; no setting is enabled or disabled on
            // its own.
            Parameters.ToList().ForEach(x => x.IsEnabled = isConnectionMode && isLoaded);
        }

        /// <summary>
        /// Called when [value changed].
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="lastValue">The last value.</param>
        /// <param name="newValue">The new value.</param>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            // The null check lets the view model run without a listener attached to ValueChanged.
            if (ValueChanged != null)
            {
                // Every child change is forwarded as one notification with this as the source and
                // null old and new values, so listeners learn that something changed but not which
                // setting or what value.
                ValueChanged(this, null, null);
            }
        }
        #endregion
        #region protected methods
        /// <summary>
        /// Called when [culture info changed event].
        /// </summary>
        /// <param name="cultureInfo">The culture info.</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Labels are reloaded from LocalizationStrings in the new culture; the three text-box
            // settings also refresh their unit (seconds or minutes) to match what Initialize
            // passed.
            UpdateTextBoxLabels(m_BellSoundingDelayViewModel as TextBoxIntegerValidatorViewModel, LocalizationStrings.BellSoundingDelay, LocalizationStrings.BellSoundingDelayDescription, LocalizationStrings.Second);
            UpdateTextBoxLabels(m_BellSoundingIntrusionDurationViewModel as TextBoxIntegerValidatorViewModel, LocalizationStrings.BellSoundingIntrusionDuration, LocalizationStrings.BellSoundingIntrusionDurationDescription, LocalizationStrings.Second);
            UpdateTextBoxLabels(m_IntrusionFlashDuration as TextBoxIntegerValidatorViewModel, LocalizationStrings.IntrusionFlashDuration, LocalizationStrings.IntrusionFlashDurationDescription, LocalizationStrings.Minutes);
            // The remaining settings only need a new title and description, in the same order that
            // Initialize uses.
            UpdateDefaultsLabels(m_IntrusionPresenceIndication, LocalizationStrings.IntrusionPresenceIndication, LocalizationStrings.IntrusionPresenceIndicationDescription);
            UpdateDefaultsLabels(m_IntrusionLocalizationViewModel, LocalizationStrings.IntrusionLocalization, LocalizationStrings.IntrusionLocalizationDescription);
            UpdateDefaultsLabels(m_AcknowledgmentSoundLevel, LocalizationStrings.AcknowledgmentSoundLevel, LocalizationStrings.AcknowledgmentSoundLevelDescription);
            UpdateDefaultsLabels(m_AlarmVariableOnOffSignalizationType, LocalizationStrings.OnOffSignalizationType, LocalizationStrings.OnOffSignalizationTypeDescription);
            UpdateDefaultsLabels(m_AlarmVariableProtectionWarning, LocalizationStrings.ActiveProtectionWarning, LocalizationStrings.ActiveProtectionWarningDescription);
            UpdateDefaultsLabels(m_TriggeringInArmedPresence, LocalizationStrings.TriggeringInArmedPresence, LocalizationStrings.TriggeringInArmedPresenceDescription);
            UpdateDefaultsLabels(m_AlarmSignalization, LocalizationStrings.AlarmFireAlarmSignalization, LocalizationStrings.AlarmFireAlarmSignalizationDescription);

            // The indication types take their own title strings even though they share one view
            // model type.
            UpdateDefaultsLabels(m_IndicationTypeWarning, LocalizationStrings.IndicationTypeWarning, LocalizationStrings.IndicationTypeWarningDescription);
            UpdateDefaultsLabels(m_IndicationTypeDeterrence, LocalizationStrings.IndicationTypeDeterrence, LocalizationStrings.IndicationTypeDeterrenceDescription);
            UpdateDefaultsLabels(m_IndicationTypePrealarm, LocalizationStrings.IndicationTypePrealarm, LocalizationStrings.IndicationTypePrealarmDescription);

            // Function-state and modulation labels are refreshed last, as they are created last in
            // Initialize.
            UpdateDefaultsLabels(m_BellSoundingAttenuatedPower, LocalizationStrings.BellSoundingAttenuatedPower, LocalizationStrings.BellSoundingAttenuatedPowerDescription);
            UpdateDefaultsLabels(m_ModulationType, LocalizationStrings.ModulationType, LocalizationStrings.ModulationTypeDescription);
            UpdateDefaultsLabels(m_ActivationOnAudibleSignalAndDoorbell, LocalizationStrings.ActivationOnAudibleSignalAndDoorbell, LocalizationStrings.ActivationOnAudibleSignalAndDoorbellDescription);
        }

        /// <summary>
        /// Called when [apply event].
        /// </summary>
        protected override void OnApplyEvent()
        {
            // Edits are ended before any value is read, so the reads below see the values the user
            // committed.
            Parameters.ToList().ForEach(x => x.EndEdit());

            // A setting is written only when its view model exists and reports no out-of-bounds
            // error; otherwise the device keeps its previous value for that setting.
            if ((m_BellSoundingDelayViewModel != null) && !m_BellSoundingDelayViewModel.IsOutOfBoundsError)
            {
                // The text box holds its value as text; byte.Parse turns it back into the device's
                // byte type and throws for text that is not a whole number from 0 to 255.
                m_Alarm.IntrusionBellSoundingDelay = byte.Parse(((TextBoxIntegerValidatorViewModel)m_BellSoundingDelayViewModel).Value);
            }

            if ((m_BellSoundingIntrusionDurationViewModel != null) && !m_BellSoundingIntrusionDurationViewModel.IsOutOfBoundsError)
            {
                // Same write-back as the delay, parsed from the duration text box into the
                // device's byte property.
                m_Alarm.IntrusionBellSoundingDuration = byte.Parse(((TextBoxIntegerValidatorViewModel)m_BellSoundingIntrusionDurationViewModel).Value);
            }

            if ((m_IntrusionFlashDuration != null) && !m_IntrusionFlashDuration.IsOutOfBoundsError)
            {
                // The flash duration is parsed back to byte in the same way as the two
                // bell-sounding values.
                m_Alarm.IntrusionFlashDuration = byte.Parse(((TextBoxIntegerValidatorViewModel)m_IntrusionFlashDuration).Value);
            }

            if ((m_IntrusionPresenceIndication != null) && !m_IntrusionPresenceIndication.IsOutOfBoundsError)
            {
                // Each cast must match the type Initialize created for this field; a different
                // type would throw InvalidCastException here.
                m_Alarm.IntrusionPresenceIndication = ((IntrusionPresenceIndicationViewModel)m_IntrusionPresenceIndication).SelectedItem;
            }

            if ((m_IntrusionLocalizationViewModel != null) && !m_IntrusionLocalizationViewModel.IsOutOfBoundsError)
            {
                // The selected localization value is copied directly, with no conversion needed.
                m_Alarm.IntrusionLocalization = ((IntrusionLocalizationViewModel)m_IntrusionLocalizationViewModel).SelectedItem;
            }

            if ((m_AcknowledgmentSoundLevel != null) && !m_AcknowledgmentSoundLevel.IsOutOfBoundsError)
            {
                // The decimal goes through invariant-culture text before parsing, for example 5M
                // becomes "5" and then 5; a value with a fractional part such as 5.5 would produce
                // "5.5", which byte.Parse rejects.
                m_Alarm.AcknowledgmentSoundLevel = byte.Parse(((NumericUpDownViewModel)m_AcknowledgmentSoundLevel).Value.ToString(CultureInfo.InvariantCulture));
            }

            if ((m_AlarmVariableOnOffSignalizationType != null) && !m_AlarmVariableOnOffSignalizationType.IsOutOfBoundsError)
            {
                // Selection settings copy SelectedItem, a value of the device's enum type,
                // straight into the device property.
                m_Alarm.OnOffSignalizationType = ((AlarmVariableOnOffSignalizationTypeViewModel)m_AlarmVariableOnOffSignalizationType).SelectedItem;
            }

            if ((m_AlarmVariableProtectionWarning != null) && !m_AlarmVariableProtectionWarning.IsOutOfBoundsError)
            {
                // The protection warning choice is written the same way.
                m_Alarm.ActiveProtectionWarning = ((AlarmVariableProtectionWarningViewModel)m_AlarmVariableProtectionWarning).SelectedItem;
            }

            if ((m_TriggeringInArmedPresence != null) && !m_TriggeringInArmedPresence.IsOutOfBoundsError)
            {
                // The triggering-in-armed-presence choice is written the same way.
                m_Alarm.TriggeringInArmedPresence = ((AlarmVariableTriggeringInArmedPresenceViewModel)m_TriggeringInArmedPresence).SelectedItem;
            }

            if ((m_AlarmSignalization != null) && !m_AlarmSignalization.IsOutOfBoundsError)
            {
                // m_AlarmSignalization holds the fire alarm signalization view model, so it is
                // written to FireAlarmSignalization.
                m_Alarm.FireAlarmSignalization = ((AlarmVariableFireAlarmSignalizationViewModel)m_AlarmSignalization).SelectedItem;
            }

            if ((m_IndicationTypeWarning != null) && !m_IndicationTypeWarning.IsOutOfBoundsError)
            {
                // All three indication fields are cast to AlarmVariableIndicationTypeViewModel,
                // matching how they were created.
                m_Alarm.IndicationTypeWarning = ((AlarmVariableIndicationTypeViewModel)m_IndicationTypeWarning).SelectedItem;
            }

            if ((m_IndicationTypeDeterrence != null) && !m_IndicationTypeDeterrence.IsOutOfBoundsError)
            {
                // The deterrence indication is written the same way as the warning indication
                // above.
                m_Alarm.IndicationTypeDeterrence = ((AlarmVariableIndicationTypeViewModel)m_IndicationTypeDeterrence).SelectedItem;
            }

            if ((m_IndicationTypePrealarm != null) && !m_IndicationTypePrealarm.IsOutOfBoundsError)
            {
                // The prealarm indication is written the same way as the other two indication
                // types.
                m_Alarm.IndicationTypePrealarm = ((AlarmVariableIndicationTypeViewModel)m_IndicationTypePrealarm).SelectedItem;
            }

            if ((m_BellSoundingAttenuatedPower != null) && !m_BellSoundingAttenuatedPower.IsOutOfBoundsError)
            {
                // Both function-state settings are read back through FunctionStateViewModel.
                m_Alarm.BellSoundingAttenuatedPower = ((FunctionStateViewModel)m_BellSoundingAttenuatedPower).SelectedItem;
            }

            if ((m_ModulationType != null) && !m_ModulationType.IsOutOfBoundsError)
            {
                // The modulation choice is written back to the device.
                m_Alarm.ModulationType = ((AlarmModulationTypeViewModel)m_ModulationType).SelectedItem;
            }

            if ((m_ActivationOnAudibleSignalAndDoorbell != null) && !m_ActivationOnAudibleSignalAndDoorbell.IsOutOfBoundsError)
            {
                // This is the last write-back; the order of these blocks matches Initialize but
                // does not depend on it.
                m_Alarm.ActivationOnAudibleSignalAndDoorbell = ((FunctionStateViewModel)m_ActivationOnAudibleSignalAndDoorbell).SelectedItem;
            }
        }

        /// <summary>
        /// Called when [cancel event].
        /// </summary>
        protected override void OnCancelEvent()
        {
            // Cancel only ends the edit sessions opened in Initialize; the device object is not
            // written.
            Parameters.ToList().ForEach(x => x.CancelEdit());
        }
        #endregion
        #region public methods
        /// <summary>
        /// Cleanup the ViewModel
        /// </summary>
        public override void Cleanup()
        {
            // Base cleanup runs first, then each child is unsubscribed before its own Cleanup, so
            // no late change reaches OnValueChanged.
            base.Cleanup();
            Parameters.ToList().ForEach(x =>
                                            {
                                                x.ValueChanged -= OnValueChanged;
                                                x.Cleanup();
                                            });
            // Nulling the fields makes the null guards in OnApplyEvent skip every setting after
            // cleanup.
            m_BellSoundingDelayViewModel = null;
            m_BellSoundingIntrusionDurationViewModel = null;
            m_IntrusionFlashDuration = null;
            m_IntrusionPresenceIndication = null;
            m_IntrusionLocalizationViewModel = null;
            m_AcknowledgmentSoundLevel = null;

            m_AlarmVariableOnOffSignalizationType = null;
            m_AlarmVariableProtectionWarning = null;
            m_TriggeringInArmedPresence = null;
            m_AlarmSignalization = null;

            m_IndicationTypeWarning = null;
            m_IndicationTypeDeterrence = null;
            m_IndicationTypePrealarm = null;
            m_BellSoundingAttenuatedPower = null;
            m_ModulationType = null;
            m_ActivationOnAudibleSignalAndDoorbell = null;
        }

        /// <summary>
        /// Validate IsValid property
        /// </summary>
        public override void Validate()
        {
            // The validation result comes from all parameters in Parameters, hidden settings
            // excluded, since they were never added.
            m_ValidationSucceed = TestIsValid(Parameters);
        }

        /// <summary>
        /// Switches the panel to print mode once: every non-null parameter is disabled and receives
        /// the same parameters dictionary for its own printable setup.
        /// </summary>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // The IsPrinting guard makes repeated calls do nothing after the first.
            if (!IsPrinting)
            {
                if (Parameters != null)
                {
                    Parameters.ToList().ForEach(x => { if (x != null) { x.IsEnabled = false; x.SetAsPrintableViewModel(parameters); } });
                }
                // The flag is set after the loop, so it is true even when Parameters is null or
                // empty.
                IsPrinting = true;
            }
        }
        #endregion
    }
}
