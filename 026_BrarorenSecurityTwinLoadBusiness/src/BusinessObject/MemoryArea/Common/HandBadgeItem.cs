/*
 * Value record for one hand badge entry: two fixed indexes, a timestamp down to the second, and
 * command, NumberHandBadge and RssiLevel bytes. Equality and hashing use all eleven values.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Common
{
    public class HandBadgeItem
    {
        #region Accessors

        /// <summary>
        /// Set only in the constructor, like RelativeIndex. The nine byte fields remain writable by
        /// any caller, and changing them changes the hash.
        /// </summary>
        public int Index { get; private set; }

        public int RelativeIndex { get; private set; }

        public byte Day { get; set; }

        public byte Month { get; set; }

        public byte Year { get; set; }

        public byte Hour { get; set; }

        public byte Minute { get; set; }

        public byte Second { get; set; }

        public byte Command { get; set; }
        
        public byte NumberHandBadge { get; set; }

        public byte RssiLevel { get; set; }
        
        #endregion

        #region Constructors

        /// <summary>
        /// Arguments are stored in order without range checks, so any byte value is accepted for
        /// day, month, hour, minute or second.
        /// </summary>
        public HandBadgeItem(int index, int relativeIndex, byte day, byte month, byte year, byte hour, byte minute, byte second, byte command, byte numberHandBadge, byte rssiLevel)
        {
            Index = index;
            RelativeIndex = relativeIndex;
            Day = day;
            Month = month;
            Year = year;
            Hour = hour;
            Minute = minute;
            Second = second;
            Command = command;
            NumberHandBadge = numberHandBadge;
            RssiLevel = rssiLevel;
        }

        #endregion

        #region Methods

        public override bool Equals(object obj)
        {
            HandBadgeItem item = obj as HandBadgeItem;
            return Equals(item);
        }

        public bool Equals(HandBadgeItem item)
        {
            if (item == null)
            {
                return false;
            }
            // All eleven fields take part in the comparison. Because Index is compared first,
            // items with different indexes are rejected without looking at the rest.
            return Index.Equals(item.Index) &&
                   RelativeIndex.Equals(item.RelativeIndex) &&
                   Day.Equals(item.Day) &&
                   Month.Equals(item.Month) &&
                   Year.Equals(item.Year) &&
                   Hour.Equals(item.Hour) &&
                   Minute.Equals(item.Minute) &&
                   Second.Equals(item.Second) &&
                   Command.Equals(item.Command) &&
                   NumberHandBadge.Equals(item.NumberHandBadge) &&
                   RssiLevel.Equals(item.RssiLevel);
        }

        public override int GetHashCode()
        {
            // Uses the same scheme as the other items: 397 * Index, XORed with the remaining ten
            // fields. With Index 2 and every other field 0, the hash is 794.
            return 397 * Index.GetHashCode() ^ RelativeIndex.GetHashCode() ^ Day.GetHashCode() ^ Month.GetHashCode() ^ Year.GetHashCode() ^ Hour.GetHashCode() ^ Minute.GetHashCode() ^ Second.GetHashCode() ^ Command.GetHashCode() ^ NumberHandBadge.GetHashCode() ^ RssiLevel.GetHashCode();
        }

        #endregion
    }
}
