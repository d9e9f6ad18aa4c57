namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract
{
	using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
	using System;
	using System.Collections.Generic;

	#region Interface

	/// <summary>
	/// IMonitoringOperatorService
	/// </summary>
	public interface IMonitoringOperatorService : IService
	{
		#region Methodes

		/// <summary>
		/// Adds the specified monitoring operator using transaction.
		/// </summary>
		/// <param name="monitoringOperator">The monitoring operator.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		void Add(MonitoringOperatorBo monitoringOperator, bool commitTransaction);

		/// <summary>
		/// Adds the specified monitoring operator using transaction.
		/// </summary>
		/// <param name="monitoringOperator">The monitoring operator.</param>
		void Add(MonitoringOperatorBo monitoringOperator);

		/// <summary>
		/// Sets the specified monitoring operator using transaction.
		/// </summary>
		/// <param name="monitoringOperator">The monitoring operator.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		void Set(MonitoringOperatorBo monitoringOperator, bool commitTransaction);

		/// <summary>
		/// Sets the specified monitoring operator using transaction.
		/// </summary>
		/// <param name="monitoringOperator">The monitoring operator.</param>
		void Set(MonitoringOperatorBo monitoringOperator);

		/// <summary>
		/// Finds all monitoring operators.
		/// </summary>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		/// <returns>
		/// A list of monitoring operator
		/// </returns>
		IList<MonitoringOperatorBo> FindAll(bool commitTransaction);

		/// <summary>
		/// Finds all monitoring operators.
		/// </summary>
		/// <returns>
		/// A list of monitoring operator
		/// </returns>
		IList<MonitoringOperatorBo> FindAll();

		/// <summary>
		/// Removes the specified monitoring operator using transaction.
		/// </summary>
		/// <param name="monitoringOperator">The monitoring operator.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		void Remove(MonitoringOperatorBo monitoringOperator, bool commitTransaction);

		/// <summary>
		/// Removes the specified monitoring operator using transaction.
		/// </summary>
		/// <param name="monitoringOperator">The monitoring operator.</param>
		void Remove(MonitoringOperatorBo monitoringOperator);

		/// <summary>
		/// Finds the monitoring operators by ids.
		/// </summary>
		/// <param name="ids">The ids.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		/// <returns>
		/// A list of monitoring operator
		/// </returns>
		IList<MonitoringOperatorBo> FindByIds(IList<Guid> ids, bool commitTransaction);

		/// <summary>
		/// Finds the monitoring operators by ids.
		/// </summary>
		/// <param name="ids">The ids.</param>
		/// <returns>
		/// A list of monitoring operator
		/// </returns>
		IList<MonitoringOperatorBo> FindByIds(IList<Guid> ids);

		#endregion Methodes
	}

	#endregion Interface
}
