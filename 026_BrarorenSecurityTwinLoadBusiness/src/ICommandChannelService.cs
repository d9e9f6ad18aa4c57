namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract
{
	using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
	using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
	using System;
	using System.Collections.Generic;

	#region Interface

	/// <summary>
	/// ICommandChannelService
	/// </summary>
	public interface ICommandChannelService : IService
	{
		#region Methodes

		/// <summary>
		/// Adds the specified command channel using transaction.
		/// </summary>
		/// <param name="commandChannel">The command channel.</param>
        void Add(CommandChannelBo commandChannel);

        /// <summary>
        /// Used by the import home function Adds the specified command channel using transaction.
        /// </summary>
        /// <param name="commandChannel">The command channel.</param>
        void AddFromImport(CommandChannelBo commandChannel);
        
        /// <summary>
		/// Removes the specified command channel using transaction.
		/// </summary>
		/// <param name="commandChannel">The command channel.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		void Remove(CommandChannelBo commandChannel, bool commitTransaction);

		/// <summary>
		/// Removes the specified command channel using transaction.
		/// </summary>
		/// <param name="commandChannel">The command channel.</param>
		void Remove(CommandChannelBo commandChannel);

		/// <summary>
		/// Finds the command channels by installation id.
		/// </summary>
		/// <param name="installationId">The installation id.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		/// <returns>
		/// A list of command channel
		/// </returns>
		IList<CommandChannelBo> FindByInstallationId(Guid installationId, bool commitTransaction);

		/// <summary>
		/// Finds the command channels by installation id.
		/// </summary>
		/// <param name="installationId">The installation id.</param>
		/// <returns>
		/// A list of command channel
		/// </returns>
		IList<CommandChannelBo> FindByInstallationId(Guid installationId);

        /// <summary>
		/// Finds the command channels by installation id.
		/// </summary>
		/// <param name="installationId">The installation id.</param>
		/// <returns>
		/// A list of command channel
		/// </returns>
        IList<CommandChannelBo> FindByInstallationIdAndTypeCommandDevice(Guid installationId, TypeCommandDevice typeCommandDevice, bool commitTransaction);

		/// <summary>
		/// Finds the command channels by Installation Id and Type command device.
		/// </summary>
		/// <param name="installationId">The installation id.</param>
		/// <returns>
		/// A list of command channel
		/// </returns>
		IList<CommandChannelBo> FindByInstallationIdAndTypeCommandDevice(Guid installationId, TypeCommandDevice typeCommandDevice);

		/// <summary>
		/// Sets the specified command channel using transaction.
		/// </summary>
		/// <param name="commandChannel">The command channel.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		void Set(CommandChannelBo commandChannel, bool commitTransaction);

		/// <summary>
		/// Sets the specified command channel using transaction.
		/// </summary>
		/// <param name="commandChannel">The command channel.</param>
		void Set(CommandChannelBo commandChannel);

		#endregion
	}

	#endregion Interface
}
