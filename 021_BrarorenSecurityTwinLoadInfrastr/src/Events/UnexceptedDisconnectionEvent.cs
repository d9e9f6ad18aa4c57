using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// The connection to the alarm system was lost unexpectedly (published with null).
    /// </summary>
    public class UnexceptedDisconnectionEvent : CompositePresentationEvent<object>
    {
    }
}
