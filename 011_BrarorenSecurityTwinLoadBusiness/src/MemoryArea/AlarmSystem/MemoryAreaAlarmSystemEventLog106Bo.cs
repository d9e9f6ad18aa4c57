using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Common;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;


using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Code of version 106 document.
    /// </summary>
    [DescriptorAttribute(262)]
    [TypeMemoryAreaAttribute(TypeMemoryArea.EventLog)]
    [TypeDeviceAttribute(TypeDevice.AlarmSystem)]
    public class MemoryAreaAlarmSystemEventLog106Bo : MemoryAreaAlarmSystemEventLog000Bo, IMemoryAreaEventLog
    {
        /// <summary>
        /// The start of the number of memorized events's field.
        /// </summary>
        protected const int EVENTLOG_EVENTSNUMBER_START = 16;

        /// <summary>
        /// The length of the number of memorized events's field.
        /// </summary>
        protected const int EVENTLOG_EVENTSNUMBER_LENGTH = 2;

        /// <summary>
        /// The start of the index of the next event to be written's field.
        /// </summary>
        protected const int EVENTLOG_WRITINGINDEX_START = 18;

        /// <summary>
        /// The length of the index of the next event to be written's field.
        /// </summary>
        protected const int EVENTLOG_WRITINGINDEX_LENGTH = 2;

        /// <summary>
        /// The maximal number of memorized events.
        /// </summary>
        protected const int EVENTLOG_EVENTS_MAXNUMBER = 1000;

        /// <summary>
        /// The start of the memorized events's field.
        /// </summary>
        protected const int EVENTLOG_EVENTS_START = 20;

        /// <summary>
        /// The length of the memorized events's field.
        /// </summary>
        protected const int EVENTLOG_EVENTS_LENGTH = 10;

        /// <summary>
        /// The default date of the memorized event.
        /// </summary>
        protected const int EVENTLOG_EVENTS_DATE_DEFAULT = 0;

        /// <summary>
        /// The gap in the event to question the event's day.
        /// </summary>
        protected const int EVENTLOG_EVENTS_DATE_DAY_GAP = 2;

        /// <summary>
        /// The maximum possible value of event's day.
        /// </summary>
        protected const int EVENTLOG_EVENTS_DATE_DAY_NEW_MAXVALUE = 31;

        /// <summary>
        /// The minimum possible value of event's day's new value.
        /// </summary>
        protected const int EVENTLOG_EVENTS_DATE_DAY_NEW_MINVALUE = 1;

        /// <summary>
        /// The gap in the event to question the event's month.
        /// </summary>
        protected const int EVENTLOG_EVENTS_DATE_MONTH_GAP = 1;

        /// <summary>
        /// The maximum possible value of event's month.
        /// </summary>
        protected const int EVENTLOG_EVENTS_DATE_MONTH_NEW_MAXVALUE = 12;

        /// <summary>
        /// The minimum possible value of event's month's new value.
        /// </summary>
        protected const int EVENTLOG_EVENTS_DATE_MONTH_NEW_MINVALUE = 0;

        /// <summary>
        /// The gap in the event to question the event's year.
        /// </summary>
        protected const int EVENTLOG_EVENTS_DATE_YEAR_GAP = 0;

        /// <summary>
        /// The maximum possible value of event's year.
        /// </summary>
        protected const int EVENTLOG_EVENTS_DATE_YEAR_NEW_MAXVALUE = 99;

        /// <summary>
        /// The minimum possible value of event's year's new value.
        /// </summary>
        protected const int EVENTLOG_EVENTS_DATE_YEAR_NEW_MINVALUE = 0;

        /// <summary>
        /// The gap in the event to question the event's hour.
        /// </summary>
        protected const int EVENTLOG_EVENTS_TIME_HOUR_GAP = 3;

        /// <summary>
        /// The gap in the event to question the event's minute.
        /// </summary>
        protected const int EVENTLOG_EVENTS_TIME_MINUTE_GAP = 4;

        /// <summary>
        /// The gap in the event to question the event's type.
        /// </summary>
        protected const int EVENTLOG_EVENTS_EVENTTYPE_GAP = 5;

        /// <summary>
        /// The gap in the event to question the event's information 1.
        /// </summary>
        protected const int EVENTLOG_EVENTS_EVENTINFO1_GAP = 6;

        /// <summary>
        /// The gap in the event to question the event's information 2.
        /// </summary>
        protected const int EVENTLOG_EVENTS_EVENTINFO2_GAP = 7;

        /// <summary>
        /// The gap in the event to question the event's information 3.
        /// </summary>
        protected const int EVENTLOG_EVENTS_EVENTINFO3_GAP = 8;

        /// <summary>
        /// The gap in the event to question the event's information 4.
        /// </summary>
        protected const int EVENTLOG_EVENTS_EVENTINFO4_GAP = 9;

        /// <summary>
        /// The state of access's code number's structure's number.
        /// </summary>
        protected const int EVENTLOG_EVENTS_ACCESSCODENUMBER_STRUCTNUMBER = 1;

        /// <summary>
        /// The state of access's code number's inner structure's gap.
        /// </summary>
        protected const int EVENTLOG_EVENTS_ACCESSCODENUMBER_INNERSTRUCTGAP = 1;

        /// <summary>
        /// The state of access's code number's structure's length (in bit).
        /// </summary>
        protected const int EVENTLOG_EVENTS_ACCESSCODENUMBER_BITSTRUCTLENGTH = 8;

        /// <summary>
        /// The state of access's code number's structure's length (in converted type).
        /// </summary>
        protected const int EVENTLOG_EVENTS_ACCESSCODENUMBER_CONVERTEDTRUCTLENGTH = 1;

        /// <summary>
        /// The state of access's ident's structure's number.
        /// </summary>
        protected const int EVENTLOG_EVENTS_ACCESSIDENT_STRUCTNUMBER = 1;

        /// <summary>
        /// The state of access's ident's structure's length (in bit).
        /// </summary>
        protected const int EVENTLOG_EVENTS_ACCESSIDENT_BITSTRUCTLENGTH = 4;

        /// <summary>
        /// The state of access's ident's structure's length (in converted type).
        /// </summary>
        protected const int EVENTLOG_EVENTS_ACCESSIDENT_CONVERTEDTRUCTLENGTH = 1;

        /// <summary>
        /// The state of access's ident action's structure's number.
        /// </summary>
        protected const int EVENTLOG_EVENTS_ACCESSIDENTACTION_STRUCTNUMBER = 1;

        /// <summary>
        /// The state of access's ident action's inner structure's gap.
        /// </summary>
        protected const int EVENTLOG_EVENTS_ACCESSIDENTACTION_INNERSTRUCTGAP = 4;

        /// <summary>
        /// The state of access's ident action's structure's length (in bit).
        /// </summary>
        protected const int EVENTLOG_EVENTS_ACCESSIDENTACTION_BITSTRUCTLENGTH = 8;

        /// <summary>
        /// The state of access's ident action's structure's length (in converted type).
        /// </summary>
        protected const int EVENTLOG_EVENTS_ACCESSIDENTACTION_CONVERTEDTRUCTLENGTH = 1;

        /// <summary>
        /// The state of access type's bit.
        /// </summary>
        protected const int EVENTLOG_EVENTS_ACCESSTYPE_BIT = 0;

        /// <summary>
        /// The state of appearance's bit.
        /// </summary>
        protected const int EVENTLOG_EVENTS_APPEARANCE_BIT = 0;

        /// <summary>
        /// The length of the event's cyclic calls acknowledged number.
        /// </summary>
        protected const int EVENTLOG_EVENTS_CYCLICCALLSACKNOWLEDGEDNUMBER_LENGTH = 2;

        /// <summary>
        /// The length of the event's cyclic calls made number.
        /// </summary>
        protected const int EVENTLOG_EVENTS_CYCLICCALLSMADENUMBER_LENGTH = 2;

        /// <summary>
        /// The length of the event's parameter number.
        /// </summary>
        protected const int EVENTLOG_EVENTS_PARAMETERNUMBER_LENGTH = 2;

        /// <summary>
        /// The state of plug call protocol's structure's number.
        /// </summary>
        protected const int EVENTLOG_EVENTS_PLUGCALLPROTOCOL_STRUCTNUMBER = 1;

        /// <summary>
        /// The state of plug call protocol's structure's length (in bit).
        /// </summary>
        protected const int EVENTLOG_EVENTS_PLUGCALLPROTOCOL_BITSTRUCTLENGTH = 4;

        /// <summary>
        /// The state of plug call protocol's structure's length (in converted type).
        /// </summary>
        protected const int EVENTLOG_EVENTS_PLUGCALLPROTOCOL_CONVERTEDTRUCTLENGTH = 1;

        /// <summary>
        /// The state of plug media's structure's number.
        /// </summary>
        protected const int EVENTLOG_EVENTS_PLUGMEDIA_STRUCTNUMBER = 1;

        /// <summary>
        /// The state of plug media's inner structure's gap.
        /// </summary>
        protected const int EVENTLOG_EVENTS_PLUGMEDIA_INNERSTRUCTGAP = 4;

        /// <summary>
        /// The state of plug media's structure's length (in bit).
        /// </summary>
        protected const int EVENTLOG_EVENTS_PLUGMEDIA_BITSTRUCTLENGTH = 8;

        /// <summary>
        /// The state of plug media's structure's length (in converted type).
        /// </summary>
        protected const int EVENTLOG_EVENTS_PLUGMEDIA_CONVERTEDTRUCTLENGTH = 1;

        /// <summary>
        /// The state of received command's structure's number.
        /// </summary>
        protected const int EVENTLOG_EVENTS_RECEIVEDCOMMAND_STRUCTNUMBER = 1;

        /// <summary>
        /// The state of received command's structure's length (in bit).
        /// </summary>
        protected const int EVENTLOG_EVENTS_RECEIVEDCOMMAND_BITSTRUCTLENGTH = 4;

        /// <summary>
        /// The state of received command's structure's length (in converted type).
        /// </summary>
        protected const int EVENTLOG_EVENTS_RECEIVEDCOMMAND_CONVERTEDTRUCTLENGTH = 1;

        /// <summary>
        /// The state of systemstate's structure's number.
        /// </summary>
        protected const int EVENTLOG_EVENTS_SYSTEMSTATE_STRUCTNUMBER = 1;

        /// <summary>
        /// The state of systemstate's inner structure's gap.
        /// </summary>
        protected const int EVENTLOG_EVENTS_SYSTEMSTATE_INNERSTRUCTGAP = 4;

        /// <summary>
        /// The state of systemstate's structure's length (in bit).
        /// </summary>
        protected const int EVENTLOG_EVENTS_SYSTEMSTATE_BITSTRUCTLENGTH = 8;

        /// <summary>
        /// The state of systemstate's structure's length (in converted type).
        /// </summary>
        protected const int EVENTLOG_EVENTS_SYSTEMSTATE_CONVERTEDTRUCTLENGTH = 1;

        /// <summary>
        /// The state of timing's bit.
        /// </summary>
        protected const int EVENTLOG_EVENTS_TIMING_BIT = 0;

        private IList<EventLogItem> m_Events;


        /// <summary>
        /// Gets the number of memorized events.
        /// </summary>
        public int EventsNumber
        {
            get
            {
                // The event count is the two bytes at offsets 16 and 17. Events caps it at
                // EVENTLOG_EVENTS_MAXNUMBER.
                return (this.GetNumberFromBytes(EVENTLOG_EVENTSNUMBER_START,EVENTLOG_EVENTSNUMBER_LENGTH));
            }
        } // End - property EventsNumber

        /// <summary>
        /// Gets the index of the next event to be written.
        /// </summary>
        public int WritingIndex
        {
            get
            {
                // The writing index is the two bytes at offsets 18 and 19. Events uses it as the
                // pivot that turns slot order into recency order.
                return (this.GetNumberFromBytes(EVENTLOG_WRITINGINDEX_START,EVENTLOG_WRITINGINDEX_LENGTH));
            }
        } // End - property WritingIndex

        /// <summary>
        /// Gets the events.
        /// </summary>
        public IList<EventLogItem> Events
        {
            get
            {
                // The list is built only on the first read. Later reads return the same list, even
                // if the underlying bytes are read again elsewhere.
                if (this.m_Events == null)
                {
                    this.m_Events = new List<EventLogItem>();
                    // The count is capped at 1000 slots, so a header count above that never reads
                    // past slot 999. With 10-byte slots from offset 20, the slots span bytes 20 to
                    // 10019.
                    for (int i = 0, count = Math.Min(this.EventsNumber, EVENTLOG_EVENTS_MAXNUMBER); i < count; i++)
                    {
                        int position;
                        // Slots form a ring, and position ranks each slot by recency from the
                        // writing index. For example, with count 1000 and WritingIndex 3, slot 0
                        // gets 3, slot 2 gets 1, slot 3 gets 1000, slot 4 gets 999 and slot 999
                        // gets 4. Position 1 is therefore the slot just before the writing index.
                        if (i < this.WritingIndex)
                        {
                            position = this.WritingIndex - i;
                        }
                        else
                        {
                            // Slots at or after the writing index count down from count. This
                            // keeps positions 1..count unique when EventsNumber has reached the
                            // cap. When count is below WritingIndex, the else branch is never
                            // taken.
                            position = (count - (i - this.WritingIndex));
                        }
                        // Each slot's start is i * 10 + 20. For example, slot 5 starts at 70, so
                        // year is at 70, month 71, day 72, hour 73, minute 74, type 75, and info
                        // bytes 1 to 4 are at 76 to 79.
                        int start = i * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
                        byte year = this.GetByte(start + EVENTLOG_EVENTS_DATE_YEAR_GAP);
                        byte month = this.GetByte(start + EVENTLOG_EVENTS_DATE_MONTH_GAP); 
                        byte day = this.GetByte(start + EVENTLOG_EVENTS_DATE_DAY_GAP); 
                        byte hour = this.GetByte(start + EVENTLOG_EVENTS_TIME_HOUR_GAP); 
                        byte minute = this.GetByte(start + EVENTLOG_EVENTS_TIME_MINUTE_GAP); 
                        byte value = this.GetByte(start + EVENTLOG_EVENTS_EVENTTYPE_GAP);
						
						// The slot index i is passed along with position. The GetEvent... methods
						// take the slot index, not the position, as eventIndex.
						var eventLogItem = new EventLogItem(i, position, day, month, year, hour, minute, value);
                        this.m_Events.Add(eventLogItem);
						
                    }
                }
                return (this.m_Events);
            }
        } // End - property Events

        /// <summary>
        /// This is the fixed ring capacity, the same cap Events applies to EventsNumber.
        /// </summary>
        public int EventsMaxNumber
        {
            get { return EVENTLOG_EVENTS_MAXNUMBER; }
        }

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="content">The content.</param>
        public MemoryAreaAlarmSystemEventLog106Bo(byte[] content)
            : base(content)
        {
        } // End - MemoryAreaAlarmSystemEventLog106Bo
		
        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public MemoryAreaAlarmSystemEventLog106Bo(
            IDictionary<string, Object> parameters)
            :this(MemoryAreaBo.GetParameterMemoryArea(parameters))
        {
        } // End - MemoryAreaAlarmSystemEventLog106Bo

         /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="memoryArea">The memory area.</param>
        public MemoryAreaAlarmSystemEventLog106Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        } // End - MemoryAreaAlarmSystemEventLog106Bo

        /// <summary>
        /// Gets the event's access code number.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's access code number.
        /// </returns>
        public AlarmSystemEventLogAccessCodeNumber GetEventAccessCodeNumber(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventAccessCodeNumber called.");
            }
            // Every GetEvent... method computes the slot start the same way Events does, so
            // eventIndex must be the slot index i, not the position.
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.DisarmingRejectedAccessCode1Used:
                case AlarmSystemEventLogEventType.AccessedInThePrivateUserMenuByHAThoughBAV:
                case AlarmSystemEventLogEventType.TotalArmingRejectedActiveZones:
                case AlarmSystemEventLogEventType.AlarmSystemUnset:
                    // For these types, info byte 3 is shared with GetEventAccessType, which reads
                    // bit 0 of the same byte. Here the code number is taken with an inner gap of 1
                    // and an 8-bit structure.
                    return this.GetValueFromBits<AlarmSystemEventLogAccessCodeNumber>(start + EVENTLOG_EVENTS_EVENTINFO3_GAP,
                        EVENTLOG_EVENTS_ACCESSCODENUMBER_STRUCTNUMBER,
                        EVENTLOG_EVENTS_ACCESSCODENUMBER_INNERSTRUCTGAP,
                        EVENTLOG_EVENTS_ACCESSCODENUMBER_BITSTRUCTLENGTH,
                        EVENTLOG_EVENTS_ACCESSCODENUMBER_CONVERTEDTRUCTLENGTH);

                case AlarmSystemEventLogEventType.CodeReplaced:
                    // For CodeReplaced the code number is a whole byte, info 2. Info 1 holds the
                    // ident, info 3 the edited ident and info 4 the service code number.
                    return this.GetByteAsEnum<AlarmSystemEventLogAccessCodeNumber>(start + EVENTLOG_EVENTS_EVENTINFO2_GAP);

                case AlarmSystemEventLogEventType.InvalidClock:
                case AlarmSystemEventLogEventType.ClockChanged:
                    // For the clock events the code number comes from info byte 4 instead of info
                    // byte 3. Info bytes 1 to 3 carry the clock values read by
                    // GetEventNewYear/Month/Day or GetEventNewHour/Minute.
                    return this.GetValueFromBits<AlarmSystemEventLogAccessCodeNumber>(start + EVENTLOG_EVENTS_EVENTINFO4_GAP,
                        EVENTLOG_EVENTS_ACCESSCODENUMBER_STRUCTNUMBER,
                        EVENTLOG_EVENTS_ACCESSCODENUMBER_INNERSTRUCTGAP,
                        EVENTLOG_EVENTS_ACCESSCODENUMBER_BITSTRUCTLENGTH,
                        EVENTLOG_EVENTS_ACCESSCODENUMBER_CONVERTEDTRUCTLENGTH);

                // Any event type not listed has no such detail in this format. The request is
                // logged as an error and rejected with MemoryAreaException; no default value is
                // returned.
                default:
                    string error = this.GetType().Name + " - Method GetEventAccessCodeNumber - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventAccessCodeNumber

        /// <summary>
        /// Gets the event's access ident.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's access ident.
        /// </returns>
        public AlarmSystemEventLogAccessIdent GetEventAccessIdent(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventAccessIdent called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.AccessedToInstallerMenuByCode2:
                case AlarmSystemEventLogEventType.TransmitterTestNotInProgress:
                    // For these two types the ident is the whole info byte 3. For
                    // TotalArmingRejectedAccessCode1Used, the same byte is read as a 4-bit
                    // structure instead.
                    return this.GetByteAsEnum<AlarmSystemEventLogAccessIdent>(start + EVENTLOG_EVENTS_EVENTINFO3_GAP);

                case AlarmSystemEventLogEventType.CodeReplaced:
                    return this.GetByteAsEnum<AlarmSystemEventLogAccessIdent>(start + EVENTLOG_EVENTS_EVENTINFO1_GAP);

                case AlarmSystemEventLogEventType.TotalArmingRejectedAccessCode1Used: 
                    // Info byte 3 of this type is shared with GetEventAccessIdentAction, which
                    // reads the same byte with an inner gap of 4 and an 8-bit structure. Changing
                    // either layout affects how the other field lines up.
                    return this.GetValueFromBits<AlarmSystemEventLogAccessIdent>(start + EVENTLOG_EVENTS_EVENTINFO3_GAP,
                        EVENTLOG_EVENTS_ACCESSIDENT_STRUCTNUMBER,
                        EVENTLOG_EVENTS_ACCESSIDENT_BITSTRUCTLENGTH,
                        EVENTLOG_EVENTS_ACCESSIDENT_CONVERTEDTRUCTLENGTH);

                default:
                    string error = this.GetType().Name + " - Method GetEventAccessIdent - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventAccessIdent

        /// <summary>
        /// Gets the event's edited access ident
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's edited access ident.
        /// </returns>
        public AlarmSystemEventLogAccessIdent GetEventAccessIdentEdited(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventAccessIdentEdited called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.CodeReplaced:
                    // The edited ident sits in info byte 3, after the acting ident in info byte 1
                    // and the code number in info byte 2.
                    return this.GetByteAsEnum<AlarmSystemEventLogAccessIdent>(start + EVENTLOG_EVENTS_EVENTINFO3_GAP);

                default:
                    string error = this.GetType().Name + " - Method GetEventAccessIdentEdited - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventAccessIdentEdited

        /// <summary>
        /// Gets the event's access ident action.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's access ident action.
        /// </returns>
        public AlarmSystemEventLogAccessIdentAction GetEventAccessIdentAction(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventAccessIdentAction called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.TotalArmingRejectedAccessCode1Used:
                    // This reads the same byte as GetEventAccessIdent for this type, with an inner
                    // gap of 4.
                    return this.GetValueFromBits<AlarmSystemEventLogAccessIdentAction>(start + EVENTLOG_EVENTS_EVENTINFO3_GAP,
                        EVENTLOG_EVENTS_ACCESSIDENTACTION_STRUCTNUMBER,
                        EVENTLOG_EVENTS_ACCESSIDENTACTION_INNERSTRUCTGAP,
                        EVENTLOG_EVENTS_ACCESSIDENTACTION_BITSTRUCTLENGTH,
                        EVENTLOG_EVENTS_ACCESSIDENTACTION_CONVERTEDTRUCTLENGTH);

                default:
                    string error = this.GetType().Name + " - Method GetEventAccessIdentAction - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventAccessIdentAction

        /// <summary>
        /// Gets the event's access type.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's access type.
        /// </returns>
        public AlarmSystemEventLogAccessType GetEventAccessType(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventAccessType called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.DisarmingRejectedAccessCode1Used:
                case AlarmSystemEventLogEventType.AccessedInThePrivateUserMenuByHAThoughBAV:
                case AlarmSystemEventLogEventType.TotalArmingRejectedActiveZones:
                case AlarmSystemEventLogEventType.AlarmSystemUnset:
                    // A set bit 0 maps to Remote and a clear bit maps to Keypad. The byte is the
                    // same one the access code number is read from for these types.
                    return this.GetBit(start + EVENTLOG_EVENTS_EVENTINFO3_GAP, EVENTLOG_EVENTS_ACCESSTYPE_BIT)
                               ? AlarmSystemEventLogAccessType.Distant
                               : AlarmSystemEventLogAccessType.Local;

                case AlarmSystemEventLogEventType.InvalidClock:
                case AlarmSystemEventLogEventType.ClockChanged:
                    // For the clock events the flag moves to bit 0 of info byte 4, matching where
                    // GetEventAccessCodeNumber reads them.
                    return this.GetBit(start + EVENTLOG_EVENTS_EVENTINFO4_GAP, EVENTLOG_EVENTS_ACCESSTYPE_BIT)
                               ? AlarmSystemEventLogAccessType.Distant
                               : AlarmSystemEventLogAccessType.Local;

                default:
                    string error = this.GetType().Name + " - Method GetEventAccessType - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventAccessType

        /// <summary>
        /// Gets the event's active zones.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's active zones.
        /// </returns>
        public BinaryZoneContainer GetEventActiveZones(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventActiveZones called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.TotalArmingRejectedActiveZones:
                    // The whole info byte 2 is wrapped as a zone container. This type keeps its
                    // device number in info byte 4, not info byte 2.
                    return new BinaryZoneContainer(this.GetByte(start + EVENTLOG_EVENTS_EVENTINFO2_GAP));

                default:
                    string error = this.GetType().Name + " - Method GetEventActiveZones - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventActiveZones

        /// <summary>
        /// Gets the event's appearance.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's appearance.
        /// </returns>
        public AlarmSystemEventLogAppearance GetEventAppearance(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventAppearance called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.BAV:
                case AlarmSystemEventLogEventType.Batteries:
                case AlarmSystemEventLogEventType.BatteryInSpecialDetector:
                case AlarmSystemEventLogEventType.ClockEvent:
                case AlarmSystemEventLogEventType.Detector:
                case AlarmSystemEventLogEventType.ControlInputCode17To24:
                case AlarmSystemEventLogEventType.Dazzling:
                case AlarmSystemEventLogEventType.Encoder:
                case AlarmSystemEventLogEventType.LineCutSirenTamper:
                case AlarmSystemEventLogEventType.DisarmingRejectedAccessCode1Used:
                case AlarmSystemEventLogEventType.RadioSignal:
                case AlarmSystemEventLogEventType.RemoteControlReceiver:
                case AlarmSystemEventLogEventType.RF2KeypadTamper:
                case AlarmSystemEventLogEventType.RF433MHz:
                case AlarmSystemEventLogEventType.RF868MHzKV:
                case AlarmSystemEventLogEventType.Siren:
                case AlarmSystemEventLogEventType.SupervisionLost:
                case AlarmSystemEventLogEventType.Tamper:
                case AlarmSystemEventLogEventType.TamperIC:
                case AlarmSystemEventLogEventType.Transmitter:
                case AlarmSystemEventLogEventType.TamperCut:
                case AlarmSystemEventLogEventType.LostKeypadWithLed2:
                case AlarmSystemEventLogEventType.ImageSent:
                case AlarmSystemEventLogEventType.AlarmSystemUnset:
                        // Bit 0 of info byte 4 set maps to Standby, and clear maps to
                        // Introduction. Every listed type must keep a flag in that bit. A type
                        // added here without one would report a meaningless value.
                        return this.GetBit(start + EVENTLOG_EVENTS_EVENTINFO4_GAP, EVENTLOG_EVENTS_APPEARANCE_BIT)
                               ? AlarmSystemEventLogAppearance.Disappearance
                               : AlarmSystemEventLogAppearance.Appearance;

                default:
                    string error = this.GetType().Name + " - Method GetEventAppearance - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventAppearance

        /// <summary>
        /// Gets the event's armed forced condition.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's armed forced condition.
        /// </returns>
        public AlarmSystemEventLogArmedForcedCondition GetEventArmedForcedCondition(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventArmedForcedCondition called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.PartialArming:
                case AlarmSystemEventLogEventType.TotalArming:
                    // Partial and total arming keep the forced condition as a whole byte in info
                    // 3.
                    return this.GetByteAsEnum<AlarmSystemEventLogArmedForcedCondition>(start + EVENTLOG_EVENTS_EVENTINFO3_GAP);

                default:
                    string error = this.GetType().Name + " - Method GetEventArmedForcedCondition - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventArmedForcedCondition

        /// <summary>
        /// Gets the event's called number.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's called number.
        /// </returns>
        public AlarmSystemEventLogPlugCalledNumber GetEventCalledNumber(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventCalledNumber called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.OutwardCallAttempt:
                case AlarmSystemEventLogEventType.OutwardCallRejected:
                    // For outward calls, info 1 is the called number, info 2 packs protocol and
                    // media, info 3 is the call type and info 4 is the result.
                    return this.GetByteAsEnum<AlarmSystemEventLogPlugCalledNumber>(start + EVENTLOG_EVENTS_EVENTINFO1_GAP);

                default:
                    string error = this.GetType().Name + " - Method GetEventCalledNumber - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventCalledNumber

        /// <summary>
        /// Gets the event's camera ID.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's camera ID.
        /// </returns>
        public byte GetEventCameraID(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventCameraID called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.ImageSent:
                    // The camera ID is returned as a raw byte, with no enum or range applied.
                    return this.GetByte(start + EVENTLOG_EVENTS_EVENTINFO1_GAP);

                default:
                    string error1 = this.GetType().Name + " - Method GetEventCameraID - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error1);
                    throw new MemoryAreaException(error1);
            }
        } // End - GetEventCameraID

        /// <summary>
        /// Gets the event's cyclic calls acknowledged number.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's cyclic calls acknowledged number.
        /// </returns>
        public int GetEventCyclicCallsAcknowledgedNumber(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventCyclicCallsAcknowledgedNumber called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.CycleCallsStarted:
                case AlarmSystemEventLogEventType.CycleCallsConcluded:
                        // The acknowledged count is two bytes, info 3 and info 4. It must not
                        // overlap the made count, which occupies info 1 and info 2.
                        return this.GetNumberFromBytes(start + EVENTLOG_EVENTS_EVENTINFO3_GAP,
                                                           EVENTLOG_EVENTS_CYCLICCALLSACKNOWLEDGEDNUMBER_LENGTH);

                default:
                    string error = this.GetType().Name + " - Method GetEventCyclicCallsAcknowledgedNumber - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventCyclicCallsAcknowledgedNumber

        /// <summary>
        /// Gets the event's cyclic calls made number.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's cyclic calls made number.
        /// </returns>
        public int GetEventCyclicCallsMadeNumber(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventCyclicCallsMadeNumber called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.CycleCallsStarted:
                case AlarmSystemEventLogEventType.CycleCallsConcluded:
                        // The made count is two bytes starting at info 1, so it occupies info 1
                        // and info 2.
                        return this.GetNumberFromBytes(start + EVENTLOG_EVENTS_EVENTINFO1_GAP, EVENTLOG_EVENTS_CYCLICCALLSMADENUMBER_LENGTH);

                default:
                    string error = this.GetType().Name + " - Method GetEventCyclicCallsMadeNumber - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventCyclicCallsMadeNumber

        /// <summary>
        /// Gets the event's detector envelope number.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's detector envelope number.
        /// </returns>
        public AlarmSystemEventLogDetectorEnvelopeNumber GetEventDetectorEnvelopeNumber(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventDetectorEnvelopeNumber called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.TamperCut:
                    // For TamperCut, info 3 holds the envelope number. Info 1 and info 2 hold
                    // device type and device number as for other device events.
                    return this.GetByteAsEnum<AlarmSystemEventLogDetectorEnvelopeNumber>(start + EVENTLOG_EVENTS_EVENTINFO3_GAP);

                default:
                    string error = this.GetType().Name + " - Method GetEventDetectorEnvelopeNumber - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventDetectorEnvelopeNumber

        /// <summary>
        /// Gets the event's detector type.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's detector type.
        /// </returns>
        public AlarmSystemEventLogDetectorType GetEventDetectorType(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventDetectorType called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.Detector:
                    // For Detector, info 3 holds the detector type next to the usual device type
                    // and device number bytes.
                    return this.GetByteAsEnum<AlarmSystemEventLogDetectorType>(start + EVENTLOG_EVENTS_EVENTINFO3_GAP);

                default:
                    string error = this.GetType().Name + " - Method GetEventDetectorType - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventDetectorType

        /// <summary>
        /// Gets the event's device number.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's device number.
        /// </returns>
        public byte GetEventDeviceNumber(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventDeviceNumber called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.AccesToTheUserMenuByCode1OfTheFirstGroup:
                case AlarmSystemEventLogEventType.AccesToTheUserMenuByCode1OfTheSecondGroup:
                case AlarmSystemEventLogEventType.BAV:
                case AlarmSystemEventLogEventType.Batteries:
                case AlarmSystemEventLogEventType.BatteryInSpecialDetector:
                case AlarmSystemEventLogEventType.ClockEvent:
                case AlarmSystemEventLogEventType.EFROMError:
                case AlarmSystemEventLogEventType.BinaryInputs3To10:
                case AlarmSystemEventLogEventType.Detector:
                case AlarmSystemEventLogEventType.BroadbandKeypadSetLost:
                case AlarmSystemEventLogEventType.CutIC:
                case AlarmSystemEventLogEventType.DAS3232:
                case AlarmSystemEventLogEventType.AccesToTheUserMenuByCode1OfTheThirdGroup:
                case AlarmSystemEventLogEventType.ExternalKeypadResetTimeout:
                case AlarmSystemEventLogEventType.ExternalKeypadResetTimeoutSinceCode1:
                case AlarmSystemEventLogEventType.ExternalKeypadResetTimeoutSinceTag:
                case AlarmSystemEventLogEventType.InternalKeypadResetTimeout:
                case AlarmSystemEventLogEventType.LostExternalKeypad:
                case AlarmSystemEventLogEventType.LostInternalKeypad:
                case AlarmSystemEventLogEventType.ControlInputCode17To24:
                case AlarmSystemEventLogEventType.Dazzling:
                case AlarmSystemEventLogEventType.Encoder:
                case AlarmSystemEventLogEventType.EventsLost:
                case AlarmSystemEventLogEventType.LineCutSirenTamper:
                case AlarmSystemEventLogEventType.DisarmingRejectedAccessCode1Used:
                case AlarmSystemEventLogEventType.AccessedInThePrivateUserMenuByHAThoughBAV:
                case AlarmSystemEventLogEventType.RadioSignal:
                case AlarmSystemEventLogEventType.RemoteControlReceiver:
                case AlarmSystemEventLogEventType.RF2KeypadTamper:
                case AlarmSystemEventLogEventType.RF433MHz:
                case AlarmSystemEventLogEventType.RF868MHzKV:
                case AlarmSystemEventLogEventType.Siren:
                case AlarmSystemEventLogEventType.SupervisionLost:
                case AlarmSystemEventLogEventType.Tamper:
                case AlarmSystemEventLogEventType.TamperIC:
                case AlarmSystemEventLogEventType.Transmitter:
                case AlarmSystemEventLogEventType.TamperCut:
                case AlarmSystemEventLogEventType.PartialArming:
                case AlarmSystemEventLogEventType.AccessedToInstallerMenuByCode2:
                case AlarmSystemEventLogEventType.PartialArmingRejectedSinceCode1Used:
                case AlarmSystemEventLogEventType.TotalArming:
                case AlarmSystemEventLogEventType.TotalArmingRejectedAccessCode1Used:
                case AlarmSystemEventLogEventType.LostKeypadWithLed2:
                case AlarmSystemEventLogEventType.AlarmSystemUnset:
                    // Most device events store the device number in info byte 2. This list must
                    // stay in step with the one in GetEventDeviceType.
                    return this.GetByte(start + EVENTLOG_EVENTS_EVENTINFO2_GAP);
                
                case AlarmSystemEventLogEventType.TotalArmingRejectedActiveZones:
                    // This type is the exception, with its device number in info byte 4. Info byte
                    // 2 holds its active zones instead.
                    return this.GetByte(start + EVENTLOG_EVENTS_EVENTINFO4_GAP);
                
                default:
                    string error = this.GetType().Name + " - Method GetEventDeviceNumber - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventDeviceNumber

        /// <summary>
        /// Gets the event's device type.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's device type.
        /// </returns>
        public AlarmSystemEventLogDeviceType GetEventDeviceType(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventDeviceType called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.AccesToTheUserMenuByCode1OfTheFirstGroup:
                case AlarmSystemEventLogEventType.AccesToTheUserMenuByCode1OfTheSecondGroup:
                case AlarmSystemEventLogEventType.BAV:
                case AlarmSystemEventLogEventType.Batteries:
                case AlarmSystemEventLogEventType.BatteryInSpecialDetector:
                case AlarmSystemEventLogEventType.ClockEvent:
                case AlarmSystemEventLogEventType.EFROMError:
                case AlarmSystemEventLogEventType.BinaryInputs3To10:
                case AlarmSystemEventLogEventType.Detector:
                case AlarmSystemEventLogEventType.BroadbandKeypadSetLost:
                case AlarmSystemEventLogEventType.CutIC:
                case AlarmSystemEventLogEventType.DAS3232:
                case AlarmSystemEventLogEventType.AccesToTheUserMenuByCode1OfTheThirdGroup:
                case AlarmSystemEventLogEventType.ExternalKeypadResetTimeout:
                case AlarmSystemEventLogEventType.ExternalKeypadResetTimeoutSinceCode1:
                case AlarmSystemEventLogEventType.ExternalKeypadResetTimeoutSinceTag:
                case AlarmSystemEventLogEventType.InternalKeypadResetTimeout:
                case AlarmSystemEventLogEventType.LostExternalKeypad:
                case AlarmSystemEventLogEventType.LostInternalKeypad:
                case AlarmSystemEventLogEventType.ControlInputCode17To24:
                case AlarmSystemEventLogEventType.Dazzling:
                case AlarmSystemEventLogEventType.Encoder:
                case AlarmSystemEventLogEventType.EventsLost:
                case AlarmSystemEventLogEventType.LineCutSirenTamper:
                case AlarmSystemEventLogEventType.DisarmingRejectedAccessCode1Used:
                case AlarmSystemEventLogEventType.AccessedInThePrivateUserMenuByHAThoughBAV:
                case AlarmSystemEventLogEventType.RadioSignal:
                case AlarmSystemEventLogEventType.RemoteControlReceiver:
                case AlarmSystemEventLogEventType.RF2KeypadTamper:
                case AlarmSystemEventLogEventType.RF433MHz:
                case AlarmSystemEventLogEventType.RF868MHzKV:
                case AlarmSystemEventLogEventType.Siren:
                case AlarmSystemEventLogEventType.SupervisionLost:
                case AlarmSystemEventLogEventType.Tamper:
                case AlarmSystemEventLogEventType.TamperIC:
                case AlarmSystemEventLogEventType.Transmitter:
                case AlarmSystemEventLogEventType.TamperCut:
                case AlarmSystemEventLogEventType.PartialArming:
                case AlarmSystemEventLogEventType.AccessedToInstallerMenuByCode2:
                case AlarmSystemEventLogEventType.PartialArmingRejectedSinceCode1Used:
                case AlarmSystemEventLogEventType.TotalArming:
                case AlarmSystemEventLogEventType.TotalArmingRejectedAccessCode1Used:
                case AlarmSystemEventLogEventType.LostKeypadWithLed2:
                case AlarmSystemEventLogEventType.AlarmSystemUnset:
                    // Device events store the device type in info byte 1.
                    // TotalArmingRejectedActiveZones is not listed, because its info byte 1 holds
                    // system state bits.
                    return this.GetByteAsEnum<AlarmSystemEventLogDeviceType>(start + EVENTLOG_EVENTS_EVENTINFO1_GAP);

                case AlarmSystemEventLogEventType.RegisteredObjectVersion:
                    // For RegisteredObjectVersion the device type sits in info byte 4, after
                    // major, minor and revision in info bytes 1 to 3.
                    return this.GetByteAsEnum<AlarmSystemEventLogDeviceType>(start + EVENTLOG_EVENTS_EVENTINFO4_GAP);

                default:
                    string error = this.GetType().Name + " - Method GetEventDeviceType - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventDeviceType

        /// <summary>
        /// Gets the event's groups.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's groups.
        /// </returns>
        public BinaryZoneContainer GetEventGroups(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventGroups called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.AccesToTheUserMenuByCode1OfTheFirstGroup:
                case AlarmSystemEventLogEventType.AccesToTheUserMenuByCode1OfTheSecondGroup:
                case AlarmSystemEventLogEventType.AccesToTheUserMenuByCode1OfTheThirdGroup:
                case AlarmSystemEventLogEventType.ExternalKeypadResetTimeout:
                case AlarmSystemEventLogEventType.ExternalKeypadResetTimeoutSinceCode1:
                case AlarmSystemEventLogEventType.ExternalKeypadResetTimeoutSinceTag:
                case AlarmSystemEventLogEventType.InternalKeypadResetTimeout:
                case AlarmSystemEventLogEventType.LostExternalKeypad:
                case AlarmSystemEventLogEventType.LostInternalKeypad:
                case AlarmSystemEventLogEventType.PartialArmingRejectedSinceCode1Used:
                    // The groups are the whole info byte 3 wrapped as a zone container, using the
                    // same container type as active zones.
                    return new BinaryZoneContainer(this.GetByte(start + EVENTLOG_EVENTS_EVENTINFO3_GAP));
                
                default:
                    string error = this.GetType().Name + " - Method GetEventGroup - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventGroups

        /// <summary>
        /// Gets the event's new day.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's new day.
        /// </returns>
        public byte GetEventNewDay(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventNewDay called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.ClockChanged:
                    // The new date is stored in reverse order: year in info 1, month in info 2,
                    // day in info 3. The allowed day range is 1 to 31.
                    return this.GetByteAsBoundedValue(start + EVENTLOG_EVENTS_EVENTINFO3_GAP,
                                                          EVENTLOG_EVENTS_DATE_DAY_NEW_MAXVALUE,
                                                          EVENTLOG_EVENTS_DATE_DAY_NEW_MINVALUE);
                
                default:
                    string error = this.GetType().Name + " - Method GetEventNewDay - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventNewDay

        /// <summary>
        /// Gets the event's new month.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's new month.
        /// </returns>
        public byte GetEventNewMonth(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventNewMonth called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.ClockChanged:
                    // The month bounds are 0 to 12, so 0 is accepted here while day starts at 1.
                    return this.GetByteAsBoundedValue(start + EVENTLOG_EVENTS_EVENTINFO2_GAP,
                                                          EVENTLOG_EVENTS_DATE_MONTH_NEW_MAXVALUE,
                                                          EVENTLOG_EVENTS_DATE_MONTH_NEW_MINVALUE);
                default:
                    string error = this.GetType().Name + " - Method GetEventNewMonth - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventNewMonth

        /// <summary>
        /// Gets the event's new year.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's new year.
        /// </returns>
        public byte GetEventNewYear(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventNewYear called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.ClockChanged:
                    // The year is a two-digit value bounded 0 to 99, with no century stored.
                    return this.GetByteAsBoundedValue(start + EVENTLOG_EVENTS_EVENTINFO1_GAP,
                                                          EVENTLOG_EVENTS_DATE_YEAR_NEW_MAXVALUE,
                                                          EVENTLOG_EVENTS_DATE_YEAR_NEW_MINVALUE);
                
                default:
                    string error = this.GetType().Name + " - Method GetEventNewYear - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventNewYear

        /// <summary>
        /// Gets the event's new hour.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's new hour.
        /// </returns>
        public byte GetEventNewHour(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventNewHour called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.InvalidClock:
                    // For InvalidClock the raw hour is in info 1 and the minute in info 2. No
                    // bounds are applied, unlike the ClockChanged date.
                    return this.GetByte(start + EVENTLOG_EVENTS_EVENTINFO1_GAP);
                
                default:
                    string error = this.GetType().Name + " - Method GetEventNewHour - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventNewHour

        /// <summary>
        /// Gets the event's new minute.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's new minute.
        /// </returns>
        public byte GetEventNewMinute(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventNewMinute called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.InvalidClock:
                    // The raw minute byte is returned without bounds.
                    return this.GetByte(start + EVENTLOG_EVENTS_EVENTINFO2_GAP);
                
                default:
                    string error = this.GetType().Name + " - Method GetEventNewMinute - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventNewMinute

        /// <summary>
        /// Gets the event's parameter number.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's parameter number.
        /// </returns>
        public int GetEventParameterNumber(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventParameterNumber called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.VersionParameter:
                        // The parameter number spans info 1 and info 2.
                        return this.GetNumberFromBytes(start + EVENTLOG_EVENTS_EVENTINFO1_GAP, EVENTLOG_EVENTS_PARAMETERNUMBER_LENGTH);

                default:
                    string error = this.GetType().Name + " - Method GetEventParameterNumber - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventParameterNumber

        /// <summary>
        /// Gets the event's plug call protocol.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's plug call protocol.
        /// </returns>
        public AlarmSystemEventLogPlugCallProtocol GetEventPlugCallProtocol(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventPlugCallProtocol called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.TransmitterTestNotInProgress:
                    // For TransmitterTestNotInProgress the protocol is a whole byte. For outward
                    // calls it shares info 2 with the media field.
                    return this.GetByteAsEnum<AlarmSystemEventLogPlugCallProtocol>(start + EVENTLOG_EVENTS_EVENTINFO2_GAP);

                case AlarmSystemEventLogEventType.OutwardCallAttempt:
                case AlarmSystemEventLogEventType.OutwardCallRejected:
                        // Protocol and media share info byte 2 for outward calls. Protocol is read
                        // as a 4-bit structure, and media with an inner gap of 4.
                        return this.GetValueFromBits<AlarmSystemEventLogPlugCallProtocol>(start + EVENTLOG_EVENTS_EVENTINFO2_GAP,
                                                                                              EVENTLOG_EVENTS_PLUGCALLPROTOCOL_STRUCTNUMBER,
                                                                                              EVENTLOG_EVENTS_PLUGCALLPROTOCOL_BITSTRUCTLENGTH,
                                                                                              EVENTLOG_EVENTS_PLUGCALLPROTOCOL_CONVERTEDTRUCTLENGTH);

                default:
                    string error = this.GetType().Name + " - Method GetEventPlugCallProtocol - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventPlugCallProtocol

        /// <summary>
        /// Gets the event's plug call type.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's plug call type.
        /// </returns>
        public BinaryZoneContainer GetEventPlugCallType(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventPlugCallType called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.OutwardCallAttempt:
                case AlarmSystemEventLogEventType.OutwardCallRejected:
                    // The call type byte is wrapped as a bit container rather than an enum.
                    return new BinaryZoneContainer(this.GetByte(start + EVENTLOG_EVENTS_EVENTINFO3_GAP));

                default:
                    string error = this.GetType().Name + " - Method GetEventPlugCallType - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventPlugCallType

        /// <summary>
        /// Gets the event's plug communication result.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's plug communication result.
        /// </returns>
        public AlarmSystemEventLogPlugCommunicationResult GetEventPlugCommunicationResult(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventPlugCommunicationResult called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.OutwardCallAttempt:
                case AlarmSystemEventLogEventType.OutwardCallRejected:
                    // The communication result is the whole info byte 4.
                    return this.GetByteAsEnum<AlarmSystemEventLogPlugCommunicationResult>(start + EVENTLOG_EVENTS_EVENTINFO4_GAP);
                
                default:
                    string error = this.GetType().Name + " - Method GetEventPlugCommunicationResult - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventPlugCommunicationResult

        /// <summary>
        /// Gets the event's plug media.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's plug media.
        /// </returns>
        public AlarmSystemEventLogPlugMedia GetEventPlugMedia(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventPlugMedia called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.TransmitterTestNotInProgress:
                    // For TransmitterTestNotInProgress the media is a whole byte in info 1. For
                    // outward calls it is a bit field in info 2.
                    return this.GetByteAsEnum<AlarmSystemEventLogPlugMedia>(start + EVENTLOG_EVENTS_EVENTINFO1_GAP);

                case AlarmSystemEventLogEventType.OutwardCallAttempt:
                case AlarmSystemEventLogEventType.OutwardCallRejected:
                        // Media is taken from info byte 2 with an inner gap of 4, alongside the
                        // 4-bit protocol in the same byte.
                        return this.GetValueFromBits<AlarmSystemEventLogPlugMedia>(start + EVENTLOG_EVENTS_EVENTINFO2_GAP,
                                                                                       EVENTLOG_EVENTS_PLUGMEDIA_STRUCTNUMBER,
                                                                                       EVENTLOG_EVENTS_PLUGMEDIA_INNERSTRUCTGAP,
                                                                                       EVENTLOG_EVENTS_PLUGMEDIA_BITSTRUCTLENGTH,
                                                                                       EVENTLOG_EVENTS_PLUGMEDIA_CONVERTEDTRUCTLENGTH);

                default:
                    string error = this.GetType().Name + " - Method GetEventPlugMedia - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventPlugMedia

        /// <summary>
        /// Gets the event's plug sim anomaly.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's plug sim anomaly.
        /// </returns>
        public AlarmSystemEventLogPlugSIMAnomaly GetEventPlugSIMAnomaly(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventPlugSIMAnomaly called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.GSMSIMCardError:
                    // The SIM anomaly is the whole info byte 4.
                    return this.GetByteAsEnum<AlarmSystemEventLogPlugSIMAnomaly>(start + EVENTLOG_EVENTS_EVENTINFO4_GAP);

                default:
                    string error = this.GetType().Name + " - Method GetEventPlugSIMAnomaly - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventPlugSIMAnomaly

        /// <summary>
        /// Gets the event's received command.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's received command.
        /// </returns>
        public AlarmSystemEventLogSystemState GetEventReceivedCommand(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventReceivedCommand called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.TotalArmingRejectedActiveZones:
                        // The received command and the system state both come from info byte 1 of
                        // this type. The command uses a 4-bit structure, and the state uses an
                        // inner gap of 4.
                        return this.GetValueFromBits<AlarmSystemEventLogSystemState>(start + EVENTLOG_EVENTS_EVENTINFO1_GAP,
                                                                                         EVENTLOG_EVENTS_RECEIVEDCOMMAND_STRUCTNUMBER,
                                                                                         EVENTLOG_EVENTS_RECEIVEDCOMMAND_BITSTRUCTLENGTH,
                                                                                         EVENTLOG_EVENTS_RECEIVEDCOMMAND_CONVERTEDTRUCTLENGTH);

                default:
                    string error = this.GetType().Name + " - Method GetEventReceivedCommand - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventReceivedCommand

        /// <summary>
        /// Gets the event's service code number.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's service code number.
        /// </returns>
        public byte GetEventServiceCodeNumber(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventServiceCodeNumber called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.CodeReplaced:
                case AlarmSystemEventLogEventType.AccessedToInstallerMenuByCode2:
                case AlarmSystemEventLogEventType.TotalArmingRejectedAccessCode1Used:
                    // For all three listed types, info byte 4 holds the service code number as a
                    // raw byte.
                    return this.GetByte(start + EVENTLOG_EVENTS_EVENTINFO4_GAP);

                default:
                    string error = this.GetType().Name + " - Method GetEventServiceCodeNumber - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventServiceCodeNumber

        /// <summary>
        /// Gets the event's system state.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's system state.
        /// </returns>
        public AlarmSystemEventLogSystemState GetEventSystemState(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventSystemState called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.TotalArmingRejectedActiveZones:
                        // Info byte 1 is shared with GetEventReceivedCommand for this type, so the
                        // two layouts must stay consistent.
                        return this.GetValueFromBits<AlarmSystemEventLogSystemState>(start + EVENTLOG_EVENTS_EVENTINFO1_GAP,
                                                                                         EVENTLOG_EVENTS_SYSTEMSTATE_STRUCTNUMBER,
                                                                                         EVENTLOG_EVENTS_SYSTEMSTATE_INNERSTRUCTGAP,
                                                                                         EVENTLOG_EVENTS_SYSTEMSTATE_BITSTRUCTLENGTH,
                                                                                         EVENTLOG_EVENTS_SYSTEMSTATE_CONVERTEDTRUCTLENGTH);

                default:
                    string error = this.GetType().Name + " - Method GetEventSystemState - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventSystemState

        /// <summary>
        /// Gets the event's timing.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's timing.
        /// </returns>
        public AlarmSystemEventLogTiming GetEventTiming(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventTiming called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.TransmitterTestNotInProgress:
                    // A set bit 0 of info 4 maps to Start, and a clear bit maps to End.
                    return this.GetBit(start + EVENTLOG_EVENTS_EVENTINFO4_GAP, EVENTLOG_EVENTS_TIMING_BIT)
                               ? AlarmSystemEventLogTiming.Beginning
                               : AlarmSystemEventLogTiming.End;

                default:
                    string error = this.GetType().Name + " - Method GetEventTiming - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventTiming

        /// <summary>
        /// Gets the event's version major.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's version major.
        /// </returns>
        public byte GetEventVersionMajor(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventVersionMajor called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.RegisteredObjectVersion:
                    // The version is three raw bytes: major in info 1, minor in info 2, revision
                    // in info 3.
                    return this.GetByte(start + EVENTLOG_EVENTS_EVENTINFO1_GAP);

                default:
                    string error = this.GetType().Name + " - Method GetEventVersionMajor - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventVersionMajor

        /// <summary>
        /// Gets the event's version minor.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's version minor.
        /// </returns>
        public byte GetEventVersionMinor(
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventVersionMinor called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.RegisteredObjectVersion:
                    return this.GetByte(start + EVENTLOG_EVENTS_EVENTINFO2_GAP);
                
                default:
                    string error = this.GetType().Name + " - Method GetEventVersionMinor - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventVersionMinor

        /// <summary>
        /// Gets the event's version revision.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's version revision.
        /// </returns>
        public byte GetEventVersionRevision(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventVersionRevision called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.RegisteredObjectVersion:
                    return this.GetByte(start + EVENTLOG_EVENTS_EVENTINFO3_GAP);
                
                default:
                    string error = this.GetType().Name + " - Method GetEventVersionRevision - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventVersionRevision

        /// <summary>
        /// Gets the event's info 1, the raw byte as it stands.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's info 1.
        /// </returns>
        public byte GetEventInfo1(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventInfo1 called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.jdbINFO_DEBUG:
                    return this.GetByte(start + EVENTLOG_EVENTS_EVENTINFO1_GAP);

                default:
                    string error = this.GetType().Name + " - Method GetEventInfo1 - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventInfo1

        /// <summary>
        /// Gets the event's info 2, the raw byte as it stands.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's info 2.
        /// </returns>
        public byte GetEventInfo2(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventInfo2 called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.jdbINFO_DEBUG:
                    return this.GetByte(start + EVENTLOG_EVENTS_EVENTINFO2_GAP);

                default:
                    string error = this.GetType().Name + " - Method GetEventInfo2 - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventInfo2

        /// <summary>
        /// Gets the event's info 3, the raw byte as it stands.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's info 3.
        /// </returns>
        public byte GetEventInfo3(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventInfo3 called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.jdbINFO_DEBUG:
                    return this.GetByte(start + EVENTLOG_EVENTS_EVENTINFO3_GAP);

                default:
                    string error = this.GetType().Name + " - Method GetEventInfo3 - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventInfo3

        /// <summary>
        /// Gets the event's info 4, the raw byte as it stands.
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">The event's type.</param>
        /// <returns>
        /// The event's info 4.
        /// </returns>
        public byte GetEventInfo4(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetEventInfo4 called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.jdbINFO_DEBUG:
                    return this.GetByte(start + EVENTLOG_EVENTS_EVENTINFO4_GAP);

                default:
                    string error = this.GetType().Name + " - Method GetEventInfo4 - The event " + eventType + " should not access the method.";
                    MemoryAreaBo.m_Logger.Error(error);
                    throw new MemoryAreaException(error);
            }
        } // End - GetEventInfo4

        /// <summary>
        /// Gets the event's raw bytes: the event type followed by the four info bytes (the date
        /// and time bytes are left out).
        /// </summary>
        /// <param name="eventIndex">Index of the event.</param>
        /// <returns>
        /// The event's raw bytes.
        /// </returns>
        public byte[] GetDumpEvent(int eventIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetDumpEvent called.");
            }
            int start = eventIndex * EVENTLOG_EVENTS_LENGTH + EVENTLOG_EVENTS_START + EVENTLOG_EVENTS_EVENTTYPE_GAP;
            return this.GetBytes(start, EVENTLOG_EVENTS_EVENTINFO4_GAP - EVENTLOG_EVENTS_EVENTTYPE_GAP + 1);
        } // End - GetDumpEvent
    } // End - class MemoryAreaAlarmSystemEventLog106Bo
} // End - namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
