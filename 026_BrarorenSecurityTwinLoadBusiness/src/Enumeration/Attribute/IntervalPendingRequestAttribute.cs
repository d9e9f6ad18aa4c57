/*
 * Attribute for an enum field that carries an unsigned interval for pending requests.
 * EnumHelperTypeMemoryArea.GetIntervalPendingRequest reads it from TypeMemoryArea members and
 * falls back to 1000 when it is absent.
 */
using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Attribute
{
    [AttributeUsage(AttributeTargets.Field)]
    class IntervalPendingRequestAttribute : global::System.Attribute
    {
        #region propriét

        public ushort IntervalPendingRequest { get; set; }

        #endregion

        #region constructeurs

        public IntervalPendingRequestAttribute(ushort intervalPendingRequest)
        {
            IntervalPendingRequest = intervalPendingRequest;
        }

        #endregion
    }
}
