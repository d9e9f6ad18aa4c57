using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using System.Collections.ObjectModel;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using System.Collections;
using System.Globalization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    public class AutomaticOnOffTriggerViewModel : CommonAlarmSystemViewModel, System.ComponentModel.IEditableObject
    {
        /// <summary>
        /// Delegate command to remove the program
        /// </summary>
        private DelegateCommand m_RemoveCommand;

        /// <summary>
        /// The BO, sent to Services
        /// </summary>
        private AlarmSystemAutomaticOnOffTrigger m_Trigger;

        /// <summary>
        /// The selected index of the minute
        /// </summary>
        private int m_SelectedMinuteIndex;

        /// <summary>
        /// The selected index of the command
        /// </summary>
        private int m_SelectedCommandIndex;

        /// <summary>
        /// The selected index of the hour
        /// </summary>
        private int m_SelectedHourIndex;

        /// <summary>
        /// The selected index of the day
        /// </summary>
        private int m_SelectedDayIndex;

        /// <summary>
        /// The checkboxes to group access
        /// </summary>
        private IList<CheckItemValueViewModel> m_GroupItems;

        /// <summary>
        /// Groups of the program
        /// </summary>
        private CheckManagerViewModel m_Groups;

        /// <summary>
        /// Used to save the selected day index, on a edition start
        /// </summary>
        private int m_SelectedDayIndexCopy;

        /// <summary>
        /// Used to save the selected hour index, on a edition start
        /// </summary>
        private int m_SelectedHourIndexCopy;

        /// <summary>
        /// Used to save the selected minute index, on a edition start
        /// </summary>
        private int m_SelectedMinuteIndexCopy;

        /// <summary>
        /// Used to save the selected command index, on a edition start
        /// </summary>
        private int m_SelectedCommandIndexCopy;

        /// <summary>
        /// Indicate if the view model is loading
        /// </summary>
        private bool m_IsLoading;

        /// <summary>
        /// The days collection
        /// </summary>
        private IList<string> m_Days;

        /// <summary>
        /// The hours collection
        /// </summary>
        private IList<string> m_Hours;

        /// <summary>
        /// The minutes collection
        /// </summary>
        private IList<string> m_Minutes;

        /// <summary>
        /// The commands collection
        /// </summary>
        private IList<string> m_Commands;

        /// <summary>
        /// Indicates if the viewmodel can be edited
        /// </summary>
        private bool m_IsEnabled = true;

        /// <summary>
        /// Called when the trigger is removed
        /// </summary>
        public Remove OnRemoved { get; set; }

        /// <summary>
        /// The command to remove the trigger
        /// </summary>
        public DelegateCommand RemoveCommand
        {
            get
            {
                if (m_RemoveCommand == null)
                {
                    // Created once and reused, so bindings always see the same command instance.
                    m_RemoveCommand = new DelegateCommand(Remove);
                }
                return m_RemoveCommand;
            }
        }

        /// <summary>
        /// The days collection
        /// </summary>
        public IList<string> Days
        {
            get { return m_Days; }
            set
            {
                if (m_Days != value)
                {
                    m_Days = value;
                    RaisePropertyChanged(() => Days);
                }
            }
        }

        /// <summary>
        /// The hours collection
        /// </summary>
        public IList<string> Hours
        {
            get { return m_Hours; }
            set
            {
                if (m_Hours != value)
                {
                    m_Hours = value;
                    RaisePropertyChanged(() => Hours);
                }
            }
        }

        /// <summary>
        /// The minutes collection
        /// </summary>
        public IList<string> Minutes
        {
            get { return m_Minutes; }
            set
            {
                if (m_Minutes != value)
                {
                    m_Minutes = value;
                    RaisePropertyChanged(() => Minutes);
                }
            }
        }

        /// <summary>
        /// The commands collection
        /// </summary>
        public IList<string> Commands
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
        /// The selected index of the day
        /// </summary>
        public int SelectedDayIndex
        {
            get { return m_SelectedDayIndex; }
            set
            {
                if (m_SelectedDayIndex != value)
                {
                    m_SelectedDayIndex = value;
                    RaisePropertyChanged(() => SelectedDayIndex);
                    NotifyValueChanged();
                }
            }
        }

        /// <summary>
        /// The selected index of the hour
        /// </summary>
        public int SelectedHourIndex
        {
            get { return m_SelectedHourIndex; }
            set
            {
                if (m_SelectedHourIndex != value)
                {
                    m_SelectedHourIndex = value;
                    RaisePropertyChanged(() => SelectedHourIndex);
                    NotifyValueChanged();
                }
            }
        }

        /// <summary>
        /// The selected index of the minute
        /// </summary>
        public int SelectedMinuteIndex
        {
            get { return m_SelectedMinuteIndex; }
            set
            {
                if (m_SelectedMinuteIndex != value)
                {
                    m_SelectedMinuteIndex = value;
                    RaisePropertyChanged(() => SelectedMinuteIndex);
                    NotifyValueChanged();
                }
            }
        }

        /// <summary>
        /// The selected index of the command
        /// </summary>
        public int SelectedCommandIndex
        {
            get { return m_SelectedCommandIndex; }
            set
            {
                if (m_SelectedCommandIndex != value)
                {
                    m_SelectedCommandIndex = value;
                    RaisePropertyChanged(() => SelectedCommandIndex);
                    NotifyValueChanged();
                }
            }
        }

        /// <summary>
        /// Groups of the program
        /// </summary>
        public CheckManagerViewModel Groups
        {
            get
            {
                // Groups is built lazily on first access, so BeginEdit, CancelEdit, EndEdit and
                // SetGroupsAccess always work on an existing manager.
                if (m_Groups == null)
                {
                    UpdateGroups();
                }
                return m_Groups;
            }
        }

        /// <summary>
        /// Indicates if the viewmodel can be edited
        /// </summary>
        public bool IsEnabled
        {
            get { return m_IsEnabled; }
            set
            {
                if (m_IsEnabled != value)
                {
                    m_IsEnabled = value;
                    RaisePropertyChanged(() => IsEnabled);
                    // The group checkboxes follow the enabled state of the row; going through
                    // Groups builds the manager if it does not exist yet.
                    SetGroupsAccess(m_IsEnabled);
                }
            }
        }

        /// <summary>
        /// Updates when a value changed
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="trigger">The business object, sent to the Services</param>
        /// <param name="alarmSystem">The alarm system device</param>
        public AutomaticOnOffTriggerViewModel(AlarmSystemAutomaticOnOffTrigger trigger, IAlarmSystemDeviceBo alarmSystem)
        {
            m_Trigger = trigger;
            m_AlarmSystem = alarmSystem;

            Days = new ObservableCollection<string>();
            Hours = new ObservableCollection<string>();
            Minutes = new ObservableCollection<string>();
            Commands = new ObservableCollection<string>();

            m_GroupItems = new ObservableCollection<CheckItemValueViewModel>();

            // The lists must exist before UpdateValues fills them and sets the indexes;
            // m_IsLoading is false here, so ValueChanged fires only if a handler is already set,
            // which cannot happen during construction.
            UpdateValues();
        }

        /// <summary>
        /// Notifies the value changed
        /// </summary>
        private void NotifyValueChanged()
        {
            // Changes are reported only outside loading and only when a handler is set; the old
            // and new values are always passed as null.
            if (!m_IsLoading && ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }

        /// <summary>
        /// Updates da values
        /// </summary>
        private void UpdateValues()
        {
            UpdateDays();
            UpdateHours();
            UpdateMinutes();
            UpdateCommands();

            // The day list omits UnknownDayOfWeek and All, so the index is the enum value minus
            // one; this assumes the remaining day values start at 1 and are contiguous, e.g. a Day
            // value of 3 selects the third entry in Days.
            SelectedDayIndex = (int)m_Trigger.Day - 1;

            // The hour list starts at AutomaticOnOffTriggerHourMin, so using Hour directly as an
            // index only lines up when that minimum is 0; with a minimum of 1, hour 5 would select
            // the entry "6".
            SelectedHourIndex = m_Trigger.Hour;

            // Same rule as the hour: the minute is used as an index, which matches the list only
            // when AutomaticOnOffTriggerMinuteMin is 0.
            SelectedMinuteIndex = m_Trigger.Minute;

            // The command list is built from the enum names in declaration order, so the index
            // equals the enum value only while the values run 0, 1, 2... without gaps.
            SelectedCommandIndex = (int)m_Trigger.TriggerState;
        }

        /// <summary>
        /// Updates the group checkbox list
        /// </summary>
        private void UpdateGroups()
        {
            m_GroupItems.Clear();

            int workingZonesNumber = m_AlarmSystem.WorkingZonesNumber;

            Array numberGroupValues = Enum.GetValues(typeof(NumberGroup));

            int nbZoneId = 1;

            foreach (object value in numberGroupValues)
            {
                // Only the first WorkingZonesNumber values of NumberGroup get a checkbox; e.g.
                // with 4 working zones the items are "1" to "4" and the remaining enum values are
                // skipped, not added unchecked.
                if (nbZoneId <= workingZonesNumber)
                {
                    // Re-parsing the boxed value by name gives a typed NumberGroup for the
                    // trigger's group lookup and the group name.
                    NumberGroup numberGroup = (NumberGroup)Enum.Parse(typeof(NumberGroup), value.ToString());

                    CheckItemValueViewModel checkItemViewModel = new CheckItemValueViewModel(nbZoneId.ToString(CultureInfo.InvariantCulture), (byte)nbZoneId);
                    checkItemViewModel.IsChecked = m_Trigger.Groups.GetValue(numberGroup);
                    checkItemViewModel.ToolTip = m_AlarmSystem.GetNameGroup(numberGroup);
                    m_GroupItems.Add(checkItemViewModel);

                    nbZoneId++;
                }
            }

            m_Groups = new CheckManagerViewModel(string.Empty, string.Empty, m_GroupItems);
            // The subscription is removed in Cleanup; if UpdateGroups were called again, the
            // previous CheckManagerViewModel would stay subscribed.
            m_Groups.ValueChanged += OnValueChanged;
        }

        /// <summary>
        ///  Notifies that a group has changed
        /// </summary>
        /// <param name="lastValue">Not usefull</param>
        /// <param name="newValue">Not usefield</param>
        /// <param name="source">Underlying model</param>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            NotifyValueChanged();
        }

        /// <summary>
        /// Sets the access to the groups
        /// </summary>
        /// <param name="isEnabled">Indicates if the groups can be edited</param>
        private void SetGroupsAccess(bool isEnabled)
        {
            Groups.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Updates the commands list
        /// </summary>
        private void UpdateCommands()
        {
            Commands.Clear();
            foreach (string value in Enum.GetNames(typeof(AlarmSystemAutomaticOnOffTriggerState)))
            {
                Commands.Add(value);
            }
        }

        /// <summary>
        /// Updates the minute list
        /// </summary>
        private void UpdateMinutes()
        {
            // Without an alarm system the hour and minute lists are left empty, while the selected
            // indexes are still set from the trigger in UpdateValues.
            if (m_AlarmSystem != null)
            {
                Minutes.Clear();
                int minMinute = m_AlarmSystem.AutomaticOnOffTriggerMinuteMin();
                int maxMinute = m_AlarmSystem.AutomaticOnOffTriggerMinuteMax();
                for (int i = minMinute; i <= maxMinute; i++)
                {
                    Minutes.Add(i.ToString(CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Updates the hour list
        /// </summary>
        private void UpdateHours()
        {
            if (m_AlarmSystem != null)
            {
                Hours.Clear();
                int minHour = m_AlarmSystem.AutomaticOnOffTriggerHourMin();
                int maxHour = m_AlarmSystem.AutomaticOnOffTriggerHourMax();
                for (int i = minHour; i <= maxHour; i++)
                {
                    Hours.Add(i.ToString(CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Updates the day list
        /// </summary>
        private void UpdateDays()
        {
            Days.Clear();
            foreach (string value in Enum.GetNames(typeof(AlarmSystemAutomaticOnOffDay)))
            {
                // UnknownDayOfWeek and All are not selectable days, so they are left out; this
                // shift is what the minus one in UpdateValues accounts for.
                switch ((AlarmSystemAutomaticOnOffDay)Enum.Parse(typeof(AlarmSystemAutomaticOnOffDay), value))
                {
                    case AlarmSystemAutomaticOnOffDay.Deleted:
                        continue;
                    case AlarmSystemAutomaticOnOffDay.Default:
                        continue;
                    default:
                        Days.Add(value);
                        break;
                }
            }
        }

        /// <summary>
        /// Removes the view model
        /// </summary>
        private void Remove()
        {
            if (OnRemoved != null)
            {
                // The owner is expected to take the row out of its list; without a handler,
                // removal does nothing.
                OnRemoved(this);
            }
        }

        /// <summary>
        /// CultureInfo changed
        /// </summary>
        /// <param name="cultureInfo">Current culture info</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Rebuilding the lists and restoring the indexes must not be reported as a user
            // change, so NotifyValueChanged is muted until the end of this method.
            m_IsLoading = true;

            // Clearing the bound lists can let the bound selectors reset the selection, so the
            // indexes are saved first and written back after the lists are refilled.
            int selectedDayIndex = this.SelectedDayIndex;
            int selectedCommandIndex = this.SelectedCommandIndex;

            UpdateDays();
            UpdateCommands();

            // Hours and minutes are numbers formatted with the invariant culture and need no
            // rebuild; only days and commands are restored here.
            this.SelectedDayIndex = selectedDayIndex;
            this.SelectedCommandIndex = selectedCommandIndex;

            m_IsLoading = false;
        }

        /// <summary>
        /// Cleaning up!
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            // The group manager exists only if Groups was read, so there may be nothing to detach.
            if (m_Groups != null)
            {
                m_Groups.ValueChanged -= OnValueChanged;
                m_Groups.Cleanup();
            }
        }

        /// <summary>
        /// Called when the user tries to edit the content, but before element is editable
        /// </summary>
        public void BeginEdit()
        {
            // The copies are the values restored by CancelEdit; the group checkboxes keep their
            // own copy through Groups.BeginEdit.
            this.m_SelectedDayIndexCopy = this.SelectedDayIndex;
            this.m_SelectedHourIndexCopy = this.SelectedHourIndex;
            this.m_SelectedMinuteIndexCopy = this.SelectedMinuteIndex;
            this.m_SelectedCommandIndexCopy = this.SelectedCommandIndex;
            this.Groups.BeginEdit();
        }

        /// <summary>
        /// Called when the user cancels its edition on content
        /// </summary>
        public void CancelEdit()
        {
            // Restoring through the properties raises PropertyChanged and reports a value change
            // for every index that differs from the saved one.
            this.SelectedDayIndex = this.m_SelectedDayIndexCopy;
            this.SelectedHourIndex = this.m_SelectedHourIndexCopy;
            this.SelectedMinuteIndex = this.m_SelectedMinuteIndexCopy;
            this.SelectedCommandIndex = this.m_SelectedCommandIndexCopy;

            this.Groups.CancelEdit();
        }

        /// <summary>
        /// Called when the user stops its edition on content
        /// </summary>
        public void EndEdit()
        {
            // Committing makes the current values the new restore point, so a later CancelEdit
            // without a new BeginEdit returns to these values.
            this.m_SelectedDayIndexCopy = this.SelectedDayIndex;
            this.m_SelectedHourIndexCopy = this.SelectedHourIndex;
            this.m_SelectedMinuteIndexCopy = this.SelectedMinuteIndex;
            this.m_SelectedCommandIndexCopy = this.SelectedCommandIndex;

            this.Groups.EndEdit();
        }
    }
}
