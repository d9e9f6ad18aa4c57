using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Common;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Business object matchs 'AlarmSystemHandBadge' memory area and its descriptors '0', '0000'.<br/>
    /// Device system Hand badge withdrawn.<br/>
    /// </summary>
    [TypeMemoryAreaAttribute(TypeMemoryArea.HandBadge)]
    [DescriptorAttribute(0x0000)]
    [TypeDeviceAttribute(TypeDevice.AlarmSystem)]
    public class MemoryAreaAlarmSystemHandBadge000Bo : MemoryAreaAlarmSystemHandBadgeBo
    {
        #region CONST
        /// <summary>HandBadge default value..</summary>
        private const byte HANGBADGE_DEFAULT_VALUE = 0xFF;
        #endregion

        #region CONST - WRITING INDEX INFORMATIONS

        /// <summary>'HandBadge' writing index start address in memory.</summary>
        protected const int HANDBADGE_WRITINGINDEX_START = 16;
        /// <summary>'HandBadge' writing index length in memory.</summary>
        protected const int HANDBADGE_WRITINGINDEX_LENGTH = 2;
        #endregion

        #region CONST - ITEMS INFORMATIONS

        /// <summary>'HandBadge' number maximum of items.</summary>
        protected const int HANDBADGE_ITEMS_MAXNUMBER = 1000;
        /// <summary>'HandBadge' items start address in memory.</summary>
        protected const int HANDBADGE_ITEMS_START = 18;
        /// <summary>'HandBadge' items length in memory.</summary>
        protected const int HANDBADGE_ITEMS_LENGTH = 9;

        /// <summary>'HandBadge' items date default value.</summary>
        protected const int HANDBADGE_ITEMS_DATE_DEFAULT = 0x00;

        /// <summary>'HandBadge' items date year gap.</summary>
        protected const int HANDBADGE_ITEMS_DATE_YEAR_GAP = 0;
        /// <summary>'HandBadge' items date year 'NEW' maximum year value.</summary>
        protected const int HANDBADGE_ITEMS_DATE_YEAR_NEW_MAXVALUE = 99;
        /// <summary>'HandBadge' items date year 'NEW' minimum year value.</summary>
        protected const int HANDBADGE_ITEMS_DATE_YEAR_NEW_MINVALUE = 0;

        /// <summary>'HandBadge' items date month gap.</summary>
        protected const int HANDBADGE_ITEMS_DATE_MONTH_GAP = 1;
        /// <summary>'HandBadge' items date month 'NEW' maximum month value.</summary>
        protected const int HANDBADGE_ITEMS_DATE_MONTH_NEW_MAXVALUE = 12;
        /// <summary>'HandBadge' items date month 'NEW' minimum month value.</summary>
        protected const int HANDBADGE_ITEMS_DATE_MONTH_NEW_MINVALUE = 0;

        /// <summary>'HandBadge' items date day gap.</summary>
        protected const int HANDBADGE_ITEMS_DATE_DAY_GAP = 2;
        /// <summary>'HandBadge' items date day 'NEW' maximum day value.</summary>
        protected const int HANDBADGE_ITEMS_DATE_DAY_NEW_MAXVALUE = 31;
        /// <summary>'HandBadge' items date day 'NEW' minimum day value.</summary>
        protected const int HANDBADGE_ITEMS_DATE_DAY_NEW_MINVALUE = 1;

        /// <summary>'HandBadge' items time hour gap.</summary>
        protected const int HANDBADGE_ITEMS_TIME_HOUR_GAP = 3;
        /// <summary>'HandBadge' items time minute gap.</summary>
        protected const int HANDBADGE_ITEMS_TIME_MINUTE_GAP = 4;
        /// <summary>'HandBadge' items time second gap.</summary>
        protected const int HANDBADGE_ITEMS_TIME_SECOND_GAP = 5;
        /// <summary>'HandBadge' items command gap.</summary>
        protected const int HANDBADGE_ITEMS_COMMAND_GAP = 6;
        /// <summary>'HandBadge' items number handBadge gap.</summary>
        protected const int HANDBADGE_ITEMS_NUMBER_HANDBADGE_GAP = 7;
        /// <summary>'HandBadge' items RSSI level gap.</summary>
        protected const int HANDBADGE_ITEMS_RSSI_LEVEL_GAP = 8;
        #endregion

        #region VARIABLES - GENERIC INFORMATIONS
        /// <summary>Memory area informations items.</summary>
        private IList<HandBadgeItem> m_Items;
        #endregion

        #region PROPERTIES - WRITING INDEX

        ///<summary>'HandBadge' items writing index, from memory.</summary>
        public int WritingIndex
        {
            // The index is a 2-byte value at offsets 16 and 17, read with GetNumberFromBytes. The
            // stack area reads its counters with GetNumberFromBytesReversed instead, so the byte
            // order differs between the two areas. Do not swap one helper for the other without
            // checking the device layout.
            get { return GetNumberFromBytes(MemoryAreaAlarmSystemHandBadge000Bo.HANDBADGE_WRITINGINDEX_START, MemoryAreaAlarmSystemHandBadge000Bo.HANDBADGE_WRITINGINDEX_LENGTH); }
        }
        #endregion

        #region PROPERTIES - ITEMS

        /// <summary>'HandBadge' items, from memory.</summary>
        public IList<HandBadgeItem> Items
        {
            get
            {
                // The list is built on the first read and then cached for the life of the object.
                // Later changes to the underlying content are not reflected in Items.
                if (m_Items == null)
                {
                    m_Items = new List<HandBadgeItem>();
                    // Walks up to 1000 fixed slots of 9 bytes each, starting at offset 18. Slot i
                    // begins at 18 + i * 9, so slot 999 spans offsets 9009 to 9017. Reading every
                    // slot therefore needs at least 9018 bytes of content.
                    for (int i = 0; i < MemoryAreaAlarmSystemHandBadge000Bo.HANDBADGE_ITEMS_MAXNUMBER; i++)
                    {
                        // Get index
                        int index;
                        // Numbers records counting back from the writing index, and WritingIndex
                        // is re-read from memory on every pass. Example with WritingIndex 5: i = 0
                        // gives index 5 and i = 4 gives index 1. Then i = 5 gives 1000 - 0 = 1000,
                        // and i = 6 gives 999.
                        if (i < WritingIndex)
                        {
                            index = WritingIndex - i;
                        }
                        else
                        {
                            index = MemoryAreaAlarmSystemHandBadge000Bo.HANDBADGE_ITEMS_MAXNUMBER - (i - WritingIndex);
                        }

                        // Get offset
                        var offset = ((i * MemoryAreaAlarmSystemHandBadge000Bo.HANDBADGE_ITEMS_LENGTH) + MemoryAreaAlarmSystemHandBadge000Bo.HANDBADGE_ITEMS_START);

                        // Items time
                        var timeHour = GetByte(offset + MemoryAreaAlarmSystemHandBadge000Bo.HANDBADGE_ITEMS_TIME_HOUR_GAP);
                        // Inside a record the layout is year at +0, month at +1, day at +2, hour
                        // at +3, minute at +4, second at +5, command at +6, badge number at +7 and
                        // RSSI at +8. The gap constants must keep these positions and stay below
                        // the record length of 9.
                        var timeMinute = GetByte(offset + MemoryAreaAlarmSystemHandBadge000Bo.HANDBADGE_ITEMS_TIME_MINUTE_GAP);
                        var timeSecond = GetByte(offset + MemoryAreaAlarmSystemHandBadge000Bo.HANDBADGE_ITEMS_TIME_SECOND_GAP);

                        // Items date
                        var dateDay = GetByte(offset + MemoryAreaAlarmSystemHandBadge000Bo.HANDBADGE_ITEMS_DATE_DAY_GAP);
                        // The day, month and year bytes are passed on exactly as read from memory.
                        // The NEW minimum and maximum constants are not applied in this getter.
                        var dateMonth = GetByte(offset + MemoryAreaAlarmSystemHandBadge000Bo.HANDBADGE_ITEMS_DATE_MONTH_GAP);
                        var dateYear = GetByte(offset + MemoryAreaAlarmSystemHandBadge000Bo.HANDBADGE_ITEMS_DATE_YEAR_GAP);

                        // Items informations
                        var command = GetByte(offset + MemoryAreaAlarmSystemHandBadge000Bo.HANDBADGE_ITEMS_COMMAND_GAP);
                        var numberHandBadge = GetByte(offset + MemoryAreaAlarmSystemHandBadge000Bo.HANDBADGE_ITEMS_NUMBER_HANDBADGE_GAP);
                        var rssiLevel = GetByte(offset + MemoryAreaAlarmSystemHandBadge000Bo.HANDBADGE_ITEMS_RSSI_LEVEL_GAP);

                        // IF one value exists -> OK
                        if ((dateYear == MemoryAreaAlarmSystemHandBadge000Bo.HANGBADGE_DEFAULT_VALUE)
                            && (dateMonth == MemoryAreaAlarmSystemHandBadge000Bo.HANGBADGE_DEFAULT_VALUE)
                            && (dateDay == MemoryAreaAlarmSystemHandBadge000Bo.HANGBADGE_DEFAULT_VALUE)
                            && (timeHour == MemoryAreaAlarmSystemHandBadge000Bo.HANGBADGE_DEFAULT_VALUE)
                            && (timeMinute == MemoryAreaAlarmSystemHandBadge000Bo.HANGBADGE_DEFAULT_VALUE)
                            && (timeSecond == MemoryAreaAlarmSystemHandBadge000Bo.HANGBADGE_DEFAULT_VALUE)
                            && (command == MemoryAreaAlarmSystemHandBadge000Bo.HANGBADGE_DEFAULT_VALUE)
                            && (numberHandBadge == MemoryAreaAlarmSystemHandBadge000Bo.HANGBADGE_DEFAULT_VALUE)
                            && (rssiLevel == MemoryAreaAlarmSystemHandBadge000Bo.HANGBADGE_DEFAULT_VALUE))
                        {
                            // A record whose 9 bytes are all 0xFF counts as empty, and the scan
                            // stops at the first one. Any filled slots after that empty record are
                            // never returned. A record with even one byte other than 0xFF is kept
                            // in full.
                            break;
                        }

                        // Add hand badge item
                        var handBadgeItem = new HandBadgeItem(i, index, dateDay, dateMonth, dateYear, timeHour, timeMinute, timeSecond, command, numberHandBadge, rssiLevel);
                        // Each item keeps both its physical slot number i and its computed
                        // chronological index. This lets callers map an item back to its position
                        // in memory.
                        m_Items.Add(handBadgeItem);
                    }
                }

                return m_Items;
            }
        }

        /// <summary>'HandBadge' items number maximum value, given by memory.</summary>
        public int ItemsMaxNumber
        {
            // This value is a fixed constant and is not read from memory. It must equal the slot
            // count scanned by Items.
            get { return MemoryAreaAlarmSystemHandBadge000Bo.HANDBADGE_ITEMS_MAXNUMBER; }
        }
        #endregion

        #region CTOR
        /// <summary>Constructor.</summary>
        /// <param name="content">Memory content.</param>
        public MemoryAreaAlarmSystemHandBadge000Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>Constructor.</summary>
        /// <param name="memoryArea">Memory area.</param>
        public MemoryAreaAlarmSystemHandBadge000Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>Constructor.</summary>
        /// <param name="parameters">Services parameters.</param>
        public MemoryAreaAlarmSystemHandBadge000Bo(IDictionary<string, object> parameters)
            : this(MemoryAreaBo.GetParameterMemoryArea(parameters))
        {
        }
        #endregion

    }
}
