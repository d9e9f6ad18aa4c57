using System;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using log4net;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Business class representing the alarm system automatic on off trigger.
    /// </summary>
    public class AlarmSystemAutomaticOnOffTrigger
    {
        // Alarm System Automatic On Off Trigger Logger
        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea");

        /// <summary>
        /// Day of week on which the trigger is active.
        ///
        ///	Size : 1 byte.
        ///	Possible values : AlarmSystemAutomaticOnOffDay.Sunday = 0,
        /// AlarmSystemAutomaticOnOffDay.Monday = 1,
        /// AlarmSystemAutomaticOnOffDay.Tuesday = 2,
        /// AlarmSystemAutomaticOnOffDay.Wednesday = 3,
        /// AlarmSystemAutomaticOnOffDay.Thursday = 4,
        /// AlarmSystemAutomaticOnOffDay.Friday = 5,
        /// AlarmSystemAutomaticOnOffDay.Saturday = 6
        /// </summary>
        private AlarmSystemAutomaticOnOffDay m_Day;

        /// <summary>
        /// Hour on day on which the trigger is active.
        ///
        /// Size : 1 byte.
        /// </summary>
        private byte m_Hour;

        /// <summary>
        /// Minute on day on which the trigger is active.
        ///
        /// Size : 1 byte.
        /// </summary>
        private byte m_Minute;

        /// <summary>
        /// Type of state on which the groups are activated or disactivated.
        ///
        /// Size: 1 byte.
        /// Possible values : AlarmSystemAutomaticOnOffTriggerState.On = 0,
        /// AlarmSystemAutomaticOnOffTriggerState.Off = 1
        ///	</summary>
        private AlarmSystemAutomaticOnOffTriggerState m_TriggerState;

        /// <summary>
        /// Groups of detectors activated or disactivated.
        /// Contains a binary zone container object
        ///
        /// Size: 1 byte
        /// </summary>
        private BinaryZoneContainer m_Groups;

        /// <summary>
        /// The day
        /// </summary>
        public AlarmSystemAutomaticOnOffDay Day
        {
            get { return m_Day; }
            // The setters accept any value. Nothing here limits Hour or Minute to a valid time of
            // day, or Day to a defined enum member.
            set { m_Day = value; }
        }

        /// <summary>
        /// The hour
        /// </summary>
        public byte Hour
        {
            get { return m_Hour; }
            set { m_Hour = value; }
        }

        /// <summary>
        /// The minute
        /// </summary>
        public byte Minute
        {
            get { return m_Minute; }
            set { m_Minute = value; }
        }

        /// <summary>
        /// The state of the trigger
        /// </summary>
        public AlarmSystemAutomaticOnOffTriggerState TriggerState
        {
            get { return m_TriggerState; }
            set { m_TriggerState = value; }
        }

        /// <summary>
        /// The groups
        /// </summary>
        public BinaryZoneContainer Groups
        {
            get { return m_Groups; }
            // The public setter copies the container from value.Content. A null value would fail
            // when Content is read, instead of being caught by the null check in the constructor.
            set { m_Groups = new BinaryZoneContainer(value.Content); }
        }

        /// <summary>
        /// Constructor of AlarmSystemAutomaticOnOffTrigger.
        /// </summary>
        /// <param name="day">Day.</param>
        /// <param name="hour">Hour.</param>
        /// <param name="minute">Minute.</param>
        /// <param name="triggerState">Trigger state.</param>
        /// <param name="groups">Groups.</param>
        public AlarmSystemAutomaticOnOffTrigger(AlarmSystemAutomaticOnOffDay day, byte hour, byte minute, AlarmSystemAutomaticOnOffTriggerState triggerState, BinaryZoneContainer groups)
        {
            // Check if the 'groups' parameter is null
            if (groups == null)
            {
                String message = GetType().Name + " - Constructor AlarmSystemAutomaticOnOffTrigger - The parameter 'groups' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("groups", "The parameter 'groups' is null");
            }

            m_Day = day;
            m_Hour = hour;
            m_Minute = minute;

            m_TriggerState = triggerState;
            // The constructor keeps the given container by reference, unlike the Groups setter,
            // which copies it.
            m_Groups = groups;
        }

        public override Boolean Equals(Object obj)
        {
            AlarmSystemAutomaticOnOffTrigger alarmSystemAutomaticOnOffTriggerObj = obj as AlarmSystemAutomaticOnOffTrigger;

            return Equals(alarmSystemAutomaticOnOffTriggerObj);
        }

        public Boolean Equals(AlarmSystemAutomaticOnOffTrigger automaticOnOffTrigger)
        {
            // If it is a null reference return false
            if (automaticOnOffTrigger == null)
            {
                return false;
            }

            // All five fields must match, including the group containers, for two triggers to be
            // equal.
            return (Day.Equals(automaticOnOffTrigger.Day)
                    && Hour.Equals(automaticOnOffTrigger.Hour)
                    && Minute.Equals(automaticOnOffTrigger.Minute)
                    && TriggerState.Equals(automaticOnOffTrigger.TriggerState)
                    && Groups != null && Groups.Equals(automaticOnOffTrigger.Groups));
        }

        public override Int32 GetHashCode()
        {
            // The hash combines every field that Equals compares, so equal triggers hash the same.
            // Only Day is multiplied by 397, and the other fields are XORed in unscaled.
            return (397 * Day.GetHashCode()) ^ Hour.GetHashCode() ^ Minute.GetHashCode() ^ TriggerState.GetHashCode() ^ Groups.GetHashCode();
        }
    }
}
