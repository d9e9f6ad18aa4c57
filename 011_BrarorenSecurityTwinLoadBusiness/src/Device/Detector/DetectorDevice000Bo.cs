using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector
{
    /// <summary>
    /// The Detector type and descriptor 000 together select this class for the generic detector.
    /// </summary>
    [TypeDevice(TypeDevice.Detector)]
    [Descriptor(000)]
    public sealed class DetectorDevice000Bo : DetectorDeviceBo, IDetectorDeviceBo
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectorDevice000Bo"/> class.
        /// </summary>
        /// <param name="id">The id device.</param>
        /// <param name="installationId">The installation id.</param>
        /// <param name="deviceIndex">The index.</param>
        /// <param name="addressInova">The address inova.</param>
        /// <param name="dateLastLogin">The date last login.</param>
        /// <param name="memoryAreas">The memory areas.</param>
        /// <param name="loaded">if set to <c>true</c> [loaded].</param>
        public DetectorDevice000Bo(Guid id, Guid installationId, Int32 deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, Boolean loaded)
            : base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectorDevice000Bo"/> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public DetectorDevice000Bo(IDictionary<String, Object> parameters)
            : this(Guid.Empty, Guid.Empty, DeviceBo.GetParameterDeviceIndex(parameters), "000000", DeviceBo.GetParameterDateLastLogin(parameters), DeviceBo.GetParameterMemoryAreas(parameters), DeviceBo.GetParameterLoaded(parameters))
        {
            Object xx = DeviceBo.GetParameterAlarmSystem(parameters);
                    // Anything that is not an IAlarmSystemDeviceBo, null included, skips every
                    // panel query. The address then stays "000000" and the manufacturing date and
                    // reference code keep their inherited values.
                    IAlarmSystemDeviceBo alarmSystem = xx as IAlarmSystemDeviceBo;
            if (alarmSystem != null)
            {
                //get address inova
                byte[] addrInova = alarmSystem.GetConnectedDetectorInovaId(DeviceIndex);
                // When the panel returns no address, the "000000" passed down the constructor
                // chain stays in place.
                if (addrInova != null)
                {
                    // BitConverter.ToString renders the bytes as uppercase hex pairs joined by
                    // hyphens, so { 0x1A, 0x2B, 0x3C } gives "1A-2B-3C".
                    this.AddressInova = BitConverter.ToString(addrInova);
                    if (!this.AddressInova.StartsWith("0"))
                    {
                        // The first character is always forced to '0' and the rest kept as is, so
                        // "1A-2B-3C" becomes "0A-2B-3C".
                        this.AddressInova = "0" + this.AddressInova.Substring(1, this.AddressInova.Length - 1);
                    }
                }
                //get manufacturing date
                this.ManufacturingDate = alarmSystem.GetConnectedDetectorManufacturingDate(DeviceIndex);
                //get ref code
                this.CodedReference = alarmSystem.GetConnectedDetectorRefCode(DeviceIndex);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectorDevice000Bo"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public DetectorDevice000Bo(DetectorDeviceBo device)
            : base(device)
        {
        }

        #endregion

        /// <summary>
        /// This detector has no memory blocks to verify, so the check is empty and never throws.
        /// </summary>
        protected override void AssertMemoryBlocksAreCorrectAndUpdated()
        {
        }

        #region Implementation of IDeviceBo

        /// <summary>
        /// Gets the visibility for a value given by the property.
        /// </summary>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="selector">The selector.</param>
        /// <returns>The visibility of the value.</returns>
        public ParameterVisibility GetParameterVisibility<TValue>(Expression<Func<DetectorDevice704Bo, TValue>> selector)
        {
            // Every parameter is reported as None, whatever the selector, so this detector hides
            // none of its settings.
            return ParameterVisibility.NotVisible;
        }


        #endregion
    }
}
