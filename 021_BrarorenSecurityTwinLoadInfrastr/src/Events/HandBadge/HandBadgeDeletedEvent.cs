using Braroren.Security.TwinLoad.Infrastructure.EventArgs.HandBadge;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events.HandBadge
{
    /// <summary>
    /// A hand badge was deleted.
    /// </summary>
    public class HandBadgeDeletedEvent : CompositePresentationEvent<HandBadgeDeletedEventArgs>
    {
    }
}
