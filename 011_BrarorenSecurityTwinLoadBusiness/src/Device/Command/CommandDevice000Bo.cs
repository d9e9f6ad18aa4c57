namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Command
{
    using System;
    using System.Collections.Generic;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
    using CommandDeviceBo = Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device.CommandDeviceBo;

    /// <summary>
    /// The business object corresponding to the 000 command device specified in the doors API, in client.
    /// </summary>
    [TypeDevice(TypeDevice.Command)]
    [Descriptor(0x0000)]
    public sealed class CommandDevice000Bo : CommandDeviceBo, ICommandDeviceBo
    {
        #region "Constructor - Finalize"

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandDevice000Bo"/> class.
        /// </summary>
        /// <param name="id">The identifier of the device in the API.</param>
        /// <param name="installationId">The installation identifier of the device in the API.</param>
        /// <param name="deviceIndex">The index of the device in the API.</param>
        /// <param name="addressInova">The inova address of the device in the API.</param>
        /// <param name="dateLastLogin">The last login date of the device in the API.</param>
        /// <param name="memoryAreas">The memory areas in the API.</param>
        /// <param name="loaded">A value indicating whether the memory areas were loaded.</param>
        public CommandDevice000Bo(Guid id, Guid installationId, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded)
            : base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandDevice000Bo"/> class.
        /// </summary>
        /// <param name="parameters">The the non-default constructor parameters dictionary.</param>
        public CommandDevice000Bo(IDictionary<string, object> parameters)
            : this(
                Guid.Empty,
                Guid.Empty,
                GetParameterDeviceIndex(parameters),
                "000000",
                GetParameterDateLastLogin(parameters),
                GetParameterMemoryAreas(parameters),
                GetParameterLoaded(parameters))
        {
            // The panel lookups only run when the parameters carry an alarm system device;
            // otherwise the address stays "000000" and the date and reference keep their defaults.
            var alarmSystem = GetParameterAlarmSystem(parameters) as IAlarmSystemDeviceBo;
            if (alarmSystem != null)
            {
                var inovaIdBytes = alarmSystem.GetConnectedCommandInovaId(DeviceIndex);
                // A null identity leaves the default address in place while the date and reference
                // are still read.
                if (inovaIdBytes != null)
                {
                    // BitConverter.ToString gives upper-case hex pairs joined by dashes, so three
                    // bytes 1A 2B 3C become "1A-2B-3C", not the plain six-digit form passed to the
                    // base constructor.
                    AddressInova = BitConverter.ToString(inovaIdBytes);
                    if (!AddressInova.StartsWith("0"))
                    {
                        // The first character is forced to '0' by replacing it, not by prefixing,
                        // so the length is kept: "1A-2B-3C" becomes "0A-2B-3C". Only that first
                        // character changes.
                        AddressInova = $"0{AddressInova.Substring(1, AddressInova.Length - 1)}";
                    }
                }
                
                // These two reads use the same device index as the address lookup, so all three
                // values come from one keypad slot.
                ManufacturingDate = alarmSystem.GetConnectedCommandManufacturingDate(DeviceIndex);
                CodedReference = alarmSystem.GetConnectedCommandRefCode(DeviceIndex);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandDevice000Bo"/> class.
        /// </summary>
        /// <param name="device">The device to copy.</param>
        public CommandDevice000Bo(CommandDeviceBo device)
            : base(device)
        {
        }

        #endregion

        /// <inheritdoc />
        protected override void AssertMemoryBlocksAreCorrectAndUpdated()
        {
            // Nothing to do here as no memory area has to be loaded.
        }

        /// <inheritdoc />
        public new ParameterVisibility GetParameterVisibility<TValue>(System.Linq.Expressions.Expression<Func<CommandDevice601Bo, TValue>> selector)
        {
            // Every parameter of this keypad is reported hidden, whatever member the selector
            // names.
            return ParameterVisibility.HiddenData;
        }
    }
}
