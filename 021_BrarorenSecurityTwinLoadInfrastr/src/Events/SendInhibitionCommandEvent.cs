using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// Asks to send the command inhibiting or activating a device.
    /// </summary>
    public class SendInhibitionCommandEvent : CompositePresentationEvent<SendInhibitionCommandEventArgs>
    {
    }
}
