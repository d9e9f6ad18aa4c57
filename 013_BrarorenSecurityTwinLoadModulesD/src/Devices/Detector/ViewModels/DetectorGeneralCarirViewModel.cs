/*
 * Builds and drives the editors for a detector's general settings, one editor per setting the
 * detector reports as visible. After construction, Initialize must be called: it stores the
 * detector, alarm system and main view model, creates each visible editor seeded with the
 * detector's current value, adds it to Parameters, then narrows which editors are enabled, opens
 * an edit session on each and subscribes to its changes. Apply closes those sessions and writes
 * each editor's selection back into the detector, while Cancel rolls them back. Culture changes
 * relabel the editors, and Cleanup detaches the change handler before the editors are cleaned up.
 */
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;


namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    /// <summary>
    /// Each setting is kept both in its own field and in Parameters: the fields let Apply cast each
    /// editor back to the concrete type it was created with, and Parameters lets the bulk steps
    /// (enable, edit session, validation, print, cleanup) loop over all of them.
    /// </summary>
    public class DetectorGeneralCarirViewModel : CommonDeviceViewModel
    {
        #region Fields

         /// <summary>
        ///     Detector LaunchingViewSnapshotService service
        /// </summary>
        private readonly ILaunchingViewSnapshotService m_LaunchingViewSnapshotService;

        /// <summary>
        ///     Detector MainViewModel
        /// </summary>
        private DetectorGeneralMainViewModel m_DetectorGeneralMainViewModel;

        /// <summary>
        ///     Detector Device business object
        /// </summary>
        private DetectorDevice704Bo m_Detector;

        /// <summary>
        ///     Alarm System business object
        /// </summary>
        private IAlarmSystemDeviceBo m_AlarmSystem;

        /// <summary>
        ///   view model Lens Choice of type Carir lens choice
        /// </summary>
        private BaseConfigurationParameterViewModel m_LensChoice;

        /// <summary>
        ///    view model of Envelope Number of type CarirEnvelopeNumber
        /// </summary>
        private BaseConfigurationParameterViewModel m_EnvelopeNumber;

        /// <summary>
        ///    view model of Hand Badge Range of type DetectorHandBadgeRange
        /// </summary>
        private BaseConfigurationParameterViewModel m_HandBadgeRange;

        /// <summary>
        ///    view model of InhibitionSuppression of type Carir Function State
        /// </summary>
        private BaseConfigurationParameterViewModel m_InhibitionSuppression;

        /// <summary>
        ///    view model of DetectionMode of type CarirFunctionState
        /// </summary>
        private BaseConfigurationParameterViewModel m_DetectionMode;

        /// <summary>
        ///    view model of AntiMaskSystem of type CarirFunctionState
        /// </summary>
        private BaseConfigurationParameterViewModel m_AntiMaskSystem;

        /// <summary>
        ///    view model of CourtesyLightsFunction of type DetectorCourtesyLightsFunction
        /// </summary>
        private BaseConfigurationParameterViewModel m_CourtesyLightsFunction;

        /// <summary>
        ///    view model of Courtesy Lights Length of type DetectorCourtesyLightsLength
        /// </summary>
        private BaseConfigurationParameterViewModel m_CourtesyLightsLength;

        /// <summary>
        ///    view model of DetectionSensitivity of type DetectorDetectionSensitivity
        /// </summary>
        private BaseConfigurationParameterViewModel m_DetectionSensitivity;

        /// <summary>
        /// Delegate when a data changed
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }


        #endregion Fields

        #region Properties

        /// <summary>
        ///  Gets or sets the value with all items for Sensor 
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Parameters starts empty here and is filled only by Initialize, so a view model that is
        /// never initialized shows no settings.
        /// </summary>
        public DetectorGeneralCarirViewModel(ILaunchingViewSnapshotService launchingViewSnapshotService)
        {
            // The failure is logged through the Prism logger before the exception is thrown, so a
            // null service is recorded even if the caller swallows the exception.
            if (launchingViewSnapshotService == null)
            {
                string message = (GetType().Name +
                                   " - Constructor DetectorGeneralCarirViewModel - The parameter 'launchingViewSnapshotService' is null.");
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception,
                    Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("launchingViewSnapshotService",
                    "The parameter 'launchingViewSnapshotService' is null");
            }
            m_LaunchingViewSnapshotService = launchingViewSnapshotService;
            // An ObservableCollection raises collection-change notifications, so a bound view sees
            // each editor as Initialize adds it.
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        ///     Initialize the view model with detector and alarm system parameters
        /// </summary>
        public void Initialize(DetectorGeneralMainViewModel detectorGeneralMainViewModel, IAlarmSystemDeviceBo alarmSystem, DetectorDevice704Bo detector)
        {
            // The three references are stored before the null check, so later handlers see
            // whatever was passed, even when nothing gets built.
            m_DetectorGeneralMainViewModel = detectorGeneralMainViewModel;
            m_Detector = detector;
            m_AlarmSystem = alarmSystem;

            // Both the detector and the alarm system are required; if either is null no editor is
            // created, Parameters stays empty and no change handler is attached.
            if (m_Detector != null && m_AlarmSystem != null)
            {
                // These two locals are reassigned for each setting and are captured by the factory
                // lambdas below.
                String title;
                String description;
                // Each setting is shown unless the detector reports NotVisible for it; any other
                // visibility value creates the editor.
                if (m_Detector.GetParameterVisibility(x => x.LensChoice) != ParameterVisibility.NotVisible)
                {
                    // The snapshot option is offered only when the detector is loaded, the view is
                    // in connected mode and the alarm system is loaded; for example, a loaded
                    // detector in connected mode with an unloaded alarm system gives false. This
                    // flag is computed once here and is not recomputed later.
                    bool isDetectorPresent = (m_Detector != null) ? m_Detector.Loaded : false;
                    bool isAlarmSystemPresent = (m_AlarmSystem != null) ? m_AlarmSystem.Loaded : false;
                    bool verifySnapshotVisibility = isDetectorPresent && CheckIfIsConnectedMode() && isAlarmSystemPresent;
                    title = LocalizationStrings.DetectorLensChoice;
                    description = LocalizationStrings.DetectorLensChoiceDescription;
                    // The factory builds the concrete lens-choice editor from the detector's
                    // current LensChoice; InstantiateParameter returns it typed as the base
                    // editor, which is why Apply has to cast it back.
                    m_LensChoice = InstantiateParameter(title, description,
                        () =>
                        {
                            var lensChoice = new CarirLensChoiceViewModel(m_LaunchingViewSnapshotService, m_Detector, verifySnapshotVisibility, title,
                            description, m_Detector.LensChoice);
                            return lensChoice;
                        }
                    );
                    // The order of these visibility checks sets the order of Parameters: lens,
                    // envelope, hand badge range, inhibition suppression, detection mode,
                    // anti-mask, courtesy lights function, courtesy lights length, detection
                    // sensitivity.
                    Parameters.Add(m_LensChoice);
                }
                if (m_Detector.GetParameterVisibility(x => x.EnvelopeNumber) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DetectorEnvelopeNumber;
                    description = LocalizationStrings.DetectorEnvelopeNumberDescription;
                    m_EnvelopeNumber = InstantiateParameter(title, description,
                        () =>
                        {
                            var envelopeNumber = new CarirEnvelopeNumberViewModel(title,
                            description, m_Detector.EnvelopeNumber);
                            return envelopeNumber;
                        }
                        
                    );
                    Parameters.Add(m_EnvelopeNumber);
                }
                if (m_Detector.GetParameterVisibility(x => x.HandBadgeRange) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DetectorHandBadgeRange;
                    description = LocalizationStrings.DetectorHandBadgeRangeDescription;
                    m_HandBadgeRange = InstantiateParameter(title, description,
                        () =>
                        {
                            var handBadgeRange = new DetectorHandBadgeRangeViewModel(title, description,
                            m_Detector.HandBadgeRange);
                            return handBadgeRange;
                        }
                    );
                   Parameters.Add(m_HandBadgeRange);
                }
                // Inhibition suppression and the anti-mask system both use the two-entry
                // Inactive/Active chooser, so Apply reads both through
                // CarirFunctionStateViewModel.
                if (m_Detector.GetParameterVisibility(x => x.InhibitionSuppression) != ParameterVisibility.NotVisible)
                {     
                    title = LocalizationStrings.DetectorInhibitionSuppression;
                    description = LocalizationStrings.DetectorInhibitionSuppressionDescription;
                    m_InhibitionSuppression = InstantiateParameter(title, description,
                        () =>
                        {
                            var inhibitionSuppression = new CarirFunctionStateViewModel(title, description,
                                m_Detector.InhibitionSuppression);
                                return inhibitionSuppression;
                        }
                    );
                    Parameters.Add(m_InhibitionSuppression);
                }
                // Detection mode has its own editor type; Apply must cast to the same type or it
                // will get null from the cast.
                if (m_Detector.GetParameterVisibility(x => x.DetectionMode) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DetectorDetectionMode;
                    description = LocalizationStrings.DetectorDetectionModeDescription;
                    m_DetectionMode = InstantiateParameter(title, description,
                        () =>
                        {
                            var detectionMode = new DetectorDetectionModeViewModel(title, description,
                            m_Detector.DetectionMode);
                            return detectionMode;
                        }
                    );
                  Parameters.Add(m_DetectionMode);
                }
                if (m_Detector.GetParameterVisibility(x => x.AntiMaskSystem) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DetectorAntiMaskSystem;
                    description = LocalizationStrings.DetectorAntiMaskSystemDescription;
                    m_AntiMaskSystem = InstantiateParameter(title, description,
                        () =>
                        {
                            var antiMaskSystem = new CarirFunctionStateViewModel(title, description,
                            m_Detector.AntiMaskSystem);
                            return antiMaskSystem;
                        }
                    );
                  Parameters.Add(m_AntiMaskSystem);
                }
                if (m_Detector.GetParameterVisibility(x => x.CourtesyLightsFunction) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DetectorCourtesyLightsFunction;
                    description = LocalizationStrings.DetectorCourtesyLightsFunctionDescription;
                    m_CourtesyLightsFunction = InstantiateParameter(title, description,
                        () =>
                        {
                            var courtesyLightsLength = new DetectorCourtesyLightsFunctionViewModel(title, description,
                            m_Detector.CourtesyLightsFunction);
                            return courtesyLightsLength;
                        }
                    );

                    // The courtesy lights function is editable only if at least one service code
                    // is a hand-badge code with a non-empty Code. For example, codes {HandBadge
                    // true, Code ""} and {HandBadge false, Code "A"} give false, so the editor is
                    // disabled. SetConnectionMode can still disable it later but never re-enables
                    // it.
                    m_CourtesyLightsFunction.IsEnabled = m_Detector.GetServiceCodes().Any(x => (x.HandBadge && !string.IsNullOrEmpty(x.Code)));
                    Parameters.Add(m_CourtesyLightsFunction);
                }
                if (m_Detector.GetParameterVisibility(x => x.CourtesyLightsLength) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DetectorCourtesyLightsLength;
                    description = LocalizationStrings.DetectorCourtesyLightsLengthDescription;

                    m_CourtesyLightsLength = InstantiateParameter(title, description,
                        () =>
                        {
                            var courtesyLightsLength = new DetectorCourtesyLightsLengthViewModel(title, description,
                                m_Detector.CourtesyLightsLength);
                            return courtesyLightsLength;
                        }
                    );

                    // This applies the same hand-badge rule to the courtesy lights length; the
                    // service codes are queried again rather than reusing the earlier result.
                    m_CourtesyLightsLength.IsEnabled = m_Detector.GetServiceCodes().Any(x => (x.HandBadge && !string.IsNullOrEmpty(x.Code)));

                    Parameters.Add(m_CourtesyLightsLength);
                }
                if (m_Detector.GetParameterVisibility(x => x.DetectionSensitivity) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DetectorDetectionSensitivity;
                    description = LocalizationStrings.DetectorDetectionSensitivityDescription;
                    m_DetectionSensitivity = InstantiateParameter(title, description,
                        () =>
                        {
                            var detectionSensitivity = new DetectorDetectionSensitivityViewModel(title, description,
                            m_Detector.DetectionSensitivity);
                            return detectionSensitivity;
                        }
                    );
                    Parameters.Add(m_DetectionSensitivity);
                }
                // This runs only after every editor has been added, so the connection and loaded
                // checks reach all of them, including the two courtesy-light editors already
                // narrowed above.
                SetConnectionMode();
                // Initialize controls status
                Parameters.ToList().ForEach(x =>
                {
                    // BeginEdit records each editor's starting state, which lets Cancel revert to
                    // it and lets Apply commit through EndEdit.
                    x.BeginEdit();
                    // The handler is attached only after setup, so the enable adjustments above do
                    // not raise this view model's ValueChanged.
                    x.ValueChanged += OnValueChanged;
                });
            }
        }

        /// <summary>
        /// Disables every editor unless the view is in connected mode and the detector is loaded.
        /// </summary>
        private void SetConnectionMode()
        {
            bool isConnectionMode = CheckIfIsConnectedMode();
            bool isLoaded = (m_Detector != null) ? m_Detector.Loaded : false;
            // Initialize controls status
            Parameters.ToList().ForEach(x =>
            {
                // The existing IsEnabled is ANDed in, so this step can only turn editors off. For
                // example, enabled true, connected true and loaded false gives false, and an
                // editor disabled by the hand-badge rule stays disabled.
                x.IsEnabled = x.IsEnabled && isConnectionMode && isLoaded;
            });
        }

        /// <summary>
        /// Forwards any editor change as a single notification.
        /// </summary>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            if (ValueChanged != null)
            {
                // This view model is passed as the source with both values null, so listeners
                // learn only that something changed, not which setting or what value.
                ValueChanged(this, null, null);
            }
        }

        /// <summary>
        ///     Refreshes the parameter values according to the cultureInfo.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(System.Globalization.CultureInfo cultureInfo)
        {
            // Every setting is relabelled from the current localized strings so titles and
            // descriptions follow the new culture; settings that were never visible pass their
            // null field.
            UpdateDefaultsLabels(m_LensChoice, LocalizationStrings.DetectorLensChoice,
                   LocalizationStrings.DetectorLensChoiceDescription);
            UpdateDefaultsLabels(m_EnvelopeNumber, LocalizationStrings.DetectorEnvelopeNumber,
                   LocalizationStrings.DetectorEnvelopeNumberDescription);
            UpdateDefaultsLabels(m_HandBadgeRange, LocalizationStrings.DetectorHandBadgeRange,
                   LocalizationStrings.DetectorHandBadgeRangeDescription);
            UpdateDefaultsLabels(m_InhibitionSuppression, LocalizationStrings.DetectorInhibitionSuppression,
                   LocalizationStrings.DetectorInhibitionSuppressionDescription);
            UpdateDefaultsLabels(m_DetectionMode, LocalizationStrings.DetectorDetectionMode,
                   LocalizationStrings.DetectorDetectionModeDescription);
            UpdateDefaultsLabels(m_AntiMaskSystem, LocalizationStrings.DetectorAntiMaskSystem,
                   LocalizationStrings.DetectorAntiMaskSystemDescription);
            UpdateDefaultsLabels(m_CourtesyLightsFunction, LocalizationStrings.DetectorCourtesyLightsFunction,
                   LocalizationStrings.DetectorCourtesyLightsFunctionDescription);
            UpdateDefaultsLabels(m_CourtesyLightsLength, LocalizationStrings.DetectorCourtesyLightsLength,
                   LocalizationStrings.DetectorCourtesyLightsLengthDescription);
            UpdateDefaultsLabels(m_DetectionSensitivity, LocalizationStrings.DetectorDetectionSensitivity,
                  LocalizationStrings.DetectorDetectionSensitivityDescription);
        }

        /// <summary>
        ///     Override of the method called by ApplyCommand.
        /// </summary>
        protected override void OnApplyEvent()
        {
            //EndEdit
            Parameters.ToList().ForEach(x => { x.EndEdit(); });
            // EndEdit has already run on every editor above. Each setting is then written back
            // only if its editor exists and reports no out-of-bounds error; a skipped setting
            // keeps the detector's previous value.
            if (m_LensChoice != null && !m_LensChoice.IsOutOfBoundsError)
            {
                // The as-cast matches the concrete type created in Initialize; with a different
                // type the cast yields null.
                m_Detector.LensChoice = (m_LensChoice as CarirLensChoiceViewModel).SelectedItem;
            }
            if (m_EnvelopeNumber != null && !m_EnvelopeNumber.IsOutOfBoundsError)
            {
                m_Detector.EnvelopeNumber = (m_EnvelopeNumber as  CarirEnvelopeNumberViewModel).SelectedItem;
            }
            if (m_HandBadgeRange != null && !m_HandBadgeRange.IsOutOfBoundsError)
            {
                m_Detector.HandBadgeRange = (m_HandBadgeRange as DetectorHandBadgeRangeViewModel).SelectedItem;
            }
            if (m_InhibitionSuppression != null && !m_InhibitionSuppression.IsOutOfBoundsError)
            {
                m_Detector.InhibitionSuppression = (m_InhibitionSuppression as CarirFunctionStateViewModel).SelectedItem;
            }
            if (m_DetectionMode != null && !m_DetectionMode.IsOutOfBoundsError)
            {
                m_Detector.DetectionMode = (m_DetectionMode as DetectorDetectionModeViewModel).SelectedItem;
            }
            if (m_AntiMaskSystem != null && !m_AntiMaskSystem.IsOutOfBoundsError)
            {
                m_Detector.AntiMaskSystem = (m_AntiMaskSystem as CarirFunctionStateViewModel).SelectedItem;
            }
            if (m_CourtesyLightsFunction != null && !m_CourtesyLightsFunction.IsOutOfBoundsError)
            {
                m_Detector.CourtesyLightsFunction = (m_CourtesyLightsFunction as DetectorCourtesyLightsFunctionViewModel).SelectedItem;
            }
            if (m_CourtesyLightsLength != null && !m_CourtesyLightsLength.IsOutOfBoundsError)
            {
                m_Detector.CourtesyLightsLength = (m_CourtesyLightsLength as DetectorCourtesyLightsLengthViewModel).SelectedItem;
            }
            if (m_DetectionSensitivity != null && !m_DetectionSensitivity.IsOutOfBoundsError)
            {
                m_Detector.DetectionSensitivity = (m_DetectionSensitivity as DetectorDetectionSensitivityViewModel).SelectedItem;
            }
            // Group affectation is rebuilt from the main view model's current associated zone, and
            // only when a main view model was supplied to Initialize.
            if (m_DetectorGeneralMainViewModel != null)
            {
                m_Detector.GroupAffectation = m_Detector.ConvertAssociatedZoneToGroupAffectation(m_DetectorGeneralMainViewModel.GetCurrentAssociatedZone());
            }
        }

        /// <summary>
        ///     Override of the method called by CancelCommand.
        /// </summary>
        protected override void OnCancelEvent()
        {
            //CancelEdit
            Parameters.ToList().ForEach(x => { x.CancelEdit(); });
        }


        /// <summary>
        /// The base cleanup runs first. Each editor is then unsubscribed before its own Cleanup, so
        /// it can no longer call back into this view model.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            Parameters.ToList().ForEach(x =>
            {
                x.ValueChanged -= OnValueChanged;
                x.Cleanup();
            });
        }

        /// <summary>
        /// The result covers every editor in Parameters, so editors that were never created do not
        /// affect it.
        /// </summary>
        public override void Validate()
        {
            m_ValidationSucceed = TestIsValid(Parameters);
        }

        /// <summary>
        ///     Allows you to go in Real mode for print
        /// </summary>
        /// <param name="parameters">a dictionary with a key and the associate value</param>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // IsPrinting makes the switch happen only once; later calls do nothing, even with
            // different parameters.
            if (!IsPrinting)
            {
                if (Parameters != null)
                {
                    Parameters.ToList().ForEach(x =>
                    {
                        if (x != null)
                        {
                            // Each editor is disabled before being put into print mode, so the
                            // printed view cannot be edited.
                            x.IsEnabled = false;
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });
                }
                // IsPrinting is set even when Parameters is null, so a later call will not retry
                // the switch.
                IsPrinting = true;
            }
        }

        #endregion Methods
    }
}
