/*
 * Reads one transmittor's status from the alarm system and the transmittor objects once, in
 * Initialize, and exposes each flag as a property that raises a change notification only when its
 * value differs. Initialize stores both objects and the printing flag, then derives IsEnabled from
 * the base connected-mode check and the transmittor's Loaded state. Only when enabled and both
 * objects are non-null does it query every anomaly by the transmittor's DeviceIndex. The last step
 * turns the GSM, RTC and IP sub-flags into a localized media description, which relies on
 * DefaultMediaAnomaly having been set just before.
 */
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using System.Text;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.ViewModels
{
    /// <summary>
    /// Transmittor status view model.
    /// </summary>
    public class TransmittorStatusViewModel : CommonDeviceViewModel
    {
        private bool m_IsEnabled;
        /// <summary>
        /// Kept from Initialize so that SetConnectionMode and SetDefaultMediaDescription can read
        /// them without parameters.
        /// </summary>
        private ITransmittorDeviceBo m_Transmittor;
        private IAlarmSystemDeviceBo m_AlarmSystem;
        private bool m_Inhibited;
        private bool m_PowerSupply1Anomaly;
        private bool m_PowerSupply2Anomaly;
        private bool m_BatteryPresence;
        private bool m_SelfMonitoringAnomaly;
        private bool m_DefaultRadioAnomaly;
        private bool m_DefaultMediaAnomaly;
        /// <summary>
        /// Stays null until SetDefaultMediaDescription runs, which happens only inside the enabled
        /// branch of Initialize.
        /// </summary>
        private string m_DefaultMediaDescription;
        private bool m_IsTtHsAnomaly;

        /// <summary>
        /// Indicate if the transmittor is enabled or not.
        /// </summary>
        public bool IsEnabled
        {
            get { return m_IsEnabled; }
            set
            {
                // The equality guard skips RaisePropertyChanged when the value is unchanged, so
                // calling Initialize again with the same data sends no notifications for this
                // property.
                if (m_IsEnabled != value)
                {
                    m_IsEnabled = value;
                    RaisePropertyChanged(() => IsEnabled);
                }
            }
        }

        /// <summary>
        /// Indicate if the transmittor is inhibited.
        /// </summary>
        public bool Inhibited
        {
            get { return m_Inhibited; }
            // The private setter means only Initialize, through the alarm system query, changes
            // this value.
            private set
            {
                if (m_Inhibited != value)
                {
                    m_Inhibited = value;
                    RaisePropertyChanged(() => Inhibited);
                }
            }
        }

        /// <summary>
        /// Indicate if the power supply 1 is in anomaly.
        /// </summary>
        public bool PowerSupply1Anomaly
        {
            get { return m_PowerSupply1Anomaly; }
            // Private setter: the value comes only from the alarm system query in Initialize, by
            // device index.
            private set
            {
                if (m_PowerSupply1Anomaly != value)
                {
                    m_PowerSupply1Anomaly = value;
                    RaisePropertyChanged(() => PowerSupply1Anomaly);
                }
            }
        }

        /// <summary>
        /// Indicate if the power supply 2 is in anomaly.
        /// </summary>
        public bool PowerSupply2Anomaly
        {
            get { return m_PowerSupply2Anomaly; }
            // Unlike the power supply 1 setter, this one is public, so code outside the class can
            // also change it and trigger a notification.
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
        /// Indicate if the battery is present.
        /// </summary>
        public bool BatteryPresence
        {
            get { return m_BatteryPresence; }
            // Filled from the transmittor object itself, not from the alarm system, in Initialize.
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
        /// Indicate if there is a self monitoring anomaly.
        /// </summary>
        public bool SelfMonitoringAnomaly
        {
            get { return m_SelfMonitoringAnomaly; }
            private set
            {
                if (m_SelfMonitoringAnomaly != value)
                {
                    m_SelfMonitoringAnomaly = value;
                    RaisePropertyChanged(() => SelfMonitoringAnomaly);
                }
            }
        }

        /// <summary>
        /// Indicate if there is a default radio anomaly.
        /// </summary>
        public bool DefaultRadioAnomaly
        {
            get { return m_DefaultRadioAnomaly; }
            private set
            {
                if (m_DefaultRadioAnomaly != value)
                {
                    m_DefaultRadioAnomaly = value;
                    RaisePropertyChanged(() => DefaultRadioAnomaly);
                }
            }
        }

        /// <summary>
        /// Indicate if there is a default media anomaly.
        /// </summary>
        public bool DefaultMediaAnomaly
        {
            get { return m_DefaultMediaAnomaly; }
            // Public setter. A change here does not rebuild DefaultMediaDescription; only
            // Initialize does that.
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
        /// Indicate if the transmitter is out of service.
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
        /// The default media description.
        /// </summary>
        public string DefaultMediaDescription
        {
            get { return m_DefaultMediaDescription; }
            set
            {
                // String != compares contents, so assigning an equal string held in a different
                // instance raises no notification.
                if (value != m_DefaultMediaDescription)
                {
                    m_DefaultMediaDescription = value;
                    RaisePropertyChanged(() => DefaultMediaDescription);
                }
            }
        }

        /// <summary>
        /// Initialize the transmittor status.
        /// </summary>
        /// <param name="alarmSystem">The alarm system.</param>
        /// <param name="transmittor">The transmittor.</param>
        /// <param name="isPrinting">Printing context flag.</param>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, ITransmittorDeviceBo transmittor, bool isPrinting)
        {
            m_Transmittor = transmittor;
            m_AlarmSystem = alarmSystem;
            IsPrinting = isPrinting;

            // Set the connection mode
            SetConnectionMode();

            // If any condition fails, the status properties keep their previous values: false on a
            // first call and a null description. The printing flag is still stored.
            if (m_Transmittor != null && m_AlarmSystem != null && IsEnabled)
            {
                // Get the inhibited status.
                Inhibited = m_AlarmSystem.GetConnectedTransmittorInhibited(m_Transmittor.DeviceIndex);

                // Get the power1 anomaly.
                PowerSupply1Anomaly = m_AlarmSystem.GetConnectedTransmittorPowerSupply1Anomaly(m_Transmittor.DeviceIndex);

                // Get the power2 anomaly.
                PowerSupply2Anomaly = m_AlarmSystem.GetConnectedTransmittorPowerSupply2Anomaly(m_Transmittor.DeviceIndex);

                // Get the battery presence status.
                BatteryPresence = m_Transmittor.BatteryPresence;

                // Get the self monitoring anomaly.
                SelfMonitoringAnomaly = m_AlarmSystem.GetConnectedTransmittorSelfMonitoringAnomaly(m_Transmittor.DeviceIndex);

                // Get the default radio anomaly.
                DefaultRadioAnomaly = m_AlarmSystem.GetConnectedTransmittorDefaultRadioAnomaly(m_Transmittor.DeviceIndex);

                // Get the default media anomaly.
                DefaultMediaAnomaly = m_AlarmSystem.GetConnectedTransmittorDefaultMediaAnomaly(m_Transmittor.DeviceIndex);

                // Transmitter is out of service
                IsTtHsAnomaly = m_AlarmSystem.GetConnectedTransmittorOutOfServiceAnomaly(m_Transmittor.DeviceIndex);

                // Set the description
                SetDefaultMediaDescription(m_AlarmSystem.GetConnectedTransmittorGSMAnomaly(m_Transmittor.DeviceIndex),
                    m_AlarmSystem.GetConnectedTransmittorRTCAnomaly(m_Transmittor.DeviceIndex),
                    m_AlarmSystem.GetConnectedTransmittorIPAnomaly(m_Transmittor.DeviceIndex));
            }
        }

        /// <summary>
        /// Set the connection mode
        /// </summary>
        private void SetConnectionMode()
        {
            // The && chain short-circuits, so Loaded is never read when m_Transmittor is null.
            // Example: connected mode true, transmittor present, Loaded false gives IsEnabled
            // false.
            IsEnabled = CheckIfIsConnectedMode() && m_Transmittor != null && m_Transmittor.Loaded;
        }

        /// <summary>
        /// Builds "&lt;description prefix&gt; : " followed by the localized names of the faulty
        /// media, joined with ", ". Example: IP false, RTC true, GSM true gives prefix, " : ", the
        /// RTC text, ", ", then the GSM text. If the media anomaly is set but no sub-flag is true,
        /// the text ends with " : ".
        /// </summary>
        private void SetDefaultMediaDescription(bool isGsmAnomaly, bool isRtcAnomaly, bool isIpAnomaly)
        {
            if (DefaultMediaAnomaly && m_Transmittor != null)
            {
                // Records whether a name has already been appended, so the ", " separator goes
                // only between names and never before the first.
                bool hasFoundFault = false;
                StringBuilder description = new StringBuilder();
                description.Append(LocalizationStrings.DefaultMediaDescription);
                description.Append(" : ");

                // IP is checked first, so when present it always leads the list.
                if (isIpAnomaly)
                {
                    description.Append(LocalizationStrings.DefaultMediaIP);
                    hasFoundFault = true;
                }

                if (isRtcAnomaly)
                {
                    if (hasFoundFault)
                    {
                        description.Append(", ");
                    }

                    description.Append(LocalizationStrings.DefaultMediaRTC);
                    hasFoundFault = true;
                }

                // GSM is last, so hasFoundFault does not need updating after it is appended.
                if (isGsmAnomaly)
                {
                    if (hasFoundFault)
                    {
                        description.Append(", ");
                    }

                    description.Append(LocalizationStrings.DefaultMediaGSM);
                }

                DefaultMediaDescription = description.ToString();
            }
            else
            {
                // Clears the description whenever there is no media anomaly or no transmittor,
                // replacing any earlier text with an empty string.
                DefaultMediaDescription = string.Empty;
            }
        }
    }
}
