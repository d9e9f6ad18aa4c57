using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract
{
    /// <summary>
    /// Service utilisé pour la configuration d'une installation.
    /// </summary>
    public interface IConfigurationService : ICompositeService, IDisposable
    {
        #region Properties

        #region Public properties

        /// <summary>
        /// Les données de la configuration de l'installation chargée.
        /// </summary>
        InstallationBo InstallationConfiguration { get; }

        /// <summary>
        /// Est-ce que le service est occupé?
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// Est-ce que la configuration de l'installation a changé?
        /// </summary>
        bool IsEdited { get; }

        /// <summary>
        /// L'alarme de l'installation en cours.
        /// </summary>
        AlarmSystemDeviceBo CurrentAlarmSystem { get; }

        /// <summary>
        /// This property and the ones below are read-write on the interface, unlike the get-only
        /// state above. Any holder of the service can set them, and the value is kept by the
        /// implementation for later callers in the same session. They carry no documentation, so
        /// their meaning comes only from the code that sets and reads them.
        /// </summary>
        bool IsFirmwareSoftwareVersionDeprecatedWarningDisplayed { get; set; }

        bool IsSaveVocalMessagesWarningWarningDisplayed { get; set; }

        /// <summary>
        /// A flag kept next to LoadInstallationDeviceWithUserParametersVideo and
        /// GetInstallationDeviceWithUserParametersVideo. Nothing in this interface sets it
        /// automatically, so keeping it in step with those calls is up to the caller or the
        /// implementation.
        /// </summary>
        bool IsInstallationDeviceWithUserParametersVideoLoaded { get; set; }

        bool IsCamerasConfigurationPlugsDiscovered { get; set; }

        bool IsSameLocalNetworkAsInstallation { get; set; }

        bool IsCarirOutdoorVideoCodeSet { get; set; }

        /// <summary>
        /// Settable network address that sits beside the flags above. It is only a stored value on
        /// this interface, so a stale address stays until someone overwrites it.
        /// ResetCurrentSessionGlobals is the documented way to clear the service's session cache.
        /// </summary>
        PlugNetworkAddress InstallationDeviceWithUserParametersVideoLocalNetworkAddress { get; set; }

        #endregion

        #endregion

        #region Methods

        #region Public methods

        /// <summary>
        /// Rechargement de la configuration complète de l'installation en cours.
        /// </summary>
        void ReloadConfiguration();

        /// <summary>
        /// Chargement de la configuration complète de l'installation en cours.
        /// </summary>
        void LoadConfiguration();

        /// <summary>
        /// Consultation de la configuration de l'installation en cours en mode J.1.
        /// </summary>
        /// <param name="currentInstallation">L'installation en cours.</param>
        void ConsultConfiguration(InstallationBo currentInstallation);

        /// <summary>
        /// Sauvegarde la nouvelle configuration de l'installation en cours.
        /// </summary>
        void SaveConfiguration();

        /// <summary>
        /// Sauvegarde la nouvelle configuration d'une installation donnée.
        /// </summary>
        /// <param name="currentInstallation">L'installation dont il faut sauvegarder la configuration.</param>
        void SaveConfiguration(InstallationBo currentInstallation);

        /// <summary>
        /// Définition du numéro de série du matériel distant lors de la sauvegarde de la configuration.
        /// </summary>
        /// <param name="device">Le matériel modifié.</param>
        void SetRemoteSerialNumber(DeviceBo device);

        /// <summary>
        /// Obtention de la date du matériel de l'installation.
        /// </summary>
        /// <returns>La date du matériel si tout s'est bien passé sinon DateTime.MinValue.</returns>
        DateTime GetDate();

        /// <summary>
        /// Défini la date du matériel de l'installation.
        /// </summary>
        /// <param name="date">La nouvelle date du matériel.</param>
        void SetDate(DateTime date);

        /// <summary>
        /// Obtient un matériel de l'installation en cours.
        /// </summary>
        /// <param name="addressInova">L'adresse INOVA du matériel.</param>
        /// <param name="type">Le type du matériel.</param>
        /// <returns>Le matériel d'installation demandé.</returns>
        DeviceBo GetDevice(string addressInova, TypeDevice type);

        /// <summary>
        /// Obtient une caméra de l'installation en cours.
        /// </summary>
        /// <param name="uuid">L'UUID de la caméra.</param>
        /// <returns>La caméra d'installation demandé.</returns>
        CameraBo GetCamera(string uuid);

        /// <summary>
        /// Méthode utilisée pour obtenir la carte électronique qui porte les paramètres utilisateur vidéo
        /// </summary>
        /// <param name="currentInstallationId">L'installation en cours.</param>
        /// <returns>Une carte électronique si tout s'est bien passé sinon null.</returns>
        IPluggableDevice003Bo GetInstallationDeviceWithUserParametersVideo(Guid currentInstallationId);

        /// <summary>
        /// Méthode permettant d'obtenir le transmetteur connecté à internet.
        /// </summary>
        /// <returns>
        /// Le transmetteur connecté à internet s'il est trouvé, 
        /// <see langword="null"/> sinon.
        /// </returns>
        ITransmittorDeviceBo GetConnectedByWebServiceTransmittor();

        /// <summary>
        /// Méthode permettant d'obtenir la liste des matériels d'installation en cours.
        /// </summary>
        /// <returns>La liste des matériels d'installation demandés.</returns>
        IList<DeviceBo> GetDevices();

        /// <summary>
        /// Méthode permettant d'obtenir la liste des caméras d'installation en cours.
        /// </summary>
        /// <returns>La liste des caméras d'installation demandées.</returns>
        IList<CameraBo> GetCameras();

        /// <summary>
        /// Vérifie si un matériel peut avoir des fichiers d'après son type et ses informations.
        /// </summary>
        /// <param name="type">Le type du matériel.</param>
        /// <param name="refCode">Le ref code du matériel.</param>
        /// <param name="deviceIndex">L'index du matériel.</param>
        /// <returns><see langword="true"/> si le matériel n'a pas de fichier associé, <see langword="false"/> si c'est le cas.</returns>
        bool GetDeviceHasMemoryAreas(TypeDevice type, int refCode, int deviceIndex);

        /// <summary>
        /// Consultation des informations d'un matériel de l'installation en cours en mode J.1.
        /// </summary>
        /// <param name="addressInova">L'adresse INOVA du matériel.</param>
        /// <param name="refCode">Le ref code du matériel.</param>
        /// <param name="deviceIndex">L'index du matériel.</param>
        /// <param name="type">Le type du matériel.</param>
        void ConsultDevice(string addressInova, int refCode, int deviceIndex, TypeDevice type);

        /// <summary>
        /// Méthode permettant de charger les données d'un matériel en configuration J.2.
        /// </summary>
        /// <param name="addressInova">L'adresse INOVA du matériel.</param>
        /// <param name="refCode">Le ref code du matériel.</param>
        /// <param name="deviceIndex">L'index du matériel.</param>
        /// <param name="type">Le type du matériel.</param>
        void LoadDevice(string addressInova, int refCode, int deviceIndex, TypeDevice type);

        /// <summary>
        /// Méthode permettant de charger les données d'un matériel en configuration J.2.
        /// </summary>
        /// <param name="addressInova">L'adresse INOVA du matériel.</param>
        /// <param name="refCode">Le ref code du matériel.</param>
        /// <param name="deviceIndex">L'index du matériel.</param>
        /// <param name="type">Le type du matériel.</param>
        /// <param name="callback">La méthode a utiliser en callact.</param>
        /// <param name="errorCallback">La méthode permettant de traiter les exceptions.</param>
        void LoadDeviceAsync(string addressInova, int refCode, int deviceIndex, TypeDevice type, Action callback,
            Action<System.Exception> errorCallback = null);

        /// <summary>
        /// Méthode permettant de charger une caméra en configuration J.2.
        /// </summary>
        /// <param name="uuid">L'UUID de la caméra à charger.</param>
        void LoadCamera(string uuid);
         
        /// <summary>
        /// Méthode permettant de charger la carte électronique qui porte les paramètres utilisateur vidéo
        /// </summary>
        /// <param name="currentInstallationId">L'installation en cours.</param>
        void LoadInstallationDeviceWithUserParametersVideo(Guid currentInstallationId);

        /// <summary>
        /// Méthode permettant de charger la carte électronique qui porte les paramètres utilisateur vidéo
        /// </summary>
        /// <param name="currentInstallationId">L'installation en cours.</param>
        /// <param name="callback">La méthode a utiliser en callact.</param>
        void LoadInstallationDeviceWithUserParametersVideoAsync(Guid currentInstallationId, Action callback);

        /// <summary>
        /// Méthode permettant de charger l'alarme d'une installation en asynchrone.
        /// </summary>
        /// <param name="currentInstallationId">La clef de l'installation.</param>
        /// <param name="callback">Le callback à appeler quand tout est bien chargé et remplis.</param>
        /// <param name="errorCallback">Le callback à appeler en cas d'erreur.</param>
        void GetAlarmSystemConnectedAsync(Guid currentInstallationId, Action<IAlarmSystemDeviceBo> callback, Action<System.Exception> errorCallback = null);
        
        /// <summary>
        /// Méthode permettant d'obtenir le transmetteur connecté à un réseau local en fonction d'une installation.
        /// </summary>
        /// <param name="currentInstallationId">La clef de l'installation en cours.</param>
        /// <param name="callback">Le callback à appeler quand tout est bien chargé et remplis.</param>
        /// <param name="errorCallback">Le callback à appeler en cas d'erreur.</param>
        void GetTransmittorConnectedAsync(Guid currentInstallationId, Action<ITransmittorDeviceBo> callback, Action<System.Exception> errorCallback = null);

        /// <summary>
        /// Méthode permettant de sauvegarder un matériel de l'installation en cours.
        /// </summary>
        /// <param name="device">Le matériel à sauvegarder.</param>
        void SaveDeviceInDatabase(DeviceBo device);

        /// <summary>
        /// Méthode surchargée permettant de sauvegarder un matériel de l'installation en cours.
        /// </summary>
        /// <param name="device">Le matériel à sauvegarder.</param>
        /// <param name="newMemoryAreas">Des nouvelles zones mémoires à associées avec le matériel.</param>
        /// <returns>
        /// <c>True</c> si le matériel en cours d'enregistrement est un matériel qui a été découvert par le matériel de transmission 
        /// ou si les zone mémoires du matériel ont bien été mises à jour, 
        /// <c>False</c> sinon.
        /// </returns>
        /// <remarks>
        /// Seulement sauvegardé en mémoire.
        /// Nécessite un SaveConfiguration pour réellement être enregistré en base.
        /// </remarks>
        bool SaveDeviceInDatabase(DeviceBo device, IDictionary<TypeMemoryArea, MemoryAreaBo> newMemoryAreas);

        /// <summary>
        /// Méthode permettant de sauvegarder une caméra de l'installation en cours.
        /// </summary>
        /// <param name="camera">La caméra à sauvegarder.</param>
        /// <returns>
        /// <c>True</c> si le matériel en cours d'enregistrement est un matériel qui a été découvert par le matériel de transmission 
        /// ou si les zone mémoires du matériel ont bien été mises à jour, 
        /// <c>False</c> sinon.
        /// </returns>
        /// <remarks>
        /// Seulement sauvegardé en mémoire.
        /// Nécessite un SaveConfiguration pour réellement être enregistré en base.
        /// </remarks>
        bool SaveCameraInDatabase(CameraBo camera);

        /// <summary>
        /// Méthode permettant de supprimer une caméra de l'installation en cours.
        /// </summary>
        /// <param name="camera">La caméra a supprimer.</param>
        /// <returns>
        /// <c>True</c> si le matériel est connu par le matériel de transmission, 
        /// <c>False</c> sinon.
        /// </returns>
        /// <remarks>
        /// Seulement supprimé à la prochaine sauvegarde.
        /// </remarks>
        bool RemoveCamera(CameraBo camera);

        /// <summary>
        /// Retourne la chaîne du numéro de série à afficher 
        /// </summary>
        /// <param name="serialNumber">Numéro de série issue d'un matériel</param>
        /// <returns>Le numéro de série compatible avec l'affichage du logiciel</returns>
        /// <remarks>
        /// Si le numéro de série est vide, description au format compatible Twinload 1.2 alors la chaine est bourrée de 0x00, 
        /// l'affichage doit être vide.
        /// </remarks>
        string GetSerialNumberDisplayed(string serialNumber);

        /// <summary>
        /// Retourne la chaîne du numéro de série à utiliser
        /// </summary>
        /// <param name="serialNumber">Numéro de série issue d'un affichage</param>
        /// <returns>Le numéro de série réel</returns>
        /// <remarks>
        /// Si le numéro de série est vide, le retour est une chaine à 0x00 (15 caractères), au format Twinload 1.2 
        /// (caractéristique Twinload 1.2/MCS).
        /// </remarks>
        string GetSerialNumberUsed(string serialNumber);

        /// <summary>
        /// Méthode permettant de charger le contenu d'une zone mémoire par communication.
        /// </summary>
        /// <param name="addressInova">L'adresse INOVA du boitier où charger la zone mémoire.</param>
        /// <param name="typeMemoryArea">Le type de la zone mémoire à charger.</param>
        /// <returns>Le contenu de la zone mémoire demandée.</returns>
        byte[] LoadMemoryAreaByCommunication(byte[] addressInova, TypeMemoryArea typeMemoryArea);

        /// <summary>
        /// Méthode permettant de sauvegarder le contenu d'une zone mémoire par communication.
        /// </summary>
        /// <param name="addressInova">L'adresse INOVA du boitier où sauvegarder la zone mémoire.</param>
        /// <param name="typeMemoryArea">Le type de la zone mémoire à sauvegarder.</param>
        /// <param name="data">Le contenu de la zone mémoire à sauvegarder.</param>
        /// <returns>
        /// <see langword="true"/> la sauvegarde s'est bien passée, 
        /// <see langword="false"/> sinon.
        /// </returns>
        bool SaveMemoryAreaByCommunication(byte[] addressInova, TypeMemoryArea typeMemoryArea, byte[] data);

        /// <summary>
        /// Nettoie le cache interne du service de configuration de l'installation en cours.
        /// </summary>
        void ResetCurrentSessionGlobals();

        /// <summary>
        /// Méthode permettant de vérifier si tous les transmetteurs de l'installation sont chargés.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> si tous les transmetteurs de l'installation sont chargés,
        /// <see langword="false"/> sinon.
        /// </returns>
        bool CheckIfAllTransmittorsAreLoaded();

        #endregion

        #region Events

        /// <summary>
        /// Méthode envoyée quand le service a rechargé les informations de l'installation.
        /// </summary>
        event Action ConfigurationReloaded;

        /// <summary>
        /// Méthode envoyée en cas de changement de l'état du service (busy ou non).
        /// </summary>
        event Action IsBusyChanged;

        /// <summary>
        /// Méthode envoyée en cas d'erreur pendant l'enregistrement de la configuration.
        /// </summary>
        event Action SavingFailed;

        /// <summary>
        /// Méthode envoyée en cas d'enregistrement correct de la configuration.
        /// </summary>
        event Action SavingFinished;

        /// <summary>
        /// Méthode envoyée quand le service nettoie les informations de l'installation en cours.
        /// </summary>
        event Action IsCleanup;

        #endregion

        #endregion
    }
}
