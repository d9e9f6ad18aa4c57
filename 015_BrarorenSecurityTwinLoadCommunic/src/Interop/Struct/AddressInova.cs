#region DLLImports

using System.Runtime.InteropServices;

#endregion

namespace Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Struct
{
	/// <summary>
	/// Wrapper for an Inova address
	/// </summary>
	public struct AddressInova
	{
		#region Attributes

		/// <summary>
		/// Address
		/// </summary>
		[
			MarshalAs(
				UnmanagedType.ByValArray,
				SizeConst = NativeConstants.SIZE_ADR_INOVA)
		]
		public byte[] Address;

		#endregion
	}
}
