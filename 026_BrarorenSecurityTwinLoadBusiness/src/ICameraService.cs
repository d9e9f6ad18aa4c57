namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract
{
	using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
	using System;
	using System.Collections.Generic;

	#region Interface

	/// <summary>
	/// ICameraService
	/// </summary>
	public interface ICameraService : IService
	{
		#region Methodes

		/// <summary>
		/// Adds the specified camera using transaction.
		/// </summary>
		/// <param name="camera">The camera.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		void Add(CameraBo camera, bool commitTransaction);

		/// <summary>
		/// Adds the specified camera using transaction.
		/// </summary>
		/// <param name="camera">The camera.</param>
		void Add(CameraBo camera);

		/// <summary>
		/// Removes the specified camera using transaction.
		/// </summary>
		/// <param name="camera">The camera.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		void Remove(CameraBo camera, bool commitTransaction);

		/// <summary>
		/// Removes the specified camera using transaction.
		/// </summary>
		/// <param name="camera">The camera.</param>
		void Remove(CameraBo camera);

		/// <summary>
		/// Finds the cameras by installation id.
		/// </summary>
		/// <param name="installationId">The installation id.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		/// <returns>
		/// A list of camera
		/// </returns>
		IList<CameraBo> FindByInstallationId(Guid installationId, bool commitTransaction);

		/// <summary>
		/// Finds the cameras by installation id.
		/// </summary>
		/// <param name="installationId">The installation id.</param>
		/// <returns>
		/// A list of camera
		/// </returns>
		IList<CameraBo> FindByInstallationId(Guid installationId);

		/// <summary>
		/// Finds the cameras by installation id and uuid.
		/// </summary>
		/// <param name="installationId">The installation id.</param>
		/// <param name="uuid">The uuid.</param>
		/// <returns>
		/// A list of camera
		/// </returns>
		IList<CameraBo> FindByInstallationIdAndUuid(Guid installationId, string uuid);

		/// <summary>
		/// Sets the specified camera using transaction.
		/// </summary>
		/// <param name="camera">The camera.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		void Set(CameraBo camera, bool commitTransaction);

		/// <summary>
		/// Sets the specified camera using transaction.
		/// </summary>
		/// <param name="camera">The camera.</param>
		void Set(CameraBo camera);

		#endregion
	}

	#endregion Interface
}
