/*
 * Shows a hand badge's status, that is whether it is enabled and whether it has a power-supply
 * anomaly. Initialize stores the mother device and badge and first works out IsEnabled. Only an
 * enabled view then copies the badge's HandBadgeTensionThreshold flag into PowerSupply1Anomaly.
 */
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.HandBadge.ViewModels
{
    public class HandBadgeStatusViewModel : CommonDeviceViewModel
    {
        private bool m_IsEnabled;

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

        private AlarmSystemServiceCode m_HandBadge;

        private IDeviceWithServiceCodes m_MotherDevice;
        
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

        public void Initialize(IDeviceWithServiceCodes motherDevice, AlarmSystemServiceCode handBadge, bool isPrinting)
        {
            this.m_MotherDevice = motherDevice;
            this.m_HandBadge = handBadge;
            this.IsPrinting = isPrinting;

            // This must come before the check below, because that check reads IsEnabled.
            this.SetConnectionMode();

            // When this condition fails, PowerSupply1Anomaly keeps whatever value it had before,
            // so a later Initialize call does not clear it.
            if ((this.m_HandBadge != null) && (this.m_MotherDevice != null) && (this.IsEnabled))
            {
                this.PowerSupply1Anomaly = handBadge.HandBadgeTensionThreshold;
            }

        }

        private void SetConnectionMode()
        {
            // Unlike the information view, this also requires the mother device to be an
            // IAlarmSystemDeviceBo. A device of any other type leaves the status disabled.
            this.IsEnabled = this.CheckIfIsConnectedMode() && this.m_MotherDevice != null && this.m_MotherDevice.Loaded && this.m_MotherDevice is IAlarmSystemDeviceBo;
        }
    }
}
