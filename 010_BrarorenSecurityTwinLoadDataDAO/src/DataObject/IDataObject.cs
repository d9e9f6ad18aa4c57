using System;

namespace Braroren.Security.TwinLoad.Data.DAO.DataObject
{
    /// <summary>
    /// Base of every entity. FindByIds and TryGetObject identify rows by this Guid alone.
    /// </summary>
    public interface IDataObject
    {
		#region Propriétés

		/// <value>Identifiant de la ligne dans la table</value>
		Guid Id { get; }

		#endregion
	}
}
