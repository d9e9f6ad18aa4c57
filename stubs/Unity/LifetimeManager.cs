// Stand-in for Unity 2 (Microsoft.Practices.Unity lifetime managers): LifetimeManager,
// ContainerControlledLifetimeManager and TransientLifetimeManager, each handing on to the matching
// Unity 5 lifetime manager.
namespace Microsoft.Practices.Unity
{
    /// <summary>
    /// How long the container keeps what it builds for one registration.
    /// </summary>
    public abstract class LifetimeManager
    {
        /// <summary>
        /// A new Unity 5 lifetime manager for one registration.
        /// </summary>
        internal abstract global::Unity.Lifetime.LifetimeManager CreateInner();
    }

    /// <summary>
    /// One object per registration, kept by the container (a singleton).
    /// </summary>
    public class ContainerControlledLifetimeManager : LifetimeManager
    {
        internal override global::Unity.Lifetime.LifetimeManager CreateInner()
        {
            return new global::Unity.Lifetime.ContainerControlledLifetimeManager();
        }
    }

    /// <summary>
    /// A new object on every resolution (used by the configuration section's "transient").
    /// </summary>
    public class TransientLifetimeManager : LifetimeManager
    {
        internal override global::Unity.Lifetime.LifetimeManager CreateInner()
        {
            return new global::Unity.Lifetime.TransientLifetimeManager();
        }
    }
}
