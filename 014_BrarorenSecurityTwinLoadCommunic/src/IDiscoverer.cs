/*
 * Declares the contract for device discoverers, which are launched with a parameter dictionary and
 * report completion through DiscoveryOver with a DiscoverAction.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace Braroren.Security.TwinLoad.Communication.Generic.Discoverer
{
    public enum DiscovererType
    {
        /// <summary>
        /// At -1, None leaves ONVIF at 0 and UPnP at 1.
        /// </summary>
        None = -1,
        ONVIF,
        UPnP
    }

    public enum DiscovererState
    {
        NotDiscovering,
        Discovering
    }

    public interface IDiscoverer
    {
        DiscovererType Type { get; }
        DiscovererState State { get; }

        void LaunchDiscovery(Dictionary<String, Object> parameters);
        void Close();

        event Action<DiscoverAction> DiscoveryOver;
    }
}
