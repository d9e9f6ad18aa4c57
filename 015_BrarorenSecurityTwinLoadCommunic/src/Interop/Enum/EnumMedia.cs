using System;

namespace Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Enum
{
	/// <summary>
	/// Wrapper for the type of media
	/// </summary>
    public enum EnumMedia
    {
		/// <summary>
		/// Local media (dongle)
		/// </summary>
        MediaLocal = 0x00,
		/// <summary>
		/// Radio media (transceiver)
		/// </summary>
		MediaRadio = 0x01,
		/// <summary>
		/// Undefined type of media
		/// </summary>
        MediaUndefined = 0xFF
    }
}
