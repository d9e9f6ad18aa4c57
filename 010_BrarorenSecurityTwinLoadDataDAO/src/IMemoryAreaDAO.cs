using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using System;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Data.DAO
{
    /// <summary>
    /// Memory area contract. Apart from the redeclared IDAO members, it only adds FindByDeviceId.
    /// That method sits outside the regions but is still a member of the interface.
    /// </summary>
    public interface IMemoryAreaDAO : IDAO<MemoryAreaDO>
    {
		#region Méthodes

		/// <summary>
		/// Enregistre un Memory en base de données
		/// </summary>
		/// <param name="dataObject">Memory à Insérer.</param>
		new void Insert(MemoryAreaDO dataObject);

        /// <summary>
        /// Renvoie tous les Memorys en base de données
        /// </summary>
        /// <returns>Liste de toutes les Memorys stockés en bdd</returns>
        new IList<MemoryAreaDO> FindAll();

        /// <summary>
        /// Renvoie les Memorys correspondants aux ids donnés en paramètres.
        /// La liste retournée peut contenir moins d'élements que le nombre d'ids donnés en paramètres, 
        /// si certains n'ont pu être retrouvés en bdd
        /// </summary>
        /// <param name="ids">Liste des identifiants des Memorys à renvoyer</param>
        /// <returns>Zones mémoire correspondant aux ids donnés en paramètre</returns>
        new IList<MemoryAreaDO> FindByIds(IList<Guid> ids);
		#endregion

		#region Propriétés

		/// <summary>
		/// Hides IDAO.Update. Keep the signature identical to the base so that one implementation
		/// covers both interfaces.
		/// </summary>
		new void Update(MemoryAreaDO dataObject);

		/// <summary>
		/// Supprime un Memory de la base de donnée
		/// </summary>
		/// <param name="dataObject">Memory à supprimer</param>
		new void Delete(MemoryAreaDO dataObject);
        #endregion

        /// <summary>
        /// Renvoie la liste des mémoire correspondant à un identifiant de device
        /// </summary>
        /// <param name="deviceId">Identifiant de device pour lequel les mémoires sont recherchées</param>
        /// <returns>Liste des zones mémoire correspondant à l'identifiant de device</returns>
        IList<MemoryAreaDO> FindByDeviceId(Guid deviceId);
    }
}
