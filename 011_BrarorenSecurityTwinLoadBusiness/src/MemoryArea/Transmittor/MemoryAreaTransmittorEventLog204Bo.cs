/*
 * Decodes an event-log memory area, held as bytes, into log entries and into the detail fields of
 * each entry. A two-byte event count at offset 16 and a two-byte writing index at offset 18 head
 * the area. Fixed ten-byte records follow from offset 20, each holding year, month, day, hour,
 * minute, an event type and four info bytes. Events walks the records once, caches them, and pairs
 * each physical slot with an index derived from the writing index. Each GetEvent accessor
 * recomputes a record's start from a slot index, picks by event type which info byte or bits to
 * decode through the inherited byte readers, and logs and throws MemoryAreaException for any type
 * it does not serve, so callers need an entry's type before asking for its details.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor
{
	/// <summary>
	/// Event-log reader built on MemoryAreaTransmittorEventLog000Bo, whose byte readers, logger,
	/// login date and Loaded flag it uses. It implements IMemoryAreaEventLog through the count,
	/// writing index and Events list, and through the explicitly implemented members at the end.
	/// </summary>
	[TypeDevice(TypeDevice.TT)]
	[Descriptor(516)]
    [TypeMemoryArea(TypeMemoryArea.EventLog)]
    public class MemoryAreaTransmittorEventLog204Bo : MemoryAreaTransmittorEventLog000Bo, IMemoryAreaEventLog
	{
        /// <summary>
        /// Header fields: the event count occupies bytes 16 and 17 and the writing index bytes 18
        /// and 19. Both are read through GetNumberFromBytes on each property access rather than
        /// stored.
        /// </summary>
        protected const int EVENTLOG_EVENTSNUMBER_START = 16;
        protected const int EVENTLOG_EVENTSNUMBER_LENGTH = 2;
        protected const int EVENTLOG_WRITINGINDEX_START = 18;
        protected const int EVENTLOG_WRITINGINDEX_LENGTH = 2;
        /// <summary>
        /// Upper bound on the records that Events decodes, whatever the header count says. With
        /// ten-byte records starting at 20, slot 999 ends at byte 10019, so a full log spans bytes
        /// 20 through 10019.
        /// </summary>
        protected const int EVENTLOG_EVENTS_MAXNUMBER = 1000;

        /// <summary>
        /// Records are contiguous and fixed-size: record n starts at 20 + n * 10, so slot 0 covers
        /// bytes 20 to 29 and slot 3 covers bytes 50 to 59.
        /// </summary>
        protected const int EVENTLOG_EVENTS_START = 20;
        protected const int EVENTLOG_EVENTS_LENGTH = 10;

        protected const int EVENTLOG_EVENTS_DATE_DEFAULT = 0;

        /// <summary>
        /// Offsets inside a record: year at 0, month at 1 and day at 2, so the date is stored year
        /// first, not day first; hour, minute, event type and the four info bytes follow at offsets
        /// 3 to 9.
        /// </summary>
        protected const int EVENTLOG_EVENTS_DATE_DAY_GAP = 2;
        /// <summary>
        /// Bounds passed to GetByteAsBoundedValue by GetEventNewDay, GetEventNewMonth and
        /// GetEventNewYear for the date held in a SetDate record's info bytes. The month range
        /// starts at 0 while the day range starts at 1.
        /// </summary>
        protected const int EVENTLOG_EVENTS_DATE_DAY_NEW_MAXVALUE = 31;
        protected const int EVENTLOG_EVENTS_DATE_DAY_NEW_MINVALUE = 1;

        protected const int EVENTLOG_EVENTS_DATE_MONTH_GAP = 1;
        protected const int EVENTLOG_EVENTS_DATE_MONTH_NEW_MAXVALUE = 12;
        protected const int EVENTLOG_EVENTS_DATE_MONTH_NEW_MINVALUE = 0;

        protected const int EVENTLOG_EVENTS_DATE_YEAR_GAP = 0;
        protected const int EVENTLOG_EVENTS_DATE_YEAR_NEW_MAXVALUE = 99;
        protected const int EVENTLOG_EVENTS_DATE_YEAR_NEW_MINVALUE = 0;

        /// <summary>
        /// Info bytes 1 to 4 sit at record offsets 6 to 9. Their meaning depends on the event type,
        /// which is why the per-field accessors below switch on the type before choosing one of
        /// these offsets.
        /// </summary>
        protected const int EVENTLOG_EVENTS_TIME_HOUR_GAP = 3;
        protected const int EVENTLOG_EVENTS_TIME_MINUTE_GAP = 4;
        protected const int EVENTLOG_EVENTS_EVENTTYPE_GAP = 5;
        protected const int EVENTLOG_EVENTS_EVENTINFO1_GAP = 6;
        protected const int EVENTLOG_EVENTS_EVENTINFO2_GAP = 7;
        protected const int EVENTLOG_EVENTS_EVENTINFO3_GAP = 8;
        protected const int EVENTLOG_EVENTS_EVENTINFO4_GAP = 9;

        /// <summary>
        /// Parameter sets for GetValueFromBits. The access-code, access-ident-action, plug-media
        /// and system-state sets carry an inner gap and use the five-argument overload. The
        /// access-ident, call-protocol and received-command sets have no gap and use the
        /// four-argument one.
        /// </summary>
        protected const int EVENTLOG_EVENTS_ACCESSCODENUMBER_STRUCTNUMBER = 1;
        protected const int EVENTLOG_EVENTS_ACCESSCODENUMBER_INNERSTRUCTGAP = 1;
        protected const int EVENTLOG_EVENTS_ACCESSCODENUMBER_BITSTRUCTLENGTH = 8;
        protected const int EVENTLOG_EVENTS_ACCESSCODENUMBER_CONVERTEDTRUCTLENGTH = 1;

        protected const int EVENTLOG_EVENTS_ACCESSIDENT_STRUCTNUMBER = 1;
        protected const int EVENTLOG_EVENTS_ACCESSIDENT_BITSTRUCTLENGTH = 4;
        protected const int EVENTLOG_EVENTS_ACCESSIDENT_CONVERTEDTRUCTLENGTH = 1;

        /// <summary>
        /// Used on the same info 3 byte as the Connection access ident. GetEventAccessIdent reads
        /// that byte with the gap-less set, and GetEventAccessIdentAction reads it with this set
        /// and its inner gap of 4.
        /// </summary>
        protected const int EVENTLOG_EVENTS_ACCESSIDENTACTION_STRUCTNUMBER = 1;
        protected const int EVENTLOG_EVENTS_ACCESSIDENTACTION_INNERSTRUCTGAP = 4;
        protected const int EVENTLOG_EVENTS_ACCESSIDENTACTION_BITSTRUCTLENGTH = 8;
        protected const int EVENTLOG_EVENTS_ACCESSIDENTACTION_CONVERTEDTRUCTLENGTH = 1;

        /// <summary>
        /// Bit 0 of the chosen info byte selects Local when clear and Distant when set in
        /// GetEventAccessType.
        /// </summary>
        protected const int EVENTLOG_EVENTS_ACCESSTYPE_BIT = 0;

        /// <summary>
        /// Bit 0 of info 4 selects Disappearance when clear and Appearance when set in
        /// GetEventAppearance.
        /// </summary>
        protected const int EVENTLOG_EVENTS_APPEARANCE_BIT = 0;

        /// <summary>
        /// Two-byte counts: cyclic calls made spans info 1 and 2, cyclic calls acknowledged spans
        /// info 3 and 4, and the parameter number spans info 1 and 2.
        /// </summary>
        protected const int EVENTLOG_EVENTS_CYCLICCALLSACKNOWLEDGEDNUMBER_LENGTH = 2;

        protected const int EVENTLOG_EVENTS_CYCLICCALLSMADENUMBER_LENGTH = 2;

        protected const int EVENTLOG_EVENTS_PARAMETERNUMBER_LENGTH = 2;

        protected const int EVENTLOG_EVENTS_PLUGCALLPROTOCOL_STRUCTNUMBER = 1;
        protected const int EVENTLOG_EVENTS_PLUGCALLPROTOCOL_BITSTRUCTLENGTH = 4;
        protected const int EVENTLOG_EVENTS_PLUGCALLPROTOCOL_CONVERTEDTRUCTLENGTH = 1;

        /// <summary>
        /// Plug media and system state pass an inner gap of 4, while call protocol and received
        /// command, read from the same info bytes, pass none. A PTITrouble record therefore yields
        /// both its protocol and its media from info 2.
        /// </summary>
        protected const int EVENTLOG_EVENTS_PLUGMEDIA_STRUCTNUMBER = 1;
        protected const int EVENTLOG_EVENTS_PLUGMEDIA_INNERSTRUCTGAP = 4;
        protected const int EVENTLOG_EVENTS_PLUGMEDIA_BITSTRUCTLENGTH = 8;
        protected const int EVENTLOG_EVENTS_PLUGMEDIA_CONVERTEDTRUCTLENGTH = 1;

        protected const int EVENTLOG_EVENTS_RECEIVEDCOMMAND_STRUCTNUMBER = 1;
        protected const int EVENTLOG_EVENTS_RECEIVEDCOMMAND_BITSTRUCTLENGTH = 4;
        protected const int EVENTLOG_EVENTS_RECEIVEDCOMMAND_CONVERTEDTRUCTLENGTH = 1;

        protected const int EVENTLOG_EVENTS_SYSTEMSTATE_STRUCTNUMBER = 1;
        protected const int EVENTLOG_EVENTS_SYSTEMSTATE_INNERSTRUCTGAP = 4;
        protected const int EVENTLOG_EVENTS_SYSTEMSTATE_BITSTRUCTLENGTH = 8;
        protected const int EVENTLOG_EVENTS_SYSTEMSTATE_CONVERTEDTRUCTLENGTH = 1;

        /// <summary>
        /// Bit 0 of info 4 tells GetEventTiming whether a PlugDownloadingConfiguration record marks
        /// the Beginning (bit clear) or the End (bit set).
        /// </summary>
        protected const int EVENTLOG_EVENTS_TIMING_BIT = 0;

        /// <summary>
        /// Cache filled by the first read of Events; null means the list has not been built yet.
        /// Once built, the list is returned as it is, so later reads do not decode the records
        /// again.
        /// </summary>
        private IList<Services.ServicesContract.BusinessObject.MemoryArea.Common.EventLogItem> m_Events = null;

        #region Properties
        #region IMemoryAreaEventLog Members
        /// <summary>
        /// Read again from bytes 16 and 17 on every access; Events reads it once per build to size
        /// its loop.
        /// </summary>
        public int EventsNumber
        {
            get
            {
                return GetNumberFromBytes(EVENTLOG_EVENTSNUMBER_START, EVENTLOG_EVENTSNUMBER_LENGTH);
            }
        }

        /// <summary>
        /// Read again from bytes 18 and 19 on every access; while building, Events reads it up to
        /// twice per record.
        /// </summary>
        public int WritingIndex
        {
            get
            {
                return GetNumberFromBytes(EVENTLOG_WRITINGINDEX_START, EVENTLOG_WRITINGINDEX_LENGTH);
            }
        }

        /// <summary>
        /// Builds the list on first access from min(EventsNumber, 1000) records read in physical
        /// slot order, so entry i describes slot i, the index to pass to the GetEvent accessors.
        /// The second constructor argument counts back from the writing index. Slots before it get
        /// WritingIndex - i, and later slots get count - (i - WritingIndex). With 5 records and
        /// WritingIndex 2, slots 0 to 4 get 2, 1, 5, 4, 3; with WritingIndex 0 they get 5 down to
        /// 1.
        /// </summary>
        public IList<Services.ServicesContract.BusinessObject.MemoryArea.Common.EventLogItem> Events
        {
            get
            {
                if (m_Events == null)
                {
                    m_Events = new List<Services.ServicesContract.BusinessObject.MemoryArea.Common.EventLogItem>();

                    // j caps the loop at 1000 records, so a larger header count reads no further
                    // than slot 999. A count of zero leaves an empty list, which is still cached
                    // because m_Events is no longer null.
                    for (int i = 0, j = Math.Min(EventsNumber, EVENTLOG_EVENTS_MAXNUMBER); i < j; i++)
                    {
                        int eventLogIndex;
                        // If WritingIndex is at least the capped count, every slot takes this
                        // branch, giving WritingIndex, WritingIndex - 1 and so on. Those values
                        // can exceed the count itself.
                        if (i < WritingIndex)
                        {
                            eventLogIndex = WritingIndex - i;
                        }
                        else
                        {
                            eventLogIndex = j - (i - WritingIndex);
                        }
                        // Start of the physical slot, which does not depend on eventLogIndex: slot
                        // 2 starts at 2 * 10 + 20 = 40.
                        int indexStart = (i * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;

						// Day, month and year come from record offsets 2, 1 and 0 and are passed
						// to EventLogItem in day, month, year order.
						byte day = GetByte(indexStart + EVENTLOG_EVENTS_DATE_DAY_GAP);
						byte month = GetByte(indexStart + EVENTLOG_EVENTS_DATE_MONTH_GAP);
						byte year = GetByte(indexStart + EVENTLOG_EVENTS_DATE_YEAR_GAP);

						byte hour = GetByte(indexStart + EVENTLOG_EVENTS_TIME_HOUR_GAP);
						byte minute = GetByte(indexStart + EVENTLOG_EVENTS_TIME_MINUTE_GAP);
						// The raw type byte at offset 5 is stored on the item. The accessors below
						// take the type as AlarmSystemEventLogEventType and accept only the values
						// that each one lists.
						byte eventType = GetByte(indexStart + EVENTLOG_EVENTS_EVENTTYPE_GAP);

						Services.ServicesContract.BusinessObject.MemoryArea.Common.EventLogItem eventLogItem = new Services.ServicesContract.BusinessObject.MemoryArea.Common.EventLogItem( i, eventLogIndex, day, month, year, hour, minute, eventType );

                        m_Events.Add( eventLogItem );
                    }
                }

                // Later reads return this same list instance, including any change a caller made
                // to it through IList.
                return m_Events;
            }
        }
        #endregion
        #endregion
        #region Enhanced properties

        /// <summary>
        /// Exposes the fixed cap of 1000 records, not the current count, which EventsNumber gives.
        /// </summary>
        public int EventsMaxNumber
        {
            get
            {
                return EVENTLOG_EVENTS_MAXNUMBER;
            }
        }
        #endregion

        /// <summary>
        /// Passes the raw area content to the base class, whose byte readers all accessors here
        /// use.
        /// </summary>
        public MemoryAreaTransmittorEventLog204Bo(byte[] content)
            : base(content)
        {
        }
        public MemoryAreaTransmittorEventLog204Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Resolves the memory area from the parameter dictionary with the inherited
        /// GetParameterMemoryArea, then continues through the MemoryAreaBo constructor.
        /// </summary>
        public MemoryAreaTransmittorEventLog204Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        /// <summary>
        /// Where the access code lives depends on the type. It is a bit field of info 3 for
        /// lockout, wrong code and the alarms and diagnosis menus, and the whole info 2 byte for
        /// RemoteOrServiceCodeConnection. For Timing and SetDate it is a bit field of info 4,
        /// because their info 1 to 3 already hold the new time or date. Any other type logs an
        /// error and throws MemoryAreaException.
        /// </summary>
        public AlarmSystemEventLogAccessCodeNumber GetEventAccessCodeNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            // Info logging is guarded, so the message string is only built when the info level is
            // enabled.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventAccessCodeNumber called.");
            }
            // Start of the slot for eventIndex: index 3 gives 3 * 10 + 20 = 50, so info 3 is byte
            // 58 and info 4 is byte 59. The index is used as given, with no check against
            // EventsNumber; the other accessors compute it the same way.
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    // The default sits first but runs only for types that no case lists; its
                    // position does not change how C# matches the cases.
                    default:
                        // The message names the class and the rejected type; it is logged as an
                        // error, then carried to the caller by the MemoryAreaException.
                        string msg = GetType().Name + " - Method GetEventAccessCodeNumber - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.AccessCodeLockout:
                    case AlarmSystemEventLogEventType.WrongAccessCode:
                    case AlarmSystemEventLogEventType.UserEnteredAlarmsMenu:
                    case AlarmSystemEventLogEventType.UserEnteredDiagnosisMenu:
                        // For these four types, GetEventAccessType reads bit 0 of this same info 3
                        // byte.
                        return GetValueFromBits<AlarmSystemEventLogAccessCodeNumber>(indexStart + EVENTLOG_EVENTS_EVENTINFO3_GAP, EVENTLOG_EVENTS_ACCESSCODENUMBER_STRUCTNUMBER, EVENTLOG_EVENTS_ACCESSCODENUMBER_INNERSTRUCTGAP, EVENTLOG_EVENTS_ACCESSCODENUMBER_BITSTRUCTLENGTH, EVENTLOG_EVENTS_ACCESSCODENUMBER_CONVERTEDTRUCTLENGTH);
                    case AlarmSystemEventLogEventType.RemoteOrServiceCodeConnection:
                        return GetByteAsEnum<AlarmSystemEventLogAccessCodeNumber>(indexStart + EVENTLOG_EVENTS_EVENTINFO2_GAP);
                    case AlarmSystemEventLogEventType.Timing:
                    case AlarmSystemEventLogEventType.SetDate:
                        // For SetDate and Timing the code sits in info 4, the byte whose bit 0
                        // GetEventAccessType reads for these types.
                        return GetValueFromBits<AlarmSystemEventLogAccessCodeNumber>(indexStart + EVENTLOG_EVENTS_EVENTINFO4_GAP, EVENTLOG_EVENTS_ACCESSCODENUMBER_STRUCTNUMBER, EVENTLOG_EVENTS_ACCESSCODENUMBER_INNERSTRUCTGAP, EVENTLOG_EVENTS_ACCESSCODENUMBER_BITSTRUCTLENGTH, EVENTLOG_EVENTS_ACCESSCODENUMBER_CONVERTEDTRUCTLENGTH);
            }
        }

        /// <summary>
        /// Three layouts apply. RemoteOrServiceCodeConnection keeps the ident in info 1. The
        /// configuration-menu and plug-download types keep it as the whole info 3 byte. Connection
        /// packs it into a bit field of info 3, which it shares with GetEventAccessIdentAction.
        /// Other types log and throw MemoryAreaException.
        /// </summary>
        public AlarmSystemEventLogAccessIdent GetEventAccessIdent(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventAccessIdent called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventAccessIdent - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.RemoteOrServiceCodeConnection:
                        return GetByteAsEnum<AlarmSystemEventLogAccessIdent>(indexStart + EVENTLOG_EVENTS_EVENTINFO1_GAP);
                    case AlarmSystemEventLogEventType.UserEnteredConfigurationMenu:
                    case AlarmSystemEventLogEventType.PlugDownloadingConfiguration:
                        return GetByteAsEnum<AlarmSystemEventLogAccessIdent>(indexStart + EVENTLOG_EVENTS_EVENTINFO3_GAP);
                    case AlarmSystemEventLogEventType.Connection:
                        return GetValueFromBits<AlarmSystemEventLogAccessIdent>(indexStart + EVENTLOG_EVENTS_EVENTINFO3_GAP, EVENTLOG_EVENTS_ACCESSIDENT_STRUCTNUMBER, EVENTLOG_EVENTS_ACCESSIDENT_BITSTRUCTLENGTH, EVENTLOG_EVENTS_ACCESSIDENT_CONVERTEDTRUCTLENGTH);
            }
        }

        /// <summary>
        /// Only RemoteOrServiceCodeConnection carries this second ident, in info 3. Together with
        /// GetEventAccessIdent (info 1), GetEventAccessCodeNumber (info 2) and
        /// GetEventServiceCodeNumber (info 4), it accounts for all four info bytes of that type.
        /// </summary>
        public AlarmSystemEventLogAccessIdent GetEventAccessIdentEdited(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventAccessIdentEdited called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventAccessIdentEdited - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.RemoteOrServiceCodeConnection:
                        return GetByteAsEnum<AlarmSystemEventLogAccessIdent>(indexStart + EVENTLOG_EVENTS_EVENTINFO3_GAP);
            }
        }

        /// <summary>
        /// Only Connection records supply an action, decoded from info 3 with an inner gap of 4.
        /// For the same record, info 3 also yields the access ident, info 4 the service code
        /// number, and info 1 and 2 the device type and number.
        /// </summary>
        public AlarmSystemEventLogAccessIdentAction GetEventAccessIdentAction(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventAccessIdentAction called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventAccessIdentAction - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.Connection:
                        return GetValueFromBits<AlarmSystemEventLogAccessIdentAction>(indexStart + EVENTLOG_EVENTS_EVENTINFO3_GAP, EVENTLOG_EVENTS_ACCESSIDENTACTION_STRUCTNUMBER, EVENTLOG_EVENTS_ACCESSIDENTACTION_INNERSTRUCTGAP, EVENTLOG_EVENTS_ACCESSIDENTACTION_BITSTRUCTLENGTH, EVENTLOG_EVENTS_ACCESSIDENTACTION_CONVERTEDTRUCTLENGTH);
            }
        }

        /// <summary>
        /// Returns Local when bit 0 is clear and Distant when it is set. It reads the same info
        /// byte that GetEventAccessCodeNumber decodes for the matching type: info 3 for lockout,
        /// wrong code and the two menus, and info 4 for Timing and SetDate.
        /// RemoteOrServiceCodeConnection is not accepted here, although it has an access code.
        /// </summary>
        public AlarmSystemEventLogAccessType GetEventAccessType(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventAccessType called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventAccessType - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.AccessCodeLockout:
                    case AlarmSystemEventLogEventType.WrongAccessCode:
                    case AlarmSystemEventLogEventType.UserEnteredAlarmsMenu:
                    case AlarmSystemEventLogEventType.UserEnteredDiagnosisMenu:
                        return GetBit(indexStart + EVENTLOG_EVENTS_EVENTINFO3_GAP, EVENTLOG_EVENTS_ACCESSTYPE_BIT) == false ? AlarmSystemEventLogAccessType.Local : AlarmSystemEventLogAccessType.Distant;
                    case AlarmSystemEventLogEventType.Timing:
                    case AlarmSystemEventLogEventType.SetDate:
                        return GetBit(indexStart + EVENTLOG_EVENTS_EVENTINFO4_GAP, EVENTLOG_EVENTS_ACCESSTYPE_BIT) == false ? AlarmSystemEventLogAccessType.Local : AlarmSystemEventLogAccessType.Distant;
            }
        }

        /// <summary>
        /// Only UserEnteredAlarmsMenu records give active zones, by wrapping info 2 in a
        /// BinaryZoneContainer. This is why GetEventDeviceNumber reads the device number for that
        /// type from info 4 instead of info 2.
        /// </summary>
        public BinaryZoneContainer GetEventActiveZones(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventActiveZones called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventActiveZones - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.UserEnteredAlarmsMenu:
                        return new BinaryZoneContainer(GetByte(indexStart + EVENTLOG_EVENTS_EVENTINFO2_GAP));
            }
        }

        /// <summary>
        /// The listed alarm, fault, tamper, battery and supervision types, plus AccessCodeLockout
        /// and UserEnteredDiagnosisMenu, carry the appearance flag in bit 0 of info 4. A clear bit
        /// gives Disappearance and a set bit gives Appearance. Unlisted types fall to the default,
        /// which logs and throws MemoryAreaException.
        /// </summary>
        public AlarmSystemEventLogAppearance GetEventAppearance(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventAppearance called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.Alarm:
                case AlarmSystemEventLogEventType.FireDetectorProblem:
                case AlarmSystemEventLogEventType.TechnicalDetectorProblem:
                case AlarmSystemEventLogEventType.DetectorSignalAttenuation:
                case AlarmSystemEventLogEventType.DetectorLowBattery:
                case AlarmSystemEventLogEventType.CentralTampered:
                case AlarmSystemEventLogEventType.CentralSabotageDetected:
                case AlarmSystemEventLogEventType.TransmitterBatteryLevelLow:
                case AlarmSystemEventLogEventType.CentralMainsProblem:
                case AlarmSystemEventLogEventType.AccessCodeLockout:
                case AlarmSystemEventLogEventType.BoxTampered:
                case AlarmSystemEventLogEventType.RadioJamming:
                case AlarmSystemEventLogEventType.LineFault:
                case AlarmSystemEventLogEventType.SirenTampered:
                case AlarmSystemEventLogEventType.SirenLowBattery:
                case AlarmSystemEventLogEventType.KeypadTampered:
                case AlarmSystemEventLogEventType.KeypadLowBattery:
                case AlarmSystemEventLogEventType.RemoteControlLowBattery:
                case AlarmSystemEventLogEventType.TransmitterTampered:
                case AlarmSystemEventLogEventType.TransmitterSupervisionLoss:
                case AlarmSystemEventLogEventType.DetectorTamperAlarm:
                case AlarmSystemEventLogEventType.CameraAlarm:
                case AlarmSystemEventLogEventType.CameraTechnicalIncident:
                case AlarmSystemEventLogEventType.UserEnteredDiagnosisMenu:
                    return GetBit(indexStart + EVENTLOG_EVENTS_EVENTINFO4_GAP, EVENTLOG_EVENTS_APPEARANCE_BIT) == false ? AlarmSystemEventLogAppearance.Disappearance : AlarmSystemEventLogAppearance.Appearance;
                default:
                    {
                        string msg = GetType().Name + " - Method GetEventAppearance - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    }
            }
        }

        /// <summary>
        /// SystemOnly and AlarmReminder store a forced-arming condition as the whole info 3 byte.
        /// Both types also appear in the device number and device type lists, which read info 2 and
        /// info 1 of the same record.
        /// </summary>
        public AlarmSystemEventLogArmedForcedCondition GetEventArmedForcedCondition(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventArmedForcedCondition called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventArmedForcedCondition - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.SystemOnly:
                    case AlarmSystemEventLogEventType.AlarmReminder:
                        return GetByteAsEnum<AlarmSystemEventLogArmedForcedCondition>(indexStart + EVENTLOG_EVENTS_EVENTINFO3_GAP);
            }
        }

        /// <summary>
        /// For PTITrouble and CheckDetectorsEndOfTest, the record holds the called number in info
        /// 1, call protocol and media in info 2, call type in info 3 and communication result in
        /// info 4. This accessor reads the info 1 byte as an enum.
        /// </summary>
        public AlarmSystemEventLogPlugCalledNumber GetEventCalledNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventCalledNumber called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventCalledNumber - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.PTITrouble:
                    case AlarmSystemEventLogEventType.CheckDetectorsEndOfTest:
                        return GetByteAsEnum<AlarmSystemEventLogPlugCalledNumber>(indexStart + EVENTLOG_EVENTS_EVENTINFO1_GAP);
            }
        }

        /// <summary>
        /// The camera id is the raw info 1 byte and is accepted only for CameraTechnicalIncident.
        /// CameraAlarm records go through the device number and device type accessors instead.
        /// </summary>
        public byte GetEventCameraID(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventCameraID called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                default:
                    string msg = GetType().Name + " - Method GetEventCameraID - The event " + eventType + " should not access the method.";
                    m_Logger.Error(msg);
                    throw new MemoryAreaException(msg);
                case AlarmSystemEventLogEventType.CameraTechnicalIncident:
                    return GetByte(indexStart + EVENTLOG_EVENTS_EVENTINFO1_GAP);
            }
        }

        /// <summary>
        /// Two-byte count starting at info 3, so it covers info 3 and 4. The matching count of
        /// calls made covers info 1 and 2 of the same PlugCyclicTestOK or PTITroubleEndOfTest
        /// record. Both are combined by GetNumberFromBytes, as the header fields are.
        /// </summary>
        public int GetEventCyclicCallsAcknowledgedNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventCyclicCallsAcknowledgedNumber called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventCyclicCallsAcknowledgedNumber - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.PlugCyclicTestOK:
                    case AlarmSystemEventLogEventType.PTITroubleEndOfTest:
                        return GetNumberFromBytes(indexStart + EVENTLOG_EVENTS_EVENTINFO3_GAP, EVENTLOG_EVENTS_CYCLICCALLSACKNOWLEDGEDNUMBER_LENGTH);
            }
        }

        /// <summary>
        /// Counterpart of the acknowledged count: two bytes from info 1, at record offsets 6 and 7.
        /// For slot 0 these are bytes 26 and 27.
        /// </summary>
        public int GetEventCyclicCallsMadeNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventCyclicCallsMadeNumber called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventCyclicCallsMadeNumber - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.PlugCyclicTestOK:
                    case AlarmSystemEventLogEventType.PTITroubleEndOfTest:
                        return GetNumberFromBytes(indexStart + EVENTLOG_EVENTS_EVENTINFO1_GAP, EVENTLOG_EVENTS_CYCLICCALLSMADENUMBER_LENGTH);
            }
        }

        /// <summary>
        /// DetectorTamperAlarm stores the envelope number as the whole info 3 byte. Its device
        /// number comes from info 2, its device type from info 1, and its appearance flag from bit
        /// 0 of info 4.
        /// </summary>
        public AlarmSystemEventLogDetectorEnvelopeNumber GetEventDetectorEnvelopeNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventDetectorEnvelopeNumber called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                default:
                    string msg = GetType().Name + " - Method GetEventDetectorEnvelopeNumber - The event " + eventType + " should not access the method.";
                    m_Logger.Error(msg);
                    throw new MemoryAreaException(msg);
                case AlarmSystemEventLogEventType.DetectorTamperAlarm:
                    return GetByteAsEnum<AlarmSystemEventLogDetectorEnvelopeNumber>(indexStart + EVENTLOG_EVENTS_EVENTINFO3_GAP);
            }
        }

        /// <summary>
        /// Only DetectorLowBattery gives a detector type, read from info 3. It is separate from the
        /// device type that GetEventDeviceType reads from info 1 of the same record.
        /// </summary>
        public AlarmSystemEventLogDetectorType GetEventDetectorType(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventDetectorType called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                default:
                    string msg = GetType().Name + " - Method GetEventDetectorType - The event " + eventType + " should not access the method.";
                    m_Logger.Error(msg);
                    throw new MemoryAreaException(msg);
                case AlarmSystemEventLogEventType.DetectorLowBattery:
                    return GetByteAsEnum<AlarmSystemEventLogDetectorType>(indexStart + EVENTLOG_EVENTS_EVENTINFO3_GAP);
            }
        }

        /// <summary>
        /// The device-related types listed here keep the device number in info 2.
        /// UserEnteredAlarmsMenu is the exception: its info 2 holds the active zones, so its device
        /// number is read from info 4. This list matches GetEventDeviceType's except for that type,
        /// which GetEventDeviceType rejects; a type added to only one list makes the other accessor
        /// throw for it.
        /// </summary>
        public byte GetEventDeviceNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventDeviceNumber called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventDeviceNumber - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                        case AlarmSystemEventLogEventType.SystemOff:
                        case AlarmSystemEventLogEventType.PartiallyArmed:
                        case AlarmSystemEventLogEventType.Alarm:
                        case AlarmSystemEventLogEventType.FireDetectorProblem:
                        case AlarmSystemEventLogEventType.TechnicalDetectorProblem:
                        case AlarmSystemEventLogEventType.DetectorSignalAttenuation:
                        case AlarmSystemEventLogEventType.AlarmCleared:
                        case AlarmSystemEventLogEventType.AlarmAcknowledged:
                        case AlarmSystemEventLogEventType.DetectorLowBattery:
                        case AlarmSystemEventLogEventType.DetectorTestOK:
                        case AlarmSystemEventLogEventType.DetectorLearned:
                        case AlarmSystemEventLogEventType.DetectorDeleted:
                        case AlarmSystemEventLogEventType.ArmedWithForcing:
                        case AlarmSystemEventLogEventType.ArmedByKeypad:
                        case AlarmSystemEventLogEventType.ArmedByRemoteControl:
                        case AlarmSystemEventLogEventType.ArmedByKeyfob:
                        case AlarmSystemEventLogEventType.DisarmedByKeypad:
                        case AlarmSystemEventLogEventType.DisarmedByRemoteControl:
                        case AlarmSystemEventLogEventType.DisarmedByKeyfob:
                        case AlarmSystemEventLogEventType.CentralTampered:
                        case AlarmSystemEventLogEventType.CentralSabotageDetected:
                        case AlarmSystemEventLogEventType.TransmitterBatteryLevelLow:
                        case AlarmSystemEventLogEventType.TransmitterBatteryReplaced:
                        case AlarmSystemEventLogEventType.CentralMainsProblem:
                        case AlarmSystemEventLogEventType.AccessCodeLockout:
                        case AlarmSystemEventLogEventType.WrongAccessCode:
                        case AlarmSystemEventLogEventType.BoxTampered:
                        case AlarmSystemEventLogEventType.RadioJamming:
                        case AlarmSystemEventLogEventType.LineFault:
                        case AlarmSystemEventLogEventType.SirenTampered:
                        case AlarmSystemEventLogEventType.SirenLowBattery:
                        case AlarmSystemEventLogEventType.KeypadTampered:
                        case AlarmSystemEventLogEventType.KeypadLowBattery:
                        case AlarmSystemEventLogEventType.RemoteControlLowBattery:
                        case AlarmSystemEventLogEventType.TransmitterTampered:
                        case AlarmSystemEventLogEventType.TransmitterSupervisionLoss:
                        case AlarmSystemEventLogEventType.DetectorTamperAlarm:
                        case AlarmSystemEventLogEventType.SystemOnly:
                        case AlarmSystemEventLogEventType.UserEnteredConfigurationMenu:
                        case AlarmSystemEventLogEventType.RemoteArming:
                        case AlarmSystemEventLogEventType.AlarmReminder:
                        case AlarmSystemEventLogEventType.Connection:
                        case AlarmSystemEventLogEventType.CameraAlarm:
                        case AlarmSystemEventLogEventType.UserEnteredDiagnosisMenu:
                            return GetByte(indexStart + EVENTLOG_EVENTS_EVENTINFO2_GAP);
                        case AlarmSystemEventLogEventType.UserEnteredAlarmsMenu:
                            return GetByte(indexStart + EVENTLOG_EVENTS_EVENTINFO4_GAP);
            }
        }

        /// <summary>
        /// The same types as in GetEventDeviceNumber read the device type from info 1, except that
        /// UserEnteredAlarmsMenu is rejected here and SoftwareVersionMode is accepted.
        /// SoftwareVersionMode reads info 4, because its info 1 to 3 hold the major, minor and
        /// revision version bytes.
        /// </summary>
        public AlarmSystemEventLogDeviceType GetEventDeviceType(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventDeviceType called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventDeviceType - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.SystemOff:
                    case AlarmSystemEventLogEventType.PartiallyArmed:
                    case AlarmSystemEventLogEventType.Alarm:
                    case AlarmSystemEventLogEventType.FireDetectorProblem:
                    case AlarmSystemEventLogEventType.TechnicalDetectorProblem:
                    case AlarmSystemEventLogEventType.DetectorSignalAttenuation:
                    case AlarmSystemEventLogEventType.AlarmCleared:
                    case AlarmSystemEventLogEventType.AlarmAcknowledged:
                    case AlarmSystemEventLogEventType.DetectorLowBattery:
                    case AlarmSystemEventLogEventType.DetectorTestOK:
                    case AlarmSystemEventLogEventType.DetectorLearned:
                    case AlarmSystemEventLogEventType.DetectorDeleted:
                    case AlarmSystemEventLogEventType.ArmedWithForcing:
                    case AlarmSystemEventLogEventType.ArmedByKeypad:
                    case AlarmSystemEventLogEventType.ArmedByRemoteControl:
                    case AlarmSystemEventLogEventType.ArmedByKeyfob:
                    case AlarmSystemEventLogEventType.DisarmedByKeypad:
                    case AlarmSystemEventLogEventType.DisarmedByRemoteControl:
                    case AlarmSystemEventLogEventType.DisarmedByKeyfob:
                    case AlarmSystemEventLogEventType.CentralTampered:
                    case AlarmSystemEventLogEventType.CentralSabotageDetected:
                    case AlarmSystemEventLogEventType.TransmitterBatteryLevelLow:
                    case AlarmSystemEventLogEventType.TransmitterBatteryReplaced:
                    case AlarmSystemEventLogEventType.CentralMainsProblem:
                    case AlarmSystemEventLogEventType.AccessCodeLockout:
                    case AlarmSystemEventLogEventType.WrongAccessCode:
                    case AlarmSystemEventLogEventType.BoxTampered:
                    case AlarmSystemEventLogEventType.RadioJamming:
                    case AlarmSystemEventLogEventType.LineFault:
                    case AlarmSystemEventLogEventType.SirenTampered:
                    case AlarmSystemEventLogEventType.SirenLowBattery:
                    case AlarmSystemEventLogEventType.KeypadTampered:
                    case AlarmSystemEventLogEventType.KeypadLowBattery:
                    case AlarmSystemEventLogEventType.RemoteControlLowBattery:
                    case AlarmSystemEventLogEventType.TransmitterTampered:
                    case AlarmSystemEventLogEventType.TransmitterSupervisionLoss:
                    case AlarmSystemEventLogEventType.DetectorTamperAlarm:
                    case AlarmSystemEventLogEventType.SystemOnly:
                    case AlarmSystemEventLogEventType.UserEnteredConfigurationMenu:
                    case AlarmSystemEventLogEventType.RemoteArming:
                    case AlarmSystemEventLogEventType.AlarmReminder:
                    case AlarmSystemEventLogEventType.Connection:
                    case AlarmSystemEventLogEventType.CameraAlarm:
                    case AlarmSystemEventLogEventType.UserEnteredDiagnosisMenu:
                        return GetByteAsEnum<AlarmSystemEventLogDeviceType>(indexStart + EVENTLOG_EVENTS_EVENTINFO1_GAP);
                    case AlarmSystemEventLogEventType.SoftwareVersionMode:
                        return GetByteAsEnum<AlarmSystemEventLogDeviceType>(indexStart + EVENTLOG_EVENTS_EVENTINFO4_GAP);
            }
        }

        /// <summary>
        /// Arming, disarming, system-off, partial-arming and remote-arming types store their groups
        /// as the info 3 byte, wrapped in a BinaryZoneContainer. The same wrapping serves the
        /// active zones and the plug call type.
        /// </summary>
        public BinaryZoneContainer GetEventGroups(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventGroups called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventGroup - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.SystemOff:
                    case AlarmSystemEventLogEventType.PartiallyArmed:
                    case AlarmSystemEventLogEventType.ArmedWithForcing:
                    case AlarmSystemEventLogEventType.ArmedByKeypad:
                    case AlarmSystemEventLogEventType.ArmedByRemoteControl:
                    case AlarmSystemEventLogEventType.ArmedByKeyfob:
                    case AlarmSystemEventLogEventType.DisarmedByKeypad:
                    case AlarmSystemEventLogEventType.DisarmedByRemoteControl:
                    case AlarmSystemEventLogEventType.DisarmedByKeyfob:
                    case AlarmSystemEventLogEventType.RemoteArming:
                        return new BinaryZoneContainer(GetByte(indexStart + EVENTLOG_EVENTS_EVENTINFO3_GAP));
            }
        }

        /// <summary>
        /// SetDate stores the new date across info 1 to 3 as year, month and day, the same order as
        /// the record's own date bytes at offsets 0 to 2. The day comes from info 3.
        /// </summary>
        public byte GetEventNewDay(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventNewDay called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventNewDay - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.SetDate:
                        // Arguments go maximum then minimum, so the day is read with bounds 31 and
                        // 1.
                        return GetByteAsBoundedValue(indexStart + EVENTLOG_EVENTS_EVENTINFO3_GAP, EVENTLOG_EVENTS_DATE_DAY_NEW_MAXVALUE, EVENTLOG_EVENTS_DATE_DAY_NEW_MINVALUE);
            }
        }

        /// <summary>
        /// The month comes from info 2 with bounds 12 and 0; the lower bound differs from the day's
        /// 1.
        /// </summary>
        public byte GetEventNewMonth(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventNewMonth called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventNewMonth - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.SetDate:
                        return GetByteAsBoundedValue(indexStart + EVENTLOG_EVENTS_EVENTINFO2_GAP, EVENTLOG_EVENTS_DATE_MONTH_NEW_MAXVALUE, EVENTLOG_EVENTS_DATE_MONTH_NEW_MINVALUE);
            }
        }

        /// <summary>
        /// The year comes from info 1 with bounds 99 and 0.
        /// </summary>
        public byte GetEventNewYear(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventNewYear called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventNewYear - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.SetDate:
                        return GetByteAsBoundedValue(indexStart + EVENTLOG_EVENTS_EVENTINFO1_GAP, EVENTLOG_EVENTS_DATE_YEAR_NEW_MAXVALUE, EVENTLOG_EVENTS_DATE_YEAR_NEW_MINVALUE);
            }
        }

        /// <summary>
        /// A Timing record holds the new hour as the raw info 1 byte. Unlike the SetDate date
        /// fields, no bounds are applied, and info 4 of the record carries the access code and
        /// access type.
        /// </summary>
        public byte GetEventNewHour(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventNewHour called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventNewHour - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.Timing:
                        return GetByte(indexStart + EVENTLOG_EVENTS_EVENTINFO1_GAP);
            }
        }

        /// <summary>
        /// The new minute is the raw info 2 byte of a Timing record, also read without bounds.
        /// </summary>
        public byte GetEventNewMinute(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventNewMinute called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventNewMinute - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.Timing:
                        return GetByte(indexStart + EVENTLOG_EVENTS_EVENTINFO2_GAP);
            }
        }

        /// <summary>
        /// Only PlugParametersModified carries a parameter number, read as two bytes from info 1,
        /// so info 1 and 2 together. Slot 1 reads bytes 36 and 37.
        /// </summary>
        public int GetEventParameterNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventParameterNumber called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventParameterNumber - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.PlugParametersModified:
                        return GetNumberFromBytes(indexStart + EVENTLOG_EVENTS_EVENTINFO1_GAP, EVENTLOG_EVENTS_PARAMETERNUMBER_LENGTH);
            }
        }

        /// <summary>
        /// PlugDownloadingConfiguration keeps the protocol as the whole info 2 byte. PTITrouble and
        /// CheckDetectorsEndOfTest pack it into a bit field of info 2, the byte that
        /// GetEventPlugMedia decodes for them with an inner gap of 4.
        /// </summary>
        public AlarmSystemEventLogPlugCallProtocol GetEventPlugCallProtocol(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventPlugCallProtocol called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                default:
                    string msg = GetType().Name + " - Method GetEventPlugCallProtocol - The event " + eventType + " should not access the method.";
                    m_Logger.Error(msg);
                    throw new MemoryAreaException(msg);
                case AlarmSystemEventLogEventType.PlugDownloadingConfiguration:
                    return GetByteAsEnum<AlarmSystemEventLogPlugCallProtocol>(indexStart + EVENTLOG_EVENTS_EVENTINFO2_GAP);
                case AlarmSystemEventLogEventType.PTITrouble:
                case AlarmSystemEventLogEventType.CheckDetectorsEndOfTest:
                    return GetValueFromBits<AlarmSystemEventLogPlugCallProtocol>(indexStart + EVENTLOG_EVENTS_EVENTINFO2_GAP, EVENTLOG_EVENTS_PLUGCALLPROTOCOL_STRUCTNUMBER, EVENTLOG_EVENTS_PLUGCALLPROTOCOL_BITSTRUCTLENGTH, EVENTLOG_EVENTS_PLUGCALLPROTOCOL_CONVERTEDTRUCTLENGTH);
            }
        }

        /// <summary>
        /// For PTITrouble and CheckDetectorsEndOfTest, the call type is the info 3 byte, wrapped as
        /// a BinaryZoneContainer rather than read as an enum.
        /// </summary>
        public BinaryZoneContainer GetEventPlugCallType(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventPlugCallType called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventPlugCallType - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.PTITrouble:
                    case AlarmSystemEventLogEventType.CheckDetectorsEndOfTest:
                        return new BinaryZoneContainer(GetByte(indexStart + EVENTLOG_EVENTS_EVENTINFO3_GAP));
            }
        }

        /// <summary>
        /// For the same two plug types, the result is the info 4 byte read as an enum. It completes
        /// their layout alongside the called number (info 1), protocol and media (info 2) and call
        /// type (info 3).
        /// </summary>
        public AlarmSystemEventLogPlugCommunicationResult GetEventPlugCommunicationResult(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventPlugCommunicationResult called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventPlugCommunicationResult - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.PTITrouble:
                    case AlarmSystemEventLogEventType.CheckDetectorsEndOfTest:
                        return GetByteAsEnum<AlarmSystemEventLogPlugCommunicationResult>(indexStart + EVENTLOG_EVENTS_EVENTINFO4_GAP);
            }
        }

        /// <summary>
        /// The media changes place by layout. It is the whole info 1 byte for
        /// PlugDownloadingConfiguration, but a bit field of info 2 for PTITrouble and
        /// CheckDetectorsEndOfTest, whose info 1 holds the called number.
        /// </summary>
        public AlarmSystemEventLogPlugMedia GetEventPlugMedia(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventPlugMedia called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventPlugMedia - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.PlugDownloadingConfiguration:
                        return GetByteAsEnum<AlarmSystemEventLogPlugMedia>(indexStart + EVENTLOG_EVENTS_EVENTINFO1_GAP);
                    case AlarmSystemEventLogEventType.PTITrouble:
                    case AlarmSystemEventLogEventType.CheckDetectorsEndOfTest:
                        return GetValueFromBits<AlarmSystemEventLogPlugMedia>(indexStart + EVENTLOG_EVENTS_EVENTINFO2_GAP, EVENTLOG_EVENTS_PLUGMEDIA_STRUCTNUMBER, EVENTLOG_EVENTS_PLUGMEDIA_INNERSTRUCTGAP, EVENTLOG_EVENTS_PLUGMEDIA_BITSTRUCTLENGTH, EVENTLOG_EVENTS_PLUGMEDIA_CONVERTEDTRUCTLENGTH);
            }
        }

        /// <summary>
        /// Only GSMPTITrouble gives a SIM anomaly, read from info 4; no other accessor in this
        /// class accepts that type.
        /// </summary>
        public AlarmSystemEventLogPlugSIMAnomaly GetEventPlugSIMAnomaly(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventPlugSIMAnomaly called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventPlugSIMAnomaly - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.GSMPTITrouble:
                        return GetByteAsEnum<AlarmSystemEventLogPlugSIMAnomaly>(indexStart + EVENTLOG_EVENTS_EVENTINFO4_GAP);
            }
        }

        /// <summary>
        /// Decodes info 1 of a UserEnteredAlarmsMenu record with the gap-less received-command
        /// parameters and returns it as AlarmSystemEventLogSystemState. GetEventSystemState reads
        /// the same byte with an inner gap of 4.
        /// </summary>
        public AlarmSystemEventLogSystemState GetEventReceivedCommand(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventReceivedCommand called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventReceivedCommand - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.UserEnteredAlarmsMenu:
                        return GetValueFromBits<AlarmSystemEventLogSystemState>(indexStart + EVENTLOG_EVENTS_EVENTINFO1_GAP, EVENTLOG_EVENTS_RECEIVEDCOMMAND_STRUCTNUMBER, EVENTLOG_EVENTS_RECEIVEDCOMMAND_BITSTRUCTLENGTH, EVENTLOG_EVENTS_RECEIVEDCOMMAND_CONVERTEDTRUCTLENGTH);
            }
        }

        /// <summary>
        /// RemoteOrServiceCodeConnection, UserEnteredConfigurationMenu and Connection all keep the
        /// service code number as the raw info 4 byte. Here the cases come before the default, with
        /// the same effect as in the switches that put the default first.
        /// </summary>
        public byte GetEventServiceCodeNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventServiceCodeNumber called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.RemoteOrServiceCodeConnection:
                case AlarmSystemEventLogEventType.UserEnteredConfigurationMenu:
                case AlarmSystemEventLogEventType.Connection:
                    return GetByte(indexStart + EVENTLOG_EVENTS_EVENTINFO4_GAP);
                default:
                    {
                        string msg = GetType().Name + " - Method GetEventServiceCodeNumber - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    }
            }
        }

        /// <summary>
        /// Reads the same info 1 byte as GetEventReceivedCommand, but with the system-state
        /// parameters, which include an inner gap of 4. For this type, info 2 holds the active
        /// zones and info 4 the device number.
        /// </summary>
        public AlarmSystemEventLogSystemState GetEventSystemState(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventSystemState called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventSystemState - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.UserEnteredAlarmsMenu:
                        return GetValueFromBits<AlarmSystemEventLogSystemState>(indexStart + EVENTLOG_EVENTS_EVENTINFO1_GAP, EVENTLOG_EVENTS_SYSTEMSTATE_STRUCTNUMBER, EVENTLOG_EVENTS_SYSTEMSTATE_INNERSTRUCTGAP, EVENTLOG_EVENTS_SYSTEMSTATE_BITSTRUCTLENGTH, EVENTLOG_EVENTS_SYSTEMSTATE_CONVERTEDTRUCTLENGTH);
            }
        }

        /// <summary>
        /// Only PlugDownloadingConfiguration records report timing, as bit 0 of info 4. With media
        /// in info 1, protocol in info 2 and access ident in info 3, this fills all four of its
        /// info bytes.
        /// </summary>
        public AlarmSystemEventLogTiming GetEventTiming(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventTiming called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventTiming - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.PlugDownloadingConfiguration:
                        return GetBit(indexStart + EVENTLOG_EVENTS_EVENTINFO4_GAP, EVENTLOG_EVENTS_TIMING_BIT) == false ? AlarmSystemEventLogTiming.Beginning : AlarmSystemEventLogTiming.End;
            }
        }

        /// <summary>
        /// SoftwareVersionMode stores major, minor and revision as raw bytes in info 1, 2 and 3,
        /// and its device type in info 4.
        /// </summary>
        public byte GetEventVersionMajor(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventVersionMajor called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventVersionMajor - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.SoftwareVersionMode:
                        return GetByte(indexStart + EVENTLOG_EVENTS_EVENTINFO1_GAP);
            }
        }

        /// <summary>
        /// The minor version is the raw info 2 byte of a SoftwareVersionMode record; any other type
        /// logs and throws.
        /// </summary>
        public byte GetEventVersionMinor(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventVersionMinor called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventVersionMinor - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.SoftwareVersionMode:
                        return GetByte(indexStart + EVENTLOG_EVENTS_EVENTINFO2_GAP);
            }
        }

        /// <summary>
        /// The revision is the raw info 3 byte; for slot 0 that is byte 28.
        /// </summary>
        public byte GetEventVersionRevision(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventVersionRevision called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventVersionRevision - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.SoftwareVersionMode:
                        return GetByte(indexStart + EVENTLOG_EVENTS_EVENTINFO3_GAP);
            }
        }
        /// <summary>
        /// Get event info 1.
        /// </summary>
        public byte GetEventInfo1(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            // EtatTelecommande records are exposed only as raw info bytes, through these four
            // accessors, which accept no other type. GetDumpEvent returns the same bytes for a
            // slot without any type check.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventInfo1 called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventInfo1 - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.EtatTelecommande:
                        return GetByte(indexStart + EVENTLOG_EVENTS_EVENTINFO1_GAP);
            }
        }

        /// <summary>
        /// Get event info 2.
        /// </summary>
        public byte GetEventInfo2(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            // Raw info 2 of an EtatTelecommande record; any other type logs and throws
            // MemoryAreaException.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventInfo2 called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventInfo2 - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.EtatTelecommande:
                        return GetByte(indexStart + EVENTLOG_EVENTS_EVENTINFO2_GAP);
            }
        }

        /// <summary>
        /// Get event info 3.
        /// </summary>
        public byte GetEventInfo3(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            // Raw info 3 of an EtatTelecommande record, at record offset 8; any other type logs
            // and throws.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventInfo3 called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventInfo3 - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.EtatTelecommande:
                        return GetByte(indexStart + EVENTLOG_EVENTS_EVENTINFO3_GAP);
            }
        }

        /// <summary>
        /// Get event info 4.
        /// </summary>
        public byte GetEventInfo4(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            // Raw info 4 of an EtatTelecommande record, at record offset 9, the last byte of the
            // ten-byte record.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEventInfo4 called.");
            }
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                    default:
                        string msg = GetType().Name + " - Method GetEventInfo4 - The event " + eventType + " should not access the method.";
                        m_Logger.Error(msg);
                        throw new MemoryAreaException(msg);
                    case AlarmSystemEventLogEventType.EtatTelecommande:
                        return GetByte(indexStart + EVENTLOG_EVENTS_EVENTINFO4_GAP);
            }
        }

        /// <summary>
        /// The dump starts at the event type byte, leaving out the date and time bytes: the type
        /// and the four info bytes, whatever the event type.
        /// </summary>
        public byte[] GetDumpEvent(int eventIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetDumpEvent called.");
            }
            // For eventIndex 2 this is 2 * 10 + 20 + 5 = 45, and the length 9 - 5 + 1 = 5 covers
            // bytes 45 to 49. There is no type switch and no exception path here, unlike the field
            // accessors, and the index is not checked against EventsNumber.
            int indexStart = (eventIndex * EVENTLOG_EVENTS_LENGTH) + EVENTLOG_EVENTS_START + EVENTLOG_EVENTS_EVENTTYPE_GAP;
            return GetBytes(indexStart, EVENTLOG_EVENTS_EVENTINFO4_GAP - EVENTLOG_EVENTS_EVENTTYPE_GAP + 1);
        }
        #region All events
		/// <summary>
		/// Explicit interface member that forwards both get and set to the inherited DateLastLogin,
		/// so a value set through the interface is the one the class itself reads.
		/// </summary>
		DateTime IMemoryAreaEventLog.DateLastLogin
		{
			get { return DateLastLogin; }
			set { DateLastLogin = value; }
		}

        /// <summary>
        /// Explicit interface member that returns base.Loaded; reading it does not build or touch
        /// the Events cache.
        /// </summary>
        bool IMemoryAreaEventLog.Loaded
        {
            get { return base.Loaded; }
        }

        #endregion
	}
}
