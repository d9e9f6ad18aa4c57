/*
 * Holds a pending-request count on an enum field. EnumHelperTypeMemoryArea.GetNumberPendingRequest
 * reads it from TypeMemoryArea members and returns 120 where the attribute is missing.
 */
using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Attribute
{
    [AttributeUsage(AttributeTargets.Field)]
    class NumberPendingRequestAttribute : global::System.Attribute
    {
        #region propriét

        public ushort NumberPendingRequest { get; set; }

        #endregion

        #region constructeurs

        public NumberPendingRequestAttribute(ushort numberPendingRequest)
        {
            this.NumberPendingRequest = numberPendingRequest;
        }

        #endregion
    }
}
