/*
 * Exposes a plug's after-sales-service memory area, in the layout tagged with descriptor 04, as 52
 * named integer counters. Each counter is a pair of constants, a start offset and a two-byte
 * length, plus a read-only property that passes that pair to the inherited
 * GetNumberFromBytesReversed helper. The counters sit back to back from offset 0x0010 through
 * 0x0077, so nothing in this class reads the first sixteen bytes of the area. Instances can be
 * built from raw bytes, from an existing MemoryAreaBo, or from a parameter dictionary that is
 * first turned into a MemoryAreaBo. All three paths end in a base constructor, and after that the
 * properties can be read in any order.
 */
using System;
using System.Collections.Generic;

using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug
{
    /// <summary>
    /// The three attributes label the class with the plug device type, the descriptor value 04
    /// (matching the 004 in the class name) and the after-sales-service area kind. No code in this
    /// class reads them. Changing one changes how the class is labelled, not how its bytes are
    /// parsed.
    /// </summary>
    [TypeDevice(TypeDevice.Plug)]

    [Descriptor(04)]
    [TypeMemoryArea(TypeMemoryArea.AfterSalesServicePlug)]
    public class MemoryAreaPlugAfterSalesServicePlug004Bo : MemoryAreaPlugAfterSalesServicePlugBo
    {
        /// <summary>
        /// Offsets are byte positions within the area content, and every field here is two bytes
        /// long. Each START equals the previous START plus its LENGTH, so the fields neither
        /// overlap nor leave gaps: 0x0010 + 0x0002 = 0x0012, which is where the next counter
        /// begins. Keep that chain intact when inserting or moving a field, or two getters will
        /// read overlapping bytes.
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_POWER_ON_RESET_START = 0x0010;
        private const int AFTER_SALES_SERVICE_COUNTER_POWER_ON_RESET_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_HW_RESET_START = 0x0012;
        private const int AFTER_SALES_SERVICE_COUNTER_HW_RESET_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_RESET_WATCHDOG_START = 0x0014;
        private const int AFTER_SALES_SERVICE_COUNTER_RESET_WATCHDOG_LENGTH = 0x0002;

        /// <summary>
        /// The OK and KO counters for the same event sit in adjacent slots, 0x0016 and 0x0018. They
        /// are read independently, and nothing here relates one to the other.
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_OK_START = 0x0016;
        private const int AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_OK_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_KO_START = 0x0018;
        private const int AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_KO_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_LOSS_SECTOR_START = 0x001A;
        private const int AFTER_SALES_SERVICE_COUNTER_LOSS_SECTOR_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_LOSS_IP_LINKS_START = 0x001C;
        private const int AFTER_SALES_SERVICE_COUNTER_LOSS_IP_LINKS_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_RTC_OUTAGE_START = 0x001E;
        private const int AFTER_SALES_SERVICE_COUNTER_RTC_OUTAGE_LENGTH = 0x0002;

        /// <summary>
        /// 0x0020 is decimal 32, so this counter occupies bytes 32 and 33. The offsets keep
        /// climbing in steps of two from this point.
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_GSM_JAMMER_START = 0x0020;
        private const int AFTER_SALES_SERVICE_COUNTER_GSM_JAMMER_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_SW_RESET_START = 0x0022;
        private const int AFTER_SALES_SERVICE_COUNTER_SW_RESET_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_BATTERY_FAULT_START = 0x0024;
        private const int AFTER_SALES_SERVICE_COUNTER_BATTERY_FAULT_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_END_BATTERY_FAULT_START = 0x0026;
        private const int AFTER_SALES_SERVICE_COUNTER_END_BATTERY_FAULT_LENGTH = 0x0002;

        /// <summary>
        /// Like the firmware-update pair above, the OK and KO connection counters are neighbouring
        /// two-byte slots at 0x0028 and 0x002A.
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_IPODA_CONNECTION_OK_START = 0x0028;
        private const int AFTER_SALES_SERVICE_COUNTER_IPODA_CONNECTION_OK_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_IPODA_CONNECTION_KO_START = 0x002A;
        private const int AFTER_SALES_SERVICE_COUNTER_IPODA_CONNECTION_KO_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_UNSUCCESSFUL_IPODA_TRANSFER_START = 0x002C;
        private const int AFTER_SALES_SERVICE_COUNTER_UNSUCCESSFUL_IPODA_TRANSFER_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_SUCCESSFUL_IPODA_SESSION_START = 0x002E;
        private const int AFTER_SALES_SERVICE_COUNTER_SUCCESSFUL_IPODA_SESSION_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_LOCKED_ACCESS_START = 0x0030;
        private const int AFTER_SALES_SERVICE_COUNTER_LOCKED_ACCESS_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_ALARM_FILM_START = 0x0032;
        private const int AFTER_SALES_SERVICE_COUNTER_ALARM_FILM_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_REQUEST_FILM_START = 0x0034;
        private const int AFTER_SALES_SERVICE_COUNTER_REQUEST_FILM_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_PLUG_HOT_SWAPPING_START = 0x0036;
        private const int AFTER_SALES_SERVICE_COUNTER_PLUG_HOT_SWAPPING_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_PLUG_HS_START = 0x0038;
        private const int AFTER_SALES_SERVICE_COUNTER_PLUG_HS_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_PLUG_OK_START = 0x003A;
        private const int AFTER_SALES_SERVICE_COUNTER_PLUG_OK_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_RTC_VOICE_CALL_START = 0x003C;
        private const int AFTER_SALES_SERVICE_COUNTER_RTC_VOICE_CALL_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_GSM_VOICE_CALL_START = 0x003E;
        private const int AFTER_SALES_SERVICE_COUNTER_GSM_VOICE_CALL_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_GPRS_CALL_START = 0x0040;
        private const int AFTER_SALES_SERVICE_COUNTER_GPRS_CALL_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_IP_CALL_START = 0x0042;
        private const int AFTER_SALES_SERVICE_COUNTER_IP_CALL_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_SIM_MISSING_START = 0x0044;
        private const int AFTER_SALES_SERVICE_COUNTER_SIM_MISSING_LENGTH = 0x0002;

        /// <summary>
        /// The PIN and PUK counters follow the SIM counter in consecutive slots 0x0046 and 0x0048.
        /// Each is still an independent two-byte read.
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_PIN_LOCKED_START = 0x0046;
        private const int AFTER_SALES_SERVICE_COUNTER_PIN_LOCKED_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_PUK_LOCKED_START = 0x0048;
        private const int AFTER_SALES_SERVICE_COUNTER_PUK_LOCKED_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_GPRS_ERROR_CONTEXT_START = 0x004A;
        private const int AFTER_SALES_SERVICE_COUNTER_GPRS_ERROR_CONTEXT_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_GPRS_ERROR_SOCKET_START = 0x004C;
        private const int AFTER_SALES_SERVICE_COUNTER_GPRS_ERROR_SOCKET_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_RTC_ANSWERING_START = 0x004E;
        private const int AFTER_SALES_SERVICE_COUNTER_RTC_ANSWERING_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_GSM_ANSWERING_START = 0x0050;
        private const int AFTER_SALES_SERVICE_COUNTER_GSM_ANSWERING_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_SMS_RECEPTION_START = 0x0052;
        private const int AFTER_SALES_SERVICE_COUNTER_SMS_RECEPTION_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_ERRORS_CAMERA_FILM_START = 0x0054;
        private const int AFTER_SALES_SERVICE_COUNTER_ERRORS_CAMERA_FILM_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_HTTP_ERRORS_BRIDGE_START = 0x0056;
        private const int AFTER_SALES_SERVICE_COUNTER_HTTP_ERRORS_BRIDGE_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_ALARM_NOT_COMPLETED_START = 0x0058;
        private const int AFTER_SALES_SERVICE_COUNTER_ALARM_NOT_COMPLETED_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_IPODA_SESSION_WATCHDOG_START = 0x005A;
        private const int AFTER_SALES_SERVICE_COUNTER_IPODA_SESSION_WATCHDOG_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_CRASH_SAV_AREA_START = 0x005C;
        private const int AFTER_SALES_SERVICE_COUNTER_CRASH_SAV_AREA_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_RESTORE_USER_PARAMETERS_START = 0x005E;
        private const int AFTER_SALES_SERVICE_COUNTER_RESTORE_USER_PARAMETERS_LENGTH = 0x0002;

        /// <summary>
        /// This is the longest constant name in the layout, but it follows the same rule: start
        /// 0x0060 (decimal 96), length 2, immediately after 0x005E + 2.
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_RESTORE_ASSOCIATION_PERSONALISABLE_MESSAGES_START = 0x0060;
        private const int AFTER_SALES_SERVICE_COUNTER_RESTORE_ASSOCIATION_PERSONALISABLE_MESSAGES_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_RESTORE_VIDEO_PARAMETERS_START = 0x0062;
        private const int AFTER_SALES_SERVICE_COUNTER_RESTORE_VIDEO_PARAMETERS_LENGTH = 0x0002;

        /// <summary>
        /// From here on, the number in each name is the decimal form of its start offset: 0x0064 is
        /// 100, 0x0066 is 102, and so on. These slots are still mapped and exposed like every other
        /// counter.
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_100_START = 0x0064;
        private const int AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_100_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_102_START = 0x0066;
        private const int AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_102_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_104_START = 0x0068;
        private const int AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_104_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_106_START = 0x006A;
        private const int AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_106_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_108_START = 0x006C;
        private const int AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_108_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_110_START = 0x006E;
        private const int AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_110_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_112_START = 0x0070;
        private const int AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_112_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_114_START = 0x0072;
        private const int AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_114_LENGTH = 0x0002;

        private const int AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_116_START = 0x0074;
        private const int AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_116_LENGTH = 0x0002;

        /// <summary>
        /// This is the last field. It ends at 0x0076 + 0x0002 = 0x0078, so the content needs at
        /// least 120 bytes for this counter's bytes to exist. A new counter appended after it would
        /// start at 0x0078.
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_118_START = 0x0076;
        private const int AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_118_LENGTH = 0x0002;

        /// <summary>
        /// Each property recomputes its value on every get by passing its own START/LENGTH pair to
        /// the inherited GetNumberFromBytesReversed. Nothing is cached in this class, so two reads
        /// of the same counter repeat the work. Two bytes span at most 16 bits, which fits in the
        /// int these properties return.
        /// </summary>
        public int CounterPowerOnReset { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_POWER_ON_RESET_START, AFTER_SALES_SERVICE_COUNTER_POWER_ON_RESET_LENGTH); } }
        public int CounterHwReset { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_HW_RESET_START, AFTER_SALES_SERVICE_COUNTER_HW_RESET_LENGTH); } }
        public int CounterResetWatchdog { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_RESET_WATCHDOG_START, AFTER_SALES_SERVICE_COUNTER_RESET_WATCHDOG_LENGTH); } }
        public int CounterFirmwareUpdateOk { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_OK_START, AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_OK_LENGTH); } }
        public int CounterFirmwareUpdateKo { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_KO_START, AFTER_SALES_SERVICE_COUNTER_FIRMWARE_UPDATE_KO_LENGTH); } }
        public int CounterLossSector { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_LOSS_SECTOR_START, AFTER_SALES_SERVICE_COUNTER_LOSS_SECTOR_LENGTH); } }
        public int CounterLossIpLinks { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_LOSS_IP_LINKS_START, AFTER_SALES_SERVICE_COUNTER_LOSS_IP_LINKS_LENGTH); } }
        public int CounterRtcOutage { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_RTC_OUTAGE_START, AFTER_SALES_SERVICE_COUNTER_RTC_OUTAGE_LENGTH); } }
        /// <summary>
        /// Every getter must use the START and LENGTH constants of its own field. Pairing a
        /// property with a neighbour's constants would silently return that neighbour's counter,
        /// because all slots have the same size.
        /// </summary>
        public int CounterGsmJammer { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_GSM_JAMMER_START, AFTER_SALES_SERVICE_COUNTER_GSM_JAMMER_LENGTH); } }
        public int CounterSwReset { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_SW_RESET_START, AFTER_SALES_SERVICE_COUNTER_SW_RESET_LENGTH); } }
        public int CounterBatteryFault { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_BATTERY_FAULT_START, AFTER_SALES_SERVICE_COUNTER_BATTERY_FAULT_LENGTH); } }
        public int CounterEndBatteryFault { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_END_BATTERY_FAULT_START, AFTER_SALES_SERVICE_COUNTER_END_BATTERY_FAULT_LENGTH); } }
        public int CounterIpodaConnectionOk { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_IPODA_CONNECTION_OK_START, AFTER_SALES_SERVICE_COUNTER_IPODA_CONNECTION_OK_LENGTH); } }
        public int CounterIpodaConnectionKo { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_IPODA_CONNECTION_KO_START, AFTER_SALES_SERVICE_COUNTER_IPODA_CONNECTION_KO_LENGTH); } }
        public int CounterUnsuccessfulIpodaTransfer { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_UNSUCCESSFUL_IPODA_TRANSFER_START, AFTER_SALES_SERVICE_COUNTER_UNSUCCESSFUL_IPODA_TRANSFER_LENGTH); } }
        /// <summary>
        /// Reads bytes 0x002E and 0x002F (decimal 46 and 47). A getter's cost and behaviour do not
        /// depend on where its field sits in the layout.
        /// </summary>
        public int CounterSuccessfulIpodaSession { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_SUCCESSFUL_IPODA_SESSION_START, AFTER_SALES_SERVICE_COUNTER_SUCCESSFUL_IPODA_SESSION_LENGTH); } }
        public int CounterLockedAccess { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_LOCKED_ACCESS_START, AFTER_SALES_SERVICE_COUNTER_LOCKED_ACCESS_LENGTH); } }
        public int CounterAlarmFilm { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_ALARM_FILM_START, AFTER_SALES_SERVICE_COUNTER_ALARM_FILM_LENGTH); } }
        public int CounterRequestFilm { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_REQUEST_FILM_START, AFTER_SALES_SERVICE_COUNTER_REQUEST_FILM_LENGTH); } }
        public int CounterPlugHotSwapping { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_PLUG_HOT_SWAPPING_START, AFTER_SALES_SERVICE_COUNTER_PLUG_HOT_SWAPPING_LENGTH); } }
        /// <summary>
        /// This counter is at 0x0038, decimal 56, so it reads bytes 56 and 57. It lies between the
        /// hot-swapping counter at 0x0036 and the OK counter at 0x003A.
        /// </summary>
        public int CounterPlugHs { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_PLUG_HS_START, AFTER_SALES_SERVICE_COUNTER_PLUG_HS_LENGTH); } }
        public int CounterPlugOk { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_PLUG_OK_START, AFTER_SALES_SERVICE_COUNTER_PLUG_OK_LENGTH); } }
        public int CounterRtcVoiceCall { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_RTC_VOICE_CALL_START, AFTER_SALES_SERVICE_COUNTER_RTC_VOICE_CALL_LENGTH); } }
        public int CounterGsmVoiceCall { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_GSM_VOICE_CALL_START, AFTER_SALES_SERVICE_COUNTER_GSM_VOICE_CALL_LENGTH); } }
        public int CounterGprsCall { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_GPRS_CALL_START, AFTER_SALES_SERVICE_COUNTER_GPRS_CALL_LENGTH); } }
        public int CounterIpCall { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_IP_CALL_START, AFTER_SALES_SERVICE_COUNTER_IP_CALL_LENGTH); } }
        /// <summary>
        /// Reads bytes 0x0044 and 0x0045. It is the first of the three SIM-related counters that
        /// occupy consecutive slots through 0x0049.
        /// </summary>
        public int CounterSimMissing { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_SIM_MISSING_START, AFTER_SALES_SERVICE_COUNTER_SIM_MISSING_LENGTH); } }
        public int CounterPinLocked { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_PIN_LOCKED_START, AFTER_SALES_SERVICE_COUNTER_PIN_LOCKED_LENGTH); } }
        public int CounterPukLocked { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_PUK_LOCKED_START, AFTER_SALES_SERVICE_COUNTER_PUK_LOCKED_LENGTH); } }
        public int CounterGprsErrorContext { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_GPRS_ERROR_CONTEXT_START, AFTER_SALES_SERVICE_COUNTER_GPRS_ERROR_CONTEXT_LENGTH); } }
        public int CounterGprsErrorSocket { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_GPRS_ERROR_SOCKET_START, AFTER_SALES_SERVICE_COUNTER_GPRS_ERROR_SOCKET_LENGTH); } }
        public int CounterRtcAnswering { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_RTC_ANSWERING_START, AFTER_SALES_SERVICE_COUNTER_RTC_ANSWERING_LENGTH); } }
        public int CounterGsmAnswering { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_GSM_ANSWERING_START, AFTER_SALES_SERVICE_COUNTER_GSM_ANSWERING_LENGTH); } }
        public int CounterSmsReception { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_SMS_RECEPTION_START, AFTER_SALES_SERVICE_COUNTER_SMS_RECEPTION_LENGTH); } }
        /// <summary>
        /// Reads the slot at 0x0054 (decimal 84), directly before the bridge error counter at
        /// 0x0056. The ordering of these properties mirrors the ordering of the offsets.
        /// </summary>
        public int CounterErrorsCameraFilm { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_ERRORS_CAMERA_FILM_START, AFTER_SALES_SERVICE_COUNTER_ERRORS_CAMERA_FILM_LENGTH); } }
        public int CounterHttpErrorsBridge { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_HTTP_ERRORS_BRIDGE_START, AFTER_SALES_SERVICE_COUNTER_HTTP_ERRORS_BRIDGE_LENGTH); } }
        public int CounterAlarmNotCompleted { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_ALARM_NOT_COMPLETED_START, AFTER_SALES_SERVICE_COUNTER_ALARM_NOT_COMPLETED_LENGTH); } }
        public int CounterIpodaSessionWatchdog { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_IPODA_SESSION_WATCHDOG_START, AFTER_SALES_SERVICE_COUNTER_IPODA_SESSION_WATCHDOG_LENGTH); } }
        public int CounterCrashSavArea { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_CRASH_SAV_AREA_START, AFTER_SALES_SERVICE_COUNTER_CRASH_SAV_AREA_LENGTH); } }
        /// <summary>
        /// This getter is paired with the RESTORE_USER_PARAMETERS constants at 0x005E, so it reads
        /// bytes 94 and 95.
        /// </summary>
        public int CounterRestoreUserParemeters { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_RESTORE_USER_PARAMETERS_START, AFTER_SALES_SERVICE_COUNTER_RESTORE_USER_PARAMETERS_LENGTH); } }
        public int CounterRestoreAssociationPersonalisableMessages { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_RESTORE_ASSOCIATION_PERSONALISABLE_MESSAGES_START, AFTER_SALES_SERVICE_COUNTER_RESTORE_ASSOCIATION_PERSONALISABLE_MESSAGES_LENGTH); } }
        public int CounterRestoreVideoParameters { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_RESTORE_VIDEO_PARAMETERS_START, AFTER_SALES_SERVICE_COUNTER_RESTORE_VIDEO_PARAMETERS_LENGTH); } }
        /// <summary>
        /// The not-used counters are returned like the others: a caller gets whatever number the
        /// two bytes hold, even though the names mark these slots as unused. Code that wants only
        /// meaningful counters has to skip these properties itself.
        /// </summary>
        public int CounterNotUsedIndex100 { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_100_START, AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_100_LENGTH); } }
        public int CounterNotUsedIndex102 { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_102_START, AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_102_LENGTH); } }
        public int CounterNotUsedIndex104 { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_104_START, AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_104_LENGTH); } }
        public int CounterNotUsedIndex106 { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_106_START, AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_106_LENGTH); } }
        public int CounterNotUsedIndex108 { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_108_START, AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_108_LENGTH); } }
        public int CounterNotUsedIndex110 { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_110_START, AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_110_LENGTH); } }
        public int CounterNotUsedIndex112 { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_112_START, AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_112_LENGTH); } }
        public int CounterNotUsedIndex114 { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_114_START, AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_114_LENGTH); } }
        public int CounterNotUsedIndex116 { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_116_START, AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_116_LENGTH); } }
        /// <summary>
        /// Reads the final two bytes of the mapped layout, 0x0076 and 0x0077. It is the only
        /// counter that needs the content to reach the full 120 bytes.
        /// </summary>
        public int CounterNotUsedIndex118 { get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_118_START, AFTER_SALES_SERVICE_COUNTER_NOT_USED_INDEX_118_LENGTH); } }


        /// <summary>
        /// Hands the raw area bytes straight to the base class. This constructor does no length
        /// check of its own, so any handling of a buffer shorter than 0x0078 bytes happens in the
        /// base class or its helper, not here.
        /// </summary>
        public MemoryAreaPlugAfterSalesServicePlug004Bo(Byte[] content)
            : base(content)
        { }

        /// <summary>
        /// Builds this typed view over an existing MemoryAreaBo by delegating to the matching base
        /// constructor. The dictionary constructor below also lands here.
        /// </summary>
        public MemoryAreaPlugAfterSalesServicePlug004Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        { }

        /// <summary>
        /// Calls the static MemoryAreaBo.GetParameterMemoryArea on the dictionary first, then
        /// chains to the MemoryAreaBo constructor above, which in turn calls base(memoryArea). The
        /// order is therefore: dictionary lookup, then this(MemoryAreaBo), then base. If the static
        /// call throws, no constructor in the chain runs.
        /// </summary>
        public MemoryAreaPlugAfterSalesServicePlug004Bo(IDictionary<String, Object> parameters)
            : this(MemoryAreaBo.GetParameterMemoryArea(parameters))
        { }
        
    }
}
