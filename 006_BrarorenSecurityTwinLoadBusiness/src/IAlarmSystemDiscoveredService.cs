using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract
{
    /// <summary>
    /// Service de récupération des alarmes détectées.
    /// </summary>
    public interface IAlarmSystemDiscoveredService : ICompositeService, IDisposable
    {
        /// <summary>
        /// Est-ce qu'une recherche d'alarmes est en cours?
        /// </summary>
        bool IsDiscovering { get; }

        /// <summary>
        /// Verifie si une dongle est connectée ou non
        /// </summary>
        /// <returns></returns>
        bool HasDongleConnected();

        /// <summary>
        /// Cherche les alarmes se trouvant à côté du PC.
        /// </summary>
        void SearchAlarmSystemsDiscovered();

        /// <summary>
        /// Obtention des détails des alarmes découvertes.
        /// </summary>
        /// <returns>La liste des alarmes détectées.</returns>
        IList<AlarmSystemDiscoveredBo> GetDiscoveredAlarmSystems();

        /// <summary>
        /// Vérifie la valeur du code d'accès des installations qui ont été découvertes.
        /// </summary>
        /// <param name="accessCode">Le code d'accès à vérifier.</param>
        /// <returns>Le code d'accès est-il valide?</returns>
        bool IsValidAccessCode(string accessCode);

        /// <summary>
        /// Notificaiton de connection d'une dongle
        /// </summary>
        event Action DongleConnected;

        /// <summary>
        /// Notificaiton de déconnection d'une dongle
        /// </summary>
        event Action DongleDisconnected;

        /// <summary>
        /// Notification de fin de recherche d'alarmes.
        /// </summary>
        event Action<IList<AlarmSystemDiscoveredBo>> AlarmSystemsDiscovered;

        /// <summary>
        /// Notification quand une recherche commence.
        /// </summary>
        event Action DiscoveringAlarmSystems;
    }
}
