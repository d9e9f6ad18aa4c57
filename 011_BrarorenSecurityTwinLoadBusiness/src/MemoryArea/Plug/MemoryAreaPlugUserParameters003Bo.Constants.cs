using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug
{
	public partial class MemoryAreaPlugUserParameters003Bo
	{
		#region Constants
		/// <summary>
		/// Plug firmware version major address
		/// </summary>
		protected const int USERPARAMS_PLUGFIRMWAREVERSION_MAJOR_ADDR = 815;

		/// <summary>
		/// Plug firmware version minor address
		/// </summary>
		protected const int USERPARAMS_PLUGFIRMWAREVERSION_MINOR_ADDR = 816;

		/// <summary>
		/// Plug firmware version build address
		/// </summary>
		protected const int USERPARAMS_PLUGFIRMWAREVERSION_BUILD_ADDR = 817;

		/// <summary>
		/// Camera high definition address
		/// </summary>
		protected const int USERPARAMS_PLUGCAMERAHIGHDEFINITION_ADDR = 387;

		/// <summary>
		/// Tension anomalies transmission address
		/// </summary>
		protected const int USERPARAMS_TENSIONANOMALIESTRANSMISSION_ADDR = 19;

		/// <summary>
		/// Media type (Audio and Video / Audio only) address 
		/// </summary>
		protected const int USERPARAMS_IPMEDIATYPE_ADDR = 26;

		/// <summary>
		/// Vocal type (MS705 / MS710) address 
		/// </summary>
		protected const int USERPARAMS_VOCALMEDIATYPE_ADDR = 27;

		/// <summary>
		/// On off transmission address
		/// </summary>
		protected const int USERPARAMS_ONOFFTRANSMISSION_ADDR = 28;

		/// <summary>
		/// Operational mode (single/double) address
		/// </summary>
		protected const int USERPARAMS_OPERATIONMODE_ADDR = 30;

		/// <summary>
		/// Authorize the user to call his plug address
		/// </summary>
		protected const int USERPARAMS_REMOTEMONITORINGCALL_ADDR = 31;

		/// <summary>
		/// Call cycle address field
		/// </summary>
		protected const int USERPARAMS_CALLCYCLE_ADDR = 21;

		/// <summary>
		/// First call cycle hour address field
		/// </summary>
		protected const int USERPARAMS_FIRSTCALLCYCLEHOUR_ADDR = 22;

		/// <summary>
		/// First call cycle hour maximum value
		/// </summary>
		protected const int USERPARAMS_FIRSTCALLCYCLEHOUR_MAXVALUE = 23;

		/// <summary>
		/// First call cycle hour minimum value
		/// </summary>
		protected const int USERPARAMS_FIRSTCALLCYCLEHOUR_MINVALUE = 0;

		/// <summary>
		/// First call cycle minute address field
		/// </summary>
		protected const int USERPARAMS_FIRSTCALLCYCLEMINUTE_ADDR = 23;

		/// <summary>
		/// First call cycle minute maximum value
		/// </summary>
		protected const int USERPARAMS_FIRSTCALLCYCLEMINUTE_MAXVALUE = 59;

		/// <summary>
		/// First call cycle minute minimum value
		/// </summary>
		protected const int USERPARAMS_FIRSTCALLCYCLEMINUTE_MINVALUE = 0;

		/// <summary>
		/// Call cycle periode
		/// </summary>
		protected const int USERPARAMS_CALLCYCLEPERIODE_ADDR = 24;

		/// <summary>
		/// Call cyle periodicity
		/// </summary>
		protected const int USERPARAMS_CALLCYCLEPERIODICITY_ADDR = 25;

		/// <summary>
		/// Call cyle periodicity maximum value
		/// </summary>
		protected const int USERPARAMS_CALLCYCLEPERIODICITY_MAXVALUE = 60;

		/// <summary>
		/// Call cyle periodicity minimum value
		/// </summary>
		protected const int USERPARAMS_CALLCYCLEPERIODICITY_MINVALUE = 1;

		/// <summary>
		/// Media supervision ADSL field
		/// </summary>
		protected const int USERPARAMS_MEDIASUPERVISIONADSL_START = 35;

		/// <summary>
		/// Media supervision GSM field
		/// </summary>
		protected const int USERPARAMS_MEDIASUPERVISIONGSM_START = 36;

		/// <summary>
		/// Media supervision RTC field
		/// </summary>
		protected const int USERPARAMS_MEDIASUPERVISIONRTC_START = 37;

		/// <summary>
		/// Address field where the RTC diallingcode for PABX exit is defined
		/// </summary>
		protected const int USERPARAMS_RTCDIALLINGCODEFORPABXEXIT_START = 343;

		/// <summary>
		/// RTC diallingcode for PABX exit characters length
		/// </summary>
		protected const int USERPARAMS_RTCDIALLINGCODEFORPABXEXIT_LENGTH = 5;

		/// <summary>
		/// FSK code field
		/// </summary>
		protected const int USERPARAMS_FSKCODE_START = 772;

		/// <summary>
		/// FSK code legth
		/// </summary>
		protected const int USERPARAMS_FSKCODE_LENGTH = 1;

		/// <summary>
		/// FSK code minimum value
		/// </summary>
		protected const int USERPARAMS_FSKCODE_MINVALUE = 0;

		/// <summary>
		/// FSK code max value
		/// </summary>
		protected const int USERPARAMS_FSKCODE_MAXVALUE = 99;

		/// <summary>
		/// Ringbells number before the PABX picks up (max 254 or invalid)
		/// </summary>
		protected const int USERPARAMS_RINGBELLSNUMBERBEFORERTCPICKUP_ADDR = 341;

		/// <summary>
		/// Ringbells number double call address (max 254 or invalid)
		/// </summary>
		protected const int USERPARAMS_RINGBELLSNUMBERDOUBLECALL_ADDR = 342;

		/// <summary>
		/// Correspondent call cycle field (255 for empty)
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENTCALLCYCLE1_ADDR = 388;

		/// <summary>
		/// Correspondent call cycle field (255 for empty)
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENTCALLCYCLE2_ADDR = 389;

		/// <summary>
		/// Correspondent call cycle field (255 for empty)
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENTCALLCYCLE3_ADDR = 390;

		/// <summary>
		/// Correspondent field
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENT_START = 392;

		/// <summary>
		/// Correspondent activated byte
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENT_ACTIVATED_BYTE = 17;

		/// <summary>
		/// Correspondent system field
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENT_SYSTEM_START = 696;

		/// <summary>
		/// Correspondent system activated byte
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENT_SYSTEM_ACTIVATED_BYTE = 18;

		/// <summary>
		/// Correspondent system activated gap
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENT_SYSTEM_ACTIVATED_GAP = 0;

		/// <summary>
		/// Correspondent length
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENT_LENGTH = 38;

		/// <summary>
		/// Correspondent protocol field gap
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENT_CALLPROTOCOL_GAP = 0;

		/// <summary>
		/// Correspondent id field gap
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENT_ID_GAP = 5;

		/// <summary>
		/// Correspondent id field default max length
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENT_ID_DEFAULT_MAXLENGTH = 8;

		/// <summary>
		/// Correspondent id contactid field length
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENT_ID_CONTACTID_LENGTH = 4;

		/// <summary>
		/// Correspondent id fsk2000 field length
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENT_ID_FSK2000CODE_LENGTH = 5;

		/// <summary>
		/// Correspondent id viewcom field length
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENT_ID_VIEWCOMIP_LENGTH = 8;

        /// <summary>
        /// Correspondent id VDS secure IP field length
        /// </summary>
        protected const int USERPARAMS_CORRESPONDENT_ID_VDSSECUREIP_LENGTH = 12;

		/// <summary>
		/// Correspondent listener field gap
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENT_LISTENER_GAP = 1;

		/// <summary>
		/// Correspondent number field gap
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENT_NUMBER_GAP = 13;

		/// <summary>
		/// Correspondent number field length
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENT_NUMBER_LENGTH = 25;

		/// <summary>
		/// Correspondent number ip address field length
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENT_NUMBER_IPADDRESS_LENGTH = 12;

		/// <summary>
		/// Correspondent number ip address inner struct block length field length
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENT_NUMBER_IPADDRESS_INNERSTRUCTLENGTH = 3;

		/// <summary>
		/// Correspondent number ip address leading
		/// </summary>
		protected const char USERPARAMS_CORRESPONDENT_NUMBER_IPADDRESS_LEADING = '0';

		/// <summary>
		/// Correspondent number ip address separator
		/// </summary>
		protected const char USERPARAMS_CORRESPONDENT_NUMBER_IPADDRESS_SEPARATOR = '.';

		/// <summary>
		/// GSM antenna type field
		/// </summary>
		protected const int USERPARAMS_GSMANTENNATYPE_ADDR = 40;

		/// <summary>
		/// Ringbells number before the GSM module picks up (max 5)
		/// </summary>
		protected const int USERPARAMS_RINGBELLSNUMBERBEFOREGSMPICKUP_ADDR = 41;

		/// <summary>
		/// Ringbells number before the GSM module picks up minimum value
		/// </summary>
		protected const int USERPARAMS_RINGBELLSNUMBERBEFOREGSMPICKUP_MINVALUE = 0;

		/// <summary>
		/// Ringbells number before the GSM module picks up maximum value
		/// </summary>
		protected const int USERPARAMS_RINGBELLSNUMBERBEFOREGSMPICKUP_MAXVALUE = 5;

		/// <summary>
		/// GSM PIN code field
		/// </summary>
		protected const int USERPARAMS_GSMPINCODE_START = 42;

		/// <summary>
		/// GSM PIN code length
		/// </summary>
		protected const int USERPARAMS_GSMPINCODE_LENGTH = 4;

		/// <summary>
		/// GSM PUK code field
		/// </summary>
		protected const int USERPARAMS_GSMPUKCODE_START = 50;

		/// <summary>
		/// GSM PUK code length
		/// </summary>
		protected const int USERPARAMS_GSMPUKCODE_LENGTH = 8;

		/// <summary>
		/// GPRS parameter APN field
		/// </summary>
		protected const int USERPARAMS_GPRSPARAMETERAPN_START = 58;

		/// <summary>
		/// GPRS parameter APN length
		/// </summary>
		protected const int USERPARAMS_GPRSPARAMETERAPN_LENGTH = 25;

		/// <summary>
		/// GPRS parameter login field
		/// </summary>
		protected const int USERPARAMS_GPRSPARAMETERLOGIN_START = 83;

		/// <summary>
		/// GPRS parameter login length
		/// </summary>
		protected const int USERPARAMS_GPRSPARAMETERLOGIN_LENGTH = 25;

		/// <summary>
		/// GPRS parameter password field
		/// </summary>
		protected const int USERPARAMS_GPRSPARAMETERPASSWORD_START = 108;

		/// <summary>
		/// GPRS parameter password length
		/// </summary>
		protected const int USERPARAMS_GPRSPARAMETERPASSWORD_LENGTH = 25;

		/// <summary>
		/// MMS parameter APN field
		/// </summary>
		protected const int USERPARAMS_MMSPARAMETERAPN_START = 133;

		/// <summary>
		/// MMS parameter APN length
		/// </summary>
		protected const int USERPARAMS_MMSPARAMETERAPN_LENGTH = 25;

		/// <summary>
		/// MMS parameter login field
		/// </summary>
		protected const int USERPARAMS_MMSPARAMETERLOGIN_START = 158;

		/// <summary>
		/// MMS parameter login length
		/// </summary>
		protected const int USERPARAMS_MMSPARAMETERLOGIN_LENGTH = 25;

		/// <summary>
		/// MMS parameter password field
		/// </summary>
		protected const int USERPARAMS_MMSPARAMETERPASSWORD_START = 183;

		/// <summary>
		/// MMS parameter password length
		/// </summary>
		protected const int USERPARAMS_MMSPARAMETERPASSWORD_LENGTH = 25;

		/// <summary>
		/// MMS parameter gateway field
		/// </summary>
		protected const int USERPARAMS_MMSPARAMETERGATEWAY_START = 208;

		/// <summary>
		/// MMS parameter gateway length
		/// </summary>
		protected const int USERPARAMS_MMSPARAMETERGATEWAY_LENGTH = 25;

		/// <summary>
		/// MMS parameter url field
		/// </summary>
		protected const int USERPARAMS_MMSPARAMETERURL_START = 233;

		/// <summary>
		/// MMS parameter url length
		/// </summary>
		protected const int USERPARAMS_MMSPARAMETERURL_LENGTH = 50;

		/// <summary>
		/// MMS parameter port field
		/// </summary>
		protected const int USERPARAMS_MMSPARAMETERPORT_START = 283;

		/// <summary>
		/// MMS parameter port length
		/// </summary>
		protected const int USERPARAMS_MMSPARAMETERPORT_LENGTH = 2;

		/// <summary>
		/// Credit monitoring state address
		/// </summary>
		protected const int USERPARAMS_CREDITMONITORINGSTATE_ADDR = 285;

		/// <summary>
		/// Credit monitoring call type address
		/// </summary>
		protected const int USERPARAMS_CREDITMONITORINGCALLTYPE_ADDR = 286;

		/// <summary>
		/// Credit monitoring number field
		/// </summary>
		protected const int USERPARAMS_CREDITMONITORINGNUMBER_START = 287;

		/// <summary>
		/// Credit monitoring number length 
		/// </summary>
		protected const int USERPARAMS_CREDITMONITORINGNUMBER_LENGTH = 25;

		/// <summary>
		/// Credit monitoring number edited byte
		/// </summary>
		protected const int USERPARAMS_CREDITMONITORINGNUMBEREDITED_ADDR = 18;

		/// <summary>
		/// Credit monitoring number edited gap
		/// </summary>
		protected const int USERPARAMS_CREDITMONITORINGNUMBEREDITED_GAP = 2;

		/// <summary>
		/// Credit monitoring text field
		/// </summary>
		protected const int USERPARAMS_CREDITMONITORINGTEXT_START = 312;

		/// <summary>
		/// Credit monitoring text length
		/// </summary>
		protected const int USERPARAMS_CREDITMONITORINGTEXT_LENGTH = 25;

		/// <summary>
		/// SIM validity state address
		/// </summary>
		protected const int USERPARAMS_SIMVALIDITYSTATE_ADDR = 337;

		/// <summary>
		/// SIM validity date hour address
		/// </summary>
		protected const int USERPARAMS_SIMVALIDITYDATEHOUR_ADDR = 340;

		/// <summary>
		/// SIM validity date hour minimum value
		/// </summary>
		protected const int USERPARAMS_SIMVALIDITYDATEHOUR_MINVALUE = 0;

		/// <summary>
		/// SIM validity date hour maximum value
		/// </summary>
		protected const int USERPARAMS_SIMVALIDITYDATEHOUR_MAXVALUE = 23;

		/// <summary>
		/// SIM validity date day address
		/// </summary>
		protected const int USERPARAMS_SIMVALIDITYDATEDAY_ADDR = 338;

		/// <summary>
		/// SIM validity date day minimum value
		/// </summary>
		protected const int USERPARAMS_SIMVALIDITYDATEDAY_MINVALUE = 1;

		/// <summary>
		/// SIM validity date day maximum value
		/// </summary>
		protected const int USERPARAMS_SIMVALIDITYDATEDAY_MAXVALUE = 31;

		/// <summary>
		/// SIM validity date month address
		/// </summary>
		protected const int USERPARAMS_SIMVALIDITYDATEMONTH_ADDR = 339;

		/// <summary>
		/// SIM validity date month minimum value
		/// </summary>
		protected const int USERPARAMS_SIMVALIDITYDATEMONTH_MINVALUE = 1;

		/// <summary>
		/// SIM validity date month maximum value
		/// </summary>
		protected const int USERPARAMS_SIMVALIDITYDATEMONTH_MAXVALUE = 12;

		/// <summary>
		/// DHCP service state address
		/// </summary>
		protected const int USERPARAMS_DHCPSERVICESTATE_ADDR = 348;

		/// <summary>
		/// Static IP address field block4 (255 for empty)
		/// </summary>
		protected const int USERPARAMS_STATICIPADDRESSBLOCK4_ADDR = 349;

		/// <summary>
		/// Static IP address field block3 (255 for empty)
		/// </summary>
		protected const int USERPARAMS_STATICIPADDRESSBLOCK3_ADDR = 350;

		/// <summary>
		/// Static IP address field block2 (255 for empty)
		/// </summary>
		protected const int USERPARAMS_STATICIPADDRESSBLOCK2_ADDR = 351;

		/// <summary>
		/// Static IP address field block1 (255 for empty)
		/// </summary>
		protected const int USERPARAMS_STATICIPADDRESSBLOCK1_ADDR = 352;

		/// <summary>
		/// Static subnet mask block4 (255 for empty)
		/// </summary>
		protected const int USERPARAMS_STATICSUBNETMASKBLOCK4_ADDR = 353;

		/// <summary>
		/// Static subnet mask block3 (255 for empty)
		/// </summary>
		protected const int USERPARAMS_STATICSUBNETMASKBLOCK3_ADDR = 354;

		/// <summary>
		/// Static subnet mask block2 (255 for empty)
		/// </summary>
		protected const int USERPARAMS_STATICSUBNETMASKBLOCK2_ADDR = 355;

		/// <summary>
		/// Static subnet mask block1 (255 for empty)
		/// </summary>
		protected const int USERPARAMS_STATICSUBNETMASKBLOCK1_ADDR = 356;

		/// <summary>
		/// Static gateway address block4 (255 for empty)
		/// </summary>
		protected const int USERPARAMS_STATICGATEWAYADDRESSBLOCK4_ADDR = 357;

		/// <summary>
		/// Static gateway address block3 (255 for empty)
		/// </summary>
		protected const int USERPARAMS_STATICGATEWAYADDRESSBLOCK3_ADDR = 358;

		/// <summary>
		/// Static gateway address block2 (255 for empty)
		/// </summary>
		protected const int USERPARAMS_STATICGATEWAYADDRESSBLOCK2_ADDR = 359;

		/// <summary>
		/// Static gateway address block1 (255 for empty)
		/// </summary>
		protected const int USERPARAMS_STATICGATEWAYADDRESSBLOCK1_ADDR = 360;

		/// <summary>
		/// Primary DNS address block4 (255 for empty)
		/// </summary>
		protected const int USERPARAMS_PRIMARYDNSADDRESSBLOCK4_ADDR = 361;

		/// <summary>
		/// Primary DNS address block3 (255 for empty)
		/// </summary>
		protected const int USERPARAMS_PRIMARYDNSADDRESSBLOCK3_ADDR = 362;

		/// <summary>
		/// Primary DNS address block2 (255 for empty)
		/// </summary>
		protected const int USERPARAMS_PRIMARYDNSADDRESSBLOCK2_ADDR = 363;

		/// <summary>
		/// Primary DNS address block1 (255 for empty)
		/// </summary>
		protected const int USERPARAMS_PRIMARYDNSADDRESSBLOCK1_ADDR = 364;

		/// <summary>
		/// Secondary DNS address block4 (255 for empty)
		/// </summary>
		protected const int USERPARAMS_SECONDARYDNSADDRESSBLOCK4_ADDR = 365;

		/// <summary>
		/// Secondary DNS address block3 (255 for empty)
		/// </summary>
		protected const int USERPARAMS_SECONDARYDNSADDRESSBLOCK3_ADDR = 366;

		/// <summary>
		/// Secondary DNS address block2 (255 for empty)
		/// </summary>
		protected const int USERPARAMS_SECONDARYDNSADDRESSBLOCK2_ADDR = 367;

		/// <summary>
		/// Secondary DNS address block1 (255 for empty)
		/// </summary>
		protected const int USERPARAMS_SECONDARYDNSADDRESSBLOCK1_ADDR = 368;

		/// <summary>
		/// Plug vocal language address 
		/// </summary>
		protected const int USERPARAMS_PLUGVOCALLANGUAGE_ADDR = 16;

		/// <summary>
		/// Correspondent service field
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENT_SERVICE_START = 734;

		/// <summary>
		/// Correspondent service activated byte
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENT_SERVICE_ACTIVATED_BYTE = 18;

		/// <summary>
		/// Correspondent service activated gap
		/// </summary>
		protected const int USERPARAMS_CORRESPONDENT_SERVICE_ACTIVATED_GAP = 1;

		/// <summary>
		/// Download access installer address
		/// </summary>
		protected const int USERPARAMS_DOWNLOADACCESSINSTALLER_ADDR = 32;

		/// <summary>
		/// Download access monitoring operator address
		/// </summary>
		protected const int USERPARAMS_DOWNLOADACCESSMONITORINGOPERATOR_ADDR = 33;

		/// <summary>
		/// Download access Client address
		/// </summary>
		protected const int USERPARAMS_DOWNLOADACCESSCLIENT_ADDR = 34;

		/// <summary>
		/// Alarm movie saving address
		/// </summary>
		protected const int USERPARAMS_ALARMMOVIESAVING_ADDR = 38;

		/// <summary>
		/// Alarm routing address
		/// </summary>
		protected const int USERPARAMS_ALARMROUTING_ADDR = 39;

		/// <summary>
		/// Automatic time adjustment address
		/// </summary>
		protected const int USERPARAMS_AUTOMATICTIMEADJUSTMENT_ADDR = 369;

		/// <summary>
		/// Automatic connexion to monitoring address
		/// </summary>
		protected const int USERPARAMS_AUTOMATICCONNEXIONTOMONITOR_ADDR = 370;

		/// <summary>
		/// Address monitor block4 address
		/// </summary>
		protected const int USERPARAMS_ADDRESSMONITORBLOCK4_ADDR = 371;

		/// <summary>
		/// Address monitor block3 address
		/// </summary>
		protected const int USERPARAMS_ADDRESSMONITORBLOCK3_ADDR = 372;

		/// <summary>
		/// Address monitor block2 address
		/// </summary>
		protected const int USERPARAMS_ADDRESSMONITORBLOCK2_ADDR = 373;

		/// <summary>
		/// Address monitor block1 address
		/// </summary>
		protected const int USERPARAMS_ADDRESSMONITORBLOCK1_ADDR = 374;

		/// <summary>
		/// IP port monitor start address
		/// </summary>
		protected const int USERPARAMS_IPPORTMONITOR_START = 375;

		/// <summary>
		/// IP port monitor length
		/// </summary>
		protected const int USERPARAMS_IPPORTMONITOR_LENGTH = 2;

		/// <summary>
		/// VIEWCOM IP port monitor field
		/// </summary>
		protected const int USERPARAMS_VIEWCOMIPPORTMONITOR_START = 377;

		/// <summary>
		/// VIEWCOM IP port monitor length field
		/// </summary>
		protected const int USERPARAMS_VIEWCOMIPPORTMONITOR_LENGTH = 2;

		/// <summary>
		/// Contact ID ids accept the letters with codes 66 to 70 and store them as the values 11 to
		/// 15; the GET table below reverses this mapping.
		/// </summary>
		protected static readonly IDictionary<byte, byte> USERPARAMS_CORRESPONDENT_ID_CONTACTID_NONDIGITS_SET = new Dictionary<byte, byte>
																													{
																															{ 66, 11 },
																															{ 67, 12 },
																															{ 68, 13 },
																															{ 69, 14 },
																															{ 70, 15 }
																													};

		protected static readonly IDictionary<byte, byte> USERPARAMS_CORRESPONDENT_ID_CONTACTID_NONDIGITS_GET = new Dictionary<byte, byte>
																													{
																															{ 11, 66 },
																															{ 12, 67 },
																															{ 13, 68 },
																															{ 14, 69 },
																															{ 15, 70 }
																													};

		/// <summary>
		/// Dial numbers store '#' (code 35) as value 10; the GET table reverses it.
		/// </summary>
		protected static readonly IDictionary<byte, byte> USERPARAMS_CORRESPONDENT_NUMBER_NONDIGITS_SET = new Dictionary<byte, byte>
																											 {
																													 { 35, 10 }
																											 };

		protected static readonly IDictionary<byte, byte> USERPARAMS_CORRESPONDENT_NUMBER_NONDIGITS_GET = new Dictionary<byte, byte>
																											 {
																													 { 10, 35 }
																											 };

		/// <summary>
		/// The credit monitoring number also accepts '*' (code 42), stored as value 11.
		/// </summary>
		protected static readonly IDictionary<byte, byte> USERPARAMS_CREDITMONITORINGNUMBER_NONDIGITS_SET = new Dictionary<byte, byte>
																															 {
																																	 { 35, 10 },
																																	 { 42, 11 }
																															 };

		protected static readonly IDictionary<byte, byte> USERPARAMS_CREDITMONITORINGNUMBER_NONDIGITS_GET = new Dictionary<byte, byte>
																															 {
																																	 { 10, 35 },
																																	 { 11, 42 }
																															 };
		#endregion	// Constants
	}
}
