using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// The reminder note of an installation changed; the payload is its id.
    /// </summary>
    public class InstallationReminderNoteChangedEvent : CompositePresentationEvent<object>
    {
    }
}
