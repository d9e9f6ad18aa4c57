using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract
{
    /// <summary>
    /// Builds the device object that matches a given descriptor and device type from memory areas
    /// read from or written to the alarm system.
    /// </summary>
    public interface IDeviceFactoryService : IDeviceService
    {
        /// <summary>
        /// Getversioneddevice.
        /// </summary>
        /// <param name="memoryAreas">The memory areas.</param>
        /// <param name="descriptor">The descriptor.</param>
        /// <param name="addressInova">The address inova.</param>
        /// <param name="type">The type.</param>
        /// <param name="deviceIndex">Index of the device.</param>
        /// <param name="alarmSystem">The alarm system.</param>
        /// <param name="loading">if set to <c>true</c> [loading].</param>
        /// <param name="dateLastLogin">The date last login.</param>
        /// <returns></returns>
        DeviceBo GetVersionedDevice(IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, int descriptor, string addressInova, TypeDevice type, int deviceIndex, IAlarmSystemDeviceBo alarmSystem, bool loading, System.DateTime dateLastLogin);
    }
}
