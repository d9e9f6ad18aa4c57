namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
	/// <summary>
	/// ActionCommunicationType
	/// </summary>
	public enum ActionCommunicationType
	{
		/// <summary>
		/// UnknowAction
		/// </summary>
		UnknowAction,

		/// <summary>
		/// ReadAction
		/// </summary>
		ReadAction,

		/// <summary>
		/// WriteAction
		/// </summary>
		WriteAction,

		/// <summary>
		/// SendCommandAction
		/// </summary>
		SendCommandAction
	}
}
