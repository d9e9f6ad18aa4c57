using Braroren.Security.TwinLoad.Data.DAO.DataObject;
using System;
using System.Data.Objects;

namespace Braroren.Security.TwinLoad.Data.DAO
{
	/// <summary>
	/// Wraps the Entity Framework object context and its connection. Being IDisposable, it should
	/// be disposed once its work is done. BeginTransaction, CommitTransaction and
	/// RollbackTransaction are meant to be used as a pair within one unit of work, and
	/// IsTransactionInProgress lets callers check the state before committing or rolling back.
	/// </summary>
	public interface IDatabaseContext : System.IDisposable
	{
		#region Propriétés

		/// <value>Contexte de base de données par défaut</value>
		string DefaultContainerName { get; }

		#endregion

		#region Méthodes

		/// <summary>
		/// Ouvre le contexte "connecté" à la base de données
		/// </summary>
		void Open();

		/// <summary>
		/// Clos le contexte, fermant la connexion à la base de données
		/// </summary>
		void Close();

		/// <summary>
		/// Sauvegarde tous les objets modifiés en base de données
		/// </summary>
		void SaveChanges();

		/// <summary>
		/// Démarre une transaction en base
		/// </summary>
		void BeginTransaction();

		/// <summary>
		/// Valide la transaction en cours en base
		/// </summary>
		void CommitTransaction();

		/// <summary>
		/// Annule la transaction en cours en base
		/// </summary>
		void RollbackTransaction();

		/// <summary>
		/// Indique si une transaction est actuellement en cours
		/// </summary>
		/// <returns><code>True</code> si une transaction est en cours, <code>false</code> sinon</returns>
		bool IsTransactionInProgress();

		/// <summary>
		/// Renvoie le set ADO des entités d'un certain type de données
		/// </summary>
		/// <typeparam name="TEntity">Type de type de données des objets représentés par le set ADO (définit la table de la base auquel le jeu correspond)</typeparam>
		/// <returns>Un set ADO des données pour le type de données donné</returns>
		IObjectSet<TEntity> GetTable<TEntity>() where TEntity : class;

		/// <summary>
		/// Tente de récupérer un objet correspondant à un Data Object donné en base
		/// </summary>
		/// <param name="dataObject">Data Object représentant un objet entité à rechercher en bdd</param>
		/// <param name="entity">Entité trouvée, ou null si aucune entité n'a pu être trouvée en bdd</param>
		/// <returns>True si une entité a pu être trouvée, false sinon</returns>
		bool TryGetObject<TEntity>(IDataObject dataObject, out object entity) where TEntity : class;
		#endregion
	}
}
