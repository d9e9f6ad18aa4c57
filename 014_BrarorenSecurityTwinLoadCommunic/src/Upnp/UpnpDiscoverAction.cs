using System;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Communication.Generic.Discoverer.Upnp
{
    /// <summary>
    /// Carries the UPnP settings read by the getters whose names start with GetUpnp; each instance
    /// gets a fresh id from Guid.NewGuid.
    /// </summary>
    public class UpnpDiscoverAction : DiscoverAction
    {
        public IList<String> UpnpTypes { get; private set; }
        public String UpnpSecondaryDeviceType { get; private set; }
        public IList<String> Services { get; private set; }

        /// <summary>
        /// Initialize a new instance of <see cref="UpnpDiscoverAction"/>.
        /// </summary>
        /// <param name="upnpTypes">The types to discover.</param>
        /// <param name="upnpSecondaryDeviceType">The secondaries types to corresponding to the primaries types.</param>
        /// <param name="services">The returned services.</param>
        public UpnpDiscoverAction(IList<String> upnpTypes, String upnpSecondaryDeviceType, IList<String> services)
            :base (Guid.NewGuid())
        {
            // The lists are stored by reference, so changes the caller makes later are seen by the
            // worker thread.
            UpnpTypes = upnpTypes;
            UpnpSecondaryDeviceType = upnpSecondaryDeviceType;
            Services = services;
        }
    }
}
