/*
 * Turns one entry of an alarm system's event log into a readable description string. The entry is
 * read from an IMemoryAreaEventLog by event index and event type. Each BuildEventDescription
 * method reads only the fields its event type uses through the memory area's getters, turns codes
 * into localized text with ConvertLogEvent helpers, and returns an empty string when the memory
 * area is null. In most of them the first piece is appended directly and every later piece goes
 * through FormatSeparatorAndTextIfNotEmpty. The instance methods rely on shared state:
 * m_CurrentAlarmSystem supplies the zone count for group lists, and m_Logger records dates or
 * times that cannot be built.
 */
namespace Braroren.Security.TwinLoad.Core.Services.EventLog
{
    using global::System;
    using global::System.Text;
    using global::System.Globalization;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Microsoft.Practices.Prism.Logging;

    public partial class EventLogInformationService : IEventLogInformationService
    {
        #region console inc_echec_read

        /// <summary>
        /// Reads info bytes 2, 3 and 4 of the event and shows them together as one hexadecimal
        /// number; a null memory area gives an empty string.
        /// </summary>
        private static string BuildEventDescriptionDebugEchecReadingParameter(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                byte log_event_info_2 = memoryArea.GetEventInfo2(eventIndex, eventType);
                byte log_event_info_3 = memoryArea.GetEventInfo3(eventIndex, eventType);
                byte log_event_info_4 = memoryArea.GetEventInfo4(eventIndex, eventType);
                // The array lists the bytes in the order info 2, info 3, info 4, and
                // GetNumberFromBytes merges them in that order into a single int.
                int hexConversion = MemoryAreaUtils.GetNumberFromBytes(new byte[] { log_event_info_2, log_event_info_3, log_event_info_4 });
                // "X2" writes uppercase hexadecimal with at least two digits and no prefix, so 10
                // becomes "0A" and 300 becomes "12C"; larger values simply use more digits.
                sb.Append(hexConversion.ToString("X2"));
            }

            return sb.ToString();
        }

        #endregion

        #region console inc_echec_write

        /// <summary>
        /// Methode pour generer la description d'un evenement: erreur pour la modification d'un parametre sur le socle memo
        /// </summary>
        private static string BuildEventDescriptionDebugEchecWritingParameter(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                byte log_event_info_2 = memoryArea.GetEventInfo2(eventIndex, eventType);
                byte log_event_info_3 = memoryArea.GetEventInfo3(eventIndex, eventType);
                byte log_event_info_4 = memoryArea.GetEventInfo4(eventIndex, eventType);
                // Uses the same decoding as the read-failure description: the three info bytes
                // become one int, shown as uppercase hex of at least two digits.
                int hexConversion = MemoryAreaUtils.GetNumberFromBytes(new byte[] { log_event_info_2, log_event_info_3, log_event_info_4 });
                sb.Append(hexConversion.ToString("X2"));
            }

            return sb.ToString();
        }

        #endregion

        #region console inc_battery

        /// <summary>
        /// Describes a battery event from info byte 2 alone; bytes 3 and 4 are not read.
        /// </summary>
        private static string BuildEventDescriptionDebugBattery(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                byte log_event_info_2 = memoryArea.GetEventInfo2(eventIndex, eventType);

                // Only 0 and 1 map to localized power-off and power-on texts. Any other value,
                // such as 7, is written as the decimal "7" with the invariant culture, so the
                // digits look the same in every locale.
                switch (log_event_info_2)
                {
                    case 0:
                        sb.Append(AfterSalesServiceResources.Battery_PowerOff);
                        break;
                    case 1:
                        sb.Append(AfterSalesServiceResources.Battery_PowerOn);
                        break;
                    default:
                        sb.Append(log_event_info_2.ToString(CultureInfo.InvariantCulture));
                        break;
                }
            }

            return sb.ToString();
        }

        #endregion

        #region console inc_slot_reservation

        /// <summary>
        /// Builds multi-line text: an empty first line, then the slot line from info byte 2, then
        /// the NumCarir line from info byte 3, each ending in a line break.
        /// </summary>
        private static string BuildEventDescriptionDebugSlotReservation(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                // The leading line break puts the slot and NumCarir lines below whatever text the
                // caller places before this description.
                sb.AppendLine(string.Empty);
                sb.AppendLine(ConvertLogEventNumSlot(memoryArea, eventIndex, eventType));
                sb.AppendLine(ConvertLogEventNumCarir(memoryArea, eventIndex, eventType));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Passes info byte 2 as the first format argument of the NumSlot resource text; a null
        /// memory area gives an empty string.
        /// </summary>
        private static string ConvertLogEventNumSlot(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                byte log_event_info_2 = memoryArea.GetEventInfo2(eventIndex, eventType);
                sb.Append(string.Format(AfterSalesServiceResources.NumSlot, log_event_info_2));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Works like ConvertLogEventNumSlot, but reads info byte 3 and formats it into the
        /// NumCarir resource text.
        /// </summary>
        private static string ConvertLogEventNumCarir(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                byte log_event_info_3 = memoryArea.GetEventInfo3(eventIndex, eventType);
                sb.Append(string.Format(AfterSalesServiceResources.NumCarir, log_event_info_3));
            }

            return sb.ToString();
        }

        #endregion

        #region console inc_slot_reservation

        /// <summary>
        /// Produces the same layout from the same bytes as the slot reservation description, with
        /// the slot from info byte 2 and NumCarir from info byte 3; only the event type handed to
        /// the getters differs.
        /// </summary>
        private static string BuildEventDescriptionDebugSlotLiberation(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                sb.AppendLine(string.Empty);
                sb.AppendLine(ConvertLogEventNumSlot(memoryArea, eventIndex, eventType));
                sb.AppendLine(ConvertLogEventNumCarir(memoryArea, eventIndex, eventType));
            }

            return sb.ToString();
        }

        #endregion

        #region console inc_TIMEOUT_GSM

        /// <summary>
        /// Returns an empty string whatever its arguments, so this event type adds no detail text.
        /// </summary>
        private static string BuildEventDescriptionDebugTimeoutGsm(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            return string.Empty;
        }

        #endregion

        #region console inc_csite_transfert

        /// <summary>
        /// Writes a leading line break, then one line for the transfer phase from info byte 2 and
        /// one line for its direction from info byte 3.
        /// </summary>
        private static string BuildEventDescriptionDebugCsiteTransfer(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                sb.AppendLine(string.Empty);
                sb.AppendLine(ConvertLogEventTransfer(memoryArea, eventIndex, eventType));
                sb.AppendLine(ConvertLogEventTransferOrientation(memoryArea, eventIndex, eventType));
            }

            return sb.ToString();
        }

        private static string ConvertLogEventTransfer(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                byte log_event_info_2 = memoryArea.GetEventInfo2(eventIndex, eventType);

                // Value 0 gives the end-of-transfer text and 1 the start-of-transfer text. Other
                // values, such as 4, are written as decimal digits with the invariant culture.
                switch (log_event_info_2)
                {
                    case 0:
                        sb.Append(AfterSalesServiceResources.EndTransfer);
                        break;
                    case 1:
                        sb.Append(AfterSalesServiceResources.BeginTransfer);
                        break;
                    default:
                        sb.Append(log_event_info_2.ToString(CultureInfo.InvariantCulture));
                        break;
                }
            }

            return sb.ToString();
        }

        private static string ConvertLogEventTransferOrientation(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                byte log_event_info_3 = memoryArea.GetEventInfo3(eventIndex, eventType);

                // Value 0 gives the alarm-system-to-Csite direction and 1 the
                // Csite-to-alarm-system direction. Any other value, such as 5, appears as "5".
                switch (log_event_info_3)
                {
                    case 0:
                        sb.Append(AfterSalesServiceResources.AlarmSystemToCsite);
                        break;
                    case 1:
                        sb.Append(AfterSalesServiceResources.CsiteToAlarmSystem);
                        break;
                    default:
                        sb.Append(log_event_info_3.ToString(CultureInfo.InvariantCulture));
                        break;
                }
            }

            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// Unlike the static builders, this method needs the current alarm system, because group
        /// names depend on its WorkingZonesNumber.
        /// </summary>
        private string BuildEventDescriptionGroup(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                BinaryZoneContainer eventGroups = memoryArea.GetEventGroups(eventIndex, eventType);

                // Groups are listed only when an alarm system is loaded and at least one bit of
                // the group container is set. A Content of 0 means no group, and the result stays
                // empty.
                if ((null != m_CurrentAlarmSystem) && (0 != eventGroups.Content))
                {
                    // Hands the singular and plural group labels, the alarm system's
                    // WorkingZonesNumber and the event's group bits to MemoryAreaUtils, which
                    // builds the whole group text.
                    sb.Append(MemoryAreaUtils.ConvertBinaryZoneContainerToGroups(EventLogResources.DescriptionGroup, EventLogResources.DescriptionGroups, m_CurrentAlarmSystem.WorkingZonesNumber, eventGroups));
                }
            }

            return sb.ToString();
        }

        private static string BuildEventDescriptionParameterNumber(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                // The parameter number is turned into text with the current culture before it is
                // inserted into the DescriptionParameterNumber format.
                sb.Append(string.Format(EventLogResources.DescriptionParameterNumber, memoryArea.GetEventParameterNumber(eventIndex, eventType).ToString(CultureInfo.CurrentCulture)));
            }

            return sb.ToString();
        }

        #region console inc_annomalie_sim_csite

        private static string BuildEventDescriptionSIMAnomaly(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                // Reads the SIM anomaly code of the event and passes it to
                // ConvertLogEventPlugSIMAnomaly, which alone decides the text.
                sb.Append(ConvertLogEventPlugSIMAnomaly(memoryArea.GetEventPlugSIMAnomaly(eventIndex, eventType)));
            }

            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// Starts with who acted, from the access identity. It then adds the identity whose code
        /// was edited, combined with the service code number.
        /// </summary>
        private static string BuildEventDescriptionAccessCodeEdited(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                sb.Append(ConvertLogEventAccessIdent(memoryArea.GetEventAccessIdent(eventIndex, eventType)));

                AlarmSystemEventLogAccessIdent eventAccessIdentEdited = memoryArea.GetEventAccessIdentEdited(eventIndex, eventType);
                // The service code number is read next to the edited identity because the
                // converter needs both values to word one combined piece.
                byte eventServiceCodeNumber = memoryArea.GetEventServiceCodeNumber(eventIndex, eventType);
                sb.Append(FormatSeparatorAndTextIfNotEmpty(ConvertLogEventAccessIdentForServiceCodeNumberEdited(eventAccessIdentEdited, eventServiceCodeNumber)));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Describes an access modification as the action on an access identity, optionally
        /// followed by the service code number.
        /// </summary>
        private static string BuildEventDescriptionAccessModification(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                AlarmSystemEventLogAccessIdentAction eventAccessIdentAction = memoryArea.GetEventAccessIdentAction(eventIndex, eventType);
                AlarmSystemEventLogAccessIdent eventAccessIdent = memoryArea.GetEventAccessIdent(eventIndex, eventType);
                sb.Append(ConvertLogEventAccessIdentAction(eventAccessIdentAction, eventAccessIdent));

                // The service code number is not read or shown when the action is
                // LOG_EVENT_ACTION_SERVICE_CODE_ENABLE; for every other action it is appended
                // after the action text.
                if (AlarmSystemEventLogAccessIdentAction.LOG_EVENT_ACTION_SERVICE_CODE_ENABLE != eventAccessIdentAction)
                {
                    byte eventServiceCodeNumber = memoryArea.GetEventServiceCodeNumber(eventIndex, eventType);
                    sb.Append(FormatSeparatorAndTextIfNotEmpty(ConvertLogEventAccessIdentForServiceCodeNumberForAccessModification(eventAccessIdent, eventServiceCodeNumber)));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Output order is fixed: called number first, then call type, call protocol, media and
        /// communication result, the last four each through FormatSeparatorAndTextIfNotEmpty.
        /// </summary>
        private string BuildEventDescriptionCommunicationReport(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                // Unlike the other pieces, the called-number converter gets the whole memory area
                // with the index and type instead of one decoded value.
                sb.Append(ConvertLogEventVariableDeviceCalledNumber(memoryArea, eventIndex, eventType));

                sb.Append(FormatSeparatorAndTextIfNotEmpty(ConvertLogEventPlugCallType(memoryArea.GetEventPlugCallType(eventIndex, eventType))));
                sb.Append(FormatSeparatorAndTextIfNotEmpty(ConvertLogEventPlugCallProtocol(memoryArea.GetEventPlugCallProtocol(eventIndex, eventType))));
                sb.Append(FormatSeparatorAndTextIfNotEmpty(ConvertLogEventPlugMedia(memoryArea.GetEventPlugMedia(eventIndex, eventType))));
                sb.Append(FormatSeparatorAndTextIfNotEmpty(ConvertLogEventPlugCommunicationResult(memoryArea.GetEventPlugCommunicationResult(eventIndex, eventType))));
            }

            return sb.ToString();
        }

        #region console inc_cyclic_call

        private static string BuildEventDescriptionCyclicCall(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                // The calls-made count fills the first text and the acknowledged count the second.
                // For example, 3 made and 2 acknowledged give two formatted pieces in that order.
                sb.Append(string.Format(EventLogResources.DescriptionCyclicCallsMadeNumber, memoryArea.GetEventCyclicCallsMadeNumber(eventIndex, eventType)));
                sb.Append(FormatSeparatorAndTextIfNotEmpty(string.Format(EventLogResources.DescriptionCyclicCallsAcknowledgedNumber, memoryArea.GetEventCyclicCallsAcknowledgedNumber(eventIndex, eventType))));
            }

            return sb.ToString();
        }

        #endregion

        #region console inc_in_spare_mode_conference_cyclic_call

        private static string BuildEventDescriptionBackupCyclicCall(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                // Reads the same two counters as the cyclic call description, but formats them
                // with the backup cyclic call resource texts.
                sb.Append(string.Format(EventLogResources.DescriptionBackupCyclicCallsMadeNumber, memoryArea.GetEventCyclicCallsMadeNumber(eventIndex, eventType)));
                sb.Append(FormatSeparatorAndTextIfNotEmpty(string.Format(EventLogResources.DescriptionBackupCyclicCallsAcknowledgedNumber, memoryArea.GetEventCyclicCallsAcknowledgedNumber(eventIndex, eventType))));
            }

            return sb.ToString();
        }

        #endregion

        #region console inc_update_firmware

        private static string BuildEventDescriptionFirmwareUpdate(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                // For a device of type appAPPAREIL_TRANSCAP only the revision number is shown.
                // Every other device type gets major, minor and revision, each formatted with the
                // current culture.
                if (memoryArea.GetEventDeviceType(eventIndex, eventType) == AlarmSystemEventLogDeviceType.appAPPAREIL_TRANSCAP)
                {
                    sb.Append(string.Format(EventLogResources.DescriptionFirmwareUpdateTranscap, memoryArea.GetEventVersionRevision(eventIndex, eventType)));
                }
                else
                {
                    sb.Append(string.Format(EventLogResources.DescriptionFirmwareUpdate, memoryArea.GetEventVersionMajor(eventIndex, eventType).ToString(CultureInfo.CurrentCulture), memoryArea.GetEventVersionMinor(eventIndex, eventType).ToString(CultureInfo.CurrentCulture), memoryArea.GetEventVersionRevision(eventIndex, eventType).ToString(CultureInfo.CurrentCulture)));
                }
            }

            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// Starts with who called, from the access identity, then adds call protocol, media and
        /// timing in that fixed order.
        /// </summary>
        private static string BuildEventDescriptionIncomingCall(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                sb.Append(ConvertLogEventAccessIdent(memoryArea.GetEventAccessIdent(eventIndex, eventType)));

                sb.Append(FormatSeparatorAndTextIfNotEmpty(ConvertLogEventPlugCallProtocol(memoryArea.GetEventPlugCallProtocol(eventIndex, eventType))));
                sb.Append(FormatSeparatorAndTextIfNotEmpty(ConvertLogEventPlugMedia(memoryArea.GetEventPlugMedia(eventIndex, eventType))));
                sb.Append(FormatSeparatorAndTextIfNotEmpty(ConvertLogEventTiming(memoryArea.GetEventTiming(eventIndex, eventType))));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Instance method because it logs through m_Logger when the stored date cannot form a
        /// DateTime; the description is still returned with an invalid-date text.
        /// </summary>
        private string BuildEventDescriptionNewDate(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                string newDate;

                try
                {
                    // The stored year is an offset that DEFAULT_MILLENIUM turns into a full year.
                    // A month outside 1 to 12, or a day the month lacks such as month 2 day 30,
                    // makes the constructor throw ArgumentOutOfRangeException.
                    DateTime dateTime = new DateTime(memoryArea.GetEventNewYear(eventIndex, eventType) + DEFAULT_MILLENIUM, memoryArea.GetEventNewMonth(eventIndex, eventType), memoryArea.GetEventNewDay(eventIndex, eventType));
                    // "{0:d}" prints the current culture's short date pattern, so the same date
                    // reads differently in each locale.
                    newDate = string.Format(CultureInfo.CurrentCulture, "{0:d}", dateTime);
                }
                catch (ArgumentOutOfRangeException)
                {
                    // This clause must stay ahead of the ArgumentException one, because
                    // ArgumentOutOfRangeException derives from ArgumentException. The error is
                    // logged and DescriptionInvalidDate replaces the date so the rest of the
                    // description is still built.
                    string errorMsgArgument = GetType().Name + " - Method BuildEventDescriptionNewDate - The event date and time are outside the allowable range of values.";
                    m_Logger.Log(errorMsgArgument, Category.Exception, Priority.Medium);
                    newDate = EventLogResources.DescriptionInvalidDate;
                }
                catch (ArgumentException)
                {
                    string errorMsgArgumentOutOfRange = GetType().Name + " - Method BuildEventDescriptionNewDate - An argument exception happened.";
                    m_Logger.Log(errorMsgArgumentOutOfRange, Category.Exception, Priority.Medium);
                    newDate = EventLogResources.DescriptionInvalidDate;
                }

                sb.Append(string.Format(EventLogResources.DescriptionNewDate, newDate));

                AlarmSystemEventLogAccessType accessType = memoryArea.GetEventAccessType(eventIndex, eventType);
                AlarmSystemEventLogAccessCodeNumber accessCodeNumber = memoryArea.GetEventAccessCodeNumber(eventIndex, eventType);

                // Only the pair of special-system access type and the internet-synchronisation
                // code number gets the single synchronisation text. Any other combination shows
                // access type and code number separately.
                if ((accessType == AlarmSystemEventLogAccessType.LOG_EVENT_ACCESS_TYPE_SPECIAL_SYSTEM) && (accessCodeNumber == AlarmSystemEventLogAccessCodeNumber.LOG_EVENT_ACCESS_CODE_NUMBER_INTERNET_SYNCHRONISATION))
                {
                    sb.Append(FormatSeparatorAndTextIfNotEmpty(EventLogResources.DescriptionTimeSynchronisationByInternet));
                }
                else
                {
                    sb.Append(FormatSeparatorAndTextIfNotEmpty(ConvertLogEventAccessType(accessType)));
                    sb.Append(FormatSeparatorAndTextIfNotEmpty(ConvertLogEventAccessCodeNumberForNewTime(accessCodeNumber)));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Same structure as the new-date description, but builds a time from the stored hour and
        /// minute.
        /// </summary>
        private string BuildEventDescriptionNewHour(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                byte eventNewHour = memoryArea.GetEventNewHour(eventIndex, eventType);
                byte eventNewMinute = memoryArea.GetEventNewMinute(eventIndex, eventType);

                string newTime;

                try
                {
                    // Only hour and minute come from the event; the fixed date and second never
                    // appear in the "{0:t}" short-time output. An hour above 23 or a minute above
                    // 59, for example 24:00, makes the constructor throw
                    // ArgumentOutOfRangeException.
                    DateTime dateTime = new DateTime(1, 1, 1, eventNewHour, eventNewMinute, 1);
                    newTime = string.Format(CultureInfo.CurrentCulture, "{0:t}", dateTime);
                }
                catch (ArgumentOutOfRangeException)
                {
                    string errorMsgArgument = GetType().Name + " - Method BuildEventDescriptionNewHour - The event date and time are outside the allowable range of values.";
                    m_Logger.Log(errorMsgArgument, Category.Exception, Priority.Medium);
                    // An invalid time reuses the DescriptionInvalidDate text, and the error is
                    // logged before the description continues.
                    newTime = EventLogResources.DescriptionInvalidDate;
                }
                catch (ArgumentException)
                {
                    string errorMsgArgumentOutOfRange = GetType().Name + " - Method BuildEventDescriptionNewHour - An argument exception happened.";
                    m_Logger.Log(errorMsgArgumentOutOfRange, Category.Exception, Priority.Medium);
                    newTime = EventLogResources.DescriptionInvalidDate;
                }

                sb.Append(string.Format(EventLogResources.DescriptionNewTime, newTime));

                AlarmSystemEventLogAccessType accessType = memoryArea.GetEventAccessType(eventIndex, eventType);
                AlarmSystemEventLogAccessCodeNumber accessCodeNumber = memoryArea.GetEventAccessCodeNumber(eventIndex, eventType);

                // As for the new date, internet synchronisation by the special system replaces the
                // separate access type and code number texts with one message.
                if ((accessType == AlarmSystemEventLogAccessType.LOG_EVENT_ACCESS_TYPE_SPECIAL_SYSTEM) && (accessCodeNumber == AlarmSystemEventLogAccessCodeNumber.LOG_EVENT_ACCESS_CODE_NUMBER_INTERNET_SYNCHRONISATION))
                {
                    sb.Append(FormatSeparatorAndTextIfNotEmpty(EventLogResources.DescriptionTimeSynchronisationByInternet));
                }
                else
                {
                    sb.Append(FormatSeparatorAndTextIfNotEmpty(ConvertLogEventAccessType(accessType)));
                    sb.Append(FormatSeparatorAndTextIfNotEmpty(ConvertLogEventAccessCodeNumberForNewTime(accessCodeNumber)));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Output order is fixed: received command, final system state, active groups, access type,
        /// access code number, then device number.
        /// </summary>
        private string BuildEventDescriptionModeSwitching(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                // The received command and the final state share the system-state enumeration, so
                // ConvertLogEventSystemState words both.
                AlarmSystemEventLogSystemState eventReceivedCommand = memoryArea.GetEventReceivedCommand(eventIndex, eventType);
                AlarmSystemEventLogSystemState eventSystemState = memoryArea.GetEventSystemState(eventIndex, eventType);

                sb.Append(string.Format(EventLogResources.DescriptionModeSwitchingReceivedCommand, ConvertLogEventSystemState(eventReceivedCommand)));
                sb.Append(FormatSeparatorAndTextIfNotEmpty(string.Format(EventLogResources.DescriptionModeSwitchingFinalSystemState, ConvertLogEventSystemState(eventSystemState))));

                BinaryZoneContainer activeZones = memoryArea.GetEventActiveZones(eventIndex, eventType);

                // Active groups follow the same rule as BuildEventDescriptionGroup: they appear
                // only with a loaded alarm system and a non-zero zone container.
                if ((null != m_CurrentAlarmSystem) && (0 != activeZones.Content))
                {
                    sb.Append(FormatSeparatorAndTextIfNotEmpty(MemoryAreaUtils.ConvertBinaryZoneContainerToGroups(EventLogResources.DescriptionGroup, EventLogResources.DescriptionGroups, m_CurrentAlarmSystem.WorkingZonesNumber, activeZones)));
                }

                sb.Append(FormatSeparatorAndTextIfNotEmpty(ConvertLogEventAccessType(memoryArea.GetEventAccessType(eventIndex, eventType))));
                sb.Append(FormatSeparatorAndTextIfNotEmpty(ConvertLogEventAccessCodeNumber(memoryArea.GetEventAccessCodeNumber(eventIndex, eventType))));
                // The device-number converter receives the event type as well as the device number
                // read from the event.
                sb.Append(FormatSeparatorAndTextIfNotEmpty(ConvertLogEventDeviceNumberForModeSwitching(eventType, memoryArea.GetEventDeviceNumber(eventIndex, eventType))));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Describes management access by its appearance, with an access code number added in one
        /// case only.
        /// </summary>
        private static string BuildEventDescriptionManagementAccess(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder sb = new StringBuilder(string.Empty);

            if (null != memoryArea)
            {
                AlarmSystemEventLogAppearance eventAppearance = memoryArea.GetEventAppearance(eventIndex, eventType);

                sb.Append(ConvertLogEventAppearanceForManagementAccess(eventAppearance));

                // The access code number is read and appended only when the appearance is
                // LOG_EVENT_APPEARANCE_INCORRECT_ACCESS_CODE. That appearance is also passed to
                // the converter with it.
                if (eventAppearance == AlarmSystemEventLogAppearance.LOG_EVENT_APPEARANCE_INCORRECT_ACCESS_CODE)
                {
                    sb.Append(FormatSeparatorAndTextIfNotEmpty(ConvertLogEventAccessCodeNumberForManagementAccess(memoryArea.GetEventAccessCodeNumber(eventIndex, eventType), eventAppearance)));
                }
            }

            return sb.ToString();
        }
    }
}
