/*
 * Presents one command function key's configuration for editing: the function chosen from a
 * filtered list of CommandFunctionKey names, a relay, the access-type flags and which working-zone
 * groups the key applies to. The constructor fills the Commands and Relays name lists from the
 * enums, maps the configured function and relay to list indices, then derives the access-type and
 * group states from the chosen command. Index setters go through SelectedValueHasChanged, which
 * recomputes those states and calls InformValueHasChanged, while m_IsUserAction keeps that from
 * happening during setup and language reloads. BeginEdit, CancelEdit and EndEdit keep a snapshot
 * of the view state so an edit can be rolled back, and Cleanup detaches the culture subscription
 * and the group handler.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

using Microsoft.Practices.Prism.Events;

using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Command;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Command;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Command.ViewModels
{
    /// <summary>
    /// Only reads the CommandFunctionKeyConfiguration passed in; choices made by the user live in
    /// this view model's own properties.
    /// </summary>
    public class CommandFunctionKeyParameterViewModel : BaseConfigurationParameterViewModel
    {
        #region Properties

        /// <summary>
        /// Token from the culture subscription made in the constructor; Cleanup needs it to
        /// unsubscribe.
        /// </summary>
        private SubscriptionToken m_LanguageChangedToken;

        private CommandFunctionKeyConfiguration m_CommandFunctionKeyConfiguration;
        /// <summary>
        /// Supplies the number of working zones and the group names used when building Groups.
        /// </summary>
        private IAlarmSystemDeviceBo m_AlarmSystem;

        /// <summary>
        /// Indexes into Commands, not into the full CommandFunctionKey enum, because Commands omits
        /// filtered names.
        /// </summary>
        private int m_SelectedIndexCommand;
        private int m_SelectedIndexRelay;
        private bool m_IsAccessTypeCoded;
        private bool m_IsAccessTypeDirect;
        private bool m_IsAccessTypeRelay;
        private bool m_CanChangeAccessType;
        private bool m_CanChangeGroupsAssociation;
        /// <summary>
        /// False while the constructor and OnCultureInfoChangedEvent set indices, so those
        /// programmatic changes do not rerun UpdateEnableActions or auto-check groups.
        /// </summary>
        private bool m_IsUserAction;
        /// <summary>
        /// This field and the six after it hold the snapshot written by BeginEdit and EndEdit and
        /// read back by CancelEdit.
        /// </summary>
        private bool m_CanChangeGroupsAssociationCopy;
        private bool m_CanChangeAccessTypeCopy;
        private bool m_IsAccessTypeDirectCopy;
        private bool m_IsAccessTypeCodedCopy;
        private bool m_IsAccessTypeRelayCopy;
        private int m_SelectedIndexCommandCopy;
        private int m_SelectedIndexRelayCopy;
        /// <summary>
        /// Starts true; the constructor sets it to false when the parameter is locked.
        /// </summary>
        private bool m_IsVisible = true;

        // ViewModel
        private CheckManagerViewModel m_Groups;

        // Loaded
        private ObservableCollection<string> m_Commands;
        private ObservableCollection<string> m_Relays;

        /// <summary>
        /// When false, KeyboardRelay1 and KeyboardRelay2 are left out of Commands unless one of
        /// them is the configured function.
        /// </summary>
        private bool m_IsGateExtendedDisplay;

        #endregion Properties

        #region View

        public bool IsVisible
        {
            get
            {
                return m_IsVisible;
            }

            set
            {
                if (m_IsVisible != value)
                {
                    m_IsVisible = value;
                    RaisePropertyChanged(() => IsVisible);
                }
            }
        }

        public CheckManagerViewModel Groups
        {
            get
            {
                return m_Groups;
            }

            set
            {
                if (m_Groups != value)
                {
                    m_Groups = value;
                    RaisePropertyChanged(() => Groups);
                }
            }
        }

        public ObservableCollection<string> Commands
        {
            get
            {
                return m_Commands;
            }

            set
            {
                if (m_Commands != value)
                {
                    m_Commands = value;
                    RaisePropertyChanged(() => Commands);
                }
            }
        }

        public ObservableCollection<string> Relays
        {
            get
            {
                return m_Relays;
            }

            set
            {
                if (m_Relays != value)
                {
                    m_Relays = value;
                    RaisePropertyChanged(() => Relays);
                }
            }
        }

        public int SelectedIndexCommand
        {
            get
            {
                return m_SelectedIndexCommand;
            }

            // A real change goes through SelectedValueHasChanged, so picking a command also resets
            // access-type and group states when m_IsUserAction is true.
            set
            {
                if (m_SelectedIndexCommand != value)
                {
                    m_SelectedIndexCommand = value;
                    RaisePropertyChanged(() => SelectedIndexCommand);
                    SelectedValueHasChanged();
                }
            }
        }

        /// <summary>
        /// Turns the displayed name back into the enum by parsing Commands at the selected index;
        /// this works because Commands holds exact enum names, not translated text.
        /// </summary>
        public CommandFunctionKey SelectedItemCommand
        {
            get
            {
                return (CommandFunctionKey)Enum.Parse(typeof(CommandFunctionKey), Commands[SelectedIndexCommand]);
            }
        }

        public int SelectedIndexRelay
        {
            get
            {
                return m_SelectedIndexRelay;
            }

            set
            {
                if (m_SelectedIndexRelay != value)
                {
                    m_SelectedIndexRelay = value;
                    RaisePropertyChanged(() => SelectedIndexRelay);
                    SelectedValueHasChanged();
                }
            }
        }

        /// <summary>
        /// Same parse as SelectedItemCommand, over Relays; relay indices follow enum name order
        /// because Relays holds every name.
        /// </summary>
        public GateFunctionKeyRelay SelectedItemRelay
        {
            get
            {
                return (GateFunctionKeyRelay)Enum.Parse(typeof(GateFunctionKeyRelay), Relays[SelectedIndexRelay]);
            }
        }

        public bool IsAccessTypeCoded
        {
            get
            {
                return m_IsAccessTypeCoded;
            }

            // Unlike the index setters, the access-type setters call InformValueHasChanged whether
            // or not m_IsUserAction is set, so the constructor's UpdateAccessType reaches it too.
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

        public bool IsAccessTypeDirect
        {
            get
            {
                return m_IsAccessTypeDirect;
            }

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

        public bool IsAccessTypeRelay
        {
            get
            {
                return m_IsAccessTypeRelay;
            }

            set
            {
                if (m_IsAccessTypeRelay != value)
                {
                    m_IsAccessTypeRelay = value;
                    RaisePropertyChanged(() => IsAccessTypeRelay);
                    InformValueHasChanged();
                }
            }
        }

        public bool CanChangeAccessType
        {
            get
            {
                // The stored flag is combined with IsEnabled, which the constructor takes from
                // connection mode, so this reads false whenever IsEnabled is false; a notification
                // is raised only when the stored flag changes.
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

        public bool CanChangeGroupsAssociation
        {
            get
            {
                // Reads false while IsOutOfBoundsError is set, whatever the stored flag; as with
                // CanChangeAccessType, only changes to the stored flag raise a notification.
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

        #endregion View

        #region Constructor

        public CommandFunctionKeyParameterViewModel(IAlarmSystemDeviceBo alarmSystem, CommandFunctionKeyConfiguration commandFunctionKeyConfiguration, bool isConnectionMode, bool isParameterLocked, bool isGateExtendedDisplay) : base(string.Empty, string.Empty)
        {
            // Kept false until the end so the index setters reached below do not call
            // UpdateEnableActions before both lists and indices are ready.
            m_IsUserAction = false;

            IsEnabled = isConnectionMode;

            IsVisible = !isParameterLocked;

            m_IsGateExtendedDisplay = isGateExtendedDisplay;

            m_AlarmSystem = alarmSystem;
            m_CommandFunctionKeyConfiguration = commandFunctionKeyConfiguration;
            Commands = new ObservableCollection<string>();
            Relays = new ObservableCollection<string>();

            // The group items must exist before UpdateEnableActions, which enables, disables and
            // checks them.
            IEnumerable<CheckItemValueViewModel> enumerable = InitGroups(commandFunctionKeyConfiguration);
            Groups = new CheckManagerViewModel(string.Empty, string.Empty, enumerable);

            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);

            // Lists are filled before the indices are computed because the indices point into
            // them; UpdateAccessType copies the stored flags first, and UpdateEnableActions can
            // then override them for commands whose access type is fixed.
            LoadsCommands();
            LoadsRelays();
            UpdateSelectedIndexCommand();
            UpdateSelectedIndexRelay();
            UpdateAccessType();
            UpdateEnableActions();

            // Attached only after setup, so any ValueChanged that Groups raises while
            // UpdateGroupAssociationState adjusts it in the constructor is not forwarded.
            Groups.ValueChanged += OnValueChanged;

            m_IsUserAction = true;
        }

        #endregion Constructor

        #region Private

        /// <summary>
        /// Builds one check item per working zone from the first WorkingZonesNumber members of
        /// NumberGroup in declaration order, never more than NumberGroup has. For example, with
        /// WorkingZonesNumber 3 it yields items labelled "1", "2", "3" with byte values 1 to 3,
        /// each checked from the configuration's Groups and tooltipped with the device's group
        /// name; zero or fewer zones give an empty list.
        /// </summary>
        private IEnumerable<CheckItemValueViewModel> InitGroups(CommandFunctionKeyConfiguration commandFunctionKeyConfiguration)
        {
            List<CheckItemValueViewModel> list = new List<CheckItemValueViewModel>();
            int nbActiveWorkingZones = m_AlarmSystem.WorkingZonesNumber;
            var values = Enum.GetValues(typeof(NumberGroup));
            // i both numbers the items and counts them; once it passes the zone count it stops
            // growing, so every remaining member is skipped.
            int i = 1;
            foreach (var value in values)
            {
                if (i <= nbActiveWorkingZones)
                {
                    // Round-trips the boxed enum value through its name to get a typed NumberGroup
                    // for the lookups below.
                    NumberGroup item = (NumberGroup)Enum.Parse(typeof(NumberGroup), value.ToString());
                    var itemValueViewModel = new CheckItemValueViewModel(i.ToString(CultureInfo.InvariantCulture), (byte)i);
                    itemValueViewModel.IsChecked = commandFunctionKeyConfiguration.Groups.GetValue(item);
                    itemValueViewModel.ToolTip = m_AlarmSystem.GetNameGroup(item);
                    list.Add(itemValueViewModel);
                    i++;
                }
            }
            return list;
        }

        /// <summary>
        /// Coded and Direct both stay false if AccessType is any other value; the relay flag
        /// depends on the configured function, not on AccessType.
        /// </summary>
        private void UpdateAccessType()
        {
            IsAccessTypeCoded = m_CommandFunctionKeyConfiguration.AccessType == AlarmSystemFunctionKeyAccessType.Coded;
            IsAccessTypeDirect = m_CommandFunctionKeyConfiguration.AccessType == AlarmSystemFunctionKeyAccessType.Direct;
            IsAccessTypeRelay = m_CommandFunctionKeyConfiguration.Function == CommandFunctionKey.KeyboardRelay1 || m_CommandFunctionKeyConfiguration.Function == CommandFunctionKey.KeyboardRelay2;
        }

        /// <summary>
        /// Counts the position the configured function has in Commands. Names skipped by
        /// IsCommandFunctionOldOrInactive or hidden for the device are not counted, matching how
        /// LoadsCommands filters them.
        /// </summary>
        private void UpdateSelectedIndexCommand()
        {
            // If the enum listed Inactive, ZoneOn, ZoneOff in that order and ZoneOff were
            // configured, Inactive is skipped, ZoneOn counts, and the loop stops at ZoneOff with
            // index 1, its slot in Commands. The match is tested before the filters, so the index
            // stays right even for a configured function LoadsCommands would otherwise drop.
            string[] commands = Enum.GetNames(typeof(CommandFunctionKey));

            int i = 0;
            foreach (string command in commands)
            {
                if (command == m_CommandFunctionKeyConfiguration.Function.ToString())
                {
                    break;
                }
                else if (!IsCommandFunctionOldOrInactive(command) && !IsCommandHiddenForDevice(command))
                {
                    i++;
                }
            }

            SelectedIndexCommand = i;
        }

        /// <summary>
        /// Keeps the configured function even when it is old, inactive or hidden, so the current
        /// value can still be shown; every other name must pass both filters. Order follows
        /// Enum.GetNames, the same order UpdateSelectedIndexCommand counts against.
        /// </summary>
        private void LoadsCommands()
        {
            Commands.Clear();
            foreach (string command in Enum.GetNames(typeof(CommandFunctionKey)))
            {
                if (command == m_CommandFunctionKeyConfiguration.Function.ToString() ||
                    (!IsCommandFunctionOldOrInactive(command) &&
                     !IsCommandHiddenForDevice(command)))
                {
                    Commands.Add(command);
                }
            }
        }

        /// <summary>
        /// Inactive and each listed OldStopZone and OldRunZone name are treated alike; any name
        /// outside this list returns false.
        /// </summary>
        private bool IsCommandFunctionOldOrInactive(string function)
        {
            if (function == CommandFunctionKey.Inactive.ToString() ||
                function == CommandFunctionKey.OldStopZone1.ToString() ||
                function == CommandFunctionKey.OldStopZone2.ToString() ||
                function == CommandFunctionKey.OldStopZone12.ToString() ||
                function == CommandFunctionKey.OldStopZone3.ToString() ||
                function == CommandFunctionKey.OldStopZone13.ToString() ||
                function == CommandFunctionKey.OldStopZone23.ToString() ||
                function == CommandFunctionKey.OldStopZone123.ToString() ||
                function == CommandFunctionKey.OldStopZone4.ToString() ||
                function == CommandFunctionKey.OldStopZone14.ToString() ||
                function == CommandFunctionKey.OldStopZone24.ToString() ||
                function == CommandFunctionKey.OldStopZone124.ToString() ||
                function == CommandFunctionKey.OldStopZone34.ToString() ||
                function == CommandFunctionKey.OldStopZone134.ToString() ||
                function == CommandFunctionKey.OldStopZone234.ToString() ||
                function == CommandFunctionKey.OldStopZone1234.ToString() ||
                function == CommandFunctionKey.OldRunZone1.ToString() ||
                function == CommandFunctionKey.OldRunZone2.ToString() ||
                function == CommandFunctionKey.OldRunZone12.ToString() ||
                function == CommandFunctionKey.OldRunZone3.ToString() ||
                function == CommandFunctionKey.OldRunZone13.ToString() ||
                function == CommandFunctionKey.OldRunZone23.ToString() ||
                function == CommandFunctionKey.OldRunZone123.ToString() ||
                function == CommandFunctionKey.OldRunZone4.ToString() ||
                function == CommandFunctionKey.OldRunZone14.ToString() ||
                function == CommandFunctionKey.OldRunZone24.ToString() ||
                function == CommandFunctionKey.OldRunZone124.ToString() ||
                function == CommandFunctionKey.OldRunZone34.ToString() ||
                function == CommandFunctionKey.OldRunZone134.ToString() ||
                function == CommandFunctionKey.OldRunZone234.ToString() ||
                function == CommandFunctionKey.OldRunZone1234.ToString())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only the two KeyboardRelay names can be hidden, and only when the gate-extended display
        /// flag is off.
        /// </summary>
        private bool IsCommandHiddenForDevice(string function)
        {
            //Hide the keypad access commands for other devices except gate extended.
            if (function == CommandFunctionKey.KeyboardRelay1.ToString() ||
                function == CommandFunctionKey.KeyboardRelay2.ToString())
            {
                //For others device hide it.
                if (!m_IsGateExtendedDisplay)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Index is the position in the full GateFunctionKeyRelay name list, which matches Relays
        /// because LoadsRelays adds every name unfiltered in the same order.
        /// </summary>
        private void UpdateSelectedIndexRelay()
        {
            string[] relays = Enum.GetNames(typeof(GateFunctionKeyRelay));

            int i = 0;
            foreach (string relay in relays)
            {
                if (relay == m_CommandFunctionKeyConfiguration.Relay.ToString())
                {
                    break;
                }
                i++;
            }

            SelectedIndexRelay = i;
        }

        private void LoadsRelays()
        {
            Relays.Clear();
            foreach (string relays in Enum.GetNames(typeof(GateFunctionKeyRelay)))
            {
                Relays.Add(relays);
            }
        }

        /// <summary>
        /// Saves both indices before the lists are cleared and refilled, then writes them back; the
        /// lists are rebuilt from the same enum names, so the saved positions still point at the
        /// same entries.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            //Store selected Index
            m_IsUserAction = false;
            // With m_IsUserAction false, writing the saved indices back neither reruns
            // UpdateEnableActions nor calls InformValueHasChanged through SelectedValueHasChanged.
            int selectedIndexCommand = SelectedIndexCommand;
            int selectedIndexRelay = SelectedIndexRelay;

            LoadsCommands();
            LoadsRelays();

            SelectedIndexCommand = selectedIndexCommand;
            SelectedIndexRelay = selectedIndexRelay;

            // The setters raise nothing when the value is unchanged, so these calls make bound
            // views reselect after their item lists were rebuilt.
            RaisePropertyChanged(() => SelectedIndexCommand);
            RaisePropertyChanged(() => SelectedIndexRelay);
            m_IsUserAction = true;
        }

        /// <summary>
        /// Forwards group check changes as this view model's own ValueChanged, dropping the old and
        /// new values.
        /// </summary>
        private void OnValueChanged(Object source, Object lastValue, Object newValue)
        {
            InformValueHasChanged();
        }

        /// <summary>
        /// Raises with null old and new values, so listeners learn only that something changed.
        /// </summary>
        private void InformValueHasChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }

        #endregion Private

        #region base

        /// <summary>
        /// Afterwards Groups is null, so the edit methods and any index change that reaches
        /// UpdateGroupAssociationState must not run on this instance.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (m_LanguageChangedToken != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            }

            if (Groups != null)
            {
                Groups.ValueChanged -= OnValueChanged;
                Groups.Cleanup();
            }
            Groups = null;
        }

        /// <summary>
        /// Records the group state and every editable view value so CancelEdit can return to them.
        /// </summary>
        public override void BeginEdit()
        {
            Groups.BeginEdit();
            m_CanChangeGroupsAssociationCopy = CanChangeGroupsAssociation;
            m_CanChangeAccessTypeCopy = CanChangeAccessType;
            m_IsAccessTypeDirectCopy = IsAccessTypeDirect;
            m_IsAccessTypeCodedCopy = IsAccessTypeCoded;
            m_IsAccessTypeRelayCopy = IsAccessTypeRelay;
            m_SelectedIndexCommandCopy = SelectedIndexCommand;
            m_SelectedIndexRelayCopy = SelectedIndexRelay;
        }

        public override void CancelEdit()
        {
            //When at least one is checked ignore this option!
            bool actualValue = Groups.LeastOne;
            // LeastOne is switched off while Groups restores its snapshot, and switched back on
            // only if it was on before the restore.
            Groups.LeastOne = false;
            Groups.CancelEdit();
            if (actualValue)
            {
                Groups.LeastOne = true;
            }

            // Flags are restored before the indices; if an index actually changes, its setter runs
            // UpdateEnableActions, which can overwrite the restored access-type flags and group
            // checks to suit the restored command.
            CanChangeGroupsAssociation = m_CanChangeGroupsAssociationCopy;
            CanChangeAccessType = m_CanChangeAccessTypeCopy;
            IsAccessTypeDirect = m_IsAccessTypeDirectCopy;
            IsAccessTypeCoded = m_IsAccessTypeCodedCopy;
            IsAccessTypeRelay = m_IsAccessTypeRelayCopy;
            SelectedIndexCommand = m_SelectedIndexCommandCopy;
            SelectedIndexRelay = m_SelectedIndexRelayCopy;
        }

        public override void EndEdit()
        {
            // Commits group edits and takes a fresh snapshot, so a later CancelEdit returns to
            // this point rather than to BeginEdit's.
            Groups.EndEdit();
            m_CanChangeGroupsAssociationCopy = CanChangeGroupsAssociation;
            m_CanChangeAccessTypeCopy = CanChangeAccessType;
            m_IsAccessTypeDirectCopy = IsAccessTypeDirect;
            m_IsAccessTypeCodedCopy = IsAccessTypeCoded;
            m_IsAccessTypeRelayCopy = IsAccessTypeRelay;
            m_SelectedIndexCommandCopy = SelectedIndexCommand;
            m_SelectedIndexRelayCopy = SelectedIndexRelay;
        }

        #endregion base

        #region utilities

        /// <summary>
        /// Only user-driven index changes recompute enable states and notify; programmatic changes
        /// during setup and language reloads pass through silently.
        /// </summary>
        private void SelectedValueHasChanged()
        {
            if (m_IsUserAction == true)
            {
                UpdateEnableActions();
                InformValueHasChanged();
            }
        }

        private void UpdateEnableActions()
        {
            UpdateAccessTypeState();

            UpdateGroupAssociationState();
        }

        /// <summary>
        /// Access type is editable when the selected command's numeric value is divisible by two or
        /// it is one of the KeyboardRelay commands, but never for Inactive; otherwise the choice is
        /// locked to Coded. For example, a command with value 5 gets CanChangeAccessType false,
        /// Direct false and Coded true, while one with value 4 keeps whatever Direct and Coded
        /// flags it had.
        /// </summary>
        private void UpdateAccessTypeState()
        {
            CommandFunctionKey selectedCommand = (CommandFunctionKey)Enum.Parse(typeof(CommandFunctionKey), Commands[SelectedIndexCommand]);
            bool isOdd = (int)selectedCommand % 2 == 0;
            bool isAccessWithKeypad = (int)selectedCommand == (int)CommandFunctionKey.KeyboardRelay1;
            bool isAccessWithKeypadAndIdBadge = (int)selectedCommand == (int)CommandFunctionKey.KeyboardRelay2;

            if ((isOdd || isAccessWithKeypad || isAccessWithKeypadAndIdBadge) && selectedCommand != CommandFunctionKey.Inactive)
            {
                CanChangeAccessType = true;
            }
            else
            {
                CanChangeAccessType = false;
                IsAccessTypeDirect = false;
                IsAccessTypeCoded = true;
            }

            // The relay flag is recomputed on every call, independent of the editable check above.
            IsAccessTypeRelay = (int)selectedCommand == (int)CommandFunctionKey.KeyboardRelay1 || (int)selectedCommand == (int)CommandFunctionKey.KeyboardRelay2;
        }

        /// <summary>
        /// ZoneOn and ZoneOff need groups: every item is enabled and LeastOne is turned on; any
        /// other command unchecks and disables every group.
        /// </summary>
        private void UpdateGroupAssociationState()
        {
            CommandFunctionKey selectedCommand = (CommandFunctionKey)Enum.Parse(typeof(CommandFunctionKey), Commands[SelectedIndexCommand]);
            if (selectedCommand == CommandFunctionKey.ZoneOn || selectedCommand == CommandFunctionKey.ZoneOff)
            {
                Groups.LeastOne = true;
                // ToList copies the items so List.ForEach can be used on them.
                Groups.Groups.ToList().ForEach(x => x.IsEnabled = true);
                CanChangeGroupsAssociation = true;
                // On a user switch to ZoneOn or ZoneOff with nothing checked, the first group and,
                // if it exists, the second are checked as a default; during construction the
                // configured checks are left as they are.
                if (m_IsUserAction && Groups.Groups.All(x => !x.IsChecked) && Groups.Groups.Count >= 1)
                {
                    Groups.Groups[0].IsChecked = true;
                    if (Groups.Groups.Count >= 2)
                    {
                        Groups.Groups[1].IsChecked = true;
                    }
                }
            }
            else
            {
                Groups.LeastOne = false;
                Groups.Groups.ToList().ForEach(x =>
                {
                    x.IsEnabled = false;
                    x.IsChecked = false;
                });
                CanChangeGroupsAssociation = false;
            }
        }
        #endregion utilities
    }
}
