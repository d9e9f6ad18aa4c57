#region DLLImports

using System.Runtime.InteropServices;

#endregion

namespace Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Struct
{
	/// <summary>
	/// Wrapper for the codes required for the telegestion command
	/// </summary>
	public struct CodesAccess
	{
		#region Attributes

		/// <summary>
		/// Code maitre
		/// </summary>
		[
			MarshalAs(
				UnmanagedType.ByValArray,
				SizeConst = NativeConstants.SIZE_ACCESS_CODE)
		]
		public byte[] CodeMaitre;

		/// <summary>
		/// Code installateur
		/// </summary>
		[
			MarshalAs(
				UnmanagedType.ByValArray,
				SizeConst = NativeConstants.SIZE_ACCESS_CODE)
		]
		public byte[] CodeInstallateur;
 
		#endregion
	}
}
