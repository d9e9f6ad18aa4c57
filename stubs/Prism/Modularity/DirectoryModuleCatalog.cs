// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Modularity.DirectoryModuleCatalog): the modules
// found in the assemblies of a folder (ModulePath), named by [Module(ModuleName = ...)].
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Microsoft.Practices.Prism.Modularity
{
    public class DirectoryModuleCatalog : ModuleCatalog
    {
        /// <summary>
        /// The folder scanned, relative to the working directory or absolute. Either separator
        /// ("\" or "/") may be used.
        /// </summary>
        public string ModulePath { get; set; }

        /// <summary>
        /// Loads each .dll of the folder (in name order) and adds every non-abstract class
        /// implementing <see cref="IModule"/>.
        /// </summary>
        protected override void InnerLoad()
        {
            if (string.IsNullOrEmpty(ModulePath))
            {
                throw new InvalidOperationException("The ModulePath cannot contain a null value or be empty");
            }
            string path = ModulePath.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
            if (!Directory.Exists(path))
            {
                throw new InvalidOperationException(string.Format("Directory {0} was not found.", Path.GetFullPath(path)));
            }

            foreach (string file in Directory.GetFiles(path, "*.dll").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                Assembly assembly = LoadAssembly(file);
                if (assembly == null)
                {
                    continue;
                }
                foreach (Type type in LoadableTypes(assembly).Where(IsModule).OrderBy(t => t.FullName, StringComparer.Ordinal))
                {
                    ModuleAttribute attribute = (ModuleAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleAttribute), false);
                    string name = attribute != null && !string.IsNullOrEmpty(attribute.ModuleName) ? attribute.ModuleName : type.Name;
                    AddModule(new ModuleInfo(name, type));
                }
            }
        }

        /// <summary>
        /// The assembly of <paramref name="file"/> (the one already loaded, if any), or null for a file
        /// that is no .NET assembly.
        /// </summary>
        private static Assembly LoadAssembly(string file)
        {
            AssemblyName name;
            try
            {
                name = AssemblyName.GetAssemblyName(file);
            }
            catch (BadImageFormatException)
            {
                return null;
            }
            Assembly loaded = AppDomain.CurrentDomain.GetAssemblies()
                .FirstOrDefault(a => string.Equals(a.GetName().Name, name.Name, StringComparison.OrdinalIgnoreCase));
            return loaded ?? Assembly.LoadFrom(file);
        }

        /// <summary>
        /// The types of the assembly that load here (views built on types missing at run time are
        /// skipped).
        /// </summary>
        private static Type[] LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null).ToArray();
            }
        }

        private static bool IsModule(Type type)
        {
            return type.IsClass && !type.IsAbstract && typeof(IModule).IsAssignableFrom(type);
        }
    }
}
