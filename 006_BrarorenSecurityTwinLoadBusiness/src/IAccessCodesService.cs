using System;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract
{
    /// <summary>
    /// Service utilisé pour envoyer le code d'accès d'une installation vers les badges de l'alarme et les claviers de la domotique.
    /// </summary>
    public interface IAccessCodesService : ICompositeService, IDisposable
    {
        /// <summary>
        /// Méthode pour transférer les codes d'accès d'une installation vers un ensemble d'appareil.
        /// </summary>
        /// <param name="sourceAddressInova">L'adresse INOVA du boitier central.</param>
        /// <param name="sourceTypeDevice">Le type du boitier central.</param>
        /// <param name="targets">La liste des appareils qui recevront les codes d'accès.</param>
        /// <returns>Est-ce que le transfert s'est correctement passé?</returns>
        bool TransferAccessCodes(string sourceAddressInova, Services.ServicesContract.Enumeration.TypeDevice sourceTypeDevice, IList<Tuple<string, Services.ServicesContract.Enumeration.TypeDevice>> targets);

        /// <summary>
        /// Méthode appelée quand un badge est effacé.
        /// Elle permet de remonter l'adresse du badge effacé.
        /// </summary>
        event Action<string, Services.ServicesContract.Enumeration.TypeDevice, string> HandBadgeDeleted;
    }
}
