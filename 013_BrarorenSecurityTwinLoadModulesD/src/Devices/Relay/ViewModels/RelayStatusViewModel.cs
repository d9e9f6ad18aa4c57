/*
 * Reads a relay's four status flags (inhibited, power supply 1 anomaly, self-monitoring anomaly,
 * radio anomaly) from the alarm system for the status view. Initialize stores the relay and alarm
 * system, sets IsPrinting, then computes IsEnabled, and reads the flags only when the view is
 * enabled. The flag setters are private, so Initialize is the only place they change, and each
 * setter raises a change notification only when the value actually differs.
 */
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Relay;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Relay.ViewModels
{
    /// <summary>
    /// Class <c>RelayStatusViewModel</c> define the ViewModel used by the View <c>RelayStatusView</c>.
    /// </summary>
    /// <remarks>This ViewModel is constructed by the IoC (Unity container) when the module DeviceViewFinder is initialized.</remarks>
    public class RelayStatusViewModel : CommonDeviceViewModel
    {
        /// <summary>
        /// True only while CheckIfIsConnectedMode holds and the relay is set and loaded; recomputed
        /// by SetConnectionMode on each Initialize call.
        /// </summary>
        private bool m_IsEnabled;
        private IRelayDeviceBo m_Relay;
        private IAlarmSystemDeviceBo m_AlarmSystem;
        /// <summary>
        /// Status flags start false on a new instance and are written only by Initialize, and only
        /// when the view is enabled.
        /// </summary>
        private bool m_Inhibited;
        private bool m_PowerSupply1Anomaly;
        private bool m_SelfMonitoringAnomaly;
        private bool m_DefaultRadioAnomaly;

        /// <summary>
        /// Gets or sets if the view is enabled
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return this.m_IsEnabled;
            }

            set
            {
                // Comparing first avoids a PropertyChanged notification when the value is
                // unchanged.
                if (this.m_IsEnabled != value)
                {
                    this.m_IsEnabled = value;
                    this.RaisePropertyChanged(() => this.IsEnabled);
                }
            }
        }

        /// <summary>Indicate if the relay status inhibited.</summary>
        public bool Inhibited 
        {
            get
            {
                return this.m_Inhibited;
            }
            private set
            {
                if (this.m_Inhibited != value)
                {
                    this.m_Inhibited = value;
                    RaisePropertyChanged(() => this.Inhibited);
                }
            }
        }

        /// <summary>Indicate if the relay status PowerSupply1Anomaly.</summary>
        public bool PowerSupply1Anomaly
        {
            get
            {
                return this.m_PowerSupply1Anomaly;
            }
            private set
            {
                if (this.m_PowerSupply1Anomaly != value)
                {
                    this.m_PowerSupply1Anomaly = value;
                    RaisePropertyChanged(() => this.PowerSupply1Anomaly);
                }
            }
        }

        /// <summary>Indicate if the relay status SelfMonitoringAnomaly.</summary>
        public bool SelfMonitoringAnomaly
        {
            get
            {
                return this.m_SelfMonitoringAnomaly;
            }
            private set
            {
                if (this.m_SelfMonitoringAnomaly != value)
                {
                    this.m_SelfMonitoringAnomaly = value;
                    RaisePropertyChanged(() => this.SelfMonitoringAnomaly);
                }
            }
        }

        /// <summary>Indicate if the relay status DefaultRadioAnomaly.</summary>
        public bool DefaultRadioAnomaly
        {
            get
            {
                return this.m_DefaultRadioAnomaly;
            }
            private set
            {
                if (this.m_DefaultRadioAnomaly != value)
                {
                    this.m_DefaultRadioAnomaly = value;
                    RaisePropertyChanged(() => this.DefaultRadioAnomaly);
                }
            }
        }

        /// <summary>Initializes the ViewModel.</summary>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, IRelayDeviceBo relay, bool isPrinting)
        {
            m_Relay = relay;
            m_AlarmSystem = alarmSystem;
            this.IsPrinting = isPrinting;
            // This must run after m_Relay is assigned and before the check below, because that
            // check reads IsEnabled.
            SetConnectionMode();
            // When the session is disconnected or the relay is not loaded, the flags are not
            // refreshed and keep whatever they held before. For example, a second Initialize call
            // while disconnected still shows the flags from the first call.
            if (m_Relay != null && m_AlarmSystem != null && IsEnabled)
            {
                // Each getter takes the relay's DeviceIndex, which selects that relay's entry in
                // the alarm system.
                this.Inhibited = m_AlarmSystem.GetConnectedRelayInhibited(m_Relay.DeviceIndex);
                this.PowerSupply1Anomaly = m_AlarmSystem.GetConnectedRelayPowerSupply1Anomaly(m_Relay.DeviceIndex);
                this.SelfMonitoringAnomaly = m_AlarmSystem.GetConnectedRelaySelfMonitoringAnomaly(m_Relay.DeviceIndex);
                this.DefaultRadioAnomaly = m_AlarmSystem.GetConnectedRelayDefaultRadioAnomaly(m_Relay.DeviceIndex);
            }

        }

        private void SetConnectionMode()
        {
            // A null relay yields false without reading Loaded, because the && operator
            // short-circuits.
            this.IsEnabled = CheckIfIsConnectedMode() && (m_Relay != null && m_Relay.Loaded);
        }
  
    }
}
