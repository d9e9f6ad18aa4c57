namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
	#region Enumeration

	/// <summary>
	/// ContactCivility
	/// </summary>
	public enum ContactCivility
	{
		/// <summary>
		/// Mr
		/// </summary>
		Mr = 0,

		/// <summary>
		/// Mrs
		/// </summary>
		Mrs = 1,
	}

	#endregion Enumeration
}
