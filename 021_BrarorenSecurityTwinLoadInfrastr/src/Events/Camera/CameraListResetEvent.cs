using Braroren.Security.TwinLoad.Infrastructure.EventArgs.Camera;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Security.TwinLoad.Infrastructure.Events.Camera
{
    /// <summary>
    /// The list of cameras must be built again.
    /// </summary>
    public class CameraListResetEvent : CompositePresentationEvent<CameraListResetEventArgs>
    {
    }
}
