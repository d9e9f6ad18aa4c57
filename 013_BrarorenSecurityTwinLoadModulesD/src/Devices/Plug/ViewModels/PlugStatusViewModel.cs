/*
 * Status view for a plug on an alarm system: Initialize keeps the plug and hands the rest to the
 * inherited setup, and SetConnectionMode enables the view only for a loaded plug in connected
 * mode.
 */
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    public class PlugStatusViewModel : AlarmSystemStatusViewModel
    {
        private IPlugDeviceBo m_PlugDevice;
        public void Initialize(IAlarmSystemDeviceBo alarmSystem, IPlugDeviceBo plugDevice, bool isPrinting)
        {
            m_PlugDevice = plugDevice; 
            Initialize(alarmSystem, isPrinting);
        }

        protected override void SetConnectionMode()
        {
            // Short-circuiting keeps Loaded from being read while the plug is null, for example
            // before Initialize has run.
            IsEnabled = CheckIfIsConnectedMode() && m_PlugDevice != null && m_PlugDevice.Loaded;
        }
    }
}
