/*
 * Holds an hour, a day and a month as bytes. They are stored without range checks, and two dates
 * compare and hash equal only when all three match.
 */
using System;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug
{
    public class PlugSimValidityDate
    {
        #region Accessors

        public byte Hour { get; set; }

        public byte Day { get; set; }

        public byte Month { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// The parameter order is hour first, then day, then month.
        /// </summary>
        public PlugSimValidityDate(byte hour, byte day, byte month)
        {
            Hour = hour;
            Day = day;
            Month = month;
        }

        #endregion

        #region Methods

        public override bool Equals(object obj)
        {
            PlugSimValidityDate memoryArea = obj as PlugSimValidityDate;
            return Equals(memoryArea);
        }

        public bool Equals(PlugSimValidityDate date)
        {
            if (date == null)
            {
                return false;
            }
            // The && chain returns false at the first byte that differs.
            return Hour.Equals(date.Hour) &&
                   Day.Equals(date.Day) &&
                   Month.Equals(date.Month);
        }

        public override int GetHashCode()
        {
            // Hour carries the 397 factor. For example, Hour 1, Day 2 and Month 3 give 397 ^ 2 ^ 3
            // = 396.
            return 397 * Hour.GetHashCode() ^ Day.GetHashCode() ^ Month.GetHashCode();
        }

        #endregion
    }
}
