// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.UnityExtensions.UnityServiceLocatorAdapter,
// UnityContainerHelper): the service locator answering from the Unity container, and the TryResolve
// extension.
using System;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;

namespace Microsoft.Practices.Prism.UnityExtensions
{
    public class UnityServiceLocatorAdapter : IServiceLocator
    {
        private readonly IUnityContainer m_Container;

        public UnityServiceLocatorAdapter(IUnityContainer unityContainer)
        {
            m_Container = unityContainer;
        }

        public object GetInstance(Type serviceType)
        {
            return m_Container.Resolve(serviceType, null);
        }

        public object GetInstance(Type serviceType, string key)
        {
            return m_Container.Resolve(serviceType, key);
        }

        public TService GetInstance<TService>()
        {
            return (TService)GetInstance(typeof(TService), null);
        }

        public TService GetInstance<TService>(string key)
        {
            return (TService)GetInstance(typeof(TService), key);
        }
    }

    public static class UnityContainerHelper
    {
        /// <summary>
        /// The resolved <typeparamref name="T"/>, or its default value where it cannot be resolved.
        /// </summary>
        public static T TryResolve<T>(this IUnityContainer container)
        {
            try
            {
                return (T)container.Resolve(typeof(T), null);
            }
            catch (Exception)
            {
                return default(T);
            }
        }
    }
}
