namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    using System.Collections.Generic;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

    /// <summary>
    /// Memory Area DEVICE_DEBUG_EVENTLOG version 000
    /// </summary>
    [Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.TypeDeviceAttribute(TypeDevice.AlarmSystem)]
    [Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.DescriptorAttribute(0)]
    [Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.TypeMemoryAreaAttribute(TypeMemoryArea.EventLogDebug)]
    public class MemoryAreaAlarmSystemEventLogDebug000Bo : Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.MemoryAreaAlarmSystemEventLogDebugBo
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="content">Memory area of the alarm system</param>
        public MemoryAreaAlarmSystemEventLogDebug000Bo(byte[] content)
            : base(content)
        {

        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="memoryArea">Memory area of the device</param>
        public MemoryAreaAlarmSystemEventLogDebug000Bo(Services.ServicesContract.BusinessObject.MemoryAreaBo memoryArea)
            : base(memoryArea)
        {

        }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="parameters">Dictionnary of the HMI fields</param>
        public MemoryAreaAlarmSystemEventLogDebug000Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {

        }
    }
}
