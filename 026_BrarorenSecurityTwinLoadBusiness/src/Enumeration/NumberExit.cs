namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
    /// <summary>
    /// NumberExit
    /// </summary>
    public enum NumberExit
    {
        /// <summary>
        /// Exit 1.
        /// </summary>
        Exit1 = 0,
		
		/// <summary>
		/// Exit2
		/// </summary>
		Exit2 = 1,
		
		/// <summary>
		/// Exit3
		/// </summary>
		Exit3 = 2,

		/// <summary>
		/// Exit4
		/// </summary>
		Exit4 = 3,

		/// <summary>
		/// Exit5
		/// </summary>
		Exit5 = 4,

		/// <summary>
		/// Exit6
		/// </summary>
		Exit6 = 5,

		/// <summary>
		/// Exit7
		/// </summary>
		Exit7 = 6,

		/// <summary>
		/// Exit8
		/// </summary>
		Exit8 = 7
    }
}
