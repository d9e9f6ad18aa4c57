using Braroren.Security.TwinLoad.Infrastructure.EventArgs.Camera;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events.Camera
{
    /// <summary>
    /// A camera changed.
    /// </summary>
    public class CameraChangedEvent : CompositePresentationEvent<CameraChangedEventArgs>
    {
    }
}
