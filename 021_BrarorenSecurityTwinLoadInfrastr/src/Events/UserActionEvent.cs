using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// An action asked by the user.
    /// </summary>
    public class UserActionEvent : CompositePresentationEvent<UserAction>
    {
    }
}
