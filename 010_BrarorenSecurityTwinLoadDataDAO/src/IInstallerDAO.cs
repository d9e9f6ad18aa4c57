using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using System;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Data.DAO
{
    /// <summary>
    /// Installer contract, even though the file is named IParameterDAO.cs. Every member redeclares
    /// an IDAO member with "new", so implementations have nothing extra to provide.
    /// </summary>
    public interface IInstallerDAO : IDAO<InstallerDO>
    {
		#region Méthodes

		/// <summary>
		/// Enregistre un Installer en base de données
		/// </summary>
		/// <param name="dataObject">Installer à Insérer.</param>
		new void Insert(InstallerDO dataObject);

        /// <summary>
        /// Renvoie tous les Installers en base de données
        /// </summary>
        /// <returns>Liste de toutes les Installers stockés en bdd</returns>
        new IList<InstallerDO> FindAll();

        /// <summary>
        /// Renvoie les Installers correspondants aux ids donnés en paramètres.
        /// La liste retournée peut contenir moins d'élements que le nombre d'ids donnés en paramètres, 
        /// si certains n'ont pu être retrouvés en bdd
        /// </summary>
        /// <param name="ids">Liste des identifiants des Installers à renvoyer</param>
        /// <returns>Installateurs correspondant aux ids donnés en paramètre</returns>
        new IList<InstallerDO> FindByIds(IList<Guid> ids);
		#endregion

		#region Propriétés

		/// <summary>
		/// Hides IDAO.Update. One implicit public method satisfies both IInstallerDAO and
		/// IDAO&lt;InstallerDO&gt;.
		/// </summary>
		new void Update(InstallerDO dataObject);

		/// <summary>
		/// Supprime un Installer de la base de donnée
		/// </summary>
		/// <param name="dataObject">Installer à supprimer</param>
		new void Delete(InstallerDO dataObject);
		#endregion
	}
}
