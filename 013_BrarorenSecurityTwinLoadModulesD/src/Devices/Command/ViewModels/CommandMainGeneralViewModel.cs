/*
 * Builds an editable list of configuration parameter view models for a command device and writes
 * the edited values back to that device. Initialize stores the alarm system and command, creates a
 * view model only for each parameter whose visibility is not NotVisible, and adds it to
 * Parameters; when the command is a CommandDevice900Bo, two more parameters are added after the
 * others. Every created parameter is then enabled or disabled by connection mode, put into an edit
 * session and subscribed to ValueChanged. OnApplyEvent ends the edits and copies values into the
 * command, while OnCancelEvent cancels them. Initialize must run first, because apply, culture
 * change and cleanup act only on what it created.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Command.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Collections.ObjectModel;
    using System.Globalization;

    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Command;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
    using Braroren.Security.TwinLoad.Core.ViewModels.ObservableDictionary;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
    using Braroren.Security.TwinLoad.Infrastructure.Delegates;

    /// <summary>
    /// The general-settings tab for one command device. Each optional parameter is held twice: once
    /// in its own typed field, so OnApplyEvent can cast it and read its value, and once in
    /// Parameters, so shared operations (edit sessions, validation, printing, cleanup) can loop
    /// over all of them together.
    /// </summary>
    public class CommandMainGeneralViewModel : CommonDeviceViewModel
    {
        #region Fields *************************************************************************
        /// <summary>
        /// Alarm system passed to Initialize. Its WorkingZonesNumber sets how many groups are built
        /// for the group-name and zone check lists.
        /// </summary>
        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;
        /// <summary>
        /// Command device being edited. OnApplyEvent writes the accepted values into this same
        /// object, and it is cast to CommandDevice900Bo to reach the extra x900 parameters.
        /// </summary>
        private CommandDevice601Bo m_Command;
        /// <summary>
        /// Computed by SetConnectionMode during Initialize and then copied into IsEnabled on every
        /// parameter, so it decides whether the user can edit anything.
        /// </summary>
        private bool m_IsConnectedMode;
        /// <summary>
        /// Group names keyed by group number. It is filled by InitializeGroupsNames, and
        /// OnCultureInfoChangedEvent rewrites it for keys 1 through Count.
        /// </summary>
        private ObservableDictionary<int, string> m_GroupsNames;
        /// <summary>
        /// Check items for the keyboard group association, keyed by group. The dictionary is filled
        /// from the command's value and handed to a CheckManagerViewModel as a list of its values.
        /// </summary>
        private IDictionary<NumberGroup, CheckItemValueViewModel> m_PartiallyKeyboardGroupAssociation;
        /// <summary>
        /// Same role as the keyboard dictionary, but for the first partial-run active zones
        /// parameter.
        /// </summary>
        private IDictionary<NumberGroup, CheckItemValueViewModel> m_PartiallyActiveZones1;
        /// <summary>
        /// Same role as the keyboard dictionary, but for the second partial-run active zones
        /// parameter.
        /// </summary>
        private IDictionary<NumberGroup, CheckItemValueViewModel> m_PartiallyActiveZones2;
        
        /// <summary>
        /// Typed references to the parameter view models. A field stays null when its parameter is
        /// not visible on the current command, and every later use checks for null first.
        /// </summary>
        private BaseConfigurationParameterViewModel m_BacklightViewModel;
        private BaseConfigurationParameterViewModel m_SoundIndicationLevelViewModel;
        private BaseConfigurationParameterViewModel m_LEDFunctionViewModel;
        private BaseConfigurationParameterViewModel m_VocaleLanguage;
        private BaseConfigurationParameterViewModel m_KeyboardGroupAssociationViewModel;
        private BaseConfigurationParameterViewModel m_WarningFunctionViewModel;
        private BaseConfigurationParameterViewModel m_EnvelopeNumber;
        private BaseConfigurationParameterViewModel m_MessageOrWarningFunctionActivationViewModel;
        private BaseConfigurationParameterViewModel m_OldRangeCompatibilityViewModel;
        private BaseConfigurationParameterViewModel m_PartialActiveArea1;
        private BaseConfigurationParameterViewModel m_PartialActiveArea2;
        private BaseConfigurationParameterViewModel m_FrostProtectionFunctionViewModel;

        // Devices x900
        private BaseConfigurationParameterViewModel m_BacklightOnIrDetectionViewModel;
        /// <summary>
        /// Only set when the command is a CommandDevice900Bo and the parameter is visible.
        /// Otherwise it stays null, and apply and culture updates skip it.
        /// </summary>
        private BaseConfigurationParameterViewModel m_NormalModeVocaleLanguageActivationViewModel;
        #endregion Fields
        
        #region Properties *********************************************************************
        /// <summary>
        /// Raised with this view model as the source and null old and new values whenever any
        /// parameter reports a change. Listeners learn that something changed, not what changed.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        /// <summary>
        /// Backed by an ObservableCollection, so a bound view sees items added and cleared. The
        /// order of entries follows the order of the visibility checks in Initialize.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }
        #endregion Properties
        
        #region Constructors *******************************************************************
        /// <summary>
        /// Only creates empty containers. The dictionaries and Parameters are created once here and
        /// reused by every later Initialize call.
        /// </summary>
        public CommandMainGeneralViewModel()
        {
            m_GroupsNames = new ObservableDictionary<int, string>();
            m_PartiallyKeyboardGroupAssociation = new Dictionary<NumberGroup, CheckItemValueViewModel>();
            m_PartiallyActiveZones1 = new Dictionary<NumberGroup, CheckItemValueViewModel>();
            m_PartiallyActiveZones2 = new Dictionary<NumberGroup, CheckItemValueViewModel>();
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
        }
        #endregion Constructors
        
        #region Methods ************************************************************************
        /// <summary>
        /// Rebuilds the parameter list for a new alarm system and command. If either argument is
        /// null, Parameters stays empty and every typed field stays null, so OnApplyEvent,
        /// OnCultureInfoChangedEvent and Cleanup have nothing to act on.
        /// </summary>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, CommandDevice601Bo command)
        {
            Parameters.Clear();
            // Every typed field is reset before the visibility checks. Without this, a parameter
            // that was visible for the previous command but hidden for this one would keep a stale
            // view model, and OnApplyEvent would still write its value into the new command.
            m_BacklightViewModel = m_SoundIndicationLevelViewModel = m_LEDFunctionViewModel = m_VocaleLanguage = m_KeyboardGroupAssociationViewModel = m_WarningFunctionViewModel = m_EnvelopeNumber = null;
            m_MessageOrWarningFunctionActivationViewModel = m_OldRangeCompatibilityViewModel = m_PartialActiveArea1 = m_PartialActiveArea2 = m_FrostProtectionFunctionViewModel = m_BacklightOnIrDetectionViewModel = m_NormalModeVocaleLanguageActivationViewModel = null;
            m_CurrentAlarmSystem = alarmSystem;
            m_Command = command;

            if (m_CurrentAlarmSystem != null && m_Command != null)
            {              
                string title, description;
                // Read once here and captured by the factory lambdas, so all zone lists and group
                // names built in this call use the same group count.
                int workingArea = m_CurrentAlarmSystem.WorkingZonesNumber;

                InitializeGroupsNames(workingArea, m_GroupsNames);

                // Each block follows the same pattern: check visibility, load the localized title
                // and description, build the view model from the command's current value, then add
                // it to Parameters. The typed field's view model type must match the cast used for
                // it in OnApplyEvent.
                if (m_Command.GetParameterVisibility(x => x.Backlight) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.CommandBacklight;
                    description = LocalizationStrings.CommandBacklightDescription;
                    m_BacklightViewModel = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, m_Command.Backlight));
                    Parameters.Add(m_BacklightViewModel);
                }

                if (m_Command.GetParameterVisibility(x => x.SoundIndicationLevel) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.SoundIndicationLevel;
                    description = LocalizationStrings.SoundIndicationLevelDescriptionOne;
                    // The allowed range comes from the command's SoundIndicationLevelMin and
                    // SoundIndicationLevelMax. OnApplyEvent later turns the value back into a
                    // byte.
                    m_SoundIndicationLevelViewModel = InstantiateParameter(title, description, () => new NumericUpDownViewModel(title, description, m_Command.SoundIndicationLevel, 1, m_Command.SoundIndicationLevelMin(), m_Command.SoundIndicationLevelMax(), 0));
                    Parameters.Add(m_SoundIndicationLevelViewModel);
                }

                if (m_Command.GetParameterVisibility(x => x.LEDFunction) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.CommandLEDFunction;
                    description = LocalizationStrings.CommandLEDFunctionDescription;
                    m_LEDFunctionViewModel = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, m_Command.LEDFunction));
                    Parameters.Add(m_LEDFunctionViewModel);
                }

                if (m_Command.GetParameterVisibility(x => x.VocalLanguage) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.VocaleLanguage;
                    description = LocalizationStrings.VocaleLanguageDescription;
                    m_VocaleLanguage = InstantiateParameter(title, description, () => new VocaleLanguageViewModel(title, description, m_Command.VocalLanguage));
                    Parameters.Add(m_VocaleLanguage);
                }

                if (m_Command.GetParameterVisibility(x => x.KeyboardGroupAssociation) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.CommandKeyboardGroupAssociation;
                    description = LocalizationStrings.CommandKeyboardGroupAssociationDescription;
                    m_KeyboardGroupAssociationViewModel = InstantiateParameter(title, description, () =>
                    {
                        // The shared dictionary is filled from the command's current group
                        // association first. Its values are then copied into a list for the
                        // CheckManagerViewModel, and OnApplyEvent reads that view model's Groups
                        // to rebuild the command value.
                        InitializePartiallyActiveZones(m_CurrentAlarmSystem, m_Command.KeyboardGroupAssociation, workingArea, m_PartiallyKeyboardGroupAssociation);
                        return new CheckManagerViewModel(title, description, m_PartiallyKeyboardGroupAssociation.Values.ToList(), true);
                    });
                    Parameters.Add(m_KeyboardGroupAssociationViewModel);
                }

                if (m_Command.GetParameterVisibility(x => x.WarningFunction) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.CommandWarningFunction;
                    description = LocalizationStrings.CommandWarningFunctionDescription;
                    m_WarningFunctionViewModel = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, m_Command.WarningFunction));
                    Parameters.Add(m_WarningFunctionViewModel);
                }

                if (m_Command.GetParameterVisibility(x => x.EnvelopeNumber) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.EnvelopeNumber;
                    description = LocalizationStrings.CommandEnvelopeNumberDescription;
                    m_EnvelopeNumber = InstantiateParameter(title, description, () => new DetectorEnvelopeNumberViewModel(title, description, m_Command.EnvelopeNumber));
                    Parameters.Add(m_EnvelopeNumber);
                }

                if (m_Command.GetParameterVisibility(x => x.MessageOrWarningFunctionActivation) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.CommandMessageOrWarningFunctionActivation;
                    description = LocalizationStrings.CommandMessageOrWarningFunctionActivationDescription;
                    m_MessageOrWarningFunctionActivationViewModel =
                        InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, m_Command.MessageOrWarningFunctionActivation));
                    Parameters.Add(m_MessageOrWarningFunctionActivationViewModel);
                }

                if (m_Command.GetParameterVisibility(x => x.OldRangeCompatibility) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.CommandOldRangeCompatibility;
                    description = LocalizationStrings.CommandOldRangeCompatibilityDescription;
                    m_OldRangeCompatibilityViewModel = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, m_Command.OldRangeCompatibility));
                    Parameters.Add(m_OldRangeCompatibilityViewModel);
                }

                if (m_Command.GetParameterVisibility(x => x.PartiallyActiveZones1) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.ActivesAreasInPartialRun1;
                    description = LocalizationStrings.ActivesAreasInPartialRun1Description;
                    m_PartialActiveArea1 = InstantiateParameter(title, description, () =>
                    {
                        // Same build as the keyboard group association, using the first set of
                        // partial-run zones and its own dictionary, so the two zone lists do not
                        // share check items.
                        InitializePartiallyActiveZones(m_CurrentAlarmSystem, m_Command.PartiallyActiveZones1, workingArea, m_PartiallyActiveZones1);
                        return new CheckManagerViewModel(title, description, m_PartiallyActiveZones1.Values.ToList(), true);
                    });
                    Parameters.Add(m_PartialActiveArea1);
                }

                if (m_Command.GetParameterVisibility(x => x.PartiallyActiveZones2) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.ActivesAreasInPartialRun2;
                    description = LocalizationStrings.ActivesAreasInPartialRun2Description;
                    m_PartialActiveArea2 = InstantiateParameter(title, description, () =>
                    {
                        // Same build again, for the second set of partial-run zones and its own
                        // dictionary.
                        InitializePartiallyActiveZones(m_CurrentAlarmSystem, m_Command.PartiallyActiveZones2, workingArea, m_PartiallyActiveZones2);
                        return new CheckManagerViewModel(title, description, m_PartiallyActiveZones2.Values.ToList(), true);
                    });
                    Parameters.Add(m_PartialActiveArea2);
                }

                if (m_Command.GetParameterVisibility(x => x.FrostProtectionFunction) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.CommandFrostProtectionFunction;
                    description = LocalizationStrings.CommandFrostProtectionFunctionDescription;
                    m_FrostProtectionFunctionViewModel = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, m_Command.FrostProtectionFunction));
                    Parameters.Add(m_FrostProtectionFunctionViewModel);
                }

                // The as cast gives null for a command that is not a CommandDevice900Bo, and
                // InitializeExtendedx900 then adds nothing. When it does add parameters, they come
                // after all the base ones in Parameters.
                InitializeExtendedx900(m_Command as CommandDevice900Bo);


                // Connection mode is worked out only after every parameter exists. The loop below
                // then applies it to the whole list at once.
                SetConnectionMode();
                // Each parameter is enabled from connection mode, starts an edit session and is
                // subscribed to OnValueChanged. The edit session is closed later by EndEdit in
                // OnApplyEvent or by CancelEdit in OnCancelEvent.
                Parameters.ToList().ForEach(x => 
                {
                    x.IsEnabled = m_IsConnectedMode;
                    x.BeginEdit();
                    x.ValueChanged += OnValueChanged;
                });
            }
        }

        /// <summary>
        /// Adds the two x900-only parameters, using the same visibility-check pattern as
        /// Initialize. A null command, meaning the command is not an x900 model, adds nothing.
        /// </summary>
        private void InitializeExtendedx900(CommandDevice900Bo command)
        {
            if (command != null)
            {
                string title, description;
                if (command.GetParameterVisibility(x => x.BacklightOnIrDetection) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.BacklightOnIrDetection;
                    description = LocalizationStrings.BacklightOnIrDetectionDescription;
                    m_BacklightOnIrDetectionViewModel = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, command.BacklightOnIrDetection));
                    Parameters.Add(m_BacklightOnIrDetectionViewModel);
                }

                if (command.GetParameterVisibility(x => x.NormalModeVocaleLanguageActivation) != ParameterVisibility.NotVisible)
                {
                    title = LocalizationStrings.NormalModeVocaleLanguageActivation;
                    description = LocalizationStrings.NormalModeVocaleLanguageActivationDescription;
                    m_NormalModeVocaleLanguageActivationViewModel = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, command.NormalModeVocaleLanguageActivation));
                    Parameters.Add(m_NormalModeVocaleLanguageActivationViewModel);
                }
            }
        }

        /// <summary>
        /// Commits the edit session, then copies each visible parameter back into the command. A
        /// parameter whose IsOutOfBoundsError is set is skipped, so the command keeps its previous
        /// value for that setting. A null field means the parameter was hidden, so it is skipped as
        /// well.
        /// </summary>
        protected override void OnApplyEvent()
        {
            // EndEdit runs on every parameter before any value is read below, so the values read
            // are the ones after the edit session has ended.
            Parameters.ToList().ForEach(x => x.EndEdit());

            if (m_BacklightViewModel != null && !m_BacklightViewModel.IsOutOfBoundsError)
            {
                m_Command.Backlight = ((FunctionStateViewModel)m_BacklightViewModel).SelectedItem;
            }

            if (m_SoundIndicationLevelViewModel != null && !m_SoundIndicationLevelViewModel.IsOutOfBoundsError)
            {
                // The numeric value goes through an invariant-culture string so that byte.Parse
                // reads it the same way whatever the current culture is. For example, a value of 3
                // becomes "3" and then the byte 3. byte.Parse accepts only whole numbers from 0 to
                // 255.
                string str = ((NumericUpDownViewModel)m_SoundIndicationLevelViewModel).Value.ToString(CultureInfo.InvariantCulture);
                m_Command.SoundIndicationLevel = byte.Parse(str, CultureInfo.InvariantCulture);
            }

            if (m_LEDFunctionViewModel != null && !m_LEDFunctionViewModel.IsOutOfBoundsError)
            {
                m_Command.LEDFunction = ((FunctionStateViewModel)m_LEDFunctionViewModel).SelectedItem;
            }

            if (m_VocaleLanguage != null && !m_VocaleLanguage.IsOutOfBoundsError)
            {
                m_Command.VocalLanguage = ((VocaleLanguageViewModel)m_VocaleLanguage).SelectedItem;
            }

            if (m_KeyboardGroupAssociationViewModel != null && !m_KeyboardGroupAssociationViewModel.IsOutOfBoundsError)
            {
                // The checked state of the groups is converted back into the command's zone
                // container type. The two partial-run zone lists below use the same conversion.
                m_Command.KeyboardGroupAssociation = ConvertCheckItemsToBinaryZoneContainer(((CheckManagerViewModel)m_KeyboardGroupAssociationViewModel).Groups);
            }

            if (m_WarningFunctionViewModel != null && !m_WarningFunctionViewModel.IsOutOfBoundsError)
            {
                m_Command.WarningFunction = ((FunctionStateViewModel)m_WarningFunctionViewModel).SelectedItem;
            }

            if (m_EnvelopeNumber != null && !m_EnvelopeNumber.IsOutOfBoundsError)
            {
                m_Command.EnvelopeNumber = ((DetectorEnvelopeNumberViewModel)m_EnvelopeNumber).SelectedItem;
            }

            if (m_MessageOrWarningFunctionActivationViewModel != null && !m_MessageOrWarningFunctionActivationViewModel.IsOutOfBoundsError)
            {
                m_Command.MessageOrWarningFunctionActivation = ((FunctionStateViewModel)m_MessageOrWarningFunctionActivationViewModel).SelectedItem;
            }

            if (m_OldRangeCompatibilityViewModel != null && !m_OldRangeCompatibilityViewModel.IsOutOfBoundsError)
            {
                m_Command.OldRangeCompatibility = ((FunctionStateViewModel)m_OldRangeCompatibilityViewModel).SelectedItem;
            }

            if (m_PartialActiveArea1 != null && !m_PartialActiveArea1.IsOutOfBoundsError)
            {
                m_Command.PartiallyActiveZones1 = ConvertCheckItemsToBinaryZoneContainer(((CheckManagerViewModel)m_PartialActiveArea1).Groups);
            }

            if (m_PartialActiveArea2 != null && !m_PartialActiveArea2.IsOutOfBoundsError)
            {
                m_Command.PartiallyActiveZones2 = ConvertCheckItemsToBinaryZoneContainer(((CheckManagerViewModel)m_PartialActiveArea2).Groups);
            }

            if (m_FrostProtectionFunctionViewModel != null && !m_FrostProtectionFunctionViewModel.IsOutOfBoundsError)
            {
                m_Command.FrostProtectionFunction = ((FunctionStateViewModel)m_FrostProtectionFunctionViewModel).SelectedItem;
            }

            // The x900 fields can only be non-null when Initialize received a CommandDevice900Bo.
            // For any other command, the cast here is null and nothing more is written.
            OnApplyEventExtendedx900(m_Command as CommandDevice900Bo);
        }

        /// <summary>
        /// Writes the two x900-only parameters back to the command. The same null and out-of-bounds
        /// checks are used as for the base parameters.
        /// </summary>
        private void OnApplyEventExtendedx900(CommandDevice900Bo command)
        {
            if (command != null)
            {
                if (m_BacklightOnIrDetectionViewModel != null && !m_BacklightOnIrDetectionViewModel.IsOutOfBoundsError)
                {
                    command.BacklightOnIrDetection = ((FunctionStateViewModel)m_BacklightOnIrDetectionViewModel).SelectedItem;
                }

                if (m_NormalModeVocaleLanguageActivationViewModel != null && !m_NormalModeVocaleLanguageActivationViewModel.IsOutOfBoundsError)
                {
                    command.NormalModeVocaleLanguageActivation = ((FunctionStateViewModel)m_NormalModeVocaleLanguageActivationViewModel).SelectedItem;
                }
            }
        }

        /// <summary>
        /// Discards the pending edits on every parameter. The command object itself is not touched,
        /// because values reach it only in OnApplyEvent.
        /// </summary>
        protected override void OnCancelEvent()
        {
            Parameters.ToList().ForEach(x => x.CancelEdit());
        }

        /// <summary>
        /// Editing is allowed only when the inherited connection check passes and the command
        /// reports Loaded. For example, a connected session with a command that is not yet loaded
        /// gives false, and every parameter is then disabled.
        /// </summary>
        private void SetConnectionMode()
        {
            var tempValueOne = CheckIfIsConnectedMode();
            var tempValueTwo = m_Command != null && m_Command.Loaded;

            m_IsConnectedMode = tempValueOne && tempValueTwo;
        }

        /// <summary>
        /// Reloads titles and descriptions after a language change, using the same
        /// LocalizationStrings pairs as Initialize, so a new parameter needs an entry both there
        /// and here. Fields for hidden parameters are null at this point.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            UpdateDefaultsLabels(m_BacklightViewModel, LocalizationStrings.CommandBacklight, LocalizationStrings.CommandBacklightDescription);
            UpdateDefaultsLabels(m_SoundIndicationLevelViewModel, LocalizationStrings.SoundIndicationLevel, LocalizationStrings.SoundIndicationLevelDescriptionOne);
            UpdateDefaultsLabels(m_LEDFunctionViewModel, LocalizationStrings.CommandLEDFunction, LocalizationStrings.CommandLEDFunctionDescription);
            UpdateDefaultsLabels(m_VocaleLanguage, LocalizationStrings.VocaleLanguage, LocalizationStrings.VocaleLanguageDescription);
            UpdateDefaultsLabels(m_KeyboardGroupAssociationViewModel, LocalizationStrings.CommandKeyboardGroupAssociation, LocalizationStrings.CommandKeyboardGroupAssociationDescription);
            UpdateDefaultsLabels(m_WarningFunctionViewModel, LocalizationStrings.CommandWarningFunction, LocalizationStrings.CommandWarningFunctionDescription);
            UpdateDefaultsLabels(m_EnvelopeNumber, LocalizationStrings.EnvelopeNumber, LocalizationStrings.CommandEnvelopeNumberDescription);
            UpdateDefaultsLabels(m_MessageOrWarningFunctionActivationViewModel, LocalizationStrings.CommandMessageOrWarningFunctionActivation, LocalizationStrings.CommandMessageOrWarningFunctionActivationDescription);
            UpdateDefaultsLabels(m_OldRangeCompatibilityViewModel, LocalizationStrings.CommandOldRangeCompatibility, LocalizationStrings.CommandOldRangeCompatibilityDescription);
            UpdateDefaultsLabels(m_PartialActiveArea1, LocalizationStrings.ActivesAreasInPartialRun1, LocalizationStrings.ActivesAreasInPartialRun1Description);
            UpdateDefaultsLabels(m_PartialActiveArea2, LocalizationStrings.ActivesAreasInPartialRun2, LocalizationStrings.ActivesAreasInPartialRun2Description);
            UpdateDefaultsLabels(m_FrostProtectionFunctionViewModel, LocalizationStrings.CommandFrostProtectionFunction, LocalizationStrings.CommandFrostProtectionFunctionDescription);

            // Devices x900
            UpdateDefaultsLabels(m_BacklightOnIrDetectionViewModel, LocalizationStrings.BacklightOnIrDetection, LocalizationStrings.BacklightOnIrDetectionDescription);
            UpdateDefaultsLabels(m_NormalModeVocaleLanguageActivationViewModel, LocalizationStrings.NormalModeVocaleLanguageActivation, LocalizationStrings.NormalModeVocaleLanguageActivationDescription);
            

            // Rewrites each group name from the localized format string, using its group number.
            // For example, with 4 groups, keys 1 to 4 are formatted with 1 to 4. The loop relies
            // on the dictionary being keyed by group numbers starting at 1.
            if (m_GroupsNames != null)
            {
                for (var i = 1; i <= m_GroupsNames.Count; i++)
                {
                    m_GroupsNames[i] = string.Format(LocalizationStrings.AlarmSystemTabGeneralGroupName, i);
                }
            }
        }

        /// <summary>
        /// Passes every parameter change on as one notification from this view model. The caller
        /// gets no details about which parameter changed.
        /// </summary>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// Unsubscribes OnValueChanged from each parameter before cleaning it up, so a parameter
        /// can no longer call back into this view model. The typed fields are then nulled, which
        /// makes a later OnApplyEvent or culture change skip them.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            Parameters.ToList().ForEach(x =>
            {
                x.ValueChanged -= OnValueChanged;
                x.Cleanup();
            });

            m_BacklightViewModel = null;
            m_SoundIndicationLevelViewModel = null;
            m_LEDFunctionViewModel = null;
            m_VocaleLanguage = null;
            m_KeyboardGroupAssociationViewModel = null;
            m_WarningFunctionViewModel = null;
            m_EnvelopeNumber = null;
            m_MessageOrWarningFunctionActivationViewModel = null;
            m_OldRangeCompatibilityViewModel = null;
            m_PartialActiveArea1 = null;
            m_PartialActiveArea2 = null;
            m_FrostProtectionFunctionViewModel = null;
            m_BacklightOnIrDetectionViewModel = null;
            m_NormalModeVocaleLanguageActivationViewModel = null;
        }

        public override void Validate()
        {
            // m_ValidationSucceed is inherited state set from the result of TestIsValid over the
            // whole Parameters list. Hidden parameters are not in that list, so they take no part
            // in validation.
            m_ValidationSucceed = TestIsValid(Parameters);
        }
        
        /// <summary>
        /// Runs only once: IsPrinting is set after the first call, so later calls do nothing. Each
        /// non-null parameter is disabled and receives the same parameters dictionary for its own
        /// print setup.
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
                
				IsPrinting = true;
            }
        }
        #endregion Methods
    }
}
