/*
 * Holds an unsigned session time-out on an enum field. EnumHelperTypeMemoryArea.GetTimeOutSession
 * returns it, or 120 when the TypeMemoryArea member has none.
 */
using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Attribute
{
    [AttributeUsage(AttributeTargets.Field)]
    class TimeOutSessionAttribute : global::System.Attribute
    {
        #region propri√©t√©s

        public uint TimeOutSession { get; set; }

        #endregion

        #region constructeurs

        public TimeOutSessionAttribute(uint timeOutSession)
        {
            this.TimeOutSession = timeOutSession;
        }

        #endregion
    }
}
