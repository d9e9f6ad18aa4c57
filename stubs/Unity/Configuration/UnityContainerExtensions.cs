// Stand-in for Unity 2 (Microsoft.Practices.Unity.Configuration.UnityContainerExtensions): the
// LoadConfiguration() extension reading the <unity> section of the running program's config file.
using System;
using System.Configuration;

namespace Microsoft.Practices.Unity.Configuration
{
    public static class UnityContainerExtensions
    {
        /// <summary>
        /// Makes the registrations of the unnamed &lt;container&gt; of the &lt;unity&gt; section.
        /// </summary>
        public static IUnityContainer LoadConfiguration(this IUnityContainer container)
        {
            UnityConfigurationSection section = ConfigurationManager.GetSection(UnityConfigurationSection.SectionName) as UnityConfigurationSection;
            if (section == null)
            {
                throw new InvalidOperationException("The config file holds no unity section of type " + typeof(UnityConfigurationSection).AssemblyQualifiedName + ".");
            }
            return section.Configure(container, string.Empty);
        }
    }
}
