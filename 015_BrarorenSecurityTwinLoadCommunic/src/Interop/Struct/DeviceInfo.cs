#region DLLImports

using System.Runtime.InteropServices;

#endregion

namespace Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Struct
{
	/// <summary>
	/// Wrapper for the information about a device
	/// </summary>
	public struct DeviceInfo
	{
		#region Attributes

		/// <summary>
		/// Index in the table sent by the dongle
		/// </summary>
		public byte IndexInova;

		/// <summary>
		/// Inova address of device
		/// </summary>
		[
			MarshalAs(
				UnmanagedType.ByValArray,
				SizeConst = NativeConstants.SIZE_ADR_INOVA)
		]
		public byte[] AddressInova;

		/// <summary>
		/// Hardware serial number
		/// </summary>
		public byte SerialNumber;

		#endregion
	}
}
