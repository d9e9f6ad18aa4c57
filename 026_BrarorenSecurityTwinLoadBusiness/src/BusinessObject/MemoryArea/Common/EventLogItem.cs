/*
 * Value record for one logged event: two fixed indexes, a timestamp split into day, month, year,
 * hour and minute bytes, and an event type byte. Two records compare and hash equal only when
 * every one of these values matches.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Common
{
    public class EventLogItem
    {
        #region Accessors

        /// <summary>
        /// Only the two indexes are fixed after construction. The timestamp and type bytes stay
        /// settable, so changing them changes both equality and the hash.
        /// </summary>
        public int Index { get; private set; }

        public int RelativeIndex { get; private set; }

        public byte Day { get; set; }

        public byte Month { get; set; }

        public byte Year { get; set; }

        public byte Hour { get; set; }

        public byte Minute { get; set; }

        public byte EventType { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Each byte is stored as given, with no check that it forms a valid day, month, hour or
        /// minute.
        /// </summary>
        public EventLogItem(int index, int relativeIndex, byte day, byte month, byte year, byte hour, byte minute, byte eventType)
        {
            Index = index;
            RelativeIndex = relativeIndex;
            Day = day;
            Month = month;
            Year = year;
            Hour = hour;
            Minute = minute;
            EventType = eventType;
        }

        #endregion

        #region Methods

        public override bool Equals(object obj)
        {
            EventLogItem logEvent = obj as EventLogItem;
            return Equals(logEvent);
        }

        public bool Equals(EventLogItem logEvent)
        {
            if (logEvent == null)
            {
                return false;
            }

            // All eight fields must match, and the chain stops at the first difference.
            return Index.Equals(logEvent.Index) &&
                   RelativeIndex.Equals(logEvent.RelativeIndex) &&
                   Day.Equals(logEvent.Day) &&
                   Month.Equals(logEvent.Month) &&
                   Year.Equals(logEvent.Year) &&
                   Hour.Equals(logEvent.Hour) &&
                   Minute.Equals(logEvent.Minute) &&
                   EventType.Equals(logEvent.EventType);
        }

        public override int GetHashCode()
        {
            // Only Index is multiplied by 397 before the XOR, and each other field adds its own
            // value. For example, Index 1 with every other field 0 gives 397.
            return 397 * Index.GetHashCode() ^ RelativeIndex.GetHashCode() ^ Day.GetHashCode() ^ Month.GetHashCode() ^ Year.GetHashCode() ^ Hour.GetHashCode() ^ Minute.GetHashCode() ^ EventType.GetHashCode();
        }

        #endregion
    }
}
