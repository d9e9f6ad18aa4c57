/*
 * Lists the firmware states the dongle reports, read back through
 * ReponseProgressStatus.FirmwareState together with block counts and an error code.
 */
using System;

namespace Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Enum
{
	/// <summary>
	/// State code returned by dongle
	/// </summary>
	public enum EnumFirmwareState
    {
		FirmwareInitializing = 0,
		FirmwareScanning = 1,
		FirmwareUpdateMode = 2,
		FirmwareQuerying = 3,
		FirmwareEncodingBinary = 4,
		FirmwareErasingOldCode = 5,
		FirmwareWritingNewCode = 6,
		FirmwareVerifyingCode = 7,
		FirmwareDeviceReset = 8,
    }
}
