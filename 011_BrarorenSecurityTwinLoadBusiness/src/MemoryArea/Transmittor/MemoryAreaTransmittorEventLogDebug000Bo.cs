/*
 * Event-log debug memory area tagged with descriptor 0x00, device type TT and area type
 * EventLogDebug; each constructor only hands its input to the base class.
 */
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor
{
    [Descriptor(0x00)]
    [TypeDevice(TypeDevice.TT)]
    [TypeMemoryArea(TypeMemoryArea.EventLogDebug)]
    public class MemoryAreaTransmittorEventLogDebug000Bo : MemoryAreaTransmittorEventLogDebugBo
    {
        public MemoryAreaTransmittorEventLogDebug000Bo(byte[] content) : base(content)
        {
        }

        public MemoryAreaTransmittorEventLogDebug000Bo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
        }

        /// <summary>
        /// Extracts the memory area from the dictionary via MemoryAreaBo.GetParameterMemoryArea,
        /// then chains to the MemoryAreaBo constructor, so dictionary input takes the same base
        /// path as an existing memory area.
        /// </summary>
        public MemoryAreaTransmittorEventLogDebug000Bo(IDictionary<string, object> parameters) : this(MemoryAreaBo.GetParameterMemoryArea(parameters))
        {
        }
    }
}
