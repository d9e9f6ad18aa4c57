using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Data.DAO
{
	/// <summary>
	/// Generic data access contract shared by every table-specific interface. TEntity must
	/// implement IDataObject, so each entity exposes a Guid Id, which FindByIds relies on.
	/// Implementations perform their reads and writes through Context, so Context must be assigned
	/// before any method is called.
	/// </summary>
	public interface IDAO<TEntity> where TEntity : IDataObject
	{
		#region Propriétés

		/// <value>Contexte de base de données utilisé pour interagir avec la base.</value>
		IDatabaseContext Context { get; set; }

		#endregion

		#region Méthodes

		/// <summary>
		/// Enregistre une entité en base de données
		/// </summary>
		/// <param name="dataObject">Entité à Insérer.</param>
		void Insert(TEntity dataObject);

		/// <summary>
		/// Renvoie toutes les entités en base de données
		/// </summary>
		/// <returns>Liste de toutes les entités stockées en bdd</returns>
		IList<TEntity> FindAll();
	
		/// <summary>
		/// Renvoie les entités correspondants aux ids donnés en paramètres.
		/// La liste retournée peut contenir moins d'élements que le nombre d'ids donnés en paramètres, 
		/// si certains n'ont pu être retrouvés en bdd
		/// </summary>
		/// <param name="ids">Liste des identifiants des entités à renvoyer</param>
		/// <returns>Entités correspondant aux ids donnés en paramètre</returns>
		IList<TEntity> FindByIds(IList<System.Guid> ids);

		/// <summary>
		/// Met à jour une entité en bdd
		/// </summary>
		/// <param name="dataObject">Entité à mettre à jour</param>
		void Update(TEntity dataObject);

		/// <summary>
		/// Supprime une entité de la base
		/// </summary>
		/// <param name="dataObject">Entité à supprimer</param>
		void Delete(TEntity dataObject);

		#endregion
	}
}
