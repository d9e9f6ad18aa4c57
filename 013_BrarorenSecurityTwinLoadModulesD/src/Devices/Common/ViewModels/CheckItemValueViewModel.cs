/*
 * Holds one checkable entry for a checkbox list: its text, a byte index, checked, enabled and
 * tooltip state. Property changes are reported through notifications. Changing IsChecked also
 * calls the ValueChanged delegate with the old and new state, which is how a containing list
 * reacts to each toggle. The IEditableObject methods keep a snapshot of only IsEnabled and
 * IsChecked: BeginEdit takes it, EndEdit commits by taking it again, and CancelEdit writes it back
 * through the setters.
 */
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using System;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using System.ComponentModel;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    public class CheckItemValueViewModel : BrarorenViewModelBase, IEditableObject
    {
        private string m_Text;
        private byte m_Index;
        private bool m_IsChecked;
        /// <summary>
        /// Holds the previous checked state, captured just before each change so ValueChanged can
        /// report it as the old value.
        /// </summary>
        private bool m_IsCheckedOld;
        private bool m_IsEnabled;
        private string m_Tooltip;

        /// <summary>
        /// Snapshot fields for IEditableObject; Text, Index and ToolTip are not part of the
        /// snapshot and are not restored by CancelEdit.
        /// </summary>
        private bool m_IsEnabledCopy;
        private bool m_IsCheckedCopy;

        public string Text
        {
            get
            {
                return m_Text;
            }
            set
            {
                if (m_Text != value)
                {
                    m_Text = value;
                    RaisePropertyChanged(() => Text);
                }
            }
        }

        public byte Index
        {
            get
            {
                return m_Index;
            }
            set
            {
                if (m_Index != value)
                {
                    m_Index = value;
                    RaisePropertyChanged(() => Index);
                }
            }
        }
        
        public bool IsChecked
        {
            get
            {
                return m_IsChecked;
            }
            set
            {
                if (m_IsChecked != value)
                {
                    m_IsCheckedOld = m_IsChecked;
                    m_IsChecked = value;

                    // The delegate runs before PropertyChanged, so a handler can set IsChecked
                    // again from inside this call. The notification below then reports whatever
                    // value that handler left.
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, m_IsCheckedOld, m_IsChecked);
                    }

                    RaisePropertyChanged(() => IsChecked);
                }
            }
        }

        public bool IsEnabled
        {
            get
            {
                return m_IsEnabled;
            }
            set
            {
                if (m_IsEnabled != value)
                {
                    m_IsEnabled = value;
                    RaisePropertyChanged(() => IsEnabled);
                }
            }
        }

        public string ToolTip
        {
            get
            {
                return m_Tooltip;
            }
            set
            {
                if (m_Tooltip != value)
                {
                    m_Tooltip = value;
                    RaisePropertyChanged(() => ToolTip);
                }
            }
        }

        public ValueChangedDelegate ValueChanged { get; set; }

        /// <summary>
        /// Text and index go straight into the fields without notification. IsEnabled goes through
        /// its setter so the item starts enabled.
        /// </summary>
        public CheckItemValueViewModel(string text, byte checkItemValueIndex)
        {
            m_Text = text;
            m_Index = checkItemValueIndex;
            IsEnabled = true;
        }

        public void BeginEdit()
        {
            m_IsEnabledCopy = m_IsEnabled;
            m_IsCheckedCopy = m_IsChecked;
        }

        public void CancelEdit()
        {
            // Restoring through the setters means a reverted IsChecked fires ValueChanged and
            // PropertyChanged exactly like a user change; values that did not change fire nothing.
            IsEnabled = m_IsEnabledCopy;
            IsChecked = m_IsCheckedCopy;
        }

        public void EndEdit()
        {
            m_IsEnabledCopy = m_IsEnabled;
            m_IsCheckedCopy = m_IsChecked;
        }
    }
}
