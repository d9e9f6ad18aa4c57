namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract
{
	using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
	using System;
	using System.Collections.Generic;

	#region Interface

	/// <summary>
	/// IMemoryAreaService
	/// </summary>
	public interface IMemoryAreaService : IService
	{
		#region Methodes

		/// <summary>
		/// Adds the specified memory area using transaction.
		/// </summary>
		/// <param name="memoryArea">The memory area.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		void Add(MemoryAreaBo memoryArea, bool commitTransaction, bool updateDateLastLogin);

		/// <summary>
		/// Adds the specified memory area using transaction.
		/// </summary>
		/// <param name="memoryArea">The memory area.</param>
		void Add(MemoryAreaBo memoryArea);

		/// <summary>
		/// Removes the specified memory area using transaction.
		/// </summary>
		/// <param name="memoryArea">The memory area.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		void Remove(MemoryAreaBo memoryArea, bool commitTransaction);

		/// <summary>
		/// Removes the specified memory area using transaction.
		/// </summary>
		/// <param name="memoryArea">The memory area.</param>
		void Remove(MemoryAreaBo memoryArea);

		/// <summary>
		/// Finds the memory areas by device id.
		/// </summary>
		/// <param name="deviceId">The device id.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		/// <returns>
		/// A list of memory area
		/// </returns>
		IList<MemoryAreaBo> FindByDeviceId(Guid deviceId, bool commitTransaction);

		/// <summary>
		/// Finds the memory areas by device id.
		/// </summary>
		/// <param name="deviceId">The device id.</param>
		/// <returns>
		/// A list of memory area
		/// </returns>
		IList<MemoryAreaBo> FindByDeviceId(Guid deviceId);

		/// <summary>
		/// Sets the specified memory area using transaction.
		/// </summary>
		/// <param name="memoryArea">The memory area.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		void Set(MemoryAreaBo memoryArea, bool commitTransaction);

		/// <summary>
		/// Sets the specified memory area using transaction.
		/// </summary>
		/// <param name="memoryArea">The memory area.</param>
		void Set(MemoryAreaBo memoryArea);

        #endregion
	}

	#endregion Interface
}
