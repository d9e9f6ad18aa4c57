namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
	/// <summary>
	/// RelayConfiguration
	/// </summary>
	public enum RelayConfiguration
    {
		/// <summary>
		/// Configuration 1.
		/// </summary>
		Configuration1 = 0,
		
		/// <summary>
		/// Configuration 2.
		/// </summary>
		Configuration2 = 1
    }
}
