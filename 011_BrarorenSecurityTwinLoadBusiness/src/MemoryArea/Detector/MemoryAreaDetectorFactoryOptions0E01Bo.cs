using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Detector
{
    /// <summary>
    ///   This class represents the factory options memory area of index E01.
    /// </summary>
    [TypeDevice(TypeDevice.Detector)]
    [Descriptor(0xE01)]
    [TypeMemoryArea(TypeMemoryArea.FactoryOptions)]
    public class MemoryAreaDetectorFactoryOptions0E01Bo : MemoryAreaDetectorFactoryOptions701Bo
    {
        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaDetectorFactoryOptions0E01Bo" /> class.
        /// </summary>
        /// <param name="content">The content.</param>
        public MemoryAreaDetectorFactoryOptions0E01Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaDetectorFactoryOptions0E01Bo" /> class.
        /// </summary>
        /// <param name="memoryArea">The memory area.</param>
        public MemoryAreaDetectorFactoryOptions0E01Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaDetectorFactoryOptions0E01Bo" /> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public MemoryAreaDetectorFactoryOptions0E01Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
