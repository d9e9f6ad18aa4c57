namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract
{
	using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
	using System.Collections.Generic;

	#region Interface

	/// <summary>
	/// IParameterSoftService
	/// </summary>
	public interface IParameterSoftService : IService
	{
		#region Methodes

		/// <summary>
		/// Adds the specified parameter soft using transaction.
		/// </summary>
		/// <param name="parameterSoft">The parameter soft.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		void Add(ParameterSoftBo parameterSoft, bool commitTransaction);

		/// <summary>
		/// Adds the specified parameter soft using transaction.
		/// </summary>
		/// <param name="parameterSoft">The parameter soft.</param>
		void Add(ParameterSoftBo parameterSoft);

		/// <summary>
		/// Removes the specified parameter soft using transaction.
		/// </summary>
		/// <param name="parameterSoft">The parameter soft.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		void Remove(ParameterSoftBo parameterSoft, bool commitTransaction);

		/// <summary>
		/// Removes the specified parameter soft using transaction.
		/// </summary>
		/// <param name="parameterSoft">The parameter soft.</param>
		void Remove(ParameterSoftBo parameterSoft);

		/// <summary>
		/// Finds all parameter softs.
		/// </summary>
		/// <returns>
		/// A list of parameter soft
		/// </returns>
		IList<ParameterSoftBo> FindAll();

		/// <summary>
		/// Finds all parameter softs.
		/// </summary>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		/// <returns>
		/// A list of parameter soft
		/// </returns>
		IList<ParameterSoftBo> FindAll(bool commitTransaction);

		/// <summary>
		/// Sets the specified parameter soft using transaction.
		/// </summary>
		/// <param name="parameterSoft">The parameter soft.</param>
		/// <param name="commitTransaction">Execute in commit mode the transaction</param>
		void Set(ParameterSoftBo parameterSoft, bool commitTransaction);

		/// <summary>
		/// Sets the specified parameter soft using transaction.
		/// </summary>
		/// <param name="parameterSoft">The parameter soft.</param>
		void Set(ParameterSoftBo parameterSoft);

		#endregion
	}

	#endregion Interface
}
