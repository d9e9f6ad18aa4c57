/*
 * Decodes a raw alarm-system event-log byte image: a header with a record count and a write
 * position, then fixed ten-byte records starting at byte 20. The Events property walks the records
 * once, reads each record's date, time and type bytes into EventLogItem objects, and caches the
 * list. Each GetEvent method takes a record slot and that record's event type. It checks the type
 * against the set of types that store the requested field, then reads the field from detail bytes
 * 6 to 9 through the base class byte and bit helpers. The stored type byte is never compared with
 * the argument, so callers must pass the type decoded for that same slot; any other type is logged
 * as an error and raises MemoryAreaException.
 */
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
    /// Tagged with descriptor 0x108 and with the alarm-system device type and event-log-debug area
    /// type. It builds on the 000 debug event log class and exposes the IMemoryAreaEventLog members
    /// through explicit implementations at the end.
    /// </summary>
    [DescriptorAttribute(0x108), TypeDeviceAttribute(TypeDevice.AlarmSystem), TypeMemoryAreaAttribute(TypeMemoryArea.EventLogDebug)]
    public class MemoryAreaAlarmSystemEventLogDebug108Bo : MemoryAreaAlarmSystemEventLogDebug000Bo, IMemoryAreaEventLog
    {
        /// <summary>
        /// Header field: the stored record count occupies the two bytes at offsets 16 and 17 (0x10,
        /// 0x11), and EventsNumber reads it through GetNumberFromBytes.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTSNUMBER_START = 0x10;
        protected const int EVENTLOGDEBUG_EVENTSNUMBER_LENGTH = 2;
        /// <summary>
        /// The write position follows at offsets 18 and 19, so the header ends exactly where record
        /// storage begins at EVENTLOGDEBUG_EVENTS_START (20).
        /// </summary>
        protected const int EVENTLOGDEBUG_WRITINGINDEX_START = 0x12;
        protected const int EVENTLOGDEBUG_WRITINGINDEX_LENGTH = 2;
        /// <summary>
        /// 0x1388 is 5000. Events never decodes more records than this, whatever the header count
        /// says, and a full log spans 20 + 5000 * 10 = 50020 bytes.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_MAXNUMBER = 0x1388;
        protected const int EVENTLOGDEBUG_EVENTS_START = 20;
        /// <summary>
        /// Each record is ten bytes, so record n starts at n * 10 + 20. Record 3, for example,
        /// occupies bytes 50 to 59.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_LENGTH = 10;
        protected const int EVENTLOGDEBUG_EVENTS_DATE_DEFAULT = 0;
        /// <summary>
        /// The GAP values are byte offsets inside a record: year 0, month 1, day 2, hour 3, minute
        /// 4, type 5, and the four detail bytes 6 to 9. The methods below use the same numbers as
        /// literals.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_DATE_DAY_GAP = 2;
        /// <summary>
        /// Each NEW_MAXVALUE and NEW_MINVALUE pair matches the limits that GetEventNewDay,
        /// GetEventNewMonth and GetEventNewYear pass to GetByteAsBoundedValue: day 1 to 31 (0x1f),
        /// month 0 to 12, year 0 to 99 (0x63).
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_DATE_DAY_NEW_MAXVALUE = 0x1f;
        protected const int EVENTLOGDEBUG_EVENTS_DATE_DAY_NEW_MINVALUE = 1;
        protected const int EVENTLOGDEBUG_EVENTS_DATE_MONTH_GAP = 1;
        protected const int EVENTLOGDEBUG_EVENTS_DATE_MONTH_NEW_MAXVALUE = 12;
        protected const int EVENTLOGDEBUG_EVENTS_DATE_MONTH_NEW_MINVALUE = 0;
        protected const int EVENTLOGDEBUG_EVENTS_DATE_YEAR_GAP = 0;
        protected const int EVENTLOGDEBUG_EVENTS_DATE_YEAR_NEW_MAXVALUE = 0x63;
        protected const int EVENTLOGDEBUG_EVENTS_DATE_YEAR_NEW_MINVALUE = 0;
        protected const int EVENTLOGDEBUG_EVENTS_TIME_HOUR_GAP = 3;
        protected const int EVENTLOGDEBUG_EVENTS_TIME_MINUTE_GAP = 4;
        protected const int EVENTLOGDEBUG_EVENTS_EVENTTYPE_GAP = 5;
        protected const int EVENTLOGDEBUG_EVENTS_EVENTINFO1_GAP = 6;
        protected const int EVENTLOGDEBUG_EVENTS_EVENTINFO2_GAP = 7;
        protected const int EVENTLOGDEBUG_EVENTS_EVENTINFO3_GAP = 8;
        protected const int EVENTLOGDEBUG_EVENTS_EVENTINFO4_GAP = 9;
        /// <summary>
        /// Each STRUCTNUMBER, INNERSTRUCTGAP, BITSTRUCTLENGTH and CONVERTEDTRUCTLENGTH group equals
        /// the literal arguments given to GetValueFromBits for that field. Groups without an inner
        /// gap match the four-argument calls.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSCODENUMBER_STRUCTNUMBER = 1;
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSCODENUMBER_INNERSTRUCTGAP = 1;
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSCODENUMBER_BITSTRUCTLENGTH = 8;
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSCODENUMBER_CONVERTEDTRUCTLENGTH = 1;
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSIDENT_STRUCTNUMBER = 1;
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSIDENT_BITSTRUCTLENGTH = 4;
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSIDENT_CONVERTEDTRUCTLENGTH = 1;
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSIDENTACTION_STRUCTNUMBER = 1;
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSIDENTACTION_INNERSTRUCTGAP = 4;
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSIDENTACTION_BITSTRUCTLENGTH = 8;
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSIDENTACTION_CONVERTEDTRUCTLENGTH = 1;
        /// <summary>
        /// The single-bit fields (access type, appearance, timing) are all bit 0 of their byte and
        /// are read with GetBit.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_ACCESSTYPE_BIT = 0;
        protected const int EVENTLOGDEBUG_EVENTS_APPEARANCE_BIT = 0;
        /// <summary>
        /// These two-byte lengths match the GetNumberFromBytes calls for the cyclic call counts and
        /// the parameter number.
        /// </summary>
        protected const int EVENTLOGDEBUG_EVENTS_CYCLICCALLSACKNOWLEDGEDNUMBER_LENGTH = 2;
        protected const int EVENTLOGDEBUG_EVENTS_CYCLICCALLSMADENUMBER_LENGTH = 2;
        protected const int EVENTLOGDEBUG_EVENTS_PARAMETERNUMBER_LENGTH = 2;
        protected const int EVENTLOGDEBUG_EVENTS_PLUGCALLPROTOCOL_STRUCTNUMBER = 1;
        protected const int EVENTLOGDEBUG_EVENTS_PLUGCALLPROTOCOL_BITSTRUCTLENGTH = 4;
        protected const int EVENTLOGDEBUG_EVENTS_PLUGCALLPROTOCOL_CONVERTEDTRUCTLENGTH = 1;
        protected const int EVENTLOGDEBUG_EVENTS_PLUGMEDIA_STRUCTNUMBER = 1;
        protected const int EVENTLOGDEBUG_EVENTS_PLUGMEDIA_INNERSTRUCTGAP = 4;
        protected const int EVENTLOGDEBUG_EVENTS_PLUGMEDIA_BITSTRUCTLENGTH = 8;
        protected const int EVENTLOGDEBUG_EVENTS_PLUGMEDIA_CONVERTEDTRUCTLENGTH = 1;
        protected const int EVENTLOGDEBUG_EVENTS_RECEIVEDCOMMAND_STRUCTNUMBER = 1;
        protected const int EVENTLOGDEBUG_EVENTS_RECEIVEDCOMMAND_BITSTRUCTLENGTH = 4;
        protected const int EVENTLOGDEBUG_EVENTS_RECEIVEDCOMMAND_CONVERTEDTRUCTLENGTH = 1;
        protected const int EVENTLOGDEBUG_EVENTS_SYSTEMSTATE_STRUCTNUMBER = 1;
        protected const int EVENTLOGDEBUG_EVENTS_SYSTEMSTATE_INNERSTRUCTGAP = 4;
        protected const int EVENTLOGDEBUG_EVENTS_SYSTEMSTATE_BITSTRUCTLENGTH = 8;
        protected const int EVENTLOGDEBUG_EVENTS_SYSTEMSTATE_CONVERTEDTRUCTLENGTH = 1;
        protected const int EVENTLOGDEBUG_EVENTS_TIMING_BIT = 0;
        /// <summary>
        /// Cache for Events. It is null until the first read and is then filled once; this class
        /// never resets it, so every later read returns the same list.
        /// </summary>
        private IList<EventLogItem> m_Events;
        /// <summary>
        /// Read from the content on every access and not cached.
        /// </summary>
        public int EventsNumber
        {
            get
            {
                return base.GetNumberFromBytes(EVENTLOGDEBUG_EVENTSNUMBER_START, EVENTLOGDEBUG_EVENTSNUMBER_LENGTH);
            }
        }
        /// <summary>
        /// Like EventsNumber, this is re-read from the bytes on each access, and the Events loop
        /// calls it up to twice per record.
        /// </summary>
        public int WritingIndex
        {
            get
            {
                return base.GetNumberFromBytes(EVENTLOGDEBUG_WRITINGINDEX_START, EVENTLOGDEBUG_WRITINGINDEX_LENGTH);
            }
        }
        /// <summary>
        /// Builds the list on first access. Records are read in storage order, with slot j at byte
        /// j * 10 + 20, and each record also gets a second number that counts back from
        /// WritingIndex.
        /// </summary>
        public IList<EventLogItem> Events
        {
            get
            {
                // The null check makes the build happen only once. An empty list is still
                // non-null, so a zero count is not re-read on later accesses.
                if (this.m_Events == null)
                {
                    this.m_Events = new List<EventLogItem>();
                    // i is the header count clamped to 5000. A zero count yields an empty list,
                    // and a count above 5000 is cut to 5000 records.
                    for (int i = Math.Min(this.EventsNumber, EVENTLOGDEBUG_EVENTS_MAXNUMBER), j = 0; j < i; j++)
                    {
                        int eventIndex;
                        // Slots before the write position are numbered WritingIndex, WritingIndex
                        // - 1 and so on down to 1, and the remaining slots continue downward from
                        // i. With i = 10 and WritingIndex = 3, slots 0 to 9 get 3, 2, 1, 10, 9, 8,
                        // 7, 6, 5, 4. With WritingIndex = 0, every slot takes the else branch and
                        // gets 10, 9 and so on down to 1.
                        if (j < this.WritingIndex)
                        {
                            eventIndex = this.WritingIndex - j;
                        }
                        else
                        {
                            eventIndex = i - (j - this.WritingIndex);
                        }
                        // The byte offset comes from the slot j, not from eventIndex. A GetEvent
                        // method therefore reaches this record only when it receives j as its
                        // eventIndex argument.
                        int index = (j * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
                        // Records store year, month, day, hour, minute and type at offsets 0 to 5.
                        // EventLogItem takes day, month and year in that order, so these reads do
                        // not follow storage order.
                        byte day = base.GetByte(index + 2);
                        byte month = base.GetByte(index + 1);
                        byte year = base.GetByte(index);
                        byte hour = base.GetByte(index + 3);
                        byte minute = base.GetByte(index + 4);
                        byte eventTypeByte = base.GetByte(index + 5);
                        // The first argument is the storage slot and the second is the reordered
                        // number from above. Only the date, time and type bytes are captured here;
                        // detail bytes 6 to 9 are left to the GetEvent methods.
                        EventLogItem item = new EventLogItem(j, eventIndex, day, month, year, hour, minute, eventTypeByte);
                        this.m_Events.Add(item);
                    }
                }
                // Callers receive the cached list object itself, so any change they make to it is
                // seen by later readers of Events.
                return this.m_Events;
            }
        }
        /// <summary>
        /// Returns the 5000-record cap, not the stored count from the header.
        /// </summary>
        public int EventsMaxNumber
        {
            get
            {
                return EVENTLOGDEBUG_EVENTS_MAXNUMBER;
            }
        }
        /// <summary>
        /// Wraps a raw byte image. Nothing is decoded in this class at construction; each property
        /// and getter reads the bytes when it is called.
        /// </summary>
        public MemoryAreaAlarmSystemEventLogDebug108Bo(byte[] content) : base(content)
        {
        }
        /// <summary>
        /// Builds from an existing MemoryAreaBo through the base constructor.
        /// </summary>
        public MemoryAreaAlarmSystemEventLogDebug108Bo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
        }
        /// <summary>
        /// Extracts a MemoryAreaBo from the parameter dictionary with
        /// MemoryAreaBo.GetParameterMemoryArea, then chains to the MemoryAreaBo constructor.
        /// </summary>
        public MemoryAreaAlarmSystemEventLogDebug108Bo(IDictionary<string, object> parameters) : this(MemoryAreaBo.GetParameterMemoryArea(parameters))
        {
        }
        /// <summary>
        /// Access code number. ReEnrolArmingFailure, ReEnrolUnarmingFailure,
        /// DetectionConfirmationStart and AccessDenied keep it as a bit field of byte 8, EditedDate
        /// and EditedData keep it in byte 9, and ServiceStart uses the whole of byte 7.
        /// GetEventAccessType reads bit 0 of the same byte 8 or 9 for the first six types, so those
        /// two fields share a byte.
        /// </summary>
        public AlarmSystemEventLogAccessCodeNumber GetEventAccessCodeNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            // The Info guard avoids building the log string when info logging is off, and every
            // getter below repeats it.
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventAccessCodeNumber called.");
            }
            // Start of the record in slot eventIndex. Slot 4, for example, starts at 4 * 10 + 20 =
            // 60, so its byte 8 is content byte 68. No range check is made on eventIndex here.
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.ReEnrolArmingFailure:
                case AlarmSystemEventLogEventType.ReEnrolUnarmingFailure:
                case AlarmSystemEventLogEventType.DetectionConfirmationStart:
                case AlarmSystemEventLogEventType.AccessDenied:
                    {
                        // The arguments 1, 1, 8, 1 are the ACCESSCODENUMBER struct number, inner
                        // gap, bit length and converted length constants.
                        return base.GetValueFromBits<AlarmSystemEventLogAccessCodeNumber>(indexEvent + 8, 1, 1, 8, 1);
                    }
                // The two edit types keep the code number one byte later, in byte 9, after the new
                // date or time values that start at byte 6.
                case AlarmSystemEventLogEventType.EditedDate:
                case AlarmSystemEventLogEventType.EditedData:
                    {
                        return base.GetValueFromBits<AlarmSystemEventLogAccessCodeNumber>(indexEvent + 9, 1, 1, 8, 1);
                    }
                case AlarmSystemEventLogEventType.ServiceStart:
                    {
                        // For ServiceStart the code number fills all of byte 7. Bytes 6, 8 and 9
                        // of that record hold the access ident, the edited ident and the service
                        // code number.
                        return base.GetByteAsEnum<AlarmSystemEventLogAccessCodeNumber>(indexEvent + 7);
                    }
            }
            // Reached for any type not listed above. The error is logged before the throw, and the
            // caller's eventType alone decides which layout applies.
            string message = base.GetType().Name + " - Method GetEventAccessCodeNumber - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Access ident. It is the whole of byte 8 for ServiceEnd and IncomingCall, the ACCESSIDENT
        /// bit field of byte 8 for InviteToCoilDown, and byte 6 for ServiceStart.
        /// </summary>
        public AlarmSystemEventLogAccessIdent GetEventAccessIdent(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventAccessIdent called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            switch (eventType)
            {
                // For these two types the ident is stored as a whole enum byte, with no bit
                // extraction.
                case AlarmSystemEventLogEventType.ServiceEnd:
                case AlarmSystemEventLogEventType.IncomingCall:
                    {
                        return base.GetByteAsEnum<AlarmSystemEventLogAccessIdent>(indexEvent + 8);
                    }
                case AlarmSystemEventLogEventType.InviteToCoilDown:
                    {
                        // Four-argument GetValueFromBits with the ACCESSIDENT constants (1 struct,
                        // 4 bits, 1 converted). GetEventAccessIdentAction reads the same byte 8
                        // with an inner gap of 4, so the two values share that byte.
                        return base.GetValueFromBits<AlarmSystemEventLogAccessIdent>(indexEvent + 8, 1, 4, 1);
                    }
                case AlarmSystemEventLogEventType.ServiceStart:
                    {
                        // ServiceStart keeps its ident in byte 6, because byte 8 of that record
                        // holds the edited ident read by GetEventAccessIdentEdited.
                        return base.GetByteAsEnum<AlarmSystemEventLogAccessIdent>(indexEvent + 6);
                    }
            }
            string message = base.GetType().Name + " - Method GetEventAccessIdent - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Only ServiceStart stores a second, edited access ident, in byte 8. Its first ident is
        /// byte 6, read through GetEventAccessIdent.
        /// </summary>
        public AlarmSystemEventLogAccessIdent GetEventAccessIdentEdited(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventAccessIdentEdited called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.ServiceStart:
                    {
                        return base.GetByteAsEnum<AlarmSystemEventLogAccessIdent>(indexEvent + 8);
                    }
            }
            string message = base.GetType().Name + " - Method GetEventAccessIdentEdited - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Only InviteToCoilDown carries this field. The arguments 1, 4, 8, 1 match the
        /// ACCESSIDENTACTION constants.
        /// </summary>
        public AlarmSystemEventLogAccessIdentAction GetEventAccessIdentAction(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventAccessIdentAction called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.InviteToCoilDown:
                    {
                        return base.GetValueFromBits<AlarmSystemEventLogAccessIdentAction>(indexEvent + 8, 1, 4, 8, 1);
                    }
            }
            string message = base.GetType().Name + " - Method GetEventAccessIdentAction - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Access type is bit 0 of byte 8 for the four failure and denial types, and bit 0 of byte
        /// 9 for the two edit types; a set bit gives Card and a clear bit gives Local. These are
        /// the same bytes that GetEventAccessCodeNumber decodes for these types.
        /// </summary>
        public AlarmSystemEventLogAccessType GetEventAccessType(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventAccessType called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.ReEnrolArmingFailure:
                case AlarmSystemEventLogEventType.ReEnrolUnarmingFailure:
                case AlarmSystemEventLogEventType.DetectionConfirmationStart:
                case AlarmSystemEventLogEventType.AccessDenied:
                    {
                        // Only bit 0 decides; the rest of byte 8 is not examined here.
                        return (base.GetBit(indexEvent + 8, 0) ? AlarmSystemEventLogAccessType.Card : AlarmSystemEventLogAccessType.Local);
                    }
                case AlarmSystemEventLogEventType.EditedDate:
                case AlarmSystemEventLogEventType.EditedData:
                    {
                        return (base.GetBit(indexEvent + 9, 0) ? AlarmSystemEventLogAccessType.Card : AlarmSystemEventLogAccessType.Local);
                    }
            }
            string message = base.GetType().Name + " - Method GetEventAccessType - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Only DetectionConfirmationStart has this field. Byte 7 is handed whole to
        /// BinaryZoneContainer, and for this type GetEventDeviceNumber reads byte 9 instead of byte
        /// 7.
        /// </summary>
        public BinaryZoneContainer GetEventActiveZones(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventActiveZones called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            // Unlike the switch-based getters, this method checks the type first and reads the
            // byte after the check.
            if (eventType != AlarmSystemEventLogEventType.DetectionConfirmationStart)
            {
                string message = base.GetType().Name + " - Method GetEventActiveZones - The event " + eventType + " should not access the method.";
                MemoryAreaBo.m_Logger.Error(message);
                throw new MemoryAreaException(message);
            }
            return new BinaryZoneContainer(base.GetByte(indexEvent + 7));
        }
        /// <summary>
        /// Appearance is bit 0 of byte 9: a set bit gives Edited and a clear bit gives Trivial. The
        /// list overlaps GetEventDeviceNumber and GetEventDeviceType, which read bytes 7 and 6 for
        /// the same types.
        /// </summary>
        public AlarmSystemEventLogAppearance GetEventAppearance(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventAppearance called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.LowBatteryLevel:
                case AlarmSystemEventLogEventType.DeviceInitialized:
                case AlarmSystemEventLogEventType.DevicePowerOff:
                case AlarmSystemEventLogEventType.DeviceDestroyed:
                case AlarmSystemEventLogEventType.DetectorTriggered:
                case AlarmSystemEventLogEventType.CommunicationWithMemoryCardFailed:
                case AlarmSystemEventLogEventType.MemoryCardDetectionFailed:
                case AlarmSystemEventLogEventType.StateOfEnergySupplyLow:
                case AlarmSystemEventLogEventType.StateOfEnergySupplyOk:
                case AlarmSystemEventLogEventType.ReEnrolArmingFailure:
                case AlarmSystemEventLogEventType.TechnicalAlarm:
                case AlarmSystemEventLogEventType.CameraAlarmReset:
                case AlarmSystemEventLogEventType.CameraFlashReset:
                case AlarmSystemEventLogEventType.AlarmOnAccessDirectionIn:
                case AlarmSystemEventLogEventType.AlarmOnAccessDirectionOut:
                case AlarmSystemEventLogEventType.IntrusionAlarm:
                case AlarmSystemEventLogEventType.TamperAlarm:
                case AlarmSystemEventLogEventType.SupervisionLoss:
                case AlarmSystemEventLogEventType.MainsPowerFailure:
                case AlarmSystemEventLogEventType.PanicAlarm:
                case AlarmSystemEventLogEventType.ExceededTamperingTime:
                case AlarmSystemEventLogEventType.CameraFlash:
                case AlarmSystemEventLogEventType.CameraAlarm:
                case AlarmSystemEventLogEventType.AccessDenied:
                    {
                        // The other bits of byte 9 are not examined. For AccessDenied and
                        // ReEnrolArmingFailure, byte 8 separately holds the access code number.
                        return (base.GetBit(indexEvent + 9, 0) ? AlarmSystemEventLogAppearance.Edited : AlarmSystemEventLogAppearance.Trivial);
                    }
            }
            string message = base.GetType().Name + " - Method GetEventAppearance - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Both forced-delay arming types store the condition as a whole enum byte at offset 8,
        /// next to device type at 6 and device number at 7.
        /// </summary>
        public AlarmSystemEventLogArmedForcedCondition GetEventArmedForcedCondition(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventArmedForcedCondition called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if ((eventType == AlarmSystemEventLogEventType.ArmingOnExceededForcedDelay) || (eventType == AlarmSystemEventLogEventType.ArmingOnExceededForcedDelayCancelDetection))
            {
                return base.GetByteAsEnum<AlarmSystemEventLogArmedForcedCondition>(indexEvent + 8);
            }
            string message = base.GetType().Name + " - Method GetEventArmedForcedCondition - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// For CallMade and ConfigurationSent, byte 6 is the called number. Byte 7 holds protocol
        /// and media, byte 8 the call type and byte 9 the communication result, each read by the
        /// plug getters below.
        /// </summary>
        public AlarmSystemEventLogPlugCalledNumber GetEventCalledNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventCalledNumber called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if ((eventType == AlarmSystemEventLogEventType.CallMade) || (eventType == AlarmSystemEventLogEventType.ConfigurationSent))
            {
                return base.GetByteAsEnum<AlarmSystemEventLogPlugCalledNumber>(indexEvent + 6);
            }
            string message = base.GetType().Name + " - Method GetEventCalledNumber - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Only CameraAlarm stores a camera ID, as the raw byte 6 with no conversion.
        /// </summary>
        public byte GetEventCameraID(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventCameraID called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.CameraAlarm)
            {
                return base.GetByte(indexEvent + 6);
            }
            string message = base.GetType().Name + " - Method GetEventCameraID - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// The acknowledged count is the two bytes at offsets 8 and 9.
        /// GetEventCyclicCallsMadeNumber reads bytes 6 and 7 for the same two types, so the pair
        /// fills all four detail bytes.
        /// </summary>
        public int GetEventCyclicCallsAcknowledgedNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventCyclicCallsAcknowledgedNumber called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if ((eventType == AlarmSystemEventLogEventType.SupervisionStarted) || (eventType == AlarmSystemEventLogEventType.ConfigurationReceived))
            {
                return base.GetNumberFromBytes(indexEvent + 8, 2);
            }
            string message = base.GetType().Name + " - Method GetEventCyclicCallsAcknowledgedNumber - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// The made count spans bytes 6 and 7, matching EVENTS_CYCLICCALLSMADENUMBER_LENGTH of 2.
        /// </summary>
        public int GetEventCyclicCallsMadeNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventCyclicCallsMadeNumber called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if ((eventType == AlarmSystemEventLogEventType.SupervisionStarted) || (eventType == AlarmSystemEventLogEventType.ConfigurationReceived))
            {
                return base.GetNumberFromBytes(indexEvent + 6, 2);
            }
            string message = base.GetType().Name + " - Method GetEventCyclicCallsMadeNumber - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Only ExceededTamperingTime has this field; the envelope number is the enum byte at
        /// offset 8.
        /// </summary>
        public AlarmSystemEventLogDetectorEnvelopeNumber GetEventDetectorEnvelopeNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventDetectorEnvelopeNumber called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.ExceededTamperingTime)
            {
                return base.GetByteAsEnum<AlarmSystemEventLogDetectorEnvelopeNumber>(indexEvent + 8);
            }
            string message = base.GetType().Name + " - Method GetEventDetectorEnvelopeNumber - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Only DetectorTriggered has this field. The detector type is the enum byte at offset 8,
        /// beside device type at 6 and device number at 7.
        /// </summary>
        public AlarmSystemEventLogDetectorType GetEventDetectorType(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventDetectorType called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.DetectorTriggered)
            {
                return base.GetByteAsEnum<AlarmSystemEventLogDetectorType>(indexEvent + 8);
            }
            string message = base.GetType().Name + " - Method GetEventDetectorType - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Device number is raw byte 7 for every listed type except DetectionConfirmationStart,
        /// which uses byte 9. The first list here is the same as the first list in
        /// GetEventDeviceType, so each of those types pairs a device type at byte 6 with a device
        /// number at byte 7.
        /// </summary>
        public byte GetEventDeviceNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventDeviceNumber called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.UnarmingValid:
                case AlarmSystemEventLogEventType.ArmingOnExceededTimerDelay:
                case AlarmSystemEventLogEventType.LowBatteryLevel:
                case AlarmSystemEventLogEventType.DeviceInitialized:
                case AlarmSystemEventLogEventType.DevicePowerOff:
                case AlarmSystemEventLogEventType.DeviceDestroyed:
                case AlarmSystemEventLogEventType.EnrolDevice:
                case AlarmSystemEventLogEventType.ReEnrolDevice:
                case AlarmSystemEventLogEventType.DetectorTriggered:
                case AlarmSystemEventLogEventType.UnEnrolDevice:
                case AlarmSystemEventLogEventType.Report3RdPartyDecoder:
                case AlarmSystemEventLogEventType.RxServiceBattery:
                case AlarmSystemEventLogEventType.ReArmingOnTimeOut:
                case AlarmSystemEventLogEventType.UnarmingAfterDetection:
                case AlarmSystemEventLogEventType.IdentificationByAccessCode:
                case AlarmSystemEventLogEventType.ArmingValid:
                case AlarmSystemEventLogEventType.PartialArmingValid:
                case AlarmSystemEventLogEventType.ArmingFailure:
                case AlarmSystemEventLogEventType.UnarmingFailure:
                case AlarmSystemEventLogEventType.CommunicationWithMemoryCardFailed:
                case AlarmSystemEventLogEventType.MemoryCardDetectionFailed:
                case AlarmSystemEventLogEventType.StateOfEnergySupplyLow:
                case AlarmSystemEventLogEventType.AnswerToIdentificationByPhone:
                case AlarmSystemEventLogEventType.StateOfEnergySupplyOk:
                case AlarmSystemEventLogEventType.ReEnrolArmingFailure:
                case AlarmSystemEventLogEventType.ReEnrolUnarmingFailure:
                case AlarmSystemEventLogEventType.TechnicalAlarm:
                case AlarmSystemEventLogEventType.CameraAlarmReset:
                case AlarmSystemEventLogEventType.CameraFlashReset:
                case AlarmSystemEventLogEventType.AlarmOnAccessDirectionIn:
                case AlarmSystemEventLogEventType.AlarmOnAccessDirectionOut:
                case AlarmSystemEventLogEventType.IntrusionAlarm:
                case AlarmSystemEventLogEventType.TamperAlarm:
                case AlarmSystemEventLogEventType.SupervisionLoss:
                case AlarmSystemEventLogEventType.MainsPowerFailure:
                case AlarmSystemEventLogEventType.PanicAlarm:
                case AlarmSystemEventLogEventType.ExceededTamperingTime:
                case AlarmSystemEventLogEventType.ArmingOnExceededForcedDelay:
                case AlarmSystemEventLogEventType.ServiceEnd:
                case AlarmSystemEventLogEventType.ArmingOnExceededTimerDelayCancelDetection:
                case AlarmSystemEventLogEventType.ArmingOnExceededForcedDelayCancelDetection:
                case AlarmSystemEventLogEventType.InviteToCoilDown:
                case AlarmSystemEventLogEventType.CameraFlash:
                case AlarmSystemEventLogEventType.AccessDenied:
                    {
                        return base.GetByte(indexEvent + 7);
                    }
                case AlarmSystemEventLogEventType.DetectionConfirmationStart:
                    {
                        return base.GetByte(indexEvent + 9);
                    }
            }
            string message = base.GetType().Name + " - Method GetEventDeviceNumber - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Device type is the enum byte 6 for the listed types. For VersionUpdated it is byte 9,
        /// because bytes 6 to 8 of that record hold the major, minor and revision numbers.
        /// </summary>
        public AlarmSystemEventLogDeviceType GetEventDeviceType(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventDeviceType called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.UnarmingValid:
                case AlarmSystemEventLogEventType.ArmingOnExceededTimerDelay:
                case AlarmSystemEventLogEventType.LowBatteryLevel:
                case AlarmSystemEventLogEventType.DeviceInitialized:
                case AlarmSystemEventLogEventType.DevicePowerOff:
                case AlarmSystemEventLogEventType.DeviceDestroyed:
                case AlarmSystemEventLogEventType.EnrolDevice:
                case AlarmSystemEventLogEventType.ReEnrolDevice:
                case AlarmSystemEventLogEventType.DetectorTriggered:
                case AlarmSystemEventLogEventType.UnEnrolDevice:
                case AlarmSystemEventLogEventType.Report3RdPartyDecoder:
                case AlarmSystemEventLogEventType.RxServiceBattery:
                case AlarmSystemEventLogEventType.ReArmingOnTimeOut:
                case AlarmSystemEventLogEventType.UnarmingAfterDetection:
                case AlarmSystemEventLogEventType.IdentificationByAccessCode:
                case AlarmSystemEventLogEventType.ArmingValid:
                case AlarmSystemEventLogEventType.PartialArmingValid:
                case AlarmSystemEventLogEventType.ArmingFailure:
                case AlarmSystemEventLogEventType.UnarmingFailure:
                case AlarmSystemEventLogEventType.CommunicationWithMemoryCardFailed:
                case AlarmSystemEventLogEventType.MemoryCardDetectionFailed:
                case AlarmSystemEventLogEventType.StateOfEnergySupplyLow:
                case AlarmSystemEventLogEventType.AnswerToIdentificationByPhone:
                case AlarmSystemEventLogEventType.StateOfEnergySupplyOk:
                case AlarmSystemEventLogEventType.ReEnrolArmingFailure:
                case AlarmSystemEventLogEventType.ReEnrolUnarmingFailure:
                case AlarmSystemEventLogEventType.TechnicalAlarm:
                case AlarmSystemEventLogEventType.CameraAlarmReset:
                case AlarmSystemEventLogEventType.CameraFlashReset:
                case AlarmSystemEventLogEventType.AlarmOnAccessDirectionIn:
                case AlarmSystemEventLogEventType.AlarmOnAccessDirectionOut:
                case AlarmSystemEventLogEventType.IntrusionAlarm:
                case AlarmSystemEventLogEventType.TamperAlarm:
                case AlarmSystemEventLogEventType.SupervisionLoss:
                case AlarmSystemEventLogEventType.MainsPowerFailure:
                case AlarmSystemEventLogEventType.PanicAlarm:
                case AlarmSystemEventLogEventType.ExceededTamperingTime:
                case AlarmSystemEventLogEventType.ArmingOnExceededForcedDelay:
                case AlarmSystemEventLogEventType.ServiceEnd:
                case AlarmSystemEventLogEventType.ArmingOnExceededTimerDelayCancelDetection:
                case AlarmSystemEventLogEventType.ArmingOnExceededForcedDelayCancelDetection:
                case AlarmSystemEventLogEventType.InviteToCoilDown:
                case AlarmSystemEventLogEventType.CameraFlash:
                case AlarmSystemEventLogEventType.AccessDenied:
                    {
                        return base.GetByteAsEnum<AlarmSystemEventLogDeviceType>(indexEvent + 6);
                    }
                case AlarmSystemEventLogEventType.VersionUpdated:
                    {
                        return base.GetByteAsEnum<AlarmSystemEventLogDeviceType>(indexEvent + 9);
                    }
            }
            string message = base.GetType().Name + " - Method GetEventDeviceType - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Groups are byte 8 wrapped in a BinaryZoneContainer for the listed arming and unarming
        /// types. These types also carry device type at 6 and device number at 7.
        /// </summary>
        public BinaryZoneContainer GetEventGroups(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventGroups called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.UnarmingValid:
                case AlarmSystemEventLogEventType.ArmingOnExceededTimerDelay:
                case AlarmSystemEventLogEventType.ReArmingOnTimeOut:
                case AlarmSystemEventLogEventType.UnarmingAfterDetection:
                case AlarmSystemEventLogEventType.IdentificationByAccessCode:
                case AlarmSystemEventLogEventType.ArmingValid:
                case AlarmSystemEventLogEventType.PartialArmingValid:
                case AlarmSystemEventLogEventType.ArmingFailure:
                case AlarmSystemEventLogEventType.UnarmingFailure:
                case AlarmSystemEventLogEventType.ArmingOnExceededTimerDelayCancelDetection:
                    {
                        // BinaryZoneContainer receives the raw byte, and the split into individual
                        // groups is left to that type.
                        return new BinaryZoneContainer(base.GetByte(indexEvent + 8));
                    }
            }
            string message = base.GetType().Name + " - Method GetEventGroup - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// EditedData stores the new date in the reverse of the record header order: year at byte
        /// 6, month at 7, day at 8. Day is read through GetByteAsBoundedValue with 31 (0x1f) as the
        /// upper limit and 1 as the lower limit, the DAY_NEW constants.
        /// </summary>
        public byte GetEventNewDay(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventNewDay called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.EditedData)
            {
                // The arguments are offset, upper limit and lower limit, in the same order as the
                // DAY_NEW_MAXVALUE and DAY_NEW_MINVALUE constants.
                return base.GetByteAsBoundedValue(indexEvent + 8, 0x1f, 1);
            }
            string message = base.GetType().Name + " - Method GetEventNewDay - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// New month of an EditedData record: byte 7, with limits 12 and 0 from the MONTH_NEW
        /// constants.
        /// </summary>
        public byte GetEventNewMonth(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventNewMonth called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.EditedData)
            {
                return base.GetByteAsBoundedValue(indexEvent + 7, 12, 0);
            }
            string message = base.GetType().Name + " - Method GetEventNewMonth - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// New year of an EditedData record: byte 6, with limits 99 (0x63) and 0 from the YEAR_NEW
        /// constants.
        /// </summary>
        public byte GetEventNewYear(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventNewYear called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.EditedData)
            {
                return base.GetByteAsBoundedValue(indexEvent + 6, 0x63, 0);
            }
            string message = base.GetType().Name + " - Method GetEventNewYear - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// EditedDate, not EditedData, carries the new time: hour at byte 6 and minute at byte 7.
        /// Both are read raw with no bounds, unlike the new day, month and year.
        /// </summary>
        public byte GetEventNewHour(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventNewHour called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.EditedDate)
            {
                return base.GetByte(indexEvent + 6);
            }
            string message = base.GetType().Name + " - Method GetEventNewHour - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// New minute of an EditedDate record, raw byte 7.
        /// </summary>
        public byte GetEventNewMinute(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventNewMinute called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.EditedDate)
            {
                return base.GetByte(indexEvent + 7);
            }
            string message = base.GetType().Name + " - Method GetEventNewMinute - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Only IdentificationEnabled has this field; the parameter number spans bytes 6 and 7.
        /// </summary>
        public int GetEventParameterNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventParameterNumber called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.IdentificationEnabled)
            {
                return base.GetNumberFromBytes(indexEvent + 6, 2);
            }
            string message = base.GetType().Name + " - Method GetEventParameterNumber - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// IncomingCall keeps the protocol as a whole enum byte 7. CallMade and ConfigurationSent
        /// use the PLUGCALLPROTOCOL bit field (1, 4, 1) of byte 7, a byte they share with
        /// GetEventPlugMedia.
        /// </summary>
        public AlarmSystemEventLogPlugCallProtocol GetEventPlugCallProtocol(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventPlugCallProtocol called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.IncomingCall:
                    {
                        return base.GetByteAsEnum<AlarmSystemEventLogPlugCallProtocol>(indexEvent + 7);
                    }
                case AlarmSystemEventLogEventType.CallMade:
                case AlarmSystemEventLogEventType.ConfigurationSent:
                    {
                        return base.GetValueFromBits<AlarmSystemEventLogPlugCallProtocol>(indexEvent + 7, 1, 4, 1);
                    }
            }
            string message = base.GetType().Name + " - Method GetEventPlugCallProtocol - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Call type for CallMade and ConfigurationSent: byte 8 wrapped in a BinaryZoneContainer.
        /// </summary>
        public BinaryZoneContainer GetEventPlugCallType(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventPlugCallType called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if ((eventType == AlarmSystemEventLogEventType.CallMade) || (eventType == AlarmSystemEventLogEventType.ConfigurationSent))
            {
                return new BinaryZoneContainer(base.GetByte(indexEvent + 8));
            }
            string message = base.GetType().Name + " - Method GetEventPlugCallType - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Communication result for the same two types: the enum byte at offset 9.
        /// </summary>
        public AlarmSystemEventLogPlugCommunicationResult GetEventPlugCommunicationResult(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventPlugCommunicationResult called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if ((eventType == AlarmSystemEventLogEventType.CallMade) || (eventType == AlarmSystemEventLogEventType.ConfigurationSent))
            {
                return base.GetByteAsEnum<AlarmSystemEventLogPlugCommunicationResult>(indexEvent + 9);
            }
            string message = base.GetType().Name + " - Method GetEventPlugCommunicationResult - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Media is the whole of byte 6 for IncomingCall. For CallMade and ConfigurationSent it is
        /// the PLUGMEDIA field (1, 4, 8, 1) of byte 7, because byte 6 of those records holds the
        /// called number.
        /// </summary>
        public AlarmSystemEventLogPlugMedia GetEventPlugMedia(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventPlugMedia called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.IncomingCall:
                    {
                        return base.GetByteAsEnum<AlarmSystemEventLogPlugMedia>(indexEvent + 6);
                    }
                case AlarmSystemEventLogEventType.CallMade:
                case AlarmSystemEventLogEventType.ConfigurationSent:
                    {
                        return base.GetValueFromBits<AlarmSystemEventLogPlugMedia>(indexEvent + 7, 1, 4, 8, 1);
                    }
            }
            string message = base.GetType().Name + " - Method GetEventPlugMedia - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Only SIMCardAnomaly has this field; the anomaly code is the enum byte at offset 9.
        /// </summary>
        public AlarmSystemEventLogPlugSIMAnomaly GetEventPlugSIMAnomaly(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventPlugSIMAnomaly called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.SIMCardAnomaly)
            {
                return base.GetByteAsEnum<AlarmSystemEventLogPlugSIMAnomaly>(indexEvent + 9);
            }
            string message = base.GetType().Name + " - Method GetEventPlugSIMAnomaly - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Reads the RECEIVEDCOMMAND bit field (1, 4, 1) of byte 6 for DetectionConfirmationStart
        /// and returns it as an AlarmSystemEventLogSystemState. GetEventSystemState reads the other
        /// field of that same byte, using an inner gap of 4.
        /// </summary>
        public AlarmSystemEventLogSystemState GetEventReceivedCommand(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventReceivedCommand called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.DetectionConfirmationStart)
            {
                return base.GetValueFromBits<AlarmSystemEventLogSystemState>(indexEvent + 6, 1, 4, 1);
            }
            string message = base.GetType().Name + " - Method GetEventReceivedCommand - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// The service code number is raw byte 9 for InviteToCoilDown, ServiceStart and ServiceEnd.
        /// </summary>
        public byte GetEventServiceCodeNumber(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventServiceCodeNumber called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (((eventType == AlarmSystemEventLogEventType.InviteToCoilDown) || (eventType == AlarmSystemEventLogEventType.ServiceStart)) || (eventType == AlarmSystemEventLogEventType.ServiceEnd))
            {
                return base.GetByte(indexEvent + 9);
            }
            string message = base.GetType().Name + " - Method GetEventServiceCodeNumber - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// System state for DetectionConfirmationStart: the SYSTEMSTATE field (1, 4, 8, 1) of byte
        /// 6.
        /// </summary>
        public AlarmSystemEventLogSystemState GetEventSystemState(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventSystemState called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.DetectionConfirmationStart)
            {
                return base.GetValueFromBits<AlarmSystemEventLogSystemState>(indexEvent + 6, 1, 4, 8, 1);
            }
            string message = base.GetType().Name + " - Method GetEventSystemState - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Only IncomingCall has this field: bit 0 of byte 9 set gives Long, and clear gives Short.
        /// </summary>
        public AlarmSystemEventLogTiming GetEventTiming(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventTiming called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.IncomingCall)
            {
                return (base.GetBit(indexEvent + 9, 0) ? AlarmSystemEventLogTiming.Long : AlarmSystemEventLogTiming.Short);
            }
            string message = base.GetType().Name + " - Method GetEventTiming - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// VersionUpdated stores major, minor and revision as raw bytes 6, 7 and 8, and its device
        /// type is byte 9.
        /// </summary>
        public byte GetEventVersionMajor(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventVersionMajor called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.VersionUpdated)
            {
                return base.GetByte(indexEvent + 6);
            }
            string message = base.GetType().Name + " - Method GetEventVersionMajor - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Minor version of a VersionUpdated record, raw byte 7.
        /// </summary>
        public byte GetEventVersionMinor(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventVersionMinor called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.VersionUpdated)
            {
                return base.GetByte(indexEvent + 7);
            }
            string message = base.GetType().Name + " - Method GetEventVersionMinor - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Revision of a VersionUpdated record, raw byte 8.
        /// </summary>
        public byte GetEventVersionRevision(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventVersionRevision called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.VersionUpdated)
            {
                return base.GetByte(indexEvent + 8);
            }
            string message = base.GetType().Name + " - Method GetEventVersionRevision - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Only jdbINFO_DEBUG records are accepted. The offsets used by GetEventInfo1 to
        /// GetEventInfo4 equal the EVENTINFO1_GAP to EVENTINFO4_GAP constants.
        /// </summary>
        public byte GetEventInfo1(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventInfo1 called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.jdbINFO_DEBUG)
            {
                // For jdbINFO_DEBUG the four raw detail bytes 6 to 9 are returned one per
                // method, with no decoding.
                return base.GetByte(indexEvent + 6);
            }
            string message = base.GetType().Name + " - Method GetEventInfo1 - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Second debug byte, at offset 7.
        /// </summary>
        public byte GetEventInfo2(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventInfo2 called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.jdbINFO_DEBUG)
            {
                return base.GetByte(indexEvent + 7);
            }
            string message = base.GetType().Name + " - Method GetEventInfo2 - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Third debug byte, at offset 8.
        /// </summary>
        public byte GetEventInfo3(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventInfo3 called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.jdbINFO_DEBUG)
            {
                return base.GetByte(indexEvent + 8);
            }
            string message = base.GetType().Name + " - Method GetEventInfo3 - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Fourth debug byte, at offset 9.
        /// </summary>
        public byte GetEventInfo4(int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetEventInfo4 called.");
            }
            int indexEvent = (eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START;
            if (eventType == AlarmSystemEventLogEventType.jdbINFO_DEBUG)
            {
                return base.GetByte(indexEvent + 9);
            }
            string message = base.GetType().Name + " - Method GetEventInfo4 - The event " + eventType + " should not access the method.";
            MemoryAreaBo.m_Logger.Error(message);
            throw new MemoryAreaException(message);
        }
        /// <summary>
        /// Returns the type byte and the four detail bytes of a slot with no type check, so it
        /// accepts any event. Slot 2, for example, starts at 2 * 10 + 20 + 5 = 45 and yields
        /// content bytes 45 to 49; date and time bytes 0 to 4 are not included.
        /// </summary>
        public byte[] GetDumpEvent(int eventIndex)
        {
            if (MemoryAreaBo.m_Logger.IsInfoEnabled)
            {
                MemoryAreaBo.m_Logger.Info(base.GetType().Name + " - GetDumpEvent called.");
            }
            int indexEvent = ((eventIndex * EVENTLOGDEBUG_EVENTS_LENGTH) + EVENTLOGDEBUG_EVENTS_START) + EVENTLOGDEBUG_EVENTS_EVENTTYPE_GAP;
            // Five bytes from the type offset end exactly at the end of the ten-byte record, so
            // the dump stays inside its own slot.
            return base.GetBytes(indexEvent, 5);
        }
        /// <summary>
        /// The explicit interface members forward to the base class. Reading returns the base
        /// DateLastLogin, and setting through the interface writes the base property.
        /// </summary>
        DateTime IMemoryAreaEventLog.DateLastLogin
        {
            get
            {
                return base.DateLastLogin;
            }
            set
            {
                base.DateLastLogin = value;
            }
        }
        /// <summary>
        /// Read-only through the interface; it returns base.Loaded.
        /// </summary>
        bool IMemoryAreaEventLog.Loaded
        {
            get
            {
                return base.Loaded;
            }
        }
    }
}
