/*
 * Declares the P/Invoke entry points into the dongle's native library, each bound with the C
 * calling convention and passing buffers as raw IntPtr values. Every entry point except
 * GetMediaCom takes the dongle id as its first argument. Many also take a timeout in seconds. Most
 * report success as a bool, while GetLastError returns an EnumError for a given dongle id.
 */
#region DLLImports

using System;
using System.Runtime.InteropServices;

using Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Enum;
using Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Struct;

#endregion

namespace Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop
{
    /// <summary>
    /// Entry points of the dongle's native library. Every pointer is a block allocated by the
    /// caller (see Unmanaged), except the data block returned by ReadBlocData, which stays owned by
    /// the library.
    /// </summary>
    internal static class NativeMethods
    {
        #region Attributes

        /// <summary>
        /// Name of the native library: TwinDongle.dll on Windows, libTwinDongle.so under Mono.
        /// </summary>
        private const string DLL_NAME = "TwinDongle";

        #endregion

        #region Methods

        /// <summary>
        /// Cdecl must match how the library exports these functions; a mismatch unbalances the
        /// stack on 32-bit processes. The count is a byte, so at most 255 entries can be requested.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int GetMediaCom(IntPtr mediaInfoTab, byte count);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int GetDevicesInfo(byte idDongle, IntPtr deviceInfoTab, byte count, uint timeOutSessionSec);

        /// <summary>
        /// A managed bool return is marshalled by default as a 4-byte Win32 BOOL, so the native
        /// side has to return an int-sized value.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool OpenSession(byte idDongle, IntPtr codesAccess, IntPtr addressDest, IntPtr reponseAccessTelegestion, uint timeOutSession);

        /// <summary>
        /// This is the library's own per-dongle error query, not the Win32 GetLastError, and none
        /// of these imports sets SetLastError.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        internal static extern EnumError GetLastError(byte idDongle);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool CloseSession(byte idDongle);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool GetVersion(byte idDongle, IntPtr reponseVersionLogiciel, uint timeOutSessionSec);

        /// <summary>
        /// The struct comes back by value, so its managed layout has to match the native one field
        /// for field.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        internal static extern ReponseProgressStatus LaunchProgressStatus(byte idDongle, IntPtr reponseProgressStatus);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool ReadBlocData(byte idDongle, IntPtr dataPtrOut, IntPtr dataSizeOut, ushort idZone, IntPtr addressDest, uint timeOutSessionSec);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool WriteBlocData(byte idDongle, IntPtr data, uint dataSize, ushort idZone, IntPtr addressDest, uint timeOutSessionSec);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool StopCommandInProgress(byte idDongle);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool GetDate(byte idDongle, IntPtr dateInova, uint timeOutSessionSec);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool SetDate(byte idDongle, IntPtr dateInova, uint timeOutSessionSec);

        /// <summary>
        /// The length is a byte, which limits a command or path passed through these calls to 255
        /// bytes.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool SendCommand(byte idDongle, IntPtr command, byte length, uint timeOutSessionSec);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        internal static extern bool UpdateFirmwareDongle(byte idDongle, IntPtr path, byte length, uint timeOutSessionSec);

        #endregion
    }
}
