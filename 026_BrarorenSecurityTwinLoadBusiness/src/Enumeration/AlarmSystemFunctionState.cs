namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
	#region Enumeration

	/// <summary>
	/// AlarmSystemFunctionState
	/// </summary>
	public enum AlarmSystemFunctionState
	{
		/// <summary>
		/// Inactive
		/// </summary>
		Inactive = 0,

		/// <summary>
		/// Active
		/// </summary>
		Active = 1,
		Unknown = 2
	}

	#endregion Enumeration
}
