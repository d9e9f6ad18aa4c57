/*
 * Edits one alarm system function key: which command it runs, whether its access is coded or
 * direct, and which groups it applies to. The constructor builds the group check list from the
 * device's working zone count, fills Commands from the enum names minus the legacy Old entries,
 * and derives SelectedIndex and the access type from the configuration. It then computes which
 * controls are enabled. m_IsUserAction stays false during construction and culture reloads, so
 * those programmatic index changes skip the enable update and the change notification. BeginEdit,
 * CancelEdit and EndEdit keep a snapshot of the editable state in the Copy fields so that a cancel
 * can restore it. Edits to the access type, the command or the group checks are reported through
 * ValueChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    /// <summary>
    /// View model to represent the alarm system function key configuration.
    /// </summary>
    public class FunctionKeyParameterViewModel : BaseConfigurationParameterViewModel
    {
        #region Fields

        /// <summary>
        /// The change language token
        /// </summary>
        private Microsoft.Practices.Prism.Events.SubscriptionToken m_LanguageChangedToken;

        /// <summary>
        /// Configuration for this key, read to build the commands, the selected index, the access
        /// type and the group checks; nothing here writes back into it.
        /// </summary>
        private AlarmSystemFunctionKeyConfiguration m_AlarmSystemFunctionKeyConfiguration;
        private IAlarmSystemDeviceBo m_AlarmSystem;
        /// <summary>
        /// Index into Commands, not into the enum, because Commands leaves out legacy names.
        /// </summary>
        private int m_SelectedIndex;
        private CheckManagerViewModel m_Groups;
        private ObservableCollection<string> m_Commands;
        private bool m_IsAccessTypeCoded;
        private bool m_IsAccessTypeDirect;
        private bool m_CanChangeAccessType;
        private bool m_CanChangeGroupsAssociation;
        /// <summary>
        /// False while the code itself sets values in the constructor and on a culture change; it
        /// gates SelectedValueHasChanged and the default group checking in
        /// UpdateGroupAssociationState.
        /// </summary>
        private bool m_IsUserAction;
        /// <summary>
        /// Snapshot taken by BeginEdit and EndEdit and restored by CancelEdit; Groups keeps its own
        /// snapshot.
        /// </summary>
        private bool m_CanChangeGroupsAssociationCopy;
        private bool m_CanChangeAccessTypeCopy;
        private bool m_IsAccessTypeDirectCopy;
        private bool m_IsAccessTypeCodedCopy;
        private int m_SelectedIndexCopy;

        #endregion

        #region Properties
        /// <summary>
        /// Groups management
        /// </summary>
        public CheckManagerViewModel Groups
        {
            get { return m_Groups; }
            set
            {
                if (m_Groups != value)
                {
                    m_Groups = value;
                    RaisePropertyChanged(() => Groups);
                }
            }
        }

        /// <summary>
        /// List of commands entitled
        /// </summary>
        public ObservableCollection<string> Commands
        {
            get { return m_Commands; }
            set
            {
                if (m_Commands != value)
                {
                    m_Commands = value;
                    RaisePropertyChanged(() => Commands);
                }
            }
        }

        /// <summary>
        /// Gets updates the selected index corresponding of <see cref="m_AlarmSystemFunctionKeyConfiguration"/>.
        /// </summary>
        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
            set
            {
                if (m_SelectedIndex != value)
                {
                    m_SelectedIndex = value;
                    RaisePropertyChanged(() => SelectedIndex);
                    // Runs after the notification; for a user change it recomputes the enabled
                    // controls and raises ValueChanged.
                    SelectedValueHasChanged();
                }
            }
        }

        /// <summary>
        /// Selected command as the enum, parsed back from its name in Commands; an index outside
        /// Commands makes the indexer throw.
        /// </summary>
        public AlarmSystemFunctionKey SelectedItem
        {
            get { return (AlarmSystemFunctionKey)Enum.Parse(typeof(AlarmSystemFunctionKey), Commands[SelectedIndex]); }
        }

        /// <summary>
        /// Updates the AccessType to coded or not.
        /// </summary>
        public bool IsAccessTypeCoded
        {
            get { return m_IsAccessTypeCoded; }
            set
            {
                if (m_IsAccessTypeCoded != value)
                {
                    m_IsAccessTypeCoded = value;
                    RaisePropertyChanged(() => IsAccessTypeCoded);
                    InformValueHasChanged();
                }
            }
        }

        /// <summary>
        /// Gets updates the AccessType to direct.
        /// </summary>
        public bool IsAccessTypeDirect
        {
            get { return m_IsAccessTypeDirect; }
            set
            {
                if (m_IsAccessTypeDirect != value)
                {
                    m_IsAccessTypeDirect = value;
                    RaisePropertyChanged(() => IsAccessTypeDirect);
                    InformValueHasChanged();
                }
            }
        }

        /// <summary>
        /// Check if the function key is programmable by administrator.
        /// </summary>
        public bool CanChangeAccessType
        {
            get
            {
                // IsEnabled starts as the connection mode, so outside connection mode this reads
                // false whatever the stored flag says.
                return m_CanChangeAccessType && IsEnabled;
            }
            set
            {
                if (m_CanChangeAccessType != value)
                {
                    m_CanChangeAccessType = value;
                    RaisePropertyChanged(() => CanChangeAccessType);
                }
            }
        }

        /// <summary>
        /// Check if the groups associated to the function key can be changed.
        /// </summary>
        public bool CanChangeGroupsAssociation
        {
            get
            {
                // Also reads false while the base class reports IsOutOfBoundsError.
                return m_CanChangeGroupsAssociation && !IsOutOfBoundsError;
            }
            set
            {
                if (m_CanChangeGroupsAssociation != value)
                {
                    m_CanChangeGroupsAssociation = value;
                    RaisePropertyChanged(() => CanChangeGroupsAssociation);
                }
            }
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="isConnectionMode">Is in connection mode?</param>
        /// <param name="alarmSystem">Alarm system <see cref="IAlarmSystemDeviceBo"/></param>
        /// <param name="alarmSystemFunctionKeyConfiguration">Configuration for one button <see cref="AlarmSystemFunctionKeyConfiguration"/></param>
        public FunctionKeyParameterViewModel(
            IAlarmSystemDeviceBo alarmSystem,
            AlarmSystemFunctionKeyConfiguration alarmSystemFunctionKeyConfiguration,
            bool isConnectionMode)
            : base(string.Empty, string.Empty)
        {
            m_IsUserAction = false;
            // CanChangeAccessType reads IsEnabled, so the connection mode is set before any state
            // is derived.
            IsEnabled = isConnectionMode;
            m_AlarmSystem = alarmSystem;
            m_AlarmSystemFunctionKeyConfiguration = alarmSystemFunctionKeyConfiguration;
            Commands = new ObservableCollection<string>();
            // Groups must exist before UpdateEnableActions, which enables, disables and checks its
            // items.
            IEnumerable<CheckItemValueViewModel> groups = InitGroups(alarmSystemFunctionKeyConfiguration);
            Groups = new CheckManagerViewModel(string.Empty, string.Empty, groups);

            // The token is kept so that Cleanup can unsubscribe.
            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);

            // Order matters. Commands must be filled before UpdateSelectedFunction sets an index
            // into it, and UpdateEnableActions parses Commands[SelectedIndex]. UpdateAccessType
            // runs before UpdateEnableActions so that an odd command can then force coded access.
            LoadsCommands();
            UpdateSelectedFunction();
            UpdateAccessType();
            UpdateEnableActions();

            // need to subscribe because a check can be modified without updated the command
            Groups.ValueChanged += new ValueChangedDelegate(OnValueChanged);
            // From here on, index changes count as user edits; the Groups handler was attached
            // only after the initial state was set, so group changes made during construction do
            // not reach OnValueChanged.
            m_IsUserAction = true;
        }

        /// <summary>
        /// Generate item for the groups of the function key should be associated to.
        /// </summary>
        /// <param name="alarmSystemFunctionKeyConfiguration">Function Key configuration</param>
        /// <returns>Items</returns>
        private IEnumerable<CheckItemValueViewModel> InitGroups(AlarmSystemFunctionKeyConfiguration alarmSystemFunctionKeyConfiguration)
        {
            var items = new List<CheckItemValueViewModel>();
            int zones = m_AlarmSystem.WorkingZonesNumber;
            Array values = Enum.GetValues(typeof(NumberGroup));
            int index = 1;
            // Walks the NumberGroup values in declaration order, labelling them from 1 and keeping
            // only the first WorkingZonesNumber. With 4 zones, the first four values become items
            // 1 to 4 and later values are skipped; zero or fewer zones gives an empty list.
            foreach (var value in values)
            {
                if (index <= zones)
                {
                    // Round-trips the boxed enum value through its name to get a typed
                    // NumberGroup.
                    var newState = (NumberGroup)Enum.Parse(typeof(NumberGroup), value.ToString());
                    var item = new CheckItemValueViewModel(index.ToString(CultureInfo.InvariantCulture), (byte)index);
                    // The check state comes from the configuration, and the tooltip comes from the
                    // device's name for that group.
                    item.IsChecked = alarmSystemFunctionKeyConfiguration.Groups.GetValue(newState);
                    item.ToolTip = m_AlarmSystem.GetNameGroup(newState);
                    items.Add(item);
                    index++;
                }
            }

            return items;
        }

        /// <summary>
        /// Update the access type as coded or not.
        /// </summary>
        private void UpdateAccessType()
        {
            // Only Coded and Direct are compared, so any other access type leaves both flags
            // false.
            IsAccessTypeCoded = m_AlarmSystemFunctionKeyConfiguration.AccessType == AlarmSystemFunctionKeyAccessType.Coded;
            IsAccessTypeDirect = m_AlarmSystemFunctionKeyConfiguration.AccessType == AlarmSystemFunctionKeyAccessType.Direct;
        }

        /// <summary>
        /// Update the current function selected
        /// </summary>
        private void UpdateSelectedFunction()
        {
            string currentFunction = m_AlarmSystemFunctionKeyConfiguration.Function.ToString();
            string[] functions = Enum.GetNames(typeof(AlarmSystemFunctionKey));
            // Counts the non-legacy names that come before the current one, which is its position
            // in Commands because LoadsCommands skips the same names. For names [X, legacy, Y]
            // with Y current, X counts and the legacy name does not, so the index is 1, Y's slot
            // in Commands.
            int index = 0;
            foreach (string function in functions)
            {
                if (function == currentFunction)
                {
                    break;
                }

                if (IsAlarmSystemFunctionOld(function) == false)
                {
                    index++;
                }
            }

            // Called only from the constructor while m_IsUserAction is false, so
            // SelectedValueHasChanged does nothing here.
            SelectedIndex = index;
        }

        /// <summary>
        /// Loads commands
        /// </summary>
        private void LoadsCommands()
        {
            Commands.Clear();
            string currentFunction = m_AlarmSystemFunctionKeyConfiguration.Function.ToString();
            foreach (string function in Enum.GetNames(typeof(AlarmSystemFunctionKey)))
            {
                // The current function is kept even when it is legacy, so a key already set to an
                // Old value still shows it; every other legacy name is left out.
                if (function == currentFunction || IsAlarmSystemFunctionOld(function) == false)
                {
                    Commands.Add(function);
                }
            }
        }

        /// <summary>
        /// Check if the function key can be picked from command list
        /// </summary>
        /// <param name="function">Function Key</param>
        /// <returns>Yes or no</returns>
        private bool IsAlarmSystemFunctionOld(string function)
        {
            // Legacy test by name: true only for the OldStopZone and OldRunZone names listed here.
            return function == AlarmSystemFunctionKey.OldStopZone1.ToString()
                    || function == AlarmSystemFunctionKey.OldStopZone2.ToString()
                    || function == AlarmSystemFunctionKey.OldStopZone12.ToString()
                    || function == AlarmSystemFunctionKey.OldStopZone3.ToString()
                    || function == AlarmSystemFunctionKey.OldStopZone13.ToString()
                    || function == AlarmSystemFunctionKey.OldStopZone23.ToString()
                    || function == AlarmSystemFunctionKey.OldStopZone123.ToString()
                    || function == AlarmSystemFunctionKey.OldStopZone4.ToString()
                    || function == AlarmSystemFunctionKey.OldStopZone14.ToString()
                    || function == AlarmSystemFunctionKey.OldStopZone24.ToString()
                    || function == AlarmSystemFunctionKey.OldStopZone124.ToString()
                    || function == AlarmSystemFunctionKey.OldStopZone34.ToString()
                    || function == AlarmSystemFunctionKey.OldStopZone134.ToString()
                    || function == AlarmSystemFunctionKey.OldStopZone234.ToString()
                    || function == AlarmSystemFunctionKey.OldStopZone1234.ToString()
                    || function == AlarmSystemFunctionKey.OldRunZone1.ToString()
                    || function == AlarmSystemFunctionKey.OldRunZone2.ToString()
                    || function == AlarmSystemFunctionKey.OldRunZone12.ToString()
                    || function == AlarmSystemFunctionKey.OldRunZone3.ToString()
                    || function == AlarmSystemFunctionKey.OldRunZone13.ToString()
                    || function == AlarmSystemFunctionKey.OldRunZone23.ToString()
                    || function == AlarmSystemFunctionKey.OldRunZone123.ToString()
                    || function == AlarmSystemFunctionKey.OldRunZone4.ToString()
                    || function == AlarmSystemFunctionKey.OldRunZone14.ToString()
                    || function == AlarmSystemFunctionKey.OldRunZone24.ToString()
                    || function == AlarmSystemFunctionKey.OldRunZone124.ToString()
                    || function == AlarmSystemFunctionKey.OldRunZone34.ToString()
                    || function == AlarmSystemFunctionKey.OldRunZone134.ToString()
                    || function == AlarmSystemFunctionKey.OldRunZone234.ToString()
                    || function == AlarmSystemFunctionKey.OldRunZone1234.ToString();
        }

        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Commands is rebuilt from the enum names, so the index is saved and put back, with
            // m_IsUserAction off so that this does not count as a user edit.
            m_IsUserAction = false;
            int index = SelectedIndex;
            LoadsCommands();
            SelectedIndex = index;
            // Raised explicitly because the setter stays silent when the restored index equals the
            // stored one, and bound views still need to see the rebuilt list's selection.
            RaisePropertyChanged(() => SelectedIndex);
            m_IsUserAction = true;
        }

        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            // Any group check change is reported as a change of this whole parameter.
            InformValueHasChanged();
        }

        /// <summary>
        /// Informs the value has changed.
        /// </summary>
        private void InformValueHasChanged()
        {
            // The sender is this view model, and old and new values are passed as null, so
            // listeners learn only that something changed.
            if (ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (m_LanguageChangedToken != null)
            {
                // Without this, the aggregator would keep calling OnCultureInfoChangedEvent on a
                // cleaned-up instance.
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            }

            if (Groups != null)
            {
                // A fresh delegate removes the earlier one because delegate equality compares
                // target and method.
                Groups.ValueChanged -= new ValueChangedDelegate(OnValueChanged);
                Groups.Cleanup();
            }

            Groups = null;
        }

        /// <summary>
        /// Begins the edit.
        /// </summary>
        public override void BeginEdit()
        {
            // Groups snapshots its own checks; the remaining editable state is copied below.
            Groups.BeginEdit();
            m_CanChangeGroupsAssociationCopy = CanChangeGroupsAssociation;
            m_CanChangeAccessTypeCopy = CanChangeAccessType;
            m_IsAccessTypeDirectCopy = IsAccessTypeDirect;
            m_IsAccessTypeCodedCopy = IsAccessTypeCoded;
            m_SelectedIndexCopy = SelectedIndex;
        }

        /// <summary>
        /// Cancels the edit.
        /// </summary>
        public override void CancelEdit()
        {
            // Save LeastOne
            bool leastOne = Groups.LeastOne;
            // LeastOne is cleared while Groups restores its checks and is set back afterwards only
            // if it was set before.
            Groups.LeastOne = false;
            Groups.CancelEdit();
            if (leastOne)
            {
                Groups.LeastOne = true;
            }

            CanChangeGroupsAssociation = m_CanChangeGroupsAssociationCopy;
            CanChangeAccessType = m_CanChangeAccessTypeCopy;
            // These setters raise ValueChanged when the restored value differs from the current
            // one.
            IsAccessTypeDirect = m_IsAccessTypeDirectCopy;
            IsAccessTypeCoded = m_IsAccessTypeCodedCopy;
            // Restored last. If the index differs and m_IsUserAction is true, the setter reruns
            // UpdateEnableActions, and an odd command forces coded access again over the flags
            // just restored.
            SelectedIndex = m_SelectedIndexCopy;
        }

        /// <summary>
        /// Ends the edit.
        /// </summary>
        public override void EndEdit()
        {
            // Commits Groups and then makes the current state the new snapshot, so a later
            // CancelEdit returns here.
            Groups.EndEdit();
            m_CanChangeGroupsAssociationCopy = CanChangeGroupsAssociation;
            m_CanChangeAccessTypeCopy = CanChangeAccessType;
            m_IsAccessTypeDirectCopy = IsAccessTypeDirect;
            m_IsAccessTypeCodedCopy = IsAccessTypeCoded;
            m_SelectedIndexCopy = SelectedIndex;
        }

        /// <summary>
        /// If user is allowed and commands has changed, enable group buttons
        /// </summary>
        private void SelectedValueHasChanged()
        {
            if (m_IsUserAction)
            {
                UpdateEnableActions();
                InformValueHasChanged();
            }
        }

        /// <summary>
        /// Update the enable properties
        /// </summary>
        private void UpdateEnableActions()
        {
            // Access type first, then groups; both parse the same selected command.
            UpdateAccessTypeState();
            UpdateGroupAssociationState();
        }

        /// <summary>
        /// Let access to access type selection according to command selecte
        /// </summary>
        private void UpdateAccessTypeState()
        {
            // Odds are activation, even are deactivation
            var selectedFunction = (AlarmSystemFunctionKey)Enum.Parse(typeof(AlarmSystemFunctionKey), Commands[SelectedIndex]);
            // The enum's integer value decides. An even value such as 4 unlocks the access type
            // choice without changing it, while an odd value such as 5 locks it.
            if (((int)selectedFunction) % 2 == 0)
            {
                CanChangeAccessType = true;
            }
            else
            {
                // Direct is cleared before Coded is set; each setter raises ValueChanged only if
                // its value actually changes.
                CanChangeAccessType = false;
                IsAccessTypeDirect = false;
                IsAccessTypeCoded = true;
            }
        }

        /// <summary>
        /// Only for specific item, enable the group association
        /// </summary>
        private void UpdateGroupAssociationState()
        {
            var selectedFunction = (AlarmSystemFunctionKey)Enum.Parse(typeof(AlarmSystemFunctionKey), Commands[SelectedIndex]);
            // Only ZoneOn and ZoneOff make use of group association.
            if (selectedFunction == AlarmSystemFunctionKey.ZoneOn || selectedFunction == AlarmSystemFunctionKey.ZoneOff)
            {
                Groups.LeastOne = true;
                Groups.Groups.ToList().ForEach(x => x.IsEnabled = true);
                CanChangeGroupsAssociation = true;
                // Default checks apply only to user changes, so a configuration loaded with no
                // groups keeps that state during construction.
                if (m_IsUserAction)
                {
                    // If nothing checked : default checked
                    if (Groups.Groups.All(x => (x.IsChecked == false)) && Groups.Groups.Count >= 1)
                    {
                        // Checks the first item, and the second too when there are at least two;
                        // with 4 zones and none checked, groups 1 and 2 become checked.
                        Groups.Groups[0].IsChecked = true;
                        if (Groups.Groups.Count > 1)
                        {
                            Groups.Groups[1].IsChecked = true;
                        }
                    }
                }
            }
            else
            {
                // Any other command turns LeastOne off first and then disables and unchecks every
                // group item.
                Groups.LeastOne = false;
                Groups.Groups.ToList().ForEach(x =>
                {
                    x.IsEnabled = false;
                    x.IsChecked = false;
                });
                CanChangeGroupsAssociation = false;
            }
        }
    }
}
