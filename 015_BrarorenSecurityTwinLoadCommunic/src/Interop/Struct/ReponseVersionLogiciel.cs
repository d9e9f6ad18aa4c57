#region DLLImports

using System.Runtime.InteropServices;

#endregion

namespace Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Struct
{
	/// <summary>
	/// Wrapper for the response of the version command
	/// </summary>
	public struct ReponseVersionLogiciel
	{
		#region Attributes

		/// <summary>
		/// Dongle index
		/// </summary>
		public byte IndexUsb;

		/// <summary>
		/// Firmware version
		/// </summary>
		[
			MarshalAs(
				UnmanagedType.ByValArray,
				SizeConst = NativeConstants.SIZE_NUM_VERSION)
		]
		public byte[] Applicatif;

		/// <summary>
		/// Telegestion version (transceiver)
		/// </summary>
		public byte Transcap;

		/// <summary>
		/// Telegestion version (dongle)
		/// </summary>
		[
			MarshalAs(
				UnmanagedType.ByValArray,
				SizeConst = NativeConstants.SIZE_NUM_VERSION)
		]
		public byte[] StackUsb;

		#endregion
	}
}
