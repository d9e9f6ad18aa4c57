/*
 * Exposes the plug's user-parameter byte image as typed properties, each mapped to fixed byte
 * offsets from the USERPARAMS constants. Reads and writes go through base-class helpers for single
 * bytes, bounded values, digit strings, plain strings, bits and raw bytes, so each get decodes the
 * image afresh. Enum settings are single bytes converted to and from their enum, network addresses
 * are four bytes stored with block4 at the lowest offset, and two-byte ports go through
 * BitConverter. Static Min, Max and Length properties publish the limits the setters use, and
 * m_Correspondents caches decoded correspondent records for the correspondent methods.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Constant = System.Int32;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug
{
    public partial class MemoryAreaPlugUserParameters003Bo : MemoryAreaPlugUserParametersBo
    {
        #region Fields
        /// <summary>
        /// Holds the decoded correspondent records and is null until GetCorrespondent fills it.
        /// SetCorrespondent, and a decode that fails its consistency check, set it back to null so
        /// the next read decodes the image again.
        /// </summary>
        private IList<PlugCorrespondent> m_Correspondents;
        #endregion // Fields

        #region Public Properties
        /// <summary>
        /// The firmware version is three bytes at 815, 816 and 817. The getter builds
        /// Version(major, minor, build), which leaves Revision at -1.
        /// </summary>
        public Version PlugFirmwareSoftwareVersion
        {
            get
            {
                byte major = GetByte(USERPARAMS_PLUGFIRMWAREVERSION_MAJOR_ADDR);
                byte minor = GetByte(USERPARAMS_PLUGFIRMWAREVERSION_MINOR_ADDR);
                byte build = GetByte(USERPARAMS_PLUGFIRMWAREVERSION_BUILD_ADDR);

                return new Version(major, minor, build);
            }
            set
            {
                // Each component is cast to byte, so in an unchecked context a value above 255
                // keeps only its low 8 bits. A Version built from major and minor alone has Build
                // -1, which is stored as 255.
                SetByte(USERPARAMS_PLUGFIRMWAREVERSION_MAJOR_ADDR, (byte)value.Major);
                SetByte(USERPARAMS_PLUGFIRMWAREVERSION_MINOR_ADDR, (byte)value.Minor);
                SetByte(USERPARAMS_PLUGFIRMWAREVERSION_BUILD_ADDR, (byte)value.Build);
            }
        }

        /// <summary>
		/// Stores the camera high definition
		/// </summary>
		public AlarmSystemFunctionState PlugCameraHighDefinition 
		{ 
			// This setting is read-only; there is no setter for byte 387.
			get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_PLUGCAMERAHIGHDEFINITION_ADDR); }
		}

		/// <summary>
		/// Stores the tension anomalies transmission
		/// </summary>
		public AlarmSystemFunctionState TensionAnomaliesTransmission 
		{
			// As with the other enum settings, GetByteAsEnum reads the byte at the offset as the
			// enum, and the setter stores the enum value cast to one byte.
			get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_TENSIONANOMALIESTRANSMISSION_ADDR); }
			set { SetByte(USERPARAMS_TENSIONANOMALIESTRANSMISSION_ADDR, (byte)value); }
		}

        /// <summary>
        /// Stores plug IP media type (Audio and Video / Audio only)
        /// </summary>
        public PlugIPMediaType IPMediaType
        {
            // The media type byte is at 26 and the vocal media type at 27, next to each other.
            get { return GetByteAsEnum<PlugIPMediaType>(USERPARAMS_IPMEDIATYPE_ADDR); }
            set { SetByte(USERPARAMS_IPMEDIATYPE_ADDR, (byte)value); }
        }

        /// <summary>
        /// Stores plug vocal media type (MS705 / MS710)
        /// </summary>
        public PlugVocalMediaType VocalMediaType
        {
            get { return GetByteAsEnum<PlugVocalMediaType>(USERPARAMS_VOCALMEDIATYPE_ADDR); }
            set { SetByte(USERPARAMS_VOCALMEDIATYPE_ADDR, (byte)value); }
        }

        /// <summary>
        /// Stores the On off transmission
        /// </summary>
        public AlarmSystemFunctionState OnOffTransmission
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_ONOFFTRANSMISSION_ADDR); }
            set { SetByte(USERPARAMS_ONOFFTRANSMISSION_ADDR, (byte)value); }
        }

        /// <summary>
        /// Stores plug operation mode type (single/double)
        /// </summary>
        public PlugOperationMode OperationMode
        {
            // The operation mode byte is at 30, between the on/off transmission flag at 28 and the
            // remote monitoring call flag at 31.
            get { return GetByteAsEnum<PlugOperationMode>(USERPARAMS_OPERATIONMODE_ADDR); }
            set { SetByte(USERPARAMS_OPERATIONMODE_ADDR, (byte)value); }
        }

        /// <summary>
		/// Stores the remote monitoring call
		/// </summary>
		public AlarmSystemFunctionState RemoteMonitoringCall
		{
			get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_REMOTEMONITORINGCALL_ADDR); }
			set { SetByte(USERPARAMS_REMOTEMONITORINGCALL_ADDR, (byte)value); }
		}

        public AlarmSystemFunctionState CallCycle
        {
            // The call cycle on/off flag is at 21, separate from the first call time stored at 22
            // and 23.
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_CALLCYCLE_ADDR); }
            set { SetByte(USERPARAMS_CALLCYCLE_ADDR, (byte)value); }
        }

        public Byte FirstCallCycleHour
        {
            // The hour is stored at 22 and bounded from 0 to 23. The bounded-value helpers take
            // the maximum before the minimum, so keep that argument order.
            get { return GetByteAsBoundedValue(USERPARAMS_FIRSTCALLCYCLEHOUR_ADDR, USERPARAMS_FIRSTCALLCYCLEHOUR_MAXVALUE, USERPARAMS_FIRSTCALLCYCLEHOUR_MINVALUE); }
            set { SetByteAsBoundedValue(USERPARAMS_FIRSTCALLCYCLEHOUR_ADDR, USERPARAMS_FIRSTCALLCYCLEHOUR_MAXVALUE, USERPARAMS_FIRSTCALLCYCLEHOUR_MINVALUE, value); }
        }

        /// <summary>
        /// The static limits are int constants returned as Byte through implicit constant
        /// conversion, which compiles only while each constant fits in 0 to 255.
        /// </summary>
        public static Byte FirstCallCycleHourMin
        {
            get { return USERPARAMS_FIRSTCALLCYCLEHOUR_MINVALUE; }
        }
        public static Byte FirstCallCycleHourMax
        {
            get { return USERPARAMS_FIRSTCALLCYCLEHOUR_MAXVALUE; }
        }

        public Byte FirstCallCycleMinute
        {
            // The minute is stored at 23 and bounded from 0 to 59.
            get { return GetByteAsBoundedValue(USERPARAMS_FIRSTCALLCYCLEMINUTE_ADDR, USERPARAMS_FIRSTCALLCYCLEMINUTE_MAXVALUE, USERPARAMS_FIRSTCALLCYCLEMINUTE_MINVALUE); }
            set { SetByteAsBoundedValue(USERPARAMS_FIRSTCALLCYCLEMINUTE_ADDR, USERPARAMS_FIRSTCALLCYCLEMINUTE_MAXVALUE, USERPARAMS_FIRSTCALLCYCLEMINUTE_MINVALUE, value); }
        }

        public static Byte FirstCallCycleMinuteMin
        {
            get { return USERPARAMS_FIRSTCALLCYCLEMINUTE_MINVALUE; }
        }
        public static Byte FirstCallCycleMinuteMax
        {
            get { return USERPARAMS_FIRSTCALLCYCLEMINUTE_MAXVALUE; }
        }

        public PlugCallCyclePeriode CallCyclePeriode
        {
            // The period kind is an enum byte at 24, and the periodicity count follows at 25.
            get { return GetByteAsEnum<PlugCallCyclePeriode>(USERPARAMS_CALLCYCLEPERIODE_ADDR); }
            set { SetByte(USERPARAMS_CALLCYCLEPERIODE_ADDR, (byte)value); }
        }

        public Byte CallCyclePeriodicity
        {
            // The periodicity is bounded from 1 to 60, so unlike the hour and minute it has no
            // zero value in its range.
            get { return GetByteAsBoundedValue(USERPARAMS_CALLCYCLEPERIODICITY_ADDR, USERPARAMS_CALLCYCLEPERIODICITY_MAXVALUE, USERPARAMS_CALLCYCLEPERIODICITY_MINVALUE); }
            set { SetByteAsBoundedValue(USERPARAMS_CALLCYCLEPERIODICITY_ADDR, USERPARAMS_CALLCYCLEPERIODICITY_MAXVALUE, USERPARAMS_CALLCYCLEPERIODICITY_MINVALUE, value); }
        }

        public static Byte CallCyclePeriodicityMin
        {
            get { return USERPARAMS_CALLCYCLEPERIODICITY_MINVALUE; }
        }
        public static Byte CallCyclePeriodicityMax
        {
            get { return USERPARAMS_CALLCYCLEPERIODICITY_MAXVALUE; }
        }

        public AlarmSystemFunctionState MediaSupervisionADSL
        {
            // Media supervision uses one flag byte per medium: ADSL at 35, GSM at 36 and RTC at
            // 37.
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_MEDIASUPERVISIONADSL_START); }
            set { SetByte(USERPARAMS_MEDIASUPERVISIONADSL_START, (byte)value); }
        }
        public AlarmSystemFunctionState MediaSupervisionGSM
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_MEDIASUPERVISIONGSM_START); }
            set { SetByte(USERPARAMS_MEDIASUPERVISIONGSM_START, (byte)value); }
        }
        public AlarmSystemFunctionState MediaSupervisionRTC
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_MEDIASUPERVISIONRTC_START); }
            set { SetByte(USERPARAMS_MEDIASUPERVISIONRTC_START, (byte)value); }
        }

        /// <summary>
        /// Stores the RTC diallingcode for PABX exit
        /// </summary>
        public String RTCDiallingCodeForPABXExit
        {
            // The PABX exit code is up to 5 digit characters from 343, read and written with no
            // non-digit map.
            get { return GetStringAsDigits(USERPARAMS_RTCDIALLINGCODEFORPABXEXIT_START, USERPARAMS_RTCDIALLINGCODEFORPABXEXIT_LENGTH); }
            set { SetStringFromDigits(USERPARAMS_RTCDIALLINGCODEFORPABXEXIT_START, value, USERPARAMS_RTCDIALLINGCODEFORPABXEXIT_LENGTH); }
        }

        public static int RTCDiallingCodeForPABXExitMaxLength
        {
            get { return USERPARAMS_RTCDIALLINGCODEFORPABXEXIT_LENGTH; }
        }

        /// <summary>
        /// These limits, 0 to 99, are the same bounds GetFSKCode and SetFSKCode apply to each code
        /// byte.
        /// </summary>
        public static Byte FSKCodeMin
        {
            get { return USERPARAMS_FSKCODE_MINVALUE; }
        }
        public static Byte FSKCodeMax
        {
            get { return USERPARAMS_FSKCODE_MAXVALUE; }
        }

        public Byte RingbellsNumberBeforeRTCPickup
        {
            // This is a raw byte at 341 with no bounds check, unlike the GSM pickup count, which
            // is bounded from 0 to 5.
            get { return GetByte(USERPARAMS_RINGBELLSNUMBERBEFORERTCPICKUP_ADDR); }
            set { SetByte(USERPARAMS_RINGBELLSNUMBERBEFORERTCPICKUP_ADDR, value); }
        }
        public Byte RingbellsNumberDoubleCall
        {
            // Also a raw unbounded byte, at 342.
            get { return GetByte(USERPARAMS_RINGBELLSNUMBERDOUBLECALL_ADDR); }
            set { SetByte(USERPARAMS_RINGBELLSNUMBERDOUBLECALL_ADDR, value); }
        }

        public PlugCallCycle CorrespondentCallCycle1
        {
            // The three correspondent call cycles are consecutive bytes at 388, 389 and 390. Each
            // getter wraps the raw byte in a new PlugCallCycle, and each setter stores its Content
            // byte.
            get { return new PlugCallCycle(GetByte(USERPARAMS_CORRESPONDENTCALLCYCLE1_ADDR)); }
            set { SetByte(USERPARAMS_CORRESPONDENTCALLCYCLE1_ADDR, value.Content); }
        }
        public PlugCallCycle CorrespondentCallCycle2
        {
            get { return new PlugCallCycle(GetByte(USERPARAMS_CORRESPONDENTCALLCYCLE2_ADDR)); }
            set { SetByte(USERPARAMS_CORRESPONDENTCALLCYCLE2_ADDR, value.Content); }
        }
        public PlugCallCycle CorrespondentCallCycle3
        {
            get { return new PlugCallCycle(GetByte(USERPARAMS_CORRESPONDENTCALLCYCLE3_ADDR)); }
            set { SetByte(USERPARAMS_CORRESPONDENTCALLCYCLE3_ADDR, value.Content); }
        }

        /// <summary>
        /// These publish the correspondent field widths for callers: an 8-character default id, 5
        /// for FSK2000, 8 for ViewCom IP, 12 for the packed VDS Secure id and 25 for the number.
        /// </summary>
        public static int CorrespondentsIdDefaultMaxLength { get { return USERPARAMS_CORRESPONDENT_ID_DEFAULT_MAXLENGTH; } }
        public static int CorrespondentsIdFSK2000CodeLength { get { return USERPARAMS_CORRESPONDENT_ID_FSK2000CODE_LENGTH; } }
        public static int CorrespondentsIdViewcomIPLength { get { return USERPARAMS_CORRESPONDENT_ID_VIEWCOMIP_LENGTH; } }
        public static int CorrespondentsIdVdsSecureIpLength {  get { return USERPARAMS_CORRESPONDENT_ID_VDSSECUREIP_LENGTH; } } 
        public static int CorrespondentsNumberMaxLength { get { return USERPARAMS_CORRESPONDENT_NUMBER_LENGTH; } }

        public PlugGSMAntennaType GSMAntennaType
        {
            // The GSM antenna type is an enum byte at 40.
            get { return GetByteAsEnum<PlugGSMAntennaType>(USERPARAMS_GSMANTENNATYPE_ADDR); }
            set { SetByte(USERPARAMS_GSMANTENNATYPE_ADDR, (byte)value); }
        }

        public Byte RingbellsNumberBeforeGSMPickup
        {
            // The GSM pickup ring count is at 41 and bounded from 0 to 5.
            get { return GetByteAsBoundedValue(USERPARAMS_RINGBELLSNUMBERBEFOREGSMPICKUP_ADDR, USERPARAMS_RINGBELLSNUMBERBEFOREGSMPICKUP_MAXVALUE, USERPARAMS_RINGBELLSNUMBERBEFOREGSMPICKUP_MINVALUE); }
            set { SetByteAsBoundedValue(USERPARAMS_RINGBELLSNUMBERBEFOREGSMPICKUP_ADDR, USERPARAMS_RINGBELLSNUMBERBEFOREGSMPICKUP_MAXVALUE, USERPARAMS_RINGBELLSNUMBERBEFOREGSMPICKUP_MINVALUE, value); }
        }

        public static Byte RingbellsNumberBeforeGSMPickupMin
        {
            get { return USERPARAMS_RINGBELLSNUMBERBEFOREGSMPICKUP_MINVALUE; }
        }
        public static Byte RingbellsNumberBeforeGSMPickupMax
        {
            get { return USERPARAMS_RINGBELLSNUMBERBEFOREGSMPICKUP_MAXVALUE; }
        }

        public String GSMPINCode
        {
            // The PIN is up to 4 digit characters from 42.
            get { return GetStringAsDigits(USERPARAMS_GSMPINCODE_START, USERPARAMS_GSMPINCODE_LENGTH); }
            set { SetStringFromDigits(USERPARAMS_GSMPINCODE_START, value, USERPARAMS_GSMPINCODE_LENGTH); }
        }

        public static int GSMPINCodeMaxLength
        {
            get { return USERPARAMS_GSMPINCODE_LENGTH; }
        }

        public String GSMPUKCode
        {
            // The PUK is up to 8 digit characters from 50, ending at 57, right before the GPRS APN
            // at 58.
            get { return GetStringAsDigits(USERPARAMS_GSMPUKCODE_START, USERPARAMS_GSMPUKCODE_LENGTH); }
            set { SetStringFromDigits(USERPARAMS_GSMPUKCODE_START, value, USERPARAMS_GSMPUKCODE_LENGTH); }
        }
        
        public static int GSMPUKCodeMaxLength
        {
            get { return USERPARAMS_GSMPUKCODE_LENGTH; }
        }

        public String GPRSParameterAccessPointName
        {
            // The GPRS APN, login and password are plain strings of 25 bytes each, laid end to end
            // at 58, 83 and 108, so the password ends at 132.
            get { return GetString(USERPARAMS_GPRSPARAMETERAPN_START, USERPARAMS_GPRSPARAMETERAPN_LENGTH); }
            set { SetString(USERPARAMS_GPRSPARAMETERAPN_START, value, USERPARAMS_GPRSPARAMETERAPN_LENGTH); }
        }
        
        public static int GPRSParameterAccessPointNameMax
        {
            get { return USERPARAMS_GPRSPARAMETERAPN_LENGTH; }
        }

        public String GPRSParameterLogin
        {
            get { return GetString(USERPARAMS_GPRSPARAMETERLOGIN_START, USERPARAMS_GPRSPARAMETERLOGIN_LENGTH); }
            set { SetString(USERPARAMS_GPRSPARAMETERLOGIN_START, value, USERPARAMS_GPRSPARAMETERLOGIN_LENGTH); }
        }
        
        public static int GPRSParameterLoginMax
        {
            get { return USERPARAMS_GPRSPARAMETERLOGIN_LENGTH; }
        }

        public String GPRSParameterPassword
        {
            get { return GetString(USERPARAMS_GPRSPARAMETERPASSWORD_START, USERPARAMS_GPRSPARAMETERPASSWORD_LENGTH); }
            set { SetString(USERPARAMS_GPRSPARAMETERPASSWORD_START, value, USERPARAMS_GPRSPARAMETERPASSWORD_LENGTH); }
        }

        public static int GPRSParameterPasswordMax
        {
            get { return USERPARAMS_GPRSPARAMETERPASSWORD_LENGTH; }
        }

        public String MMSParameterAccessPointName
        {
            // The MMS APN, login, password and gateway are 25-byte strings at 133, 158, 183 and
            // 208. The URL takes 50 bytes from 233 and ends at 282, right before the port at 283.
            get { return GetString(USERPARAMS_MMSPARAMETERAPN_START, USERPARAMS_MMSPARAMETERAPN_LENGTH); }
            set { SetString(USERPARAMS_MMSPARAMETERAPN_START, value, USERPARAMS_MMSPARAMETERAPN_LENGTH); }
        }
        
        public static int MMSParameterAccessPointNameMax
        {
            get { return USERPARAMS_MMSPARAMETERAPN_LENGTH; }
        }

        public String MMSParameterLogin
        {
            get { return GetString(USERPARAMS_MMSPARAMETERLOGIN_START, USERPARAMS_MMSPARAMETERLOGIN_LENGTH); }
            set { SetString(USERPARAMS_MMSPARAMETERLOGIN_START, value, USERPARAMS_MMSPARAMETERLOGIN_LENGTH); }
        }
        
        public static int MMSParameterLoginMax
        {
            get { return USERPARAMS_MMSPARAMETERLOGIN_LENGTH; }
        }

        public String MMSParameterPassword
        {
            get { return GetString(USERPARAMS_MMSPARAMETERPASSWORD_START, USERPARAMS_MMSPARAMETERPASSWORD_LENGTH); }
            set { SetString(USERPARAMS_MMSPARAMETERPASSWORD_START, value, USERPARAMS_MMSPARAMETERPASSWORD_LENGTH); }
        }
        
        public static int MMSParameterPasswordMax
        {
            get { return USERPARAMS_MMSPARAMETERPASSWORD_LENGTH; }
        }

        public String MMSParameterGateway
        {
            get { return GetString(USERPARAMS_MMSPARAMETERGATEWAY_START, USERPARAMS_MMSPARAMETERGATEWAY_LENGTH); }
            set { SetString(USERPARAMS_MMSPARAMETERGATEWAY_START, value, USERPARAMS_MMSPARAMETERGATEWAY_LENGTH); }
        }
        
        public static int MMSParameterGatewayMax
        {
            get { return USERPARAMS_MMSPARAMETERGATEWAY_LENGTH; }
        }

        public String MMSParameterUrl
        {
            get { return GetString(USERPARAMS_MMSPARAMETERURL_START, USERPARAMS_MMSPARAMETERURL_LENGTH); }
            set { SetString(USERPARAMS_MMSPARAMETERURL_START, value, USERPARAMS_MMSPARAMETERURL_LENGTH); }
        }
        
        public static int MMSParameterUrlMax
        {
            get { return USERPARAMS_MMSPARAMETERURL_LENGTH; }
        }

        public UInt16 MMSParameterPort
        {
            // BitConverter uses the host byte order. On a little-endian host, port 8080 (0x1F90)
            // is stored as 0x90 at 283 and 0x1F at 284, and GetBytes always yields the two bytes
            // the field holds.
            get { return BitConverter.ToUInt16(GetBytes(USERPARAMS_MMSPARAMETERPORT_START,USERPARAMS_MMSPARAMETERPORT_LENGTH), 0); }
            set { SetBytes(USERPARAMS_MMSPARAMETERPORT_START, BitConverter.GetBytes(value)); }
        }

        public AlarmSystemFunctionState CreditMonitoringState
        {
            // The credit monitoring state flag is at 285, and the call type enum byte follows at
            // 286.
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_CREDITMONITORINGSTATE_ADDR); }
            set { SetByte(USERPARAMS_CREDITMONITORINGSTATE_ADDR, (byte)value); }
        }
        public PlugCreditMonitoringCallProtocol CreditMonitoringCallType
        {
            get { return GetByteAsEnum<PlugCreditMonitoringCallProtocol>(USERPARAMS_CREDITMONITORINGCALLTYPE_ADDR); }
            set { SetByte(USERPARAMS_CREDITMONITORINGCALLTYPE_ADDR, (byte)value); }
        }
        public String CreditMonitoringNumber
        {
            // The number is up to 25 characters from 287. Its non-digit map has two entries, one
            // more than the correspondent number map.
            get { return GetStringAsDigits(USERPARAMS_CREDITMONITORINGNUMBER_START, USERPARAMS_CREDITMONITORINGNUMBER_LENGTH, USERPARAMS_CREDITMONITORINGNUMBER_NONDIGITS_GET); }
            set
            {
                // Writing the number also updates the edited flag: a non-empty value sets it, and
                // null or empty clears it.
                SetStringFromDigits(USERPARAMS_CREDITMONITORINGNUMBER_START, value, USERPARAMS_CREDITMONITORINGNUMBER_LENGTH, USERPARAMS_CREDITMONITORINGNUMBER_NONDIGITS_SET);
                CreditMonitoringNumberEdited = !String.IsNullOrEmpty(value);
            }
        }
        public static int CreditMonitoringNumberMaxLength
        {
            get { return USERPARAMS_CREDITMONITORINGNUMBER_LENGTH; }
        }
        public bool CreditMonitoringNumberEdited
        {
            // The edited flag is bit 2 of byte 18, which also holds the correspondent system flag
            // in bit 0 and the service flag in bit 1, so it is read and written bit by bit.
            get { return GetBit(USERPARAMS_CREDITMONITORINGNUMBEREDITED_ADDR, USERPARAMS_CREDITMONITORINGNUMBEREDITED_GAP); }
            set { SetBit(USERPARAMS_CREDITMONITORINGNUMBEREDITED_ADDR, USERPARAMS_CREDITMONITORINGNUMBEREDITED_GAP, value); }
        }
        public String CreditMonitoringText
        {
            // The text is a plain 25-byte string from 312 that ends at 336, right before the SIM
            // validity state at 337.
            get { return GetString(USERPARAMS_CREDITMONITORINGTEXT_START, USERPARAMS_CREDITMONITORINGTEXT_LENGTH); }
            set { SetString(USERPARAMS_CREDITMONITORINGTEXT_START, value, USERPARAMS_CREDITMONITORINGTEXT_LENGTH); }
        }
        public static int CreditMonitoringTextMaxLength
        {
            get { return USERPARAMS_CREDITMONITORINGTEXT_LENGTH; }
        }

		/// <summary>
		/// Stores the SIM validity state
		/// </summary>
		public AlarmSystemFunctionState SIMValidityState 
		{
			// The SIM validity state flag is at 337.
			get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_SIMVALIDITYSTATE_ADDR); }
			set { SetByte(USERPARAMS_SIMVALIDITYSTATE_ADDR, (byte)value); }
		}

		/// <summary>
		/// Stores the SIM validity date
		/// </summary>
		public PlugSimValidityDate SIMValidityDate 
		{
			get
			{
				// The date bytes are day at 338, month at 339 and hour at 340. Each is bounded on
				// its own (hour 0 to 23, day 1 to 31, month 1 to 12), so a day of 31 with month 2
				// is not rejected here.
				var hour = GetByteAsBoundedValue(USERPARAMS_SIMVALIDITYDATEHOUR_ADDR, USERPARAMS_SIMVALIDITYDATEHOUR_MAXVALUE, USERPARAMS_SIMVALIDITYDATEHOUR_MINVALUE);
				var day = GetByteAsBoundedValue(USERPARAMS_SIMVALIDITYDATEDAY_ADDR, USERPARAMS_SIMVALIDITYDATEDAY_MAXVALUE, USERPARAMS_SIMVALIDITYDATEDAY_MINVALUE);
				var month = GetByteAsBoundedValue(USERPARAMS_SIMVALIDITYDATEMONTH_ADDR, USERPARAMS_SIMVALIDITYDATEMONTH_MAXVALUE, USERPARAMS_SIMVALIDITYDATEMONTH_MINVALUE);
				
				// The values are passed to PlugSimValidityDate in the order hour, day, month.
				return new PlugSimValidityDate(hour, day, month);
			}

			set
			{
				SetByteAsBoundedValue(USERPARAMS_SIMVALIDITYDATEHOUR_ADDR, USERPARAMS_SIMVALIDITYDATEHOUR_MAXVALUE, USERPARAMS_SIMVALIDITYDATEHOUR_MINVALUE, value.Hour);
				SetByteAsBoundedValue(USERPARAMS_SIMVALIDITYDATEDAY_ADDR, USERPARAMS_SIMVALIDITYDATEDAY_MAXVALUE, USERPARAMS_SIMVALIDITYDATEDAY_MINVALUE, value.Day);
				SetByteAsBoundedValue(USERPARAMS_SIMVALIDITYDATEMONTH_ADDR, USERPARAMS_SIMVALIDITYDATEMONTH_MAXVALUE, USERPARAMS_SIMVALIDITYDATEMONTH_MINVALUE, value.Month);
			}
		}

		public AlarmSystemFunctionState DHCPServiceState
		{
			// The DHCP service flag is at 348, just before the static IP address bytes.
			get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_DHCPSERVICESTATE_ADDR); }
			set { SetByte(USERPARAMS_DHCPSERVICESTATE_ADDR, (byte)value); }
		}
		
		/// <summary>
		/// Stores the static address
		/// </summary>
		public PlugNetworkAddress StaticIPAddress 
		{
			get
			{
				// Blocks are stored in reverse order: block4 at 349 and block1 at 352, and the
				// constructor takes block1 first. An address with Block1 = 192 and Block4 = 1
				// therefore stores 1 at 349 and 192 at 352.
				var block4 = GetByte(USERPARAMS_STATICIPADDRESSBLOCK4_ADDR);
				var block3 = GetByte(USERPARAMS_STATICIPADDRESSBLOCK3_ADDR);
				var block2 = GetByte(USERPARAMS_STATICIPADDRESSBLOCK2_ADDR);
				var block1 = GetByte(USERPARAMS_STATICIPADDRESSBLOCK1_ADDR);
				
				return new PlugNetworkAddress(block1, block2, block3, block4);
			}


			set
			{
				SetByte(USERPARAMS_STATICIPADDRESSBLOCK4_ADDR, value.Block4);
				SetByte(USERPARAMS_STATICIPADDRESSBLOCK3_ADDR, value.Block3);
				SetByte(USERPARAMS_STATICIPADDRESSBLOCK2_ADDR, value.Block2);
				SetByte(USERPARAMS_STATICIPADDRESSBLOCK1_ADDR, value.Block1);
			}
		}

		/// <summary>
		/// Stores the static subnet mask
		/// </summary>
		public PlugNetworkAddress StaticSubnetMask
		{
			get
			{
		        // The subnet mask uses the same reversed order at 353 to 356.
		        var block4 = GetByte(USERPARAMS_STATICSUBNETMASKBLOCK4_ADDR);
                var block3 = GetByte(USERPARAMS_STATICSUBNETMASKBLOCK3_ADDR);
				var block2 = GetByte(USERPARAMS_STATICSUBNETMASKBLOCK2_ADDR);
			    var block1 = GetByte(USERPARAMS_STATICSUBNETMASKBLOCK1_ADDR);
                
			    return new PlugNetworkAddress(block1, block2, block3, block4);
			}


			set
			{
				SetByte(USERPARAMS_STATICSUBNETMASKBLOCK4_ADDR, value.Block4);
				SetByte(USERPARAMS_STATICSUBNETMASKBLOCK3_ADDR, value.Block3);
				SetByte(USERPARAMS_STATICSUBNETMASKBLOCK2_ADDR, value.Block2);
				SetByte(USERPARAMS_STATICSUBNETMASKBLOCK1_ADDR, value.Block1);
			}
		}

		/// <summary>
		/// Stores the static gateway address
		/// </summary>
		public PlugNetworkAddress StaticGatewayAddress
		{
			get
			{
				// The gateway uses the same reversed order at 357 to 360.
				var block4 = GetByte(USERPARAMS_STATICGATEWAYADDRESSBLOCK4_ADDR);
				var block3 = GetByte(USERPARAMS_STATICGATEWAYADDRESSBLOCK3_ADDR);
				var block2 = GetByte(USERPARAMS_STATICGATEWAYADDRESSBLOCK2_ADDR);
				var block1 = GetByte(USERPARAMS_STATICGATEWAYADDRESSBLOCK1_ADDR);
                return new PlugNetworkAddress(block1, block2, block3, block4);
			}


			set
			{
				SetByte(USERPARAMS_STATICGATEWAYADDRESSBLOCK4_ADDR, value.Block4);
				SetByte(USERPARAMS_STATICGATEWAYADDRESSBLOCK3_ADDR, value.Block3);
				SetByte(USERPARAMS_STATICGATEWAYADDRESSBLOCK2_ADDR, value.Block2);
				SetByte(USERPARAMS_STATICGATEWAYADDRESSBLOCK1_ADDR, value.Block1);
			}
		}

		/// <summary>
		/// Stores the primary DNS address
		/// </summary>
		public PlugNetworkAddress PrimaryDNSAddress 
		{
			get
			{
				// The primary DNS uses the same reversed order at 361 to 364.
				var block4 = GetByte(USERPARAMS_PRIMARYDNSADDRESSBLOCK4_ADDR);
				var block3 = GetByte(USERPARAMS_PRIMARYDNSADDRESSBLOCK3_ADDR);
				var block2 = GetByte(USERPARAMS_PRIMARYDNSADDRESSBLOCK2_ADDR);
				var block1 = GetByte(USERPARAMS_PRIMARYDNSADDRESSBLOCK1_ADDR);
                return new PlugNetworkAddress(block1, block2, block3, block4);
			}

			set
			{
                SetByte(USERPARAMS_PRIMARYDNSADDRESSBLOCK4_ADDR, value.Block4);
                SetByte(USERPARAMS_PRIMARYDNSADDRESSBLOCK3_ADDR, value.Block3);
                SetByte(USERPARAMS_PRIMARYDNSADDRESSBLOCK2_ADDR, value.Block2);
                SetByte(USERPARAMS_PRIMARYDNSADDRESSBLOCK1_ADDR, value.Block1);
			}
		}

		/// <summary>
		/// Stores the secondary DNS
		/// </summary>
		public PlugNetworkAddress SecondaryDNSAddress
		{
			get
			{
                // The secondary DNS uses the same reversed order at 365 to 368. The constants mark
                // 255 as the empty value, and these properties pass it through unchanged.
                var block4 = GetByte(USERPARAMS_SECONDARYDNSADDRESSBLOCK4_ADDR);
                var block3 = GetByte(USERPARAMS_SECONDARYDNSADDRESSBLOCK3_ADDR);
                var block2 = GetByte(USERPARAMS_SECONDARYDNSADDRESSBLOCK2_ADDR);
                var block1 = GetByte(USERPARAMS_SECONDARYDNSADDRESSBLOCK1_ADDR);
				return new PlugNetworkAddress(block1, block2, block3, block4);
			}

			set
			{
                SetByte(USERPARAMS_SECONDARYDNSADDRESSBLOCK4_ADDR, value.Block4);
                SetByte(USERPARAMS_SECONDARYDNSADDRESSBLOCK3_ADDR, value.Block3);
                SetByte(USERPARAMS_SECONDARYDNSADDRESSBLOCK2_ADDR, value.Block2);
                SetByte(USERPARAMS_SECONDARYDNSADDRESSBLOCK1_ADDR, value.Block1);
			}
		}

        /// <summary>
        /// Stores plug vocal language type
        /// </summary>
        public AlarmSystemVocalLanguage PlugVocalLanguage
        {
            // The vocal language is an enum byte at 16.
            get { return GetByteAsEnum<AlarmSystemVocalLanguage>(USERPARAMS_PLUGVOCALLANGUAGE_ADDR); }
            set { SetByte(USERPARAMS_PLUGVOCALLANGUAGE_ADDR, (byte)value); }
        }

        /// <summary>
        /// Stores the 'correspondent service'
        /// </summary>
        public PlugCorrespondentSystem CorrespondentService
        {
            // This delegates to GetCorrespondentService, so reading can throw MemoryAreaException
            // when the flag and strings disagree. Writing can throw ArgumentNullException or
            // MemoryAreaException from SetCorrespondentService.
            get { return GetCorrespondentService(); }
            set { SetCorrespondentService(value); }
        }
        /// <summary>
        /// Stores the DownloadAccessInstaller
        /// </summary>
        public PlugDownloadAccessType DownloadAccessInstaller
        {
            // Installer access at 32 and monitoring operator access at 33 use
            // PlugDownloadAccessType, while client access at 34 is an on/off flag.
            get { return GetByteAsEnum<PlugDownloadAccessType>(USERPARAMS_DOWNLOADACCESSINSTALLER_ADDR); }
            set { SetByte(USERPARAMS_DOWNLOADACCESSINSTALLER_ADDR, (byte)value); }
        }
        /// <summary>
        /// Stores the DownloadAccessMonitoringOperator
        /// </summary>
        public PlugDownloadAccessType DownloadAccessMonitoringOperator
        {
            get { return GetByteAsEnum<PlugDownloadAccessType>(USERPARAMS_DOWNLOADACCESSMONITORINGOPERATOR_ADDR); }
            set { SetByte(USERPARAMS_DOWNLOADACCESSMONITORINGOPERATOR_ADDR, (byte)value); }
        }
        /// <summary>
        /// Stores the DownloadAccessClient
        /// </summary>
        public AlarmSystemFunctionState DownloadAccessClient
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_DOWNLOADACCESSCLIENT_ADDR); }
            set { SetByte(USERPARAMS_DOWNLOADACCESSCLIENT_ADDR, (byte)value); }
        }
        /// <summary>
		/// Stores the alarm movie saving
		/// </summary>
		public AlarmSystemFunctionState AlarmMovieSaving 
		{ 
			// Alarm movie saving is at 38 and alarm routing at 39.
			get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_ALARMMOVIESAVING_ADDR); }
			set { SetByte(USERPARAMS_ALARMMOVIESAVING_ADDR, (byte)value); }
		}

        /// <summary>
        /// Stores the alarm routing
        /// </summary>
        public AlarmSystemFunctionState AlarmRouting
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_ALARMROUTING_ADDR); }
            set { SetByte(USERPARAMS_ALARMROUTING_ADDR, (byte)value); }
        }

        /// <summary>
        /// Stores the automatic time adjustment
        /// </summary>
        public AlarmSystemFunctionState AutomaticTimeAdjustement
        {
            // Automatic time adjustment is at 369 and automatic connection to the monitor at 370.
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_AUTOMATICTIMEADJUSTMENT_ADDR); }
            set { SetByte(USERPARAMS_AUTOMATICTIMEADJUSTMENT_ADDR, (byte)value); }
        }

        /// <summary>
        /// Stores the automatic connexion to monitor
        /// </summary>
        public AlarmSystemFunctionState AutomaticConnexionToMonitor
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_AUTOMATICCONNEXIONTOMONITOR_ADDR); }
            set { SetByte(USERPARAMS_AUTOMATICCONNEXIONTOMONITOR_ADDR, (byte)value); }
        }

        /// <summary>
        /// Stores the address monitor
        /// </summary>
        public PlugNetworkAddress AddressMonitor
        {
            get
            {
                // The monitor address uses the same reversed block order at 371 to 374.
                var block4 = GetByte(USERPARAMS_ADDRESSMONITORBLOCK4_ADDR);
                var block3 = GetByte(USERPARAMS_ADDRESSMONITORBLOCK3_ADDR);
                var block2 = GetByte(USERPARAMS_ADDRESSMONITORBLOCK2_ADDR);
                var block1 = GetByte(USERPARAMS_ADDRESSMONITORBLOCK1_ADDR);
                return new PlugNetworkAddress(block1, block2, block3, block4);
            }

            set
            {
                SetByte(USERPARAMS_ADDRESSMONITORBLOCK4_ADDR, value.Block4);
                SetByte(USERPARAMS_ADDRESSMONITORBLOCK3_ADDR, value.Block3);
                SetByte(USERPARAMS_ADDRESSMONITORBLOCK2_ADDR, value.Block2);
                SetByte(USERPARAMS_ADDRESSMONITORBLOCK1_ADDR, value.Block1);
            }
        }

        public UInt16 IpPortMonitor
        {
            // The monitor port is two bytes at 375 and 376 in host byte order, as with the MMS
            // port.
            get { return BitConverter.ToUInt16(GetBytes(USERPARAMS_IPPORTMONITOR_START, USERPARAMS_IPPORTMONITOR_LENGTH), 0); }
            set { SetBytes(USERPARAMS_IPPORTMONITOR_START, BitConverter.GetBytes(value)); }
        }

        public UInt16 ViewcomIpPortMonitor
        {
            // The ViewCom IP monitor port is two bytes at 377 and 378 in host byte order.
            get { return BitConverter.ToUInt16(GetBytes(USERPARAMS_VIEWCOMIPPORTMONITOR_START, USERPARAMS_VIEWCOMIPPORTMONITOR_LENGTH), 0); }
            set { SetBytes(USERPARAMS_VIEWCOMIPPORTMONITOR_START, BitConverter.GetBytes(value)); }
        }

        #endregion //Public Properties

        #region Constructors
        public MemoryAreaPlugUserParameters003Bo(Byte[] content)
			: base(content)
		{
		}

        public MemoryAreaPlugUserParameters003Bo(MemoryAreaBo memoryArea)
			: base(memoryArea)
		{
		}

		/// <summary>
		/// Resolves the memory area from the parameter dictionary through GetParameterMemoryArea,
		/// then chains to the MemoryAreaBo constructor.
		/// </summary>
		public MemoryAreaPlugUserParameters003Bo(IDictionary<String, Object> parameters)
            : this(GetParameterMemoryArea(parameters))
		{
		}
		#endregion	// Constructors
		#region Public Methods
		/// <summary>
		/// Retrieves the FSK code the user wants to access
		/// </summary>
		/// <param name="fskCodeType">fsk code type</param>
		public Byte GetFSKCode(PlugFSKCode fskCodeType)
		{
			// The address is 772 plus the enum value, so a PlugFSKCode of 2 reads byte 774. Adding
			// an int to an enum yields the enum type in C#, so the sum is cast back to Int32
			// through the Constant alias. Each code is one byte bounded from 0 to 99.
			return GetByteAsBoundedValue((Constant)(USERPARAMS_FSKCODE_START + fskCodeType), USERPARAMS_FSKCODE_MAXVALUE, USERPARAMS_FSKCODE_MINVALUE);
		}

		/// <summary>
		/// Stores the FSK code in the memory area business object.
		/// </summary>
		public void SetFSKCode(PlugFSKCode fskCodeType, Byte code) 
		{
			// The write uses the same address rule and bounds as GetFSKCode, so each code type
			// owns one byte from 772 upward.
			SetByteAsBoundedValue((Constant)(USERPARAMS_FSKCODE_START + fskCodeType), USERPARAMS_FSKCODE_MAXVALUE, USERPARAMS_FSKCODE_MINVALUE, code); 
		}
        #endregion // Public Methods

    }
}
