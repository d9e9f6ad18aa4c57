using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// An action on the current installation.
    /// </summary>
    public class InstallationActionEvent : CompositePresentationEvent<InstallationAction>
    {
    }
}
