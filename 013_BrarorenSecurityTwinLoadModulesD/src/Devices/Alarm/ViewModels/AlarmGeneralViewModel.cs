/*
 * Shows an alarm device's general settings as a list of editable parameter view models and writes
 * accepted edits back to the device business object. Initialize checks whether the device exposes
 * each setting, builds a view model for each visible one, appends it to Parameters, then opens an
 * edit session on it and subscribes to its changes. OnApplyEvent commits every edit and copies
 * each in-range selection back onto the device, while OnCancelEvent rolls the edits back. Culture
 * changes refresh labels and group names. Cleanup detaches the handlers and drops the per-setting
 * references.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Alarm;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Core.ViewModels.ObservableDictionary;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.ViewModels
{
    /// <summary>
    /// ViewModel for the alarm system device
    /// </summary>
    public class AlarmGeneralViewModel : CommonDeviceViewModel
    {
        #region Fields

        /// <summary>
        /// Each per-setting field holds the view model built for one device setting, so
        /// OnApplyEvent can read its selection back and UpdateTitlesAndDescriptions can relabel it;
        /// it stays null when the device hides that setting, and OnApplyEvent skips it then.
        /// </summary>
        private BaseConfigurationParameterViewModel m_VocaleLanguageDataContext;

        private BaseConfigurationParameterViewModel m_ActiveAreaDataContext;
        /// <summary>
        /// Check items for the active zones, keyed by zone group; InitializePartiallyActiveZones
        /// fills it from the device's zone container and its values become the rows of the
        /// active-zones check list.
        /// </summary>
        private IDictionary<NumberGroup, CheckItemValueViewModel> m_ActiveZones;

        private BaseConfigurationParameterViewModel m_PartialActiveArea1DataContext;
        /// <summary>
        /// Same role as m_ActiveZones for the first partial-run zone set; each of the three zone
        /// lists is built from its own dictionary.
        /// </summary>
        private IDictionary<NumberGroup, CheckItemValueViewModel> m_PartiallyActiveZones1;

        private BaseConfigurationParameterViewModel m_PartialActiveArea2DataContext;
        private IDictionary<NumberGroup, CheckItemValueViewModel> m_PartiallyActiveZones2;

        /// <summary>
        /// Holds the intrusion trigger type parameter; despite its suffix it plays the same role as
        /// the DataContext fields and is cast back to AlarmIntrusionTriggerTypeViewModel on apply.
        /// </summary>
        private BaseConfigurationParameterViewModel m_AlarmIntrusionTriggerTypeViewModel;

        private BaseConfigurationParameterViewModel m_AlarmSelfProtectionSignalizationDataContext;

        private BaseConfigurationParameterViewModel m_TriggerOnMedicalAlertDataContext;

        private BaseConfigurationParameterViewModel m_TriggerOnTechnicalAlarmsDataContext;

        private BaseConfigurationParameterViewModel m_AlarmSelfMonitoringDisconnectionHandlingDataContext;

        private BaseConfigurationParameterViewModel m_RadioAntiTamperSystemDataContext;

        private BaseConfigurationParameterViewModel m_RadioAntiTamperSystemExtendedDataContext;

        private BaseConfigurationParameterViewModel m_AntiMaskSystemDataContext;

        private BaseConfigurationParameterViewModel m_AntiMaskSystemExtendedDataContext;

        private BaseConfigurationParameterViewModel m_DualBandControlInInstallationModeDataContext;

        /// <summary>
        /// The device being edited: Initialize stores it, visibility checks and initial values are
        /// read from it, and OnApplyEvent writes accepted selections back into it.
        /// </summary>
        private IAlarmDeviceBo m_Alarm;

        /// <summary>
        /// Group number to display name map, filled by InitializeGroupsNames for the working zone
        /// count and rewritten by UpdateGroupsNames when the culture changes.
        /// </summary>
        private ObservableDictionary<int, string> m_GroupsNames;
        #endregion 

        #region Events
        /// <summary>
        /// Raised with this view model as source and both values null whenever any parameter
        /// reports a change, so listeners learn only that something changed, not which setting or
        /// to what.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }
        #endregion

        #region Properties
        /// <summary>
        /// Parameters appear in the order Initialize adds them, which is the display order; the
        /// observable collection lets bindings see each addition.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public AlarmGeneralViewModel()
        {
            // The collections are created up front so Initialize, Cleanup, validation and printing
            // can enumerate them even when no setting ends up visible.
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();

            m_ActiveZones = new Dictionary<NumberGroup, CheckItemValueViewModel>();
            m_PartiallyActiveZones1 = new Dictionary<NumberGroup, CheckItemValueViewModel>();
            m_PartiallyActiveZones2 = new Dictionary<NumberGroup, CheckItemValueViewModel>();

            // Passed to InitializeGroupsNames during Initialize, so it must exist before that
            // call.
            m_GroupsNames = new ObservableDictionary<int, string>();
        }


        #endregion

        #region Initialize

        /// <summary>
        /// Stores the device even when it is null, but builds parameters only when both the device
        /// and the alarm system are present; otherwise Parameters stays empty and the
        /// connection-mode and subscription steps below act on nothing.
        /// </summary>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, IAlarmDeviceBo alarm)
        {
            m_Alarm = alarm;
            if (m_Alarm != null && alarmSystem != null)
            {
                // The alarm system's working zone count sizes both the group name map and every
                // zone check list built below.
                int workingArea = alarmSystem.WorkingZonesNumber;

                InitializeGroupsNames(workingArea, m_GroupsNames);

                // Voicale language
                if (m_Alarm.GetParameterVisibility<AlarmSystemVocalLanguage>((AlarmDevice300Bo x) => x.VocalLanguage) != ParameterVisibility.NotVisible)
                {
                    // Title and description are captured as locals so the factory lambda builds
                    // its view model with the same text it was registered under.
                    string title = LocalizationStrings.VocaleLanguage;
                    string description = LocalizationStrings.VocaleLanguageDescription;

                    // InstantiateParameter gets the labels plus a factory for the concrete view
                    // model; the stored result is later cast back to VocaleLanguageViewModel in
                    // OnApplyEvent, so the type the factory builds and that cast must stay in
                    // step.
                    this.m_VocaleLanguageDataContext = InstantiateParameter(title, description, () =>
                    {
                        return new VocaleLanguageViewModel(title, description, alarm.VocalLanguage);
                    }
                    );

                    Parameters.Add(m_VocaleLanguageDataContext);
                }

                // Active areas
                if (m_Alarm.GetParameterVisibility<BinaryZoneContainer>((AlarmDevice300Bo x) => x.ActiveZones) != ParameterVisibility.NotVisible)
                {
                    string title = LocalizationStrings.ActiveZones;
                    string description = LocalizationStrings.ActiveZonesDescription;

                    this.m_ActiveAreaDataContext = InstantiateParameter(title, description, () =>
                    {
                        // The active-zone dictionary is filled inside the factory, just before its
                        // values are copied into a list for the check manager.
                        InitializePartiallyActiveZones(alarmSystem, m_Alarm.ActiveZones, workingArea, m_ActiveZones);
                        // The check manager's Groups are what OnApplyEvent converts back into a
                        // zone container for ActiveZones.
                        return new CheckManagerViewModel(title, description, m_ActiveZones.Values.ToList(), true);

                    }
                    );
                    Parameters.Add(m_ActiveAreaDataContext);
                }

                // Partial Active areas 1
                if (m_Alarm.GetParameterVisibility<BinaryZoneContainer>((AlarmDevice300Bo x) => x.PartiallyActiveZones1) != ParameterVisibility.NotVisible)
                {
                    string title = LocalizationStrings.ActivesAreasInPartialRun1;
                    string description = LocalizationStrings.ActivesAreasInPartialRun1Description;

                    this.m_PartialActiveArea1DataContext = InstantiateParameter(title, description, () =>
                    {
                        // Same helper with the first partial-run container and its own dictionary;
                        // the resulting list is converted back by
                        // ConvertCheckItemsToBinaryZoneContainer on apply.
                        InitializePartiallyActiveZones(alarmSystem, m_Alarm.PartiallyActiveZones1, workingArea, m_PartiallyActiveZones1);
                        return new CheckManagerViewModel(title, description, m_PartiallyActiveZones1.Values.ToList(), true);
                    }
                    );

                    Parameters.Add(m_PartialActiveArea1DataContext);
                }

                // Partial Active areas 2
                if (m_Alarm.GetParameterVisibility<BinaryZoneContainer>((AlarmDevice300Bo x) => x.PartiallyActiveZones2) != ParameterVisibility.NotVisible)
                {
                    string title = LocalizationStrings.ActivesAreasInPartialRun2;
                    string description = LocalizationStrings.ActivesAreasInPartialRun2Description;

                    this.m_PartialActiveArea2DataContext = InstantiateParameter(title, description, () =>
                    {
                        // Same pattern for the second partial-run container, using
                        // m_PartiallyActiveZones2.
                        InitializePartiallyActiveZones(alarmSystem, m_Alarm.PartiallyActiveZones2, workingArea, m_PartiallyActiveZones2);
                        return new CheckManagerViewModel(title, description, m_PartiallyActiveZones2.Values.ToList(), true);

                    }
                    );

                    Parameters.Add(m_PartialActiveArea2DataContext);
                }


                // Intrusion trigger type
                if (m_Alarm.GetParameterVisibility<AlarmIntrusionTriggerType>((AlarmDevice300Bo x) => x.IntrusionTriggerType) != ParameterVisibility.NotVisible)
                {
                    string title = LocalizationStrings.IntrusionTriggerType;
                    string description = LocalizationStrings.IntrusionTriggerTypeDescription;

                    this.m_AlarmIntrusionTriggerTypeViewModel = InstantiateParameter(title, description, () =>
                    {
                        // The current device value seeds the selector; OnApplyEvent reads
                        // SelectedItem from this same view model type.
                        return new AlarmIntrusionTriggerTypeViewModel(title, description, m_Alarm.IntrusionTriggerType);
                    }
                    );

                    Parameters.Add(m_AlarmIntrusionTriggerTypeViewModel);
                }

                // Self protection signalization
                if (m_Alarm.GetParameterVisibility<AlarmSelfProtectionSignalization>((AlarmDevice300Bo x) => x.SelfProtectionSignalization) != ParameterVisibility.NotVisible)
                {
                    string title = LocalizationStrings.SelfProtectionSignalization;
                    string description = LocalizationStrings.SelfProtectionSignalizationDescription;

                    this.m_AlarmSelfProtectionSignalizationDataContext = InstantiateParameter(title, description, () =>
                    {
                        return new AlarmSelfProtectionSignalizationViewModel(title, description, m_Alarm.SelfProtectionSignalization);
                    }
                    );
                    Parameters.Add(m_AlarmSelfProtectionSignalizationDataContext);
                }

                // Trigger on medical alert
                if (m_Alarm.GetParameterVisibility<AlarmSystemFunctionState>((AlarmDevice300Bo x) => x.TriggerOnMedicalAlert) != ParameterVisibility.NotVisible)
                {
                    string title = LocalizationStrings.TriggerOnMedicalAlert;
                    string description = LocalizationStrings.TriggerOnMedicalAlertDescription;

                    this.m_TriggerOnMedicalAlertDataContext = InstantiateParameter(title, description, () =>
                    {
                        // Medical and technical alarm triggers both use FunctionStateViewModel, so
                        // OnApplyEvent casts both fields to that type.
                        return new FunctionStateViewModel(title, description, m_Alarm.TriggerOnMedicalAlert);
                    }
                    );

                    Parameters.Add(m_TriggerOnMedicalAlertDataContext);
                }

                // Trigger on technical alarms
                if (m_Alarm.GetParameterVisibility<AlarmSystemFunctionState>((AlarmDevice300Bo x) => x.TriggerOnTechnicalAlarms) != ParameterVisibility.NotVisible)
                {
                    string title = LocalizationStrings.TriggerOnTechnicalAlarms;
                    string description = LocalizationStrings.TriggerOnTechnicalAlarmsDescription;

                    this.m_TriggerOnTechnicalAlarmsDataContext = InstantiateParameter(title, description, () =>
                    {
                        return new FunctionStateViewModel(title, description, m_Alarm.TriggerOnTechnicalAlarms);
                    }
                    );

                    Parameters.Add(m_TriggerOnTechnicalAlarmsDataContext);
                }

                // Signalling for automatic disconnection
                if (m_Alarm.GetParameterVisibility<AlarmSelfMonitoringDisconnectionHandling>((AlarmDevice300Bo x) => x.SelfMonitoringDisconnectionHandling) != ParameterVisibility.NotVisible)
                {
                    string title = LocalizationStrings.SelfMonitoringDisconnectionHandling;
                    string description = LocalizationStrings.SelfMonitoringDisconnectionHandlingDescription;

                    this.m_AlarmSelfMonitoringDisconnectionHandlingDataContext = InstantiateParameter(title, description, () =>
                    {
                        // Seeded from the device's current handling value; written back through
                        // SelectedItem on apply.
                        return new AlarmSelfMonitoringDisconnectionHandlingViewModel(title, description, m_Alarm.SelfMonitoringDisconnectionHandling);
                    }
                    );

                    Parameters.Add(m_AlarmSelfMonitoringDisconnectionHandlingDataContext);
                }

                // Radio anti-tamper and anti-mask parameters are added here, after disconnection
                // handling and before dual-band control, which fixes their place in Parameters.
                HandleRadioAntiTamperSystemAndAntiMaskSystemExtended();

                // Dual band control in installation mode
                if (m_Alarm.GetParameterVisibility<DualBandControlType>((AlarmDevice300Bo x) => x.DualBandControlInInstallationMode) != ParameterVisibility.NotVisible)
                {
                    string title = LocalizationStrings.DualBandControlInInstallationMode;
                    string description = LocalizationStrings.DualBandControlInInstallationModeDescription;

                    this.m_DualBandControlInInstallationModeDataContext = InstantiateParameter(title, description, () =>
                    {
                        // Last parameter added, so it appears at the end of the list.
                        return new DualBandControlTypeViewModel(title, description, m_Alarm.DualBandControlInInstallationMode);
                    }
                    );

                    Parameters.Add(m_DualBandControlInInstallationModeDataContext);
                }
            }

            // Runs after all parameters exist so every one gets the same enabled state.
            SetConnectionMode();

            // subscribe to the data context value changed event
            Parameters.ToList().ForEach(x =>
            {
                // BeginEdit opens an edit session on each parameter, which OnApplyEvent closes
                // with EndEdit and OnCancelEvent with CancelEdit.
                x.BeginEdit();
                // Every parameter change is routed to OnValueChanged, which re-raises
                // ValueChanged; Cleanup removes this handler again.
                x.ValueChanged += OnValueChanged;

            });

        }

        /// <summary>
        /// Adds the radio anti-tamper and anti-mask parameters in one of two forms: an
        /// AlarmDevice1300Bo gets its extended-state properties with
        /// FunctionStateExtendedViewModel, any other device the plain properties with
        /// FunctionStateViewModel. Both forms use the same labels, so only which pair of fields
        /// gets filled differs.
        /// </summary>
        private void HandleRadioAntiTamperSystemAndAntiMaskSystemExtended()
        {
            if (m_Alarm is AlarmDevice1300Bo)
            {
                // The as-cast cannot give null here because the is-check just succeeded; the
                // lambdas below capture this typed reference.
                var alarmDevice1300 = m_Alarm as AlarmDevice1300Bo;
                // Radio anti-tamper system
                if (alarmDevice1300.GetParameterVisibility<AlarmSystemFunctionStateExtended>((AlarmDevice1300Bo x) => x.RadioAntiTamperSystemExtended) != ParameterVisibility.NotVisible)
                {
                    string title = LocalizationStrings.DetectionOfRadioGlare;
                    string description = LocalizationStrings.DetectionOfRadioGlareAlarmDescription;

                    this.m_RadioAntiTamperSystemExtendedDataContext = InstantiateParameter(title, description, () =>
                    {
                        // The extended radio anti-tamper state is read through the
                        // AlarmDevice1300Bo type, since that property is reached only through it.
                        return new FunctionStateExtendedViewModel(title, description, alarmDevice1300.RadioAntiTamperSystemExtended);
                    }
                    );
                    Parameters.Add(m_RadioAntiTamperSystemExtendedDataContext);
                }

                // Antimask system
                if (alarmDevice1300.GetParameterVisibility<AlarmSystemFunctionStateExtended>((AlarmDevice1300Bo x) => x.AntiMaskSystemExtended) != ParameterVisibility.NotVisible)
                {
                    string title = LocalizationStrings.AntiTamperDetectionSystem;
                    string description = LocalizationStrings.AntiTamperDetectionSystemDescription;

                    this.m_AntiMaskSystemExtendedDataContext = InstantiateParameter(title, description, () =>
                    {
                        return new FunctionStateExtendedViewModel(title, description, alarmDevice1300.AntiMaskSystemExtended);
                    }
                    );
                    Parameters.Add(m_AntiMaskSystemExtendedDataContext);
                }
            }
            else
            {
                // Radio anti-tamper system
                if (m_Alarm.GetParameterVisibility<AlarmSystemFunctionState>((AlarmDevice300Bo x) => x.RadioAntiTamperSystem) != ParameterVisibility.NotVisible)
                {
                    string title = LocalizationStrings.DetectionOfRadioGlare;
                    string description = LocalizationStrings.DetectionOfRadioGlareAlarmDescription;

                    // Plain form for devices other than AlarmDevice1300Bo; on apply this field is
                    // written to RadioAntiTamperSystem.
                    this.m_RadioAntiTamperSystemDataContext = InstantiateParameter(title, description, () =>
                    {
                        return new FunctionStateViewModel(title, description, m_Alarm.RadioAntiTamperSystem);
                    }
                    );
                    Parameters.Add(m_RadioAntiTamperSystemDataContext);
                }

                // Antimask system
                if (m_Alarm.GetParameterVisibility<AlarmSystemFunctionState>((AlarmDevice300Bo x) => x.AntiMaskSystem) != ParameterVisibility.NotVisible)
                {
                    string title = LocalizationStrings.AntiTamperDetectionSystem;
                    string description = LocalizationStrings.AntiTamperDetectionSystemDescription;

                    // On apply this field is written to AntiMaskSystem; only one of it and its
                    // extended counterpart is filled by a single pass of this method.
                    this.m_AntiMaskSystemDataContext = InstantiateParameter(title, description, () =>
                    {
                        return new FunctionStateViewModel(title, description, m_Alarm.AntiMaskSystem);
                    }
                    );
                    Parameters.Add(m_AntiMaskSystemDataContext);
                }
            }
           
        }

        /// <summary>
        /// Calls EndEdit on every parameter before any value is read, then copies values back only
        /// for parameters that were created and are not flagged out of bounds; an out-of-bounds
        /// parameter leaves the device's current value unchanged.
        /// </summary>
        protected override void OnApplyEvent()
        {
            Parameters.ToList().ForEach(x => x.EndEdit());

            // vocale language model has no input text in textbox it is combobox
            if (m_VocaleLanguageDataContext != null && m_VocaleLanguageDataContext.IsOutOfBoundsError == false)
            {
                m_Alarm.VocalLanguage = ((VocaleLanguageViewModel)m_VocaleLanguageDataContext).SelectedItem;
            }

            if (m_ActiveAreaDataContext != null && m_ActiveAreaDataContext.IsOutOfBoundsError == false)
            {
                // The check list's groups are converted back into a zone container that replaces
                // the device's whole active-zone set.
                m_Alarm.ActiveZones = ConvertCheckItemsToBinaryZoneContainer(((CheckManagerViewModel)m_ActiveAreaDataContext).Groups);
            }

            if (m_PartialActiveArea1DataContext != null && m_PartialActiveArea1DataContext.IsOutOfBoundsError == false)
            {
                // The first partial-run set is replaced the same way from its own check list.
                m_Alarm.PartiallyActiveZones1 = ConvertCheckItemsToBinaryZoneContainer(((CheckManagerViewModel)m_PartialActiveArea1DataContext).Groups);
            }

            if (m_PartialActiveArea2DataContext != null && m_PartialActiveArea2DataContext.IsOutOfBoundsError == false)
            {
                m_Alarm.PartiallyActiveZones2 = ConvertCheckItemsToBinaryZoneContainer(((CheckManagerViewModel)m_PartialActiveArea2DataContext).Groups);
            }

            if (m_AlarmIntrusionTriggerTypeViewModel != null && m_AlarmIntrusionTriggerTypeViewModel.IsOutOfBoundsError == false)
            {
                // The cast must match the AlarmIntrusionTriggerTypeViewModel built in Initialize.
                m_Alarm.IntrusionTriggerType = ((AlarmIntrusionTriggerTypeViewModel)m_AlarmIntrusionTriggerTypeViewModel).SelectedItem;
            }

            if (m_AlarmSelfProtectionSignalizationDataContext != null && m_AlarmSelfProtectionSignalizationDataContext.IsOutOfBoundsError == false)
            {
                m_Alarm.SelfProtectionSignalization = ((AlarmSelfProtectionSignalizationViewModel)m_AlarmSelfProtectionSignalizationDataContext).SelectedItem;
            }

            if (m_TriggerOnMedicalAlertDataContext != null && m_TriggerOnMedicalAlertDataContext.IsOutOfBoundsError == false)
            {
                m_Alarm.TriggerOnMedicalAlert = ((FunctionStateViewModel)m_TriggerOnMedicalAlertDataContext).SelectedItem;
            }

            if (m_TriggerOnTechnicalAlarmsDataContext != null && m_TriggerOnTechnicalAlarmsDataContext.IsOutOfBoundsError == false)
            {
                m_Alarm.TriggerOnTechnicalAlarms = ((FunctionStateViewModel)m_TriggerOnTechnicalAlarmsDataContext).SelectedItem;
            }

            if (m_AlarmSelfMonitoringDisconnectionHandlingDataContext != null && m_AlarmSelfMonitoringDisconnectionHandlingDataContext.IsOutOfBoundsError == false)
            {
                m_Alarm.SelfMonitoringDisconnectionHandling = ((AlarmSelfMonitoringDisconnectionHandlingViewModel)m_AlarmSelfMonitoringDisconnectionHandlingDataContext).SelectedItem;
            }

            if (m_RadioAntiTamperSystemDataContext != null && m_RadioAntiTamperSystemDataContext.IsOutOfBoundsError == false)
            {
                m_Alarm.RadioAntiTamperSystem = ((FunctionStateViewModel)m_RadioAntiTamperSystemDataContext).SelectedItem;
            }

            // Plain anti-mask state; set only for devices that took the non-extended branch during
            // Initialize.
            if (m_AntiMaskSystemDataContext != null && m_AntiMaskSystemDataContext.IsOutOfBoundsError == false)
                m_Alarm.AntiMaskSystem = ((FunctionStateViewModel)m_AntiMaskSystemDataContext).SelectedItem;

            // Extended values can be set only through the AlarmDevice1300Bo type, so the device
            // type is checked again before the cast.
            if (m_RadioAntiTamperSystemExtendedDataContext != null && m_Alarm is AlarmDevice1300Bo && m_RadioAntiTamperSystemExtendedDataContext.IsOutOfBoundsError == false)
                ((AlarmDevice1300Bo)m_Alarm).RadioAntiTamperSystemExtended = ((FunctionStateExtendedViewModel)m_RadioAntiTamperSystemExtendedDataContext).SelectedItem;

            if (m_AntiMaskSystemExtendedDataContext != null && m_Alarm is AlarmDevice1300Bo && m_AntiMaskSystemExtendedDataContext.IsOutOfBoundsError == false)
                ((AlarmDevice1300Bo)m_Alarm).AntiMaskSystemExtended = ((FunctionStateExtendedViewModel)m_AntiMaskSystemExtendedDataContext).SelectedItem;

            if (m_DualBandControlInInstallationModeDataContext != null && m_DualBandControlInInstallationModeDataContext.IsOutOfBoundsError == false)
                m_Alarm.DualBandControlInInstallationMode = ((DualBandControlTypeViewModel)m_DualBandControlInInstallationModeDataContext).SelectedItem;
        }

        /// <summary>
        /// Rolls back every parameter's pending edit; the device object is left as it is because
        /// values reach it only in OnApplyEvent.
        /// </summary>
        protected override void OnCancelEvent()
        {
            Parameters.ToList().ForEach(x => x.CancelEdit());
        }

        /// <summary>
        /// Parameters are editable only when the view is in connected mode and the device reports
        /// itself loaded. For example, connected with the device not yet loaded gives true &amp;
        /// false, so every parameter is disabled; a null device counts as not loaded.
        /// </summary>
        private void SetConnectionMode()
        {
            var isConnectionMode = CheckIfIsConnectedMode() ;
            var isLoaded = m_Alarm != null && m_Alarm.Loaded;
            Parameters.ToList().ForEach(x => x.IsEnabled = isConnectionMode & isLoaded);

        }

        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Labels are refreshed first, then group names, through UpdateLocalization.
            UpdateLocalization();
        }

        private void UpdateLocalization()
        {
            UpdateTitlesAndDescriptions();
            UpdateValues();
        }

        /// <summary>
        /// Re-reads each title and description from LocalizationStrings for the current culture;
        /// the extended and plain anti-tamper fields share labels, matching the strings used when
        /// they were created.
        /// </summary>
        private void UpdateTitlesAndDescriptions()
        {
            UpdateDefaultsLabels(m_VocaleLanguageDataContext, LocalizationStrings.VocaleLanguage, LocalizationStrings.VocaleLanguageDescription);
            UpdateDefaultsLabels(m_ActiveAreaDataContext, LocalizationStrings.ActiveZones, LocalizationStrings.ActiveZonesDescription);
            UpdateDefaultsLabels(m_PartialActiveArea1DataContext, LocalizationStrings.ActivesAreasInPartialRun1, LocalizationStrings.ActivesAreasInPartialRun1Description);
            UpdateDefaultsLabels(m_PartialActiveArea2DataContext, LocalizationStrings.ActivesAreasInPartialRun2, LocalizationStrings.ActivesAreasInPartialRun2Description);
            UpdateDefaultsLabels(m_AlarmIntrusionTriggerTypeViewModel, LocalizationStrings.IntrusionTriggerType, LocalizationStrings.IntrusionTriggerTypeDescription);
            UpdateDefaultsLabels(m_AlarmSelfProtectionSignalizationDataContext, LocalizationStrings.SelfProtectionSignalization, LocalizationStrings.SelfProtectionSignalizationDescription);
            UpdateDefaultsLabels(m_TriggerOnMedicalAlertDataContext, LocalizationStrings.TriggerOnMedicalAlert, LocalizationStrings.TriggerOnMedicalAlertDescription);
            UpdateDefaultsLabels(m_TriggerOnTechnicalAlarmsDataContext, LocalizationStrings.TriggerOnTechnicalAlarms, LocalizationStrings.TriggerOnTechnicalAlarmsDescription);
            UpdateDefaultsLabels(m_AlarmSelfMonitoringDisconnectionHandlingDataContext, LocalizationStrings.SelfMonitoringDisconnectionHandling, LocalizationStrings.SelfMonitoringDisconnectionHandlingDescription);
            UpdateDefaultsLabels(m_RadioAntiTamperSystemDataContext, LocalizationStrings.DetectionOfRadioGlare, LocalizationStrings.DetectionOfRadioGlareAlarmDescription);
            UpdateDefaultsLabels(m_AntiMaskSystemDataContext, LocalizationStrings.AntiTamperDetectionSystem, LocalizationStrings.AntiTamperDetectionSystemDescription);
            UpdateDefaultsLabels(m_RadioAntiTamperSystemExtendedDataContext, LocalizationStrings.DetectionOfRadioGlare, LocalizationStrings.DetectionOfRadioGlareAlarmDescription);
            UpdateDefaultsLabels(m_AntiMaskSystemExtendedDataContext, LocalizationStrings.AntiTamperDetectionSystem, LocalizationStrings.AntiTamperDetectionSystemDescription);
            UpdateDefaultsLabels(m_DualBandControlInInstallationModeDataContext, LocalizationStrings.DualBandControlInInstallationMode, LocalizationStrings.DualBandControlInInstallationModeDescription);
        }

        private void UpdateValues()
        {
            UpdateGroupsNames();
        }

        /// <summary>
        /// Rewrites each group name with the localized format, using the group number as its
        /// argument. It walks keys 1 through Count, so with three groups it rewrites keys 1, 2 and
        /// 3.
        /// </summary>
        private void UpdateGroupsNames()
        {
            if (m_GroupsNames != null)
            {
                for (int i = 1; i <= m_GroupsNames.Count; i++)
                {
                    m_GroupsNames[i] = string.Format(LocalizationStrings.AlarmSystemTabGeneralGroupName, i);
                }
            }
        }

        /// <summary>
        /// The source and values sent by the parameter are dropped; ValueChanged is raised with
        /// this view model and two nulls.
        /// </summary>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            // Nothing is raised when no listener is attached.
            if (ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }
        #endregion

        #region Cleanup

        /// <summary>
        /// Runs the base cleanup, then detaches the change handler from each parameter before
        /// cleaning it up, then clears the per-setting references so later null checks treat every
        /// setting as absent.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            // Unsubscribing before Cleanup stops a parameter's cleanup from re-entering
            // OnValueChanged.
            Parameters.ToList().ForEach(x => { x.ValueChanged -= OnValueChanged; x.Cleanup(); });

            // Voicale language
            m_VocaleLanguageDataContext = null;

            // Active areas
            m_ActiveAreaDataContext = null;

            // Partial Active areas 1
            m_PartialActiveArea1DataContext = null;

            // Partial Active areas 2
            m_PartialActiveArea2DataContext = null;

            // Intrusion trigger type
            m_AlarmIntrusionTriggerTypeViewModel = null;

            // Self protection signalization
            m_AlarmSelfProtectionSignalizationDataContext = null;

            // Trigger on medical alert
            m_TriggerOnMedicalAlertDataContext = null;

            // Trigger on technical alarms
            m_TriggerOnTechnicalAlarmsDataContext = null;

            // Signalling for automatic disconnection
            m_AlarmSelfMonitoringDisconnectionHandlingDataContext = null;

            // Radio anti-tamper system
            m_RadioAntiTamperSystemDataContext = null;

            // Antimask system
            m_AntiMaskSystemDataContext = null;

            // Radio anti-tamper system extended
            m_RadioAntiTamperSystemExtendedDataContext = null;

            // Antimask system extended
            m_AntiMaskSystemExtendedDataContext = null;

            // Dual band control in installation mode
            m_DualBandControlInInstallationModeDataContext = null;
        }
        #endregion

        #region Validation

        public override void Validate()
        {
            // Stores in m_ValidationSucceed the combined result of TestIsValid over all
            // parameters.
            m_ValidationSucceed = TestIsValid(Parameters);
        }

        #endregion

        #region Print Methods

        /// <summary>
        /// Runs once per instance: after the first call the IsPrinting flag makes later calls do
        /// nothing. Each non-null parameter is disabled and handed the print parameters.
        /// </summary>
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

                // Set after the loop, once every parameter has been switched to its printable
                // state.
                IsPrinting = true;
            }
        }

        #endregion
    }
}
