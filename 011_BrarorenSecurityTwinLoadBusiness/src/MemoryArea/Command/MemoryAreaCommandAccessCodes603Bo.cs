/*
 * Reads and writes the access-code memory area of a command device through the base class's byte
 * and bit helpers, using fixed offsets. The layout is four 3-byte access codes from offset 16, 32
 * service codes of 3 bytes each from 28, 32 restriction records of 11 bytes each from 124, and a
 * 4-byte learned slot per service code from 476. GetServiceCodes decodes all 32 slots into a
 * cached list. SetServiceCodes writes a full list of 32 back and drops the cache, so the next read
 * decodes from memory again. The delete methods read the list, swap in GetEmptyServiceCode
 * results, write the list back and zero the matching learned slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Command;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using System.Diagnostics.CodeAnalysis;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using System.Globalization;


namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Command
{
	[TypeDevice(Services.ServicesContract.Enumeration.TypeDevice.Command)]
    [Descriptor(1539)]
    [TypeMemoryArea(Services.ServicesContract.Enumeration.TypeMemoryArea.AccessCodes)]
    public class MemoryAreaCommandAccessCodes603Bo : MemoryAreaCommandAccessCodesBo
    {
        #region constants

        /// <summary>
        /// Bytes per stored code: six structures of 4 bits each make 24 bits, which is 3 bytes.
        /// This is also the stride of the service-code table, so slot i starts at 28 + 3 * i.
        /// </summary>
        protected const int ACCESSCODES_ACCESSCODE_LENGTH = 3;
        protected const int ACCESSCODES_ACCESSCODE_STRUCTNUMBER = 6;
        protected const int ACCESSCODES_ACCESSCODE_BITSTRUCTLENGTH = 4;
        protected const int ACCESSCODES_ACCESSCODE_CONVERTEDTRUCTLENGTH = 1;
        /// <summary>
        /// Fixed number of service-code slots. GetServiceCodes always builds this many, and
        /// SetServiceCodes rejects any list of a different size.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODE_MAXNUMBER_HARDLIMIT = 32;
        /// <summary>
        /// The service-code table follows the four access codes (16 + 4 * 3 = 28). With 32 slots it
        /// covers offsets 28 to 123 and ends where the restriction table begins.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODE_START = 28;
        /// <summary>
        /// Restriction records cover 124 to 475 (124 + 32 * 11 = 476). The learned block at 476
        /// follows them directly.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_START = 124;
        /// <summary>
        /// Each restriction record is 11 bytes. The _GAP constants below are byte offsets inside
        /// one record: function keys at 0 and 1, groups at 2, info bits at 3, identification at 4,
        /// turning code at 5–6, crypted key at 7–8, generic key codes at 9 and 10.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_LENGTH = 11;
        protected const int ACCESSCODES_SERVICECODERESTRICTION_FIRSTFUNCTIONKEYS_GAP = 0;
        protected const int ACCESSCODES_SERVICECODERESTRICTION_SECONDFUNCTIONKEYS_GAP = 1;
        protected const int ACCESSCODES_SERVICECODERESTRICTION_ACCESSIBLEGROUPS_GAP = 2;
        protected const int ACCESSCODES_SERVICECODERESTRICTION_INFO_GAP = 3;
        /// <summary>
        /// Bit positions inside the info byte at record offset 3. Only bits 0 to 6 are read or
        /// written here.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_INFO_ACTIVATED_BIT = 0;
        protected const int ACCESSCODES_SERVICECODERESTRICTION_INFO_PROXYBADGE_BIT = 1;
        protected const int ACCESSCODES_SERVICECODERESTRICTION_INFO_SERVICECODE_BIT = 2;
        protected const int ACCESSCODES_SERVICECODERESTRICTION_INFO_HANDBADGE_BIT = 3;
        protected const int ACCESSCODES_SERVICECODERESTRICTION_INFO_HANDBADGETENSIONTHRESHOLD_BIT = 4;
        protected const int ACCESSCODES_SERVICECODERESTRICTION_INFO_UNINITIATEDTURNINGCODE_BIT = 5;
        protected const int ACCESSCODES_SERVICECODERESTRICTION_INFO_DESYNCHRONIZEDCODE_BIT = 6;
        protected const int ACCESSCODES_SERVICECODERESTRICTION_IDENTIFICATIONNUMBER_GAP = 4;
        protected const int ACCESSCODES_SERVICECODERESTRICTION_TURNINGCODE_GAP = 5;
        protected const int ACCESSCODES_SERVICECODERESTRICTION_TURNINGCODE_LENGTH = 2;
        protected const int ACCESSCODES_SERVICECODERESTRICTION_CRYPTEDKEY_GAP = 7;
        protected const int ACCESSCODES_SERVICECODERESTRICTION_CRYPTEDKEY_LENGTH = 2;
        protected const int ACCESSCODES_SERVICECODERESTRICTION_FIRSTKEYGENERICCODE_GAP = 9;
        protected const int ACCESSCODES_SERVICECODERESTRICTION_SECONDKEYGENERICCODE_GAP = 10;

        /// <summary>
        /// Learned data uses a stride of LENGTH * 2 = 4 bytes per slot: the ref code at +0..+1 and
        /// the manufacturing date at +2..+3. For example, slot 1 has its ref code at 480 and its
        /// date at 482.
        /// </summary>
        protected const int LEARNING_SERVICECODES_REFCODE_START = 476;
        protected const int LEARNING_SERVICECODES_REFCODE_LENGTH = 2;
        protected const int LEARNING_SERVICECODES_MANUFACTURINGDATE_START = 478;
        protected const int LEARNING_SERVICECODES_MANUFACTURINGDATE_LENGTH = 2;
        /// <summary>
        /// The date is read as two 6-bit structures, each turned into a 2-character piece by the
        /// base helper.
        /// </summary>
        protected const int LEARNING_SERVICECODES_MANUFACTURINGDATE_STRUCTNUMBER = 2;
        protected const int LEARNING_SERVICECODES_MANUFACTURINGDATE_BITSTRUCTLENGTH = 6;
        protected const int LEARNING_SERVICECODES_MANUFACTURINGDATE_CONVERTEDTRUCTLENGTH = 2;

        /// <summary>
        /// Default values returned by GetAccessCodeDefault. The start offsets 16, 19, 22 and 25 are
        /// 3 bytes apart, so each _LENGTH of 6 counts digits rather than bytes.
        /// </summary>
        protected const string ACCESSCODES_MASTERACCESSCODE_DEFAULT = "000000";
        protected const int ACCESSCODES_MASTERACCESSCODE_START = 16;
        protected const int ACCESSCODES_MASTERACCESSCODE_LENGTH = 6;
        protected const string ACCESSCODES_INSTALLERACCESSCODE_DEFAULT = "111111";
        protected const int ACCESSCODES_INSTALLERACCESSCODE_START = 19;
        protected const int ACCESSCODES_INSTALLERACCESSCODE_LENGTH = 6;
        protected const string ACCESSCODES_MONITORINGOPERATORACCESSCODE_DEFAULT = "222222";
        protected const int ACCESSCODES_MONITORINGOPERATORACCESSCODE_START = 22;
        protected const int ACCESSCODES_MONITORINGOPERATORACCESSCODE_LENGTH = 6;
        protected const string ACCESSCODES_VIDEOACCESSCODE_DEFAULT = "444444";
        protected const int ACCESSCODES_VIDEOACCESSCODE_START = 25;
        protected const int ACCESSCODES_VIDEOACCESSCODE_LENGTH = 6;

        #endregion attributes

        #region fields

        /// <summary>
        /// Lazily built cache of the decoded service codes. It is null until GetServiceCodes runs
        /// and is set back to null by SetServiceCodes. Callers receive this same list instance, not
        /// a copy.
        /// </summary>
        protected IList<AlarmSystemServiceCode> m_ServiceCodes;

        #endregion fields

        #region properties

        /// <summary>
        /// Exposes the 32-slot limit without needing an instance.
        /// </summary>
        public static int ServiceCodesMaxNumberHardLimit
        {
            get { return ACCESSCODES_SERVICECODE_MAXNUMBER_HARDLIMIT; }
        }

        #endregion properties

        #region constructors
        public MemoryAreaCommandAccessCodes603Bo(byte[] content)
            : base(content)
        {
        }

        public MemoryAreaCommandAccessCodes603Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Extracts the memory area from the parameter dictionary and then follows the MemoryAreaBo
        /// constructor path.
        /// </summary>
        public MemoryAreaCommandAccessCodes603Bo(IDictionary<string, object> parameters)
            : this(MemoryAreaBo.GetParameterMemoryArea(parameters))
        {
        }

        #endregion constructors

        #region methods

        /// <summary>
        /// Returns one of the four stored access codes as a string decoded from six 4-bit digits.
        /// </summary>
        public string GetAccessCode(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetAccessCode called.");
            }

            int accessCodeLocation;

            // Picks the byte offset of the requested code. Any enum value without its own case
            // falls to the installer offset (19), so it reads the installer code.
            switch (type)
            {
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes.Master:
                    accessCodeLocation = ACCESSCODES_MASTERACCESSCODE_START;
                    break;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes.Installer:
                    accessCodeLocation = ACCESSCODES_INSTALLERACCESSCODE_START;
                    break;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes.MonitoringOperator:
                    accessCodeLocation = ACCESSCODES_MONITORINGOPERATORACCESSCODE_START;
                    break;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes.Video:
                    accessCodeLocation = ACCESSCODES_VIDEOACCESSCODE_START;
                    break;
                default:
                    accessCodeLocation = ACCESSCODES_INSTALLERACCESSCODE_START;
                    break;
            }

            // The last argument is always true for access codes. Service codes pass true only when
            // neither badge bit is set.
            return GetStringFromBits(accessCodeLocation, ACCESSCODES_ACCESSCODE_STRUCTNUMBER, ACCESSCODES_ACCESSCODE_BITSTRUCTLENGTH, ACCESSCODES_ACCESSCODE_CONVERTEDTRUCTLENGTH, true);
        }

        /// <summary>
        /// Static, so it works from constants alone and needs no memory content. Any type without
        /// its own case returns null instead of a default.
        /// </summary>
        public static string GetAccessCodeDefault(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes type)
        {
            // The log text uses a literal class name because GetType() is not available in a
            // static method.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("MemoryAreaCommandAccessCodes603Bo - GetAccessCodeDefault called.");
            }

            switch (type)
            {
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes.Master:
                    return ACCESSCODES_MASTERACCESSCODE_DEFAULT;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes.Installer:
                    return ACCESSCODES_INSTALLERACCESSCODE_DEFAULT;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes.MonitoringOperator:
                    return ACCESSCODES_MONITORINGOPERATORACCESSCODE_DEFAULT;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes.Video:
                    return ACCESSCODES_VIDEOACCESSCODE_DEFAULT;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Writes an access code at the same offset GetAccessCode reads, so a read after a write
        /// returns the stored code for that type.
        /// </summary>
        public void SetAccessCode(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes type, string value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetAccessCode called.");
            }

            int accessCodeLocation;

            // Uses the same type-to-offset mapping as GetAccessCode, including the installer
            // fallback, so reads and writes for an unlisted type reach the same bytes.
            switch (type)
            {
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes.Master:
                    accessCodeLocation = ACCESSCODES_MASTERACCESSCODE_START;
                    break;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes.Installer:
                    accessCodeLocation = ACCESSCODES_INSTALLERACCESSCODE_START;
                    break;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes.MonitoringOperator:
                    accessCodeLocation = ACCESSCODES_MONITORINGOPERATORACCESSCODE_START;
                    break;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes.Video:
                    accessCodeLocation = ACCESSCODES_VIDEOACCESSCODE_START;
                    break;
                default:
                    accessCodeLocation = ACCESSCODES_INSTALLERACCESSCODE_START;
                    break;
            }

            // The argument order differs from GetStringFromBits: this passes the bit width, the
            // converted length, the value, the 3-byte length and the flag.
            SetBitsFromString(accessCodeLocation, ACCESSCODES_ACCESSCODE_BITSTRUCTLENGTH, ACCESSCODES_ACCESSCODE_CONVERTEDTRUCTLENGTH, value, ACCESSCODES_ACCESSCODE_LENGTH, true);
        }

        /// <summary>
        /// Decodes every slot on the first call and then returns the cache. Later memory writes are
        /// not seen until SetServiceCodes clears m_ServiceCodes.
        /// </summary>
        public IList<AlarmSystemServiceCode> GetServiceCodes()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetServiceCodes called.");
            }

            if (m_ServiceCodes == null)
            {
                m_ServiceCodes = new List<AlarmSystemServiceCode>();

                // Slot index i maps to the code at 28 + 3i and its record at 124 + 11i. For i = 2,
                // the code is at 34, the record at 146, the info byte at 149 and the turning code
                // at bytes 151–152.
                for (int serviceCodeIndex = 0; serviceCodeIndex < ACCESSCODES_SERVICECODE_MAXNUMBER_HARDLIMIT; serviceCodeIndex++)
                {
                    int serviceCodeRestrictionLocation = serviceCodeIndex * ACCESSCODES_SERVICECODERESTRICTION_LENGTH + ACCESSCODES_SERVICECODERESTRICTION_START;
                    int serviceCodeLocation = serviceCodeIndex * ACCESSCODES_ACCESSCODE_LENGTH + ACCESSCODES_SERVICECODE_START;

                    int firstFunctionKeysLocation = serviceCodeRestrictionLocation;
                    int secondFunctionKeysLocation = serviceCodeRestrictionLocation + ACCESSCODES_SERVICECODERESTRICTION_SECONDFUNCTIONKEYS_GAP;
                    int accessibleGroupsLocation = serviceCodeRestrictionLocation + ACCESSCODES_SERVICECODERESTRICTION_ACCESSIBLEGROUPS_GAP;
                    int infoLocation = serviceCodeRestrictionLocation + ACCESSCODES_SERVICECODERESTRICTION_INFO_GAP;
                    int identificationNumberLocation = serviceCodeRestrictionLocation + ACCESSCODES_SERVICECODERESTRICTION_IDENTIFICATIONNUMBER_GAP;
                    int turningCodeLocation = serviceCodeRestrictionLocation + ACCESSCODES_SERVICECODERESTRICTION_TURNINGCODE_GAP;
                    int cryptedKeyLocation = serviceCodeRestrictionLocation + ACCESSCODES_SERVICECODERESTRICTION_CRYPTEDKEY_GAP;
                    int firstKeyGenericCodeLocation = serviceCodeRestrictionLocation + ACCESSCODES_SERVICECODERESTRICTION_FIRSTKEYGENERICCODE_GAP;
                    int secondKeyGenericCodeLocation = serviceCodeRestrictionLocation + ACCESSCODES_SERVICECODERESTRICTION_SECONDKEYGENERICCODE_GAP;

                    // The badge bits are read before the code because they decide the flag passed
                    // to the code decoding below.
                    bool proxyBadge = GetBit(infoLocation, ACCESSCODES_SERVICECODERESTRICTION_INFO_PROXYBADGE_BIT);
                    bool serviceCode = GetBit(infoLocation, ACCESSCODES_SERVICECODERESTRICTION_INFO_SERVICECODE_BIT);
                    bool handBadge = GetBit(infoLocation, ACCESSCODES_SERVICECODERESTRICTION_INFO_HANDBADGE_BIT);
                    // A slot counts as badge-based when either badge bit is set. Such slots decode
                    // their code with the flag false.
                    bool service = proxyBadge || handBadge;
                        
                    // Same six 4-bit digits as an access code. The flag must match the one
                    // SetServiceCodes uses so the code round-trips.
                    string code = GetStringFromBits(serviceCodeLocation, ACCESSCODES_ACCESSCODE_STRUCTNUMBER, ACCESSCODES_ACCESSCODE_BITSTRUCTLENGTH, ACCESSCODES_ACCESSCODE_CONVERTEDTRUCTLENGTH, !service);
                    AlarmSystemServiceCodeFunctionKeys firstFunctionKeys = new AlarmSystemServiceCodeFunctionKeys(GetByte(firstFunctionKeysLocation));
                    AlarmSystemServiceCodeFunctionKeys secondFunctionKeys = new AlarmSystemServiceCodeFunctionKeys(GetByte(secondFunctionKeysLocation));
                    BinaryZoneContainer accessibleGroups = new BinaryZoneContainer(GetByte(accessibleGroupsLocation));

                    bool activated = GetBit(infoLocation, ACCESSCODES_SERVICECODERESTRICTION_INFO_ACTIVATED_BIT);
                    bool handBadgeTensionThreshold = GetBit(infoLocation, ACCESSCODES_SERVICECODERESTRICTION_INFO_HANDBADGETENSIONTHRESHOLD_BIT);
                    bool uninitiatedTurningCode = GetBit(infoLocation, ACCESSCODES_SERVICECODERESTRICTION_INFO_UNINITIATEDTURNINGCODE_BIT);
                    bool desynchronizedCode = GetBit(infoLocation, ACCESSCODES_SERVICECODERESTRICTION_INFO_DESYNCHRONIZEDCODE_BIT);
                    byte identificationNumber = GetByte(identificationNumberLocation);
                    // Turning code and crypted key are each 2-byte numbers taken from record
                    // offsets 5 and 7.
                    int turningCode = GetNumberFromBytes(turningCodeLocation, ACCESSCODES_SERVICECODERESTRICTION_TURNINGCODE_LENGTH);
                    int cryptedKey = GetNumberFromBytes(cryptedKeyLocation, ACCESSCODES_SERVICECODERESTRICTION_CRYPTEDKEY_LENGTH);
                    // Record bytes 9 and 10 are cast directly to AlarmSystemFunctionKey, so byte
                    // values without a named member still produce an enum value.
                    AlarmSystemFunctionKey firstKeyGenericCode = GetByteAsEnum<AlarmSystemFunctionKey>(firstKeyGenericCodeLocation);
                    AlarmSystemFunctionKey secondKeyGenericCode = GetByteAsEnum<AlarmSystemFunctionKey>(secondKeyGenericCodeLocation);

                    // The slot index is stored in the object. SetServiceCodes later uses it, not
                    // the list position, to find where to write.
                    AlarmSystemServiceCode alarmSystemServiceCode = new AlarmSystemServiceCode(serviceCodeIndex, code, accessibleGroups, firstFunctionKeys, secondFunctionKeys, activated, proxyBadge, serviceCode, handBadge, handBadgeTensionThreshold, uninitiatedTurningCode, desynchronizedCode, identificationNumber, turningCode, cryptedKey, firstKeyGenericCode, secondKeyGenericCode);

                    m_ServiceCodes.Add(alarmSystemServiceCode);
                }
            }

            // Guards the cached list as well as a fresh build. Because callers hold the same list,
            // adding or removing items makes later calls throw here.
            if (m_ServiceCodes.Count != ACCESSCODES_SERVICECODE_MAXNUMBER_HARDLIMIT)
            {
                string sMessage = GetType().Name + " - Method GetServiceCodes - The actual service codes count does not match the expected service codes count.";
                m_Logger.Error(sMessage);
                throw new MemoryAreaException("The actual service codes count does not match the expected service codes count");
            }

            if (m_Logger.IsInfoEnabled)
            {
                // The null check is defensive, since m_ServiceCodes is always set by this point.
                m_Logger.Info(GetType().Name + " - GetServiceCodes returns " + ((m_ServiceCodes != null) ? m_ServiceCodes.Count.ToString(CultureInfo.InvariantCulture) : "0") + " AlarmSystemServiceCode.");
            }

            return m_ServiceCodes;
        }

        /// <summary>
        /// Writes a complete set of slots back to memory. The list must hold exactly 32 entries,
        /// and each entry is placed by its ServiceCodeIndex.
        /// </summary>
        public void SetServiceCodes(IList<AlarmSystemServiceCode> serviceCodes)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetServiceCodes called.");
            }

            if (serviceCodes == null)
            {
                string sMessage = GetType().Name + " - Method SetServiceCodes - The parameter 'serviceCodes' is null.";
                m_Logger.Error(sMessage);
                throw new ArgumentNullException("serviceCodes", "The parameter 'serviceCodes' is null");
            }

            // Partial updates are not accepted. DeleteServiceCode therefore reads all slots,
            // changes one and writes all 32 back.
            if (serviceCodes.Count != ACCESSCODES_SERVICECODE_MAXNUMBER_HARDLIMIT)
            {
                string sMessage = GetType().Name + " - Method SetServiceCodes - The actual service codes count does not match the expected service codes count.";
                m_Logger.Error(sMessage);
                throw new MemoryAreaException("The actual service codes count does not match the expected service codes count");
            }

            foreach (AlarmSystemServiceCode alarmSystemServiceCode in serviceCodes)
            {
                // The offsets come from the entry's own index. Two entries with the same index
                // write the same bytes, and the later entry wins.
                int serviceCodeRestrictionLocation = alarmSystemServiceCode.ServiceCodeIndex * ACCESSCODES_SERVICECODERESTRICTION_LENGTH + ACCESSCODES_SERVICECODERESTRICTION_START;
                int serviceCodeLocation = alarmSystemServiceCode.ServiceCodeIndex * ACCESSCODES_ACCESSCODE_LENGTH + ACCESSCODES_SERVICECODE_START;

                int firstFunctionKeysLocation = serviceCodeRestrictionLocation;
                int secondFunctionKeysLocation = serviceCodeRestrictionLocation + ACCESSCODES_SERVICECODERESTRICTION_SECONDFUNCTIONKEYS_GAP;
                int accessibleGroupsLocation = serviceCodeRestrictionLocation + ACCESSCODES_SERVICECODERESTRICTION_ACCESSIBLEGROUPS_GAP;
                int infoLocation = serviceCodeRestrictionLocation + ACCESSCODES_SERVICECODERESTRICTION_INFO_GAP;
                int identificationNumberLocation = serviceCodeRestrictionLocation + ACCESSCODES_SERVICECODERESTRICTION_IDENTIFICATIONNUMBER_GAP;
                int turningCodeLocation = serviceCodeRestrictionLocation + ACCESSCODES_SERVICECODERESTRICTION_TURNINGCODE_GAP;
                int cryptedKeyLocation = serviceCodeRestrictionLocation + ACCESSCODES_SERVICECODERESTRICTION_CRYPTEDKEY_GAP;
                int firstKeyGenericCodeLocation = serviceCodeRestrictionLocation + ACCESSCODES_SERVICECODERESTRICTION_FIRSTKEYGENERICCODE_GAP;
                int secondKeyGenericCodeLocation = serviceCodeRestrictionLocation + ACCESSCODES_SERVICECODERESTRICTION_SECONDKEYGENERICCODE_GAP;

                // Recomputes the badge flag from the entry so the code is encoded the same way
                // GetServiceCodes decodes it.
                bool service = alarmSystemServiceCode.ProxyBadge || alarmSystemServiceCode.HandBadge;
                
                SetBitsFromString(serviceCodeLocation, ACCESSCODES_ACCESSCODE_BITSTRUCTLENGTH, ACCESSCODES_ACCESSCODE_CONVERTEDTRUCTLENGTH, alarmSystemServiceCode.Code, ACCESSCODES_ACCESSCODE_LENGTH, !service);
                SetByte(firstFunctionKeysLocation, alarmSystemServiceCode.FirstFunctionKeys.Content);
                SetByte(secondFunctionKeysLocation, alarmSystemServiceCode.SecondFunctionKeys.Content);
                SetByte(accessibleGroupsLocation, alarmSystemServiceCode.AccessibleGroups.Content);

                // Sets info bits 0 to 6 one by one from the entry's flags. Bit 7 of the info byte
                // is not written here.
                SetBit(infoLocation, ACCESSCODES_SERVICECODERESTRICTION_INFO_ACTIVATED_BIT, alarmSystemServiceCode.Activated);
                SetBit(infoLocation, ACCESSCODES_SERVICECODERESTRICTION_INFO_PROXYBADGE_BIT, alarmSystemServiceCode.ProxyBadge);
                SetBit(infoLocation, ACCESSCODES_SERVICECODERESTRICTION_INFO_SERVICECODE_BIT, alarmSystemServiceCode.ServiceCode);
                SetBit(infoLocation, ACCESSCODES_SERVICECODERESTRICTION_INFO_HANDBADGE_BIT, alarmSystemServiceCode.HandBadge);
                SetBit(infoLocation, ACCESSCODES_SERVICECODERESTRICTION_INFO_HANDBADGETENSIONTHRESHOLD_BIT, alarmSystemServiceCode.HandBadgeTensionThreshold);
                SetBit(infoLocation, ACCESSCODES_SERVICECODERESTRICTION_INFO_UNINITIATEDTURNINGCODE_BIT, alarmSystemServiceCode.UninitiatedTurningCode);
                SetBit(infoLocation, ACCESSCODES_SERVICECODERESTRICTION_INFO_DESYNCHRONIZEDCODE_BIT, alarmSystemServiceCode.DesynchronizedCode);

                SetByte(identificationNumberLocation, alarmSystemServiceCode.IdentificationNumber);
                // Writes the 2-byte turning code and crypted key back at record offsets 5 and 7,
                // matching the reads in GetServiceCodes.
                SetBytesFromNumber(turningCodeLocation, ACCESSCODES_SERVICECODERESTRICTION_TURNINGCODE_LENGTH, alarmSystemServiceCode.TurningCode);
                SetBytesFromNumber(cryptedKeyLocation, ACCESSCODES_SERVICECODERESTRICTION_CRYPTEDKEY_LENGTH, alarmSystemServiceCode.CryptedKey);
                // Enum values are cast back to single bytes, the reverse of GetByteAsEnum in the
                // read path.
                SetByte(firstKeyGenericCodeLocation, (byte)alarmSystemServiceCode.FirstKeyGenericCode);
                SetByte(secondKeyGenericCodeLocation, (byte)alarmSystemServiceCode.SecondKeyGenericCode);
            }

            // Drops the cache so the next GetServiceCodes decodes what was just written, not the
            // caller's objects.
            m_ServiceCodes = null;
        }

        /// <summary>
        /// Clears one slot. An index outside 0–31 throws IndexOutOfRangeException from the array
        /// access, after the list has already been read and cached.
        /// </summary>
        public void DeleteServiceCode(int connectedServiceCodeIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - DeleteServiceCode called.");
            }

            AlarmSystemServiceCode[] serviceCodes = GetServiceCodes().ToArray();

            AlarmSystemServiceCode emptyServiceCode = GetEmptyServiceCode(connectedServiceCodeIndex);
            // The empty entry is built with the same index, so SetServiceCodes writes it back into
            // this slot.
            serviceCodes[connectedServiceCodeIndex] = emptyServiceCode;

            // The full list is written first, which also clears the cache. The learned bytes are
            // written after that.
            SetServiceCodes(serviceCodes.ToList());

            // Four zero bytes starting at 476 + 4i. They cover both the 2-byte ref code and the
            // 2-byte manufacturing date of the slot: for i = 3, bytes 488 to 491.
            byte[] emptyRefCode = new byte[LEARNING_SERVICECODES_REFCODE_LENGTH * 2];
            SetBytes(LEARNING_SERVICECODES_REFCODE_START + (connectedServiceCodeIndex * LEARNING_SERVICECODES_REFCODE_LENGTH * 2), emptyRefCode);
        }

        /// <summary>
        /// Clears all 32 slots and their learned bytes in one pass, then writes the list once.
        /// </summary>
        public void DeleteAllServiceCodes()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - DeleteAllServiceCodes called.");
            }

            AlarmSystemServiceCode[] serviceCodes = GetServiceCodes().ToArray();

            for (int index = 0; index < serviceCodes.Length; index++)
            {
                serviceCodes[index] = GetEmptyServiceCode(index);

                // Same 4-byte zeroing as in DeleteServiceCode. It clears the ref code and date of
                // slot index before the full list is written.
                byte[] emptyRefCode = new byte[LEARNING_SERVICECODES_REFCODE_LENGTH * 2];
                SetBytes(LEARNING_SERVICECODES_REFCODE_START + (index * LEARNING_SERVICECODES_REFCODE_LENGTH * 2), emptyRefCode);
            }

            SetServiceCodes(serviceCodes.ToList());
        }

        /// <summary>
        /// Reads the 2-byte ref code at 476 + 4i with the reversed-order number helper. For i = 1
        /// it reads bytes 480 and 481.
        /// </summary>
        public int GetConnectedServiceCodeRefCode(int connectedServiceCodeIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedServiceCodeRefCode called.");
            }

            // The index is not range-checked here, so values outside 0–31 reach offsets outside
            // the learned block.
            return GetNumberFromBytesReversed(LEARNING_SERVICECODES_REFCODE_START + connectedServiceCodeIndex * LEARNING_SERVICECODES_REFCODE_LENGTH * 2, LEARNING_SERVICECODES_REFCODE_LENGTH);
        }

        /// <summary>
        /// Reads the manufacturing date at 478 + 4i, the upper half of the slot's 4 learned bytes,
        /// as two 6-bit structures.
        /// </summary>
        public int GetConnectedServiceCodeManufacturingDate(int connectedServiceCodeIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedServiceCodeManufacturingDate called.");
            }

            return GetNumberFromBits(LEARNING_SERVICECODES_MANUFACTURINGDATE_START + (connectedServiceCodeIndex * LEARNING_SERVICECODES_MANUFACTURINGDATE_LENGTH * 2), LEARNING_SERVICECODES_MANUFACTURINGDATE_STRUCTNUMBER, LEARNING_SERVICECODES_MANUFACTURINGDATE_BITSTRUCTLENGTH, LEARNING_SERVICECODES_MANUFACTURINGDATE_CONVERTEDTRUCTLENGTH);
        }

        /// <summary>
        /// Builds a serial string from the slot's learned date, its ref code and its service code.
        /// The slot is found through ServiceCodeIndex.
        /// </summary>
        public string GetServiceCodeSerialNumber(AlarmSystemServiceCode serviceCode)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetServiceCodeSerialNumber called.");
            }

            if (serviceCode == null)
            {
                string sMessage = GetType().Name + " - Method GetServiceCodeSerialNumber - The parameter 'serviceCode' is null.";
                m_Logger.Error(sMessage);
                throw new ArgumentNullException("serviceCode", "The parameter 'serviceCode' is null");
            }

            int connectedServiceCodeManufacturingDate = GetConnectedServiceCodeManufacturingDate(serviceCode.ServiceCodeIndex);
            int connectedServiceCodeRefCode = GetConnectedServiceCodeRefCode(serviceCode.ServiceCodeIndex);
            string accessCode = serviceCode.Code;

            // The date is decimal, left-padded to 4 digits. The ref code is uppercase hex with at
            // least 4 digits from "X4", so its PadLeft has no further effect. Dashes are then
            // removed from the code. Example: date 312, ref 0x1A and code "12-34-56" give
            // "0312001A123456". A null Code throws NullReferenceException from Replace.
            return connectedServiceCodeManufacturingDate.ToString(CultureInfo.InvariantCulture).PadLeft(4, '0') + connectedServiceCodeRefCode.ToString("X4", CultureInfo.InvariantCulture).PadLeft(4, '0') + accessCode.Replace("-", string.Empty);
        }

        /// <summary>
        /// Builds an in-memory slot object only and does not touch the memory area. The delete
        /// methods write it through SetServiceCodes.
        /// </summary>
        public AlarmSystemServiceCode GetEmptyServiceCode(int intendedServiceCodeIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEmptyServiceCode called.");
            }

            // Fills the code with "FFFFFF", the single-byte fields with 0xff and the two 2-byte
            // numbers with 0xffff. All seven info flags are false, so the badge flag is false and
            // the code is encoded with the flag true.
            return new AlarmSystemServiceCode(intendedServiceCodeIndex, "FFFFFF", new BinaryZoneContainer(0xff), new AlarmSystemServiceCodeFunctionKeys(0xff), new AlarmSystemServiceCodeFunctionKeys(0xff), false, false, false, false, false, false, false, 0xff, 0xffff, 0xffff, AlarmSystemFunctionKey.ServiceLevel, AlarmSystemFunctionKey.Code);
        }

        #endregion methods
    }
}
