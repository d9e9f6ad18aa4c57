/*
 * Models a plug device as a DeviceBo typed TypeDevice.Plug, with no default memory areas and an
 * empty memory-block check. The short constructor and the dictionary constructor both delegate to
 * the full constructor, which passes everything to the base class.
 */
using System;
using System.Collections.Generic;

using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device
{
    [Descriptor(0xFFFF)]
    [TypeDevice(TypeDevice.Plug)]
    public class PlugDeviceBo : DeviceBo
    {
        /// <summary>
        /// Builds a new empty list on each read, so adding items to the result leaves the device
        /// unchanged.
        /// </summary>
        public override IList<TypeMemoryArea> DeviceDefaultMemoryAreas
        {
            get
            {
                return new List<TypeMemoryArea>();
            }
        }

        public PlugDeviceBo(Guid id, Guid installationId, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, Boolean loaded)
            : base(id, installationId, TypeDevice.Plug, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded)
        {
        }

        /// <summary>
        /// Fills in device index -1 and loaded false, then calls the full constructor.
        /// </summary>
        public PlugDeviceBo(Guid id, Guid installationId, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas)
            : this(id, installationId, -1, addressInova, dateLastLogin, memoryAreas, false)
        {
        }

        public PlugDeviceBo(DeviceBo device)
            : base(device)
        {
        }

        /// <summary>
        /// Sets the id and installation id to Guid.Empty and reads the remaining values from the
        /// dictionary through the GetParameter helpers.
        /// </summary>
        public PlugDeviceBo(IDictionary<string, object> parameters) : this(Guid.Empty, Guid.Empty, GetParameterDeviceIndex(parameters), GetParameterAddressInova(parameters), GetParameterDateLastLogin(parameters), GetParameterMemoryAreas(parameters), GetParameterLoaded(parameters))
        {
        }

        protected override void AssertMemoryBlocksAreCorrectAndUpdated()
        {
        }
    }
}
