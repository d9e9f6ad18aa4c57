/*
 * Holds an unsigned writing delay on an enum field. EnumHelperTypeMemoryArea.GetWritingDelay
 * returns it, or 0 when the TypeMemoryArea member has none.
 */
using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Attribute
{
    [AttributeUsage(AttributeTargets.Field)]
    class WritingDelayAttribute : global::System.Attribute
    {
        #region propriét

        public uint WritingDelay { get; set; }

        #endregion

        #region constructeurs

        public WritingDelayAttribute(uint writingDelay)
        {
            this.WritingDelay = writingDelay;
        }

        #endregion
    }
}
