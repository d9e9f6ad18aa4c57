/*
 * Reads an after-sales service record from a command device's memory area at fixed byte offsets: a
 * three-part software version, an operation-day counter, power and watchdog-reset counters, a
 * writing index and a circular history of up to 25 three-byte events. Scalar properties decode
 * their bytes on every read through the base class helpers, while Events decodes the history once
 * and caches the list in m_Events. Each event keeps its physical slot number and a position
 * computed relative to WritingIndex. Decoding stops at the first slot whose day and type are both
 * zero.
 */
using System.Collections.Generic;
using System;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Common;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Command;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Command
{
    [TypeDevice(TypeDevice.Command)]
    [Descriptor(1540)]
    [TypeMemoryArea(TypeMemoryArea.AfterSalesService)]
    public class MemoryAreaCommandAfterSalesService604Bo : MemoryAreaCommandAfterSalesServiceBo
    {
        #region Fields

        /// <summary>
        /// Zero in both the day and type fields of a slot marks the end of recorded history; see
        /// the break in Events.
        /// </summary>
        private const byte EVENT_DEFAULT_VALUE = 0;
        private const int AFTER_SALES_SERVICE_SOFTWARE_VERSION_MAJOR_START = 16;
        private const int AFTER_SALES_SERVICE_SOFTWARE_VERSION_MINOR_START = 17;
        private const int AFTER_SALES_SERVICE_SOFTWARE_VERSION_BUILD_START = 18;
        /// <summary>
        /// The day counter spans two bytes, 19 and 20, so the power counter follows at 21.
        /// </summary>
        private const int AFTER_SALES_SERVICE_COUNTER_OPERATION_DAYS_START = 19;
        private const int AFTER_SALES_SERVICE_COUNTER_OPERATION_DAYS_LENGTH = 2;
        private const int AFTER_SALES_SERVICE_COUNTER_POWER_START = 21;
        private const int AFTER_SALES_SERVICE_COUNTER_RESET_WATCHDOG_START = 22;
        private const int AFTER_SALES_SERVICE_WRITINGINDEX_START = 23;
        /// <summary>
        /// Protected so subclasses can reuse the history size; it is also returned by
        /// ItemsMaxNumber.
        /// </summary>
        protected const int AFTER_SALES_SERVICE_EVENTS_MAXNUMBER = 25;
        /// <summary>
        /// Slot i starts at 24 + 3 * i, so the 25 slots cover bytes 24 to 98; the last slot starts
        /// at 24 + 72 = 96.
        /// </summary>
        private const int AFTER_SALES_SERVICE_EVENTS_START = 24;
        private const int AFTER_SALES_SERVICE_EVENTS_LENGTH = 3;
        /// <summary>
        /// Within a slot, bytes 0-1 hold the day of occurrence and byte 2 holds the event type.
        /// </summary>
        private const int AFTER_SALES_SERVICE_DAY_OCCURRENCE_EVENT_GAP = 0;
        private const int AFTER_SALES_SERVICE_DAY_OCCURRENCE_EVENT_LENGTH = 2;
        private const int AFTER_SALES_SERVICE_EVENT_TYPE_GAP = 2;
        private const int AFTER_SALES_SERVICE_EVENT_TYPE_LENGTH = 1;

        #endregion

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

        public Version SoftwareVersion
        {
            // Major, minor and build come from bytes 16, 17 and 18; each is one byte, so every
            // part lies in the range 0-255.
            get { return new Version(GetByte(AFTER_SALES_SERVICE_SOFTWARE_VERSION_MAJOR_START), GetByte(AFTER_SALES_SERVICE_SOFTWARE_VERSION_MINOR_START), GetByte(AFTER_SALES_SERVICE_SOFTWARE_VERSION_BUILD_START)); }
        }

        public int WritingIndex
        {
            get { return GetByte(AFTER_SALES_SERVICE_WRITINGINDEX_START); }
        }

        /// <summary>
        /// Filled on the first read of Events and never cleared here, so later reads return the
        /// same list.
        /// </summary>
        private IList<EventItem> m_Events;
        public IList<EventItem> Events
        {
            get
            {
                if (m_Events == null)
                {
                    m_Events = new List<EventItem>();

                    for (int i = 0; i < AFTER_SALES_SERVICE_EVENTS_MAXNUMBER; i++)
                    {
                        // With WritingIndex 4, slot 2 gets index 4 - 2 = 2, slot 4 gets 25 - 0 =
                        // 25 and slot 6 gets 25 - 2 = 23.
                        int index;

                        // The event produced at the current moment has the index 4
                        // It will be done at 10am for example.
                        // The event at the index 3 will be 9am.
                        // 
                        //                       WritingIndex = 4
                        //              +---------------------------------------+
                        //              |                                       |
                        // Tableau :  | 4 | 3 | 2 | 1 | 0 | 24 | 23 | 22 | 21 | 20 |
                        // Events  :  |10h|09h|08h|07h|06h|05h |04h |03h |02h |01h |
                        //              |                   |                   |
                        //              v-------------------------------------- +
                        //                   (25 - (i - WritingIndex))
                        //

                        if (i < WritingIndex)
                        {
                            // Events before WritingIndex
                            index = WritingIndex - i;
                        }
                        else
                        {
                            // Events after the WritingIndex - Go to the end of history
                            index = AFTER_SALES_SERVICE_EVENTS_MAXNUMBER - (i - WritingIndex);
                        }

                        // For slot 3 this is 3 * 3 + 24 = 33, so its day is read from bytes 33-34
                        // and its type from byte 35.
                        int globalEventitemAddressStart = i * AFTER_SALES_SERVICE_EVENTS_LENGTH + AFTER_SALES_SERVICE_EVENTS_START;

                        int dayOccurrence = GetNumberFromBytes(globalEventitemAddressStart, AFTER_SALES_SERVICE_DAY_OCCURRENCE_EVENT_LENGTH);
                        int eventType = GetNumberFromBytes(globalEventitemAddressStart + AFTER_SALES_SERVICE_EVENT_TYPE_GAP, AFTER_SALES_SERVICE_EVENT_TYPE_LENGTH);

                        if (dayOccurrence == EVENT_DEFAULT_VALUE
                            && eventType == EVENT_DEFAULT_VALUE)
                        {
                            // Slots after the first empty one are not decoded, even if they hold
                            // non-zero bytes, so the list can be shorter than 25.
                            break;
                        }

                        EventItem eventItem = new EventItem(i, index, dayOccurrence, eventType);

                        m_Events.Add(eventItem);
                    }
                }

                return m_Events;
            }
        }

        public int ItemsMaxNumber
        {
            get { return AFTER_SALES_SERVICE_EVENTS_MAXNUMBER; }
        }

        #endregion

        #region Constructors

        public MemoryAreaCommandAfterSalesService604Bo(byte[] content) : base(content)
        {
        }

        public MemoryAreaCommandAfterSalesService604Bo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
        }

        public MemoryAreaCommandAfterSalesService604Bo(IDictionary<string, object> parameters) : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
