/*
 * Adds three read-only lock flags to the relay factory-options area, all packed into the byte at
 * address 16 and read through GetBit. The bit indices are 0, 1 and 5, so this class does not
 * expose bits 2 to 4 or 6 to 7 of that byte. The constructors pass their input to
 * MemoryAreaRelayFactoryOptionsBo, and the dictionary form first turns the parameters into a
 * MemoryAreaBo.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Relay;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using System.Collections.Generic;
namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Relay
{
    [TypeMemoryArea(TypeMemoryArea.FactoryOptions)]
    [Descriptor(1025)]
    [TypeDevice(TypeDevice.Relay)]
    public class MemoryAreaRelayFactoryOptions401Bo : MemoryAreaRelayFactoryOptionsBo
    {
        #region const attributes

        /// <summary>
        /// This one byte holds every lock flag of this class, and each getter pairs it with its own
        /// bit index.
        /// </summary>
        protected const int FACTOOP_RELAY_PARAMETERSLOCKS_ADDR = 16;

        protected const int FACTOOP_RELAY_PARAMETERSLOCKS_MODECHANGESIGNALING_BIT = 0;
        protected const int FACTOOP_RELAY_PARAMETERSLOCKS_RADIOANTITAMPERSYSTEM_BIT = 1;
        /// <summary>
        /// Bit 5, so the flags are not contiguous within the byte.
        /// </summary>
        protected const int FACTOOP_RELAY_PARAMETERSLOCKS_INHIBITIONSELFPROTECTIONMAGNETORESISTIVE_BIT = 5;

        #endregion
        #region public properties

        public bool ModeChangeSignalingLock
        {
            get { return this.GetBit(FACTOOP_RELAY_PARAMETERSLOCKS_ADDR, FACTOOP_RELAY_PARAMETERSLOCKS_MODECHANGESIGNALING_BIT); }
        }
        public bool RadioAntiTamperSystemLock
        {
            get { return this.GetBit(FACTOOP_RELAY_PARAMETERSLOCKS_ADDR, FACTOOP_RELAY_PARAMETERSLOCKS_RADIOANTITAMPERSYSTEM_BIT); }
        }
        public bool InhibitionSelfProtectionMagnetoresistiveLock
        {
            get { return this.GetBit(FACTOOP_RELAY_PARAMETERSLOCKS_ADDR, FACTOOP_RELAY_PARAMETERSLOCKS_INHIBITIONSELFPROTECTIONMAGNETORESISTIVE_BIT); }
        }

        #endregion
        #region constructors

        public MemoryAreaRelayFactoryOptions401Bo(byte[] content) : base(content) { }
        public MemoryAreaRelayFactoryOptions401Bo(MemoryAreaBo memoryArea) : base(memoryArea) { }
        /// <summary>
        /// Resolves the area through GetParameterMemoryArea before chaining to the MemoryAreaBo
        /// constructor.
        /// </summary>
        public MemoryAreaRelayFactoryOptions401Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
