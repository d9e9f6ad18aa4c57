namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
	/// <summary>
	/// ResultCommunicationCode
	/// </summary>
	public enum ResultCommunicationCode
    {
        /// <summary>
        /// unknow.
        /// </summary>
        Unknow = 0,

        /// <summary>
        /// Done.
        /// </summary>
        Done = 1,

        /// <summary>
        /// Failed.
        /// </summary>
        Failed = 2,

		/// <summary>
		/// UnexceptedDisconnection.
		/// </summary>
		UnexceptedDisconnection = 3,

		/// <summary>
		/// NotImplemented.
		/// </summary>
		NotImplemented = 4,

		/// <summary>
		/// CommunicationRestricted.
		/// </summary>
		CommunicationRestricted = 5,
    }
}
