using Braroren.Security.TwinLoad.Infrastructure.EventArgs.HandBadge;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events.HandBadge
{
    /// <summary>
    /// A device holding hand badges was loaded.
    /// </summary>
    public class HandBadgeDeviceLoadedEvent : CompositePresentationEvent<HandBadgeDeviceLoadedEventArgs>
    {
    }
}
