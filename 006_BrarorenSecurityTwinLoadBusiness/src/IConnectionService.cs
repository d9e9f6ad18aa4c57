using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract
{
    /// <summary>
    /// Service de connexion avec les alarmes.
    /// </summary>
    public interface IConnectionService : ICompositeService, IDisposable
    {
        #region Properties

        /// <summary>
        /// L'utilisateur actuellement connecté.
        /// </summary>
        CommunicationUserType UserTypeConnected { get; }

        /// <summary>
        /// Le type de connexion actuellement utilisée.
        /// </summary>
        CommunicationType Type { get; }

        /// <summary>
        /// L'état de connexion courant.
        /// </summary>
        CommunicationState State { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Méthode de connexion à une nouvelle installation.
        /// </summary>
        /// <param name="installationBo">Les infos de l'installation pour lequel il faut se connecter.</param>
        /// <param name="communicationType">Le type de communication à utiliser.</param>
        /// <returns>La session de connexion correspondant à l'appareil connecté ou null en cas d'erreur.</returns>
        CommunicationSession ConnectToNewInstallation(InstallationBo installationBo, CommunicationType communicationType);

        /// <summary>
        /// Méthode de récupération de l'état de la connexion.
        /// </summary>
        /// <param name="installationBo">Les infos de l'installation pour lequel il faut se connecter.</param>
        /// <returns>Les sessions de connexion en cours.</returns>
        IList<CommunicationSession> Connect(InstallationBo installationBo);

        /// <summary>
        /// Méthode de déconnexion.
        /// </summary>
        void Disconnect();
        #endregion

        #region Events

        /// <summary>
        /// Méthode envoyée quand le logiciel est connecté à une installation.
        /// </summary>
        event Action Connecting;

        /// <summary>
        /// Méthode envoyée quand le logiciel est connecté à une installation.
        /// </summary>
        event Action Connected;

        /// <summary>
        /// Méthode envoyée quand le logiciel est déconnecté d'une installation.
        /// </summary>
        event Action Disconnecting;

        /// <summary>
        /// Méthode envoyée quand le logiciel est déconnecté d'une installation.
        /// </summary>
        event Action Disconnected;
        #endregion
    }
}
