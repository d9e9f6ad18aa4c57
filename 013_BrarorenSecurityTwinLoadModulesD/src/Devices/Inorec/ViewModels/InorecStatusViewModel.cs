/*
 * Holds the read-only status of one receiver: an inhibition flag and three anomaly flags, all read
 * from the alarm system business object using the receiver's device index. Initialize stores the
 * alarm system, the receiver and the printing flag, then works out IsEnabled before deciding
 * whether to query any flags. The flags are queried only when the view is enabled and both objects
 * are present. Otherwise they keep their current values, which are false on a freshly created
 * instance. Every setter raises a change notification only when the value really changes.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Inorec.ViewModels
{
	using System.Linq.Expressions;
	using System.Windows;

	using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
	using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
	using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Inorec;
	using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
	using Braroren.Security.TwinLoad.Core.ViewModels.Common;
	using Braroren.Security.TwinLoad.Infrastructure.Enums;
	using Braroren.Security.TwinLoad.Localization;
	using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

	public class InorecStatusViewModel : CommonDeviceViewModel
    {
        #region Fields

        /// <summary>
        /// True only in connected mode with a non-null, loaded receiver; it gates whether
        /// Initialize queries the alarm system at all.
        /// </summary>
        private bool m_IsEnabled;
        private IInorecDeviceBo m_Inorec;
        private IAlarmSystemDeviceBo m_AlarmSystem;
        private bool m_Inhibited;
        private bool m_PowerSupply1Anomaly;
        private bool m_SelfMonitoringAnomaly;
        private bool m_DefaultRadioAnomaly;

        #endregion

        #region Properties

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

        public bool Inhibited
        {
            get
            {
                return m_Inhibited;
            }

            // The setter is private, so the flags change only through Initialize and never from
            // the bound view.
            private set
            {
                if (m_Inhibited != value)
                {
                    m_Inhibited = value;
                    RaisePropertyChanged(() => Inhibited);
                }
            }
        }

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

        #region Constructors

        public InorecStatusViewModel()
            : base()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Call this once the instance is created; nothing is fetched before it runs. Example: when
        /// the program is not in connected mode, IsEnabled becomes false and all four flags stay
        /// false on a new instance.
        /// </summary>
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, IInorecDeviceBo inorec, bool isPrinting)
        {
            m_Inorec = inorec;
            m_AlarmSystem = alarmSystem;
            IsPrinting = isPrinting;

            // This must run before the check below, because that check reads the IsEnabled value
            // it sets.
            SetConnectionMode();

            if (m_Inorec != null && m_AlarmSystem != null && IsEnabled)
            {
                // Each getter takes the receiver's DeviceIndex, so these flags are the alarm
                // system's values for that index rather than values held by the receiver object.
                Inhibited = m_AlarmSystem.GetConnectedInorecInhibited(m_Inorec.DeviceIndex);
                PowerSupply1Anomaly = m_AlarmSystem.GetConnectedInorecPowerSupply1Anomaly(m_Inorec.DeviceIndex);
                SelfMonitoringAnomaly = m_AlarmSystem.GetConnectedInorecSelfMonitoringAnomaly(m_Inorec.DeviceIndex);
                DefaultRadioAnomaly = m_AlarmSystem.GetConnectedInorecDefaultRadioAnomaly(m_Inorec.DeviceIndex);
            }
        }

        private void SetConnectionMode()
        {
            // The && chain short-circuits left to right, so a null m_Inorec is never dereferenced
            // for Loaded.
            IsEnabled = this.CheckIfIsConnectedMode() && m_Inorec != null && m_Inorec.Loaded;
        }

        #endregion
    }
}
