using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Inorec
{
	/// <summary>
	/// Derived Device for Company 'Braroren' product TWINLOAD Device Type 'Inorec' and Device Index '1502'.
	/// </summary>
    /// <inheritdoc cref="InorecDevice502Bo"/>
    [TypeDevice(TypeDevice.Inorec)]
    [Descriptor(0x1502)]
    public class InorecDevice1502Bo : InorecDevice502Bo
    {
		#region Override constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InorecDevice1502Bo"/> class. 
        /// Use this constructor for dynamically created instances.
        /// </summary>
        /// <param name="id">The identifier of the device.</param>
        /// <param name="installationId">The identifier of the installation containing the device.</param>
        /// <param name="deviceIndex">The identifier of the device in the installation.</param>
        /// <param name="addressInova">The INOVA address of the device.</param>
        /// <param name="dateLastLogin">The time of the last login on the device.</param>
        /// <param name="memoryAreas">The list of memory areas of the device.</param>
        /// <param name="loaded">Whether the device properties have been loaded from TDS connected device.</param>
        public InorecDevice1502Bo(Guid id, Guid installationId, int deviceIndex, string addressInova,
            DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, Boolean loaded)
            : base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InorecDevice1502Bo"/> class. 
        /// Use this constructor to build a new Inorec device.
        /// </summary>
        /// <param name="parameters">The device parameters</param>
        public InorecDevice1502Bo(IDictionary<string, object> parameters)
            : this(Guid.Empty,
                Guid.Empty,
                GetParameterDeviceIndex(parameters),
                "000000",
                GetParameterDateLastLogin(parameters),
                GetParameterMemoryAreas(parameters),
                GetParameterLoaded(parameters))
        {
        }

        /// <summary>
        /// Clone a device
        /// </summary>
        /// <param name="device">The device infos of the originating slot used to create the new value for this slot</param>
        public InorecDevice1502Bo(InorecDeviceBo device)
            : base(device)
        {
        }
        #endregion Override constructors
    }
}
