/*
 * Maps a detector learning memory area onto sixteen fixed service code slots and converts them to
 * and from AlarmSystemServiceCode objects. Each slot is nine bytes starting at offset 0x16 and
 * holds a 3-byte code stored as six 4-bit digits, a 2-byte key at +3, a 2-byte value read as a
 * manufacturing date at +5 and a 2-byte reference code at +7. GetServiceCodes decodes every slot
 * once and caches the list, and SetServiceCodes writes a full list back and clears that cache so
 * the next read decodes the bytes again. The delete methods build empty codes with
 * GetEmptyServiceCode, write them through SetServiceCodes and zero the reference and date bytes.
 * GetServiceCodeSerialNumber combines the date, reference code and code of one slot into a single
 * string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Detector
{
    [Descriptor(1795)]
    [TypeDevice(TypeDevice.Detector)]
    [TypeMemoryArea(TypeMemoryArea.Learning)]
    public class MemoryAreaDetectorLearning703Bo : MemoryAreaDetectorLearningBo
    {
        #region Constants

        /// <summary>
        /// Fixed number of service code slots, 16; every list read or written by this class must
        /// have exactly this many entries.
        /// </summary>
        protected const int LEARNING_SERVICECODE_MAXNUMBER_HARDLIMIT = 0x10;

        /// <summary>
        /// Slot i begins at 0x16 + i * 9, so slot 0 spans bytes 22 to 30, slot 2 starts at 40 and
        /// slot 15 spans bytes 157 to 165; the code, key, date and reference gaps (0, 3, 5, 7 with
        /// lengths 3, 2, 2, 2) fill the nine bytes with no overlap.
        /// </summary>
        protected const int LEARNING_SERVICECODE_START = 0x16;
        protected const int LEARNING_SERVICECODE_LENGTH = 0x09;
        protected const int LEARNING_SERVICECODE_CODE_GAP = 0;
        protected const int LEARNING_SERVICECODE_CODE_LENGTH = 3;
        /// <summary>
        /// The code is read as six structures of 4 bits each, each converted to one character,
        /// which gives six characters from the three code bytes.
        /// </summary>
        protected const int LEARNING_SERVICECODE_CODE_STRUCTNUMBER = 0x06;
        protected const int LEARNING_SERVICECODE_CODE_BITSTRUCTLENGTH = 0x04;
        protected const int LEARNING_SERVICECODE_CODE_CONVERTEDTRUCTLENGTH = 0x01;
        /// <summary>
        /// Code value of an unused slot; GetServiceCodes strips it to an empty string and
        /// GetEmptyServiceCode uses it as the code of a blank entry.
        /// </summary>
        protected const string LEARNING_SERVICECODE_CODE_EMPTY = "FFFFFF";
        protected const int LEARNING_SERVICECODE_CRYPTEDKEY_GAP = 3;
        protected const int LEARNING_SERVICECODE_CRYPTEDKEY_LENGTH = 2;
        protected const int LEARNING_SERVICECODES_REFCODE_GAP = 7;
        protected const int LEARNING_SERVICECODES_REFCODE_LENGTH = 2;
        protected const int LEARNING_SERVICECODES_MANUFACTURINGDATE_GAP = 5;
        protected const int LEARNING_SERVICECODES_MANUFACTURINGDATE_LENGTH = 2;
        /// <summary>
        /// Parameters for GetNumberFromBits when reading the date: two structures of 6 bits, each
        /// with a converted length of 2.
        /// </summary>
        protected const int LEARNING_SERVICECODES_MANUFACTURINGDATE_STRUCTNUMBER = 0x02;
        protected const int LEARNING_SERVICECODES_MANUFACTURINGDATE_BITSTRUCTLENGTH = 0x06;
        protected const int LEARNING_SERVICECODES_MANUFACTURINGDATE_CONVERTEDTRUCTLENGTH = 0x02;

        #endregion

        #region Fields

        /// <summary>
        /// Cache filled by GetServiceCodes; within this class only SetServiceCodes clears it, so
        /// bytes changed some other way are not seen until that happens.
        /// </summary>
        protected IList<AlarmSystemServiceCode> m_ServiceCodes;

        #endregion

        #region Properties

        /// <summary>
        /// Static view of the slot count, so callers can size a list before passing it to
        /// SetServiceCodes.
        /// </summary>
        public static int ServiceCodesMaxNumberHardLimit
        {
            get
            {
                return LEARNING_SERVICECODE_MAXNUMBER_HARDLIMIT;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Public constructor (used to create business objects from file or with no content)
        /// </summary>
        public MemoryAreaDetectorLearning703Bo(System.Byte[] content)
            : base(content)
        {
        }

        public MemoryAreaDetectorLearning703Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="parameters">The parameters values list</param>
        /// <exception cref="ArgumentNullException">Raised if the parameters value list is null</exception>
        /// <exception cref="ArgumentOutOfRangeException">Raised if one of the parameters value doesn't correspond to the specified list of parameters</exception>
        public MemoryAreaDetectorLearning703Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion

        /// <summary>
        /// Gets the service codes.
        /// </summary>
        /// <returns>
        /// A IList
        /// </returns>
        public IList<AlarmSystemServiceCode> GetServiceCodes()
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - GetServiceCodes called.");

            // Decodes only on the first call or after SetServiceCodes cleared the cache; later
            // calls return the same list instance, so a caller that edits it changes the cached
            // state but not the bytes.
            if (m_ServiceCodes == null)
            {
                m_ServiceCodes = new List<AlarmSystemServiceCode>();
                for (int i = 0; i < LEARNING_SERVICECODE_MAXNUMBER_HARDLIMIT; i++)
                {
                    // Example for i = 2: the code starts at 2 * 9 + 22 = 40 and the key at 43.
                    int serviceCodesStartIndex = (i * LEARNING_SERVICECODE_LENGTH) + LEARNING_SERVICECODE_START;
                    int cryptedKeyStartIndex = (i * LEARNING_SERVICECODE_LENGTH) + LEARNING_SERVICECODE_START + LEARNING_SERVICECODE_CRYPTEDKEY_GAP;
                    string serviceCodeCode = GetStringFromBits(serviceCodesStartIndex, LEARNING_SERVICECODE_CODE_STRUCTNUMBER, LEARNING_SERVICECODE_CODE_BITSTRUCTLENGTH, LEARNING_SERVICECODE_CODE_CONVERTEDTRUCTLENGTH, false);
                    // The service index is one-based (1 to 16) while the slot index i stays
                    // zero-based.
                    byte serviceCodeServiceIndex = (byte)(i + 1);
                    // Two bytes at the key offset, read with GetNumberFromBytes; SetServiceCodes
                    // writes CryptedKey back to this same offset.
                    int refCode = GetNumberFromBytes(cryptedKeyStartIndex, LEARNING_SERVICECODE_CRYPTEDKEY_LENGTH);
                    // An unused slot reads as the marker and becomes an empty code, and the
                    // IsNullOrEmpty test below makes the matching flag argument true only for
                    // slots that hold a code.
                    serviceCodeCode = serviceCodeCode.Replace(LEARNING_SERVICECODE_CODE_EMPTY, string.Empty);

                    // Zones, function keys and the other flags are fixed defaults here; only the
                    // code, index and key value come from the area.
                    AlarmSystemServiceCode serviceCode = new AlarmSystemServiceCode(i, serviceCodeCode,
                                                                                    new BinaryZoneContainer(
                                                                                        Byte.MaxValue),
                                                                                    new AlarmSystemServiceCodeFunctionKeys
                                                                                        (Byte.MaxValue),
                                                                                    new AlarmSystemServiceCodeFunctionKeys
                                                                                        (Byte.MaxValue),
                                                                                    false, false, false,
                                                                                    !string.IsNullOrEmpty(serviceCodeCode),
                                                                                    false, false,
                                                                                    false, serviceCodeServiceIndex,
                                                                                    UInt16.MaxValue,
                                                                                    refCode,
                                                                                    AlarmSystemFunctionKey.Badge,
                                                                                    AlarmSystemFunctionKey.Password);
                    m_ServiceCodes.Add(serviceCode);
                }
            }

            // Runs on every call, cached or not, so a cached list of the wrong size raises
            // MemoryAreaException.
            if (m_ServiceCodes.Count != LEARNING_SERVICECODE_MAXNUMBER_HARDLIMIT)
            {
                String errorMsg = GetType().Name + " - Method GetServiceCodes - The actual service codes count does not match the expected service codes count.";
                m_Logger.Error(errorMsg);
                throw new MemoryAreaException("The actual service codes count does not match the expected service codes count");
            }

            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - GetServiceCodes returns " + (m_ServiceCodes != null ? m_ServiceCodes.Count.ToString(CultureInfo.InvariantCulture) : "0") + " AlarmSystemServiceCode.");
            return m_ServiceCodes;
        }

        /// <summary>
        /// <para>Sets the service codes.</para>
        /// </summary>
        /// <param name="serviceCodes">The service codes.</param>
        public void SetServiceCodes(IList<AlarmSystemServiceCode> serviceCodes)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - SetServiceCodes called.");

            // A null list is logged and rejected with ArgumentNullException before anything is
            // written.
            if (serviceCodes == null)
            {
                String errorMsg = GetType().Name + " - Method SetServiceCodes - The parameter 'serviceCodes' is null.";
                m_Logger.Error(errorMsg);
                throw new ArgumentNullException("serviceCodes", "The parameter 'serviceCodes' is null");
            }

            // A list of any other length is rejected before any byte is written, so a failing call
            // leaves the content unchanged.
            if (serviceCodes.Count != LEARNING_SERVICECODE_MAXNUMBER_HARDLIMIT)
            {
                String errorMsg = GetType().Name + " - Method SetServiceCodes - The actual service codes count does not match the expected service codes count.";
                m_Logger.Error(errorMsg);
                throw new MemoryAreaException("The actual service codes count does not match the expected service codes count");
            }

            // Each entry is placed by its own ServiceCodeIndex, not by its list position; two
            // entries with the same index write the same slot and the later one wins. Only the
            // code and key are written, and the date and reference bytes keep their values.
            foreach (AlarmSystemServiceCode serviceCode in serviceCodes)
            {
                int serviceCodeStartIndex = (serviceCode.ServiceCodeIndex * LEARNING_SERVICECODE_LENGTH) + LEARNING_SERVICECODE_START;
                int cryptedKeyStartIndex = (serviceCode.ServiceCodeIndex * LEARNING_SERVICECODE_LENGTH) + LEARNING_SERVICECODE_START + LEARNING_SERVICECODE_CRYPTEDKEY_GAP;
                // The code string is written as 4-bit digits into the three code bytes of the
                // slot.
                SetBitsFromString(serviceCodeStartIndex, LEARNING_SERVICECODE_CODE_BITSTRUCTLENGTH, LEARNING_SERVICECODE_CODE_CONVERTEDTRUCTLENGTH, serviceCode.Code, LEARNING_SERVICECODE_CODE_LENGTH, false);
                SetBytesFromNumber(cryptedKeyStartIndex, LEARNING_SERVICECODE_CRYPTEDKEY_LENGTH, serviceCode.CryptedKey);
            }

            // Clears the cache so the next GetServiceCodes decodes what was just written.
            m_ServiceCodes = null;
        }

        /// <summary>
        /// <para>Deletes the service code.</para>
        /// </summary>
        /// <param name="connectedServiceCodeIndex">Index of the connected service code.</param>
        public void DeleteServiceCode(int connectedServiceCodeIndex)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - DeleteServiceCode called.");

            // ToArray copies the cached list, so replacing one entry does not alter the cache
            // before SetServiceCodes writes it.
            AlarmSystemServiceCode[] serviceCodes = GetServiceCodes().ToArray();
            AlarmSystemServiceCode emptyServiceCode = GetEmptyServiceCode(connectedServiceCodeIndex);
            // An index outside 0 to 15 throws IndexOutOfRangeException here, before any byte
            // changes.
            serviceCodes[connectedServiceCodeIndex] = emptyServiceCode;
            
            SetServiceCodes(serviceCodes.ToList());

            byte[] refCodeBytes = new[] { (byte)0, (byte)0 };
            byte[] manufacturingDateBytes = new[] { (byte)0, (byte)0 };

            // Zeroes the slot's reference code and date bytes, which SetServiceCodes does not
            // touch; for index 2 these are bytes 47 to 48 and 45 to 46.
            SetBytes(LEARNING_SERVICECODE_START + (connectedServiceCodeIndex * LEARNING_SERVICECODE_LENGTH) + LEARNING_SERVICECODES_REFCODE_GAP, refCodeBytes);
            SetBytes(LEARNING_SERVICECODE_START + (connectedServiceCodeIndex * LEARNING_SERVICECODE_LENGTH) + LEARNING_SERVICECODES_MANUFACTURINGDATE_GAP, manufacturingDateBytes);
        }

        /// <summary>
        /// <para>Deletes all service codes.</para>
        /// </summary>
        public void DeleteAllServiceCodes()
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - DeleteAllServiceCodes called.");

            AlarmSystemServiceCode[] serviceCodes = GetServiceCodes().ToArray();
            // Each slot in the copy is replaced and its reference and date bytes zeroed inside the
            // loop, while codes and keys are written once by the call after it.
            for (int i = 0; i < serviceCodes.Length; i++)
            {
                serviceCodes[i] = GetEmptyServiceCode(i);

                byte[] refCodeBytes = new[] { (byte)0, (byte)0 };
                byte[] manufacturingDateBytes = new[] { (byte)0, (byte)0 };

                SetBytes(LEARNING_SERVICECODE_START + (i * LEARNING_SERVICECODE_LENGTH) + LEARNING_SERVICECODES_REFCODE_GAP, refCodeBytes);
                SetBytes(LEARNING_SERVICECODE_START + (i * LEARNING_SERVICECODE_LENGTH) + LEARNING_SERVICECODES_MANUFACTURINGDATE_GAP, manufacturingDateBytes);
            }

            SetServiceCodes(serviceCodes.ToList());
        }

        /// <summary>
        /// <para>Gets the reference code from a connected service code index.</para>
        /// </summary>
        /// <param name="connectedServiceCodeIndex">Index of the connected service code.</param>
        /// <returns>
        /// Returns the reference code.
        /// </returns>
        public int GetConnectedServiceCodeRefCode(int connectedServiceCodeIndex)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - GetConnectedServiceCodeRefCode called.");

            // Reads the two reference code bytes at +7 with the reversed-order helper, unlike the
            // key, which GetServiceCodes reads with GetNumberFromBytes; the index is not checked
            // here.
            return GetNumberFromBytesReversed((LEARNING_SERVICECODE_START + (connectedServiceCodeIndex * LEARNING_SERVICECODE_LENGTH)) + LEARNING_SERVICECODES_REFCODE_GAP, LEARNING_SERVICECODES_REFCODE_LENGTH);
        }

        /// <summary>
        /// <para>Gets the manufacturing date from a connected service code index.</para>
        /// </summary>
        /// <param name="connectedServiceCodeIndex">Index of the connected service code.</param>
        /// <returns>
        /// Returns the manufacturing date.
        /// </returns>
        public int GetConnectedServiceCodeManufacturingDate(int connectedServiceCodeIndex)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - GetConnectedServiceCodeManufacturingDate called.");

            // Decodes the two bytes at +5 as two 6-bit structures of converted length 2; as with
            // the reference code, the index is not checked.
            return GetNumberFromBits((LEARNING_SERVICECODE_START + (connectedServiceCodeIndex * LEARNING_SERVICECODE_LENGTH)) + LEARNING_SERVICECODES_MANUFACTURINGDATE_GAP, LEARNING_SERVICECODES_MANUFACTURINGDATE_LENGTH, LEARNING_SERVICECODES_MANUFACTURINGDATE_BITSTRUCTLENGTH, LEARNING_SERVICECODES_MANUFACTURINGDATE_CONVERTEDTRUCTLENGTH);
        }

        /// <summary>
        /// <para>Gets the serial number from a service code.</para>
        /// </summary>
        /// <param name="serviceCode">The service code.</param>
        /// <returns>
        /// Returns the serial number.
        /// </returns>
        public string GetServiceCodeSerialNumber(AlarmSystemServiceCode serviceCode)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - GetServiceCodeSerialNumber called.");

            if (serviceCode == null)
            {
                String errorMsg = GetType().Name + " - Method GetServiceCodeSerialNumber - The parameter 'serviceCode' is null.";
                m_Logger.Error(errorMsg);
                throw new ArgumentNullException("serviceCode", "The parameter 'serviceCode' is null");
            }

            // Both numbers are read from the slot named by ServiceCodeIndex, not taken from the
            // service code object.
            int shortManufacturerNumber = GetConnectedServiceCodeManufacturingDate(serviceCode.ServiceCodeIndex);
            int shortArticleNumber = GetConnectedServiceCodeRefCode(serviceCode.ServiceCodeIndex);
            string code = serviceCode.Code;
            // Joins the date as decimal padded to four digits, the reference code as at least four
            // uppercase hex digits and the code without hyphens; for example 123, 0x2A and code
            // 12-34-56 give 0123002A123456. PadLeft never truncates, so a date above 9999 yields
            // more than four digits.
            return String.Format("{0}{1}{2}",
                        shortManufacturerNumber.ToString(CultureInfo.InvariantCulture).PadLeft(4, '0'),
                        shortArticleNumber.ToString("X4", CultureInfo.InvariantCulture).PadLeft(4, '0'),
                        code.Replace("-", string.Empty));
        }

        /// <summary>
        /// Gets the empty connected service code.
        /// </summary>
        /// <param name="intendedServiceCodeIndex">Index of the intended service code.</param>
        /// <returns>
        /// Returns an empty service code
        /// </returns>
        public AlarmSystemServiceCode GetEmptyServiceCode(int intendedServiceCodeIndex)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - GetEmptyServiceCode called.");

            // Same one-based service index that GetServiceCodes assigns to this slot.
            byte serviceCodeServiceIndex = (byte)(intendedServiceCodeIndex + 1);
            // The code is the marker itself rather than an empty string, so writing this entry
            // through SetServiceCodes stores the marker that GetServiceCodes later strips; where
            // GetServiceCodes passes the stored key value, this passes UInt16.MaxValue.
            return new AlarmSystemServiceCode(intendedServiceCodeIndex, LEARNING_SERVICECODE_CODE_EMPTY,
                                                                                    new BinaryZoneContainer(
                                                                                        Byte.MaxValue),
                                                                                    new AlarmSystemServiceCodeFunctionKeys
                                                                                        (Byte.MaxValue),
                                                                                    new AlarmSystemServiceCodeFunctionKeys
                                                                                        (Byte.MaxValue),
                                                                                    false, false, false,
                                                                                    false,
                                                                                    false, false,
                                                                                    false, serviceCodeServiceIndex,
                                                                                    UInt16.MaxValue,
                                                                                    UInt16.MaxValue,
                                                                                    AlarmSystemFunctionKey.Badge,
                                                                                    AlarmSystemFunctionKey.Password);
        }
    }
}
