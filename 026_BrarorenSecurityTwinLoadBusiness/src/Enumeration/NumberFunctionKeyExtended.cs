namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
	/// <summary>
	/// NumberFunctionKeyExtended
	/// </summary>
	public enum NumberFunctionKeyExtended
	{
		/// <summary>
		/// Key 1.
		/// </summary>
		Key1 = 0,

		/// <summary>
		/// Key 2.
		/// </summary>
		Key2 = 1,

		/// <summary>
		/// Key 3.
		/// </summary>
		Key3 = 2,

		/// <summary>
		/// Key 4.
		/// </summary>
		Key4 = 3,

		/// <summary>
		/// Key 5.
		/// </summary>
		Key5 = 4,

		/// <summary>
		/// Key 6.
		/// </summary>
		Key6 = 5,

		/// <summary>
		/// Key 7.
		/// </summary>
		Key7 = 6,

		/// <summary>
		/// Key 8.
		/// </summary>
		Key8 = 7
	}
}
