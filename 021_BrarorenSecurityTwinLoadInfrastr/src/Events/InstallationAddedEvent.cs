using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// An installation was added; the payload is its id (or null).
    /// </summary>
    public class InstallationAddedEvent : CompositePresentationEvent<object>
    {
    }
}
