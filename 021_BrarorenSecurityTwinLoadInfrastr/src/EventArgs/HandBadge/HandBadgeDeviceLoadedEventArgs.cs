using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Infrastructure.EventArgs.HandBadge
{
    /// <summary>
    /// Payload of HandBadgeDeviceLoadedEvent: a device holding hand badges has been loaded.
    /// </summary>
    public class HandBadgeDeviceLoadedEventArgs : System.EventArgs
    {
        public HandBadgeDeviceLoadedEventArgs(string addressInovaMother, TypeDevice deviceTypeMother)
        {
            AddressInovaMother = addressInovaMother;
            DeviceTypeMother = deviceTypeMother;
        }

        public string AddressInovaMother { get; private set; }

        public TypeDevice DeviceTypeMother { get; private set; }
    }
}
