using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// Shows or hides the busy popup.
    /// </summary>
    public class IsBusyChangedEvent : CompositePresentationEvent<IsBusyChangedEventArgs>
    {
    }
}
