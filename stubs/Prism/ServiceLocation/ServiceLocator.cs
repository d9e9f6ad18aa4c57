// Stand-in for CommonServiceLocator 1.x (Microsoft.Practices.ServiceLocation): IServiceLocator and the
// static ServiceLocator.Current the view models and the bootstrapper get their services from.
using System;

namespace Microsoft.Practices.ServiceLocation
{
    public interface IServiceLocator
    {
        object GetInstance(Type serviceType);

        object GetInstance(Type serviceType, string key);

        TService GetInstance<TService>();

        TService GetInstance<TService>(string key);
    }

    /// <summary>
    /// Hands out the locator set by the bootstrapper.
    /// </summary>
    public delegate IServiceLocator ServiceLocatorProvider();

    public static class ServiceLocator
    {
        private static ServiceLocatorProvider s_CurrentProvider;

        public static IServiceLocator Current
        {
            get
            {
                if (s_CurrentProvider == null)
                {
                    throw new InvalidOperationException("ServiceLocationProvider must be set.");
                }
                return s_CurrentProvider();
            }
        }

        public static void SetLocatorProvider(ServiceLocatorProvider newProvider)
        {
            s_CurrentProvider = newProvider;
        }
    }
}
