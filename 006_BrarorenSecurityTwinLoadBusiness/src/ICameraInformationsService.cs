using System;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract
{
    /// <summary>
    /// Service utilisé pour vérifier et surveiller l'état de fonctionnement des caméras IP.
    /// </summary>
    public interface ICameraInformationsService : IDisposable, ICompositeService
    {
        /// <summary>
        /// Met à jour l'état de fonctionnement des caméras enregistrées dans ce logiciel grâce au matériel de transmission.
        /// Op.15 (source des caméras) : Mettre à jour l’HD caméra avec mise en évidence du blocage de connexion, il faut un code d’identification.
        /// Le logiciel doit à partir de la recopie de la configuration de la caméra mettre à jour l’historique de ses différentes configurations.
        /// Si la lecture de l’HD caméra est impossible, la vérification du boitier doit permettre à l’installateur de compléter l’enregistrement 
        /// de la caméra à partir des informations de configuration de la caméra.
        /// </summary>
        void UpdateCamerasStatusWithTransmissionModule();

        /// <summary>
        /// Définit si la caméra identifiée par son UUID est communiquante à travers du matériel de transmission.
        /// Op.5 (source des caméras) : Pour définir par la vérification de la configuration du transmetteur si les caméras sont en défaut ou non. 
        /// Le logiciel indique si les caméras sont en défaut et qu’elles n’ont pas d’adresse IP.
        /// </summary>
        /// <param name="uuidCamera">L'UUID de la caméra dont il faut modifier l'état de communication.</param>
        /// <param name="communicationWithTransmissionModule">
        /// Est-ce que la caméra communique à travers du matériel de transmission ou non?
        /// </param>
        void SetCameraAsCommunicatingWithTransmissionModule(string uuidCamera, bool communicationWithTransmissionModule);

        /// <summary>
        /// Méthode qui permet de signaler l'état de la caméra.
        /// Op.20 (suite de la source des caméras) : Le mode configuration préréglage doit se déclencher lorsque le défaut caméra est reconnu.
        /// </summary>
        /// <param name="uuidCamera">L'UUID de la caméra concerné.</param>
        /// <param name="isConfigurated">
        /// Est-ce que la caméra a été configurée? 
        /// <c>True</c> si la caméra a été enregistrée dans la base de donnée ou par le matériel de transmission, 
        /// <c>False</c> si la caméra est lue passivement sur le réseau.
        /// </param>
        void SetCameraAsConfigurated(string uuidCamera, bool isConfigurated);
        
        /// <summary>
        /// Vérifie si une camera identifié par son UUID est en anomalie
        /// </summary>
        /// <param name="uuidCamera">L'UUID de la caméra concernée.</param>
        /// <returns>Est-ce que la caméra est en anomalie?</returns>
        bool IsInAnomaly(string uuidCamera);

        /// <summary>
        /// Permet d'obtenir le véritable UUID d'une caméra.
        /// </summary>
        /// <param name="cameraCurrentUuid">L'UUID actuel de la caméra.</param>
        /// <param name="cameraManufacturer">Le constructeur de la caméra.</param>
        /// <param name="cameraHardwareAddress">L'adresse HW de la caméra.</param>
        /// <returns>L'UUID final de la caméra.</returns>
        string GetFinalCameraUuid(string cameraCurrentUuid, string cameraManufacturer, string cameraHardwareAddress);

        /// <summary>
        /// Event envoyé quand une caméra a changé d'UUID, correspondant à un changer de constructeur de caméra.
        /// </summary>
        event Action<string, string> CameraChanged;
    }
}
