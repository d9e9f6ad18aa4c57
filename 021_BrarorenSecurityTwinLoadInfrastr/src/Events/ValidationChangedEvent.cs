using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// The validity of a view model changed; the payload is that view model.
    /// </summary>
    public class ValidationChangedEvent : CompositePresentationEvent<object>
    {
    }
}
