namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
	/// <summary>
	/// Success or failure when establishing a communication session
	/// </summary>
	public enum CommunicationSessionCode
	{
		/// <summary>
		/// Session established successfully. Connection ok
		/// </summary>
		Success,

		/// <summary>
		/// Failure : Incorrect access code
		/// </summary>
		IncorrectCode,

		/// <summary>
		/// Failure : A connection has already been established (Parallel communication path not allowed)
		/// </summary>
		ConnectionAlreadyOpened,

		/// <summary>
		/// Failure : Incorrect server address
		/// </summary>
		BadAccessMode,

		/// <summary>
		/// Failure : Incorrect requested peer address
		/// </summary>
		InvalidSerialNumber,

		/// <summary>
		/// Failure : The version (soft or stack) is not supported
		/// </summary>
		ProblemVersion,

		/// <summary>
		/// Failure : Error on connection
		/// </summary>
		ErrorConnection,

		/// <summary>
		/// Failure : TwinLoad is not connected
		/// </summary>
		TTDisconnected,

		/// <summary>
		/// Failure : Incorrect direction of communication
		/// </summary>
		ConnectionNotAllowed,

		/// <summary>
		/// Failure : TwinLoad outside the local communication PAN ID
		/// </summary>
		OutOfReach,
		NotSupported = 10,
		DongleError = 11,
		UnlimitedTimeReached = 12
	}
}
