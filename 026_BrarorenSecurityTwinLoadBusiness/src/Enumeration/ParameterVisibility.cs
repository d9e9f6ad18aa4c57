namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
	#region Enumeration

	/// <summary>
	/// ParameterVisibility
	/// </summary>
	public enum ParameterVisibility
	{
		/// <summary>
		/// Not visible
		/// </summary>
		NotVisible = 0,

		/// <summary>
		/// Read-Write
		/// </summary>
		ReadWrite = 1,

		/// <summary>
		/// Read-Only
		/// </summary>
		ReadOnly = 2,
		HiddenData = 3
	}

	#endregion Enumeration
}
