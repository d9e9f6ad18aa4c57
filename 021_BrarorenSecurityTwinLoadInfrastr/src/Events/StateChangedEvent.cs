using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// The configuration of the installation has (true) or no longer has (false) changes.
    /// </summary>
    public class StateChangedEvent : CompositePresentationEvent<bool>
    {
    }
}
