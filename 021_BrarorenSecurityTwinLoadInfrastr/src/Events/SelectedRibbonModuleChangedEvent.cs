using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// The module chosen in the main ribbon changed.
    /// </summary>
    public class SelectedRibbonModuleChangedEvent : CompositePresentationEvent<SelectedRibbonModuleChangedEventArgs>
    {
    }
}
