namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration
{
	using System;

	/// <summary>
	/// Status of communication action
	/// </summary>
	public enum ActionCommunicationStatus
	{
		/// <summary>
		/// Action created, may be processed
		/// </summary>
		Idle,

		/// <summary>
		/// The action is processed by the communication action worker thread
		/// </summary>
		InProgress,

		/// <summary>
		/// The action was aborted before being finished succesfully
		/// </summary>
		Aborted,

		/// <summary>
		/// The action was processed completely before reaching a timeout
		/// </summary>
		Done
	}
}
