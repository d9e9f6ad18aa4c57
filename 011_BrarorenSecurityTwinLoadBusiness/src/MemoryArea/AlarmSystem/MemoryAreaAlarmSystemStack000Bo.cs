using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Common;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using System;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Business object matchs 'AlarmSystemStack' memory area and its descriptors '0', '0000'.<br/>
    /// Device system stack withdrawn.<br/>
    /// </summary>
    [TypeMemoryAreaAttribute(TypeMemoryArea.Stack)]
    [DescriptorAttribute(0x0000)]
    [TypeDeviceAttribute(TypeDevice.AlarmSystem)]
    public class MemoryAreaAlarmSystemStack000Bo : MemoryAreaAlarmSystemStackBo
    {
        #region CONST - GENERIC INFORMATIONS

        /// <summary>'Stack' items number start address in memory.</summary>
        protected const int STACK_ITEMSNUMBER_START = 16;
        /// <summary>'Stack' items number length in memory.</summary>
        protected const int STACK_ITEMSNUMBER_LENGTH = 2;

        /// <summary>'Stack' writing index start address in memory.</summary>
        protected const int STACK_WRITINGINDEX_START = 18;
        /// <summary>'Stack' writing index length in memory.</summary>
        protected const int STACK_WRITINGINDEX_LENGTH = 2;
        #endregion

        #region CONST - ITEMS INFORMATIONS

        /// <summary>'Stack' number maximum of items.</summary>
        protected const int STACK_ITEMS_MAXNUMBER = 1000;
        /// <summary>'Stack' items start address in memory.</summary>
        protected const int STACK_ITEMS_START = 20;
        /// <summary>'Stack' items length in memory.</summary>
        protected const int STACK_ITEMS_LENGTH = 4;

        /// <summary>'Stack' items stack measure max start address in memory.</summary>
        private const int STACK_STACK_MEASURE_MAX_START = 20;
        /// <summary>'Stack' items temperature measure max start address in memory.</summary>
        private const int STACK_TEMPERATURE_MEASURE_MAX_START = 21;
        /// <summary>'Stack' items stack measure min start address in memory.</summary>
        private const int STACK_STACK_MEASURE_MIN_START = 22;
        /// <summary>'Stack' items temperature measure min start address in memory.</summary>
        private const int STACK_TEMPERATURE_MEASURE_MIN_START = 23;
        #endregion

        #region VARIABLES - GENERIC INFORMATIONS
        /// <summary>Memory area informations items.</summary>
        private IList<StackItem> m_Items;
        #endregion

        #region PROPERTIES - ITEMS INFORMATIONS

        /// <summary>'Stack' items number, from memory.</summary>
        public int ItemsNumber
        {
            // The item count is a 2-byte value at offsets 16 and 17, read with the reversed
            // byte-order helper. This must match how the device stores the value, or the count
            // will be misread.
            get { return GetNumberFromBytesReversed(MemoryAreaAlarmSystemStack000Bo.STACK_ITEMSNUMBER_START, MemoryAreaAlarmSystemStack000Bo.STACK_ITEMSNUMBER_LENGTH); }
        }

        /// <summary>'Stack' writing index, from memory.</summary>
        public int WritingIndex
        {
            get { return GetNumberFromBytesReversed(MemoryAreaAlarmSystemStack000Bo.STACK_WRITINGINDEX_START, MemoryAreaAlarmSystemStack000Bo.STACK_WRITINGINDEX_LENGTH); }
        }

        /// <summary>'Stack' items, from memory.</summary>
        public IList<StackItem> Items
        {
            get
            {
                // The list is built on the first read and then cached. Later changes to the
                // content are not reflected in Items.
                if (m_Items == null)
                {
                    m_Items = new List<StackItem>();
                    // The count read from memory is capped at 1000. A corrupt or oversized count
                    // therefore cannot push the reads past the item table. A count of zero or less
                    // produces an empty list.
                    var itemsNumber = Math.Min(ItemsNumber, MemoryAreaAlarmSystemStack000Bo.STACK_ITEMS_MAXNUMBER);
                    for (int i = 0; i < itemsNumber; i++)
                    {
                        int index;
                        // Unlike the badge log, records past the writing index wrap around on the
                        // clamped item count, not on the maximum. Example with itemsNumber 10 and
                        // WritingIndex 3: i = 0 to 2 give indexes 3, 2 and 1, then i = 3 gives 10
                        // and i = 4 gives 9.
                        if (i < WritingIndex)
                        {
                            index = WritingIndex - i;
                        }
                        else
                        {
                            index = itemsNumber - (i - WritingIndex);
                        }

                        // Get offset
                        var offset = (i * MemoryAreaAlarmSystemStack000Bo.STACK_ITEMS_LENGTH);

                        // Items informations
                        var stackMeasureMax = GetByte(offset + MemoryAreaAlarmSystemStack000Bo.STACK_STACK_MEASURE_MAX_START);
                        // Each 4-byte record holds, in order, the stack maximum, temperature
                        // maximum, stack minimum and temperature minimum. All four values are kept
                        // as raw bytes with no scaling applied.
                        var temperatureMeasureMax = GetByte(offset + MemoryAreaAlarmSystemStack000Bo.STACK_TEMPERATURE_MEASURE_MAX_START);
                        var stackMeasureMin = GetByte(offset + MemoryAreaAlarmSystemStack000Bo.STACK_STACK_MEASURE_MIN_START);
                        var temperatureMeasureMin = GetByte(offset + MemoryAreaAlarmSystemStack000Bo.STACK_TEMPERATURE_MEASURE_MIN_START);

                        // Each item keeps both its physical slot number i and its computed
                        // chronological index.
                        var stackItem = new StackItem(i, index, stackMeasureMax, temperatureMeasureMax, stackMeasureMin, temperatureMeasureMin);
                        m_Items.Add(stackItem);
                    }
                }

                return m_Items;
            }
        }

        /// <summary>'Stack' items number maximum value, given by memory.</summary>
        public int ItemsMaxNumber
        {
            get { return MemoryAreaAlarmSystemStack000Bo.STACK_ITEMS_MAXNUMBER; }
        }
        #endregion

        #region CTOR
        /// <summary>Constructor.</summary>
        /// <param name="content">Memory content.</param>
        public MemoryAreaAlarmSystemStack000Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>Constructor.</summary>
        /// <param name="memoryArea">Memory area.</param>
        public MemoryAreaAlarmSystemStack000Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>Constructor.</summary>
        /// <param name="parameters">Services parameters.</param>
        public MemoryAreaAlarmSystemStack000Bo(IDictionary<string, object> parameters)
            : this(MemoryAreaBo.GetParameterMemoryArea(parameters))
        {
        }
        #endregion

    }
}
