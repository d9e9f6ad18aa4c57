#region DLLImports


#endregion

namespace Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Struct
{
	/// <summary>
	/// Wrapper for the response of the telegestion command
	/// </summary>
	public struct ReponseAccessTelegestion
	{
		#region Attributes

		/// <summary>
		/// State of connection
		/// </summary>
		public byte EtatConnexion;

		/// <summary>
		/// Type of user
		/// </summary>
		public byte TypeUtilisateur;

		#endregion
	}
}
