namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
	/// <summary>
	/// CommunicationUserType
	/// </summary>
	public enum CommunicationUserType
    {
		/// <summary>
		/// Unknow.
		/// </summary>
        Unknow = -1,

        /// <summary>
        /// Master.
        /// </summary>
        Master = 0,

        /// <summary>
        /// Installer.
        /// </summary>
        Installer = 1,

        /// <summary>
        /// Monitoring operator.
        /// </summary>
        MonitoringOperator = 2,

        /// <summary>
        /// Client.
        /// </summary>
        Client = 3,
        Administrator = 4,
        Assistance = 5,
        Video = 6
    }
}
