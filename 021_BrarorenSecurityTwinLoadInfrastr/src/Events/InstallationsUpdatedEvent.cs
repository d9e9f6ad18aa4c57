using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// The installations changed and must be read again (published with null).
    /// </summary>
    public class InstallationsUpdatedEvent : CompositePresentationEvent<object>
    {
    }
}
