// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Modularity.IModuleManager, ModuleManager): creates
// each module of the catalog through the container and calls its Initialize.
using System;
using System.Globalization;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModuleManager
    {
        /// <summary>
        /// Fills the catalog and initializes its modules, in catalog order.
        /// </summary>
        void Run();
    }

    public class ModuleManager : IModuleManager
    {
        private readonly IModuleCatalog m_ModuleCatalog;
        private readonly IServiceLocator m_ServiceLocator;
        private readonly ILoggerFacade m_Logger;

        public ModuleManager(IModuleCatalog moduleCatalog, IServiceLocator serviceLocator, ILoggerFacade logger)
        {
            m_ModuleCatalog = moduleCatalog;
            m_ServiceLocator = serviceLocator;
            m_Logger = logger;
        }

        public void Run()
        {
            m_ModuleCatalog.Initialize();
            // Every catalog module is initialized in list order, unlike Prism, which sorts modules
            // by their dependencies and leaves on-demand ones for later.
            foreach (ModuleInfo moduleInfo in m_ModuleCatalog.Modules.ToList())
            {
                InitializeModule(moduleInfo);
            }
        }

        private void InitializeModule(ModuleInfo moduleInfo)
        {
            try
            {
                IModule module = (IModule)m_ServiceLocator.GetInstance(moduleInfo.ModuleType);
                module.Initialize();
            }
            catch (Exception ex)
            {
                m_Logger.Log(string.Format(CultureInfo.InvariantCulture, "An exception occurred while initializing module '{0}': {1}", moduleInfo.ModuleName, ex), Category.Exception, Priority.High);
                // The original exception is rethrown here, whereas Prism wraps it in a
                // ModuleInitializeException.
                throw;
            }
        }
    }
}
