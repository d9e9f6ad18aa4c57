using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using System;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Data.DAO
{
    /// <summary>
    /// History contract. Every member redeclares an IDAO member with "new", so this interface adds
    /// no behaviour. An implicit public implementation serves both IHistoryDAO and
    /// IDAO&lt;HistoryDO&gt;. If either is implemented explicitly, the call depends on the declared
    /// type of the reference.
    /// </summary>
    public interface IHistoryDAO : IDAO<HistoryDO>
    {
		#region Méthodes

		/// <summary>
		/// Enregistre un historique en base de données
		/// </summary>
		/// <param name="dataObject">Historique à Insérer.</param>
		new void Insert(HistoryDO dataObject);

        /// <summary>
        /// Renvoie toutes les historiques en base de données
        /// </summary>
        /// <returns>Liste de toutes les historiques stockés en bdd</returns>
        new IList<HistoryDO> FindAll();

        /// <summary>
        /// Renvoie les historiques correspondants aux ids donnés en paramètres.
        /// La liste retournée peut contenir moins d'élements que le nombre d'ids donnés en paramètres, 
        /// si certains n'ont pu être retrouvés en bdd
        /// </summary>
        /// <param name="ids">Liste des identifiants des historiques à renvoyer</param>
        /// <returns>Historiques correspondant aux ids donnés en paramètre</returns>
        new IList<HistoryDO> FindByIds(IList<Guid> ids);
		#endregion

		#region Propriétés

		/// <summary>
		/// Same rule as the other "new" members. Keep this signature identical to IDAO.Update so
		/// that one public method can satisfy both interfaces.
		/// </summary>
		new void Update(HistoryDO dataObject);

		/// <summary>
		/// Supprime un historique de la base
		/// </summary>
		/// <param name="dataObject">Element à supprimer</param>
		new void Delete(HistoryDO dataObject);
		#endregion
	}
}
