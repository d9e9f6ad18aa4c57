using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract
{
    /// <summary>
    /// Service utilisé pour obtenir les liaisons entre installations et clients.
    /// </summary>
    public interface IInstallationClientService : ICompositeService, IDisposable
    {
        /// <summary>
        /// Permet d'obtenir la liste des liaisons entre installations et clients.
        /// </summary>
        /// <returns>La liste des liaisons entre installations et clients.</returns>
        /// <seealso cref="InstallationClientBo"/>
        IList<InstallationClientBo> FindAll();

        /// <summary>
        /// Permet de supprimer l'installation et potentiellement le client lié à une installation.
        /// </summary>
        /// <param name="installationClient">L'installation client contenant l'installation à supprimer.</param>
        /// <param name="deleteLinkedClients">Est-ce que les clients associés à l'installation doivent aussi être supprimés?</param>
        /// <seealso cref="InstallationClientBo"/>
        void RemoveInstallation(InstallationClientBo installationClient, bool deleteLinkedClients);

        /// <summary>
        /// Permet de supprimer le client et potentiellement l'installation liée à un client.
        /// </summary>
        /// <param name="installationClient">L'installation client contenant le client à supprimer.</param>
        /// <param name="deleteLinkedInstallations">Est-ce que les installations associées au client doivent aussi être supprimées?</param>
        /// <seealso cref="InstallationClientBo"/>
        void RemoveClient(InstallationClientBo installationClient, bool deleteLinkedInstallations);

        /// <summary>
        /// Permet de récupérer les informations d'installation liée aux clients en fonction de la clef d'une installation.
        /// </summary>
        /// <param name="installationId">La clef de l'installation à récupérer.</param>
        /// <returns>L'installation liée à la clef passée en paramètre.</returns>
        /// <seealso cref="InstallationClientBo"/>
        InstallationClientBo FindByInstallationId(Guid installationId);
    }
}
