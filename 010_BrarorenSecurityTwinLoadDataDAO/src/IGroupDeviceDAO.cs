using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using System;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Data.DAO
{
    /// <summary>
    /// Device group contract. Insert, FindAll and FindByIds repeat the IDAO signatures without
    /// "new", so they hide the inherited members with a compiler warning. Update and Delete below
    /// use "new" explicitly, so the rest of this interface adds nothing new.
    /// </summary>
    public interface IGroupDeviceDAO : IDAO<GroupDeviceDO>
    {
		#region Méthodes
		
		/// <summary>
		/// Enregistre un groupe de device en base de données
		/// </summary>
		/// <param name="dataObject">Groupe de device à Insérer.</param>
        void Insert(GroupDeviceDO dataObject);

        /// <summary>
        /// Renvoie tous les groupes de device en base de données
        /// </summary>
        /// <returns>Liste de tous les groupes de device stockés en bdd</returns>
        IList<GroupDeviceDO> FindAll();

        /// <summary>
        /// Renvoie les groupes de device correspondants aux ids donnés en paramètres.
        /// La liste retournée peut contenir moins d'élements que le nombre d'ids donnés en paramètres, 
        /// si certains n'ont pu être retrouvés en bdd
        /// </summary>
        /// <param name="ids">Liste des identifiants des groupes de device à renvoyer</param>
        /// <returns>Groupes de device correspondant aux ids donnés en paramètre</returns>
        IList<GroupDeviceDO> FindByIds(IList<Guid> ids);
		#endregion

		#region Propriétés

		/// <summary>
		/// "new" hides IDAO.Update. One public implementation satisfies both interfaces unless one
		/// of them is implemented explicitly, in which case the reference type decides which one
		/// runs.
		/// </summary>
		new void Update(GroupDeviceDO dataObject);

		/// <summary>
		/// Supprime un groupe de device de la base
		/// </summary>
		/// <param name="dataObject">Element à supprimer</param>
		new void Delete(GroupDeviceDO dataObject);
		#endregion
	}
}
