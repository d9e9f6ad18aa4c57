using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// Asks to select a module; the payload is its name.
    /// </summary>
    public class SelectModuleEvent : CompositePresentationEvent<string>
    {
    }
}
