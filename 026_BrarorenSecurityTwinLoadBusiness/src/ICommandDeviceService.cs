namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract
{
	using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
	using System;
	using System.Collections.Generic;

	#region Interface

	/// <summary>
	/// ICommandDeviceService
	/// </summary>
	public interface ICommandDeviceService : IService
	{
		#region Methodes

		/// <summary>
		/// Adds the specified command device using transaction.
		/// </summary>
		/// <param name="commandDevice">The command device.</param>
        void Add(CommandDeviceBo commandDevice);

        /// <summary>
        /// Used by import home function Adds the specified command device using transaction.
        /// </summary>
        /// <param name="commandDevice">The command device.</param>
        void AddFromImport(CommandDeviceBo commandDevice);
        
        /// <summary>
		/// Removes the specified command device using transaction.
		/// </summary>
		/// <param name="commandDevice">The command device.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		void Remove(CommandDeviceBo commandDevice, bool commitTransaction);

		/// <summary>
		/// Removes the specified command device using transaction.
		/// </summary>
		/// <param name="commandDevice">The command device.</param>
		void Remove(CommandDeviceBo commandDevice);

		/// <summary>
		/// Finds the command devices by command channel id.
		/// </summary>
		/// <param name="commandDeviceId">The command channel id.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		/// <returns>
		/// A list of command device
		/// </returns>
		IList<CommandDeviceBo> FindByCommandChannelId(Guid commandDeviceId, bool commitTransaction);

		/// <summary>
		/// Finds the command devices by command channel id.
		/// </summary>
		/// <param name="commandDeviceId">The command channel id.</param>
		/// <returns>
		/// A list of command device
		/// </returns>
		IList<CommandDeviceBo> FindByCommandChannelId(Guid commandDeviceId);

		/// <summary>
		/// Sets the specified command device using transaction.
		/// </summary>
		/// <param name="commandDevice">The command device.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		void Set(CommandDeviceBo commandDevice, bool commitTransaction);

		/// <summary>
		/// Sets the specified command device using transaction.
		/// </summary>
		/// <param name="commandDevice">The command device.</param>
		void Set(CommandDeviceBo commandDevice);

		#endregion
	}

	#endregion Interface
}
