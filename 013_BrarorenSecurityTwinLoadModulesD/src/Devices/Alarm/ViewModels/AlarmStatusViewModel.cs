/*
 * Holds read-only status flags for one alarm device as its alarm system reports them, and raises a
 * property-change notification only when a flag's value actually changes. Initialize stores the
 * alarm system, the alarm and the printing flag, recomputes IsEnabled, and only then reads the
 * four flags. That order matters because the guard around the reads depends on the fresh IsEnabled
 * value. The flags are read only when both objects are present and the view is enabled; otherwise
 * they keep the values they already had.
 */
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Alarm;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.ViewModels
{
    public class AlarmStatusViewModel : CommonDeviceViewModel
    {
        /// <summary>
        /// Leaves every flag false and both device references null until Initialize is called.
        /// </summary>
        public AlarmStatusViewModel()
        {
            
        }

        #region public properties

        private bool m_IsEnabled;

        /// <summary>
        /// SetConnectionMode sets this on every Initialize call, to true only when connected mode
        /// is detected and the alarm is loaded.
        /// </summary>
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

        /// <summary>
        /// May be null after Initialize, in which case IsEnabled becomes false and no status flag
        /// is read.
        /// </summary>
        private IAlarmDeviceBo m_Alarm;

        private IAlarmSystemDeviceBo m_AlarmSystem;

        private bool m_Inhibited;

        /// <summary>
        /// The private setters on this and the other three flags mean that, within this class, only
        /// Initialize assigns them.
        /// </summary>
        public bool Inhibited
        {
            get
            {
                return m_Inhibited;
            }
            private set
            {
                if (m_Inhibited != value)
                {
                    m_Inhibited = value;
                    RaisePropertyChanged(() => Inhibited);
                }
            }
        }

        private bool m_PowerSupply1Anomaly;

        public bool PowerSupply1Anomaly
        {
            get
            {
                return m_PowerSupply1Anomaly;
            }
            private set
            {
                if (m_PowerSupply1Anomaly != value)
                {
                    m_PowerSupply1Anomaly = value;
                    RaisePropertyChanged(() => PowerSupply1Anomaly);
                }
            }
        }

        private bool m_SelfMonitoringAnomaly;

        public bool SelfMonitoringAnomaly
        {
            get
            {
                return m_SelfMonitoringAnomaly;
            }
            private set
            {
                if (m_SelfMonitoringAnomaly != value)
                {
                    m_SelfMonitoringAnomaly = value;
                    RaisePropertyChanged(() => SelfMonitoringAnomaly);
                }
            }
        }

        private bool m_DefaultRadioAnomaly;

        public bool DefaultRadioAnomaly
        {
            get
            {
                return m_DefaultRadioAnomaly;
            }
            private set
            {
                if (m_DefaultRadioAnomaly != value)
                {
                    m_DefaultRadioAnomaly = value;
                    RaisePropertyChanged(() => DefaultRadioAnomaly);
                }
            }
        }

        #endregion

        public void Initialize(
            IAlarmSystemDeviceBo alarmSystem,
            IAlarmDeviceBo alarm,
            bool isPrinting)
        {
            m_Alarm = alarm;
            m_AlarmSystem = alarmSystem;
            IsPrinting = isPrinting;

            // Must run before the guard below, which reads IsEnabled.
            SetConnectionMode();

            // When this guard fails the four flags are not reset, so they keep the values from an
            // earlier Initialize call, or false on the first call.
            if (m_Alarm != null && m_AlarmSystem != null && IsEnabled)
            {
                // Every query goes to the alarm system object and is keyed by the alarm's
                // DeviceIndex.
                Inhibited = m_AlarmSystem.GetConnectedAlarmInhibited(m_Alarm.DeviceIndex);
                PowerSupply1Anomaly = m_AlarmSystem.GetConnectedAlarmPowerSupply1Anomaly(
                    m_Alarm.DeviceIndex);
                SelfMonitoringAnomaly = m_AlarmSystem.GetConnectedAlarmSelfMonitoringAnomaly(
                    m_Alarm.DeviceIndex);
                DefaultRadioAnomaly = m_AlarmSystem.GetConnectedAlarmDefaultRadioAnomaly(
                    m_Alarm.DeviceIndex);
            }
        }

        #region private functions

        private void SetConnectionMode()
        {
            // The && short-circuits, so Loaded is read only after m_Alarm is known to be non-null.
            IsEnabled = CheckIfIsConnectedMode()
                        && m_Alarm != null && m_Alarm.Loaded;
        }

        #endregion
    }
}
