using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using System;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Data.DAO
{
    /// <summary>
    /// Device contract. Insert, FindAll and FindByIds are declared again here without "new", so the
    /// compiler hides the IDAO members with a warning. Callers get the same signatures either way.
    /// Lookups filter on installation id, device type as a byte, Inova address or coded reference.
    /// Variants that take a list of types match any type in that list.
    /// </summary>
    public interface IDeviceDAO : IDAO<DeviceDO>
    {
		#region Méthodes
		
		/// <summary>
		/// Enregistre un éléments en base de données
		/// </summary>
		/// <param name="dataObject">Élément à Insérer.</param>
        void Insert(DeviceDO dataObject);

        /// <summary>
        /// Renvoie tous les éléments en base de données
        /// </summary>
        /// <returns>Liste de toutes les éléments stockés en bdd</returns>
        IList<DeviceDO> FindAll();

        /// <summary>
        /// Renvoie les éléments correspondants aux ids donnés en paramètres.
        /// La liste retournée peut contenir moins d'élements que le nombre d'ids donnés en paramètres, 
        /// si certains n'ont pu être retrouvés en bdd
        /// </summary>
        /// <param name="ids">Liste des identifiants des éléments à renvoyer</param>
        /// <returns>Éléments correspondant aux ids donnés en paramètre</returns>
        IList<DeviceDO> FindByIds(IList<Guid> ids);

        /// <summary>
        /// Fonction de récupération d'un device par Id d'installation, par adresse Inova et par le type d'appareil
        /// </summary>
		/// <param name="installationId">Id de l'installation</param>
		/// <param name="type">Type de l'appareil</param>
		/// <param name="addressInova">Addresse du module</param>
        /// <returns>La liste de device qui correspond</returns>
        IList<DeviceDO> FindByInstallationIdAndTypeDeviceAndAddressInova(Guid installationId, byte type, string addressInova);

        /// <summary>
        /// Fonction de récupération de device par l'Id d'installation et le type d'appareil
        /// </summary>
		/// <param name="installationId">Id d'installation</param>
        /// <param name="type">Type de device</param>
        /// <returns>La liste de device correspondant aux critères</returns>
      
		IList<DeviceDO> FindByInstallationIdAndTypeDevice(Guid installationId, byte type);

        /// <summary>
        /// Fonction de récupération de device par Id d'instalaltion, liste de type d'appareil et par adresse Inova
        /// </summary>
		/// <param name="installationId">Id d'installation</param>
		/// <param name="types">Liste d'un ou plusieur type d'appareils</param>
		/// <param name="addressInova">Adresse des dispositifs électroniques</param>
		/// <returns>Les devices correspondantes aux critères</returns>
       
		IList<DeviceDO> FindByInstallationIdAndTypeDevicesAndAddressInova(Guid installationId, IList<byte> types, string addressInova);

        /// <summary>
        /// Fonction de récupération d'une liste de type d'appareil par installationId
        /// </summary>
		/// <param name="installationId">Id d'installation</param>
		/// <param name="types">Liste d'un ou plusieur type d'appareils</param>
		/// <returns>Les devices correspondantes aux critères</returns>
        IList<DeviceDO> FindByInstallationIdAndTypeDevices(Guid installationId, IList<byte> types);

        /// <summary>
        /// Fonction de récupération d'un device pas installationId
        /// </summary>
		/// <param name="installationId">Id d'installation</param>
        /// <returns>device correspondant au critère</returns>
        IList<DeviceDO> FindByInstallationId(Guid installationId);

        /// <summary>
        /// Fonction de récupération d'un device par sa référence codée
        /// </summary>
		/// <param name="codedReference">Référence codée</param>
        /// <returns>La liste des devices qui correspondent à la référence codée</returns>
        IList<DeviceDO> FindByCodedReference(string codedReference);
		#endregion

		#region Propriétés

		/// <summary>
		/// "new" hides IDAO.Update for this interface. A class implementing IDeviceDAO implicitly
		/// satisfies both declarations with a single public Update method, unless one of them is
		/// implemented explicitly. In that case the call made depends on whether the reference is
		/// typed as IDeviceDAO or as IDAO&lt;DeviceDO&gt;.
		/// </summary>
		new void Update(DeviceDO dataObject);

		/// <summary>
		/// Supprime un device de la base
		/// </summary>
		/// <param name="dataObject">Element à supprimer</param>
		new void Delete(DeviceDO dataObject);
		#endregion
	}
}
