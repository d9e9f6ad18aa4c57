using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Infrastructure.EventArgs.Camera
{
    /// <summary>
    /// Payload of CameraListResetEvent: the camera nodes are built again.
    /// </summary>
    public class CameraListResetEventArgs : System.EventArgs
    {
        public CameraListResetEventArgs(bool forceCamerasNodeExpansion)
            : this(forceCamerasNodeExpansion, new List<string>())
        {
        }

        public CameraListResetEventArgs(bool forceCamerasNodeExpansion, IList<string> forbiddenCameraUuids)
        {
            ForceCamerasNodeExpansion = forceCamerasNodeExpansion;
            ForbiddenCameraUuids = forbiddenCameraUuids;
        }

        public bool ForceCamerasNodeExpansion { get; private set; }

        /// <summary>
        /// Cameras not to show as nodes.
        /// </summary>
        public IList<string> ForbiddenCameraUuids { get; private set; }
    }
}
