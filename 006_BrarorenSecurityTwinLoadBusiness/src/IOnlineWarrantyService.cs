namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract
{
    /// <summary>
    /// Service utilisé sur le logiciel en ligne.
    /// </summary>
    public interface IOnlineWarrantyService
    {
        /// <summary>
        /// Méthode permettant d'exporter un fichier de requête de garantie pour le logiciel en ligne.
        /// </summary>
        /// <param name="fileName">Le chemin du fichier à exporter.</param>
        void ExportOnlineWarrantyFile(string fileName);
    }
}
