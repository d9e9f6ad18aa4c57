/*
 * Wraps a native dongle library so callers can do seven kinds of work: list attached media and the
 * devices a dongle reaches, open and close sessions, read and write data blocks, read and set a
 * device clock, send text commands, and flash dongle firmware. Most public methods that exchange
 * data follow one path: log the call, validate arguments, copy managed structs or arrays into
 * unmanaged buffers through Unmanaged, call the matching NativeMethods entry, copy any output
 * buffer back, free every buffer in a finally block, then log the result. Overloads without a
 * timeout pass TIMEOUT_SESSION. The class holds no instance state, and only the static logger is
 * shared. Nothing here tracks whether a session is open, so the caller passes idDongle to every
 * call and must pair OpenSession with CloseSession itself.
 */
using Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop;
using Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Enum;
using Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Struct;
using log4net;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Braroren.Security.TwinLoad.Communication.Concrete.Dongle
{
    /// <summary>
    /// Every method works only from its arguments and the static constants, so one instance can
    /// serve any number of dongles.
    /// </summary>
    public class DongleService
    {
        #region Fields

        /// <summary>
        /// One logger shared by all instances under a fixed name. Info messages are built only when
        /// IsInfoEnabled is true, while argument errors are always logged at Error level just
        /// before the matching throw.
        /// </summary>
        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Communication.Concrete.Dongle");

        /// <summary>
        /// Capacity of the MediaInfo array handed to the native listing call, so GetMediaCom can
        /// report at most five entries.
        /// </summary>
        private const int NUMBER_MEDIAINFO = 5;

        /// <summary>
        /// Capacity of the DeviceInfo array for GetDevicesInfo, so one call can report at most
        /// twenty devices.
        /// </summary>
        private const int NUMBER_DEVICEINFO = 20;

        /// <summary>
        /// Default timeout of 10 used by every overload that omits one; the parameter it fills is
        /// named in seconds.
        /// </summary>
        private const int TIMEOUT_SESSION = 10;

        #endregion


        #region Methods

        /// <summary>
        /// Lists attached media. Returns null, not an empty list, when the native call reports zero
        /// or less, so callers must check for null as well as for an empty result.
        /// </summary>
        public IList<MediaInfo> GetMediaCom()
        {
            IList<MediaInfo> listeMediaCom = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "GetMediaCom called.");
            }

            MediaInfo[] mediaInfoTab = new MediaInfo[NUMBER_MEDIAINFO];

            // Slots are stamped with their own index, 0 to 4, before the call. The filter below
            // keeps every slot whose IndexUsb is not 255 afterwards, so a slot that still holds
            // its stamp is kept.
            for (int i = 0; i < NUMBER_MEDIAINFO; i++)
            {
                mediaInfoTab[i] = new MediaInfo { IndexUsb = Convert.ToByte(i) };
            }

            // The array now lives in unmanaged memory that must be released; the try/finally that
            // follows frees it even if the native call or the copy back throws.
            IntPtr mediaInfoTabIntPtr = Unmanaged.CopyStructToUnmanagedMemory(mediaInfoTab);

            try
            {
                // The slot count goes to the native side as a byte (5 here). Only a positive
                // return triggers the copy back; the return value is not used as the number of
                // filled slots.
                if (NativeMethods.GetMediaCom(mediaInfoTabIntPtr, Convert.ToByte(mediaInfoTab.Length)) > 0)
                {
                    // Reads all five slots back, replacing the managed array with what the native
                    // side wrote.
                    mediaInfoTab = Unmanaged.CopyUnmanagedMemoryToStruct<MediaInfo>(mediaInfoTabIntPtr, mediaInfoTab.Length);

                    // Example: if the slots come back with IndexUsb 0, 1, 255, 255, 255, the list
                    // holds two entries, in slot order.
                    listeMediaCom = mediaInfoTab.Where(mi => mi.IndexUsb != Byte.MaxValue).ToList();
                }
            }
            finally
            {
                Unmanaged.Free(mediaInfoTabIntPtr);
            }

            if (m_Logger.IsInfoEnabled)
            {
                // A null result is logged as zero entries.
                m_Logger.Info(this.GetType().Name + " - " + "GetMediaCom returns " + (listeMediaCom != null ? listeMediaCom.Count : 0).ToString(CultureInfo.InvariantCulture) + " MediaInfo.");
            }

            return listeMediaCom;
        }

        public IList<DeviceInfo> GetDevicesInfo(byte idDongle)
        {
            // Same as the longer overload, with the default timeout.
            return this.GetDevicesInfo(idDongle, TIMEOUT_SESSION);
        }

        /// <summary>
        /// Lists devices reachable through dongle idDongle, using twenty pre-indexed DeviceInfo
        /// slots the same way GetMediaCom uses its five MediaInfo slots. Returns null when the
        /// native call returns zero or less.
        /// </summary>
        public IList<DeviceInfo> GetDevicesInfo(byte idDongle, uint timeOutSessionSec)
        {
            IList<DeviceInfo> listeInfoAppareil = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "GetDevicesInfo called with the parameter idDongle equal to " + idDongle.ToString(CultureInfo.InvariantCulture) + " and the parameter timeOutSessionSec equal to " + timeOutSessionSec.ToString(CultureInfo.InvariantCulture) + ".");
            }

            DeviceInfo[] deviceInfoTab = new DeviceInfo[NUMBER_DEVICEINFO];

            for (int i = 0; i < NUMBER_DEVICEINFO; i++)
            {
                deviceInfoTab[i] = new DeviceInfo { IndexInova = Convert.ToByte(i) };
            }

            IntPtr deviceInfoTabIntPtr = Unmanaged.CopyStructToUnmanagedMemory(deviceInfoTab);

            try
            {
                // The slot count goes as a byte (20) together with the timeout, and a positive
                // return is the only condition for reading the slots back.
                if (NativeMethods.GetDevicesInfo(idDongle, deviceInfoTabIntPtr, Convert.ToByte(deviceInfoTab.Length), timeOutSessionSec) > 0)
                {
                    deviceInfoTab = Unmanaged.CopyUnmanagedMemoryToStruct<DeviceInfo>(deviceInfoTabIntPtr, deviceInfoTab.Length);

                    // Slots whose IndexInova is 255 after the call are dropped. The rest,
                    // including any that still hold their pre-set index, are returned in slot
                    // order.
                    listeInfoAppareil = deviceInfoTab.Where(mi => mi.IndexInova != Byte.MaxValue).ToList();
                }
            }
            finally
            {
                Unmanaged.Free(deviceInfoTabIntPtr);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "GetDevicesInfo returns " + (listeInfoAppareil != null ? listeInfoAppareil.Count : 0).ToString(CultureInfo.InvariantCulture) + " DeviceInfo.");
            }

            return listeInfoAppareil;
        }

        public ReponseAccessTelegestion OpenSession(byte idDongle, IList<string> accessCodes, byte[] addressDestination)
        {
            // Opens a session with the default timeout; all validation happens in the longer
            // overload.
            return this.OpenSession(idDongle, accessCodes, addressDestination, TIMEOUT_SESSION);
        }

        /// <summary>
        /// Validates one or two access codes and a destination address of one to three bytes, packs
        /// the codes into two six-byte fields, then lets the native side fill a
        /// ReponseAccessTelegestion. The returned struct is the only report of the outcome: the
        /// native call's own return value is not examined, so success must be read from the
        /// struct's fields.
        /// </summary>
        public ReponseAccessTelegestion OpenSession(byte idDongle, IList<string> accessCodes, byte[] addressDestination, uint timeOutSession)
        {
            if (m_Logger.IsInfoEnabled)
            {
                // Code values are never logged, only how many were given; the address bytes are
                // logged as hex pairs such as 0A-1B-2C.
                string message = this.GetType().Name + " - "
                               + "OpenSession called with the parameter idDongle equal to " + idDongle.ToString(CultureInfo.InvariantCulture) + ", "
                               + "the parameter accessCodes equal to " + (accessCodes != null && accessCodes.Count > 0 ? accessCodes.Count.ToString(CultureInfo.InvariantCulture) + " hidden code(s)" : "empty ") + ", "
                               + "the parameter addressDestination equal to " + ((addressDestination != null && addressDestination.Length > 0) ? BitConverter.ToString(addressDestination) : "empty ") + " and "
                               + "the parameter timeOutSessionSec equal to " + timeOutSession.ToString(CultureInfo.InvariantCulture) + ".";

                m_Logger.Info(message);
            }

            #region Verification précondition

            if (accessCodes == null)
            {
                string message = this.GetType().Name + " - " + "Method OpenSession - " + "The parameter 'accessCodes' is null.";

                m_Logger.Error(message);

                throw new ArgumentNullException("accessCodes", "the parameter accessCodes is null");
            }

            if (accessCodes.Count == 0)
            {
                string message = this.GetType().Name + " - " + "Method OpenSession - " + "The parameter 'accessCodes' is empty.";

                m_Logger.Error(message);

                throw new ArgumentException("the parameter accessCodes is empty", "accessCodes");
            }

            // Accepted counts are therefore one or two. The two-code case below fills both fields,
            // the one-code case only the installer field.
            if (accessCodes.Count > 2)
            {
                string message = this.GetType().Name + " - " + "Method OpenSession - " + "The parameter 'accessCodes' is greater than " + 2 + ".";

                m_Logger.Error(message);

                throw new ArgumentOutOfRangeException("accessCodes", "the parameter accessCodes is greater than " + 2);
            }

            if (accessCodes.Count > 0)
            {
                for (int i = 0; i < accessCodes.Count; i++)
                {
                    // Six characters is the width of each code field built below, so a longer code
                    // could not fit.
                    if (accessCodes[i].Length > 6)
                    {
                        string message = this.GetType().Name + " - " + "Method OpenSession - " + "The parameter 'accessCodes' containt a acces code greater than 6.";

                        m_Logger.Error(message);

                        throw new ArgumentOutOfRangeException("accessCodes", "the parameter accessCodes containt a acces code greater than 6");
                    }

                    // Empty codes skip the numeric check. A non-empty code must parse as an Int32
                    // under the invariant culture; the parsed value is discarded and only the
                    // outcome matters, with overflow and bad format each turned into an
                    // ArgumentException.
                    if (accessCodes[i].Length > 0)
                    {
                        try
                        {
                            int id = Convert.ToInt32(accessCodes[i], CultureInfo.InvariantCulture);
                        }
                        catch (OverflowException)
                        {
                            string message = this.GetType().Name + " - " + "Method OpenSession - " + "The parameter 'accessCodes' is outside the range of the Int32 type.";

                            m_Logger.Error(message);

                            throw new ArgumentException("the parameter accessCodes is outside the range of the Int32 type", "accessCodes");
                        }
                        catch (FormatException)
                        {
                            string message = this.GetType().Name + " - " + "Method OpenSession - " + "The parameter 'accessCodes' is not in a recognizable format.";

                            m_Logger.Error(message);

                            throw new ArgumentException("the parameter accessCodes is not in a recognizable format", "accessCodes");
                        }
                    }
                }
            }

            // The destination address must hold one to three bytes. The same three checks appear
            // in ReadBlockData and WriteBlockData.
            if (addressDestination == null)
            {
                string message = this.GetType().Name + " - " + "Method OpenSession - " + "The parameter 'addressDestination' is null.";

                m_Logger.Error(message);

                throw new ArgumentNullException("addressDestination", "the parameter addressDestination is null");
            }

            if (addressDestination.Length == 0)
            {
                string message = this.GetType().Name + " - " + "Method OpenSession - " + "The parameter 'addressDestination' is empty.";

                m_Logger.Error(message);

                throw new ArgumentException("the parameter addressDestination is empty", "addressDestination");
            }

            if (addressDestination.Length > 3)
            {
                string message = this.GetType().Name + " - " + "Method OpenSession - " + "The parameter 'addressDestination' is greater than " + 3 + ".";

                m_Logger.Error(message);

                throw new ArgumentOutOfRangeException("addressDestination", "the parameter addressDestination is greater than " + 3);
            }

            #endregion

            CodesAccess codesAccess = new CodesAccess();

            // Both fields start as six bytes of 0xFF, so any position a code does not reach stays
            // 0xFF, and a field given no code is entirely 0xFF.
            byte[] codeMaitre = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };

            byte[] codeInstallateur = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };

            UTF8Encoding encoding = new UTF8Encoding();
            // With one code, it is treated as the installer code and the master field is left all
            // 0xFF.
            if (accessCodes.Count == 1)
            {
                codesAccess.CodeMaitre = codeMaitre;

                byte[] valeurSaisieCode = new byte[accessCodes[0].Length];
                // Each character becomes its digit value, not its character code: "4711" gives 04
                // 07 01 01 FF FF. A sign character that passed the Int32 check, as in "-12", fails
                // this per-character parse and throws.
                for (int j = 0; j < accessCodes[0].Length; j++)
                {
                    int val = 0;
                    if (Int32.TryParse(accessCodes[0][j].ToString(), out val))
                    {
                        valeurSaisieCode[j] = Convert.ToByte(val);
                    }
                    else
                    {
                        string message = this.GetType().Name + " - " + "Method OpenSession - " + "Attempted conversion of an access code failed.";

                        m_Logger.Error(message);

                        throw new ArgumentException("Attempted conversion of an access code failed.", "accessCodes");
                    }
                }
                // Copies the digit bytes to the start of the installer field; the length check
                // above keeps them within six.
                valeurSaisieCode.CopyTo(codeInstallateur, 0);
                codesAccess.CodeInstallateur = codeInstallateur;

                codesAccess.CodeMaitre = codeMaitre;
            }
            else if (accessCodes.Count == 2)
            {
                // With two codes, the first is the master code and the second the installer code.
                // Both are stored as UTF-8 character bytes rather than digit values, so "4711"
                // gives 34 37 31 31 FF FF, which is not the encoding the one-code path uses.
                encoding.GetBytes(accessCodes[0]).CopyTo(codeMaitre, 0);
                codesAccess.CodeMaitre = codeMaitre;

                encoding.GetBytes(accessCodes[1]).CopyTo(codeInstallateur, 0);
                codesAccess.CodeInstallateur = codeInstallateur;
            }

            AddressInova addressDest = new AddressInova();
            // The address array is assigned as given; no padding to three bytes is done here.
            addressDest.Address = addressDestination;

            IntPtr codesAccessIntPtr = Unmanaged.CopyStructToUnmanagedMemory(codesAccess);
            IntPtr addressDestIntPtr = Unmanaged.CopyStructToUnmanagedMemory(addressDest);

            ReponseAccessTelegestion reponseAccessTelegestion = new ReponseAccessTelegestion();
            // An empty response struct is copied out so the native side gets a buffer of the right
            // size to fill.
            IntPtr reponseAccessTelegestionIntPtr = Unmanaged.CopyStructToUnmanagedMemory(reponseAccessTelegestion);

            try
            {
                // Fills the response buffer. The copy back on the next line runs whatever the
                // native call returned.
                NativeMethods.OpenSession(idDongle, codesAccessIntPtr, addressDestIntPtr, reponseAccessTelegestionIntPtr, timeOutSession);
                reponseAccessTelegestion = Unmanaged.CopyUnmanagedMemoryToStruct<ReponseAccessTelegestion>(reponseAccessTelegestionIntPtr);
            }
            finally
            {
                // All three buffers are released whether or not the native call or the copy back
                // threw.
                Unmanaged.Free(codesAccessIntPtr);
                Unmanaged.Free(addressDestIntPtr);
                Unmanaged.Free(reponseAccessTelegestionIntPtr);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name
                                + " - OpenSession returns a ReponseAccessTelegestion ["
                                + " {EtatConnexion : " + reponseAccessTelegestion.EtatConnexion + "}, "
                                + " {TypeUtilisateur : " + reponseAccessTelegestion.TypeUtilisateur + "} ]."
                                );
            }

            return reponseAccessTelegestion;
        }

        /// <summary>
        /// Returns the native error code for the dongle as an EnumError; no buffers are involved.
        /// </summary>
        public EnumError GetLastError(byte idDongle)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "GetLastError called.");
            }

            EnumError error = NativeMethods.GetLastError(idDongle);

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "GetLastError returns " + error.ToString() + ".");
            }

            return error;
        }

        /// <summary>
        /// Closes the session on the given dongle and returns the native result unchanged.
        /// </summary>
        public bool CloseSession(byte idDongle)
        {
            bool resultat = false;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "CloseSession called with the parameter idDongle " + idDongle.ToString(CultureInfo.InvariantCulture) + ".");
            }

            resultat = NativeMethods.CloseSession(idDongle);

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "CloseSession returns " + resultat.ToString() + ".");
            }

            return resultat;
        }

        public ReponseVersionLogiciel? GetVersion(byte idDongle)
        {
            // Default-timeout form of GetVersion.
            return this.GetVersion(idDongle, TIMEOUT_SESSION);
        }

        /// <summary>
        /// Reads the dongle's software version. A failing native call throws DongleException
        /// instead of returning null, so any value returned normally has HasValue true; the
        /// nullable type only matters to the logging below.
        /// </summary>
        public ReponseVersionLogiciel? GetVersion(byte idDongle, uint timeOutSessionSec)
        {
            ReponseVersionLogiciel? reponse = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "GetVersion called with the parameter idDongle equal to " + idDongle.ToString(CultureInfo.InvariantCulture) +
                                                          " and the parameter timeOutSessionSec equal to " + timeOutSessionSec.ToString(CultureInfo.InvariantCulture) + ".");
            }

            ReponseVersionLogiciel reponseVersionLogiciel = new ReponseVersionLogiciel();
            IntPtr reponseVersionLogicielIntPtr = Unmanaged.CopyStructToUnmanagedMemory(reponseVersionLogiciel);

            try
            {
                // A false return skips the copy back, logs, and throws, and the finally block
                // still frees the buffer.
                if (NativeMethods.GetVersion(idDongle, reponseVersionLogicielIntPtr, timeOutSessionSec))
                {
                    reponseVersionLogiciel = Unmanaged.CopyUnmanagedMemoryToStruct<ReponseVersionLogiciel>(reponseVersionLogicielIntPtr);

                    reponse = reponseVersionLogiciel;
                }
                else
                {
                    string message = this.GetType().Name + " - " + "Method GetVersion - " + "The native method failed.";

                    m_Logger.Error(message);

                    throw new DongleException("Method GetVersion - The native method failed.");
                }
            }
            finally
            {
                Unmanaged.Free(reponseVersionLogicielIntPtr);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "GetVersion returns "
                                                          + (reponse.HasValue ? "a ReponseVersionLogiciel with IndexUsb : " + reponse.Value.IndexUsb.ToString(CultureInfo.InvariantCulture) +
                                                                                ", Applicatif : " + (reponse.Value.Applicatif != null ? BitConverter.ToString(reponse.Value.Applicatif) : "null") +
                                                                                ", StackUsb : " + (reponse.Value.StackUsb != null ? BitConverter.ToString(reponse.Value.StackUsb) : "null") +
                                                                                "and Transcap : " + reponse.Value.Transcap.ToString(CultureInfo.InvariantCulture)
                                                                                : "null")
                                                          + ".");
            }

            return reponse;
        }

        /// <summary>
        /// Fetches a ReponseProgressStatus from the dongle. The value returned is always the struct
        /// copied back from the buffer: the native call's result is assigned to reponse first but
        /// is replaced two lines later, and no success check is made.
        /// </summary>
        public ReponseProgressStatus? LaunchProgressStatus(byte idDongle)
        {
            ReponseProgressStatus? reponse = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "LaunchProgressStatus called with the parameter idDongle equal to " + idDongle.ToString(CultureInfo.InvariantCulture) + ".");
            }

            ReponseProgressStatus reponseProgressStatus = new ReponseProgressStatus();

            IntPtr reponseProgressStatusIntPtr = Unmanaged.CopyStructToUnmanagedMemory(reponseProgressStatus);

            try
            {
                reponse = NativeMethods.LaunchProgressStatus(idDongle, reponseProgressStatusIntPtr);

                reponseProgressStatus = Unmanaged.CopyUnmanagedMemoryToStruct<ReponseProgressStatus>(reponseProgressStatusIntPtr);

                reponse = reponseProgressStatus;
            }
            finally
            {
                Unmanaged.Free(reponseProgressStatusIntPtr);
            }

            if (m_Logger.IsInfoEnabled)
            {
                // TotalBlock and CurrentBlock are logged side by side, so the log shows how far
                // the operation has got.
                m_Logger.Info(this.GetType().Name + " - " + "LaunchProgressStatus returns "
                                                          + (reponse.HasValue ? " TotalBlock : " + reponse.Value.TotalBlock.ToString(CultureInfo.InvariantCulture) +
                                                                                ", CurrentBlock : " + reponse.Value.CurrentBlock.ToString(CultureInfo.InvariantCulture) +
                                                                                ", ErrorCode : " + reponse.Value.ErrorCode.ToString() +
                                                                                " and FirmwareState : " + reponse.Value.FirmwareState.ToString()
                                                                                : "null")
                                                          + ".");
            }

            return reponse;
        }

        public byte[] ReadBlockData(byte idDongle, ushort idZone, byte[] addressDestination)
        {
            // Default-timeout form of ReadBlockData.
            return this.ReadBlockData(idDongle, idZone, addressDestination, TIMEOUT_SESSION);
        }

        /// <summary>
        /// Reads zone idZone from the device at addressDestination through dongle idDongle. Returns
        /// the block bytes, or throws DongleException if the native call reports failure, so it
        /// never returns null after a normal exit.
        /// </summary>
        public byte[] ReadBlockData(byte idDongle, ushort idZone, byte[] addressDestination, uint timeOutSessionSec)
        {
            byte[] resultat = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "ReadBlockData called with the parameter idDongle equal to " + idDongle.ToString(CultureInfo.InvariantCulture) + " , the parameter idZone equal to " + 
                                                          idZone.ToString(CultureInfo.InvariantCulture) + " the parameter addressDestination equal to " + (addressDestination != null ? BitConverter.ToString(addressDestination) : "null") + " and the parameter timeOutSessionSec equal to " + timeOutSessionSec.ToString(CultureInfo.InvariantCulture) + ".");
            }            

            if (addressDestination == null)
            {
                string message = this.GetType().Name + " - " + "Method ReadBlockData - " + "The parameter 'addressDestination' is null.";

                m_Logger.Error(message);

                throw new ArgumentNullException("addressDestination", "the parameter addressDestination is null");
            }

            if (addressDestination.Length == 0)
            {
                string message = this.GetType().Name + " - " + "Method ReadBlockData - " + "The parameter 'addressDestination' is empty.";

                m_Logger.Error(message);

                throw new ArgumentException("the parameter addressDestination is empty", "addressDestination");
            }

            if (addressDestination.Length > 3)
            {
                string message = this.GetType().Name + " - " + "Method ReadBlockData - " + "The parameter 'addressDestination' is greater than " + 3 + ".";

                m_Logger.Error(message);

                throw new ArgumentOutOfRangeException("addressDestination", "the parameter addressDestination is greater than " + 3);
            }

            // Two cells receive output from the native call: the address of the block (pointer
            // sized) and its size in bytes (int sized). The block is then copied from that address
            // for tailleDonnee bytes.
            IntPtr pointPtr = Marshal.AllocHGlobal(IntPtr.Size);

            // Receives the block length written by the native call.
            IntPtr tailleDonneePtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));

            IntPtr addressDestPtr = Unmanaged.CopyStructToUnmanagedMemory(addressDestination);

            try
            {
                if (NativeMethods.ReadBlocData(idDongle, pointPtr, tailleDonneePtr, idZone, addressDestPtr, timeOutSessionSec))
                {
                    // The length is read first because it sets how many bytes are copied from the
                    // block address.
                    int tailleDonnee = Unmanaged.CopyUnmanagedMemoryToStruct<int>(tailleDonneePtr);

                    // ReadIntPtr reads a pointer-sized value, matching the IntPtr.Size cell
                    // allocated above, so this works in both 32-bit and 64-bit processes. The
                    // memory at point is only read here and is not freed by this method.
                    IntPtr point = Marshal.ReadIntPtr(pointPtr);

                    // Copies tailleDonnee bytes into a new managed array; a length of 4 gives a
                    // four-byte result.
                    resultat = Unmanaged.CopyUnmanagedMemoryToStruct<byte>(point, tailleDonnee);
                }
                else
                {
                    string message = this.GetType().Name + " - " + "Method ReadBlockData - " + "The native method failed.";

                    m_Logger.Error(message);

                    throw new DongleException("Method ReadBlockData - The native method failed.");
                }
            }
            finally
            {
                // Frees the two output cells and the address copy; the block memory at point is
                // not among them.
                Unmanaged.Free(pointPtr);
                Unmanaged.Free(tailleDonneePtr);
                Unmanaged.Free(addressDestPtr);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "ReadBlockData returns " + (resultat != null ? BitConverter.ToString(resultat) : "null") + ".");
            }

            return resultat;
        }

        public bool WriteBlockData(byte idDongle, byte[] data, ushort idZone, byte[] addressDestination)
        {
            // Default-timeout form of WriteBlockData.
            return this.WriteBlockData(idDongle, data, idZone, addressDestination, TIMEOUT_SESSION);
        }

        /// <summary>
        /// Writes data to zone idZone of the device at addressDestination and returns the native
        /// success flag. Data must be non-empty and the address must be one to three bytes; no
        /// upper bound on the data length is checked here.
        /// </summary>
        public bool WriteBlockData(byte idDongle, byte[] data, ushort idZone, byte[] addressDestination, uint timeOutSessionSec)
        {
            bool resultat = false;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "WriteBlockData called with the parameter idDongle equal to " + idDongle.ToString(CultureInfo.InvariantCulture) + " , the parameter data equal to " + (data != null ? BitConverter.ToString(data) : "null") +
                                                          " , the parameter idZone equal to " + idZone.ToString(CultureInfo.InvariantCulture) + " the parameter addressDestination equal to " + (addressDestination != null ? BitConverter.ToString(addressDestination) : "null") + 
                                                          " and the parameter timeOutSessionSec equal to " + timeOutSessionSec.ToString(CultureInfo.InvariantCulture) + ".");
            }

            if (data == null)
            {
                string message = this.GetType().Name + " - " + "Method WriteBlockData - " + "The parameter 'data' is null.";

                m_Logger.Error(message);

                throw new ArgumentNullException("data", "the parameter data is null");
            }

            if (data.Length == 0)
            {
                string message = this.GetType().Name + " - " + "Method WriteBlockData - " + "The parameter 'data' is empty.";

                m_Logger.Error(message);

                throw new ArgumentException("the parameter data is empty", "data");
            }

            if (addressDestination == null)
            {
                string message = this.GetType().Name + " - " + "Method WriteBlockData - " + "The parameter 'addressDestination' is null.";

                m_Logger.Error(message);

                throw new ArgumentNullException("addressDestination", "the parameter addressDestination is null");
            }

            if (addressDestination.Length == 0)
            {
                string message = this.GetType().Name + " - " + "Method WriteBlockData - " + "The parameter 'addressDestination' is empty.";

                m_Logger.Error(message);

                throw new ArgumentException("the parameter addressDestination is empty", "addressDestination");
            }

            if (addressDestination.Length > 3)
            {
                string message = this.GetType().Name + " - " + "Method WriteBlockData - " + "The parameter 'addressDestination' is greater than " + 3 + ".";

                m_Logger.Error(message);

                throw new ArgumentOutOfRangeException("addressDestination", "the parameter addressDestination is greater than " + 3);
            }

            // Here tailleDonneePtr points at a copy of the data bytes themselves; the length
            // travels separately as a uint.
            IntPtr tailleDonneePtr = Unmanaged.CopyStructToUnmanagedMemory(data);

            IntPtr addressDestPtr = Unmanaged.CopyStructToUnmanagedMemory(addressDestination);

            try
            {
                // Convert.ToUInt32 on an array length, which is never negative, cannot fail.
                resultat = NativeMethods.WriteBlocData(idDongle, tailleDonneePtr, Convert.ToUInt32(data.Length), idZone, addressDestPtr, timeOutSessionSec);
            }
            finally
            {
                Unmanaged.Free(tailleDonneePtr);
                Unmanaged.Free(addressDestPtr);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "WriteBlockData returns " + resultat.ToString() + ".");
            }

            return resultat;
        }

        /// <summary>
        /// Asks the dongle to stop its current command and returns the native flag.
        /// </summary>
        public bool StopCommandInProgress(byte idDongle)
        {
            bool resultat = false;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "StopCommandInProgress called with the parameter idDongle equal to " + idDongle.ToString(CultureInfo.InvariantCulture) + ".");
            }

            resultat = NativeMethods.StopCommandInProgress(idDongle);

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "StopCommandInProgress returns " + resultat.ToString() + ".");
            }

            return resultat;
        }

        public DateTime GetDate(byte idDongle)
        {
            // Default-timeout form of GetDate.
            return this.GetDate(idDongle, TIMEOUT_SESSION);
        }

        /// <summary>
        /// Reads the device clock. Returns default(DateTime) when the native call fails, so a
        /// failure shows only as the minimum date, not as an exception. Seconds are always zero
        /// because no seconds field is read.
        /// </summary>
        public DateTime GetDate(byte idDongle, uint timeOutSessionSec)
        {
            DateTime resultat = default(DateTime);

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "GetDate called with the parameter idDongle equal to " + idDongle.ToString(CultureInfo.InvariantCulture) +
                                                          " and the parameter timeOutSessionSec equal to " + timeOutSessionSec.ToString(CultureInfo.InvariantCulture) + ".");
            }

            DateInova dateInova = new DateInova();
            // Raw memory of DateInova's size is allocated instead of copying a struct out, so its
            // content is undefined until the native call writes it; it is read only after a true
            // return.
            IntPtr dateInovaIntPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DateInova)));

            try
            {
                if (NativeMethods.GetDate(idDongle, dateInovaIntPtr, timeOutSessionSec))
                {
                    dateInova = Unmanaged.CopyUnmanagedMemoryToStruct<DateInova>(dateInovaIntPtr);

                    // Each field holds ASCII digits: a Month of 30 37 decodes to "07" and then 7.
                    // Values outside what DateTime accepts, such as a month of 13, make the
                    // constructor throw, and non-digit bytes make GetNumberFromBytes throw.
                    resultat = new DateTime(this.GetNumberFromBytes(dateInova.Year),
                                            this.GetNumberFromBytes(dateInova.Month),
                                            this.GetNumberFromBytes(dateInova.Day),
                                            this.GetNumberFromBytes(dateInova.Hour),
                                            this.GetNumberFromBytes(dateInova.Minute),
                                            0);
                }
            }
            finally
            {
                Unmanaged.Free(dateInovaIntPtr);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "GetDate returns " + resultat.ToString() + ".");
            }

            return resultat;
        }

        public bool SetDate(byte idDongle, DateTime date)
        {
            // Default-timeout form of SetDate.
            return this.SetDate(idDongle, date, TIMEOUT_SESSION);
        }

        /// <summary>
        /// Sets the device clock to the year, month, day, hour and minute of date; seconds and
        /// smaller parts are dropped. Returns the native success flag.
        /// </summary>
        public bool SetDate(byte idDongle, DateTime date, uint timeOutSessionSec)
        {
            bool resultat = false;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "SetDate called with the parameter idDongle equal to " + idDongle.ToString(CultureInfo.InvariantCulture) +
                                                          " the parameter date equal to " + date.ToString() + " and the parameter timeOutSessionSec equal to " + timeOutSessionSec.ToString(CultureInfo.InvariantCulture) + ".");
            }

            // Only the two exact sentinel values are rejected; any other date, even one a tick
            // after MinValue, is accepted.
            if (date == DateTime.MinValue || date == DateTime.MaxValue)
            {
                string message = this.GetType().Name + " - " + "Method SetDate - " + "The parameter 'date' is incorrect.";

                m_Logger.Error(message);

                throw new ArgumentException("The parameter 'date' is incorrect", "date");
            }

            // Each part is written as zero-padded ASCII digits, four for the year and two for the
            // rest, so hour 9 becomes "09", bytes 30 39.
            IntPtr dateInovaIntPtr = Unmanaged.CopyStructToUnmanagedMemory(new DateInova
                                                                            {
                                                                                Year = this.SetBytesFromNumber(date.Year, 4),
                                                                                Month = this.SetBytesFromNumber(date.Month, 2),
                                                                                Day = this.SetBytesFromNumber(date.Day, 2),
                                                                                Hour = this.SetBytesFromNumber(date.Hour, 2),
                                                                                Minute = this.SetBytesFromNumber(date.Minute, 2)
                                                                            });

            try
            {
                resultat = NativeMethods.SetDate(idDongle, dateInovaIntPtr, timeOutSessionSec);
            }
            finally
            {
                Unmanaged.Free(dateInovaIntPtr);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "SetDate returns " + resultat.ToString() + ".");
            }

            return resultat;
        }

        public bool SendCommand(byte idDongle, string command)
        {
            // Default-timeout form of SendCommand.
            return this.SendCommand(idDongle, command, TIMEOUT_SESSION);
        }

        /// <summary>
        /// Sends a text command and returns the native flag. Null and empty commands are rejected,
        /// and the command text is written to the log in full.
        /// </summary>
        public bool SendCommand(byte idDongle, string command, uint timeOutSessionSec)
        {
            bool resultat = false;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "SendCommand called with the parameter idDongle equal to " + idDongle.ToString(CultureInfo.InvariantCulture) +
                                                          " the parameter command equal to " + command + " and the parameter timeOutSessionSec equal to " + timeOutSessionSec.ToString(CultureInfo.InvariantCulture) + ".");
            }

            if (command == null)
            {
                string message = this.GetType().Name + " - " + "Method SendCommand - " + "The parameter 'command' is null.";

                m_Logger.Error(message);

                throw new ArgumentNullException("command", "the parameter command is null");
            }

            if (command == String.Empty)
            {
                string message = this.GetType().Name + " - " + "Method SendCommand - " + "The parameter 'command' is empty.";

                m_Logger.Error(message);

                throw new ArgumentException("the parameter command is empty", "command");
            }

            // The command is sent as a char array with no terminator added, unlike the firmware
            // path below, and its length is passed separately.
            char[] commandChar = command.ToCharArray();

            IntPtr commandCharPtr = Unmanaged.CopyStructToUnmanagedMemory(commandChar);

            try
            {
                // The cast to byte keeps only the low eight bits, so a 300-character command is
                // reported as 44.
                resultat = NativeMethods.SendCommand(idDongle, commandCharPtr, (byte)commandChar.Length, timeOutSessionSec);
            }
            finally
            {
                Unmanaged.Free(commandCharPtr);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "SendCommand returns " + resultat.ToString() + ".");
            }

            return resultat;
        }

        public bool UpgradeDongleFirmwareVersion(byte idDongle)
        {
            // Picks the highest-versioned firmware file beside the executable and flashes it with
            // the default timeout. The search throws DongleException when no usable file is found.
            string firmwarePath = this.FindHighestVersionAvailableFirmwarePath();

            return this.UpgradeDongleFirmwareVersion(idDongle, firmwarePath, TIMEOUT_SESSION);
        }

        /// <summary>
        /// Flashes the firmware file at firmwarePath onto dongle idDongle. The path must be
        /// non-empty and name an existing file, or an exception is thrown before any native call.
        /// </summary>
        public bool UpgradeDongleFirmwareVersion(byte idDongle, string firmwarePath, uint timeOutSessionSec)
        {
            bool isSuccess = false;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "UpgradeDongleFirmwareVersion called with the parameter idDongle equal to " + idDongle.ToString(CultureInfo.InvariantCulture) +
                                                          " the parameter firmwarePath equal to " + firmwarePath + " and the parameter timeOutSessionSec equal to " + timeOutSessionSec.ToString(CultureInfo.InvariantCulture) + ".");
            }

            if (firmwarePath == null)
            {
                string message = this.GetType().Name + " - " + "Method UpgradeDongleFirmwareVersion - " + "The parameter 'firmwarePath' is null.";

                m_Logger.Error(message);

                throw new ArgumentNullException("firmwarePath", "the parameter firmwarePath is null");
            }

            if (firmwarePath == String.Empty)
            {
                string message = this.GetType().Name + " - " + "Method UpgradeDongleFirmwareVersion - " + "The parameter 'firmwarePath' is empty.";

                m_Logger.Error(message);

                throw new ArgumentException("the parameter firmwarePath is empty", "firmwarePath");
            }

            // A missing file throws DongleException, not an argument exception, carrying the same
            // text as the log entry.
            if (!File.Exists(firmwarePath))
            {
                string message = this.GetType().Name + " - " + "Method UpgradeDongleFirmwareVersion - " + "The firmware update file does not exist.";

                m_Logger.Error(message);

                throw new DongleException(message);
            }

            char[] firmwarePathChar = firmwarePath.ToCharArray();

            // Growing the array by one adds a trailing '\0', the default char, so the native side
            // receives a terminated path, and the length passed counts that terminator.
            Array.Resize(ref firmwarePathChar, firmwarePathChar.Length + 1);

            IntPtr pathIntPtr = Unmanaged.CopyStructToUnmanagedMemory(firmwarePathChar);

            try
            {
                // The length is cast to byte, so only paths of up to 254 characters plus the
                // terminator keep their true length.
                isSuccess = NativeMethods.UpdateFirmwareDongle(idDongle, pathIntPtr, (byte)firmwarePathChar.Length, timeOutSessionSec);
            }
            finally
            {
                Unmanaged.Free(pathIntPtr);
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "UpgradeDongleFirmwareVersion returns " + isSuccess.ToString() + ".");
            }

            return isSuccess;
        }

        /// <summary>
        /// Scans the application's startup folder for *.Dongle files and returns the one whose name
        /// ends in the highest version. Every file must follow the naming rule, so a single badly
        /// named file makes the whole search throw DongleException.
        /// </summary>
        private string FindHighestVersionAvailableFirmwarePath()
        {
            // EnumerateFiles returns full paths, so the parsing below works on the whole path, not
            // just the file name.
            IList<string> availableDongleFirmwarePaths = Directory.EnumerateFiles(Application.StartupPath, "*.Dongle").ToList<string>();

            if (availableDongleFirmwarePaths.Count == 0)
            {
                string message = this.GetType().Name + " - " + "Method FindHighestVersionAvailableFirmwarePath - " + "No available dongle firmwares.";

                m_Logger.Error(message);

                throw new DongleException("No available dongle firmwares.");
            }

            // 1°) On récupère la liste du chemin vers les firmwares, et la version du firmware
            
            var firmwaresPathVersion = new List<Tuple<int, Version>>();

            for (int i = 0; i < availableDongleFirmwarePaths.Count; i++)
            {
                // Example: C:\App\FwV010203.Dongle becomes C:\APP\FWV010203 after upper-casing and
                // removing .DONGLE, and splitting on V leaves 010203 as the last piece. Because
                // the whole path is upper-cased, a v earlier in the path only adds pieces, and the
                // last piece is still the one taken.
                string[] firmwarePathSplitted = availableDongleFirmwarePaths[i].ToUpper().Replace(".DONGLE", String.Empty).Split('V');

                string firmwareVersion = firmwarePathSplitted[firmwarePathSplitted.Length - 1];

                // The piece must be exactly six characters, read as three two-digit groups.
                if (firmwareVersion.Length != 6) // Xx.Yy.Zz
                {
                    string message = this.GetType().Name + " - " + "Method FindHighestVersionAvailableFirmwarePath - " + "The dongle firmware name is not following the naming convention.";

                    m_Logger.Error(message);

                    throw new DongleException("The dongle firmware name is not following the naming convention.");
                }

                try
                {
                    // "010203" gives Version 1.2.3. Any pair that does not parse throws, and the
                    // catch below turns it into a DongleException.
                    Version version = new Version(Int32.Parse(firmwareVersion.Substring(0, 2)),
                                                  Int32.Parse(firmwareVersion.Substring(2, 2)),
                                                  Int32.Parse(firmwareVersion.Substring(4, 2)));

                    // Item1 keeps the file's index in the path list so the chosen version can be
                    // mapped back to its path after sorting.
                    firmwaresPathVersion.Add(new Tuple<int, Version>(i, version));
                }
                catch (Exception e)
                {
                    string message = this.GetType().Name + " - " + "Method FindHighestVersionAvailableFirmwarePath - " + "The dongle firmware version is invalid: " + e.Message;

                    m_Logger.Error(message);

                    throw new DongleException("The dongle firmware version is invalid.");
                }
            }

            // 2°) On tri la liste
            
            firmwaresPathVersion.Sort((a, b) => a.Item2.CompareTo(b.Item2));

            // 3°) On récupère l'élément sélectionné
            
            int pathIndex = firmwaresPathVersion.Last().Item1;

            // The list was sorted ascending by Version, so Last gives the highest. List.Sort is
            // not stable, so when two files share a version, which one is chosen is not fixed.
            string pathDongleFirmware = availableDongleFirmwarePaths[pathIndex];

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "FindHighestVersionAvailableFirmwarePath returns " + pathDongleFirmware.ToString() + ".");
            }

            return pathDongleFirmware;
        }

        /// <summary>
        /// Decodes the bytes as ASCII and parses them as a decimal integer: 32 30 gives "20" and
        /// then 20. Null throws ArgumentNullException, and content that is not an integer throws
        /// from Convert.ToInt32.
        /// </summary>
        private int GetNumberFromBytes(byte[] array)
        {
            int number = 0;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "GetNumberFromBytes called with the parameter array equal to " +
                                                          (array != null ? BitConverter.ToString(array) : string.Empty) + ".");
            }

            if (array == null)
            {
                string message = this.GetType().Name + " - " + "Method GetNumberFromBytes - " + "The parameter 'array' is null.";

                m_Logger.Error(message);

                throw new ArgumentNullException("array", "The parameter 'array' is null.");
            }

            number = Convert.ToInt32(Encoding.ASCII.GetString(array), CultureInfo.InvariantCulture);

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "GetNumberFromBytes returns " + number.ToString(CultureInfo.InvariantCulture));
            }

            return number;
        }

        /// <summary>
        /// Inverse of GetNumberFromBytes: value 5 with size 2 gives "05", bytes 30 35. PadLeft only
        /// widens, so a value with more digits than size keeps all of them.
        /// </summary>
        private byte[] SetBytesFromNumber(int value, int size)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - " + "SetBytesFromNumber called with the parameter value equal to " + value.ToString(CultureInfo.InvariantCulture) +
                                                          "and the parameter size equal to " + size.ToString(CultureInfo.InvariantCulture) + ".");
            }

            var number = value.ToString(CultureInfo.InvariantCulture).PadLeft(size, '0');

            return Encoding.ASCII.GetBytes(number);
        }

        #endregion
    }
}
