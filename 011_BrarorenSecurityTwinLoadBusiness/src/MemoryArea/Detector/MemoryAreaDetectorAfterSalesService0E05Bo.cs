using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Detector
{
    /// <summary>
    ///   This class represents the after sales service memory area of index E05.
    /// </summary>
    [TypeDevice(TypeDevice.Detector)]
    [Descriptor(0xE05)]
    [TypeMemoryArea(TypeMemoryArea.AfterSalesService)]
    public class MemoryAreaDetectorAfterSalesService0E05Bo : MemoryAreaDetectorAfterSalesService705Bo
    {
        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaDetectorAfterSalesService0E05Bo" /> class.
        /// </summary>
        /// <param name="content">The content.</param>
        public MemoryAreaDetectorAfterSalesService0E05Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaDetectorAfterSalesService0E05Bo" /> class.
        /// </summary>
        /// <param name="memoryArea">The memory area.</param>
        public MemoryAreaDetectorAfterSalesService0E05Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaDetectorAfterSalesService0E05Bo" /> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public MemoryAreaDetectorAfterSalesService0E05Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
