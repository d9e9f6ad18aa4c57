// Stand-in for Unity 2 (Microsoft.Practices.Unity.IUnityContainer): the container interface the
// program's modules, services and view models take in their constructors.
using System;

namespace Microsoft.Practices.Unity
{
    /// <summary>
    /// Registrations and resolutions as the program makes them; the generic and shorter forms are
    /// the extension methods of <see cref="UnityContainerExtensions"/>.
    /// </summary>
    public interface IUnityContainer
    {
        /// <summary>
        /// Maps <paramref name="from"/> (under <paramref name="name"/>) to <paramref name="to"/>. A null
        /// lifetime manager keeps the lifetime already set for the built type, or transient.
        /// </summary>
        IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers);

        /// <summary>
        /// Registers an existing object; a null lifetime manager means one held by the container.
        /// </summary>
        IUnityContainer RegisterInstance(Type t, string name, object instance, LifetimeManager lifetime);

        /// <summary>
        /// Builds or returns the object registered for <paramref name="t"/> and <paramref name="name"/>;
        /// an unregistered concrete class is built with its longest constructor.
        /// </summary>
        object Resolve(Type t, string name, params ResolverOverride[] resolverOverrides);

        /// <summary>
        /// True where a registration was made for this type and name.
        /// </summary>
        bool IsRegistered(Type typeToCheck, string nameToCheck);
    }
}
