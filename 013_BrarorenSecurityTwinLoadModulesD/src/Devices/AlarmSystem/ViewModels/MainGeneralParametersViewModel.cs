/*
 * Builds and edits the general configuration of an alarm system device as a list of parameter view
 * models. Initialize asks the device which parameters are visible and adds one view model per
 * visible parameter to Parameters. It then enables them only in connected mode with a loaded
 * device, and opens an edit session on each. OnApplyEvent closes the edit sessions and writes
 * every parameter that exists and is within bounds back to the device, while OnCancelEvent rolls
 * the edits back. Group-based parameters keep per-group item dictionaries keyed by NumberGroup
 * that the apply step reads, and culture changes relabel titles, descriptions and group names in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Core.ViewModels.ObservableDictionary;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Enumeration;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    /// <summary>
    /// MainGeneralParametersViewModel
    /// </summary>
    public class MainGeneralParametersViewModel : CommonAlarmSystemViewModel
    {
        #region Constants

        /// <summary>
        /// Behavior value handed to the ComboBoxSelectorViewModel built in InitializeCommonGroups
        /// for its associated checkboxes; it is used nowhere else in this class.
        /// </summary>
        private const ComboBoxSelectorAssociatedCheckboxBehavior COMMONGROUP_ASSOCIATED_CHECKBOX_BEHAVIOR = Common.Enumeration.ComboBoxSelectorAssociatedCheckboxBehavior.Unchecked;
        /// <summary>
        /// Flag handed to the same combo box together with the behavior above, so the common-group
        /// selector is always created with at least one checkbox required.
        /// </summary>
        private const Boolean COMMONGROUP_AT_LEAST_ONE_CHECKBOX_MUST_BE_CHECKED = true;

        #endregion

        #region Fields

        /// <summary>
        /// Per-group input delay items keyed by NumberGroup. InitializeInputsDelay fills it and
        /// SetInputDelays reads it, so the items shown in the groups manager and the items written
        /// to the device are the same objects.
        /// </summary>
        private readonly IDictionary<NumberGroup, GroupItemValueViewModel> m_InputDelayGroups;
        /// <summary>
        /// Output delay counterpart of m_InputDelayGroups, filled by InitializeOutputsDelay and
        /// read by SetOutputDelays.
        /// </summary>
        private readonly IDictionary<NumberGroup, GroupItemValueViewModel> m_OutputDelayGroups;
        /// <summary>
        /// Check items for the first partial-run zone set, filled through
        /// InitializePartiallyActiveZones only when the matching parameter's factory runs.
        /// </summary>
        private readonly IDictionary<NumberGroup, CheckItemValueViewModel> m_PartiallyActiveZones1;
        /// <summary>
        /// Check items for the second partial-run zone set, kept apart from the first so the two
        /// sets never share items.
        /// </summary>
        private readonly IDictionary<NumberGroup, CheckItemValueViewModel> m_PartiallyActiveZones2;
        /// <summary>
        /// Each parameter field stays null when the device reports that parameter as NotVisible;
        /// OnApplyEvent, the localization updates and the extended apply steps test for null before
        /// using it.
        /// </summary>
        private BaseConfigurationParameterViewModel m_VocaleLanguage;
        private BaseConfigurationParameterViewModel m_InputDelay;
        private BaseConfigurationParameterViewModel m_OutputDelay;
        private BaseConfigurationParameterViewModel m_StartingBlocking;
        private BaseConfigurationParameterViewModel m_PartialActiveArea1;
        private BaseConfigurationParameterViewModel m_PartialActiveArea2;
        private BaseConfigurationParameterViewModel m_EntryRoute;
        private BaseConfigurationParameterViewModel m_ExitRoute;
        private BaseConfigurationParameterViewModel m_LineSwitching;
        private BaseConfigurationParameterViewModel m_PresenceActiveZones;
        /// <summary>
        /// Check items for the presence zone set, the third dictionary filled by
        /// InitializePartiallyActiveZones.
        /// </summary>
        private readonly IDictionary<NumberGroup, CheckItemValueViewModel> m_PresenceActiveZonesChecks;
        /// <summary>
        /// Check items for the groups that can be associated with the common group. They are built
        /// from GroupProgrammationAssociated and paired by position with group names in
        /// InitializeCommonGroups.
        /// </summary>
        private readonly IDictionary<NumberGroup, CheckItemValueViewModel> m_GroupReference;
        private BaseConfigurationParameterViewModel m_CommonGroupSetting;
        /// <summary>
        /// Selected common group as a combo box index: 0 when no group bit is set, otherwise the
        /// first set NumberGroup value plus one. OnApplyEvent subtracts one to undo this shift.
        /// </summary>
        private Int32 m_CommonSelectedGroup;
        private BaseConfigurationParameterViewModel m_AntiTamperAlarmsInInstallationMode;
        private BaseConfigurationParameterViewModel m_ManagerResetFunction;
        private BaseConfigurationParameterViewModel m_BlueLEDSignalization;
        private BaseConfigurationParameterViewModel m_DualBandControl;

        /// <summary>
        /// Set only for AlarmSystemDevice1103Bo devices, by InitializeExtendedx1103.
        /// </summary>
        private BaseConfigurationParameterViewModel m_SystemRearmament;
        /// <summary>
        /// Set only when the device is also an AlarmSystemDevice2103Bo, because
        /// InitializeExtendedx2103 is reached only through the 1103 step.
        /// </summary>
        private BaseConfigurationParameterViewModel m_ActiveZonesSignalization;
        private BaseConfigurationParameterViewModel m_RadioAnomalyHandling;
        private BaseConfigurationParameterViewModel m_ConfirmationDelayDuration;

        /// <summary>
        /// Display names of the groups. InitializeGroupsNames fills them, the common-group combo
        /// box receives them, and UpdateGroupsNames rewrites them in place on culture change.
        /// </summary>
        private ObservableDictionary<Int32, String> m_GroupsNames;

        #endregion

        #region Properties

        /// <summary>
        /// Parameters Shown In The Device
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }

        #endregion

        #region Delegates & Events

        /// <summary>
        /// Value changed event
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public MainGeneralParametersViewModel()
            : base()
        {
            // Every collection is created once here and refilled by Initialize; the readonly
            // dictionaries keep the same instance for the whole lifetime of the view model.
            m_InputDelayGroups = new Dictionary<NumberGroup, GroupItemValueViewModel>();
            m_OutputDelayGroups = new Dictionary<NumberGroup, GroupItemValueViewModel>();
            m_PartiallyActiveZones1 = new Dictionary<NumberGroup, CheckItemValueViewModel>();
            m_PartiallyActiveZones2 = new Dictionary<NumberGroup, CheckItemValueViewModel>();
            m_PresenceActiveZonesChecks = new Dictionary<NumberGroup, CheckItemValueViewModel>();
            m_GroupReference = new Dictionary<NumberGroup, CheckItemValueViewModel>();
            // An ObservableCollection, so a bound view is notified as Initialize appends each
            // parameter.
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
            m_GroupsNames = new ObservableDictionary<Int32, String>();
        }

        /// <summary>
        /// Initialize View Model
        /// </summary>
        /// <param name="alarmSystem">Device</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem)
        {
            // Stored in the base-class field that the apply, localization and connection-mode
            // steps all read.
            m_AlarmSystem = alarmSystem;

            // The delay builders use Dictionary.Add, which throws ArgumentException on a key
            // already present, so these dictionaries are emptied before a new fill.
            m_InputDelayGroups.Clear();
            m_OutputDelayGroups.Clear();
            m_PresenceActiveZonesChecks.Clear();

            // Reset Datas

            if(m_AlarmSystem != null)
            {
                // Scratch variables reassigned before each parameter is created.
                String title, description;

                // The working zone count doubles as the number of groups: only that many
                // NumberGroup values get delay items.
                var workingArea = m_AlarmSystem.WorkingZonesNumber;
                InitializeGroupsNames(workingArea, m_GroupsNames);

                // Every block follows one pattern: ask the device whether a property is visible,
                // and only when it is not NotVisible build the view model through
                // InstantiateParameter and append it. The order of Parameters therefore follows
                // the order of these blocks.
                if(m_AlarmSystem.GetParameterVisibility<AlarmSystemVocalLanguage>(x => x.VocalLanguage) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.VocaleLanguage;
                    description = LocalizationStrings.VocaleLanguageDescription;
                    // The factory reads the device's current vocal language, so the view model
                    // starts from the value held by the device.
                    m_VocaleLanguage = InstantiateParameter(title, description, () => new VocaleLanguageViewModel(title, description, m_AlarmSystem.VocalLanguage));
                    Parameters.Add(m_VocaleLanguage);
                }

                // Visibility of the whole input delay parameter is decided by probing Group1
                // alone; the other groups follow that answer.
                if(m_AlarmSystem.GetParameterVisibility<Int32>(x => x.GetInputDelayGroup(NumberGroup.Group1)) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.InputDelay;
                    description = String.Empty;
                    // The per-group items are built inside the factory, so m_InputDelayGroups is
                    // filled only when this lambda runs. Its Values are then copied into a new
                    // list that holds the same item objects, and the groups manager receives that
                    // list with the device's minimum and maximum.
                    m_InputDelay = InstantiateParameter(title, description, () =>
                                                                                {
                                                                                    InitializeInputsDelay(m_AlarmSystem, workingArea);
                                                                                    return new GroupsManagerViewModel(title, description,
                                                                                                                  m_AlarmSystem.InputDelayMin(),
                                                                                                                  m_AlarmSystem.InputDelayMax(),
                                                                                                                  m_InputDelayGroups.Values.
                                                                                                                      ToList());
                                                                                });
                    Parameters.Add(m_InputDelay);
                }

                // Output delay mirrors the input delay block, again probing only Group1 and
                // filling m_OutputDelayGroups inside the factory.
                if(m_AlarmSystem.GetParameterVisibility<Int32>(x => x.GetOutputDelayGroup(NumberGroup.Group1)) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.OutputDelay;
                    description = String.Empty;
                    m_OutputDelay = InstantiateParameter(title, description, () =>
                                                                                 {
                                                                                     InitializeOutputsDelay(m_AlarmSystem, workingArea);
                                                                                     return new GroupsManagerViewModel(title, description,
                                                                                                                   m_AlarmSystem.OutputDelayMin(),
                                                                                                                   m_AlarmSystem.OutputDelayMax(),
                                                                                                                   m_OutputDelayGroups.
                                                                                                                       Values.ToList());
                                                                                 });
                    Parameters.Add(m_OutputDelay);
                }

                // Enumerated single-choice parameters take the device's current value directly; no
                // per-group data is involved.
                if(m_AlarmSystem.GetParameterVisibility<AlarmSystemStartingBlocking>(x => x.StartingBlocking) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.StartingLocker;
                    description = LocalizationStrings.StartingLockerDescription;
                    m_StartingBlocking = InstantiateParameter(title, description,
                                                              () =>
                                                              new StartingBlockingViewModel(title, description, m_AlarmSystem.StartingBlocking));
                    Parameters.Add(m_StartingBlocking);
                }

                // The three zone-set parameters share InitializePartiallyActiveZones, each with
                // its own source container and target dictionary.
                if(m_AlarmSystem.GetParameterVisibility<BinaryZoneContainer>(x => x.PartiallyActiveZones1) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.ActivesAreasInPartialRun1;
                    description = LocalizationStrings.ActivesAreasInPartialRun1Description;
                    m_PartialActiveArea1 = InstantiateParameter(title, description, () =>
                                                                                        {
                                                                                            InitializePartiallyActiveZones(
                                                                                                m_AlarmSystem,
                                                                                                m_AlarmSystem.PartiallyActiveZones1,
                                                                                                workingArea,
                                                                                                m_PartiallyActiveZones1);
                                                                                            // The check manager receives a list copied from the
                                                                                            // dictionary's Values after the fill.
                                                                                            return new CheckManagerViewModel(title, description,
                                                                                                                             m_PartiallyActiveZones1.
                                                                                                                                 Values.
                                                                                                                                 ToList(),
                                                                                                                             true);
                                                                                        });
                    Parameters.Add(m_PartialActiveArea1);
                }

                if(m_AlarmSystem.GetParameterVisibility<BinaryZoneContainer>(x => x.PartiallyActiveZones2) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.ActivesAreasInPartialRun2;
                    description = LocalizationStrings.ActivesAreasInPartialRun2Description;
                    m_PartialActiveArea2 = InstantiateParameter(title, description, () =>
                                                                                        {
                                                                                            InitializePartiallyActiveZones(
                                                                                                m_AlarmSystem,
                                                                                                m_AlarmSystem.PartiallyActiveZones2,
                                                                                                workingArea,
                                                                                                m_PartiallyActiveZones2);
                                                                                            return new CheckManagerViewModel(title, description,
                                                                                                                             m_PartiallyActiveZones2.
                                                                                                                                 Values.
                                                                                                                                 ToList(),
                                                                                                                             true);
                                                                                        });
                    Parameters.Add(m_PartialActiveArea2);
                }

                // Presence zones use the same helper as the partial-run sets, targeting
                // m_PresenceActiveZonesChecks.
                if(m_AlarmSystem.GetParameterVisibility<BinaryZoneContainer>(x => x.PresenceActiveZones) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.PresenceActiveZones;
                    description = String.Empty;
                    m_PresenceActiveZones = InstantiateParameter(title, description, () =>
                                                                                         {
                                                                                             InitializePartiallyActiveZones(m_AlarmSystem,
                                                                                                                            m_AlarmSystem.
                                                                                                                                PresenceActiveZones,
                                                                                                                            workingArea,
                                                                                                                            m_PresenceActiveZonesChecks);
                                                                                             return new CheckManagerViewModel(title, description,
                                                                                                                              m_PresenceActiveZonesChecks
                                                                                                                                  .Values.ToList(), true);
                                                                                         });
                    Parameters.Add(m_PresenceActiveZones);
                }

                // Visibility is probed on GroupProgrammationCommon, but the factory also reads
                // GroupProgrammationAssociated for the checkbox list.
                if(m_AlarmSystem.GetParameterVisibility<BinaryZoneContainer>(x => x.GroupProgrammationCommon) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.CommonGroupSetting;
                    description = LocalizationStrings.CommonGroupDescription;
                    m_CommonGroupSetting = InstantiateParameter(title, description, () =>
                                                                                        {
                                                                                            // Order matters: m_GroupReference and
                                                                                            // m_CommonSelectedGroup must be filled before
                                                                                            // InitializeCommonGroups reads them to build the
                                                                                            // combo box.
                                                                                            InitializePartiallyActiveZones(
                                                                                                m_AlarmSystem,
                                                                                                m_AlarmSystem.GroupProgrammationAssociated,
                                                                                                workingArea,
                                                                                                m_GroupReference);
                                                                                            InitializeCommonSelectedGroup(
                                                                                                m_AlarmSystem.GroupProgrammationCommon);
                                                                                            var viewModel = InitializeCommonGroups(title,
                                                                                                                          description);
                                                                                            // The check manager title is set after construction;
                                                                                            // UpdateLocalization sets it again when the culture
                                                                                            // changes.
                                                                                            viewModel.CheckManagerTitle =
                                                                                                LocalizationStrings
                                                                                                    .AlarmSystemAssociatedGroupsChoice;
                                                                                            return viewModel;
                                                                                        });
                    Parameters.Add(m_CommonGroupSetting);
                }

                // Entry and exit routes share FunctionStateViewModel, as do the other on/off style
                // parameters below.
                if(m_AlarmSystem.GetParameterVisibility<AlarmSystemFunctionState>(x => x.EntryRoute) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.EntryRoute;
                    description = String.Empty;
                    m_EntryRoute = InstantiateParameter(title, description,
                                                        () => new FunctionStateViewModel(title, description, m_AlarmSystem.EntryRoute));
                    Parameters.Add(m_EntryRoute);
                }

                if(m_AlarmSystem.GetParameterVisibility<AlarmSystemFunctionState>(x => x.ExitRoute) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.ExitRoute;
                    description = String.Empty;
                    m_ExitRoute = InstantiateParameter(title, description,
                                                       () => new FunctionStateViewModel(title, description, m_AlarmSystem.ExitRoute));
                    Parameters.Add(m_ExitRoute);
                }

                if(m_AlarmSystem.GetParameterVisibility<AlarmSystemLineSwitching>(x => x.LineSwitching) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.LineSwitching;
                    description = LocalizationStrings.LineSwitchingDescription;
                    m_LineSwitching = InstantiateParameter(title, description,
                                                           () => new LineSwitchingViewModel(title, description, m_AlarmSystem.LineSwitching));
                    Parameters.Add(m_LineSwitching);
                }

                if(
                    m_AlarmSystem.GetParameterVisibility<AlarmSystemFunctionState>(x => x.AntiTamperAlarmsInInstallationMode) !=
                    ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.AntiTamperAlarmsInInstallationMode;
                    description = LocalizationStrings.AntiTamperAlarmsInInstallationModeDescription;
                    m_AntiTamperAlarmsInInstallationMode = InstantiateParameter(title, description,
                                                                                () =>
                                                                                new FunctionStateViewModel(title, description,
                                                                                                           m_AlarmSystem.
                                                                                                               AntiTamperAlarmsInInstallationMode));
                    Parameters.Add(m_AntiTamperAlarmsInInstallationMode);
                }

                // The field is named after radio anomaly handling, but the device property read
                // and written is RadioFaultsIndications.
                if(
                    m_AlarmSystem.GetParameterVisibility<AlarmSystemRadioAnomalyHandling>(x => x.RadioFaultsIndications) !=
                    ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.RadioFaultsIndications;
                    description = LocalizationStrings.RadioFaultsIndicationsDescription;
                    m_RadioAnomalyHandling = InstantiateParameter(title, description,
                                                                  () =>
                                                                  new RadioAnomalyHandlingViewModel(title, description,
                                                                                                    m_AlarmSystem.RadioFaultsIndications));
                    Parameters.Add(m_RadioAnomalyHandling);
                }

                if(
                    m_AlarmSystem.GetParameterVisibility<AlarmSystemConfirmationDelayDuration>(x => x.ConfirmationDelayDuration) !=
                    ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.ConfirmationDelayDuration;
                    description = LocalizationStrings.ConfirmationDelayDurationDescription;
                    m_ConfirmationDelayDuration = InstantiateParameter(title, description,
                                                                       () =>
                                                                       new ConfirmationDelayDurationViewModel(title, description,
                                                                                                              m_AlarmSystem.
                                                                                                                  ConfirmationDelayDuration));
                    Parameters.Add(m_ConfirmationDelayDuration);
                }

                if(
                    m_AlarmSystem.GetParameterVisibility<AlarmSystemFunctionState>(x => x.ManagerResetFunction) !=
                    ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.ManagerResetFunction;
                    description = LocalizationStrings.ManagerResetFunctionDescription;
                    m_ManagerResetFunction = InstantiateParameter(title, description,
                                                                  () =>
                                                                  new FunctionStateViewModel(title, description,
                                                                                             m_AlarmSystem.ManagerResetFunction));
                    Parameters.Add(m_ManagerResetFunction);
                }

                if(
                    m_AlarmSystem.GetParameterVisibility<AlarmSystemFunctionState>(x => x.BlueLEDSignalization) !=
                    ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.BlueLEDSignalization;
                    description = LocalizationStrings.BlueLEDSignalizationDescription;
                    m_BlueLEDSignalization = InstantiateParameter(title, description,
                                                                  () =>
                                                                  new FunctionStateViewModel(title, description,
                                                                                             m_AlarmSystem.BlueLEDSignalization));
                    Parameters.Add(m_BlueLEDSignalization);
                }

                if(
                    m_AlarmSystem.GetParameterVisibility<DualBandControlType>(x => x.DualBandControl) !=
                    ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.DualBandControl;
                    description = LocalizationStrings.DualBandControlDescription;
                    m_DualBandControl = InstantiateParameter(title, description,
                                                             () =>
                                                             new DualBandControlTypeViewModel(title, description, m_AlarmSystem.DualBandControl));
                    Parameters.Add(m_DualBandControl);
                }

                // A device that is not an AlarmSystemDevice1103Bo casts to null here, and the
                // extended step then adds nothing.
                InitializeExtendedx1103(m_AlarmSystem as AlarmSystemDevice1103Bo);
            }

            // Runs after all parameters are added, so every entry in Parameters, including the
            // extended ones, receives the same enabled flag.
            SetConnectionMode();

            // Each parameter opens an edit session that OnApplyEvent later closes with EndEdit or
            // OnCancelEvent with CancelEdit, and its ValueChanged is routed to OnValueChanged.
            Parameters.ToList().ForEach(x =>
                                            {
                                                x.BeginEdit();
                                                x.ValueChanged += OnValueChanged;
                                            });
        }

        /// <summary>
        /// Adds the parameters specific to AlarmSystemDevice1103Bo devices, then passes the same
        /// device on as AlarmSystemDevice2103Bo. A null argument, meaning another device type, adds
        /// nothing.
        /// </summary>
        private void InitializeExtendedx1103(AlarmSystemDevice1103Bo alarmSystem)
        {
            if(alarmSystem != null)
            {
                String title, description;

                if(
                    alarmSystem.GetParameterVisibility<AlarmSystemFunctionState>(
                        x => x.SystemRearmament) !=
                    ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.SystemRearmament;
                    description = LocalizationStrings.SystemRearmamentDescription;
                    m_SystemRearmament = InstantiateParameter(title, description,
                                                              () =>
                                                              new FunctionStateViewModel(title, description,
                                                                                         alarmSystem.SystemRearmament));
                    Parameters.Add(m_SystemRearmament);
                }

                // The 2103 step is reached only from here, so its parameters need the device to
                // pass both casts.
                InitializeExtendedx2103(alarmSystem as AlarmSystemDevice2103Bo);
            }
        }

        /// <summary>
        /// Adds the active zones signalization parameter for AlarmSystemDevice2103Bo devices, using
        /// the same visibility test as the base parameters.
        /// </summary>
        private void InitializeExtendedx2103(AlarmSystemDevice2103Bo alarmSystem)
        {
            if(alarmSystem != null)
            {
                String title, description;

                if(
                    alarmSystem.GetParameterVisibility<AlarmSystemActiveZonesSignalizationType>(
                        x => x.ActiveZonesSignalization) !=
                    ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.AlarmSystemActiveZonesSignalizationType;
                    description = LocalizationStrings.AlarmSystemActiveZonesSignalizationTypeDescription;
                    m_ActiveZonesSignalization = InstantiateParameter(title, description,
                                                                      () =>
                                                                      new AlarmSystemActiveZonesSignalizationTypeViewModel(title, description,
                                                                                                         alarmSystem.
                                                                                                             ActiveZonesSignalization));
                    Parameters.Add(m_ActiveZonesSignalization);
                }

               
            }
        }

        #region Apply/Edit/Cancel Methods

        /// <summary>
        /// On Apply Event
        /// </summary>
        protected override void OnApplyEvent()
        {
            // The edit session is closed on every parameter before any value is read back;
            // OnCancelEvent is the counterpart using CancelEdit.
            Parameters.ToList().ForEach(x => x.EndEdit());

            // Each write is guarded twice. A null field means the parameter was hidden or cleaned
            // up, and an out-of-bounds parameter is skipped, which leaves the device's current
            // value unchanged.
            if(m_VocaleLanguage != null && !m_VocaleLanguage.IsOutOfBoundsError)
            {
                m_AlarmSystem.VocalLanguage = ((VocaleLanguageViewModel) m_VocaleLanguage).SelectedItem;
            }

            // Delay groups are written from the shared per-group dictionaries rather than through
            // a cast of the parameter view model.
            if(m_InputDelay != null && !m_InputDelay.IsOutOfBoundsError)
            {
                SetInputDelays();
            }

            if(m_OutputDelay != null && !m_OutputDelay.IsOutOfBoundsError)
            {
                SetOutputDelays();
            }

            if(m_StartingBlocking != null && !m_StartingBlocking.IsOutOfBoundsError)
            {
                m_AlarmSystem.StartingBlocking = ((StartingBlockingViewModel) m_StartingBlocking).SelectedItem;
            }
            if(m_PartialActiveArea1 != null && !m_PartialActiveArea1.IsOutOfBoundsError)
            {
                // The check manager's Groups are converted back into a BinaryZoneContainer by the
                // base-class helper before being assigned.
                m_AlarmSystem.PartiallyActiveZones1 = ConvertCheckItemsToBinaryZoneContainer(((CheckManagerViewModel) m_PartialActiveArea1).Groups);
            }

            if(m_PartialActiveArea2 != null && !m_PartialActiveArea2.IsOutOfBoundsError)
            {
                m_AlarmSystem.PartiallyActiveZones2 = ConvertCheckItemsToBinaryZoneContainer(((CheckManagerViewModel) m_PartialActiveArea2).Groups);
            }
            if(m_PresenceActiveZones != null && !m_PresenceActiveZones.IsOutOfBoundsError)
            {
                m_AlarmSystem.PresenceActiveZones = ConvertCheckItemsToBinaryZoneContainer(((CheckManagerViewModel) m_PresenceActiveZones).Groups);
            }

            if(m_CommonGroupSetting != null && !m_CommonGroupSetting.IsOutOfBoundsError)
            {
                // SelectedValueIndex is shifted down by one, reversing the plus one applied in
                // InitializeCommonSelectedGroup. If the first set bit was NumberGroup value 2, the
                // combo box starts at index 3 and, left unchanged, writes back 2; index 0 passes
                // -1 to the converter.
                m_AlarmSystem.GroupProgrammationCommon = ConvertIndexGroupToBinaryContainer(((ComboBoxSelectorViewModel)m_CommonGroupSetting).SelectedValueIndex - 1);
            }

            // A second block with the same guard writes the associated groups from the combo box's
            // own check manager, so both common-group properties are written together or not at
            // all.
            if(m_CommonGroupSetting != null && !m_CommonGroupSetting.IsOutOfBoundsError)
            {
                m_AlarmSystem.GroupProgrammationAssociated = ConvertCheckItemsToBinaryZoneContainer(((ComboBoxSelectorViewModel)m_CommonGroupSetting).CheckManager.Groups);
            }

            if(m_EntryRoute != null && !m_EntryRoute.IsOutOfBoundsError)
            {
                m_AlarmSystem.EntryRoute = ((FunctionStateViewModel) m_EntryRoute).SelectedItem;
            }

            if(m_ExitRoute != null && !m_ExitRoute.IsOutOfBoundsError)
            {
                m_AlarmSystem.ExitRoute = ((FunctionStateViewModel) m_ExitRoute).SelectedItem;
            }

            if(m_LineSwitching != null && !m_LineSwitching.IsOutOfBoundsError)
            {
                m_AlarmSystem.LineSwitching = ((LineSwitchingViewModel) m_LineSwitching).SelectedItem;
            }

            if(m_AntiTamperAlarmsInInstallationMode != null && !m_AntiTamperAlarmsInInstallationMode.IsOutOfBoundsError)
            {
                m_AlarmSystem.AntiTamperAlarmsInInstallationMode = ((FunctionStateViewModel) m_AntiTamperAlarmsInInstallationMode).SelectedItem;
            }

            if(m_RadioAnomalyHandling != null && !m_RadioAnomalyHandling.IsOutOfBoundsError)
            {
                m_AlarmSystem.RadioFaultsIndications = ((RadioAnomalyHandlingViewModel) m_RadioAnomalyHandling).SelectedItem;
            }

            if(m_ConfirmationDelayDuration != null && !m_ConfirmationDelayDuration.IsOutOfBoundsError)
            {
                m_AlarmSystem.ConfirmationDelayDuration = ((ConfirmationDelayDurationViewModel) m_ConfirmationDelayDuration).SelectedItem;
            }

            if(m_ManagerResetFunction != null && !m_ManagerResetFunction.IsOutOfBoundsError)
            {
                m_AlarmSystem.ManagerResetFunction = ((FunctionStateViewModel) m_ManagerResetFunction).SelectedItem;
            }

            if(m_BlueLEDSignalization != null && !m_BlueLEDSignalization.IsOutOfBoundsError)
            {
                m_AlarmSystem.BlueLEDSignalization = ((FunctionStateViewModel) m_BlueLEDSignalization).SelectedItem;
            }

            if(m_DualBandControl != null && !m_DualBandControl.IsOutOfBoundsError)
            {
                m_AlarmSystem.DualBandControl = ((DualBandControlTypeViewModel) m_DualBandControl).SelectedItem;
            }

            // Extended properties are written last, through the same cast chain used in
            // Initialize.
            OnApplyEventExtendedx1103(m_AlarmSystem as AlarmSystemDevice1103Bo);
        }

        /// <summary>
        /// Writes the 1103-only property, then continues to the 2103 step; a field left null by
        /// Initialize is skipped.
        /// </summary>
        private void OnApplyEventExtendedx1103(AlarmSystemDevice1103Bo alarmSystem)
        {
            if(alarmSystem != null)
            {
                if(m_SystemRearmament != null && !m_SystemRearmament.IsOutOfBoundsError)
                {
                    alarmSystem.SystemRearmament = ((FunctionStateViewModel) m_SystemRearmament).SelectedItem;
                }

                OnApplyEventExtendedx2103(alarmSystem as AlarmSystemDevice2103Bo);
            }
        }

        /// <summary>
        /// Writes the 2103-only property when its parameter exists and is within bounds.
        /// </summary>
        private void OnApplyEventExtendedx2103(AlarmSystemDevice2103Bo alarmSystem)
        {
            if(alarmSystem != null)
            {
                if(m_ActiveZonesSignalization != null && !m_ActiveZonesSignalization.IsOutOfBoundsError)
                {
                    alarmSystem.ActiveZonesSignalization = ((AlarmSystemActiveZonesSignalizationTypeViewModel)m_ActiveZonesSignalization).SelectedItem;
                }

                
            }
        }

        /// <summary>
        /// On Cancel Event
        /// </summary>
        protected override void OnCancelEvent()
        {
            // Rolls back the edit session on every parameter; the device is not touched, because
            // only OnApplyEvent writes to it.
            Parameters.ToList().ForEach(x =>x.CancelEdit());           
        }

        /// <summary>
        /// Pushes each input delay group to the device. The item's inner Value is a string parsed
        /// with the invariant culture into a Byte, so it must be an integer from 0 to 255, or
        /// Byte.Parse throws. This runs only when the parameter reports no out-of-bounds error.
        /// </summary>
        private void SetInputDelays()
        {
            foreach(var groupValue in m_InputDelayGroups)
            {
                m_AlarmSystem.SetInputDelayGroup(groupValue.Key, Byte.Parse(groupValue.Value.Value.Value, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Same as SetInputDelays for output delays, with the same 0 to 255 parse rule.
        /// </summary>
        private void SetOutputDelays()
        {
            foreach(var groupValue in m_OutputDelayGroups)
            {
                m_AlarmSystem.SetOutputDelayGroup(groupValue.Key, Byte.Parse(groupValue.Value.Value.Value, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Parameters are editable only when connected mode is on and a loaded device is present;
        /// with no device the flag is false and every parameter is disabled.
        /// </summary>
        private void SetConnectionMode()
        {
            var isConnectionMode = CheckIfIsConnectedMode() && m_AlarmSystem != null && m_AlarmSystem.Loaded;
            Parameters.ToList().ForEach(x => x.IsEnabled = isConnectionMode);
        }

        /// <summary>
        /// Builds the common-group combo box. Each group name position, counted from 1, is paired
        /// with the check item at the same position in m_GroupReference while positions remain.
        /// With three names and two references, keys 1 and 2 get check items and group 3 gets none;
        /// groupIndexMapping links each key to a one-element list holding itself.
        /// </summary>
        private ComboBoxSelectorViewModel InitializeCommonGroups(String title, String description)
        {
            var groupRefs = new ObservableDictionary<Int32, CheckItemValueViewModel>();
            var groupIndexMapping = new ObservableDictionary<Int32, IList<Int32>>();
            var activeGroup = 1;
            foreach (var pair in m_GroupsNames)
            {
                if (activeGroup <= m_GroupReference.Count)
                {
                    // The index activeGroup - 1 stays valid because the guard keeps activeGroup
                    // within m_GroupReference.Count.
                    groupRefs.Add(activeGroup, m_GroupReference.Values.ToList()[activeGroup - 1]);
                    groupIndexMapping.Add(activeGroup, new List<Int32> {activeGroup});
                }
                activeGroup++;
            }

            // m_CommonSelectedGroup becomes the initial selection here, which is why
            // InitializeCommonSelectedGroup must run first.
            return new ComboBoxSelectorViewModel(title,
                                                 description,
                                                 LocalizationStrings.CommonGroupChoice,
                                                 m_CommonSelectedGroup,
                                                 COMMONGROUP_ASSOCIATED_CHECKBOX_BEHAVIOR,
                                                 COMMONGROUP_AT_LEAST_ONE_CHECKBOX_MUST_BE_CHECKED,
                                                 m_GroupsNames,
                                                 groupRefs,
                                                 groupIndexMapping);
        }

        /// <summary>
        /// Finds the first NumberGroup whose bit is set, scanning in Enum.GetValues order
        /// (ascending by value), and stores its value plus one. A null container leaves the
        /// previous selection untouched.
        /// </summary>
        private void InitializeCommonSelectedGroup(BinaryZoneContainer binaryZoneContainer)
        {
            if(binaryZoneContainer != null)
            {
                // Reset before the scan, so a container with no set bit selects index 0.
                m_CommonSelectedGroup = 0;
                foreach(Int32 group in Enum.GetValues(typeof (NumberGroup)))
                {
                    // Only the first group reported as set is kept, because of the break below.
                    if(binaryZoneContainer.GetValue((NumberGroup) group))
                    {
                        m_CommonSelectedGroup = group + 1;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Creates one input delay item per active group. NumberGroup values are visited in
        /// ascending order and only the first activeGroupsNumber of them get items: with 4 working
        /// zones the first four values are added, labelled with group numbers 1 to 4, and later
        /// values are skipped. A count of zero or less adds nothing.
        /// </summary>
        private void InitializeInputsDelay(IAlarmSystemDeviceBo alarmSystem, Int32 activeGroupsNumber)
        {
            Int32 activeGroup = 1;
            foreach(Int32 group in Enum.GetValues(typeof (NumberGroup)))
            {
                if(activeGroup <= activeGroupsNumber)
                {
                    // Round-trips the integer through its invariant string back to the enum,
                    // giving the same NumberGroup value as the loop's integer.
                    var realGroup = (NumberGroup) Enum.Parse(typeof (NumberGroup), group.ToString(CultureInfo.InvariantCulture));
                    var item = new GroupItemValueViewModel(LocalizationStrings.InputDelay,
                                                           string.Format(
                                                               LocalizationStrings.AlarmSystemTabGeneralGroupName,
                                                               activeGroup),
                                                           alarmSystem.GetInputDelayGroup(realGroup),
                                                           alarmSystem.InputDelayMin(), 
                                                           alarmSystem.InputDelayMax());
                    
                    // The tooltip carries the device's own group name, while the visible text uses
                    // the localized numbered label.
                    item.ToolTip = alarmSystem.GetNameGroup(realGroup);
                    
                    // Add throws if this NumberGroup is already present, so the dictionary must be
                    // empty before the fill; Initialize clears it.
                    m_InputDelayGroups.Add(realGroup, item);
                }
                activeGroup++;
            }
        }

        /// <summary>
        /// Same scheme as InitializeInputsDelay, using the output delay getters and bounds and
        /// filling m_OutputDelayGroups.
        /// </summary>
        private void InitializeOutputsDelay(IAlarmSystemDeviceBo alarmSystem, Int32 activeGroupsNumber)
        {
            Int32 activeGroup = 1;
            foreach(Int32 group in Enum.GetValues(typeof (NumberGroup)))
            {
                if(activeGroup <= activeGroupsNumber)
                {
                    var realGroup = (NumberGroup) Enum.Parse(typeof (NumberGroup), group.ToString(CultureInfo.InvariantCulture));
                    var item = new GroupItemValueViewModel(LocalizationStrings.OutputDelay,
                                                           string.Format(
                                                               LocalizationStrings.AlarmSystemTabGeneralGroupName,
                                                               activeGroup), alarmSystem.GetOutputDelayGroup(realGroup),
                                                           alarmSystem.OutputDelayMin(), alarmSystem.OutputDelayMax());
                    item.ToolTip = alarmSystem.GetNameGroup(realGroup);

                    m_OutputDelayGroups.Add(realGroup, item);
                }
                activeGroup++;
            }
        }

        #endregion

        #region Localization

        /// <summary>
        /// On culture info changed event
        /// </summary>
        /// <param name="cultureInfo">culture info</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // A culture change only relabels existing view models; no parameter is rebuilt and no
            // device value is read again.
            UpdateLocalization();
        }

        /// <summary>
        /// Titles come first, then group names and numbered labels, then the check manager title of
        /// the common-group combo box.
        /// </summary>
        private void UpdateLocalization()
        {
            UpdateTitlesAndDescriptions();
            UpdateValues();

            // The as-cast tolerates a parameter of another type, which is then simply not
            // relabelled.
            if(m_CommonGroupSetting != null)
            {
                var commonGroupsResult = m_CommonGroupSetting as ComboBoxSelectorViewModel;
                if(commonGroupsResult != null)
                {
                    commonGroupsResult.CheckManagerTitle = LocalizationStrings.AlarmSystemAssociatedGroupsChoice;
                }
            }
        }

        /// <summary>
        /// Group names are refreshed before the combo box, which receives m_GroupsNames in
        /// UpdateCommonGroupsValues.
        /// </summary>
        private void UpdateValues()
        {
            UpdateGroupsNames();
            if(m_InputDelay != null)
            {
                // The cast assumes the input delay parameter is a GroupsManagerViewModel, as built
                // in Initialize.
                UpdateGroupsDelay(((GroupsManagerViewModel)m_InputDelay).Groups);
            }
            if(m_OutputDelay != null)
            {
                UpdateGroupsDelay(((GroupsManagerViewModel)m_OutputDelay).Groups);
            }
            UpdateCommonGroupsValues();
        }

        /// <summary>
        /// Updates only when the combo box has values; it receives the refreshed names and a header
        /// in the new culture.
        /// </summary>
        private void UpdateCommonGroupsValues()
        {
            if(m_CommonGroupSetting != null)
            {
                var commonGroupsResult = m_CommonGroupSetting as ComboBoxSelectorViewModel;
                if(commonGroupsResult != null && commonGroupsResult.ComboBoxValues != null)
                {
                    commonGroupsResult.UpdateNames(m_GroupsNames);
                    commonGroupsResult.ComboBoxHeader = LocalizationStrings.CommonGroupChoice;
                }
            }
        }

        /// <summary>
        /// Passes each parameter with its localized strings. Fields that are null (hidden or
        /// cleaned up parameters) are passed as they are, and parameters with no description get
        /// null.
        /// </summary>
        private void UpdateTitlesAndDescriptions()
        {
            UpdateDefaultsLabels(m_VocaleLanguage, LocalizationStrings.VocaleLanguage, LocalizationStrings.VocaleLanguageDescription);
            UpdateDefaultsLabels(m_InputDelay, LocalizationStrings.InputDelay, null);
            UpdateDefaultsLabels(m_OutputDelay, LocalizationStrings.OutputDelay, null);
            UpdateDefaultsLabels(m_StartingBlocking, LocalizationStrings.StartingLocker, LocalizationStrings.StartingLockerDescription);
            UpdateDefaultsLabels(m_PartialActiveArea1, LocalizationStrings.ActivesAreasInPartialRun1, LocalizationStrings.ActivesAreasInPartialRun1Description);
            UpdateDefaultsLabels(m_PartialActiveArea2, LocalizationStrings.ActivesAreasInPartialRun2, LocalizationStrings.ActivesAreasInPartialRun2Description);
            UpdateDefaultsLabels(m_PresenceActiveZones, LocalizationStrings.PresenceActiveZones, null);
            UpdateDefaultsLabels(m_CommonGroupSetting, LocalizationStrings.CommonGroupSetting, LocalizationStrings.CommonGroupDescription);
            UpdateDefaultsLabels(m_EntryRoute, LocalizationStrings.EntryRoute, null);
            UpdateDefaultsLabels(m_ExitRoute, LocalizationStrings.ExitRoute, null);
            UpdateDefaultsLabels(m_LineSwitching, LocalizationStrings.LineSwitching, LocalizationStrings.LineSwitchingDescription);
            UpdateDefaultsLabels(m_AntiTamperAlarmsInInstallationMode, LocalizationStrings.AntiTamperAlarmsInInstallationMode, LocalizationStrings.AntiTamperAlarmsInInstallationModeDescription);
            UpdateDefaultsLabels(m_RadioAnomalyHandling, LocalizationStrings.RadioFaultsIndications, LocalizationStrings.RadioFaultsIndicationsDescription);
            UpdateDefaultsLabels(m_ConfirmationDelayDuration, LocalizationStrings.ConfirmationDelayDuration, LocalizationStrings.ConfirmationDelayDurationDescription);
            UpdateDefaultsLabels(m_ManagerResetFunction, LocalizationStrings.ManagerResetFunction, LocalizationStrings.ManagerResetFunctionDescription);
            UpdateDefaultsLabels(m_BlueLEDSignalization, LocalizationStrings.BlueLEDSignalization, LocalizationStrings.BlueLEDSignalizationDescription);
            UpdateDefaultsLabels(m_DualBandControl, LocalizationStrings.DualBandControl, LocalizationStrings.DualBandControlDescription);
            UpdateDefaultsLabels(m_SystemRearmament, LocalizationStrings.SystemRearmament, LocalizationStrings.SystemRearmamentDescription);
            UpdateDefaultsLabels(m_ActiveZonesSignalization, LocalizationStrings.AlarmSystemActiveZonesSignalizationType, LocalizationStrings.AlarmSystemActiveZonesSignalizationTypeDescription);

        }

        /// <summary>
        /// Rewrites the entries for keys 1 through Count with the numbered localized label. With 3
        /// groups, keys 1, 2 and 3 get the label formatted with 1, 2 and 3.
        /// </summary>
        private void UpdateGroupsNames()
        {
            if(m_GroupsNames != null)
            {
                var first = 1;
                for(var item = first; item <= m_GroupsNames.Count; item++)
                {
                    m_GroupsNames[item] = String.Format(LocalizationStrings.AlarmSystemTabGeneralGroupName, item);
                }
            }
        }

        /// <summary>
        /// Relabels delay items by their position in the sequence, 1, 2, 3 and so on. This matches
        /// the initial labels because InitializeInputsDelay and InitializeOutputsDelay number items
        /// the same way.
        /// </summary>
        private void UpdateGroupsDelay(IEnumerable<GroupItemValueViewModel> groups)
        {
            var item = 1;

            foreach(var group in groups)
            {
                group.Text = String.Format(LocalizationStrings.AlarmSystemTabGeneralGroupName, item);
                item++;
            }
        }

        #endregion

        #region Delegates Methods

        /// <summary>
        /// Collapses every parameter change into one notification from this view model; the source,
        /// old and new values are dropped and null is passed for both values.
        /// </summary>
        private void OnValueChanged(Object source, Object lastValue, Object newValue)
        {
            if(ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }

        #endregion

        
        # region Cleanup, Validation & Print

        /// <summary>
        /// Cleanup view model
        /// </summary>
        public override void Cleanup()
        {
            // The base cleanup runs first. Each parameter is then unsubscribed before its own
            // Cleanup, so OnValueChanged is no longer reached from it.
            base.Cleanup();
            Parameters.ToList().ForEach(x =>
                                            {
                                                x.ValueChanged -= OnValueChanged;
                                                x.Cleanup();
                                            });

            // Nulling the fields makes later apply and localization passes skip these parameters
            // through their null checks.
            m_VocaleLanguage = null;
            m_InputDelay = null;
            m_OutputDelay = null;
            m_StartingBlocking = null;
            m_PartialActiveArea1 = null;
            m_PartialActiveArea2 = null;
            m_EntryRoute = null;
            m_ExitRoute = null;
            m_LineSwitching = null;
            m_PresenceActiveZones = null;
            m_CommonGroupSetting = null;
            m_AntiTamperAlarmsInInstallationMode = null;
            m_ManagerResetFunction = null;
            m_BlueLEDSignalization = null;
            m_DualBandControl = null;
            m_SystemRearmament = null;
            m_ActiveZonesSignalization = null;
            m_RadioAnomalyHandling = null;
            m_ConfirmationDelayDuration = null;
        }

        /// <summary>
        /// Validate
        /// </summary>
        public override void Validate()
        {
            // Validity covers every entry in Parameters, extended ones included.
            m_ValidationSucceed = TestIsValid(Parameters);
        }

        /// <summary>
        /// Set as printable
        /// </summary>
        public override void SetAsPrintableViewModel(IDictionary<String, String> parameters)
        {
            // The IsPrinting flag makes this a one-time switch, so a second call does nothing.
            // Each parameter is disabled and receives the print parameters; null entries are
            // skipped.
            if(!IsPrinting)
            {
                if(Parameters != null)
                {
                    Parameters.ToList().ForEach(x =>
                                                    {
                                                        if(x != null)
                                                        {
                                                            x.IsEnabled = false;
                                                            x.SetAsPrintableViewModel(parameters);
                                                        }
                                                    });
                }

                // Set after the parameters are switched, and also when Parameters is null.
                IsPrinting = true;
            }
        }

        #endregion
    }
}
