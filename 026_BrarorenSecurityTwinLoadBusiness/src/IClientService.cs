namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract
{
	using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
	using System;
	using System.Collections.Generic;

	#region Interface

	/// <summary>
	/// IClientService
	/// </summary>
	public interface IClientService : IService
	{
		#region Methodes

		/// <summary>
		/// Adds the specified client using transaction.
		/// </summary>
		/// <param name="client">The client.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		void Add(ClientBo client, bool commitTransaction);

		/// <summary>
		/// Adds the specified client using transaction.
		/// </summary>
		/// <param name="client">The client.</param>
		void Add(ClientBo client);

		/// <summary>
		/// Sets the specified client using transaction.
		/// </summary>
		/// <param name="client">The client.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		void Set(ClientBo client, bool commitTransaction);

		/// <summary>
		/// Sets the specified client using transaction.
		/// </summary>
		/// <param name="client">The client.</param>
		void Set(ClientBo client);

		/// <summary>
		/// Finds all clients.
		/// </summary>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		/// <returns>
		/// A list of client
		/// </returns>
		IList<ClientBo> FindAll(bool commitTransaction);

		/// <summary>
		/// Finds all clients.
		/// </summary>
		/// <returns>
		/// A list of client
		/// </returns>
		IList<ClientBo> FindAll();

		/// <summary>
		/// Removes the specified client using transaction.
		/// </summary>
		/// <param name="client">The client.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		void Remove(ClientBo client, bool commitTransaction);

		/// <summary>
		/// Removes the specified client using transaction.
		/// </summary>
		/// <param name="client">The client.</param>
		void Remove(ClientBo client);

		/// <summary>
		/// Finds the clients by ids.
		/// </summary>
		/// <param name="ids">The ids.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		/// <returns>
		/// A list of client
		/// </returns>
		IList<ClientBo> FindByIds(IList<Guid> ids, bool commitTransaction);

		/// <summary>
		/// Finds the clients by ids.
		/// </summary>
		/// <param name="ids">The ids.</param>
		/// <returns>
		/// A list of client
		/// </returns>
		IList<ClientBo> FindByIds(IList<Guid> ids);

		/// <summary>
		/// Finds the clients by geographical data.
		/// </summary>
		/// <param name="firstName">The first name.</param>
		/// <param name="lastName">The last name.</param>
		/// <param name="address">The address.</param>
		/// <param name="postalCode">The postal code.</param>
		/// <param name="city">The city.</param>
		/// <param name="country">The country.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		/// <returns>
		/// A list of client
		/// </returns>
		IList<ClientBo> FindByGeographicalData(string firstName, string lastName, string address, string postalCode, string city, string country, bool commitTransaction);

		/// <summary>
		/// Finds the clients by geographical data.
		/// </summary>
		/// <param name="firstName">The first name.</param>
		/// <param name="lastName">The last name.</param>
		/// <param name="address">The address.</param>
		/// <param name="postalCode">The postal code.</param>
		/// <param name="city">The city.</param>
		/// <param name="country">The country.</param>
		/// <returns>
		/// A list of client
		/// </returns>
		IList<ClientBo> FindByGeographicalData(string firstName, string lastName, string address, string postalCode, string city, string country);

		#endregion
	}

	#endregion Interface
}
