/*
 * A base for alarm system view models that holds the device business object for subclasses, which
 * assign it, and turns a group index into a single-bit zone container.
 */
using System;
using System.Globalization;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    public class CommonAlarmSystemViewModel : CommonDeviceViewModel
    {
        protected IAlarmSystemDeviceBo m_AlarmSystem;
        
        public CommonAlarmSystemViewModel()
        {
        }

        protected BinaryZoneContainer ConvertIndexGroupToBinaryContainer(int index)
        {
            byte zone = 0;

            if (index >= 0)
            {
                // Sets only bit number index, for example index 3 gives 2^3 = 8. A negative index
                // leaves zone at 0, and an index of 8 or more gives a value above 255, so
                // byte.Parse throws OverflowException.
                zone = byte.Parse(Math.Pow(2, index).ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }

            return new BinaryZoneContainer(zone);
        }
    }
}
