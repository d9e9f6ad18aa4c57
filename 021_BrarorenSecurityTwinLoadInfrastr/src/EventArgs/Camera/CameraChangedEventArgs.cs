/*
 * Holds one camera change as fixed values: every property is set only by a constructor and has a
 * private setter.
 */
namespace Braroren.Security.TwinLoad.Infrastructure.EventArgs.Camera
{
    /// <summary>
    /// Payload of CameraChangedEvent: a camera renamed, removed or whose anomaly state changed.
    /// </summary>
    public class CameraChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Name-only form: it chains to the full constructor with removed, anomaly-changed and
        /// in-anomaly all false, so the flags mark no removal and no anomaly change.
        /// </summary>
        public CameraChangedEventArgs(string uuid, string name)
            : this(uuid, name, false, false, false)
        {
        }

        public CameraChangedEventArgs(string uuid, string name, bool isRemoved, bool isAnomalyStateChanged, bool isInAnomaly)
        {
            Uuid = uuid;
            Name = name;
            IsRemoved = isRemoved;
            IsAnomalyStateChanged = isAnomalyStateChanged;
            IsInAnomaly = isInAnomaly;
        }

        public string Uuid { get; private set; }

        public string Name { get; private set; }

        public bool IsRemoved { get; private set; }

        public bool IsAnomalyStateChanged { get; private set; }

        public bool IsInAnomaly { get; private set; }
    }
}
