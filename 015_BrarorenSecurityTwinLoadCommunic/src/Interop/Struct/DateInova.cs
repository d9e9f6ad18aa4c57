#region DLLImports

using System.Runtime.InteropServices;

#endregion

namespace Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Struct
{
	/// <summary>
	/// Wrapper for the date
	/// </summary>
	public struct DateInova
	{
		#region Attributes

		/// <summary>
		/// Day
		/// </summary>
		[
			MarshalAs(
				UnmanagedType.ByValArray,
				SizeConst = NativeConstants.SIZE_DATE_DEFAULT)
		]
		public byte[] Day;

		/// <summary>
		/// Month
		/// </summary>
		[
			MarshalAs(
				UnmanagedType.ByValArray,
				SizeConst = NativeConstants.SIZE_DATE_DEFAULT)
		]
		public byte[] Month;

		/// <summary>
		/// Year
		/// </summary>
		[
			MarshalAs(
				UnmanagedType.ByValArray,
				SizeConst = NativeConstants.SIZE_DATE_YEAR)
		]
		public byte[] Year;

		/// <summary>
		/// Hour
		/// </summary>
		[
			MarshalAs(
				UnmanagedType.ByValArray,
				SizeConst = NativeConstants.SIZE_DATE_DEFAULT)
		]
		public byte[] Hour;

		/// <summary>
		/// Minute
		/// </summary>
		[
			MarshalAs(
				UnmanagedType.ByValArray,
				SizeConst = NativeConstants.SIZE_DATE_DEFAULT)
		]
		public byte[] Minute;

		#endregion
	}
}
