using System;

namespace Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Enum
{
	/// <summary>
	/// Error code returned by dongle
	/// </summary>
    public enum EnumError
    {
		/// <summary>
		/// No error
		/// </summary>
		NoError = 0,
		/// <summary>
		/// Error sending messages over low level
		/// </summary>
		ErrorSendMessage = 1,
		/// <summary>
		/// Error reading messages over low level
		/// </summary>
		ErrorReadMessage = 2,
		/// <summary>
		/// Product busy
		/// </summary>
		ErrorProductInLocalMode = 3,
		/// <summary>
		/// Payload size is too big
		/// </summary>
		ErrorBufferOverSize = 4,
		/// <summary>
		/// Ressource is not available
		/// </summary>
		ErrorRessourceInavailable = 5,
		/// <summary>
		/// The address of the destination device is incorrect
		/// </summary>
		ErrorAddressAlarmSystemUnknow = 6,
		/// <summary>
		/// Session timedout
		/// </summary>
		ErrorSessionTimeOut = 7,
		/// <summary>
		/// Secured session is invalid
		/// </summary>
		ErrorSessionFailed = 8,
		/// <summary>
		/// Data is not hosted in memory
		/// </summary>
		ErrorIdMemoryAreaUnknow = 9,
		/// <summary>
		/// Radio frequency issue
		/// </summary>
		ErrorRadio = 10,
		/// <summary>
		/// Unable to write the new firmware
		/// </summary>
        ErrorDongleFirmware = 11,
    }
}
