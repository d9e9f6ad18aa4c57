using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using System;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Data.DAO
{
    /// <summary>
    /// Software parameter contract. Every member redeclares an IDAO member with "new", so any
    /// implicit implementation of IDAO&lt;ParameterSoftDO&gt; already satisfies it.
    /// </summary>
    public interface IParameterSoftDAO : IDAO<ParameterSoftDO>
    {
		#region Méthodes

		/// <summary>
		/// Enregistre un ParameterSoft en base de données
		/// </summary>
		/// <param name="dataObject">ParameterSoft à Insérer.</param>
		new void Insert(ParameterSoftDO dataObject);

        /// <summary>
        /// Renvoie tous les ParameterSoft en base de données
        /// </summary>
        /// <returns>Liste de toutes les ParameterSoft stockés en bdd</returns>
        new IList<ParameterSoftDO> FindAll();

        /// <summary>
        /// Renvoie les ParameterSofts correspondants aux ids donnés en paramètres.
        /// La liste retournée peut contenir moins d'élements que le nombre d'ids donnés en paramètres, 
        /// si certains n'ont pu être retrouvés en bdd
        /// </summary>
        /// <param name="ids">Liste des identifiants des ParameterSofts à renvoyer</param>
        /// <returns>Parametres de logiciels correspondant aux ids donnés en paramètre</returns>
        new IList<ParameterSoftDO> FindByIds(IList<Guid> ids);
		#endregion

		#region Propriétés

		/// <summary>
		/// Hides IDAO.Update. Keep the signature identical so that one public method covers both
		/// declarations.
		/// </summary>
		new void Update(ParameterSoftDO dataObject);

		/// <summary>
		/// Supprime un ParameterSoft de la base
		/// </summary>
		/// <param name="dataObject">Element à supprimer</param>
		new void Delete(ParameterSoftDO dataObject);

		#endregion
	}
}
