// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Modularity.IModuleCatalog, ModuleCatalog): the
// modules the module manager initializes, filled once by Initialize.
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModuleCatalog
    {
        IEnumerable<ModuleInfo> Modules { get; }

        /// <summary>
        /// Fills the catalog from its source (once).
        /// </summary>
        void Initialize();
    }

    public class ModuleCatalog : IModuleCatalog
    {
        private readonly List<ModuleInfo> m_Modules = new List<ModuleInfo>();
        private bool m_IsLoaded;

        public IEnumerable<ModuleInfo> Modules
        {
            get { return m_Modules; }
        }

        public void AddModule(ModuleInfo moduleInfo)
        {
            m_Modules.Add(moduleInfo);
        }

        public void Initialize()
        {
            if (!m_IsLoaded)
            {
                m_IsLoaded = true;
                InnerLoad();
            }
        }

        /// <summary>
        /// Adds the modules of the catalog's source; a plain catalog has only those added to it.
        /// </summary>
        protected virtual void InnerLoad()
        {
        }
    }
}
