using System;
using System.Linq;
using System.Text;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Localization;
using System.Windows;
using Microsoft.Practices.Prism.Regions;
using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    public class AlarmSystemStatusViewModel : CommonAlarmSystemViewModel
    {
        #region Members

        private Boolean m_IsEnabled;
        private bool m_PowerSupply1Anomaly;
        private bool m_PowerSupply2Anomaly;
        private bool m_BatteryPresence;
        private bool m_DefaultMediaAnomaly;
        private bool m_SelfProtectionAnomaly;
        /// <summary>
        /// Unlike the other fields, this one is public, so code outside the class can change it
        /// without a change notification.
        /// </summary>
        public bool m_SelfProtectionWiredAnomaly;
        private bool m_IsPlugDeviceConnected;
        private bool m_IsInputCardConnected;
        private String m_DefaultMediaDescription;
        private bool m_IsTtHsAnomaly;
        #endregion

        #region Properties

        /// <summary>
        /// Get the apply margin.
        /// </summary>
        public bool ApplyMargin
        {
            // ApplyMargin mirrors IsEnabled, so the IsEnabled setter also raises a change
            // notification for it.
            get { return IsEnabled; }
        }

        /// <summary>
        /// Indicates if the alarm systeme property is enabled.
        /// </summary>
        /// 
        public Boolean IsEnabled
        {
            get { return m_IsEnabled; }
            set
            {
                // Notifications are raised only on an actual change, so calling Initialize again
                // with the same values causes no binding updates.
                if (m_IsEnabled != value)
                {
                    m_IsEnabled = value;

                    RaisePropertyChanged(() => IsEnabled);
                    // Without this notification, bindings on ApplyMargin would not update when
                    // IsEnabled changes.
                    RaisePropertyChanged(() => ApplyMargin);
                }
            }
        }

        /// <summary>
        /// Indicates if the alarm systeme power supply 1 status.
        /// </summary>
        public bool PowerSupply1Anomaly
        {
            get { return m_PowerSupply1Anomaly; }
            set
            {
                if (m_PowerSupply1Anomaly != value)
                {
                    m_PowerSupply1Anomaly = value;
                    RaisePropertyChanged(() => PowerSupply1Anomaly);
                }
            }
        }

        /// <summary>
        /// Indicates if the alarm systeme power supply 2 status.
        /// </summary>
        public bool PowerSupply2Anomaly
        {
            get { return m_PowerSupply2Anomaly; }
            set
            {
                if (m_PowerSupply2Anomaly != value)
                {
                    m_PowerSupply2Anomaly = value;
                    RaisePropertyChanged(() => PowerSupply2Anomaly);
                }
            }
        }

        /// <summary>
        /// Indicates if the alarm systeme battery present.
        /// </summary>
        public bool BatteryPresence
        {
            get { return m_BatteryPresence; }
            set
            {
                if (m_BatteryPresence != value)
                {
                    m_BatteryPresence = value;
                    RaisePropertyChanged(() => BatteryPresence);
                }
            }
        }

        /// <summary>
        /// Indicates if the alarm systeme default media has anomaly.
        /// </summary>
        public bool DefaultMediaAnomaly
        {
            get { return m_DefaultMediaAnomaly; }
            set
            {
                if (m_DefaultMediaAnomaly != value)
                {
                    m_DefaultMediaAnomaly = value;
                    RaisePropertyChanged(() => DefaultMediaAnomaly);
                }
            }
        }

        /// <summary>
        /// Indicates if the alarm systeme anti inclusion has anomaly.
        /// </summary>
        public bool SelfProtectionAnomaly
        {
            get { return m_SelfProtectionAnomaly; }
            set
            {
                if (m_SelfProtectionAnomaly != value)
                {
                    m_SelfProtectionAnomaly = value;
                    RaisePropertyChanged(() => SelfProtectionAnomaly);
                }
            }
        }

        /// <summary>
        /// Indicates if the alarm systeme wired anti inclusion has anomaly.
        /// </summary>
        public bool SelfProtectionWiredAnomaly
        {
            get { return m_SelfProtectionWiredAnomaly; }
            set
            {
                if (m_SelfProtectionWiredAnomaly != value)
                {
                    m_SelfProtectionWiredAnomaly = value;
                    RaisePropertyChanged(() => SelfProtectionWiredAnomaly);
                }
            }
        }

        /// <summary>
        /// Indicates if a plug device is connected
        /// </summary>
        public bool IsPlugDeviceConnected
        {
            get { return m_IsPlugDeviceConnected; }
            set
            {
                if (m_IsPlugDeviceConnected != value)
                {
                    m_IsPlugDeviceConnected = value;
                    RaisePropertyChanged(() => IsPlugDeviceConnected);
                }
            }
        }

        /// <summary>
        /// Indicates if the module Input card is connected
        /// </summary>
        public bool IsInputCardConnected
        {
            get { return m_IsInputCardConnected; }
            set
            {
                if (m_IsInputCardConnected != value)
                {
                    m_IsInputCardConnected = value;
                    RaisePropertyChanged(() => IsInputCardConnected);
                }
            }
        }

        /// <summary>
        /// Indicates if the tt hs is in anomaly
        /// </summary>
        public bool IsTtHsAnomaly
        {
            get { return m_IsTtHsAnomaly; }
            set
            {
                if (value != m_IsTtHsAnomaly)
                {
                    m_IsTtHsAnomaly = value;
                    RaisePropertyChanged(() => IsTtHsAnomaly);
                }
            }
        }

        /// <summary>
        /// Gets the description of the missing default media
        /// </summary>
        public String DefaultMediaDescription
        {
            get { return m_DefaultMediaDescription; }
            set
            {
                if (value != m_DefaultMediaDescription)
                {
                    m_DefaultMediaDescription = value;
                    RaisePropertyChanged(() => DefaultMediaDescription);
                }
            }

        }

        #endregion

        #region Methods
        /// <summary>
        /// Initialize the alarm system view model properties.
        /// </summary>
        /// <param name="alarmSystem">The alarm system.</param>
        /// <param name="isPrinting">Boolean for printing.</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, Boolean isPrinting)
        {
            //Affect members
            m_AlarmSystem = alarmSystem;
            // Assigned before SetConnectionMode runs below, since an override of that method may
            // depend on the printing state.
            IsPrinting = isPrinting;

            //Alarm system has been set.
            if (m_AlarmSystem != null)
            {
                //Affect control status
                PowerSupply1Anomaly = m_AlarmSystem.PowerSupply1Anomaly;
                PowerSupply2Anomaly = m_AlarmSystem.PowerSupply2Anomaly;
                BatteryPresence = m_AlarmSystem.BatteryPresence;
                DefaultMediaAnomaly = m_AlarmSystem.DefaultMediaAnomaly;
                // IsPlugDeviceConnected must be set before the block below tests it, because the
                // plug-specific properties are only refreshed when at least one plug device
                // exists.
                IsPlugDeviceConnected = m_AlarmSystem.PlugDevices.Count > 0;
                SelfProtectionAnomaly = m_AlarmSystem.SelfProtectionAnomaly;
                SelfProtectionWiredAnomaly = m_AlarmSystem.SelfProtectionWiredAnomaly;
                IsInputCardConnected = m_AlarmSystem.IsInputCardConnected;

                //Use the first plug device
                if (IsPlugDeviceConnected)
                {
                    // Only the first plug device is read; any further plug devices in PlugDevices
                    // never affect IsTtHsAnomaly or DefaultMediaDescription.
                    var plugDevice = m_AlarmSystem.PlugDevices.First();
                    IsTtHsAnomaly = m_AlarmSystem.GetConnectedPlugOutOfServiceAnomaly(plugDevice.DeviceIndex);
                    // DefaultMediaAnomaly is assigned above this call, and
                    // SetDefaultMediaDescription reads the property, so moving this call earlier
                    // would build the description from the previous panel's value.
                    SetDefaultMediaDescription(m_AlarmSystem.GetConnectedPlugGSMAnomaly(plugDevice.DeviceIndex), m_AlarmSystem.GetConnectedPlugRTCAnomaly(plugDevice.DeviceIndex), m_AlarmSystem.GetConnectedPlugIPAnomaly(plugDevice.DeviceIndex));
                }
            }

            //Set the connection mode.
            SetConnectionMode();
        }

        /// <summary>
        /// Fires when the connection mode has been changed.
        /// </summary>
        protected virtual void SetConnectionMode()
        {
            //Set the view model status depending of the connection mode.
            IsEnabled = (CheckIfIsConnectedMode() && m_AlarmSystem != null && ((IDeviceBo)m_AlarmSystem).Loaded);
        }

        /// <summary>
        /// Set the medias in enfailure of the default media
        /// </summary>
        /// <param name="isGsmAnomaly">The GSM media anomaly</param>
        /// <param name="isRtcAnomaly">The RTC media anomaly</param>
        /// <param name="isIpAnomaly">The IP media anomaly</param>
        private void SetDefaultMediaDescription(bool isGsmAnomaly, bool isRtcAnomaly, bool isIpAnomaly)
        {
            // With no default media anomaly, or no alarm system, the description is cleared to an
            // empty string rather than left holding text from an earlier panel.
            if (DefaultMediaAnomaly && m_AlarmSystem != null)
            {

                Boolean hasPrevValue = false;
                StringBuilder mediasAnomaly = new StringBuilder();
                mediasAnomaly.Append(LocalizationStrings.DefaultMediaDescription);
                mediasAnomaly.Append(" : ");

                // A link is listed only when it is both reported in anomaly and plugged in, so an
                // anomaly flag on an absent link adds nothing to the text.
                if (isIpAnomaly && m_AlarmSystem.IsPlugIPConnected)
                {
                    mediasAnomaly.Append(LocalizationStrings.DefaultMediaIP);
                    hasPrevValue = true;
                }

                if (isRtcAnomaly && m_AlarmSystem.IsPlugRTCConnected)
                {
                    // The separator is written only when an earlier link was listed, giving for
                    // example "IP, GSM" when RTC is not listed, with no leading or trailing comma.
                    if (hasPrevValue)
                    {
                        mediasAnomaly.Append(", ");
                    }
                    mediasAnomaly.Append(LocalizationStrings.DefaultMediaRTC);
                    hasPrevValue = true;
                }

                if (isGsmAnomaly && m_AlarmSystem.IsPlugGSMConnected)
                {
                    if (hasPrevValue)
                    {
                        mediasAnomaly.Append(", ");
                    }

                    // hasPrevValue is not set here because GSM is the last link appended.
                    mediasAnomaly.Append(LocalizationStrings.DefaultMediaGSM);
                }

                // If the anomaly is set but no connected link matches, the text still ends with
                // the label and " : " and names no link.
                DefaultMediaDescription = mediasAnomaly.ToString();
            }
            else
            {
                DefaultMediaDescription = String.Empty;
            }
        }
        #endregion
    }
}
