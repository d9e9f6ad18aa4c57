using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract
{
    /// <summary>
    /// Service la récupération du SAV d'un matériel.
    /// </summary>
    public interface IAfterSalesServiceService : ICompositeService, IDisposable
    {
        /// <summary>
        /// Est ce que le service est occupé?
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// Returns the loaded after sales memory areas (typeDevice, addressInova must match)
        /// </summary>
        /// <param name="typeDevice"></param>
        /// <param name="addressInova"></param>
        /// <returns></returns>
        IList<MemoryAreaBo> GetAfterSalesServiceMemoryAreas(TypeDevice typeDevice, string addressInova);

        /// <summary>
        /// Load after sales memory areas
        /// </summary>
        /// <param name="currentInstallation"></param>
        /// <param name="type"></param>
        /// <param name="addressInova"></param>
        /// <param name="refCode"></param>
        /// <param name="deviceIndex"></param>
        void LoadAfterSalesServiceMemoryAreas(InstallationBo currentInstallation, TypeDevice type, string addressInova, int refCode, int deviceIndex);

        /// <summary>
        /// Consult after sales memory areas
        /// </summary>
        /// <param name="currentInstallation"></param>
        /// <param name="type"></param>
        /// <param name="addressInova"></param>
        /// <param name="refCode"></param>
        /// <param name="deviceIndex"></param>
        void ConsultAfterSalesServiceMemoryAreas(InstallationBo currentInstallation, TypeDevice type, string addressInova, int refCode, int deviceIndex);

        /// <summary>
        /// Cleanup residual information about after sales services
        /// </summary>
        void Cleanup();
    }
}
