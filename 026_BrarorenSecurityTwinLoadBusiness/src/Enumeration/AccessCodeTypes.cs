namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
	#region Enumeration

	/// <summary>
	/// AccessCodeTypes
	/// </summary>
	public enum AccessCodeTypes
	{
        /// <summary>
        /// Master
        /// </summary>
        Master = 0,

		/// <summary>
		/// Installer
		/// </summary>
		Installer = 1,

		/// <summary>
		/// Monitoring operator
		/// </summary>
		MonitoringOperator = 2,

		/// <summary>
		/// Video
		/// </summary>
		Video = 3,
		USER_NORMAL_LEVEL = 5,
		USER_HIGH_LEVEL = 6,
		ENGINEER = 7,
		MENU_ACCESS = 8,
		ValidateTestMode = 9
	}

	#endregion Enumeration
}
