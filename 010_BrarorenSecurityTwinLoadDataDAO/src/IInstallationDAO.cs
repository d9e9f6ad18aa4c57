using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using System;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Data.DAO
{
    /// <summary>
    /// Installation contract. Lookups take lists of serial numbers, and each local or remote serial
    /// number is matched as a whole. By the partial-match comment, FindByPartialLocalSerialNumbers
    /// matches on a prefix, so "AB" matches "AB123" but not "XAB1". The base comment says results
    /// may be fewer than requested, and this is presumably true here as well.
    /// </summary>
    public interface IInstallationDAO : IDAO<InstallationDO>
    {
		#region Méthodes
		/// <summary>
		/// Enregistre un installation en base de données
		/// </summary>
		/// <param name="dataObject">installation à Insérer.</param>
		new void Insert(InstallationDO dataObject);

        /// <summary>
        /// Renvoie tous les installations en base de données
        /// </summary>
        /// <returns>Liste de toutes les installations stockés en bdd</returns>
        new IList<InstallationDO> FindAll();

        /// <summary>
        /// Renvoie les installations correspondants aux ids donnés en paramètres.
        /// La liste retournée peut contenir moins d'élements que le nombre d'ids donnés en paramètres, 
        /// si certains n'ont pu être retrouvés en bdd
        /// </summary>
        /// <param name="ids">Liste des identifiants des installations à renvoyer</param>
        /// <returns>installations correspondant aux ids donnés en paramètre</returns>
        new IList<InstallationDO> FindByIds(IList<Guid> ids);
        
		/// <summary>
		/// Renvoie les installations correspondants aux numeros de serie donnés en parametre
		/// </summary>
		/// <param name="localSerialNumbers">Numero de serie</param>
		/// <returns>La liste des installations qui correspondent</returns>
		IList<InstallationDO> FindByLocalSerialNumbers(IList<string> localSerialNumbers);

        /// <summary>
        /// Renvoi la listes des installations correspondant à une liste de numéros de série portable
        /// </summary>
		/// <param name="remoteSerialNumbers">Liste de numéro de série portable</param>
		/// <returns>la liste des installation correspodant aux critères</returns>
        IList<InstallationDO> FindByRemoteSerialNumbers(IList<string> remoteSerialNumbers);

        /// <summary>
        /// Renvoi la liste des installation correspondant à des numeros de série partiel
        /// Le début du numeros de série doit correspondre.
        /// </summary>
		/// <param name="partialSerialNumbers">Liste des numéros de série partiels</param>
		/// <returns>Liste des installations correspodantes aux critères</returns>
        IList<InstallationDO> FindByPartialLocalSerialNumbers(IList<string> partialSerialNumbers);
		#endregion

		#region Propriétés

		/// <summary>
		/// Hides IDAO.Update. Keep the signature identical so that one implicit implementation
		/// serves both interfaces.
		/// </summary>
		new void Update(InstallationDO dataObject);

		/// <summary>
		/// Supprime un installations de la base de donnée
		/// </summary>
		/// <param name="dataObject">installation à supprimer</param>
		new void Delete(InstallationDO dataObject);
		#endregion
	}
}
