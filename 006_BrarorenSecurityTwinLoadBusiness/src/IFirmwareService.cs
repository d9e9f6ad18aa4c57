using System;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract
{
    /// <summary>
    /// Service utilisé pour mettre à jour les firmwares des matériels.
    /// </summary>
    public interface IFirmwareService : ICompositeService, IDisposable
    {
        /// <summary>
        /// Méthode permettant de mettre à jour le firmware d'un matériel.
        /// </summary>
        /// <param name="addressInova">L'adresse du blister concerné par l'opération.</param>
        /// <param name="typeDevice">Le type du matériel concerné par l'opération.</param>
        /// <param name="typeFirmware">Le type du firmware à mettre à jour.</param>
        /// <param name="data">Le contenu du Firmware.</param>
        /// <returns>
        /// <see langword="true"/> si la mise à jour s'est bien passée, 
        /// <see langword="false"/> sinon.
        /// </returns>
        bool UpdateFirmware(string addressInova, TypeDevice typeDevice, TypeFirmware typeFirmware, byte[] data);
    }
}
