/*
 * Declares a command memory-area type, tagged with descriptor 5635 and the access-codes area kind,
 * that adds no members. Its content is read and written entirely through the access-codes base
 * class it extends.
 */
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Command
{
    [TypeDevice(TypeDevice.Command)]
    [Descriptor(5635)]
    [TypeMemoryArea(TypeMemoryArea.AccessCodes)]
    public class MemoryAreaCommandAccessCodes1603Bo : MemoryAreaCommandAccessCodes603Bo
    {
        public MemoryAreaCommandAccessCodes1603Bo(byte[] content) : base(content)
        {
        }

        public MemoryAreaCommandAccessCodes1603Bo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
        }

        /// <summary>
        /// Extracts the memory area from the parameter dictionary first, then chains to the
        /// MemoryAreaBo constructor.
        /// </summary>
        public MemoryAreaCommandAccessCodes1603Bo(IDictionary<string, object> parameters) : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
