using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract
{
    /// <summary>
    /// Service utilisé pour la création du fichier d'import / export de la base ASP.
    /// </summary>
    public interface IImportExportDatabaseService
    {
        /// <summary>
        /// Méthode permettant de créer une base de donnée contenant les informations demandées.
        /// </summary>
        /// <param name="fileName">Le nom du fichier pour la base de donnée d'import / export.</param>
        /// <param name="installationsToExport">La liste des installations à exporter.</param>
        /// <param name="exportAssociatedClients">Est-ce qu'il faut exporter les contacts associés aux installations?</param>
        /// <param name="exportInstallerProfile">Est-ce qu'il faut exporter le profil de l'installateur?</param>
        void CreateDatabase(string fileName, IList<InstallationBo> installationsToExport, bool exportAssociatedClients, bool exportInstallerProfile);

        /// <summary>
        /// Lit et interprète le fichier d'import / export.
        /// </summary>
        /// <param name="fileName">Le nom du fichier d'import / export.</param>
        /// <returns>La base du fichier d'import / export.</returns>
        ImportInstallationsFileInformationBo ReadInstallationsFromFile(string fileName);

        /// <summary>
        /// Méthode permettant d'importer les paramètres de l'installateur dans un fichier d'import / export donnée.
        /// </summary>
        /// <param name="fileName">Le nom du fichier d'import / export.</param>
        /// <param name="installer">L'installateur dont il faut importer les paramètres.</param>
        void ImportInstallerProfile(string fileName, InstallerBo installer);

        /// <summary>
        /// Méthode permettant d'importer une installation dans un fichier d'import / export..
        /// </summary>
        /// <param name="fileName">Le nom du fichier d'import / export.</param>
        /// <param name="installationInformation">Le contenu des informations concernant l'installation.</param>
        void ImportInstallation(string fileName, ImportInstallationInformationBo installationInformation);
    }
}
