using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Business object class of user parameters from the alarme system - base 4103
    /// </summary>
    [Services.ServicesContract.BusinessObject.TypeDeviceAttribute(TypeDevice.AlarmSystem)]
    [Services.ServicesContract.BusinessObject.DescriptorAttribute(16643)]
    [Services.ServicesContract.BusinessObject.TypeMemoryAreaAttribute(TypeMemoryArea.UserParameters)]
    public class MemoryAreaAlarmSystemUserParameters4103Bo : MemoryAreaAlarmSystemUserParameters3103Bo
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="content">Memory area of the alarm system</param>
        public MemoryAreaAlarmSystemUserParameters4103Bo(byte[] content)
            : base(content)
        {

        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="memoryArea">Memory area of the device</param>
        public MemoryAreaAlarmSystemUserParameters4103Bo(Services.ServicesContract.BusinessObject.MemoryAreaBo memoryArea)
            : base(memoryArea)
        {

        }


        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="parameters">Dictionnary of the HMI fields</param>
        public MemoryAreaAlarmSystemUserParameters4103Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {

        }
    }
}
