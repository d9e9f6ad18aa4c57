using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Inorec;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Inorec
{
    /// <summary>
    ///   This class represents the inorec learning memory area of index 500.
    /// </summary>
    [TypeDevice(TypeDevice.Inorec)]
    [Descriptor(0x500)]
    [TypeMemoryArea(TypeMemoryArea.Learning)]
    public class MemoryAreaInorecLearning500Bo : MemoryAreaInorecLearningBo
    {
        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaInorecLearning500Bo" /> class.
        /// </summary>
        /// <param name="content">The content.</param>
        public MemoryAreaInorecLearning500Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaInorecLearning500Bo" /> class.
        /// </summary>
        /// <param name="memoryArea">The memory area.</param>
        public MemoryAreaInorecLearning500Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaInorecLearning500Bo" /> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public MemoryAreaInorecLearning500Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
