/*
 * Decodes the detector's after-sales-service memory area: a block of usage counters followed by a
 * circular log of up to 100 event records. Every value is read through the inherited
 * GetNumberFromBytesReversed helper at a fixed offset and length, and nothing here is writable.
 * The counters sit back to back from 0x10 to 0x3B, followed by a two-byte writing index at 0x3C
 * and the four-byte records from 0x3E. Events decodes the log once, uses the writing index to give
 * each record a count, and caches the list in m_Events.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Common;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Detector
{
    [TypeMemoryArea(TypeMemoryArea.AfterSalesService)]
    [Descriptor(1797)]
    [TypeDevice(TypeDevice.Detector)]
    public class MemoryAreaDetectorAfterSalesService705Bo : MemoryAreaDetectorAfterSalesServiceBo
    {
        /// <summary>
        /// A record whose day and type fields both equal this value ends the scan in Events. It is
        /// compared against the int results, so it means zero.
        /// </summary>
        const byte EVENT_DEFAULT_VALUE = 0x00;

        /// <summary>
        /// Counters are two bytes each and contiguous; for example, power at 0x12 directly follows
        /// operation days at 0x10 to 0x11. The radio transmission counter is the one four-byte
        /// field.
        /// </summary>
        const int AFTER_SALES_SERVICE_COUNTER_OPERATION_DAYS_START = 0x0010;
        const int AFTER_SALES_SERVICE_COUNTER_OPERATION_DAYS_LENGTH = 0x0002;
        const int AFTER_SALES_SERVICE_COUNTER_POWER_START = 0x0012;
        const int AFTER_SALES_SERVICE_COUNTER_POWER_LENGTH = 0x0002;
        const int AFTER_SALES_SERVICE_COUNTER_RESET_WATCHDOG_START = 0x0014;
        const int AFTER_SALES_SERVICE_COUNTER_RESET_WATCHDOG_LENGTH = 0x0002;
        const int AFTER_SALES_SERVICE_COUNTER_DETECTION_START = 0x0016;
        const int AFTER_SALES_SERVICE_COUNTER_DETECTION_LENGTH = 0x0002;
        const int AFTER_SALES_SERVICE_COUNTER_APPARITION_AUTOPROTECTION_START = 0x0018;
        const int AFTER_SALES_SERVICE_COUNTER_APPARITION_AUTOPROTECTION_LENGTH = 0x0002;
        const int AFTER_SALES_SERVICE_COUNTER_DISPARITION_AUTOPROTECTION_START = 0x001A;
        const int AFTER_SALES_SERVICE_COUNTER_DISPARITION_AUTOPROTECTION_LENGTH = 0x0002;
        const int AFTER_SALES_SERVICE_COUNTER_APPARITION_ANTIMASK_START = 0x001C;
        const int AFTER_SALES_SERVICE_COUNTER_APPARITION_ANTIMASK_LENGTH = 0x0002;
        const int AFTER_SALES_SERVICE_COUNTER_DISPARITION_ANTIMASK_START = 0x001E;
        const int AFTER_SALES_SERVICE_COUNTER_DISPARITION_ANTIMASK_LENGTH = 0x0002;
        const int AFTER_SALES_SERVICE_COUNTER_RADIO_TRANSMISSION_START = 0x0020;
        const int AFTER_SALES_SERVICE_COUNTER_RADIO_TRANSMISSION_LENGTH = 0x0004;
        const int AFTER_SALES_SERVICE_COUNTER_DAY_FILM_START = 0x0024;
        const int AFTER_SALES_SERVICE_COUNTER_DAY_FILM_LENGTH = 0x0002;
        const int AFTER_SALES_SERVICE_COUNTER_NIGHT_FILM_START = 0x0026;
        const int AFTER_SALES_SERVICE_COUNTER_NIGHT_FILM_LENGTH = 0x0002;
        const int AFTER_SALES_SERVICE_COUNTER_DEMAND_FILM_START = 0x0028;
        const int AFTER_SALES_SERVICE_COUNTER_DEMAND_FILM_LENGTH = 0x0002;
        const int AFTER_SALES_SERVICE_COUNTER_COURTESY_LIGHTING_START = 0x002A;
        const int AFTER_SALES_SERVICE_COUNTER_COURTESY_LIGHTING_LENGTH = 0x0002;
        const int AFTER_SALES_SERVICE_COUNTER_COURTESY_NOISE_START = 0x002C;
        const int AFTER_SALES_SERVICE_COUNTER_COURTESY_NOISE_LENGTH = 0x0002;
        const int AFTER_SALES_SERVICE_COUNTER_RADIO_TRANSFER_START = 0x002E;
        const int AFTER_SALES_SERVICE_COUNTER_RADIO_TRANSFER_LENGTH = 0x0002;

        const int AFTER_SALES_SERVICE_COUNTER_HIGH_SPEED_TRANSFER_START = 0x0030;
        const int AFTER_SALES_SERVICE_COUNTER_HIGH_SPEED_TRANSFER_LENGTH = 0x0002;

        /// <summary>
        /// Timeout follows the high-speed transfer counter at 0x32, after which the four battery
        /// day counters fill 0x34 to 0x3B.
        /// </summary>
        const int AFTER_SALES_SERVICE_COUNTER_TIMEOUT_START = 0x0032;
        const int AFTER_SALES_SERVICE_COUNTER_TIMEOUT_LENGTH = 0x0002;

        const int AFTER_SALES_SERVICE_COUNTER_DAYS_PRESENCE_BATTERY1_START = 0x0034;
        const int AFTER_SALES_SERVICE_COUNTER_DAYS_PRESENCE_BATTERY1_LENGTH = 0x0002;

        const int AFTER_SALES_SERVICE_COUNTER_DAYS_ABSENCE_BATTERY1_START = 0x0036;
        const int AFTER_SALES_SERVICE_COUNTER_DAYS_ABSENCE_BATTERY1_LENGTH = 0x0002;

        const int AFTER_SALES_SERVICE_COUNTER_DAYS_PRESENCE_BATTERY2_START = 0x0038;
        const int AFTER_SALES_SERVICE_COUNTER_DAYS_PRESENCE_BATTERY2_LENGTH = 0x0002;

        const int AFTER_SALES_SERVICE_COUNTER_DAYS_ABSENCE_BATTERY2_START = 0x003A;
        const int AFTER_SALES_SERVICE_COUNTER_DAYS_ABSENCE_BATTERY2_LENGTH = 0x0002;

        /// <summary>
        /// Slot index into the event log, which Events reads to rank each record.
        /// </summary>
        const int AFTER_SALES_SERVICE_WRITINGINDEX_START = 0x003C;
        const int AFTER_SALES_SERVICE_WRITINGINDEX_LENGTH = 0x0002;

        /// <summary>
        /// Number of event slots. At four bytes each, the log spans 0x3E to 0x1CD (400 bytes), and
        /// ItemsMaxNumber reports the same limit.
        /// </summary>
        protected const int AFTER_SALES_SERVICE_EVENTS_MAXNUMBER = 100;

        const int AFTER_SALES_SERVICE_EVENTS_START = 0x003E;
        const int AFTER_SALES_SERVICE_EVENTS_LENGTH = 0x0004;

        /// <summary>
        /// Offsets inside one record: a two-byte day occurrence at +0 and a two-byte event type at
        /// +2, together filling the four-byte slot.
        /// </summary>
        const int AFTER_SALES_SERVICE_DAY_OCCURRENCE_EVENT_GAP = 0x0000;
        const int AFTER_SALES_SERVICE_DAY_OCCURRENCE_EVENT_LENGTH = 0x0002;
        const int AFTER_SALES_SERVICE_EVENT_TYPE_GAP = 0x0002;
        const int AFTER_SALES_SERVICE_EVENT_TYPE_LENGTH = 0x0002;

        /// <summary>
        /// Null until Events is first read. After that the same list is returned, so it reflects
        /// the content as it was at that first read.
        /// </summary>
        IList<EventItem> m_Events;

        public int CounterOperationDays
        {
            // Each getter reads its fixed span; for example, operation days combine the bytes at
            // 0x10 and 0x11 into one number.
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_OPERATION_DAYS_START, AFTER_SALES_SERVICE_COUNTER_OPERATION_DAYS_LENGTH); }
        }

        public int CounterPower
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_POWER_START, AFTER_SALES_SERVICE_COUNTER_POWER_LENGTH); }
        }

        public int CounterResetWatchdog
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_RESET_WATCHDOG_START, AFTER_SALES_SERVICE_COUNTER_RESET_WATCHDOG_LENGTH); }
        }

        public int CounterDetection
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_DETECTION_START, AFTER_SALES_SERVICE_COUNTER_DETECTION_LENGTH); }
        }

        public int CounterApparitionAutoProtection
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_APPARITION_AUTOPROTECTION_START, AFTER_SALES_SERVICE_COUNTER_APPARITION_AUTOPROTECTION_LENGTH); }
        }

        public int CounterDisparitionAutoProtection
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_DISPARITION_AUTOPROTECTION_START, AFTER_SALES_SERVICE_COUNTER_DISPARITION_AUTOPROTECTION_LENGTH); }
        }

        public int CounterApparitionAntiMask
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_APPARITION_ANTIMASK_START, AFTER_SALES_SERVICE_COUNTER_APPARITION_ANTIMASK_LENGTH); }
        }

        public int CounterDisparitionAntiMask
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_DISPARITION_ANTIMASK_START, AFTER_SALES_SERVICE_COUNTER_DISPARITION_ANTIMASK_LENGTH); }
        }

        /// <summary>
        /// The only four-byte counter, covering 0x20 to 0x23, which is why it is exposed as long.
        /// </summary>
        public long CounterRadioTransmission
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_RADIO_TRANSMISSION_START, AFTER_SALES_SERVICE_COUNTER_RADIO_TRANSMISSION_LENGTH); }
        }

        public int CounterDayFilm
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_DAY_FILM_START, AFTER_SALES_SERVICE_COUNTER_DAY_FILM_LENGTH); }
        }

        public int CounterNightFilm
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_NIGHT_FILM_START, AFTER_SALES_SERVICE_COUNTER_NIGHT_FILM_LENGTH); }
        }

        public int CounterTimeOut
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_TIMEOUT_START, AFTER_SALES_SERVICE_COUNTER_TIMEOUT_LENGTH); }
        }

        public int CounterDaysPresenceBattery1
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_DAYS_PRESENCE_BATTERY1_START, AFTER_SALES_SERVICE_COUNTER_DAYS_PRESENCE_BATTERY1_LENGTH); }
        }

        public int CounterDaysAbsenceBattery1
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_DAYS_ABSENCE_BATTERY1_START, AFTER_SALES_SERVICE_COUNTER_DAYS_ABSENCE_BATTERY1_LENGTH); }
        }


        public int CounterDaysPresenceBattery2
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_DAYS_PRESENCE_BATTERY2_START, AFTER_SALES_SERVICE_COUNTER_DAYS_PRESENCE_BATTERY2_LENGTH); }
        }

        public int CounterDaysAbsenceBattery2
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_DAYS_ABSENCE_BATTERY2_START, AFTER_SALES_SERVICE_COUNTER_DAYS_ABSENCE_BATTERY2_LENGTH); }
        }

        public int CounterHighSpeedTransfer
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_HIGH_SPEED_TRANSFER_START, AFTER_SALES_SERVICE_COUNTER_HIGH_SPEED_TRANSFER_LENGTH); }
        }

        public int CounterDemandFilm
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_DEMAND_FILM_START, AFTER_SALES_SERVICE_COUNTER_DEMAND_FILM_LENGTH); }
        }

        public int CounterCourtesyLighting
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_COURTESY_LIGHTING_START, AFTER_SALES_SERVICE_COUNTER_COURTESY_LIGHTING_LENGTH); }
        }

        public int CounterCourtesyNoise
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_COURTESY_NOISE_START, AFTER_SALES_SERVICE_COUNTER_COURTESY_NOISE_LENGTH); }
        }

        public int CounterRadioTransfer
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_COUNTER_RADIO_TRANSFER_START, AFTER_SALES_SERVICE_COUNTER_RADIO_TRANSFER_LENGTH); }
        }

        /// <summary>
        /// Events reads this afresh on every loop pass. Values of 100 or more make every slot take
        /// the WritingIndex - i branch.
        /// </summary>
        public int WritingIndex
        {
            get { return GetNumberFromBytesReversed(AFTER_SALES_SERVICE_WRITINGINDEX_START, AFTER_SALES_SERVICE_WRITINGINDEX_LENGTH); }
        }

        public IList<EventItem> Events
        {
            get
            {
                if (m_Events == null)
                {
                    m_Events = new List<EventItem>();

                    // Slots are visited in storage order 0 to 99 rather than by age, so the list
                    // order follows positions in the content.
                    for (int i = 0; i < AFTER_SALES_SERVICE_EVENTS_MAXNUMBER; i++)
                    {
                        int count;
                        // Count ranks a slot relative to the writing index, wrapping around the
                        // ring. With WritingIndex 5, slot 4 gives 1, slot 0 gives 5, slot 5 gives
                        // 100 - 0 = 100 and slot 99 gives 100 - 94 = 6. With WritingIndex 0, every
                        // slot takes the second branch, so slot 0 gives 100 and slot 99 gives 1.
                        if (i < WritingIndex)
                            count = WritingIndex - i;
                        else
                            count = AFTER_SALES_SERVICE_EVENTS_MAXNUMBER - (i - WritingIndex);

                        // Slot i starts at 0x3E + 4 * i; for example, slot 3 starts at 0x4A and
                        // slot 99 at 0x1CA.
                        int eventIndex = (i * AFTER_SALES_SERVICE_EVENTS_LENGTH)
                                       +  AFTER_SALES_SERVICE_EVENTS_START;

                        int dayOccurrence = GetNumberFromBytesReversed(eventIndex+ AFTER_SALES_SERVICE_DAY_OCCURRENCE_EVENT_GAP, AFTER_SALES_SERVICE_DAY_OCCURRENCE_EVENT_LENGTH);
                        int eventType = GetNumberFromBytesReversed(eventIndex + AFTER_SALES_SERVICE_EVENT_TYPE_GAP, AFTER_SALES_SERVICE_EVENT_TYPE_LENGTH);

                        // The first slot whose two fields both read zero stops the scan, so later
                        // slots are not returned even if they are non-zero. A slot with only one
                        // zero field is still kept.
                        if (dayOccurrence == EVENT_DEFAULT_VALUE && eventType == EVENT_DEFAULT_VALUE)
                            break;

                        // The slot number, its count and the two decoded fields are passed to
                        // EventItem in that order.
                        var eventItem = new EventItem(i, count, dayOccurrence, eventType);
                        m_Events.Add(eventItem);
                    }
                }

                return m_Events;
            }
        }

        /// <summary>
        /// This is the same 100 used as the loop bound in Events, so callers see the slot capacity
        /// rather than how many records Events returned.
        /// </summary>
        public int ItemsMaxNumber
        {
            get { return AFTER_SALES_SERVICE_EVENTS_MAXNUMBER; }
        }

        /// <summary>
        /// Takes the raw area bytes, which the offsets in this class index into through the
        /// inherited helpers.
        /// </summary>
        public MemoryAreaDetectorAfterSalesService705Bo(byte[] content)
            : base(content) { }

        public MemoryAreaDetectorAfterSalesService705Bo(MemoryAreaBo memoryArea)
            : base(memoryArea) { }

        /// <summary>
        /// Pulls the memory area out of the parameter dictionary and chains to the MemoryAreaBo
        /// constructor.
        /// </summary>
        public MemoryAreaDetectorAfterSalesService705Bo(IDictionary<String, Object> parameters)
            : this(MemoryAreaBo.GetParameterMemoryArea(parameters)) { }
    }
}
