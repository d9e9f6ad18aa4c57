namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
	/// <summary>
	/// NumberFunctionKey
	/// </summary>
	public enum NumberFunctionKey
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
		Unknown = 4
    }
}
