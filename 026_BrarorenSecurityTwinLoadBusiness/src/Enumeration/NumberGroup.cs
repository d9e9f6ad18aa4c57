namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
	/// <summary>
	/// NumberGroup
	/// </summary>
	public enum NumberGroup
    {
		/// <summary>
		/// Group 1
		/// </summary>
		Group1 = 0,

		/// <summary>
		/// Group 2
		/// </summary>
		Group2 = 1,

		/// <summary>
		/// Group 3
		/// </summary>
		Group3 = 2,

		/// <summary>
		/// Group 4
		/// </summary>
		Group4 = 3,

		/// <summary>
		/// Group 5
		/// </summary>
		Group5 = 4,

		/// <summary>
		/// Group 6
		/// </summary>
		Group6 = 5,

		/// <summary>
		/// Group 7
		/// </summary>
		Group7 = 6,

		/// <summary>
		/// Group 8
		/// </summary>
		Group8 = 7
    }
}
