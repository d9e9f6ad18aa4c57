using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// Asks to close the program (published with null).
    /// </summary>
    public class CloseApplicationEvent : CompositePresentationEvent<object>
    {
    }
}
