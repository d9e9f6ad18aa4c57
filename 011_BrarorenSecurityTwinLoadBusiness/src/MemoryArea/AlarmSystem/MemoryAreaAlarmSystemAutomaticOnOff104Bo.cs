/*
 * Reads and writes the automatic on/off trigger table of an alarm system memory area (descriptor
 * 260). The table has 50 fixed slots of 5 bytes each, starting at byte 16, holding day, hour,
 * minute, trigger state and groups, so it spans bytes 16 to 265.
 * GetAlarmSystemAutomaticOnOffTriggers decodes the used slots once, skips slots whose day is
 * Deleted or Default, and caches the list. SetAlarmSystemAutomaticOnOffTriggers rewrites every
 * slot from a list of up to 50 items, marks the unused slots Deleted and clears the cache. Because
 * reading compacts the table and writing fills from slot 0, a read followed by a write moves the
 * triggers into the lowest slots, keeping their read order.
 */
#region Using

using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

#endregion

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Automatic on/off triggers.
    /// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(260)]
    [TypeMemoryArea(TypeMemoryArea.AutomaticOnOff)]
    public class MemoryAreaAlarmSystemAutomaticOnOff104Bo : MemoryAreaAlarmSystemAutomaticOnOffBo
    {
        #region Constants

        /// <summary>
        /// This is the slot count. The read loop visits all 50 slots, and the write rejects longer
        /// lists and always fills every slot.
        /// </summary>
        protected const int AUTOMONOFF_TRIGGER_MAXNUMBER = 50;
        /// <summary>
        /// Slot i starts at 16 + 5 * i. For i = 3 that is byte 31, with hour at 32, minute at 33,
        /// state at 34 and groups at 35. The last slot, i = 49, covers bytes 261 to 265.
        /// </summary>
        protected const int AUTOMONOFF_TRIGGER_START = 16;
        protected const int AUTOMONOFF_TRIGGER_LENGTH = 5;
        protected const int AUTOMONOFF_TRIGGER_HOUR_GAP = 1;
        /// <summary>
        /// The hour range 0–23 and minute range 0–59 are passed to the bounded read and write
        /// helpers and are also exposed through the static properties.
        /// </summary>
        protected const byte AUTOMONOFF_TRIGGER_HOUR_MAXVALUE = 23;
        protected const byte AUTOMONOFF_TRIGGER_HOUR_MINVALUE = 0;
        protected const int AUTOMONOFF_TRIGGER_MINUTE_GAP = 2;
        protected const byte AUTOMONOFF_TRIGGER_MINUTE_MAXVALUE = 59;
        protected const byte AUTOMONOFF_TRIGGER_MINUTE_MINVALUE = 0;
        protected const int AUTOMONOFF_TRIGGER_STATE_GAP = 3;
        protected const int AUTOMONOFF_TRIGGER_GROUPS_GAP = 4;

        #endregion

        #region Fields

        /// <summary>
        /// Holds the decoded triggers. It is null until the first read and is set back to null by
        /// each write.
        /// </summary>
        private IList<AlarmSystemAutomaticOnOffTrigger> m_AutomaticOnOffTriggers;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the automatic on/off triggers maximum number.
        /// </summary>
        /// <value>The automatic on/off triggers maximum number.</value>
        public static byte AutomaticOnOffTriggersMaxNumber { get { return AUTOMONOFF_TRIGGER_MAXNUMBER; } }
        /// <summary>
        /// Gets the automatic on/off trigger hour minimum value.
        /// </summary>
        /// <value>The automatic on/off trigger hour minimum value.</value>
        public static byte AutomaticOnOffTriggerHourMin { get { return AUTOMONOFF_TRIGGER_HOUR_MINVALUE; } }
        /// <summary>
        /// Gets the automatic on/off trigger hour maximum value.
        /// </summary>
        /// <value>The automatic on/off trigger hour maximum value.</value>
        public static byte AutomaticOnOffTriggerHourMax { get { return AUTOMONOFF_TRIGGER_HOUR_MAXVALUE; } }
        /// <summary>
        /// Gets the automatic on/off trigger minute minimum value.
        /// </summary>
        /// <value>The automatic on/off trigger minute minimum value.</value>
        public static byte AutomaticOnOffTriggerMinuteMin { get { return AUTOMONOFF_TRIGGER_MINUTE_MINVALUE; } }
        /// <summary>
        /// Gets the automatic on/off trigger minute maximum value.
        /// </summary>
        /// <value>The automatic on/off trigger minute maximum value.</value>
        public static byte AutomaticOnOffTriggerMinuteMax { get { return AUTOMONOFF_TRIGGER_MINUTE_MAXVALUE; } }

        #endregion

        #region Constructors

        /// <summary>
        /// Memory area alarm system automatic on off descriptor 260.
        /// </summary>
        public MemoryAreaAlarmSystemAutomaticOnOff104Bo(byte[] content) : base(content)
        {
        }

        /// <summary>
        /// Memory area alarm system automatic on off.
        /// </summary>
        public MemoryAreaAlarmSystemAutomaticOnOff104Bo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
        }

        /// <summary>
        /// Memory area alarm system automatic on off.
        /// </summary>
        public MemoryAreaAlarmSystemAutomaticOnOff104Bo(IDictionary<string, object> parameters) : this(MemoryAreaBo.GetParameterMemoryArea(parameters))
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns only the slots in use, so a trigger's list position is not its slot number. For
        /// example, if slots 0 and 2 are used and slot 1 is Deleted, the list holds two items,
        /// taken from slots 0 and 2.
        /// </summary>
        public IList<AlarmSystemAutomaticOnOffTrigger> GetAlarmSystemAutomaticOnOffTriggers()
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetAlarmSystemAutomaticOnOffTriggers called.");

            // If not already in cache
            if (m_AutomaticOnOffTriggers == null)
            {
                m_AutomaticOnOffTriggers = new List<AlarmSystemAutomaticOnOffTrigger>();

                for (int l_Index = 0; l_Index < AUTOMONOFF_TRIGGER_MAXNUMBER; l_Index++)
                {
                    // Each slot's five fields sit at consecutive offsets from its start, given by
                    // gaps 0 to 4.
                    int l_DayAddr = (l_Index * AUTOMONOFF_TRIGGER_LENGTH) + AUTOMONOFF_TRIGGER_START;
                    int l_HourAddr = (l_Index * AUTOMONOFF_TRIGGER_LENGTH) + AUTOMONOFF_TRIGGER_START + AUTOMONOFF_TRIGGER_HOUR_GAP;
                    int l_MinuteAddr = (l_Index * AUTOMONOFF_TRIGGER_LENGTH) + AUTOMONOFF_TRIGGER_START + AUTOMONOFF_TRIGGER_MINUTE_GAP;
                    int l_TriggerStateAddr = (l_Index * AUTOMONOFF_TRIGGER_LENGTH) + AUTOMONOFF_TRIGGER_START + AUTOMONOFF_TRIGGER_STATE_GAP;
                    int l_GroupsAddr = (l_Index * AUTOMONOFF_TRIGGER_LENGTH) + AUTOMONOFF_TRIGGER_START + AUTOMONOFF_TRIGGER_GROUPS_GAP;

                    AlarmSystemAutomaticOnOffDay l_Day = GetByteAsEnum<AlarmSystemAutomaticOnOffDay>(l_DayAddr);
                    // A slot whose day byte decodes to Deleted or Default is treated as empty and
                    // left out, and its other bytes are not read.
                    if ((l_Day == AlarmSystemAutomaticOnOffDay.Deleted) || (l_Day == AlarmSystemAutomaticOnOffDay.Default))
                        continue;

                    // The bounds are passed maximum first and minimum second, the same order the
                    // setter uses with SetByteAsBoundedValue.
                    byte l_Hour = GetByteAsBoundedValue(l_HourAddr, AUTOMONOFF_TRIGGER_HOUR_MAXVALUE, AUTOMONOFF_TRIGGER_HOUR_MINVALUE);
                    byte l_Minute = GetByteAsBoundedValue(l_MinuteAddr, AUTOMONOFF_TRIGGER_MINUTE_MAXVALUE, AUTOMONOFF_TRIGGER_MINUTE_MINVALUE);
                    AlarmSystemAutomaticOnOffTriggerState l_TriggerState = GetByteAsEnum<AlarmSystemAutomaticOnOffTriggerState>(l_TriggerStateAddr);
                    BinaryZoneContainer l_Groups = new BinaryZoneContainer(GetByte(l_GroupsAddr));

                    // The trigger is built without a slot number, which is why the setter places
                    // items by list position.
                    AlarmSystemAutomaticOnOffTrigger l_AlarmSystemCounter = new AlarmSystemAutomaticOnOffTrigger(l_Day, l_Hour, l_Minute, l_TriggerState, l_Groups);    

                    m_AutomaticOnOffTriggers.Add(l_AlarmSystemCounter);
                }
            }
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetAlarmSystemAutomaticOnOffTriggers returns " + (m_AutomaticOnOffTriggers != null ? m_AutomaticOnOffTriggers.Count.ToString(System.Globalization.CultureInfo.InvariantCulture) : "0") + " AlarmSystemAutomaticOnOffTrigger.");

            return m_AutomaticOnOffTriggers;
        }

        /// <summary>
        /// Unlike the service codes setter, this accepts any count from 0 to 50 and rejects only
        /// longer lists.
        /// </summary>
        public void SetAlarmSystemAutomaticOnOffTriggers(IList<AlarmSystemAutomaticOnOffTrigger> automaticOnOffTriggers)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - SetAlarmSystemAutomaticOnOffTriggers called.");

            // A null list is logged and throws ArgumentNullException. An empty list is allowed and
            // marks all 50 slots Deleted.
            if (automaticOnOffTriggers == null)
            {
                string l_ErrorMessage = GetType().Name + " - Method SetAlarmSystemAutomaticOnOffTriggers - The parameter 'automaticOnOffTriggers' is null.";

                m_Logger.Error(l_ErrorMessage);

                throw (new ArgumentNullException("automaticOnOffTriggers", "The parameter 'automaticOnOffTriggers' is null"));
            }

            // Check the number of items
            if (automaticOnOffTriggers.Count > AUTOMONOFF_TRIGGER_MAXNUMBER)
            {
                string l_ErrorMessage = GetType().Name + " - Method SetAlarmSystemAutomaticOnOffTriggers - The actual automatic on/off triggers count does not match the expected automatic on/off triggers count.";

                m_Logger.Error(l_ErrorMessage);

                throw (new MemoryAreaException("The actual automatic on/off triggers count does not match the expected automatic on/off triggers count"));
            }

            // Each item
            for (int l_Index = 0; l_Index < AUTOMONOFF_TRIGGER_MAXNUMBER; l_Index++)
            {
                // The loop runs over all 50 slots rather than over the list, so slots past the end
                // of the list are overwritten too.
                int l_DayAddr = (l_Index * AUTOMONOFF_TRIGGER_LENGTH) + AUTOMONOFF_TRIGGER_START;
                int l_HourAddr = (l_Index * AUTOMONOFF_TRIGGER_LENGTH) + AUTOMONOFF_TRIGGER_START + AUTOMONOFF_TRIGGER_HOUR_GAP;
                int l_MinuteAddr = (l_Index * AUTOMONOFF_TRIGGER_LENGTH) + AUTOMONOFF_TRIGGER_START + AUTOMONOFF_TRIGGER_MINUTE_GAP;
                int l_TriggerStateAddr = (l_Index * AUTOMONOFF_TRIGGER_LENGTH) + AUTOMONOFF_TRIGGER_START + AUTOMONOFF_TRIGGER_STATE_GAP;
                int l_GroupsAddr = (l_Index * AUTOMONOFF_TRIGGER_LENGTH) + AUTOMONOFF_TRIGGER_START + AUTOMONOFF_TRIGGER_GROUPS_GAP;
                AlarmSystemAutomaticOnOffDay l_Day;
                byte l_Hour;
                byte l_Minute;
                AlarmSystemAutomaticOnOffTriggerState l_TriggerState;
                byte l_Groups;

                // Item l_Index goes into slot l_Index. With 3 items, slots 0 to 2 receive them and
                // slots 3 to 49 get the empty values below.
                if (l_Index < automaticOnOffTriggers.Count)
                {
                    l_Day = automaticOnOffTriggers[l_Index].Day;
                    l_Hour = automaticOnOffTriggers[l_Index].Hour;
                    l_Minute = automaticOnOffTriggers[l_Index].Minute;
                    l_TriggerState = automaticOnOffTriggers[l_Index].TriggerState;
                    l_Groups = automaticOnOffTriggers[l_Index].Groups.Content;
                }
                else
                {
                    // Empty slots get day Deleted, time 00:00, state Off and no groups. The reader
                    // skips them because of the Deleted day.
                    l_Day = AlarmSystemAutomaticOnOffDay.Deleted;
                    l_Hour = 0;
                    l_Minute = 0;
                    l_TriggerState = AlarmSystemAutomaticOnOffTriggerState.Off;
                    l_Groups = 0;
                }

                // Day and state are stored as their enum's byte value, and groups as the
                // container's raw Content byte.
                SetByte(l_DayAddr, (byte)l_Day);
                SetByteAsBoundedValue(l_HourAddr, AUTOMONOFF_TRIGGER_HOUR_MAXVALUE, AUTOMONOFF_TRIGGER_HOUR_MINVALUE, l_Hour);
                SetByteAsBoundedValue(l_MinuteAddr, AUTOMONOFF_TRIGGER_MINUTE_MAXVALUE, AUTOMONOFF_TRIGGER_MINUTE_MINVALUE, l_Minute);
                SetByte(l_TriggerStateAddr, (byte)l_TriggerState);
                SetByte(l_GroupsAddr, l_Groups);
            }

            // Clears the cache so the next read decodes the slots just written.
            m_AutomaticOnOffTriggers = null;
        }

        #endregion
    }
}
