namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
	/// <summary>
	/// TypeCommandChannel
	/// </summary>
	public enum TypeCommandChannel
    {
		/// <summary>
		/// Light
		/// </summary>
		Light = 0,

		/// <summary>
		/// Radio Relay1
		/// </summary>
		Relay1 = 1,

		/// <summary>
		/// Radio Relay2
		/// </summary>
		Relay2 = 2,

		/// <summary>
		/// Radio Relay3
		/// </summary>
		Relay3 = 3,

		/// <summary>
		/// Radio Relay4
		/// </summary>
		Relay4 = 4,
		ChannelUndefined = 5,
		AlarmSystem = 6
    }
}
