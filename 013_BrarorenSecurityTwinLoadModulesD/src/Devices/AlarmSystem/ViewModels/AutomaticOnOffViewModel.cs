/*
 * Presents an alarm system's automatic on/off schedule as an editable list of trigger view models,
 * plus an optional function-state parameter shown only when the device reports that function as
 * visible. Initialize loads the device's triggers, starts an edit session on every child and keeps
 * a snapshot list of the trigger instances. Apply commits the edits and writes the state and
 * rebuilt triggers back to the device. Cancel rolls the children back and restores the snapshot
 * list. Every child change and each add or remove is forwarded through the single ValueChanged
 * delegate.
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
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    public class AutomaticOnOffViewModel : CommonAlarmSystemViewModel
    {
        private IList<AutomaticOnOffTriggerViewModel> m_Triggers;
        private DelegateCommand m_AddTriggerCommand;
        private BaseConfigurationParameterViewModel m_AutomaticOnOffState;
        /// <summary>
        /// Holds the same trigger view model instances as Triggers had at the last Initialize or
        /// apply, not copies; cancel rebuilds Triggers from it.
        /// </summary>
        private IList<AutomaticOnOffTriggerViewModel> m_TriggersCopy;
        private bool m_AutomaticOnOffFunctionIsVisible = true;
        private bool m_IsEnabled = true;

        public bool AutomaticOnOffFunctionIsVisible
        {
            get { return m_AutomaticOnOffFunctionIsVisible; }
            set
            {
                if (m_AutomaticOnOffFunctionIsVisible != value)
                {
                    m_AutomaticOnOffFunctionIsVisible = value;
                    RaisePropertyChanged(() => AutomaticOnOffFunctionIsVisible);
                }
            }
        }

        public IList<AutomaticOnOffTriggerViewModel> Triggers
        {
            get { return m_Triggers; }
            set
            {
                if (m_Triggers != value)
                {
                    m_Triggers = value;
                    RaisePropertyChanged(() => Triggers);
                }
            }
        }

        public DelegateCommand AddTriggerCommand
        {
            get { return m_AddTriggerCommand ?? (m_AddTriggerCommand = new DelegateCommand(AddTrigger, CanAddTrigger)); }
        }

        /// <summary>
        /// The parameter list holds at most the automatic on/off state parameter, and stays empty
        /// when that function is not visible.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }

        public bool IsEnabled
        {
            get { return m_IsEnabled; }
            set
            {
                if (m_IsEnabled != value)
                {
                    m_IsEnabled = value;
                    RaisePropertyChanged(() => IsEnabled);
                }
            }
        }

        /// <summary>
        /// Invoked with this view model as source and null values, so subscribers learn that
        /// something changed but not what.
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        public AutomaticOnOffViewModel()
        {
            Triggers = new ObservableCollection<AutomaticOnOffTriggerViewModel>();
            m_TriggersCopy = new ObservableCollection<AutomaticOnOffTriggerViewModel>();
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
        }

        public void Initialize(IAlarmSystemDeviceBo alarmSystem)
        {
            m_AlarmSystem = alarmSystem;

            if (m_AlarmSystem != null)
            {
                // Each device trigger goes through AddNewTrigger, which wraps it, subscribes the
                // handlers and refreshes the add command.
                m_AlarmSystem.GetAlarmSystemAutomaticOnOffTriggers().ToList().ForEach(AddNewTrigger);

                AutomaticOnOffFunctionIsVisible = m_AlarmSystem.GetParameterVisibility<AlarmSystemFunctionState>(x => x.AutomaticOnOffFunction) != ParameterVisibility.NotVisible;

                if (AutomaticOnOffFunctionIsVisible)
                {
                    var title = LocalizationStrings.AutomaticOnOffState;
                    var description = LocalizationStrings.AutomaticOnOffStateDescription;
                    // The state parameter is created only on this visible branch, so
                    // m_AutomaticOnOffState stays null otherwise and later code checks for null
                    // before using it.
                    m_AutomaticOnOffState = InstantiateParameter(title, description, () => new FunctionStateViewModel(title, description, m_AlarmSystem.AutomaticOnOffFunction));
                    Parameters.Add(m_AutomaticOnOffState);
                }

                // Runs after the list is filled, because it sets IsEnabled on the children that
                // exist at this point.
                SetConnectionMode();

                Parameters.ToList().ForEach(x =>
                {
                    x.BeginEdit();
                    x.ValueChanged = (ValueChangedDelegate)Delegate.Combine(x.ValueChanged, new ValueChangedDelegate(OnValueChanged));
                });
                // The snapshot is taken after BeginEdit, so the first cancel returns to exactly
                // what was loaded from the device.
                Triggers.ToList().ForEach(x =>
                {
                    x.BeginEdit();
                    m_TriggersCopy.Add(x);
                    x.ValueChanged = (ValueChangedDelegate)Delegate.Combine(x.ValueChanged, new ValueChangedDelegate(OnValueChanged));
                }); 
            }
        }

        /// <summary>
        /// Drops the child's source and values and re-raises the change as coming from this view
        /// model.
        /// </summary>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }

        private void SetConnectionMode()
        {
            // Editing is enabled only when the app is in connected mode and the device object
            // exists and is loaded; otherwise every child and this view model are disabled.
            var isConnectionMode = CheckIfIsConnectedMode() && m_AlarmSystem != null && m_AlarmSystem.Loaded;
            Parameters.ToList().ForEach(x => x.IsEnabled = isConnectionMode);
            Triggers.ToList().ForEach(x => x.IsEnabled = isConnectionMode);
            IsEnabled = isConnectionMode;
        }

        private bool CanAddTrigger()
        {
            // Example: with a maximum of 8, seven triggers allow another and eight do not.
            if (Triggers.Count < m_AlarmSystem.AutomaticOnOffTriggersMaxNumber())
            {
                return true;
            }
            return false;
        }

        private void AddTrigger()
        {
            // A new trigger starts on Monday at the device's minimum hour and minute, in the Off
            // state.
            AddNewTrigger(new AlarmSystemAutomaticOnOffTrigger(AlarmSystemAutomaticOnOffDay.Monday, m_AlarmSystem.AutomaticOnOffTriggerHourMin(), m_AlarmSystem.AutomaticOnOffTriggerMinuteMin(), AlarmSystemAutomaticOnOffTriggerState.Off, new BinaryZoneContainer(255)));
            NotifyValueChanged();
        }

        private void NotifyValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, null, null);
            }
        }

        private void AddNewTrigger(AlarmSystemAutomaticOnOffTrigger trigger)
        {
            var triggerKept = new AutomaticOnOffTriggerViewModel(trigger, m_AlarmSystem);
            triggerKept.OnRemoved = (Remove)Delegate.Combine(triggerKept.OnRemoved, new Remove(OnTriggerRemoved));
            triggerKept.ValueChanged = (ValueChangedDelegate)Delegate.Combine(triggerKept.ValueChanged, new ValueChangedDelegate(OnValueChanged));
            Triggers.Add(triggerKept);
            // Re-evaluates CanAddTrigger so the add command turns off as soon as the count reaches
            // the device maximum.
            AddTriggerCommand.RaiseCanExecuteChanged();
        }

        private void OnTriggerRemoved(object source)
        {
            var trigger = source as AutomaticOnOffTriggerViewModel;
            if (trigger != null)
            {
                // Both handlers are detached before the list changes so the removed view model no
                // longer calls back here; a new delegate instance matches the stored one because
                // delegate equality compares target and method.
                trigger.OnRemoved = (Remove)Delegate.Remove(trigger.OnRemoved, new Remove(OnTriggerRemoved));
                trigger.ValueChanged = (ValueChangedDelegate)Delegate.Remove(trigger.ValueChanged, new ValueChangedDelegate(OnValueChanged));
                // A source that is not in the list still loses its handlers but raises no change
                // notification.
                if (Triggers.Contains(trigger))
                {
                    Triggers.Remove(trigger);
                    NotifyValueChanged();
                    AddTriggerCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();

            // Handlers are detached before each child's Cleanup so nothing calls back into this
            // view model during or after teardown.
            Triggers.ToList().ForEach(x =>
            {
                x.OnRemoved = (Remove)Delegate.Remove(x.OnRemoved, new Remove(OnTriggerRemoved));
                x.ValueChanged = (ValueChangedDelegate)Delegate.Remove(x.ValueChanged, new ValueChangedDelegate(OnValueChanged));
                x.Cleanup();
            });

            Parameters.ToList().ForEach(x =>
            {
                x.ValueChanged = (ValueChangedDelegate)Delegate.Remove(x.ValueChanged, new ValueChangedDelegate(OnValueChanged));
                x.Cleanup();
            });
        }

        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Only the state parameter carries localized labels here; it is null when the function
            // is hidden.
            UpdateDefaultsLabels(m_AutomaticOnOffState, LocalizationStrings.AutomaticOnOffState, LocalizationStrings.AutomaticOnOffStateDescription);
        }

        protected override void OnApplyEvent()
        {
            Parameters.ToList().ForEach(x => x.EndEdit());
            Triggers.ToList().ForEach(x => x.EndEdit());

            // Replacing the snapshot with the current list makes this apply the new point that a
            // later cancel returns to.
            m_TriggersCopy.Clear();
            Triggers.ToList().ForEach(x => m_TriggersCopy.Add(x));

            // The device state is written only when the parameter exists and has no out-of-bounds
            // error; the triggers below are written regardless.
            if (m_AutomaticOnOffState != null && !m_AutomaticOnOffState.IsOutOfBoundsError)
            {
                m_AlarmSystem.AutomaticOnOffFunction = ((FunctionStateViewModel)m_AutomaticOnOffState).SelectedItem;
            }

            var triggerList = GetTriggers();
            m_AlarmSystem.SetAlarmSystemAutomaticOnOffTriggers(triggerList);
        }

        protected override void OnCancelEvent()
        {
            // Triggers added since the last apply are dropped, and removed ones come back, because
            // the list is rebuilt from the snapshot.
            Parameters.ToList().ForEach(x => x.CancelEdit());

            // On se désistue les triggers
            Triggers.ToList().ForEach(x => x.OnRemoved = (Remove)Delegate.Remove(x.OnRemoved, new Remove(OnTriggerRemoved)));
            Triggers.Clear();
            m_TriggersCopy.ToList().ForEach(x =>
            {
                x.CancelEdit();
                Triggers.Add(x);
                x.OnRemoved = (Remove)Delegate.Combine(x.OnRemoved, new Remove(OnTriggerRemoved));
                // Removing the handler before adding it again keeps repeated cancels from piling
                // up extra OnValueChanged calls on the same trigger.
                x.ValueChanged = (ValueChangedDelegate)Delegate.Combine(Delegate.Remove(x.ValueChanged, new ValueChangedDelegate(OnValueChanged)), new ValueChangedDelegate(OnValueChanged));
            });

            // The trigger count may differ after the restore, so the add command's availability is
            // refreshed.
            AddTriggerCommand.RaiseCanExecuteChanged();
        }

        private List<AlarmSystemAutomaticOnOffTrigger> GetTriggers()
        {
            var triggerList = new List<AlarmSystemAutomaticOnOffTrigger>();
            foreach (var triggerViewModel in Triggers)
            {
                // Day index 0 becomes enum value 1 through the + 1. Hour and minute indices pass
                // through a string into byte, so 7 becomes 7 and a value above 255 would throw
                // OverflowException. The command index is cast directly to the trigger state.
                var trigger = new AlarmSystemAutomaticOnOffTrigger((AlarmSystemAutomaticOnOffDay)triggerViewModel.SelectedDayIndex + 1, byte.Parse(triggerViewModel.SelectedHourIndex.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture), byte.Parse(triggerViewModel.SelectedMinuteIndex.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture), (AlarmSystemAutomaticOnOffTriggerState)triggerViewModel.SelectedCommandIndex, ConvertCheckItemsToBinaryZoneContainer(triggerViewModel.Groups.Groups));
                triggerList.Add(trigger);
            }
            return triggerList;
        }

        public override void Validate()
        {
            // Only the parameter list is tested, so trigger settings do not affect the validation
            // result.
            m_ValidationSucceed = TestIsValid(Parameters);
        }

        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // IsPrinting makes this run once; each non-null child is disabled and switched to
            // printable form with the same parameters.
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
                if (Triggers != null)
                {
                    Triggers.ToList().ForEach(x =>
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
