using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using System;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Relay
{
	/// <summary>
	/// Derived Device for Company 'Braroren' product TWINLOAD Device Type 'Relay' and Device Index '000'.
	/// </summary>
    /// <inheritdoc cref="IRelayDeviceBo"/>
    /// <inheritdoc cref="RelayDeviceBo"/>
    [TypeDevice(TypeDevice.Relay)]
    [Descriptor(0x0000)]
    public sealed class RelayDevice000Bo : RelayDeviceBo, IRelayDeviceBo
    {
        #region Override constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayDevice000Bo"/> class. 
        /// Use this constructor for dynamically created instances.
        /// </summary>
        /// <param name="id">The identifier of the device.</param>
        /// <param name="installationId">The identifier of the installation containing the device.</param>
        /// <param name="deviceIndex">The identifier of the device in the installation.</param>
        /// <param name="addressInova">The INOVA address of the device.</param>
        /// <param name="dateLastLogin">The time of the last login on the device.</param>
        /// <param name="memoryAreas">The list of memory areas of the device.</param>
        /// <param name="loaded">Whether the device properties have been loaded from TDS connected device.</param>
        public RelayDevice000Bo(Guid id, Guid installationId, int deviceIndex, string addressInova,
            DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, Boolean loaded)
            : base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayDevice000Bo"/> class. 
        /// Use this constructor to build a new relay device.
        /// </summary>
        /// <param name="parameters">The device parameters</param>
        public RelayDevice000Bo(IDictionary<string, object> parameters) : this(Guid.Empty,
            Guid.Empty,
            GetParameterDeviceIndex(parameters),
            "000000",
            GetParameterDateLastLogin(parameters),
            GetParameterMemoryAreas(parameters),
            GetParameterLoaded(parameters))
        {
            // The alarm system is optional in the parameters; without one the address stays
            // "000000" and the date and reference keep their defaults.
            var alarmSystem = GetParameterAlarmSystem(parameters) as IAlarmSystemDeviceBo;
            if (alarmSystem != null)
            {
                // A null id leaves the address at "000000", but the date and reference are still
                // read below.
                var inovaIndex = alarmSystem.GetConnectedRelayInovaId(DeviceIndex);
                if (inovaIndex != null)
                {
                    // BitConverter.ToString gives dash-separated hex pairs, e.g. bytes 1A 2B 3C
                    // become "1A-2B-3C".
                    AddressInova = BitConverter.ToString(inovaIndex);
                    if (AddressInova.StartsWith("0") == false)
                    {
                        // Only the first character is replaced, so the length is unchanged:
                        // "1A-2B-3C" becomes "0A-2B-3C".
                        AddressInova = "0" + AddressInova.Substring(1, AddressInova.Length - 1);
                    }
                }
                // Both values are read by this device's index in the panel, the same index used
                // for the address.
                ManufacturingDate = alarmSystem.GetConnectedRelayManufacturingDate(DeviceIndex);
                CodedReference = alarmSystem.GetConnectedRelayRefCode(DeviceIndex);
            }
        }

        /// <summary>
        /// Clone a device
        /// </summary>
        /// <param name="device">The device infos of the originating slot used to create the new value for this slot</param>
        public RelayDevice000Bo(RelayDeviceBo device)
            : base(device)
        {
        }

        #endregion Override constructors
    }
}
