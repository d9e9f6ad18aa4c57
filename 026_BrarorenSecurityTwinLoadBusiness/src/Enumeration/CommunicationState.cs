namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
	/// <summary>
	/// CommunicationState
	/// </summary>
	public enum CommunicationState
    {
		/// <summary>
		/// Connection in progress.
		/// </summary>
		Connecting,

        /// <summary>
        /// Connected.
        /// </summary>
        Connected,

		/// <summary>
		/// Disconnection in progress.
		/// </summary>
		Disconnecting,

        /// <summary>
        /// Not connected.
        /// </summary>
        Disconnected,
    }
}
