#region Using Directives

using Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Enum;

using System.Runtime.InteropServices;

#endregion

namespace Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Struct
{
	/// <summary>
	/// Wrapper for the information about a media
	/// </summary>
	public struct MediaInfo
    {
		#region Attributes

		/// <summary>
		/// Dongle index
		/// </summary>
        public byte IndexUsb;

		/// <summary>
		/// Dongle name
		/// </summary>
		[
			MarshalAs(
				UnmanagedType.ByValArray,
				SizeConst = NativeConstants.NAME_SIZE)
		]
		public byte[] Name;

		/// <summary>
		/// Type of media
		/// </summary>
		public EnumMedia Media;

		/// <summary>
		/// Inova address
		/// </summary>
		[
			MarshalAs(
				UnmanagedType.ByValArray,
				SizeConst = NativeConstants.SIZE_ADR_INOVA)
		]
		public byte[] AddressInova;

		#endregion
    }
}
