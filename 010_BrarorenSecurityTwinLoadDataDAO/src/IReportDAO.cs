using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using System;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Data.DAO
{
    /// <summary>
    /// Report contract. Every member redeclares an IDAO member with "new", and no report-specific
    /// lookup is declared.
    /// </summary>
    public interface IReportDAO : IDAO<ReportDO>
    {
		#region Méthodes

		/// <summary>
		/// Enregistre un report en base de données
		/// </summary>
		/// <param name="dataObject">report à Insérer.</param>
		new void Insert(ReportDO dataObject);

        /// <summary>
        /// Renvoie tous les reports en base de données
        /// </summary>
        /// <returns>Liste de toutes les reports stockés en bdd</returns>
        new IList<ReportDO> FindAll();

        /// <summary>
        /// Renvoie les reports correspondants aux ids donnés en paramètres.
        /// La liste retournée peut contenir moins d'élements que le nombre d'ids donnés en paramètres, 
        /// si certains n'ont pu être retrouvés en bdd
        /// </summary>
        /// <param name="ids">Liste des identifiants des reports à renvoyer</param>
        /// <returns>reports correspondant aux ids donnés en paramètre</returns>
        new IList<ReportDO> FindByIds(IList<Guid> ids);

		#endregion
		#region Propriétés

		/// <summary>
		/// Hides IDAO.Update. One implicit public method satisfies both IReportDAO and
		/// IDAO&lt;ReportDO&gt;.
		/// </summary>
		new void Update(ReportDO dataObject);

		/// <summary>
		/// Supprime un report de la base de donnée
		/// </summary>
		/// <param name="dataObject">report à supprimer</param>
		new void Delete(ReportDO dataObject);

		#endregion
	}
}
