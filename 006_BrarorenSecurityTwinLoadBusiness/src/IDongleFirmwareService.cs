using System;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract
{
    /// <summary>
    /// Service utilisé pour mettre à jour la firmware de la dongle ST-link.
    /// </summary>
    public interface IDongleFirmwareService : ICompositeService, IDisposable
    {
        /// <summary>
        /// Méthode pour rafraichir l'état de la connexion de la dongle.
        /// </summary>
        /// <returns><see langword="true"/> si la dongle est connectée, <see langword="false"/> sinon.</returns>
        bool RefreshDongleConnected();

        /// <summary>
        /// Méthode pour savoir si la firmware de la dongle est à jour.
        /// </summary>
        /// <returns><see langword="true"/> si la firmware est à jour, <see langword="false"/> sinon.</returns>
        bool IsDongleAtTheMinimalVersion();

        /// <summary>
        /// Méthode pour mettre à jour la firmware de la dongle.
        /// </summary>
        /// <returns><see langword="true"/> si la mise à jour s'est bien passée, <see langword="false"/> sinon.</returns>
        bool UpgradeDongleFirmwareVersion();
    }
}
