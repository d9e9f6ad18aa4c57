using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using System.Collections.Generic;
using System.Linq;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug
{
    /// <summary>
    /// Gestion du bloc de paramètres
    /// Contient des méthodes générique d'accès aux propriétés (MemoryAreaDeviceBo), ainsi que des accès
    /// aux différentes propriétés individuellement.
    /// </summary>
    [TypeDevice(TypeDevice.Plug)]
    [Descriptor(0x4003)]
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    public class MemoryAreaPlugUserParameters4003Bo : MemoryAreaPlugUserParameters3003Bo
    {
        /// <summary>
        /// Nom de l'appareil transmis via VDS
        /// 0 device name is not transmitted
        /// 1 device name is transmitted
        /// </summary>
        protected const int USERPARAMS_DEVICENAMEVDSTRANSMISSION_ADDR = 929;
        /// <summary>
        /// Clé d'initialisation VDSSecurIP
        /// SIP / UDP
        /// </summary>
        /// <value>The plug vds secur ip initialization key START.</value>
        protected const int USERPARAMS_VDSSECURIPINITIALIZATIONKEY_START = 869;

        /// <summary>
        /// The length
        /// </summary>
        protected const int USERPARAMS_VDSSECURIPINITIALIZATIONKEY_LENGTH = 32;

        /// <summary>
        /// Valeur par défaut de la clé initiale VDSSecurIP
        /// </summary>
        protected static readonly byte[] USERPARAMS_VDSSECURIPINITIALIZATIONKEY_DEFAULT = new byte[]
        {
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255
        };

        /// <summary>
        /// Validité de la clé initiale VDSSecurIP
        /// 0 key is invalid
        /// 1 key is valid
        /// </summary>
        /// <value>The plug vds secur ip initialization key validity addr.</value>
        protected const int USERPARAMS_VDSSECURIPINITIALIZATIONKEY_VALIDITY_ADDR = 901;

        /// <summary>
        /// L'adresse des alarmes transmises par VDS
        /// 000000 till 111110 : SAAA : address of the specific System contact (S) + address of the area (AAA).
        /// 111111 = disabled
        /// </summary>
        /// <value>Le start.</value>
        protected const int USERPARAMS_VDSSECURIPALARMADDRESS_START = 902;

        /// <summary>
        /// The result struct length
        /// </summary>
        protected const int USERPARAMS_VDSSECURIPALARMADDRESS_RESULTINGSTRUCTLENGTH = 6;
        /// <summary>
        /// The disabled value
        /// </summary>
        protected const int USERPARAMS_VDSSECURIPALARMADDRESS_DISABLEDVALUE = 63;
        /// <summary>
        /// The maximum value
        /// </summary>
        protected const int USERPARAMS_VDSSECURIPALARMADDRESS_MAXVALUE = 62;
        /// <summary>
        /// The minimum value
        /// </summary>
        protected const int USERPARAMS_VDSSECURIPALARMADDRESS_MINVALUE = 0;

        /// <summary>
        /// Gets or sets the nom de l'appareil transmis via VDS.
        /// </summary>
        /// <value>The nom de l'appareil transmis via VDS.</value>
        public AlarmSystemFunctionState DeviceNameVdsTransmission
        {
            // The enum is stored as a single byte at 929, so its values must fit in 0..255.
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_DEVICENAMEVDSTRANSMISSION_ADDR); }
            set { SetByte(USERPARAMS_DEVICENAMEVDSTRANSMISSION_ADDR, (byte)value); }
        }
        /// <summary>
        /// Gets the length of the vds secur ip initialization key.
        /// USERPARAMS_VDSSECURIPINITIALIZATIONKEY_LENGTH
        /// </summary>
        public static byte VdsSecurIpInitializationKeyLength { get { return USERPARAMS_VDSSECURIPINITIALIZATIONKEY_LENGTH; } }
        /// <summary>
        /// Gets the vds secur ip initialization key default.
        /// USERPARAMS_VDSSECURIPINITIALIZATIONKEY_DEFAULT
        /// </summary>
        public static byte[] VdsSecurIpInitializationKeyDefault { get { return USERPARAMS_VDSSECURIPINITIALIZATIONKEY_DEFAULT; } }

        /// <summary>
        /// Validité de la clé initiale VDSSecurIP.
        /// 0 key is invalid
        /// 1 key is valid
        /// </summary>
        /// <value>The VDS secur ip initialization key validity.</value>
        public AlarmSystemFunctionState VdsSecurIpInitializationKeyValidity
        {
            // Validity lives at 901, right after the 32-byte key area (869 + 32).
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_VDSSECURIPINITIALIZATIONKEY_VALIDITY_ADDR); }
            set { SetByte(USERPARAMS_VDSSECURIPINITIALIZATIONKEY_VALIDITY_ADDR, (byte)value); }
        }
        /// <summary>
        /// Gets the vds secur ip alarm address minimum.
        /// USERPARAMS_VDSSECURIPALARMADDRESS_MINVALUE
        /// </summary>
        public static byte VdsSecurIpAlarmAddressMin { get { return USERPARAMS_VDSSECURIPALARMADDRESS_MINVALUE; } }
        /// <summary>
        /// Gets the vds secur ip alarm address maximum.
        /// USERPARAMS_VDSSECURIPALARMADDRESS_MAXVALUE
        /// </summary>
        public static byte VdsSecurIpAlarmAddressMax { get { return USERPARAMS_VDSSECURIPALARMADDRESS_MAXVALUE; } }
        /// <summary>
        /// Gets the vds secur ip alarm address disabled.
        /// USERPARAMS_VDSSECURIPALARMADDRESS_DISABLEDVALUE
        /// </summary>
        public static byte VdsSecurIpAlarmAddressDisabled { get { return USERPARAMS_VDSSECURIPALARMADDRESS_DISABLEDVALUE; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryAreaPlugUserParameters4003Bo" /> class.
        /// </summary>
        /// <param name="content">Content of memory area as byte array.</param>
        public MemoryAreaPlugUserParameters4003Bo(byte[] content) : base(content) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryAreaPlugUserParameters4003Bo" /> class.
        /// </summary>
        /// <param name="memoryArea">Memory area containing the content as byte array.</param>
        public MemoryAreaPlugUserParameters4003Bo(MemoryAreaBo memoryArea) : base(memoryArea) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryAreaPlugUserParameters4003Bo" /> class.
        /// </summary>
        /// <param name="parameters">Parameters containing memory area as object property.</param>
        public MemoryAreaPlugUserParameters4003Bo(IDictionary<string, object> parameters) : this(GetParameterMemoryArea(parameters)) { }

        /// <summary>
        /// Gets the vds secur ip initialization key.
        /// USERPARAMS_VDSSECURIPINITIALIZATIONKEY_START _LENGTH
        /// </summary>
        /// <returns>System.Byte[].</returns>
        public byte[] GetVdsSecurIpInitializationKey()
        {
            // The key occupies 32 bytes at 869..900, directly before the validity byte at 901.
            return GetBytes(USERPARAMS_VDSSECURIPINITIALIZATIONKEY_START, USERPARAMS_VDSSECURIPINITIALIZATIONKEY_LENGTH);
        }
        /// <summary>
        /// Sets the vds secur ip initialization key.
        /// USERPARAMS_VDSSECURIPINITIALIZATIONKEY_START Validity
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="setKeyValidity">if set to <c>true</c> [set key validity].</param>
        public void SetVdsSecurIpInitializationKey(byte[] value, bool setKeyValidity)
        {
            // On ne positionne que si la clé différe
            if (!GetBytes(USERPARAMS_VDSSECURIPINITIALIZATIONKEY_START, value.Length).SequenceEqual(value))
            {
                // on set la valeurs
                SetBytes(USERPARAMS_VDSSECURIPINITIALIZATIONKEY_START, value);
            }
            // The validity byte follows setKeyValidity even when the key bytes are unchanged. The
            // length compared and written is value.Length, not the 32-byte key length.
            VdsSecurIpInitializationKeyValidity = setKeyValidity ? AlarmSystemFunctionState.Active : AlarmSystemFunctionState.Inactive;
        }

        /// <summary>
        /// Resets the vds secur ip initialization key.
        /// VdsSecurIpInitializationKeyDefault
        /// </summary>
        public void ResetVdsSecurIpInitializationKey()
        {
            // Writes the all-255 default key and marks it invalid, also when the stored key
            // already equals the default.
            SetVdsSecurIpInitializationKey(VdsSecurIpInitializationKeyDefault, false);
        }

        /// <summary>
        /// Gets the vds secur ip alarm address.
        /// </summary>
        /// <param name="vdsSecurIpAlarmAddressType">Type of the vds secur ip alarm address.</param>
        /// <returns>System.Int32.</returns>
        public int GetVdsSecurIpAlarmAddress(PlugVdsSecurIpAlarmAddress vdsSecurIpAlarmAddressType)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(string.Format("{0} - {1} called.", GetType().Name, "GetVdsSecurIpAlarmAddress"));

            // Both the byte offset and the bit offset are derived from the address type. Each
            // alarm address is a 6-bit field, packed back to back from byte 902, so four addresses
            // fill exactly 3 bytes. The multiplication happens before the integer division by 8,
            // which is what makes this work. For example, type 2 gives 2*6/8 = 1, so byte 903, and
            // type 4 gives 24/8 = 3, so byte 905. Dividing first would put every type at byte 902.
            int startByte = USERPARAMS_VDSSECURIPALARMADDRESS_START + ((byte)vdsSecurIpAlarmAddressType * USERPARAMS_VDSSECURIPALARMADDRESS_RESULTINGSTRUCTLENGTH / 8);
            // The bit gap depends only on type % 4, because the 3-byte pattern repeats every four
            // addresses. Type 1 starts at byte 902 with gap 6, giving bits 6..12, so it runs into
            // byte 903.
            byte startBit = GetVdsSecurIpAlarmAddressBitGap(vdsSecurIpAlarmAddressType);
            // The end bit is exclusive of the width: start + 6. For type 3 this is 2 + 6 = 8.
            byte endBit = (byte)(startBit + USERPARAMS_VDSSECURIPALARMADDRESS_RESULTINGSTRUCTLENGTH);

            // The result is the raw 6-bit value. 0..62 is an address and 63 means disabled,
            // matching the Min/Max/Disabled properties; the caller has to tell these apart.
            return GetNumberFromBytesInnerBits(startByte, startBit, endBit, USERPARAMS_VDSSECURIPALARMADDRESS_RESULTINGSTRUCTLENGTH);
        }

        /// <summary>
        /// Returns the bit offset of a 6-bit field inside its start byte. The cycle is 0, 6, 4, 2
        /// for type % 4 = 0, 1, 2, 3, and it must stay in step with the start-byte formula in the
        /// getter and setter.
        /// </summary>
        private byte GetVdsSecurIpAlarmAddressBitGap(PlugVdsSecurIpAlarmAddress vdsSecurIpAlarmAddressType)
        {
            byte gap = 0;
            // The cast to byte assumes the enum values of PlugVdsSecurIpAlarmAddress fit in a
            // byte.
            switch ((byte)vdsSecurIpAlarmAddressType % 4)
            {
                case 0: gap = 0; break;
                case 1: gap = 6; break;
                case 2: gap = 4; break;
                case 3: gap = 2; break;
            }
            // There is no default case. Every byte % 4 is 0..3, so all results are covered.
            return gap;
        }

        /// <summary>
        /// Sets the vds secur ip alarm address.
        /// </summary>
        /// <param name="vdsSecurIpAlarmAddressType">Type of the vds secur ip alarm address.</param>
        /// <param name="value">The value.</param>
        public void SetVdsSecurIpAlarmAddress(PlugVdsSecurIpAlarmAddress vdsSecurIpAlarmAddressType, int value)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(string.Format("{0} - {1} called.", GetType().Name, "SetVdsSecurIpAlarmAddress"));

            // This must use the same offset formula as GetVdsSecurIpAlarmAddress, or reads and
            // writes will address different bits.
            int startByte = USERPARAMS_VDSSECURIPALARMADDRESS_START + ((byte)vdsSecurIpAlarmAddressType * USERPARAMS_VDSSECURIPALARMADDRESS_RESULTINGSTRUCTLENGTH / 8);
            byte startBit = GetVdsSecurIpAlarmAddressBitGap(vdsSecurIpAlarmAddressType);
            byte endBit = (byte)(startBit + USERPARAMS_VDSSECURIPALARMADDRESS_RESULTINGSTRUCTLENGTH);

            // (byte)value keeps only the low 8 bits of the int before it is written into the 6-bit
            // field.
            SetBytesInnerBitsFromNumber(startByte, startBit, endBit, (byte)value);
        }

        /// <summary>
        /// Gets the plug variable correspondent call protocols.
        /// </summary>
        /// <param name="isRTC">if set to <c>true</c> [is RTC].</param>
        /// <param name="isGsmGprs">if set to <c>true</c> [is>GSM>GPRS].</param>
        /// <param name="isAdsl">if set to <c>true</c> [is>ADSL].</param>
        /// <returns>IList&lt;PlugVariableCorrespondentCallProtocol&gt;.</returns>
        public override IList<PlugVariableCorrespondentCallProtocol> GetPlugVariableCorrespondentCallProtocols(bool isRTC, bool isGsmGprs, bool isAdsl)
        {
            IList<PlugVariableCorrespondentCallProtocol> result;
            // NoCall is always the first entry, whatever the line types. With all flags false, the
            // list holds only NoCall.
            result = new List<PlugVariableCorrespondentCallProtocol>();
            result.Add(PlugVariableCorrespondentCallProtocol.Inactive);
            if (isAdsl || isGsmGprs)
            {
                result.Add(PlugVariableCorrespondentCallProtocol.IETF);
                result.Add(PlugVariableCorrespondentCallProtocol.ContactID);
                // This version adds IP160_6 to the list inherited from 3003, for ADSL or GSM/GPRS
                // lines.
                result.Add(PlugVariableCorrespondentCallProtocol.IP160_3);
                result.Add(PlugVariableCorrespondentCallProtocol.IP160_6);
            }
            if (isGsmGprs)
            {
                result.Add(PlugVariableCorrespondentCallProtocol.Vds2465);
                // VdsSecurIp is offered only on GSM/GPRS, not on ADSL alone.
                result.Add(PlugVariableCorrespondentCallProtocol.VdsSecurIpAdsl);
                result.Add(PlugVariableCorrespondentCallProtocol.Cesa200);
            }
            if (isRTC)
            {
                result.Add(PlugVariableCorrespondentCallProtocol.Cesa200Rtc);
                result.Add(PlugVariableCorrespondentCallProtocol.CesaRtc);
            }
            // The Cesa700200 variants are available on GSM/GPRS or RTC, but not on ADSL alone.
            if (isGsmGprs || isRTC)
            {
                result.Add(PlugVariableCorrespondentCallProtocol.Cesa700200);
                result.Add(PlugVariableCorrespondentCallProtocol.Cesa700200E);
            }
            // The order is fixed by the Add sequence. Protocols that apply to several flags are
            // added once only, because each block is a separate condition.
            return result;

        }
    }
}
