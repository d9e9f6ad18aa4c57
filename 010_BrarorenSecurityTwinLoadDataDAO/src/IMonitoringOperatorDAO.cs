using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using System;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Data.DAO
{
    /// <summary>
    /// Monitoring operator contract. Every member redeclares an IDAO member with "new". An implicit
    /// public implementation serves both this interface and IDAO&lt;MonitoringOperatorDO&gt;.
    /// </summary>
    public interface IMonitoringOperatorDAO : IDAO<MonitoringOperatorDO>
    {
		#region Méthodes
		/// <summary>
		/// Enregistre un operator en base de données
		/// </summary>
		/// <param name="dataObject">Operator à Insérer.</param>
		new void Insert(MonitoringOperatorDO dataObject);

        /// <summary>
        /// Renvoie tous les opérators en base de données
        /// </summary>
        /// <returns>Liste de toutes les opérators stockés en bdd</returns>
        new IList<MonitoringOperatorDO> FindAll();

        /// <summary>
        /// Renvoie les operators correspondants aux ids donnés en paramètres.
        /// La liste retournée peut contenir moins d'élements que le nombre d'ids donnés en paramètres, 
        /// si certains n'ont pu être retrouvés en bdd
        /// </summary>
        /// <param name="ids">Liste des identifiants des operators à renvoyer</param>
        /// <returns>Operateurs correspondant aux ids donnés en paramètre</returns>
        new IList<MonitoringOperatorDO> FindByIds(IList<Guid> ids);
		#endregion

		#region Propriétés

		/// <summary>
		/// Hides IDAO.Update. If it is implemented explicitly on only one of the interfaces, the
		/// method called depends on the reference type.
		/// </summary>
		new void Update(MonitoringOperatorDO dataObject);

		/// <summary>
		/// Supprime un monitoring de la base    
		/// </summary>
		/// <param name="dataObject">Monitoring à supprimer</param>
		new void Delete(MonitoringOperatorDO dataObject);

		#endregion
	}
}
