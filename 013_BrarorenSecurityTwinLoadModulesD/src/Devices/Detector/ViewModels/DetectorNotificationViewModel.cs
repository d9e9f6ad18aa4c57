/*
 * Builds the detector notification settings screen as a list of parameter view models, one for
 * each setting the detector does not report as NotVisible. Some settings are swapped or dropped
 * for the DetectorDevice0E04Bo type. Initialize fills Parameters, disables entries unless the
 * device is connected and loaded, opens an edit on each entry and subscribes to its changes. Apply
 * ends the edits and copies each selected value back onto the detector, while Cancel rolls the
 * edits back. The per-setting fields let Apply and culture changes reach each entry by its
 * concrete type, and child changes are forwarded as one ValueChanged without values.
 */
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    /// <summary>
    /// Class associated to the Detector Notification Configuration screen.
    /// </summary>
    public class DetectorNotificationViewModel : CommonDeviceViewModel
    {
        private DetectorDevice704Bo m_Detector;
        private IAlarmSystemDeviceBo m_AlarmSystem;

        /// <summary>
        /// Each field points at the same object as its entry in Parameters, or stays null when that
        /// setting was not shown; Apply and the label refresh rely on these to find a setting and
        /// cast it.
        /// </summary>
        private BaseConfigurationParameterViewModel m_IndicationTypeAlarm;
        private BaseConfigurationParameterViewModel m_SoundIndicationLevel;
        private BaseConfigurationParameterViewModel m_TestModeDetectionVisualIndication;
        private BaseConfigurationParameterViewModel m_WelcomingMessage;
        private BaseConfigurationParameterViewModel m_VocalLanguage;
        private BaseConfigurationParameterViewModel m_MovieTakingIndication;
        private BaseConfigurationParameterViewModel m_LightIndicationOnAlarm;

        #region Events

        /// <summary>
        ///     Delegate for the value changed event.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        #endregion

        /// <summary>
        /// Gets or sets the detector parameters.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }

        #region Constructor

        public DetectorNotificationViewModel()
        {
            // Created here so Initialize, Apply, Cancel and Cleanup can enumerate it without a
            // null check; it stays empty until Initialize adds entries.
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Initializes the specified detector.
        /// </summary>
        /// <param name="detector">The detector.</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, DetectorDevice704Bo detector)
        {
            m_Detector = detector;
            m_AlarmSystem = alarmSystem;
            if (m_Detector != null && m_AlarmSystem != null)
            {
                string title;
                string description;
                // A setting is built whenever its visibility is anything other than NotVisible;
                // the expression names the detector property being checked.
                if (m_Detector.GetParameterVisibility<DetectorIndicationTypeAlarm>(x => x.IndicationTypeAlarm) != ParameterVisibility.NotVisible)
                {
                    // IsCarirWithoutVideo is the same type test as the else branch, so a
                    // DetectorDevice0E04Bo gets the extended view model read from
                    // IndicationTypeAlarmExtended and every other detector gets the plain one.
                    if (!IsCarirWithoutVideo())
                    {
                        {
                            title = LocalizationStrings.DetectorIndicationTypeAlarm;
                            description = LocalizationStrings.DetectorIndicationTypeAlarmDescription;
                            m_IndicationTypeAlarm = InstantiateParameter(title, description, () => new DetectorIndicationTypeAlarmViewModel(title, description, m_Detector.IndicationTypeAlarm));
                            Parameters.Add(m_IndicationTypeAlarm);
                        }
                    }
                    else if (m_Detector is DetectorDevice0E04Bo)
                    {
                        title = LocalizationStrings.DetectorIndicationTypeAlarm;
                        description = LocalizationStrings.DetectorIndicationTypeAlarmDescription;
                        m_IndicationTypeAlarm = InstantiateParameter(title, description, () => new DetectorIndicationTypeAlarmExtendedViewModel(title, description, (m_Detector as DetectorDevice0E04Bo).IndicationTypeAlarmExtended));
                        Parameters.Add(m_IndicationTypeAlarm);
                    }
                }
                // Sound level is dropped for the DetectorDevice0E04Bo type even when the detector
                // reports it visible.
                if (m_Detector.GetParameterVisibility<DetectorSoundIndicationLevel>(x => x.SoundIndicationLevel) != ParameterVisibility.NotVisible &&
                    !IsCarirWithoutVideo())
                {
                    title = LocalizationStrings.DetectorSoundIndicationLevel;
                    description = LocalizationStrings.DetectorSoundIndicationLevelDescription;
                    m_SoundIndicationLevel = InstantiateParameter(title, description, () => new DetectorSoundIndicationLevelViewModel(title, description, m_Detector.SoundIndicationLevel));
                    Parameters.Add(m_SoundIndicationLevel);
                }
                if (m_Detector.GetParameterVisibility<CarirFunctionState>(x => x.TestModeDetectionVisualIndication) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DetectorTestModeDetectionVisualIndication;
                    description = LocalizationStrings.DetectorTestModeDetectionVisualIndicationDescription;
                    m_TestModeDetectionVisualIndication = InstantiateParameter(title, description, () => new CarirFunctionStateViewModel(title, description, m_Detector.TestModeDetectionVisualIndication));
                    Parameters.Add(m_TestModeDetectionVisualIndication);
                }
                if (m_Detector.GetParameterVisibility<CarirFunctionState>(x => x.WelcomingMessage) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DetectorWelcomingMessage;
                    description = LocalizationStrings.DetectorWelcomingMessageDescription;
                    m_WelcomingMessage = InstantiateParameter(title, description, () => new CarirFunctionStateViewModel(title, description, m_Detector.WelcomingMessage));
                    // The welcoming message is editable only if at least one service code has
                    // HandBadge set and a non-empty Code; with no service codes, Any returns false
                    // and the entry starts disabled.
                    m_WelcomingMessage.IsEnabled = m_Detector.GetServiceCodes().Any(x => x.HandBadge && !string.IsNullOrEmpty(x.Code));
                    Parameters.Add(m_WelcomingMessage);
                }
                if (m_Detector.GetParameterVisibility<DetectorVocalLanguage>(x => x.VocalLanguage) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.VocaleLanguage;
                    description = LocalizationStrings.VocaleLanguageDescription;
                    m_VocalLanguage = InstantiateParameter(title, description, () => new DetectorVocaleLanguageViewModel(title, description, m_Detector.VocalLanguage));
                    Parameters.Add(m_VocalLanguage);
                }
                // Like sound level, movie taking indication is dropped for the
                // DetectorDevice0E04Bo type whatever its visibility.
                if (m_Detector.GetParameterVisibility<DetectorMovieTakingIndication>(x => x.MovieTakingIndication) != ParameterVisibility.NotVisible &&
                    !IsCarirWithoutVideo())
                {
                    title = LocalizationStrings.DetectorMovieTakingIndication;
                    description = LocalizationStrings.DetectorMovieTakingIndicationDescription;
                    m_MovieTakingIndication = InstantiateParameter(title, description, () => new DetectorMovieTakingIndicationViewModel(title, description, m_Detector.MovieTakingIndication));
                    Parameters.Add(m_MovieTakingIndication);
                }
                if (m_Detector.GetParameterVisibility<CarirFunctionState>(x => x.LightIndicationOnAlarm) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DetectorLightIndicationOnAlarm;
                    description = LocalizationStrings.DetectorLightIndicationOnAlarmDescription;
                    m_LightIndicationOnAlarm = InstantiateParameter(title, description, () => new CarirFunctionStateViewModel(title, description, m_Detector.LightIndicationOnAlarm));
                    Parameters.Add(m_LightIndicationOnAlarm);
                }
                // This runs after every entry has been added so the connection check covers all of
                // them, and before BeginEdit and subscription.
                SetConnectionMode();
                // ToList iterates a snapshot. The BeginEdit opened here is closed by EndEdit in
                // OnApplyEvent or by CancelEdit in OnCancelEdit.
                Parameters.ToList().ForEach(x =>
                                                {
                                                    x.BeginEdit();
                                                    x.ValueChanged += OnValueChanged;
                                                });
            }
        }

        private void SetConnectionMode()
        {
            bool isConnectionMode = CheckIfIsConnectedMode();
            // A null detector counts as not loaded, so every entry ends up disabled.
            bool isLoaded = m_Detector != null && m_Detector.Loaded;
            Parameters.ToList().ForEach(x =>
            {
                // The AND can only disable entries. A welcoming message already disabled by the
                // service-code check stays disabled even when connected and loaded, and any entry
                // becomes disabled when offline or when the detector is not loaded.
                x.IsEnabled = x.IsEnabled &&
                              isConnectionMode && isLoaded;
            });
        }

        /// <summary>
        /// Listeners receive this view model as the source with both values null, whichever entry
        /// changed.
        /// </summary>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// Labels are rebuilt from the same title and description pairs that Initialize used; a new
        /// setting needs its pair added both here and there. Fields for hidden settings are passed
        /// as null.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            UpdateDefaultsLabels(m_IndicationTypeAlarm, LocalizationStrings.DetectorIndicationTypeAlarm, LocalizationStrings.DetectorIndicationTypeAlarmDescription);
            UpdateDefaultsLabels(m_SoundIndicationLevel, LocalizationStrings.DetectorSoundIndicationLevel, LocalizationStrings.DetectorSoundIndicationLevelDescription);
            UpdateDefaultsLabels(m_TestModeDetectionVisualIndication, LocalizationStrings.DetectorTestModeDetectionVisualIndication, LocalizationStrings.DetectorTestModeDetectionVisualIndicationDescription);
            UpdateDefaultsLabels(m_WelcomingMessage, LocalizationStrings.DetectorWelcomingMessage, LocalizationStrings.DetectorWelcomingMessageDescription);
            UpdateDefaultsLabels(m_VocalLanguage, LocalizationStrings.VocaleLanguage, LocalizationStrings.VocaleLanguageDescription);
            UpdateDefaultsLabels(m_MovieTakingIndication, LocalizationStrings.DetectorMovieTakingIndication, LocalizationStrings.DetectorMovieTakingIndicationDescription);
            UpdateDefaultsLabels(m_LightIndicationOnAlarm, LocalizationStrings.DetectorLightIndicationOnAlarm, LocalizationStrings.DetectorLightIndicationOnAlarmDescription);
        }

        protected override void OnApplyEvent()
        {
            // Edits are committed first so each SelectedItem read below holds the user's final
            // choice.
            Parameters.ToList().ForEach(x => x.EndEdit());
            // An entry flagged out of bounds is skipped, leaving the detector's current value
            // unchanged.
            if (m_IndicationTypeAlarm != null && !m_IndicationTypeAlarm.IsOutOfBoundsError)
            {
                // This repeats the type split from Initialize so each cast matches the view model
                // actually created there; a mismatched cast would throw InvalidCastException.
                if (!IsCarirWithoutVideo())
                {
                    m_Detector.IndicationTypeAlarm = ((DetectorIndicationTypeAlarmViewModel)m_IndicationTypeAlarm).SelectedItem;
                }
                else if (m_Detector is DetectorDevice0E04Bo)
                {
                    (m_Detector as DetectorDevice0E04Bo).IndicationTypeAlarmExtended = ((DetectorIndicationTypeAlarmExtendedViewModel)m_IndicationTypeAlarm).SelectedItem;
                }
            }
            // Sound level, like movie taking indication, is null for the DetectorDevice0E04Bo
            // type, so the null check skips it there.
            if (m_SoundIndicationLevel != null && !m_SoundIndicationLevel.IsOutOfBoundsError)
            {
                m_Detector.SoundIndicationLevel = ((DetectorSoundIndicationLevelViewModel)m_SoundIndicationLevel).SelectedItem;
            }
            if (m_TestModeDetectionVisualIndication != null && !m_TestModeDetectionVisualIndication.IsOutOfBoundsError)
            {
                m_Detector.TestModeDetectionVisualIndication = ((CarirFunctionStateViewModel)m_TestModeDetectionVisualIndication).SelectedItem;
            }
            // The value is written even when the entry was disabled, because only null and
            // out-of-bounds entries are skipped.
            if (m_WelcomingMessage != null && !m_WelcomingMessage.IsOutOfBoundsError)
            {
                m_Detector.WelcomingMessage = ((CarirFunctionStateViewModel)m_WelcomingMessage).SelectedItem;
            }
            if (m_VocalLanguage != null && !m_VocalLanguage.IsOutOfBoundsError)
            {
                m_Detector.VocalLanguage = ((DetectorVocaleLanguageViewModel)m_VocalLanguage).SelectedItem;
            }
            if (m_MovieTakingIndication != null && !m_MovieTakingIndication.IsOutOfBoundsError)
            {
                m_Detector.MovieTakingIndication = ((DetectorMovieTakingIndicationViewModel)m_MovieTakingIndication).SelectedItem;
            }
            if (m_LightIndicationOnAlarm != null && !m_LightIndicationOnAlarm.IsOutOfBoundsError)
            {
                m_Detector.LightIndicationOnAlarm = ((CarirFunctionStateViewModel)m_LightIndicationOnAlarm).SelectedItem;
            }
        }

        protected override void OnCancelEvent()
        {
            // The detector is untouched here because values reach it only in OnApplyEvent; only
            // the entries' edits are rolled back.
            Parameters.ToList().ForEach(x => x.CancelEdit());
        }

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            // Each entry is detached and cleaned up, but the list and the per-setting fields keep
            // their references.
            base.Cleanup();
            Parameters.ToList().ForEach(x =>
                                            {
                                                x.ValueChanged -= OnValueChanged;
                                                x.Cleanup();
                                            });
        }

        /// <summary>
        /// Validates fields.
        /// </summary>
        public override void Validate()
        {
            // The result covers every entry in Parameters, including disabled ones.
            m_ValidationSucceed = TestIsValid(Parameters);
        }
        #endregion

        #region private methods

        /// <summary>
        /// True only when the detector is a DetectorDevice0E04Bo, and false when m_Detector is
        /// null.
        /// </summary>
        private bool IsCarirWithoutVideo()
        {
            return m_Detector is DetectorDevice0E04Bo;
        }

        #endregion

        /// <summary>
        /// Sets as printable.
        /// </summary>
        /// <param name="parameters">Printed parameters.</param>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // The conversion happens once. Each non-null entry is disabled before it is made
            // printable, and a later call does nothing.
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
                IsPrinting = true;
            }
        }
    }
}
