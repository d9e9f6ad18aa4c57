/*
 * Models an input-card device as a DeviceBo whose type is always TypeDevice.InputCard. Like the
 * other device classes, it can be built from full values, from short values, from another
 * DeviceBo, or from a parameter dictionary. Its memory-block check does nothing, and its
 * Descriptor property returns 0.
 */
using System;
using System.Collections.Generic;

using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device
{
    [Descriptor(0xFFFF)]
    [TypeDevice(TypeDevice.InputCard)]
    public class InputCardDeviceBo : DeviceBo
    {
        /// <summary>
        /// Returns 0 for every instance, whatever value the Descriptor attribute on the class
        /// holds.
        /// </summary>
        public override int Descriptor
        {
            get { return 0; }
        }

        public InputCardDeviceBo(Guid id, Guid installationId, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, Boolean loaded)
            : base(id, installationId, TypeDevice.InputCard, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded)
        {
        }

        /// <summary>
        /// Shorthand constructor that passes device index -1 and loaded false to the full
        /// constructor.
        /// </summary>
        public InputCardDeviceBo(Guid id, Guid installationId, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas)
            : this(id, installationId, -1, addressInova, dateLastLogin, memoryAreas, false)
        {
        }

        public InputCardDeviceBo(DeviceBo device)
            : base(device)
        {
        }

        /// <summary>
        /// Builds from a parameter dictionary. The id and installation id are always Guid.Empty,
        /// and the other values come from the GetParameter helpers.
        /// </summary>
        public InputCardDeviceBo(IDictionary<string, object> parameters) : this(Guid.Empty, Guid.Empty, GetParameterDeviceIndex(parameters), GetParameterAddressInova(parameters), GetParameterDateLastLogin(parameters), GetParameterMemoryAreas(parameters), GetParameterLoaded(parameters))
        {
        }

        protected override void AssertMemoryBlocksAreCorrectAndUpdated()
        {
            //Input cards are not configured
        }
    }
}
