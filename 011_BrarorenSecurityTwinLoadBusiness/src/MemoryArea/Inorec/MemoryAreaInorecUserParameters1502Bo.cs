using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;


namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Inorec
{
    /// <summary>
    ///   This class represents the inorec customer parameters memory area of index 1502.
    /// </summary>
    [TypeDevice(TypeDevice.Inorec)]
    [Descriptor(5378)]
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    public class MemoryAreaInorecUserParameters1502Bo : MemoryAreaInorecUserParameters502Bo
    {
        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaInorecUserParameters1502Bo" /> class.
        /// </summary>
        /// <param name="content">The content.</param>
        public MemoryAreaInorecUserParameters1502Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaInorecUserParameters1502Bo" /> class.
        /// </summary>
        /// <param name="memoryArea">The memory area.</param>
        public MemoryAreaInorecUserParameters1502Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaInorecUserParameters1502Bo" /> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public MemoryAreaInorecUserParameters1502Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
