/*
 * Decodes an alarm device's after-sales service memory area by reading fixed byte offsets of the
 * content held by the base class. It exposes counters, a packed software version, a writing index
 * and a ring of up to 25 three-byte event records. All properties are read-only. Each getter reads
 * the bytes again on every call, except Events, which decodes the records once and keeps the list.
 * The class attributes tie this decoder to its memory area type, device type and descriptor value.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Alarm;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Common;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm
{
    [TypeMemoryArea(TypeMemoryArea.AfterSalesService)]
    [TypeDevice(TypeDevice.Alarm)]
    [Descriptor(770)]
    public class MemoryAreaAlarmAfterSalesService302Bo : MemoryAreaAlarmAfterSalesServiceBo
    {
        #region Attributes
        /// <summary>
        /// Zero marker: an event slot whose day and type both read as zero is taken as empty and
        /// ends the event scan.
        /// </summary>
        private const byte EVENT_DEFAULT_VALUE = 0x00;

        /// <summary>
        /// The operation day counter spans two bytes, offsets 16 and 17; the byte order is whatever
        /// GetNumberFromBytes applies.
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_OPERATION_DAYS_START = 16;
        private const int AFTER_SALES_SERVICE_COUNTER_OPERATION_DAYS_LENGTH = 2;

        /// <summary>
        /// The power, watchdog reset and triggering power counters each occupy one byte, at offsets
        /// 18, 19 and 20.
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_POWER_START = 18;

        private const int AFTER_SALES_SERVICE_COUNTER_RESET_WATCHDOG_START = 19;

        private const int AFTER_SALES_SERVICE_COUNTER_TRIGGERING_POWER_START = 20;

        /// <summary>
        /// Major, minor and build are all read from the single byte at offset 21; only the gap and
        /// bit-length arguments differ between the three GetNumberFromBits calls.
        /// </summary>
        private const int AFTER_SALES_SERVICE_SOFTWARE_VERSION_START = 21;
        private const int AFTER_SALES_SERVICE_SOFTWARE_VERSION_MAJOR_STRUCTNUMBER = 1;
        private const int AFTER_SALES_SERVICE_SOFTWARE_VERSION_MAJOR_INNERSTRUCTGAP = 6;
        private const int AFTER_SALES_SERVICE_SOFTWARE_VERSION_MAJOR_BITSTRUCTLENGTH = 8;
        private const int AFTER_SALES_SERVICE_SOFTWARE_VERSION_MAJOR_CONVERTEDTRUCTLENGTH = 1;
        private const int AFTER_SALES_SERVICE_SOFTWARE_VERSION_MINOR_STRUCTNUMBER = 1;
        private const int AFTER_SALES_SERVICE_SOFTWARE_VERSION_MINOR_INNERSTRUCTGAP = 3;
        private const int AFTER_SALES_SERVICE_SOFTWARE_VERSION_MINOR_BITSTRUCTLENGTH = 6;
        private const int AFTER_SALES_SERVICE_SOFTWARE_VERSION_MINOR_CONVERTEDTRUCTLENGTH = 1;
        private const int AFTER_SALES_SERVICE_SOFTWARE_VERSION_BUILD_STRUCTNUMBER = 1;
        private const int AFTER_SALES_SERVICE_SOFTWARE_VERSION_BUILD_INNERSTRUCTGAP = 0;
        private const int AFTER_SALES_SERVICE_SOFTWARE_VERSION_BUILD_BITSTRUCTLENGTH = 3;
        private const int AFTER_SALES_SERVICE_SOFTWARE_VERSION_BUILD_CONVERTEDTRUCTLENGTH = 1;

        /// <summary>
        /// One byte at offset 22, used by Events to number the records relative to this position.
        /// </summary>
        private const int AFTER_SALES_SERVICE_WRITINGINDEX_START = 22;

        protected const int AFTER_SALES_SERVICE_EVENTS_MAXNUMBER = 25;
        /// <summary>
        /// Event records start at offset 23 and take three bytes each, so the 25 slots cover
        /// offsets 23 to 97: two bytes of day at gap 0 and one byte of type at gap 2.
        /// </summary>
        private const int AFTER_SALES_SERVICE_EVENTS_START = 23;
        private const int AFTER_SALES_SERVICE_EVENTS_LENGTH = 3;
        private const int AFTER_SALES_SERVICE_DAY_OCCURRENCE_EVENT_GAP = 0;
        private const int AFTER_SALES_SERVICE_DAY_OCCURRENCE_EVENT_LENGTH = 2;
        private const int AFTER_SALES_SERVICE_EVENT_TYPE_GAP = 2;
        private const int AFTER_SALES_SERVICE_EVENT_TYPE_LENGTH = 1;

        /// <summary>
        /// Decoded event list, built on the first read of Events and kept afterwards; no member in
        /// this class resets it.
        /// </summary>
        private IList<EventItem> m_Events;
        #endregion Attributes

        #region Properties
        public int CounterOperationDays
        {
            get { return GetNumberFromBytes(AFTER_SALES_SERVICE_COUNTER_OPERATION_DAYS_START, AFTER_SALES_SERVICE_COUNTER_OPERATION_DAYS_LENGTH); }
        }

        public byte CounterPower
        {
            get { return GetByte(AFTER_SALES_SERVICE_COUNTER_POWER_START); }
        }

        public byte CounterResetWatchdog
        {
            get { return GetByte(AFTER_SALES_SERVICE_COUNTER_RESET_WATCHDOG_START); }
        }

        public byte CounterTriggeringPower
        {
            get
            {
                return GetByte(AFTER_SALES_SERVICE_COUNTER_TRIGGERING_POWER_START);
            }
        }

        public Version SoftwareVersion
        {
            get
            {
                // The three parts go to the three-argument System.Version constructor as major,
                // minor and build, so the resulting Revision is -1.
                return new Version(
                           GetNumberFromBits(
                               AFTER_SALES_SERVICE_SOFTWARE_VERSION_START,
                               AFTER_SALES_SERVICE_SOFTWARE_VERSION_MAJOR_STRUCTNUMBER,
                               AFTER_SALES_SERVICE_SOFTWARE_VERSION_MAJOR_INNERSTRUCTGAP,
                               AFTER_SALES_SERVICE_SOFTWARE_VERSION_MAJOR_BITSTRUCTLENGTH,
                               AFTER_SALES_SERVICE_SOFTWARE_VERSION_MAJOR_CONVERTEDTRUCTLENGTH),
                           GetNumberFromBits(
                               AFTER_SALES_SERVICE_SOFTWARE_VERSION_START,
                               AFTER_SALES_SERVICE_SOFTWARE_VERSION_MINOR_STRUCTNUMBER,
                               AFTER_SALES_SERVICE_SOFTWARE_VERSION_MINOR_INNERSTRUCTGAP,
                               AFTER_SALES_SERVICE_SOFTWARE_VERSION_MINOR_BITSTRUCTLENGTH,
                               AFTER_SALES_SERVICE_SOFTWARE_VERSION_MINOR_CONVERTEDTRUCTLENGTH),
                           GetNumberFromBits(
                               AFTER_SALES_SERVICE_SOFTWARE_VERSION_START,
                               AFTER_SALES_SERVICE_SOFTWARE_VERSION_BUILD_STRUCTNUMBER,
                               AFTER_SALES_SERVICE_SOFTWARE_VERSION_BUILD_INNERSTRUCTGAP,
                               AFTER_SALES_SERVICE_SOFTWARE_VERSION_BUILD_BITSTRUCTLENGTH,
                               AFTER_SALES_SERVICE_SOFTWARE_VERSION_BUILD_CONVERTEDTRUCTLENGTH));
            }
        }

        public int WritingIndex
        {
            get
            {
                return (GetByte(AFTER_SALES_SERVICE_WRITINGINDEX_START));
            }
        }

        /// <summary>
        /// Decodes the event ring lazily. Slots are read in storage order from slot 0, and the scan
        /// stops at the first slot whose day and type are both zero, so slots after an empty one
        /// are never reported even if they hold data.
        /// </summary>
        public IList<EventItem> Events
        {
            get
            {
                if (m_Events == null)
                {
                    m_Events = new List<EventItem>();
                    for (var i = 0; i < AFTER_SALES_SERVICE_EVENTS_MAXNUMBER; i++)
                    {
                        int index;

                        // index counts back from WritingIndex and wraps past 25. With WritingIndex
                        // 5: slot 0 gets 5, slot 4 gets 1, slot 5 gets 25, slot 6 gets 24 and slot
                        // 24 gets 6. WritingIndex is read from the content again on each pass.
                        if (i < WritingIndex)
                        {
                            index = WritingIndex - i;
                        }
                        else
                        {
                            // Slots at or after WritingIndex take the wrapped branch. With
                            // WritingIndex 0, slot 0 gets 25 and slot 24 gets 1; with a
                            // WritingIndex above 25 this branch is never taken.
                            index = AFTER_SALES_SERVICE_EVENTS_MAXNUMBER - (i - WritingIndex);
                        }

                        // Slot i starts at 23 + 3i; slot 2, for example, starts at offset 29, with
                        // its type byte at 31.
                        var position = i * AFTER_SALES_SERVICE_EVENTS_LENGTH + AFTER_SALES_SERVICE_EVENTS_START;
                        var dayOccurenceEvent = GetNumberFromBytes(position, AFTER_SALES_SERVICE_DAY_OCCURRENCE_EVENT_LENGTH);
                        var eventType = GetNumberFromBytes(position + AFTER_SALES_SERVICE_EVENT_TYPE_GAP, AFTER_SALES_SERVICE_EVENT_TYPE_LENGTH);

                        if (
                            (dayOccurenceEvent == EVENT_DEFAULT_VALUE)
                            && (eventType == EVENT_DEFAULT_VALUE))
                        {
                            break;
                        }

                        // EventItem receives both the storage slot i and the computed wrapped
                        // index.
                        var eventItem = new EventItem(i, index, dayOccurenceEvent, eventType);
                        m_Events.Add(eventItem);
                    }
                }

                return m_Events;
            }
        }

        /// <summary>
        /// Reports the fixed slot count of 25, which is also the upper bound on Events.Count.
        /// </summary>
        public int ItemsMaxNumber
        {
            get
            {
                return AFTER_SALES_SERVICE_EVENTS_MAXNUMBER;
            }
        }
        #endregion Properties

        #region Constructor
        public MemoryAreaAlarmAfterSalesService302Bo(byte[] content)
            : base(content)
        {
        }

        public MemoryAreaAlarmAfterSalesService302Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {

        }

        /// <summary>
        /// Extracts a MemoryAreaBo from the parameter dictionary with the inherited
        /// GetParameterMemoryArea and chains to the MemoryAreaBo constructor.
        /// </summary>
        public MemoryAreaAlarmAfterSalesService302Bo(IDictionary<string, Object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }
        #endregion Constructor
    }
}
