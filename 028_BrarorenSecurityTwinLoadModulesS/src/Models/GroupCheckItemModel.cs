/*
 * Holds one group's name and checked state as a bindable item. Each real change raises a
 * property-changed notification, and a change of the checked state then also calls the
 * ValueChanged delegate so that an owner can react to the toggle.
 */
using System;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.Models
{
    public class GroupCheckItemModel : BrarorenViewModelBase
    {
        #region Attributs

        private bool m_IsChecked;
        private string m_GroupName;

        #endregion

        #region Properties

        /// <summary>
        /// Check the group selection
        /// </summary>
        public bool IsChecked
        {
            get { return m_IsChecked; }
            set
            {
                // Only a real change goes on, so setting the same value again neither notifies nor
                // calls ValueChanged.
                if (!value.Equals(m_IsChecked))
                {
                    m_IsChecked = value;
                    RaisePropertyChanged(() => IsChecked);

                    if (ValueChanged != null)
                    {
                        // After the assignment m_IsChecked equals value, so !m_IsChecked is the
                        // previous state: going from false to true calls ValueChanged(this, false,
                        // true).
                        ValueChanged(this, !m_IsChecked, value);
                    }
                }
            }
        }

        /// <summary>
        /// Name of the group
        /// </summary>
        public string GroupName
        {
            get { return m_GroupName; }
            set
            {
                if (value != m_GroupName)
                {
                    m_GroupName = value;
                    RaisePropertyChanged(() => GroupName);
                }
            }
        }
        public ValueChangedDelegate ValueChanged { get; set; }

        #endregion


        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="groupName"></param>
        public GroupCheckItemModel(string groupName)
        {
            GroupName = groupName;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="isChecked"></param>
        public GroupCheckItemModel(string groupName, bool isChecked)
            : this(groupName)
        {
            // ValueChanged is still null at this point, so this initial value reaches no handler;
            // passing false leaves the field as it was and raises nothing.
            IsChecked = isChecked;
        }
        #endregion
    }
}
