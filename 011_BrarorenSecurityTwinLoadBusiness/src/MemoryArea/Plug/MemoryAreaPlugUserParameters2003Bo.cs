/*
 * Adds time zone, VDS2465 connection settings, intrusion transmission delay and GSM jamming
 * detection to the 1003 plug user-parameter area, each at fixed offsets from 819 to 847, just past
 * the sector delay byte at 818. One-byte fields go through GetByte/SetByte, some with an enum
 * cast. Two-byte fields are converted with BitConverter. The alarm addresses are indexed by an
 * enum value from a common start. The class also overrides the list of correspondent call
 * protocols, building it from the transmission media that are present.
 */
using System;
using System.Collections.Generic;

using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug
{
    [TypeDevice(TypeDevice.Plug)]
    [Descriptor(8195)]
    [TypeMemoryArea(TypeMemoryArea.UserParametersPlug)]
    public class MemoryAreaPlugUserParameters2003Bo : MemoryAreaPlugUserParameters1003Bo
    {
        /// <summary>
        /// Layout: 819 GSM jamming, 820 time zone, 821 intrusion delay, 826 to 827 port, 828 to 829
        /// key number, 830 to 845 key (16 bytes), 846 permanent connection, 847 onward alarm
        /// addresses; 822 to 825 are not mapped in this class.
        /// </summary>
        protected const int USERPARAMS_TIMEZONEINFORMATION_ADDR = 820;
        protected const int USERPARAMS_VDS2465CONNEXIONPORT_START = 826;
        protected const int USERPARAMS_VDS2465CONNEXIONPORT_LENGTH = 2;
        protected const int USERPARAMS_VDS2465ENCRYPTIONKEYNUMBER_START = 828;
        protected const int USERPARAMS_VDS2465ENCRYPTIONKEYNUMBER_LENGTH = 2;
        protected const int USERPARAMS_VDS2465ENCRYPTIONKEY_START = 830;
        protected const int USERPARAMS_VDS2465ENCRYPTIONKEY_LENGTH = 16;
        protected const int USERPARAMS_VDS2465PERMANENTCONNEXION_ADDR = 846;
        protected const int USERPARAMS_VDS2465ALARMADDRESS_START = 847;
        protected const int USERPARAMS_VDS2465ALARMADDRESS_LENGTH = 1;
        /// <summary>
        /// These 0 to 8 bounds are exposed only through the static properties for callers; the
        /// alarm-address get and set methods below do not use them.
        /// </summary>
        protected const int USERPARAMS_VDS2465ALARMADDRESS_MAXVALUE = 8;
        protected const int USERPARAMS_VDS2465ALARMADDRESS_MINVALUE = 0;
        protected const int USERPARAMS_INTRUSIONTRANSMISSIONDELAY_ADDR = 821;
        protected const int USERPARAMS_GSMJAMMINGDETECTION_ADDR = 819;

        #region Parameters.
        /// <summary>
        /// Obtient/défini le fuseau horaire du système d'alarme.
        /// </summary>
        public PlugTimezoneInformation TimezoneInformation
        {
            // The stored byte is cast to the enum on read; on write the enum's numeric value is
            // stored as one byte.
            get { return GetByteAsEnum<PlugTimezoneInformation>(USERPARAMS_TIMEZONEINFORMATION_ADDR); }
            set { SetByte(USERPARAMS_TIMEZONEINFORMATION_ADDR, (byte)value); }
        }
        /// <summary>
        /// Obtient/défini la port de connexion VDS2465.
        /// </summary>
        public UInt16 Vds2465ConnexionPort
        {
            // BitConverter uses the host byte order, so on a little-endian machine port 8080
            // (0x1F90) is stored as 0x90 at 826 and 0x1F at 827; the getter and setter share that
            // convention, so a value round-trips.
            get { return BitConverter.ToUInt16(GetBytes(USERPARAMS_VDS2465CONNEXIONPORT_START, USERPARAMS_VDS2465CONNEXIONPORT_LENGTH), 0); }
            // BitConverter.GetBytes on a UInt16 yields exactly 2 bytes, matching the field length.
            set { SetBytes(USERPARAMS_VDS2465CONNEXIONPORT_START, BitConverter.GetBytes(value)); }
        }
        /// <summary>
        /// Obtient/défini le numéro de cryptage VDS2465.
        /// </summary>
        public UInt16 Vds2465EncryptionKeyNumber
        {
            get { return BitConverter.ToUInt16(GetBytes(USERPARAMS_VDS2465ENCRYPTIONKEYNUMBER_START, USERPARAMS_VDS2465ENCRYPTIONKEYNUMBER_LENGTH), 0); }
            set { SetBytes(USERPARAMS_VDS2465ENCRYPTIONKEYNUMBER_START, BitConverter.GetBytes(value)); }
        }
        /// <summary>
        /// Obtient/défini la clé de cryptage VDS2465.
        /// </summary>
        public Byte[] Vds2465EncryptionKey
        {
            // The getter returns the 16 bytes at 830 to 845; the setter passes the array through
            // unchanged, so keeping it at 16 bytes is left to the caller and SetBytes.
            get { return GetBytes(USERPARAMS_VDS2465ENCRYPTIONKEY_START, USERPARAMS_VDS2465ENCRYPTIONKEY_LENGTH); }
            set { SetBytes(USERPARAMS_VDS2465ENCRYPTIONKEY_START, value); }
        }
        public static byte Vds2465EncryptionKeyLength { get { return USERPARAMS_VDS2465ENCRYPTIONKEY_LENGTH; } }
        /// <summary>
        /// Obtient/défini l'état de la connexion permanente VDS2465.
        /// </summary>
        public AlarmSystemFunctionState Vds2465PermanentConnexion
        {
            // Stored at 846 as the numeric value of AlarmSystemFunctionState, in the same way as
            // the time zone.
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_VDS2465PERMANENTCONNEXION_ADDR); }
            set { SetByte(USERPARAMS_VDS2465PERMANENTCONNEXION_ADDR, (byte)value); }
        }
        public static byte Vds2465AlarmAddressMin { get { return USERPARAMS_VDS2465ALARMADDRESS_MINVALUE; } }
        public static byte Vds2465AlarmAddressMax { get { return USERPARAMS_VDS2465ALARMADDRESS_MAXVALUE; } }
        /// <summary>
        /// Obtient/défini le délai de communication en cas d'intrusion.
        /// </summary>
        public AlarmSystemFunctionState IntrusionTransmissionDelay
        {
            // Unlike the bounded sector delay, this setting is kept as an AlarmSystemFunctionState
            // at 821.
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_INTRUSIONTRANSMISSIONDELAY_ADDR); }
            set { SetByte(USERPARAMS_INTRUSIONTRANSMISSIONDELAY_ADDR, (byte)value); }
        }
        /// <summary>
        /// Obtient/défini la détection du brouillage GSM.
        /// </summary>
        public byte GSMJammingDetection
        {
            // A raw byte with no enum mapping or bounds applied.
            get { return GetByte(USERPARAMS_GSMJAMMINGDETECTION_ADDR); }
            set { SetByte(USERPARAMS_GSMJAMMINGDETECTION_ADDR, value); }
        }
        #endregion

        #region Constructors.
        public MemoryAreaPlugUserParameters2003Bo(byte[] content)
            : base(content)
        {
        }
        public MemoryAreaPlugUserParameters2003Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }
        public MemoryAreaPlugUserParameters2003Bo(IDictionary<string, object> parameters)
            : this(MemoryAreaBo.GetParameterMemoryArea(parameters))
        {
        }
        #endregion

        #region Gets adresses.
        public string GetVds2465AlarmAddress(PlugVds2465AlarmAddress vds2465AlarmAddressType)
        {
            // Each address is one byte at 847 plus the enum value; for example, an enum value of 2
            // reads offset 849 through GetStringAsDigits with length 1.
            return GetStringAsDigits(USERPARAMS_VDS2465ALARMADDRESS_START + (byte)vds2465AlarmAddressType, USERPARAMS_VDS2465ALARMADDRESS_LENGTH);
        }
        public void SetVds2465AlarmAddress(PlugVds2465AlarmAddress vds2465AlarmAddressType, string value)
        {
            // Writes the same offset the getter reads, so a set followed by a get with the same
            // enum value hits one byte.
            SetStringFromDigits(USERPARAMS_VDS2465ALARMADDRESS_START + (byte)vds2465AlarmAddressType, value, USERPARAMS_VDS2465ALARMADDRESS_LENGTH);
        }
        /// <summary>
        /// ALL is always added first, and then each medium appends its protocols in the fixed order
        /// below; with no flag set the list holds only ALL. For example, isRTC alone gives ALL,
        /// RTC, RTC_TONES_PULSES, TONES_PULSES, DTMF_TONES. The non-short-circuit | on bools gives
        /// the same result as ||.
        /// </summary>
        public override IList<PlugVariableCorrespondentCallProtocol> GetPlugVariableCorrespondentCallProtocols(bool isRTC, bool isGsmGprs, bool isAdsl)
        {
            IList<PlugVariableCorrespondentCallProtocol> protocols = new List<PlugVariableCorrespondentCallProtocol>();
            protocols.Add(PlugVariableCorrespondentCallProtocol.ALL);
            if (isAdsl | isGsmGprs)
            {
                protocols.Add(PlugVariableCorrespondentCallProtocol.SIP);
                protocols.Add(PlugVariableCorrespondentCallProtocol.SIP_DTMF);
            }
            if (isGsmGprs)
            {
                protocols.Add(PlugVariableCorrespondentCallProtocol.GSM);
            }
            if (isRTC)
            {
                protocols.Add(PlugVariableCorrespondentCallProtocol.RTC);
                protocols.Add(PlugVariableCorrespondentCallProtocol.RTC_TONES_PULSES);
            }
            if (isGsmGprs | isRTC)
            {
                protocols.Add(PlugVariableCorrespondentCallProtocol.TONES_PULSES);
                protocols.Add(PlugVariableCorrespondentCallProtocol.DTMF_TONES);
            }
            return protocols;
        }
        #endregion
    }
}
