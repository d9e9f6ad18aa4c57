// Stand-in for Unity 2 (Microsoft.Practices.Unity.Configuration.UnityConfigurationSection): the
// <unity> section of the program's config file: <alias alias= type=>, <namespace name=>,
// <assembly name=> and <container> with <register type= mapTo= name=> and <lifetime type=>.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Practices.Unity.Configuration
{
    public class UnityConfigurationSection : ConfigurationSection
    {
        #region Fields

        /// <summary>
        /// Names the section has in a config file.
        /// </summary>
        public const string SectionName = "unity";

        /// <summary>
        /// Lifetime names known without an alias.
        /// </summary>
        private static readonly Dictionary<string, Type> s_DefaultAliases = new Dictionary<string, Type>
        {
            { "singleton", typeof(ContainerControlledLifetimeManager) },
            { "transient", typeof(TransientLifetimeManager) },
        };

        private readonly Dictionary<string, string> m_Aliases = new Dictionary<string, string>();
        private readonly List<string> m_Namespaces = new List<string>();
        private readonly List<string> m_Assemblies = new List<string>();

        /// <summary>
        /// The registrations of each container, by container name ("" for the unnamed one).
        /// </summary>
        private readonly Dictionary<string, List<RegisterElement>> m_Containers = new Dictionary<string, List<RegisterElement>>();

        #endregion

        #region Reading

        protected override void DeserializeSection(XmlReader reader)
        {
            XElement section = XElement.Load(reader);
            foreach (XElement element in section.Elements())
            {
                switch (element.Name.LocalName)
                {
                    case "alias":
                        m_Aliases[Required(element, "alias")] = Required(element, "type");
                        break;
                    case "namespace":
                        m_Namespaces.Add(Required(element, "name"));
                        break;
                    case "assembly":
                        m_Assemblies.Add(Required(element, "name"));
                        break;
                    case "container":
                        m_Containers[Optional(element, "name") ?? string.Empty] = ReadContainer(element);
                        break;
                    // Any other top-level element throws here, <sectionExtension> included,
                    // although the Unity 2 section accepts section extensions.
                    default:
                        throw Unsupported(element);
                }
            }
        }

        private static List<RegisterElement> ReadContainer(XElement container)
        {
            List<RegisterElement> registrations = new List<RegisterElement>();
            foreach (XElement element in container.Elements())
            {
                if (element.Name.LocalName != "register")
                {
                    // Only <register> is read inside <container>; the <instance> and <extension>
                    // elements that Unity 2 accepts there throw in this stub.
                    throw Unsupported(element);
                }

                RegisterElement register = new RegisterElement
                {
                    TypeName = Required(element, "type"),
                    MapToName = Optional(element, "mapTo"),
                    Name = Optional(element, "name"),
                };
                foreach (XElement child in element.Elements())
                {
                    if (child.Name.LocalName != "lifetime")
                    {
                        // Only <lifetime> is read inside <register>; Unity 2's <constructor>,
                        // <property> and <method> injection elements throw here instead.
                        throw Unsupported(child);
                    }
                    // Only the type attribute of <lifetime> is read; a value or typeConverter
                    // attribute, which Unity 2 reads, is ignored.
                    register.LifetimeTypeName = Optional(child, "type");
                }
                registrations.Add(register);
            }
            return registrations;
        }

        private static string Optional(XElement element, string attribute)
        {
            XAttribute value = element.Attribute(attribute);
            return value == null ? null : value.Value;
        }

        private static string Required(XElement element, string attribute)
        {
            string value = Optional(element, attribute);
            if (value == null)
            {
                throw new ConfigurationErrorsException(string.Format("The <{0}> element of the unity section needs the attribute '{1}'.", element.Name.LocalName, attribute));
            }
            return value;
        }

        private static ConfigurationErrorsException Unsupported(XElement element)
        {
            return new ConfigurationErrorsException(string.Format("The element <{0}> is not read in the unity section.", element.Name.LocalName));
        }

        #endregion

        #region Configuring

        /// <summary>
        /// Makes the registrations of the container named <paramref name="containerName"/> ("" or null:
        /// the unnamed one) in <paramref name="container"/>.
        /// </summary>
        public IUnityContainer Configure(IUnityContainer container, string containerName)
        {
            List<RegisterElement> registrations;
            if (!m_Containers.TryGetValue(containerName ?? string.Empty, out registrations))
            {
                throw new ArgumentException(string.Format("The unity section holds no container named '{0}'.", containerName), "containerName");
            }

            foreach (RegisterElement register in registrations)
            {
                Type from = ResolveType(register.TypeName);
                Type to = register.MapToName == null ? from : ResolveType(register.MapToName);
                LifetimeManager lifetime = string.IsNullOrEmpty(register.LifetimeTypeName)
                    ? null
                    : (LifetimeManager)Activator.CreateInstance(ResolveType(register.LifetimeTypeName));
                container.RegisterType(from, to, register.Name, lifetime);
            }
            return container;
        }

        /// <summary>
        /// Finds a type from an alias, an assembly-qualified or full name, or a name completed with
        /// the declared namespaces and assemblies.
        /// </summary>
        private Type ResolveType(string typeName)
        {
            string aliased;
            if (m_Aliases.TryGetValue(typeName, out aliased))
            {
                typeName = aliased;
            }
            Type found;
            // Only singleton and transient are built in; other Unity 2 lifetime aliases such as
            // perthread or external end in the exception below unless an <alias> declares them.
            if (s_DefaultAliases.TryGetValue(typeName, out found))
            {
                return found;
            }

            found = Type.GetType(typeName, false);
            if (found != null)
            {
                return found;
            }

            // The lifetime managers' own names are known without a namespace or assembly line.
            IEnumerable<string> namespaces = m_Namespaces.Concat(new[] { typeof(LifetimeManager).Namespace });
            IEnumerable<string> assemblies = m_Assemblies.Concat(new[] { typeof(LifetimeManager).Assembly.FullName });
            foreach (string assembly in assemblies)
            {
                found = Type.GetType(typeName + ", " + assembly, false);
                foreach (string ns in namespaces)
                {
                    found = found ?? Type.GetType(ns + "." + typeName + ", " + assembly, false);
                }
                if (found != null)
                {
                    return found;
                }
            }

            throw new InvalidOperationException(string.Format("The type name or alias {0} could not be resolved. Please check your configuration file and verify this type name.", typeName));
        }

        #endregion

        /// <summary>
        /// One &lt;register&gt; element.
        /// </summary>
        private class RegisterElement
        {
            public string TypeName { get; set; }
            public string MapToName { get; set; }
            public string Name { get; set; }
            public string LifetimeTypeName { get; set; }
        }
    }
}
