namespace Braroren.Security.TwinLoad.Helpers.DateTime
{
    /// <summary>
    /// Date helpers.
    /// </summary>
    public static class DateTimeHelper
    {
        /// <summary>
        /// Tells whether both dates fall on the same calendar day, whatever their time of day.
        /// </summary>
        public static bool IsTheSameDay(System.DateTime first, System.DateTime second)
        {
            return first.Date == second.Date;
        }
    }
}
