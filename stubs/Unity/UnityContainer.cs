// Stand-in for Unity 2 (Microsoft.Practices.Unity.UnityContainer): registrations, lifetimes, building
// and overrides are handed on to a Unity 5 container; this class keeps Unity 2's rules on top of it:
// the constructor with the most parameters is used, [Dependency(name)] picks a named registration,
// the lifetime of a mapping belongs to the built type, unregistered concrete classes are built, and
// the container resolves itself as IUnityContainer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Unity5 = global::Unity;

namespace Microsoft.Practices.Unity
{
    public class UnityContainer : IUnityContainer
    {
        #region Fields

        /// <summary>
        /// The Unity 5 container doing the work.
        /// </summary>
        private readonly Unity5.IUnityContainer m_Inner = new Unity5.UnityContainer();

        /// <summary>
        /// Guards the bookkeeping below and the registrations made while preparing a resolution.
        /// </summary>
        private readonly object m_Lock = new object();

        /// <summary>
        /// Type built for each registration held by the inner container (null for an instance).
        /// </summary>
        private readonly Dictionary<RegistrationKey, Type> m_Registrations = new Dictionary<RegistrationKey, Type>();

        /// <summary>
        /// Registrations the program asked for (the others were made while preparing a build).
        /// </summary>
        private readonly HashSet<RegistrationKey> m_Explicit = new HashSet<RegistrationKey>();

        /// <summary>
        /// Keys whose whole build graph is prepared; emptied by every registration the program makes.
        /// </summary>
        private readonly HashSet<RegistrationKey> m_Prepared = new HashSet<RegistrationKey>();

        #endregion

        public UnityContainer()
        {
            // Not disposed with the container: it is the container itself.
            m_Inner.RegisterInstance(typeof(IUnityContainer), null, this, new Unity5.Lifetime.ExternallyControlledLifetimeManager());
            m_Registrations[new RegistrationKey(typeof(IUnityContainer), null)] = null;
            m_Explicit.Add(new RegistrationKey(typeof(IUnityContainer), null));
        }

        #region IUnityContainer

        public IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers)
        {
            Type target = to ?? from;
            name = string.IsNullOrEmpty(name) ? null : name;
            lock (m_Lock)
            {
                RegistrationKey key = new RegistrationKey(from, name);
                if (from != target)
                {
                    // A mapping: resolving "from" resolves "target" under the same name, so a
                    // lifetime given here belongs to "target" and is shared by all its mappings.
                    m_Inner.RegisterType(from, target, name, null);
                    m_Registrations[key] = target;
                }
                m_Explicit.Add(key);

                // Without a lifetime manager the build of "target" keeps the lifetime it has.
                if (lifetimeManager != null || !m_Registrations.ContainsKey(new RegistrationKey(target, name)))
                {
                    RegisterBuild(target, name, lifetimeManager);
                }
                m_Prepared.Clear();
            }
            return this;
        }

        public IUnityContainer RegisterInstance(Type t, string name, object instance, LifetimeManager lifetime)
        {
            name = string.IsNullOrEmpty(name) ? null : name;
            lock (m_Lock)
            {
                Unity5.Lifetime.LifetimeManager inner = (lifetime ?? new ContainerControlledLifetimeManager()).CreateInner();
                m_Inner.RegisterInstance(t, name, instance, (Unity5.Lifetime.IInstanceLifetimeManager)inner);
                RegistrationKey key = new RegistrationKey(t, name);
                m_Registrations[key] = null;
                m_Explicit.Add(key);
                m_Prepared.Clear();
            }
            return this;
        }

        public object Resolve(Type t, string name, params ResolverOverride[] resolverOverrides)
        {
            name = string.IsNullOrEmpty(name) ? null : name;
            lock (m_Lock)
            {
                Prepare(t, name);
            }

            Unity5.Resolution.ResolverOverride[] overrides = (resolverOverrides ?? new ResolverOverride[0])
                .Select(o => o.ToInner())
                .ToArray();
            return m_Inner.Resolve(t, name, overrides);
        }

        public bool IsRegistered(Type typeToCheck, string nameToCheck)
        {
            lock (m_Lock)
            {
                return m_Explicit.Contains(new RegistrationKey(typeToCheck, nameToCheck));
            }
        }

        #endregion

        #region Building

        /// <summary>
        /// Registers how "target" itself is built under "name": the chosen constructor and the
        /// lifetime (a null lifetime manager means transient).
        /// </summary>
        private void RegisterBuild(Type target, string name, LifetimeManager lifetimeManager)
        {
            Unity5.Lifetime.ITypeLifetimeManager lifetime = lifetimeManager == null
                ? null
                : (Unity5.Lifetime.ITypeLifetimeManager)lifetimeManager.CreateInner();
            ConstructorInfo constructor = SelectConstructor(target);
            if (constructor == null)
            {
                m_Inner.RegisterType(target, target, name, lifetime);
            }
            else
            {
                object[] parameters = constructor.GetParameters()
                    .Select(p => (object)new Unity5.Injection.ResolvedParameter(p.ParameterType, DependencyName(p)))
                    .ToArray();
                m_Inner.RegisterType(target, target, name, lifetime, new Unity5.Injection.InjectionConstructor(constructor, parameters));
            }
            m_Registrations[new RegistrationKey(target, name)] = target;
        }

        /// <summary>
        /// Makes sure every class met while building (t, name) is built the Unity 2 way: follows the
        /// mappings, registers unregistered concrete classes as transient with their longest
        /// constructor, and does the same for each constructor parameter.
        /// </summary>
        private void Prepare(Type t, string name)
        {
            RegistrationKey key = new RegistrationKey(t, name);
            if (!m_Prepared.Add(key))
            {
                return;
            }

            Type built;
            if (m_Registrations.TryGetValue(key, out built))
            {
                if (built == null)
                {
                    // An instance.
                    return;
                }
                if (built != t)
                {
                    Prepare(built, name);
                    return;
                }
            }
            else
            {
                if (!IsBuildable(t))
                {
                    // Left to the inner container, which fails the way Unity 2 does.
                    return;
                }
                RegisterBuild(t, name, null);
            }

            ConstructorInfo constructor = SelectConstructor(t);
            if (constructor != null)
            {
                foreach (ParameterInfo parameter in constructor.GetParameters())
                {
                    Prepare(parameter.ParameterType, DependencyName(parameter));
                }
            }
        }

        /// <summary>
        /// A class the container can build without a registration.
        /// </summary>
        private static bool IsBuildable(Type t)
        {
            return t.IsClass
                && !t.IsAbstract
                && !t.IsArray
                && !t.ContainsGenericParameters
                && t != typeof(string)
                && !typeof(Delegate).IsAssignableFrom(t)
                && t.GetConstructors().Length > 0;
        }

        /// <summary>
        /// The public constructor with the most parameters (the first of them where several have as
        /// many); null for an interface or a class without public constructor.
        /// </summary>
        private static ConstructorInfo SelectConstructor(Type t)
        {
            if (!t.IsClass || t.IsAbstract)
            {
                return null;
            }
            ConstructorInfo selected = null;
            foreach (ConstructorInfo constructor in t.GetConstructors())
            {
                if (selected == null || constructor.GetParameters().Length > selected.GetParameters().Length)
                {
                    selected = constructor;
                }
            }
            return selected;
        }

        /// <summary>
        /// The registration name a parameter asks for with [Dependency(name)], else null.
        /// </summary>
        private static string DependencyName(ParameterInfo parameter)
        {
            DependencyAttribute dependency = (DependencyAttribute)Attribute.GetCustomAttribute(parameter, typeof(DependencyAttribute));
            return dependency == null ? null : dependency.Name;
        }

        #endregion

        /// <summary>
        /// A registration's type and name.
        /// </summary>
        private struct RegistrationKey : IEquatable<RegistrationKey>
        {
            private readonly Type m_Type;
            private readonly string m_Name;

            public RegistrationKey(Type type, string name)
            {
                m_Type = type;
                m_Name = string.IsNullOrEmpty(name) ? null : name;
            }

            public bool Equals(RegistrationKey other)
            {
                return m_Type == other.m_Type && m_Name == other.m_Name;
            }

            public override bool Equals(object obj)
            {
                return obj is RegistrationKey && Equals((RegistrationKey)obj);
            }

            public override int GetHashCode()
            {
                return (m_Type == null ? 0 : m_Type.GetHashCode()) ^ (m_Name == null ? 0 : m_Name.GetHashCode());
            }
        }
    }
}
