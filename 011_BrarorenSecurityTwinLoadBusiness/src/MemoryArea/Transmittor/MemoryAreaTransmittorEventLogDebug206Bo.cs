/*
 * Decodes a raw debug event log memory area into readable values; the attributes mark it for
 * TypeDevice.TT and TypeMemoryArea.EventLogDebug. The area holds a two-byte event count at byte 16
 * and a two-byte writing index at byte 18. From byte 20 it holds ten-byte records, each made of
 * year, month, day, hour, minute, event type and four info bytes, in that order. Events turns up
 * to 5000 records into EventLogItem objects once and caches the list. Each GetEvent* reader finds
 * a record's offset from its slot, checks that the event type carries the requested field, then
 * reads it through an inherited byte, bit or number helper, or logs an error and throws
 * MemoryAreaException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Common;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor
{
    /// <summary>
    /// Memory area transmittor event log debug.
    /// </summary>
    [TypeDevice(TypeDevice.TT)]
    [Descriptor(0x206)]
    [TypeMemoryArea(TypeMemoryArea.EventLogDebug)]
    public class MemoryAreaTransmittorEventLogDebug206Bo : MemoryAreaTransmittorEventLogDebug000Bo, IMemoryAreaEventLog
    {
        #region Constantes
        /// <summary>
        /// Number of events start.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTSNUMBER_START = 16;
        /// <summary>
        /// Number of events length.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTSNUMBER_LENGTH = 2;
        /// <summary>
        /// Writing index start.
        /// </summary>
        protected const int EVENTLOGDEBUG_WRITINGINDEX_START = 18;
        /// <summary>
        /// Writing index length.
        /// </summary>
        protected const int EVENTLOGDEBUG_WRITINGINDEX_LENGTH = 2;
        /// <summary>
        /// Event maximum number.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_MAXNUMBER = 5000;
        /// <summary>
        /// Event start.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_START = 20;
        /// <summary>
        /// Event length.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_LENGTH = 10;
        /// <summary>
        /// Event date default.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_DATE_DEFAULT = 0;
        /// <summary>
        /// Event new day gap.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_DATE_DAY_GAP = 2;
        /// <summary>
        /// Event new day maxvalue.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_DATE_DAY_NEW_MAXVALUE = 31;
        /// <summary>
        /// Event new day minimal value.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_DATE_DAY_NEW_MINVALUE = 1;
        /// <summary>
        /// Event new month gap.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_DATE_MONTH_GAP = 1;
        /// <summary>
        /// Event new month new maxvalue.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_DATE_MONTH_NEW_MAXVALUE = 12;
        /// <summary>
        /// Event new month new minvalue.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_DATE_MONTH_NEW_MINVALUE = 0;
        /// <summary>
        /// Event new year gap.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_DATE_YEAR_GAP = 0;
        /// <summary>
        /// Event new year maxvalue.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_DATE_YEAR_NEW_MAXVALUE = 99;
        /// <summary>
        /// Event new year new minvalue.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_DATE_YEAR_NEW_MINVALUE = 0;
        /// <summary>
        /// Event new hour gap.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_TIME_HOUR_GAP = 3;
        /// <summary>
        /// Event new minute gap.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_TIME_MINUTE_GAP = 4;
        /// <summary>
        /// Event type gap.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_EVENTTYPE_GAP = 5;
        /// <summary>
        /// Event info 1 gap.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_EVENTINFO1_GAP = 6;
        /// <summary>
        /// Event info 2 gap.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_EVENTINFO2_GAP = 7;
        /// <summary>
        /// Event info 3 gap.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_EVENTINFO3_GAP = 8;
        /// <summary>
        /// Event info 4 gap.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_EVENTINFO4_GAP = 9;
        /// <summary>
        /// Use at access code number struct process: number of struct.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSCODENUMBER_STRUCTNUMBER = 1;
        /// <summary>
        /// Use at access code number struct process: inner structure distance.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSCODENUMBER_INNERSTRUCTGAP = 1;
        /// <summary>
        /// Use at access code number struct process: bit struct length.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSCODENUMBER_BITSTRUCTLENGTH = 8;
        /// <summary>
        /// Use at access code number struct process: converted struct length.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSCODENUMBER_CONVERTEDTRUCTLENGTH = 1;
        /// <summary>
        /// Use at access ident struct process: number of struct.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSIDENT_STRUCTNUMBER = 1;
        /// <summary>
        /// Use at access ident struct process: bit struct length.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSIDENT_BITSTRUCTLENGTH = 4;
        /// <summary>
        /// Use at access ident struct process: converted struct length.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSIDENT_CONVERTEDTRUCTLENGTH = 1;
        /// <summary>
        /// Use at access ident action struct process: number of struct.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSIDENTACTION_STRUCTNUMBER = 1;
        /// <summary>
        /// Use at access ident action struct process: inner structure distance.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSIDENTACTION_INNERSTRUCTGAP = 4;
        /// <summary>
        /// Use at access ident action struct process: bit struct length.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSIDENTACTION_BITSTRUCTLENGTH = 8;
        /// <summary>
        /// Use at access ident action struct process: converted struct length.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSIDENTACTION_CONVERTEDTRUCTLENGTH = 1;
        /// <summary>
        /// Use at access type bit process.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSTYPE_BIT = 0;
        /// <summary>
        /// Use at appearance bit process.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_APPEARANCE_BIT = 0;
        /// <summary>
        /// Use at cyclical calls acknowledge number length process.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_CYCLICCALLSACKNOWLEDGEDNUMBER_LENGTH = 2;
        /// <summary>
        /// Use at cyclical calls made number length process.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_CYCLICCALLSMADENUMBER_LENGTH = 2;
        /// <summary>
        /// Use at parameter number length process.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_PARAMETERNUMBER_LENGTH = 2;
        /// <summary>
        /// Use at plug call protocol struct process: number of struct.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_PLUGCALLPROTOCOL_STRUCTNUMBER = 1;
        /// <summary>
        /// Use at plug call protocol struct process: bit struct length.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_PLUGCALLPROTOCOL_BITSTRUCTLENGTH = 4;
        /// <summary>
        /// Use at plug call protocol struct process: converted struct length.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_PLUGCALLPROTOCOL_CONVERTEDTRUCTLENGTH = 1;
        /// <summary>
        /// Use at plug media struct process: number of struct.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_PLUGMEDIA_STRUCTNUMBER = 1;
        /// <summary>
        /// Use at plug media struct process: inner structure distance.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_PLUGMEDIA_INNERSTRUCTGAP = 4;
        /// <summary>
        /// Use at plug media struct process: bit struct length.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_PLUGMEDIA_BITSTRUCTLENGTH = 8;
        /// <summary>
        /// Use at plug media struct process: converted struct length.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_PLUGMEDIA_CONVERTEDTRUCTLENGTH = 1;
        /// <summary>
        /// Use at received command struct process: number of struct.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_RECEIVEDCOMMAND_STRUCTNUMBER = 1;
        /// <summary>
        /// Use at received command struct process: bit struct length.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_RECEIVEDCOMMAND_BITSTRUCTLENGTH = 4;
        /// <summary>
        /// Use at received command struct process: converted struct length.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_RECEIVEDCOMMAND_CONVERTEDTRUCTLENGTH = 1;
        /// <summary>
        /// Use at system state struct process: number of struct.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_SYSTEMSTATE_STRUCTNUMBER = 1;
        /// <summary>
        /// Use at system state struct process: inner structure distance.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_SYSTEMSTATE_INNERSTRUCTGAP = 4;
        /// <summary>
        /// Use at system state struct process: bit struct length.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_SYSTEMSTATE_BITSTRUCTLENGTH = 8;
        /// <summary>
        /// Use at system state struct process: converted struct length.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_SYSTEMSTATE_CONVERTEDTRUCTLENGTH = 1;
        /// <summary>
        /// Use at timing bit process.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_TIMING_BIT = 0;
        #endregion

        #region Propriétés
        /// <summary>
        /// Cache behind Events. It stays null until Events is first read and then holds the built
        /// list. Nothing in this class sets it back to null, so every later read returns the same
        /// list, even if the count or writing index bytes would now decode differently.
        /// </summary>
        private IList<EventLogItem> m_Events;

        /// <summary>
        /// Getter for EventsNumber
        /// </summary>
        public int EventsNumber
        {
            // Nothing is stored for this value: every access decodes the count again from the
            // content.
            get
            {
                // Reads the two count bytes at offsets 16 and 17. The value is not limited here
                // and may exceed 5000, so Events applies Math.Min with
                // EVENTLOGDEBUG_EVENTS_MAXNUMBER before using it as a loop bound or in its index
                // arithmetic.
                return GetNumberFromBytes(EVENTLOGDEBUG_EVENTSNUMBER_START, EVENTLOGDEBUG_EVENTSNUMBER_LENGTH);
            }
        }
        /// <summary>
        /// Getter for WirtingIndex
        /// </summary>
        public int WritingIndex
        {
            // Like EventsNumber, this is decoded again from the content on every access, including
            // each time the Events loop reads it.
            get
            {
                // Reads the two writing index bytes at offsets 18 and 19, just before the first
                // record at byte 20. Events uses this value only to number records relative to it;
                // it never chooses which slot is read.
                return GetNumberFromBytes(EVENTLOGDEBUG_WRITINGINDEX_START, EVENTLOGDEBUG_WRITINGINDEX_LENGTH);
            }
        }

        /// <summary>
        /// Events : from at MemoryArea will be Unscramble
        /// </summary>
        public IList<EventLogItem> Events
        {
            // Builds the list lazily, so a caller that only uses the GetEvent* readers with slot
            // numbers never pays for decoding every record.
            get
            {
                // The test is for null, not for an empty list. When EventsNumber is 0 the loop
                // adds nothing, and that empty list is still cached and returned on every later
                // access.
                if (m_Events == null)
                {
                    // A new List is created only on this first build, and the loop then fills it
                    // in slot order.
                    m_Events = new List<EventLogItem>();

                    // The loop runs over n = min(EventsNumber, 5000) slots. With a count of 7000,
                    // only slots 0 to 4999 are read. With a count of 0, nothing is read.
                    // EventsNumber and WritingIndex are property reads, so both are decoded from
                    // the bytes again on every iteration.
                    for (var i = 0; i < Math.Min(EventsNumber, EVENTLOGDEBUG_EVENTS_MAXNUMBER); ++i)
                    {
                        // index is the number given to the record, not the slot it is read from.
                        // The slot is always i.
                        int index;
                        // With n records and writing index w, slots before w count down from w,
                        // and the remaining slots continue down from n. For n = 10 and w = 3,
                        // slots 0, 1, 2 get 3, 2, 1 and slots 3 to 9 get 10, 9, down to 4. Each
                        // slot gets a distinct number from 1 to n when 0 <= w <= n. When w exceeds
                        // n, every slot takes this branch and the numbers run w, w-1 and so on.
                        if (i < WritingIndex)
                        {
                            // Slot 0 gets w itself and each following slot one less, so slot w-1
                            // gets 1.
                            index = WritingIndex - i;
                        }
                        else
                        {
                            // The capped count is computed again so that the wrap uses the same n
                            // as the loop bound. For n = 10 and w = 3, slot 3 gets 10 - 0 = 10 and
                            // slot 9 gets 10 - 6 = 4. With w = 0, every slot lands here and the
                            // numbers run n, n-1, down to 1.
                            index = (Math.Min(EventsNumber, EVENTLOGDEBUG_EVENTS_MAXNUMBER)) - (i - WritingIndex);
                        }

                        // Record i starts at byte 20 + 10 * i, so slot 0 is at byte 20, slot 3 at
                        // byte 50 and slot 4999 at byte 50010. Every GetEvent* method uses this
                        // same formula, so their eventIndex must be the slot i passed first to
                        // EventLogItem, not the computed index.
                        var start = (i * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;

                        // Day is the third byte of the record (offset +2), read raw. No bounds are
                        // applied here, unlike GetEventNewDay, which checks the changed-date field
                        // of a time-change record.
                        var newDay = GetByte(start + EVENTLOGDEBUG_EVENTS_DATE_DAY_GAP);
                        // Month is the second byte (offset +1).
                        var newMonth = GetByte(start + EVENTLOGDEBUG_EVENTS_DATE_MONTH_GAP);
                        // Year is the record's first byte. The DATE_DEFAULT constant is 0, so it
                        // serves as the year offset.
                        var newYear = GetByte(start + EVENTLOGDEBUG_EVENTS_DATE_DEFAULT);
                        // Hour at offset +3 and minute at offset +4 follow the three date bytes.
                        var newHour = GetByte(start + EVENTLOGDEBUG_EVENTS_TIME_HOUR_GAP);
                        var newMinute = GetByte(start + EVENTLOGDEBUG_EVENTS_TIME_MINUTE_GAP);
                        // The event type byte at offset +5 is what callers later pass, as
                        // AlarmSystemEventLogEventType, to the GetEvent* readers to choose which
                        // fields of the four info bytes exist.
                        var eventType = GetByte(start + EVENTLOGDEBUG_EVENTS_EVENTTYPE_GAP);

                        // Arguments go in as slot, computed number, then date parts in day, month,
                        // year order. This differs from the year, month, day order of the bytes,
                        // so swapping the reads above would silently swap fields.
                        var eventInfo = new EventLogItem(i, index, newDay, newMonth, newYear, newHour, newMinute, eventType);

                        // Records are appended in slot order, so list position k always holds slot
                        // k, whatever number it was given.
                        m_Events.Add(eventInfo);
                    }
                }

                // Callers get the cached instance itself. Anything they add to or remove from the
                // returned list stays in place for every later caller of Events.
                return m_Events;
            }
        }

        /// <summary>
        /// Getter for EventsMaxNumber
        /// </summary>
        public int EventsMaxNumber
        {
            // Always returns the fixed 5000 cap that Events applies to EventsNumber. It does not
            // depend on the content.
            get
            {
                // A caller can compare this with EventsNumber to tell whether Events dropped
                // records beyond the cap.
                return EVENTLOGDEBUG_EVENTS_MAXNUMBER;
            }
        }
        #endregion

        #region Constructeurs
        /// <summary>
        /// Memory area transmittor event log debug constructor.
        /// </summary>
        public MemoryAreaTransmittorEventLogDebug206Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        /// Memory area transmittor event log debug constructor.
        /// </summary>
        public MemoryAreaTransmittorEventLogDebug206Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Memory area transmittor event log debug constructor.
        /// </summary>
        public MemoryAreaTransmittorEventLogDebug206Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Get event access code number.
        /// </summary>
        public AlarmSystemEventLogAccessCodeNumber GetEventAccessCodeNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            // The info message is built only when info logging is enabled, so the string
            // concatenation is skipped otherwise. Every reader below opens the same way before
            // computing its offset.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventAccessCodeNumber called.");
            }

            // For eventIndex 2, start is 20 + 2 * 10 = 40. The event type byte is then at 45 and
            // info1 to info4 at 46 to 49. The eventType argument is not read from the record here;
            // the caller supplies it, usually from the EventLogItem of the same slot.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // The byte that holds the access code depends on the event type, so the switch both
            // chooses the byte and rejects types that carry no access code.
            switch (eventType)
            {
                // For these four types the access code number sits in info3 (start + 8). It is
                // extracted by GetValueFromBits with struct number 1, inner gap 1, bit length 8
                // and converted length 1. GetEventAccessType reads bit 0 of this same byte for the
                // same four types.
                case AlarmSystemEventLogEventType.AccesPriseCode:
                case AlarmSystemEventLogEventType.MarcheDistanceCommandeStop:
                case AlarmSystemEventLogEventType.TotalAlarme:
                case AlarmSystemEventLogEventType.FinRefusMiseEnSommeil:
                    return GetValueFromBits<AlarmSystemEventLogAccessCodeNumber>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO3_GAP,
                        EVENTLOGDEBUG_EVENTS_ACCESSCODENUMBER_STRUCTNUMBER,
                        EVENTLOGDEBUG_EVENTS_ACCESSCODENUMBER_INNERSTRUCTGAP,
                        EVENTLOGDEBUG_EVENTS_ACCESSCODENUMBER_BITSTRUCTLENGTH,
                        EVENTLOGDEBUG_EVENTS_ACCESSCODENUMBER_CONVERTEDTRUCTLENGTH);

                // For AccesEnEdition, the whole info2 byte (start + 7) is converted straight to
                // the enum by GetByteAsEnum, with no bit extraction.
                case AlarmSystemEventLogEventType.AccesEnEdition:
                    return GetByteAsEnum<AlarmSystemEventLogAccessCodeNumber>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO2_GAP);

                // For the two time-setting types, the same bit parameters as the first group
                // apply, but to info4 (start + 9). For ChangementHeure this leaves info1 to info3
                // free for the new year, month and day.
                case AlarmSystemEventLogEventType.MiseAHeure:
                case AlarmSystemEventLogEventType.ChangementHeure:
                    return GetValueFromBits<AlarmSystemEventLogAccessCodeNumber>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO4_GAP,
                        EVENTLOGDEBUG_EVENTS_ACCESSCODENUMBER_STRUCTNUMBER,
                        EVENTLOGDEBUG_EVENTS_ACCESSCODENUMBER_INNERSTRUCTGAP,
                        EVENTLOGDEBUG_EVENTS_ACCESSCODENUMBER_BITSTRUCTLENGTH,
                        EVENTLOGDEBUG_EVENTS_ACCESSCODENUMBER_CONVERTEDTRUCTLENGTH);
            }

            // Any type not handled above ends here. The message names the class, the method and
            // the event type, is logged at error level, and is thrown as MemoryAreaException.
            // Callers must pass a matching type or catch the exception. Every typed reader in this
            // class ends with this same pattern.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventAccessCodeNumber - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event access ident.
        /// </summary>
        public AlarmSystemEventLogAccessIdent GetEventAccessIdent(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventAccessIdent called.");
            }

            // Same slot arithmetic as every reader: record start = 20 + 10 * eventIndex. For slot
            // 0, info1 is byte 26 and info3 is byte 28.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;

            switch (eventType)
            {
                // For AccesEnEdition, the ident is the whole info1 byte. GetEventAccessIdentEdited
                // reads info3 of the same record, so the two idents never share a byte.
                case AlarmSystemEventLogEventType.AccesEnEdition:
                    return GetByteAsEnum<AlarmSystemEventLogAccessIdent>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO1_GAP);

                // For ConditionMisEnOrdre, the ident comes from info3 through the four-argument
                // GetValueFromBits (struct number 1, bit length 4, converted length 1), with no
                // inner gap. GetEventAccessIdentAction reads the same info3 byte with different
                // parameters.
                case AlarmSystemEventLogEventType.ConditionMisEnOrdre:
                    return GetValueFromBits<AlarmSystemEventLogAccessIdent>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO3_GAP,
                        EVENTLOGDEBUG_EVENTS_ACCESSIDENT_STRUCTNUMBER,
                        EVENTLOGDEBUG_EVENTS_ACCESSIDENT_BITSTRUCTLENGTH,
                        EVENTLOGDEBUG_EVENTS_ACCESSIDENT_CONVERTEDTRUCTLENGTH);

                // For these two types the whole info3 byte is the ident, converted by
                // GetByteAsEnum.
                case AlarmSystemEventLogEventType.RefusMiseEnSommeil:
                case AlarmSystemEventLogEventType.FinTestAnomalieSIM:
                    return GetByteAsEnum<AlarmSystemEventLogAccessIdent>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO3_GAP);
            }

            // Types not listed above, including any type missing from the switch, are logged and
            // rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventAccessIdent - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event access ident edited.
        /// </summary>
        public AlarmSystemEventLogAccessIdent GetEventAccessIdentEdited(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventAccessIdentEdited called.");
            }

            // Offset as everywhere else: start of the record in slot eventIndex.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;

            // Only AccesEnEdition carries an edited ident. It is the whole info3 byte (start + 8),
            // next to the ident read from info1 by GetEventAccessIdent.
            if (eventType == AlarmSystemEventLogEventType.AccesEnEdition)
            {
                return GetByteAsEnum<AlarmSystemEventLogAccessIdent>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO3_GAP);
            }

            // Every other type is logged at error level and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventAccessIdentEdited - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event access ident action.
        /// </summary>
        public AlarmSystemEventLogAccessIdentAction GetEventAccessIdentAction(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventAccessIdentAction called.");
            }

            // Record start for the slot; info3 is at start + 8.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;

            // Only ConditionMisEnOrdre has an action. It shares info3 with the ident from
            // GetEventAccessIdent but is read with struct number 1, inner gap 4, bit length 8 and
            // converted length 1, so the same byte yields two values.
            if (eventType == AlarmSystemEventLogEventType.ConditionMisEnOrdre)
            {
                return GetValueFromBits<AlarmSystemEventLogAccessIdentAction>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO3_GAP,
                    EVENTLOGDEBUG_EVENTS_ACCESSIDENTACTION_STRUCTNUMBER,
                    EVENTLOGDEBUG_EVENTS_ACCESSIDENTACTION_INNERSTRUCTGAP,
                    EVENTLOGDEBUG_EVENTS_ACCESSIDENTACTION_BITSTRUCTLENGTH,
                    EVENTLOGDEBUG_EVENTS_ACCESSIDENTACTION_CONVERTEDTRUCTLENGTH);
            }

            // Any other type is logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventAccessIdentAction - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event access type.
        /// </summary>
        public AlarmSystemEventLogAccessType GetEventAccessType(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventAccessType called.");
            }

            // Record start for the slot. The access type is bit 0 of the same byte that holds the
            // access code number for the same event types.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // The groups here match the info3 and info4 groups of GetEventAccessCodeNumber, so
            // both values always come from one byte.
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.AccesPriseCode:
                case AlarmSystemEventLogEventType.MarcheDistanceCommandeStop:
                case AlarmSystemEventLogEventType.TotalAlarme:
                case AlarmSystemEventLogEventType.FinRefusMiseEnSommeil:
                    // Bit 0 of info3 clear gives Active and set gives Inactive. For example, an
                    // info3 byte ending in binary 1 yields Inactive for AccesPriseCode.
                    return GetBit(start + EVENTLOGDEBUG_EVENTS_EVENTINFO3_GAP, EVENTLOGDEBUG_EVENTS_ACCESSTYPE_BIT) == false ? AlarmSystemEventLogAccessType.Active : AlarmSystemEventLogAccessType.Inactive;

                case AlarmSystemEventLogEventType.MiseAHeure:
                case AlarmSystemEventLogEventType.ChangementHeure:
                    // The time-setting types keep the flag in bit 0 of info4, the byte where their
                    // access code also lives.
                    return GetBit(start + EVENTLOGDEBUG_EVENTS_EVENTINFO4_GAP, EVENTLOGDEBUG_EVENTS_ACCESSTYPE_BIT) == false ? AlarmSystemEventLogAccessType.Active : AlarmSystemEventLogAccessType.Inactive;
            }

            // Types without an access type are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventAccessType - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event active zones.
        /// </summary>
        public BinaryZoneContainer GetEventActiveZones(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventActiveZones called.");
            }

            // Record start for the slot; info2 is at start + 7.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // Only TotalAlarme carries active zones. They are the whole info2 byte, wrapped in a
            // BinaryZoneContainer. For that type the device number is then read from info4 instead
            // of info2.
            if (eventType == AlarmSystemEventLogEventType.TotalAlarme)
            {
                return new BinaryZoneContainer(GetByte(start + EVENTLOGDEBUG_EVENTS_EVENTINFO2_GAP));
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventActiveZones - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event appearance.
        /// </summary>
        public AlarmSystemEventLogAppearance GetEventAppearance(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventAppearance called.");
            }

            // Record start for the slot; info4 is at start + 9.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // These 24 types all keep an appearance flag in bit 0 of info4. Adding a type here is
            // correct only if its records really use that bit.
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.AlarmeIncendie:
                case AlarmSystemEventLogEventType.AlarmeTechnique:
                case AlarmSystemEventLogEventType.AlarmeMedicale:
                case AlarmSystemEventLogEventType.AlarmePanique:
                case AlarmSystemEventLogEventType.DetectionBalayage:
                case AlarmSystemEventLogEventType.FinSonnerie:
                case AlarmSystemEventLogEventType.OuverturePorte:
                case AlarmSystemEventLogEventType.FermeturePorte:
                case AlarmSystemEventLogEventType.TotalisationNegative:
                case AlarmSystemEventLogEventType.AccesPriseCode:
                case AlarmSystemEventLogEventType.FinAccesEdition:
                case AlarmSystemEventLogEventType.RefusAccesEnEdition:
                case AlarmSystemEventLogEventType.TotalisationRetablie:
                case AlarmSystemEventLogEventType.RetourDefaillanceAlim:
                case AlarmSystemEventLogEventType.ExtinctionAlarmeCodeIncorrect:
                case AlarmSystemEventLogEventType.Passage63A:
                case AlarmSystemEventLogEventType.BrouillageRadio:
                case AlarmSystemEventLogEventType.FinBrouillageRadio:
                case AlarmSystemEventLogEventType.PilesBasses:
                case AlarmSystemEventLogEventType.FinPilesBasses:
                case AlarmSystemEventLogEventType.SabotageDetectorEnvelope:
                case AlarmSystemEventLogEventType.AlarmeEnApproche:
                case AlarmSystemEventLogEventType.ConsommationExcessive:
                case AlarmSystemEventLogEventType.FinRefusMiseEnSommeil:
                    // Bit 0 of info4 clear gives Appearance and set gives Disappearance. The other
                    // seven bits of info4 are not looked at.
                    return GetBit(start + EVENTLOGDEBUG_EVENTS_EVENTINFO4_GAP, EVENTLOGDEBUG_EVENTS_APPEARANCE_BIT) == false ? AlarmSystemEventLogAppearance.Appearance : AlarmSystemEventLogAppearance.Disappearance;
            }

            // Types outside the list are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventAppearance - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event armed forced condition.
        /// </summary>
        public AlarmSystemEventLogArmedForcedCondition GetEventArmedForcedCondition(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventArmedForcedCondition called.");
            }

            // Record start for the slot; info3 is at start + 8.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;

            // Both the start and end personalised partial-arming types carry the condition. It is
            // the whole info3 byte, converted by GetByteAsEnum.
            if (eventType == AlarmSystemEventLogEventType.PartialisationPersonnalisee || eventType == AlarmSystemEventLogEventType.FinPartialisationPersonnalisee)
            {
                return GetByteAsEnum<AlarmSystemEventLogArmedForcedCondition>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO3_GAP);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventArmedForcedCondition - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event called number.
        /// </summary>
        public AlarmSystemEventLogPlugCalledNumber GetEventCalledNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventCalledNumber called.");
            }

            // Record start for the slot; info1 is at start + 6.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;

            // For the two alarm-sending types, info1 holds the called number as an enum. The same
            // records keep protocol and media in info2, call type in info3 and communication
            // result in info4.
            if (eventType == AlarmSystemEventLogEventType.FinEnvoiAlarme || eventType == AlarmSystemEventLogEventType.FinEnvoiAlarmeTermine)
            {
                return GetByteAsEnum<AlarmSystemEventLogPlugCalledNumber>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO1_GAP);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventCalledNumber - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event camera ID.
        /// </summary>
        public byte GetEventCameraID(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventCameraID called.");
            }

            // Record start for the slot; info1 is at start + 6.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;

            // Only ConsommationExcessive carries this value. It is returned as the raw info1 byte,
            // with no enum conversion, so any value from 0 to 255 can come back.
            if (eventType == AlarmSystemEventLogEventType.ConsommationExcessive)
            {
                return GetByte(start + EVENTLOGDEBUG_EVENTS_EVENTINFO1_GAP);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventCameraID - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event cyclic calls acknowledged number.
        /// </summary>
        public int GetEventCyclicCallsAcknowledgedNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventCyclicCallsAcknowledgedNumber called.");
            }

            // Record start for the slot. The acknowledged count spans info3 and info4 (start + 8
            // and + 9).
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;

            // Both cyclic-call types carry the count. The two bytes are combined by
            // GetNumberFromBytes, so the value can exceed 255.
            if (eventType == AlarmSystemEventLogEventType.CyclicCallsDone || eventType == AlarmSystemEventLogEventType.CyclicCallsDoneCompleted)
            {
                // Together with GetEventCyclicCallsMadeNumber, which reads info1 and info2, this
                // uses all four info bytes of the record.
                return GetNumberFromBytes(start + EVENTLOGDEBUG_EVENTS_EVENTINFO3_GAP,
                                  EVENTLOGDEBUG_EVENTS_CYCLICCALLSACKNOWLEDGEDNUMBER_LENGTH);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventCyclicCallsAcknowledgedNumber - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event cyclic calls made number.
        /// </summary>
        public int GetEventCyclicCallsMadeNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventCyclicCallsMadeNumber called.");
            }

            // Record start for the slot. The made count spans info1 and info2 (start + 6 and + 7).
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;

            // The same two event types as the acknowledged count are accepted. Both numbers live
            // in one record.
            if (eventType == AlarmSystemEventLogEventType.CyclicCallsDone || eventType == AlarmSystemEventLogEventType.CyclicCallsDoneCompleted)
            {
                // A two-byte number, decoded like EventsNumber, so it is not limited to a single
                // byte.
                return GetNumberFromBytes(start + EVENTLOGDEBUG_EVENTS_EVENTINFO1_GAP,
                                  EVENTLOGDEBUG_EVENTS_CYCLICCALLSMADENUMBER_LENGTH);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventCyclicCallsMadeNumber - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event detector envelope number.
        /// </summary>
        public AlarmSystemEventLogDetectorEnvelopeNumber GetEventDetectorEnvelopeNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventDetectorEnvelopeNumber called.");
            }

            // Record start for the slot; info3 is at start + 8.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;

            // Only SabotageDetectorEnvelope carries this number, stored as the whole info3 byte.
            // For the same type, device type and device number come from info1 and info2.
            if (eventType == AlarmSystemEventLogEventType.SabotageDetectorEnvelope)
            {
                return GetByteAsEnum<AlarmSystemEventLogDetectorEnvelopeNumber>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO3_GAP);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventDetectorEnvelopeNumber - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event detector type.
        /// </summary>
        public AlarmSystemEventLogDetectorType GetEventDetectorType(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventDetectorType called.");
            }

            // Record start for the slot; info3 is at start + 8.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;

            // Only DetectionBalayage carries a detector type, stored as the whole info3 byte. Its
            // device type and number still come from info1 and info2 through the general readers.
            if (eventType == AlarmSystemEventLogEventType.DetectionBalayage)
            {
                return GetByteAsEnum<AlarmSystemEventLogDetectorType>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO3_GAP);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventDetectorType - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event device number.
        /// </summary>
        public byte GetEventDeviceNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventDeviceNumber called.");
            }

            // Record start for the slot. Most types keep the device number in info2 (start + 7).
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // This list of 44 types is the same as the one GetEventDeviceType accepts for info1,
            // so those records pair device type in info1 with device number in info2.
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.AlarmeIntrusion:
                case AlarmSystemEventLogEventType.AlarmeExtinctionTotale:
                case AlarmSystemEventLogEventType.AlarmeIncendie:
                case AlarmSystemEventLogEventType.AlarmeTechnique:
                case AlarmSystemEventLogEventType.AlarmeMedicale:
                case AlarmSystemEventLogEventType.AlarmePanique:
                case AlarmSystemEventLogEventType.AlarmeSilencieuse:
                case AlarmSystemEventLogEventType.AlarmeAgression:
                case AlarmSystemEventLogEventType.DetectionBalayage:
                case AlarmSystemEventLogEventType.SabotageCentrale:
                case AlarmSystemEventLogEventType.SabotageDetecteur:
                case AlarmSystemEventLogEventType.SabotageSirene:
                case AlarmSystemEventLogEventType.DefaillancePeripherique:
                case AlarmSystemEventLogEventType.RetourPeripherique:
                case AlarmSystemEventLogEventType.ResetCentrale:
                case AlarmSystemEventLogEventType.RefusPriseEnCompte:
                case AlarmSystemEventLogEventType.DefautAlimentation:
                case AlarmSystemEventLogEventType.RetourCourantAlimExt:
                case AlarmSystemEventLogEventType.CoupureCourantAlimExt:
                case AlarmSystemEventLogEventType.FinSonnerie:
                case AlarmSystemEventLogEventType.OuverturePorte:
                case AlarmSystemEventLogEventType.FermeturePorte:
                case AlarmSystemEventLogEventType.AutoprotectionRadio:
                case AlarmSystemEventLogEventType.TotalisationNegative:
                case AlarmSystemEventLogEventType.AccesPriseCode:
                case AlarmSystemEventLogEventType.MarcheDistanceCommandeStop:
                case AlarmSystemEventLogEventType.FinAccesEdition:
                case AlarmSystemEventLogEventType.RefusAccesEnEdition:
                case AlarmSystemEventLogEventType.TotalisationRetablie:
                case AlarmSystemEventLogEventType.RetourDefaillanceAlim:
                case AlarmSystemEventLogEventType.ExtinctionAlarmeCodeIncorrect:
                case AlarmSystemEventLogEventType.Passage63A:
                case AlarmSystemEventLogEventType.BrouillageRadio:
                case AlarmSystemEventLogEventType.FinBrouillageRadio:
                case AlarmSystemEventLogEventType.PilesBasses:
                case AlarmSystemEventLogEventType.FinPilesBasses:
                case AlarmSystemEventLogEventType.SabotageDetectorEnvelope:
                case AlarmSystemEventLogEventType.PartialisationPersonnalisee:
                case AlarmSystemEventLogEventType.RefusMiseEnSommeil:
                case AlarmSystemEventLogEventType.MiseEnMarche:
                case AlarmSystemEventLogEventType.FinPartialisationPersonnalisee:
                case AlarmSystemEventLogEventType.ConditionMisEnOrdre:
                case AlarmSystemEventLogEventType.AlarmeEnApproche:
                case AlarmSystemEventLogEventType.FinRefusMiseEnSommeil:
                    // Returned as the raw info2 byte, with no enum or bounds applied.
                    return GetByte(start + EVENTLOGDEBUG_EVENTS_EVENTINFO2_GAP);

                // TotalAlarme is handled apart because its info2 already holds active zones, so
                // its device number sits in info4. GetEventDeviceType does not accept TotalAlarme.
                case AlarmSystemEventLogEventType.TotalAlarme:
                    return GetByte(start + EVENTLOGDEBUG_EVENTS_EVENTINFO4_GAP);
            }

            // Types not in either branch are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventDeviceNumber - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event device type.
        /// </summary>
        public AlarmSystemEventLogDeviceType GetEventDeviceType(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventDeviceType called.");
            }

            // Record start for the slot. Most types keep the device type in info1 (start + 6).
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // The first group repeats the 44 types of GetEventDeviceNumber. The extra case reads a
            // different byte.
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.AlarmeIntrusion:
                case AlarmSystemEventLogEventType.AlarmeExtinctionTotale:
                case AlarmSystemEventLogEventType.AlarmeIncendie:
                case AlarmSystemEventLogEventType.AlarmeTechnique:
                case AlarmSystemEventLogEventType.AlarmeMedicale:
                case AlarmSystemEventLogEventType.AlarmePanique:
                case AlarmSystemEventLogEventType.AlarmeSilencieuse:
                case AlarmSystemEventLogEventType.AlarmeAgression:
                case AlarmSystemEventLogEventType.DetectionBalayage:
                case AlarmSystemEventLogEventType.SabotageCentrale:
                case AlarmSystemEventLogEventType.SabotageDetecteur:
                case AlarmSystemEventLogEventType.SabotageSirene:
                case AlarmSystemEventLogEventType.DefaillancePeripherique:
                case AlarmSystemEventLogEventType.RetourPeripherique:
                case AlarmSystemEventLogEventType.ResetCentrale:
                case AlarmSystemEventLogEventType.RefusPriseEnCompte:
                case AlarmSystemEventLogEventType.DefautAlimentation:
                case AlarmSystemEventLogEventType.RetourCourantAlimExt:
                case AlarmSystemEventLogEventType.CoupureCourantAlimExt:
                case AlarmSystemEventLogEventType.FinSonnerie:
                case AlarmSystemEventLogEventType.OuverturePorte:
                case AlarmSystemEventLogEventType.FermeturePorte:
                case AlarmSystemEventLogEventType.AutoprotectionRadio:
                case AlarmSystemEventLogEventType.TotalisationNegative:
                case AlarmSystemEventLogEventType.AccesPriseCode:
                case AlarmSystemEventLogEventType.MarcheDistanceCommandeStop:
                case AlarmSystemEventLogEventType.FinAccesEdition:
                case AlarmSystemEventLogEventType.RefusAccesEnEdition:
                case AlarmSystemEventLogEventType.TotalisationRetablie:
                case AlarmSystemEventLogEventType.RetourDefaillanceAlim:
                case AlarmSystemEventLogEventType.ExtinctionAlarmeCodeIncorrect:
                case AlarmSystemEventLogEventType.Passage63A:
                case AlarmSystemEventLogEventType.BrouillageRadio:
                case AlarmSystemEventLogEventType.FinBrouillageRadio:
                case AlarmSystemEventLogEventType.PilesBasses:
                case AlarmSystemEventLogEventType.FinPilesBasses:
                case AlarmSystemEventLogEventType.SabotageDetectorEnvelope:
                case AlarmSystemEventLogEventType.PartialisationPersonnalisee:
                case AlarmSystemEventLogEventType.RefusMiseEnSommeil:
                case AlarmSystemEventLogEventType.MiseEnMarche:
                case AlarmSystemEventLogEventType.FinPartialisationPersonnalisee:
                case AlarmSystemEventLogEventType.ConditionMisEnOrdre:
                case AlarmSystemEventLogEventType.AlarmeEnApproche:
                case AlarmSystemEventLogEventType.FinRefusMiseEnSommeil:
                    // The whole info1 byte is converted by GetByteAsEnum.
                    return GetByteAsEnum<AlarmSystemEventLogDeviceType>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO1_GAP);

                // FinMiseAJourFirmware keeps the device type in info4, because info1 to info3 hold
                // the major, minor and revision version bytes.
                case AlarmSystemEventLogEventType.FinMiseAJourFirmware:
                    return GetByteAsEnum<AlarmSystemEventLogDeviceType>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO4_GAP);
            }

            // Other types, TotalAlarme among them, are logged and rejected with
            // MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventDeviceType - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event groups.
        /// </summary>
        public BinaryZoneContainer GetEventGroups(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventGroups called.");
            }

            // Record start for the slot; info3 is at start + 8.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // These ten types keep their groups in info3. The byte is wrapped in a
            // BinaryZoneContainer, just as active zones are for TotalAlarme.
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.AlarmeIntrusion:
                case AlarmSystemEventLogEventType.AlarmeExtinctionTotale:
                case AlarmSystemEventLogEventType.DefaillancePeripherique:
                case AlarmSystemEventLogEventType.RetourPeripherique:
                case AlarmSystemEventLogEventType.ResetCentrale:
                case AlarmSystemEventLogEventType.RefusPriseEnCompte:
                case AlarmSystemEventLogEventType.DefautAlimentation:
                case AlarmSystemEventLogEventType.RetourCourantAlimExt:
                case AlarmSystemEventLogEventType.CoupureCourantAlimExt:
                case AlarmSystemEventLogEventType.MiseEnMarche:
                    return new BinaryZoneContainer(GetByte(start + EVENTLOGDEBUG_EVENTS_EVENTINFO3_GAP));
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventGroup - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event new day.
        /// </summary>
        public byte GetEventNewDay(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventNewDay called.");
            }

            // Record start for the slot. For ChangementHeure, info1 to info3 hold the new year,
            // month and day, in the same order as the record's own date bytes.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // Only ChangementHeure carries a new date. MiseAHeure carries a new hour and minute
            // instead.
            if (eventType == AlarmSystemEventLogEventType.ChangementHeure)
            {
                // The day in info3 is read through GetByteAsBoundedValue with maximum 31 and then
                // minimum 1. The maximum comes before the minimum in the argument order.
                return GetByteAsBoundedValue(start + EVENTLOGDEBUG_EVENTS_EVENTINFO3_GAP,
                    EVENTLOGDEBUG_EVENTS_DATE_DAY_NEW_MAXVALUE,
                    EVENTLOGDEBUG_EVENTS_DATE_DAY_NEW_MINVALUE);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventNewDay - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event new month.
        /// </summary>
        public byte GetEventNewMonth(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventNewMonth called.");
            }

            // Record start for the slot; the new month is in info2 (start + 7).
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // Only ChangementHeure carries a new month.
            if (eventType == AlarmSystemEventLogEventType.ChangementHeure)
            {
                // Passed maximum 12 and minimum 0, so the bounds allow 0 here, while the day's
                // lower bound is 1.
                return GetByteAsBoundedValue(start + EVENTLOGDEBUG_EVENTS_EVENTINFO2_GAP,
                    EVENTLOGDEBUG_EVENTS_DATE_MONTH_NEW_MAXVALUE,
                    EVENTLOGDEBUG_EVENTS_DATE_MONTH_NEW_MINVALUE);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventNewMonth - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event new year.
        /// </summary>
        public byte GetEventNewYear(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventNewYear called.");
            }

            // Record start for the slot; the new year is in info1 (start + 6).
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // Only ChangementHeure carries a new year.
            if (eventType == AlarmSystemEventLogEventType.ChangementHeure)
            {
                // Passed maximum 99 and minimum 0, so the year is a two-digit value, like the
                // record's own single year byte.
                return GetByteAsBoundedValue(start + EVENTLOGDEBUG_EVENTS_EVENTINFO1_GAP,
                    EVENTLOGDEBUG_EVENTS_DATE_YEAR_NEW_MAXVALUE,
                    EVENTLOGDEBUG_EVENTS_DATE_YEAR_NEW_MINVALUE);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventNewYear - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event new hour.
        /// </summary>
        public byte GetEventNewHour(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventNewHour called.");
            }

            // Record start for the slot; the new hour is in info1 (start + 6).
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // Only MiseAHeure carries a new hour. Unlike the ChangementHeure date readers, the raw
            // byte is returned with no bounds.
            if (eventType == AlarmSystemEventLogEventType.MiseAHeure)
            {
                return GetByte(start + EVENTLOGDEBUG_EVENTS_EVENTINFO1_GAP);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventNewHour - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event new minute.
        /// </summary>
        public byte GetEventNewMinute(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventNewMinute called.");
            }

            // Record start for the slot; the new minute is in info2 (start + 7).
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // Only MiseAHeure carries a new minute, returned as the raw byte with no bounds. Its
            // access code and access type are in info4.
            if (eventType == AlarmSystemEventLogEventType.MiseAHeure)
            {
                return GetByte(start + EVENTLOGDEBUG_EVENTS_EVENTINFO2_GAP);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventNewMinute - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event parameter number.
        /// </summary>
        public int GetEventParameterNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventParameterNumber called.");
            }

            // Record start for the slot. The parameter number spans info1 and info2 (start + 6 and
            // + 7).
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // Only ModificationParametrage carries it, as a two-byte number through
            // GetNumberFromBytes, so values above 255 are possible.
            if (eventType == AlarmSystemEventLogEventType.ModificationParametrage)
            {
                return GetNumberFromBytes(start + EVENTLOGDEBUG_EVENTS_EVENTINFO1_GAP,
                                  EVENTLOGDEBUG_EVENTS_PARAMETERNUMBER_LENGTH);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventParameterNumber - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event plug call protocol.
        /// </summary>
        public AlarmSystemEventLogPlugCallProtocol GetEventPlugCallProtocol(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventPlugCallProtocol called.");
            }

            // Record start for the slot; the protocol is always taken from info2 (start + 7), but
            // decoded differently by type.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;

            // FinTestAnomalieSIM and the alarm-sending types both use info2, so the switch chooses
            // how the byte is decoded, not which byte is read.
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.FinTestAnomalieSIM:
                    // For FinTestAnomalieSIM, the whole info2 byte is the protocol.
                    return GetByteAsEnum<AlarmSystemEventLogPlugCallProtocol>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO2_GAP);

                case AlarmSystemEventLogEventType.FinEnvoiAlarme:
                case AlarmSystemEventLogEventType.FinEnvoiAlarmeTermine:
                    // For the alarm-sending types, the protocol is extracted with struct number 1,
                    // bit length 4 and converted length 1. GetEventPlugMedia takes the media from
                    // the same info2 byte with inner gap 4 and bit length 8.
                    return GetValueFromBits<AlarmSystemEventLogPlugCallProtocol>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO2_GAP,
                        EVENTLOGDEBUG_EVENTS_PLUGCALLPROTOCOL_STRUCTNUMBER,
                        EVENTLOGDEBUG_EVENTS_PLUGCALLPROTOCOL_BITSTRUCTLENGTH,
                        EVENTLOGDEBUG_EVENTS_PLUGCALLPROTOCOL_CONVERTEDTRUCTLENGTH);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventPlugCallProtocol - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event plug call type.
        /// </summary>
        public BinaryZoneContainer GetEventPlugCallType(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventPlugCallType called.");
            }

            // Record start for the slot; info3 is at start + 8.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // For both alarm-sending types, info3 is wrapped whole in a BinaryZoneContainer as the
            // call type.
            if (eventType == AlarmSystemEventLogEventType.FinEnvoiAlarme || eventType == AlarmSystemEventLogEventType.FinEnvoiAlarmeTermine)
            {
                return new BinaryZoneContainer(GetByte(start + EVENTLOGDEBUG_EVENTS_EVENTINFO3_GAP));
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventPlugCallType - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event plug communication result.
        /// </summary>
        public AlarmSystemEventLogPlugCommunicationResult GetEventPlugCommunicationResult(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventPlugCommunicationResult called.");
            }

            // Record start for the slot; info4 is at start + 9.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;

            // The alarm-sending types keep the communication result as the whole info4 byte, after
            // the called number, protocol, media and call type in info1 to info3.
            if (eventType == AlarmSystemEventLogEventType.FinEnvoiAlarme || eventType == AlarmSystemEventLogEventType.FinEnvoiAlarmeTermine)
            {
                return GetByteAsEnum<AlarmSystemEventLogPlugCommunicationResult>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO4_GAP);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventPlugCommunicationResult - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event plug media.
        /// </summary>
        public AlarmSystemEventLogPlugMedia GetEventPlugMedia(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventPlugMedia called.");
            }

            // Record start for the slot; the byte used depends on the event type below.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;

            // The media is in info1 for the SIM test type but packed into info2 for the
            // alarm-sending types.
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.FinTestAnomalieSIM:
                    // For FinTestAnomalieSIM the whole info1 byte is the media, with the protocol
                    // in info2.
                    return GetByteAsEnum<AlarmSystemEventLogPlugMedia>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO1_GAP);

                case AlarmSystemEventLogEventType.FinEnvoiAlarme:
                case AlarmSystemEventLogEventType.FinEnvoiAlarmeTermine:
                    // For the alarm-sending types, the media shares info2 with the protocol. It is
                    // extracted with struct number 1, inner gap 4, bit length 8 and converted
                    // length 1.
                    return GetValueFromBits<AlarmSystemEventLogPlugMedia>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO2_GAP,
                        EVENTLOGDEBUG_EVENTS_PLUGMEDIA_STRUCTNUMBER,
                        EVENTLOGDEBUG_EVENTS_PLUGMEDIA_INNERSTRUCTGAP,
                        EVENTLOGDEBUG_EVENTS_PLUGMEDIA_BITSTRUCTLENGTH,
                        EVENTLOGDEBUG_EVENTS_PLUGMEDIA_CONVERTEDTRUCTLENGTH);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventPlugMedia - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event plug SIM anomaly.
        /// </summary>
        public AlarmSystemEventLogPlugSIMAnomaly GetEventPlugSIMAnomaly(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventPlugSIMAnomaly called.");
            }

            // Record start for the slot; info4 is at start + 9.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;

            // Only AlarmeAnomalieSIM carries a SIM anomaly, as the whole info4 byte converted to
            // its enum.
            if (eventType == AlarmSystemEventLogEventType.AlarmeAnomalieSIM)
            {
                return GetByteAsEnum<AlarmSystemEventLogPlugSIMAnomaly>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO4_GAP);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventPlugSIMAnomaly - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event received command.
        /// </summary>
        public AlarmSystemEventLogSystemState GetEventReceivedCommand(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventReceivedCommand called.");
            }

            // Record start for the slot; info1 is at start + 6.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // Only TotalAlarme carries a received command. The result is typed as
            // AlarmSystemEventLogSystemState, the same enum GetEventSystemState returns.
            if (eventType == AlarmSystemEventLogEventType.TotalAlarme)
            {
                // Extracted from info1 with struct number 1, bit length 4 and converted length 1,
                // with no inner gap. GetEventSystemState reads the same info1 byte with inner gap
                // 4 and bit length 8.
                return GetValueFromBits<AlarmSystemEventLogSystemState>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO1_GAP,
                    EVENTLOGDEBUG_EVENTS_RECEIVEDCOMMAND_STRUCTNUMBER,
                    EVENTLOGDEBUG_EVENTS_RECEIVEDCOMMAND_BITSTRUCTLENGTH,
                    EVENTLOGDEBUG_EVENTS_RECEIVEDCOMMAND_CONVERTEDTRUCTLENGTH);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventReceivedCommand - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event service code number.
        /// </summary>
        public byte GetEventServiceCodeNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventServiceCodeNumber called.");
            }

            // Record start for the slot; info4 is at start + 9.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // These three types keep the service code number as the raw info4 byte, with no enum
            // conversion.
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.AccesEnEdition:
                case AlarmSystemEventLogEventType.RefusMiseEnSommeil:
                case AlarmSystemEventLogEventType.ConditionMisEnOrdre:
                    return GetByte(start + EVENTLOGDEBUG_EVENTS_EVENTINFO4_GAP);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventServiceCodeNumber - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event system state.
        /// </summary>
        public AlarmSystemEventLogSystemState GetEventSystemState(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventSystemState called.");
            }

            // Record start for the slot. For TotalAlarme, info1 holds command and state, info2
            // zones, info3 access code and type, and info4 device number.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.TotalAlarme)
            {
                // Reads info1 with struct number 1, inner gap 4, bit length 8 and converted length
                // 1, the same byte GetEventReceivedCommand decodes with narrower parameters.
                return GetValueFromBits<AlarmSystemEventLogSystemState>(start + EVENTLOGDEBUG_EVENTS_EVENTINFO1_GAP,
                    EVENTLOGDEBUG_EVENTS_SYSTEMSTATE_STRUCTNUMBER,
                    EVENTLOGDEBUG_EVENTS_SYSTEMSTATE_INNERSTRUCTGAP,
                    EVENTLOGDEBUG_EVENTS_SYSTEMSTATE_BITSTRUCTLENGTH,
                    EVENTLOGDEBUG_EVENTS_SYSTEMSTATE_CONVERTEDTRUCTLENGTH);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventSystemState - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event timing.
        /// </summary>
        public AlarmSystemEventLogTiming GetEventTiming(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventTiming called.");
            }

            // Record start for the slot; info4 is at start + 9.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // Only FinTestAnomalieSIM carries timing, in bit 0 of info4. Its media, protocol and
            // access ident sit in info1 to info3.
            if (eventType == AlarmSystemEventLogEventType.FinTestAnomalieSIM)
            {
                // Bit 0 clear gives FirstCall and set gives SecondCall. The other bits of info4
                // are ignored.
                return GetBit(start + EVENTLOGDEBUG_EVENTS_EVENTINFO4_GAP, EVENTLOGDEBUG_EVENTS_TIMING_BIT) == false ? AlarmSystemEventLogTiming.FirstCall : AlarmSystemEventLogTiming.SecondCall;
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventTiming - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event version major.
        /// </summary>
        public byte GetEventVersionMajor(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventVersionMajor called.");
            }

            // Record start for the slot. FinMiseAJourFirmware keeps major, minor and revision in
            // info1 to info3, and device type in info4.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // Only FinMiseAJourFirmware is accepted; the major part is the raw info1 byte.
            if (eventType == AlarmSystemEventLogEventType.FinMiseAJourFirmware)
            {
                return GetByte(start + EVENTLOGDEBUG_EVENTS_EVENTINFO1_GAP);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventVersionMajor - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event version minor.
        /// </summary>
        public byte GetEventVersionMinor(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventVersionMinor called.");
            }

            // Record start for the slot; the minor part is info2 (start + 7).
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // Only FinMiseAJourFirmware is accepted, and the byte is returned raw.
            if (eventType == AlarmSystemEventLogEventType.FinMiseAJourFirmware)
            {
                return GetByte(start + EVENTLOGDEBUG_EVENTS_EVENTINFO2_GAP);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventVersionMinor - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event version revision.
        /// </summary>
        public byte GetEventVersionRevision(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventVersionRevision called.");
            }

            // Record start for the slot; the revision is info3 (start + 8).
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // Only FinMiseAJourFirmware is accepted, and the byte is returned raw.
            if (eventType == AlarmSystemEventLogEventType.FinMiseAJourFirmware)
            {
                return GetByte(start + EVENTLOGDEBUG_EVENTS_EVENTINFO3_GAP);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventVersionRevision - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event info 1.
        /// </summary>
        public byte GetEventInfo1(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventInfo1 called.");
            }

            // Record start for the slot. The four GetEventInfo readers give raw access to info1 to
            // info4, but only for EtatTelecommande.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // EtatTelecommande has no typed reader in this class, so its four info bytes are
            // exposed unchanged. info1 is at start + 6.
            if (eventType == AlarmSystemEventLogEventType.EtatTelecommande)
            {
                return GetByte(start + EVENTLOGDEBUG_EVENTS_EVENTINFO1_GAP);
            }

            // Any other type is rejected even though the byte exists in every record. GetDumpEvent
            // returns the raw bytes without a type check.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventInfo1 - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event info 2.
        /// </summary>
        public byte GetEventInfo2(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventInfo2 called.");
            }

            // Record start for the slot; info2 is at start + 7.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // Only EtatTelecommande is accepted; the raw byte is returned.
            if (eventType == AlarmSystemEventLogEventType.EtatTelecommande)
            {
                return GetByte(start + EVENTLOGDEBUG_EVENTS_EVENTINFO2_GAP);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventInfo2 - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event info 3.
        /// </summary>
        public byte GetEventInfo3(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventInfo3 called.");
            }

            // Record start for the slot; info3 is at start + 8.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // Only EtatTelecommande is accepted; the raw byte is returned.
            if (eventType == AlarmSystemEventLogEventType.EtatTelecommande)
            {
                return GetByte(start + EVENTLOGDEBUG_EVENTS_EVENTINFO3_GAP);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventInfo3 - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get event info 4.
        /// </summary>
        public byte GetEventInfo4(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventInfo4 called.");
            }

            // Record start for the slot; info4 is at start + 9, the record's last byte.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // Only EtatTelecommande is accepted; the raw byte is returned.
            if (eventType == AlarmSystemEventLogEventType.EtatTelecommande)
            {
                return GetByte(start + EVENTLOGDEBUG_EVENTS_EVENTINFO4_GAP);
            }

            // Other types are logged and rejected with MemoryAreaException.
            var errorMessage = String.Concat(this.GetType().Name, " - Method GetEventInfo4 - The event ", eventType, " should not access the method.");
            m_Logger.Error(errorMessage);
            throw new MemoryAreaException(errorMessage);
        }

        /// <summary>
        /// Get dump event.
        /// </summary>
        public byte[] GetDumpEvent(int eventIndex)
        {
            // The only reader here that takes no event type. It never throws MemoryAreaException
            // for a type mismatch, so it works for any record, known type or not.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetDumpEvent called.");
            }

            // Skips the five date and time bytes. For eventIndex 1, the record starts at 30, so
            // the dump starts at 35, the event type byte.
            var start = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START + EVENTLOGDEBUG_EVENTS_EVENTTYPE_GAP;
            // The length is 9 - 5 + 1 = 5: the event type byte followed by info1 to info4. For
            // slot 1 that is bytes 35 to 39.
            return GetBytes(start, EVENTLOGDEBUG_EVENTS_EVENTINFO4_GAP - EVENTLOGDEBUG_EVENTS_EVENTTYPE_GAP + 1);
        }
        #endregion

        #region Membres de IMemoryAreaEventLog
        /// <summary>
        /// Explicit interface member: it forwards to the inherited DateLastLogin. A value set
        /// through IMemoryAreaEventLog changes that same property, not a separate copy.
        /// </summary>
        DateTime IMemoryAreaEventLog.DateLastLogin
        {
            // Returns whatever the inherited property holds; nothing is computed here.
            get
            {
                return DateLastLogin;
            }
            // Writes straight through to the inherited property.
            set
            {
                DateLastLogin = value;
            }
        }
        /// <summary>
        /// Exposes the inherited Loaded flag through the interface as read-only; no setter is
        /// offered here.
        /// </summary>
        bool IMemoryAreaEventLog.Loaded
        {
            get
            {
                // Forwards the inherited value unchanged.
                return Loaded;
            }
        }
        #endregion
    }
}
