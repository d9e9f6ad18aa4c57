/*
 * Value record for one event entry: two indexes that are fixed at construction, plus a day
 * occurrence and an event type that stay settable. Equality and hashing use all four values.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Common
{
    public class EventItem
    {
        #region Accessors

        /// <summary>
        /// Index and RelativeIndex are set only by the constructor. Changing DayOccurrence or
        /// EventType later alters both equality and the hash, so an item should not be changed
        /// while it is used as a dictionary key.
        /// </summary>
        public int Index { get; private set; }

        public int RelativeIndex { get; private set; }

        public int DayOccurrence { get; set; }

        public int EventType { get; set; }

        #endregion

        #region Constructors

        public EventItem(int index, int relativeIndex, int dayOccurrence, int eventType)
        {
            Index = index;
            RelativeIndex = relativeIndex;
            DayOccurrence = dayOccurrence;
            EventType = eventType;
        }

        #endregion

        #region Methods

        public override bool Equals(object obj)
        {
            EventItem item = obj as EventItem;
            return Equals(item);
        }

        public bool Equals(EventItem item)
        {
            if (item == null)
            {
                return false;
            }
            return Index.Equals(item.Index) &&
                   RelativeIndex.Equals(item.RelativeIndex) &&
                   DayOccurrence.Equals(item.DayOccurrence) &&
                   EventType.Equals(item.EventType);
        }

        public override int GetHashCode()
        {
            // XOR is applied after the multiply. For Index 1, RelativeIndex 2, DayOccurrence 3 and
            // EventType 4, the result is 397 ^ 2 ^ 3 ^ 4 = 392.
            return 397 * Index.GetHashCode() ^ RelativeIndex.GetHashCode() ^ DayOccurrence.GetHashCode() ^ EventType.GetHashCode();
        }

        #endregion
    }
}
