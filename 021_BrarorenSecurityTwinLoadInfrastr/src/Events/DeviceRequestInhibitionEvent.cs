using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events
{
    /// <summary>
    /// A device screen asks for the inhibition or activation of its device.
    /// </summary>
    public class DeviceRequestInhibitionEvent : CompositePresentationEvent<SendInhibitionCommandEventArgs>
    {
    }
}
