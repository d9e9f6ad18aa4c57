/*
 * Value record for one stack entry: two fixed indexes and four int measures, giving a maximum and
 * a minimum for the stack and for temperature. Equality and hashing use all six values.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Common
{
    public class StackItem
    {
        #region Accessors

        public int Index { get; private set; }

        public int RelativeIndex { get; private set; }

        /// <summary>
        /// The measures are stored exactly as given, with no check that a minimum is at or below
        /// its maximum.
        /// </summary>
        public int StackMeasureMax { get; set; }

        public int TemperatureMeasureMax { get; set; }

        public int StackMeasureMin { get; set; }

        public int TemperatureMeasureMin { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// The parameter order is stack max, temperature max, stack min, temperature min, so
        /// callers must pass the four measures in that sequence.
        /// </summary>
        public StackItem(int index, int relativeIndex, int stackMeasureMax, int temperatureMeasureMax, int stackMeasureMin, int temperatureMeasureMin)
        {
            Index = index;
            RelativeIndex = relativeIndex;
            StackMeasureMax = stackMeasureMax;
            TemperatureMeasureMax = temperatureMeasureMax;
            StackMeasureMin = stackMeasureMin;
            TemperatureMeasureMin = temperatureMeasureMin;
        }

        #endregion

        #region Methods

        public override bool Equals(object obj)
        {
            StackItem item = obj as StackItem;
            return Equals(item);
        }

        public bool Equals(StackItem item)
        {
            if (item == null)
            {
                return false;
            }
            return Index.Equals(item.Index) &&
                   RelativeIndex.Equals(item.RelativeIndex) &&
                   StackMeasureMax.Equals(item.StackMeasureMax) &&
                   TemperatureMeasureMax.Equals(item.TemperatureMeasureMax) &&
                   StackMeasureMin.Equals(item.StackMeasureMin) &&
                   TemperatureMeasureMin.Equals(item.TemperatureMeasureMin);
        }

        public override int GetHashCode()
        {
            // With Index 0 the 397 term is 0 and the hash is the plain XOR of the other five
            // values. For example, 1 ^ 2 ^ 3 ^ 4 ^ 5 = 1.
            return 397 * Index.GetHashCode() ^ RelativeIndex.GetHashCode() ^ StackMeasureMax.GetHashCode() ^ TemperatureMeasureMax.GetHashCode() ^ StackMeasureMin.GetHashCode() ^ TemperatureMeasureMin.GetHashCode();
        }

        #endregion
    }
}
