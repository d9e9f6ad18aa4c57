namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
	/// <summary>
	/// NumberCorrespondent
	/// </summary>
	public enum NumberCorrespondent
    {
		/// <summary>
		/// Correspondent 1
		/// </summary>
		Correspondent1 = 0,

		/// <summary>
		/// Correspondent 2
		/// </summary>
		Correspondent2 = 1,

		/// <summary>
		/// Correspondent 3
		/// </summary>
		Correspondent3 = 2,

		/// <summary>
		/// Correspondent 4
		/// </summary>
		Correspondent4 = 3,

		/// <summary>
		/// Correspondent 5
		/// </summary>
		Correspondent5 = 4,

		/// <summary>
		/// Correspondent 6
		/// </summary>
		Correspondent6 = 5,

		/// <summary>
		/// Correspondent 7
		/// </summary>
		Correspondent7 = 6,

		/// <summary>
		/// Correspondent 8
		/// </summary>
		Correspondent8 = 7
    }
}
