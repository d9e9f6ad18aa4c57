/*
 * Models a transmitter device (TypeDevice.TT) and adds plug-side identity data: commercial
 * designations, a commercial reference, a coded reference, a manufacturing value and an address.
 * SerialNumberPlug is composed from the last three and cached the first time it is built. Unlike
 * the other device classes, its constructors also forward a fireExceptionIfNotCorrect flag to the
 * base class, and the short constructor sets that flag to true.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device
{
    [Descriptor(0xFFFF)]
    [TypeDevice(TypeDevice.TT)]
    public class TransmittorDeviceBo : DeviceBo
    {
        private IDictionary<String, String> m_CommercialDesignationsPlug;

        /// <summary>
        /// The dictionary is created on first read and then kept, so callers fill the same instance
        /// in place.
        /// </summary>
        public virtual IDictionary<String, String> CommercialDesignationsPlug
        {
            get
            {
                if (m_CommercialDesignationsPlug == null)
                {
                    m_CommercialDesignationsPlug = new Dictionary<String, String>();
                }

                return m_CommercialDesignationsPlug;
            }
        }

        public String CommercialReferencePlug { get; set; }

        private String m_SerialNumberPlug;

        public String SerialNumberPlug
        {
            get
            {
                // The serial number is built once and cached, so later changes to its three parts
                // do not refresh it. For example, ManufacturingDatePlug 123 gives "0123" and
                // CodedReferencePlug 255 gives "00FF" in uppercase hex. An address of "AB-CD"
                // gives "ABCD", so the result is "012300FFABCD".
                if (string.IsNullOrEmpty(m_SerialNumberPlug))
                {
                    m_SerialNumberPlug = ManufacturingDatePlug.ToString(CultureInfo.InvariantCulture).PadLeft(4, '0') + CodedReferencePlug.ToString("X4", CultureInfo.InvariantCulture).PadLeft(4, '0') + AddressInovaPlug.Replace("-", String.Empty);
                }

                return m_SerialNumberPlug;
            }
        }

        protected virtual int ManufacturingDatePlug { get; set; }

        public virtual int CodedReferencePlug { get; protected set; }

        private String m_AddressInovaPlug;

        public virtual string AddressInovaPlug
        {
            get
            {
                // A null or empty stored address is replaced by UNASSIGNED_ADDRESS_INOVA and
                // stored, so later reads skip this branch.
                if (string.IsNullOrEmpty(m_AddressInovaPlug))
                {
                    m_AddressInovaPlug = UNASSIGNED_ADDRESS_INOVA;
                }

                return m_AddressInovaPlug;
            }
            protected set
            {
                // The comparison uses the raw value, but hyphens are stripped before storing, so
                // "12-34" is kept as "1234".
                if (m_AddressInovaPlug != value)
                {
                    m_AddressInovaPlug = value.Replace("-", String.Empty);
                }
            }
        }

        public override IList<TypeMemoryArea> DeviceDefaultMemoryAreas
        {
            get
            {
                return new List<TypeMemoryArea>();
            }
        }

        public TransmittorDeviceBo(Guid id, Guid installationId, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool fireExceptionIfNotCorrect, Boolean loaded)
            : base(id, installationId, TypeDevice.TT, deviceIndex, addressInova, dateLastLogin, memoryAreas, fireExceptionIfNotCorrect, loaded)
        {
        }

        /// <summary>
        /// Defaults the index to -1, fireExceptionIfNotCorrect to true and loaded to false.
        /// </summary>
        public TransmittorDeviceBo(Guid id, Guid installationId, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas)
            : this(id, installationId, -1, addressInova, dateLastLogin, memoryAreas, true, false)
        {
        }

        public TransmittorDeviceBo(DeviceBo device) : base(device)
        {
        }

        /// <summary>
        /// Like the other device classes, it uses Guid.Empty for both ids, and it also reads the
        /// fireExceptionIfNotCorrect flag from the dictionary.
        /// </summary>
        public TransmittorDeviceBo(IDictionary<string, object> parameters) : this(Guid.Empty, Guid.Empty, GetParameterDeviceIndex(parameters), GetParameterAddressInova(parameters), GetParameterDateLastLogin(parameters), GetParameterMemoryAreas(parameters), GetParameterFireExceptionIfNotCorrect(parameters), GetParameterLoaded(parameters))
        {
        }

        protected override void AssertMemoryBlocksAreCorrectAndUpdated()
        {
        }
    }
}
