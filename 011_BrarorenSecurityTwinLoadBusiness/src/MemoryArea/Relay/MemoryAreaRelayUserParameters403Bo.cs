/*
 * Maps relay user-parameter bytes to AlarmSystemFunctionState values, for both reading and
 * writing. Two settings take a whole byte each, at addresses 16 and 17, read with GetByteAsEnum
 * and written by narrowing the enum to a byte. The third setting is a single bit, bit 0 of byte
 * 21, and it is stored inverted: a set bit means Inactive. Writes go straight to the area content
 * through SetByte and SetBit, and this class keeps no cached state.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Relay;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using System.Collections.Generic;
namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Relay
{
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    [Descriptor(1027)]
    [TypeDevice(TypeDevice.Relay)]
    public class MemoryAreaRelayUserParameters403Bo : MemoryAreaRelayUserParametersBo
    {
        #region const attributes

        protected const int USERPARAMS_MODECHANGESIGNALING_ADDR = 16;
        protected const int USERPARAMS_RADIOANTITAMPERSYSTEM_ADDR = 17;
        /// <summary>
        /// Byte 21 holds the magnetoresistive setting as one bit, not as a whole byte like
        /// addresses 16 and 17.
        /// </summary>
        protected const int USERPARAMS_INHIBITIONSELFPROTECTIONMAGNETORESISTIVE_ADDR = 21;
        protected const int USERPARAMS_INHIBITIONSELFPROTECTIONMAGNETORESISTIVE_BIT = 0;

        #endregion
        #region constructors

        public MemoryAreaRelayUserParameters403Bo(byte[] content) : base(content) { }
        public MemoryAreaRelayUserParameters403Bo(MemoryAreaBo memoryArea) : base(memoryArea) { }
        public MemoryAreaRelayUserParameters403Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
        #region public properties

        public AlarmSystemFunctionState ModeChangeSignaling
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(MemoryAreaRelayUserParameters403Bo.USERPARAMS_MODECHANGESIGNALING_ADDR); }
            // The enum value is cast to byte, so the stored byte is the enum's underlying number.
            set { this.SetByte(MemoryAreaRelayUserParameters403Bo.USERPARAMS_MODECHANGESIGNALING_ADDR, (byte)value); }
        }
        public AlarmSystemFunctionState RadioAntiTamperSystem
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(MemoryAreaRelayUserParameters403Bo.USERPARAMS_RADIOANTITAMPERSYSTEM_ADDR); }
            set { this.SetByte(MemoryAreaRelayUserParameters403Bo.USERPARAMS_RADIOANTITAMPERSYSTEM_ADDR, (byte)value); }
        }
        public AlarmSystemFunctionState InhibitionSelfProtectionMagnetoresistive
        {
            get
            {
                bool bit = this.GetBit(MemoryAreaRelayUserParameters403Bo.USERPARAMS_INHIBITIONSELFPROTECTIONMAGNETORESISTIVE_ADDR, MemoryAreaRelayUserParameters403Bo.USERPARAMS_INHIBITIONSELFPROTECTIONMAGNETORESISTIVE_BIT);
                // Inverted mapping: a set bit reads as Inactive and a cleared bit reads as Active.
                return (bit ? AlarmSystemFunctionState.Inactive : AlarmSystemFunctionState.Active);
            }
            // Sets the bit only for Inactive. Active or any other enum value clears the bit, so
            // writing any value other than Inactive reads back as Active.
            set { this.SetBit(MemoryAreaRelayUserParameters403Bo.USERPARAMS_INHIBITIONSELFPROTECTIONMAGNETORESISTIVE_ADDR, MemoryAreaRelayUserParameters403Bo.USERPARAMS_INHIBITIONSELFPROTECTIONMAGNETORESISTIVE_BIT, (value==AlarmSystemFunctionState.Inactive)); }
        }

        #endregion
    }
}
