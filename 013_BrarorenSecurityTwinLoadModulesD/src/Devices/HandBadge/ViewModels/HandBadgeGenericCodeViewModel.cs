/*
 * Presents a hand badge's generic code as a selectable list of AlarmSystemFunctionKey names and
 * reports user changes through ValueChanged. The constructor builds the list, selects the current
 * code and only then turns m_IsUserAction on, so that setup raises no ValueChanged. Both
 * LoadsCommands and UpdateSelectedFunction walk Enum.GetNames in the same order and drop the same
 * OldStopZone/OldRunZone names, which keeps the computed index in step with the list. A culture
 * change rebuilds the list and restores the index, and BeginEdit, CancelEdit and EndEdit keep a
 * snapshot of the index that a cancel can roll back to.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.HandBadge.ViewModels
{
    public class HandBadgeGenericCodeViewModel : BaseConfigurationParameterViewModel
    {

        private SubscriptionToken m_LanguageChangedToken;

        /// <summary>
        /// The badge's current code. It stays in the list even when it is one of the old names, so
        /// that a badge holding such a code can still show it.
        /// </summary>
        private AlarmSystemFunctionKey m_GenericCode;

        private int m_SelectedIndex;
        /// <summary>
        /// When false, setting SelectedIndex updates bindings but SelectedValueHasChanged raises no
        /// ValueChanged. Code that changes the index for its own reasons switches this off first.
        /// </summary>
        private bool m_IsUserAction;

        /// <summary>
        /// Snapshot of SelectedIndex taken at BeginEdit and EndEdit, and restored by CancelEdit.
        /// </summary>
        private int m_SelectedIndexCopy;
        private ObservableCollection<string> m_Commands;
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

        public int SelectedIndex
        {
            get
            {
                return m_SelectedIndex;
            }
            set
            {
                if (m_SelectedIndex != value)
                {
                    m_SelectedIndex = value;
                    RaisePropertyChanged(() => SelectedIndex);
                    // Runs only when the index really changes, and it reports outward only while
                    // m_IsUserAction is true.
                    SelectedValueHasChanged();
                }
            }
        }

        public AlarmSystemFunctionKey SelectedItem
        {
            get
            {
                // Maps the selected string back to the enum by name. SelectedIndex must lie within
                // Commands, so an index of -1 or past the end throws here.
                return (AlarmSystemFunctionKey)Enum.Parse(typeof(AlarmSystemFunctionKey), this.Commands[SelectedIndex]);
            }
        }

        public HandBadgeGenericCodeViewModel(string title, string description, AlarmSystemFunctionKey genericCode, bool isConnectionMode)
            : base(title, description)
        {
            this.m_IsUserAction = false;
            this.IsEnabled = isConnectionMode;
            this.m_GenericCode = genericCode;

            this.Commands = new ObservableCollection<string>();

            // The token is kept so that Cleanup can unsubscribe this handler.
            this.m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(this.OnCultureInfoChangedEvent);

            LoadsCommands();

            UpdateSelectedFunction();

            this.m_IsUserAction = true;
        }

        /// <summary>
        /// Selects the observed function.
        /// </summary> 
        private void UpdateSelectedFunction()
        {
            // Retrieve indexes of functions
            string[] names = Enum.GetNames(typeof(AlarmSystemFunctionKey));

            // Counts only the names that appear in Commands ahead of the current code. For names
            // A, OldStopZone1, B, C in that order and code C, the count goes A→1, OldStopZone1
            // skipped, B→2, then stops at C with 2, which is C's position in [A, B, C]. With code
            // OldStopZone1, it stops at 1, which is its position in [A, OldStopZone1, B, C].
            int functionIndex = 0; // Keep a track of current index
            foreach (string function in names)
            {
                if (function == this.m_GenericCode.ToString())
                {
                    break;
                }

                if (!this.IsAlarmSystemFunctionOld(function))
                {
                    functionIndex++;
                }
            }

            SelectedIndex = functionIndex; // When selecting the function, we call IsAlarmSystemFunctionOld() because we cannot select Id Caller or output function

        }

        
        private void LoadsCommands()
        {
            // The list is cleared and refilled rather than replaced, so the same Commands instance
            // stays bound.
            Commands.Clear();
            foreach (string function in Enum.GetNames(typeof(AlarmSystemFunctionKey)))
            {
                if (function == this.m_GenericCode.ToString() || !this.IsAlarmSystemFunctionOld(function))
                {
                    this.Commands.Add(function);
                }
            }
        }
        /// <summary>
        /// Check if function is old (like id_caller or output functions)
        /// </summary>
        private bool IsAlarmSystemFunctionOld(string function)
        {
            // Compares by name against the fifteen OldStopZone and fifteen OldRunZone members. Any
            // other string, including one that is not an enum name, gives false.
            if (function == AlarmSystemFunctionKey.OldStopZone1.ToString()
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
                 || function == AlarmSystemFunctionKey.OldRunZone1234.ToString())
            {
                return true;
            }

            return false;
        }

        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Suspends reporting because rebuilding the list is not a user choice.
            this.m_IsUserAction = false;
            int previousIndexCombo = SelectedIndex;
            this.LoadsCommands();
            SelectedIndex = previousIndexCombo;
            // Raised explicitly because the setter raises nothing when the restored index equals
            // the stored one, which is the usual case here.
            RaisePropertyChanged(() => SelectedIndex);
            this.m_IsUserAction = true;
        }

        /// <summary>
        /// Raise an Event for inform of combobox value has changed.
        /// </summary>
        private void InformValueHasChanged()
        {
            if (this.ValueChanged != null)
            {
                // Both extra arguments are passed as null, so subscribers get only the sender.
                ValueChanged(this, null, null);
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();
            if (this.m_LanguageChangedToken != null)
            {
                this.EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(this.m_LanguageChangedToken);
            }
            
        }

        private void SelectedValueHasChanged()
        {
            if (this.m_IsUserAction)
            {
                this.InformValueHasChanged();
            }
        }

        public override void BeginEdit()
        {
            this.m_SelectedIndexCopy = SelectedIndex;
        }

        public override void CancelEdit()
        {
            // m_IsUserAction is true at this point, so rolling back to a different index also
            // raises ValueChanged.
            SelectedIndex = this.m_SelectedIndexCopy;
        }

        public override void EndEdit()
        {
            this.m_SelectedIndexCopy = SelectedIndex;
        }
    }
}
