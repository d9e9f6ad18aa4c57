using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Detector
{
    /// <summary>
    ///   This class represent the carir snapshot memory area of index 000.
    /// </summary>
    [TypeDevice(TypeDevice.Detector)]
    [Descriptor(0x000)]
    [TypeMemoryArea(TypeMemoryArea.CarirSnapshot)]
    public class MemoryAreaDetectorCarirSnapshot000Bo : MemoryAreaDetectorCarirSnapshotBo
    {
        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaDetectorCarirSnapshot000Bo" /> class.
        /// </summary>
        /// <param name="content">The content.</param>
        public MemoryAreaDetectorCarirSnapshot000Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaDetectorCarirSnapshot000Bo" /> class.
        /// </summary>
        /// <param name="memoryArea">The memory area.</param>
        public MemoryAreaDetectorCarirSnapshot000Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="MemoryAreaDetectorCarirSnapshot000Bo" /> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public MemoryAreaDetectorCarirSnapshot000Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }
    }
}
