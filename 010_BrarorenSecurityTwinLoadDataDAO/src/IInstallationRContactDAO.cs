using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using System;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Data.DAO
{
    /// <summary>
    /// Installation-to-contact link contract. Unlike the other DAOs, it declares Update and Delete
    /// inside the methods region. It adds lookups by installation ids or client ids, and a single
    /// installation or client may match several links. As with FindByIds, an id with no link simply
    /// contributes nothing to the result.
    /// </summary>
    public interface IInstallationRContactDAO : IDAO<InstallationRContactDO>
    {
		#region Méthodes
		/// <summary>
		/// Enregistre un installation contact en base de données
		/// </summary>
		/// <param name="dataObject">installationContact à Insérer.</param>
		new void Insert(InstallationRContactDO dataObject);

        /// <summary>
        /// Renvoie tous les installationContact en base de données
        /// </summary>
        /// <returns>Liste de toutes les installationContact stockés en bdd</returns>
        new IList<InstallationRContactDO> FindAll();

        /// <summary>
        /// Renvoie les installationContacts correspondants aux ids donnés en paramètres.
        /// La liste retournée peut contenir moins d'élements que le nombre d'ids donnés en paramètres, 
        /// si certains n'ont pu être retrouvés en bdd
        /// </summary>
        /// <param name="ids">Liste des identifiants des installationContact à renvoyer</param>
        /// <returns>installationLiasonsContact correspondant aux ids donnés en paramètre</returns>
        new IList<InstallationRContactDO> FindByIds(IList<Guid> ids);

		/// <summary>
		/// Mise à jour d'un InstallationContact en bdd
		/// </summary>
		/// <param name="dataObject">Entité à mettre à jour</param>
		new void Update(InstallationRContactDO dataObject);

		/// <summary>
		/// Supprime un installationContact de la base
		/// </summary>
		/// <param name="dataObject">Element à supprimer</param>
		new void Delete(InstallationRContactDO dataObject);

		/// <summary>
		/// Renvoie les liaisons de contact correspondant au identifiants d'installation donnés
		/// </summary>
		/// <param name="installationIds">Identifiant des installations à rechercher </param>
		/// <returns>Liaison de contact correspondant au identifiants donnés</returns>
		IList<InstallationRContactDO> FindByInstallationIds(IList<Guid> installationIds);

		/// <summary>
		/// Renvoie les liaisons de contact correspondant au identifiants de client donnés
		/// </summary>
		/// <param name="clientsIds">Identifiant des clients à rechercher </param>
		/// <returns>Liaison de contact correspondant au identifiants donnés</returns>
		IList<InstallationRContactDO> FindByClientIds(IList<Guid> clientsIds);
		#endregion
	}
}
