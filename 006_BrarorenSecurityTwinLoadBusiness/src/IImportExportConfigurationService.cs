using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract
{
    /// <summary>
    /// Service utilisé pour l'import / export de la configuration typique du logiciel.
    /// </summary>
    public interface IImportExportConfigurationService
    {
        /// <summary>
        /// Méthode permettant de créer un fichier de la configuration typique.
        /// </summary>
        /// <param name="addressInova">L'adresse du matériel qui sera utilisé pour modèle.</param>
        /// <param name="type">Le type du matériel qui sera utilisé pour modèle.</param>
        /// <param name="fileName">Le chemin et nom du fichier pour le modèle.</param>
        /// <param name="useSecondaryInformations">
        /// Est-ce qu'il faut récupérer les informations techniques à la volée?
        /// Un délai peut survenir quand cette option est réalisée.
        /// </param>
        void CreateTypicalConfiguration(string addressInova, TypeDevice type, string fileName, bool useSecondaryInformations);

        /// <summary>
        /// Méthode permettant d'importer une configuration typique de logiciel.
        /// </summary>
        /// <param name="addressInova">L'adresse du matériel où importer la configuration typique.</param>
        /// <param name="type">Le type du matériel où importer la configuration typique.</param>
        /// <param name="fileName">Le nom du fichier à utiliser pour l'import de la configuration typique du logiciel.</param>
        /// <param name="useSecondaryInformations">
        /// Est-ce qu'il faut récupérer les informations techniques à la volée?
        /// Un délai peut survenir quand cette option est réalisée.
        /// </param>
        void ImportTypicalConfiguration(string addressInova, TypeDevice type, string fileName, bool useSecondaryInformations);

        /// <summary>
        /// Vérifie si une carte électronique correspond à la configuration importée.
        /// </summary>
        /// <param name="currentDevice">La carte électronique à vérifier.</param>
        /// <param name="savedDevice">La carte électronique importée.</param>
        /// <returns><see langword="true"/> si la carte mémoire est à restaurer, <see langword="false"/> sinon.</returns>
        bool CompareDevicesForConfigurationRestoration(DeviceBo currentDevice, DeviceBo savedDevice);

        /// <summary>
        /// Restaure la configuration d'un matériel.
        /// </summary>
        /// <param name="currentDevice">La carte où il faut restaurer la configuration.</param>
        /// <param name="savedDevice">La carte contenant la sauvegarde de la configuration.</param>
        /// <returns><see langword="true"/> si la restoration de la configuration s'est correctement passée, <see langword="false"/> sinon.</returns>
        bool RestoreConfiguration(DeviceBo currentDevice, DeviceBo savedDevice);
    }
}
