/*
 * Wraps one saved device configuration as a checkable row. The constructor stores the device
 * together with its name, client and last login date, and none of these can be changed from
 * outside afterwards. Only IsChecked is publicly settable. Each real change to it raises a
 * property notification and then invokes the ValueChanged delegate, if one is attached.
 */
using System;
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Models
{
    /// <summary>
    /// Manage the choice selection of a previously saved device configuration
    /// </summary>
    public class ConfigurationRestorationChoiceModel : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>
        /// Backing field for Device; the setter raises a change notification only when the assigned
        /// value differs from this one.
        /// </summary>
        private DeviceBo m_Device;
        private bool m_IsChecked;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="device">The device containing the save data</param>
        /// <param name="name">The name of the device</param>
        /// <param name="client">The customer</param>
        /// <param name="dateLastLogin">The last login date</param>
        public ConfigurationRestorationChoiceModel(DeviceBo device, string name, string client, DateTime dateLastLogin)
        {
            #region DeviceBo

            Device = device;
            Name = name;
            Client = client;
            DateLastLogin = dateLastLogin;

            #endregion
        }

        #endregion

        #region Properties

        public DeviceBo Device
        {
            get
            {
                return m_Device;
            }
            private set
            {
                if (value != m_Device)
                {
                    m_Device = value;
                    RaisePropertyChanged(() => Device);
                }
            }
        }

        public string Name
        {
            get;
            private set;
        }

        public string Client
        {
            get;
            private set;
        }

        public DateTime DateLastLogin
        {
            get;
            private set;
        }

        public bool IsChecked
        {
            get
            {
                return m_IsChecked;
            }
            set
            {
                // Assigning the current value returns early, so setting the same state twice
                // raises neither the notification nor ValueChanged.
                if (!value.Equals(m_IsChecked))
                {
                    m_IsChecked = value;
                    RaisePropertyChanged(() => IsChecked);

                    // The delegate gets the sender, the old value and the new value. Since a bool
                    // that changed must have flipped, the old value is rebuilt by negating the
                    // stored field: checking the row reports false, then true.
                    if (ValueChanged != null)
                    {
                        ValueChanged(this,
                                     !m_IsChecked,
                                     value);
                    }
                }
            }
        }

        /// <summary>
        /// Optional callback set by the owner; while it is null, changes are announced only through
        /// property notifications.
        /// </summary>
        public ValueChangedDelegate ValueChanged
        {
            get;
            set;
        }

        #endregion
    }
}
