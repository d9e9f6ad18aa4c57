using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Memory management class for access codes and service codes in the Alarm System area.
    /// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(0x2105)]
    [TypeMemoryArea(TypeMemoryArea.AccessCodes)]
    public class MemoryAreaAlarmSystemAccessCodes2105Bo : MemoryAreaAlarmSystemAccessCodes1105Bo
    {
        /// <summary>
        /// Instantiates the memory area management for raw content.
        /// </summary>
        /// <param name="content">The raw content of the memory area.</param>
        public MemoryAreaAlarmSystemAccessCodes2105Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        /// Instantiates the memory area management for a certain memory area.
        /// </summary>
        /// <param name="memoryArea">The memory area.</param>
        public MemoryAreaAlarmSystemAccessCodes2105Bo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
        }

        /// <summary>
        /// This constructor is called by the memory management mechanism.
        /// </summary>
        /// <param name="parameters">The instantiation parameters out of the parameter pool. Is used to get the memory area.</param>
        public MemoryAreaAlarmSystemAccessCodes2105Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
