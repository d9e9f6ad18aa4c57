// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Modularity.IModule, ModuleAttribute, ModuleInfo):
// a module of the program, its name, and the catalog's record of it.
using System;

namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>
    /// A module, created through the container and initialized once at start.
    /// </summary>
    public interface IModule
    {
        void Initialize();
    }

    /// <summary>
    /// Names a module class (its type name otherwise).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ModuleAttribute : Attribute
    {
        public string ModuleName { get; set; }
    }

    /// <summary>
    /// A module known to the catalog.
    /// </summary>
    public class ModuleInfo
    {
        public ModuleInfo(string moduleName, Type moduleType)
        {
            ModuleName = moduleName;
            ModuleType = moduleType;
        }

        public string ModuleName { get; private set; }

        /// <summary>
        /// The class implementing <see cref="IModule"/>.
        /// </summary>
        public Type ModuleType { get; private set; }
    }
}
