namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
	/// <summary>
	/// CommandReceptor (0) and Relay (1) are the values that
	/// ICommandChannelService.FindByInstallationIdAndTypeCommandDevice filters on.
	/// </summary>
	public enum TypeCommandDevice
	{
		/// <summary>
		/// CommandReceptor
		/// </summary>
		CommandReceptor = 0,

		/// <summary>
		/// Relay
		/// </summary>
		Relay = 1,
	}
}
