#region Using Directives

using Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Enum;


#endregion

namespace Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Struct
{
	/// <summary>
	/// Wrapper for the response of progress update command
	/// </summary>
	public struct ReponseProgressStatus
	{
		#region Attributes

		/// <summary>
		/// Iteration number in the update process
		/// </summary>
		public ushort CurrentBlock;

		/// <summary>
		/// Number of iterations for the update process
		/// </summary>
		public ushort TotalBlock;

		/// <summary>
		/// Error returned by the dongle
		/// </summary>
		public EnumError ErrorCode;

		/// <summary>
		/// Firmware state
		/// </summary>
		public EnumFirmwareState FirmwareState;

		#endregion
	}
}
