using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;

namespace Braroren.Security.TwinLoad.Core.Services.Data
{
    /// <summary>
    /// Moves installations between the application database and an exchange file, in both
    /// directions.
    /// </summary>
    public interface ILaunchingImportExportDatabaseService
    {
        /// <summary>
        /// Creates the database.
        /// </summary>
        /// <param name="installationsToExport">The installations to export.</param>
        /// <param name="exportAssociatedClients">If set to <c>true</c> [export associated clients].</param>
        /// <param name="exportInstallerProfile">If set to <c>true</c> [export installer profile].</param>
        void CreateDatabase(IList<InstallationBo> installationsToExport, bool exportAssociatedClients, bool exportInstallerProfile);

        /// <summary>
        /// Reads the installations.
        /// </summary>
        /// <returns></returns>
        ImportInstallationsFileInformationBo ReadInstallationsFromFile();

        /// <summary>
        /// Imports the installations.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="installerProfile">The installer profile.</param>
        /// <param name="installationsToImport">The installations to import.</param>
        void ImportDatabase(string fileName, InstallerBo installerProfile, IList<ImportInstallationInformationBo> installationsToImport);
    }
}
