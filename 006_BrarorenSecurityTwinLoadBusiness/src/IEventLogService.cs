using System;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract
{
    /// <summary>
    /// Service la récupération du journal d'évènements d'un matériel.
    /// </summary>
    public interface IEventLogService : ICompositeService, IDisposable
    {
        /// <summary>
        /// Est ce que le service est occupé?
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// Récupère le journal d'évènements.
        /// </summary>
        /// <param name="addressInova">L'adresse INOVA du matériel où récupérer le journal d'évènements.</param>
        /// <returns>La zone mémoire du journal d'évènements si tout s'est bien passé sinon null.</returns>
        MemoryAreaBo GetEventLog(string addressInova);

        /// <summary>
        /// Charge le journal d'évènements d'un matériel en mode J.2.
        /// </summary>
        /// <param name="currentInstallation">L'installation où se trouve le matériel.</param>
        /// <param name="type">Le type du matériel où charger le journal d'évènements.</param>
        /// <param name="addressInova">L'adresse INOVA du matériel où charger le journal d'évènements.</param>
        /// <param name="refCode">Le ref code du matériel où charger le journal d'évènements.</param>
        void LoadEventLog(InstallationBo currentInstallation, TypeDevice type, string addressInova, int refCode);

        /// <summary>
        /// Consultation des informations du journal d'évènements d'un matériel en mode J.1.
        /// </summary>
        /// <param name="currentInstallation">L'installation où se trouve le matériel.</param>
        /// <param name="type">Le type du matériel où charger le journal d'évènements.</param>
        /// <param name="addressInova">L'adresse INOVA du matériel où charger le journal d'évènements.</param>
        /// <param name="refCode">Le ref code du matériel où charger le journal d'évènements.</param>
        void ConsultEventLog(InstallationBo currentInstallation, TypeDevice type, string addressInova, int refCode);

        /// <summary>
        /// Méthode appelée pour nettoyer toutes les informations concernant les journaux d'évènements.
        /// </summary>
        void Cleanup();

        /// <summary>
        /// Méthode appelée par le service en cas de changement de l'état du service.
        /// </summary>
        event Action IsBusyChanged;
    }
}
