/*
 * Bundles what subscribers need to find a deleted hand badge: the Inova address and type of its
 * mother device, plus the badge code, all set once at construction.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Infrastructure.EventArgs.HandBadge
{
    /// <summary>
    /// Payload of HandBadgeDeletedEvent: a hand badge deleted from its mother device.
    /// </summary>
    public class HandBadgeDeletedEventArgs : System.EventArgs
    {
        public HandBadgeDeletedEventArgs(string addressInovaMother, TypeDevice deviceTypeMother, string handBadgeCode)
        {
            AddressInovaMother = addressInovaMother;
            DeviceTypeMother = deviceTypeMother;
            HandBadgeCode = handBadgeCode;
        }

        /// <summary>
        /// Private setters mean only the constructor assigns these values, and it does no checks,
        /// so a null address or code reaches subscribers unchanged.
        /// </summary>
        public string AddressInovaMother { get; private set; }

        public TypeDevice DeviceTypeMother { get; private set; }

        public string HandBadgeCode { get; private set; }
    }
}
