using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Memory management class for access codes and service codes in the Alarm System area.
    /// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(0x1105)]
    [TypeMemoryArea(TypeMemoryArea.AccessCodes)]
    public class MemoryAreaAlarmSystemAccessCodes1105Bo : MemoryAreaAlarmSystemAccessCodes105Bo
    {
        /// <summary>
        /// The access codes bit struct's length.
        /// </summary>
        protected const int ACCESSCODES_ACCESSCODE_LENGTH_0x1105 = 3;

        /// <summary>
        /// The access codes' struct number.
        /// </summary>
        protected const int ACCESSCODES_ACCESSCODE_STRUCTNUMBER_0x1105 = 6;

        /// <summary>
        /// An access code's bit struct's length.
        /// </summary>
        protected const int ACCESSCODES_ACCESSCODE_BITSTRUCTLENGTH_0x1105 = 4;

        /// <summary>
        /// An access code's length after it was converted.
        /// </summary>
        protected const int ACCESSCODES_ACCESSCODE_CONVERTEDTRUCTLENGTH_0x1105 = 1;

        /// <summary>
        /// The start of the master access code.
        /// </summary>
        protected const int ACCESSCODES_MASTERACCESSCODE_START_0x1105 = 16;

        /// <summary>
        /// The start of the installer access code.
        /// </summary>
        protected const int ACCESSCODES_INSTALLERACCESSCODE_START_0x1105 = 19;

        /// <summary>
        /// The start of the monitoring operator access code.
        /// </summary>
        protected const int ACCESSCODES_MONITORINGOPERATORACCESSCODE_START_0x1105 = 22;

        /// <summary>
        /// The start of the video access code.
        /// </summary>
        protected const int ACCESSCODES_VIDEOACCESSCODE_START_0x1105 = 25;

        /// <summary>
        /// The start of the service code.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODE_START_0x1105 = 28;


        /// <summary>
        /// The start of a service code's restrictions.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_START = 124;

        /// <summary>
        /// The length of a service code's restrictions.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_LENGTH = 11;


        /// <summary>
        /// The gap to the first function key if a service code's restrictions gets read bit based.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_FIRSTFUNCTIONKEYS_GAP = 0;


        /// <summary>
        /// The gap to the second function key if a service code's restrictions gets read bit based.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_SECONDFUNCTIONKEYS_GAP = 1;

        
        /// <summary>
        /// The gap to the accessible groups if a service code's restrictions gets read bit based.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_ACCESSIBLEGROUPS_GAP = 2;


        /// <summary>
        /// The gap to infos if a service code's restrictions gets read bit based.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_INFO_GAP = 3;

        /// <summary>
        /// The gap to info's activated bit if a service code's restrictions gets read bit based.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_INFO_ACTIVATED_BIT = 0;

        /// <summary>
        /// The gap to info's proxy badge bit if a service code's restrictions gets read bit based.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_INFO_PROXYBADGE_BIT = 1;

        /// <summary>
        /// The gap to info's service code bit if a service code's restrictions gets read bit based.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_INFO_SERVICECODE_BIT = 2;

        /// <summary>
        /// The gap to info's hand badge bit if a service code's restrictions gets read bit based.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_INFO_HANDBADGE_BIT = 3;

        /// <summary>
        /// The gap to info's hand badge tension threshold bit if a service code's restrictions gets read bit based.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_INFO_HANDBADGETENSIONTHRESHOLD_BIT = 4;

        /// <summary>
        /// The gap to info's uninitiated turning code bit if a service code's restrictions gets read bit based.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_INFO_UNINITIATEDTURNINGCODE_BIT = 5;
        
        /// <summary>
        /// The gap to info's desynchronized code bit if a service code's restrictions gets read bit based.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_INFO_DESYNCHRONIZEDCODE_BIT = 6;


        /// <summary>
        /// The gap to the identification number if a service code's restrictions gets read bit based.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_IDENTIFICATIONNUMBER_GAP = 4;


        /// <summary>
        /// The gap to the turning code if a service code's restrictions gets read bit based.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_TURNINGCODE_GAP = 5;

        /// <summary>
        /// The turning code's length.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_TURNINGCODE_LENGTH = 2;


        /// <summary>
        /// The gap to the crypted key if a service code's restrictions gets read bit based.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_CRYPTEDKEY_GAP = 7;

        /// <summary>
        /// The crypted key's length.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_CRYPTEDKEY_LENGTH = 2;


        /// <summary>
        /// The gap to the first key generic code if a service code's restrictions gets read bit based.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_FIRSTKEYGENERICCODE_GAP = 9;

        /// <summary>
        /// The gap to the second key generic code if a service code's restrictions gets read bit based.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODERESTRICTION_SECONDKEYGENERICCODE_GAP = 10;


        /// <summary>
        /// The start of the referenced code of the memory area learning service codes.
        /// </summary>
        protected const int LEARNING_SERVICECODES_REFCODE_START = 476;

        /// <summary>
        /// The length of the referenced code of the memory area learning service codes.
        /// </summary>
        protected const int LEARNING_SERVICECODES_REFCODE_LENGTH = 2;


        /// <summary>
        /// The start of the manufacturing date of the memory area learning service codes.
        /// </summary>
        protected const int LEARNING_SERVICECODES_MANUFACTURINGDATE_START = 478;

        /// <summary>
        /// The length of the manufacturing date of the memory area learning service codes.
        /// </summary>
        protected const int LEARNING_SERVICECODES_MANUFACTURINGDATE_LENGTH = 2;

        /// <summary>
        /// The struct number of the manufacturing date of the memory area learning service codes.
        /// </summary>
        protected const int LEARNING_SERVICECODES_MANUFACTURINGDATE_STRUCTNUMBER = 2;

        /// <summary>
        /// The bit struct length of the manufacturing date of the memory area learning service codes.
        /// </summary>
        protected const int LEARNING_SERVICECODES_MANUFACTURINGDATE_BITSTRUCTLENGTH = 6;

        /// <summary>
        /// The converted struct length of the manufacturing date of the memory area learning service codes.
        /// </summary>
        protected const int LEARNING_SERVICECODES_MANUFACTURINGDATE_CONVERTEDTRUCTLENGTH = 2;


        /// <summary>
        /// Instantiates the memory area management for raw content.
        /// </summary>
        /// <param name="content">The raw content of the memory area.</param>
        public MemoryAreaAlarmSystemAccessCodes1105Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        /// Instantiates the memory area management for a certain memory area.
        /// </summary>
        /// <param name="memoryArea">The memory area.</param>
        public MemoryAreaAlarmSystemAccessCodes1105Bo(MemoryAreaBo memoryArea) : base(memoryArea)
        {
        }

        /// <summary>
        /// This constructor is called by the memory management mechanism.
        /// </summary>
        /// <param name="parameters">The instantiation parameters out of the parameter pool. Is used to get the memory area.</param>
        public MemoryAreaAlarmSystemAccessCodes1105Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        /// <summary>
        /// Gets the access code of a certain type.
        /// </summary>
        /// <param name="type">The type of the intended access code.</param>
        /// <returns>The access code of the intended type.</returns>
        public override string GetAccessCode(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetAccessCode called.");
            }

            int start;
            // Master, installer, monitoring and video codes are each 3 bytes, at 16, 19, 22 and
            // 25. Any other type reads the installer code.
            switch (type)
            {
                case AccessCodeTypes.Master:
                    start = ACCESSCODES_MASTERACCESSCODE_START_0x1105;
                    break;

                case AccessCodeTypes.Installer:
                    start = ACCESSCODES_INSTALLERACCESSCODE_START_0x1105;
                    break;

                case AccessCodeTypes.MonitoringOperator:
                    start = ACCESSCODES_MONITORINGOPERATORACCESSCODE_START_0x1105;
                    break;

                case AccessCodeTypes.Video:
                    start = ACCESSCODES_VIDEOACCESSCODE_START_0x1105;
                    break;

                default:
                    start = ACCESSCODES_INSTALLERACCESSCODE_START_0x1105;
                    break;
            }
            
            // The code is decoded as 6 structs of 4 bits each, so 3 bytes give 6 characters.
            return GetStringFromBits(start, ACCESSCODES_ACCESSCODE_STRUCTNUMBER_0x1105, ACCESSCODES_ACCESSCODE_BITSTRUCTLENGTH_0x1105, ACCESSCODES_ACCESSCODE_CONVERTEDTRUCTLENGTH_0x1105, true);
        }

        /// <summary>
        /// Sets the access code for a certain type.
        /// </summary>
        /// <param name="type">The type of the intended access code.</param>
        /// <param name="value">The access code.</param>
        public override void SetAccessCode(AccessCodeTypes type, string value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetAccessCode called.");
            }

            int start;
            // This uses the same offsets as GetAccessCode, and any other type writes over the
            // installer code.
            switch (type)
            {
                case AccessCodeTypes.Master:
                    start = ACCESSCODES_MASTERACCESSCODE_START_0x1105;
                    break;

                case AccessCodeTypes.Installer:
                    start = ACCESSCODES_INSTALLERACCESSCODE_START_0x1105;
                    break;

                case AccessCodeTypes.MonitoringOperator:
                    start = ACCESSCODES_MONITORINGOPERATORACCESSCODE_START_0x1105;
                    break;

                case AccessCodeTypes.Video:
                    start = ACCESSCODES_VIDEOACCESSCODE_START_0x1105;
                    break;

                default:
                    start = ACCESSCODES_INSTALLERACCESSCODE_START_0x1105;
                    break;
            }

            // The value is written into the 3 bytes at start, using the same 4-bit, non-badge
            // encoding that GetAccessCode reads.
            SetBitsFromString(start, ACCESSCODES_ACCESSCODE_BITSTRUCTLENGTH_0x1105, ACCESSCODES_ACCESSCODE_CONVERTEDTRUCTLENGTH_0x1105, value, ACCESSCODES_ACCESSCODE_LENGTH_0x1105, true);
        }

        /// <summary>
        /// Gets all service codes.
        /// </summary>
        /// <returns>All service codes.</returns>
        public override IList<AlarmSystemServiceCode> GetServiceCodes()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetServiceCodes called.");
            }

            // The parsed list is cached. Later calls return this same list instance until
            // SetServiceCodes clears the cache, so callers editing the returned items edit the
            // cache too.
            if (m_ServiceCodes == null)
            {
                m_ServiceCodes = new List<AlarmSystemServiceCode>();

                for (int i = 0; i < 32; i++)
                {
                    // Each service code owns an 11-byte restriction block starting at byte 124, so
                    // index i starts at 124 + 11 * i. Index 31 starts at 465 and ends at 475, just
                    // before the learning area at 476.
                    int restrictionStart = i * ACCESSCODES_SERVICECODERESTRICTION_LENGTH + ACCESSCODES_SERVICECODERESTRICTION_START;
                    // Each service code's digits take 3 bytes starting at byte 28, so index i
                    // starts at 28 + 3 * i. Index 31 starts at 121 and ends at 123, just before
                    // the restriction blocks at 124.
                    int start = i * ACCESSCODES_ACCESSCODE_LENGTH_0x1105 + ACCESSCODES_SERVICECODE_START_0x1105;
                    
                    int firstFunctionKeysStart = restrictionStart + ACCESSCODES_SERVICECODERESTRICTION_FIRSTFUNCTIONKEYS_GAP;
                    int secondFunctionKeysStart = restrictionStart + ACCESSCODES_SERVICECODERESTRICTION_SECONDFUNCTIONKEYS_GAP;
                    int accessibleGroupsStart = restrictionStart + ACCESSCODES_SERVICECODERESTRICTION_ACCESSIBLEGROUPS_GAP;
                    
                    int infoStart = restrictionStart + ACCESSCODES_SERVICECODERESTRICTION_INFO_GAP;
                    bool proxyBadge = GetBit(infoStart, ACCESSCODES_SERVICECODERESTRICTION_INFO_PROXYBADGE_BIT);
                    bool handBadge = GetBit(infoStart, ACCESSCODES_SERVICECODERESTRICTION_INFO_HANDBADGE_BIT);
                    bool serviceCode = GetBit(infoStart, ACCESSCODES_SERVICECODERESTRICTION_INFO_SERVICECODE_BIT);
                    // The badge flags decide how the code bytes are decoded. They are read first
                    // because the code string depends on them, and SetServiceCodes must apply the
                    // same rule when writing.
                    bool convertedToAscii = proxyBadge || handBadge;

                    // The last argument is the negation of convertedToAscii. A badge code is read
                    // with it false, and any other code with it true.
                    string code = GetStringFromBits(start, ACCESSCODES_ACCESSCODE_STRUCTNUMBER_0x1105, ACCESSCODES_ACCESSCODE_BITSTRUCTLENGTH_0x1105, ACCESSCODES_ACCESSCODE_CONVERTEDTRUCTLENGTH_0x1105, !convertedToAscii);
                    AlarmSystemServiceCodeFunctionKeys firstFunctionKeys = new AlarmSystemServiceCodeFunctionKeys(GetByte(firstFunctionKeysStart));
                    AlarmSystemServiceCodeFunctionKeys secondFunctionKeys = new AlarmSystemServiceCodeFunctionKeys(GetByte(secondFunctionKeysStart));
                    BinaryZoneContainer accessibleGroups = new BinaryZoneContainer(GetByte(accessibleGroupsStart));
                    
                    bool activated = GetBit(infoStart, ACCESSCODES_SERVICECODERESTRICTION_INFO_ACTIVATED_BIT);
                    bool handBadgeTensionThreshold = GetBit(infoStart, ACCESSCODES_SERVICECODERESTRICTION_INFO_HANDBADGETENSIONTHRESHOLD_BIT);
                    bool uninitiatedTurningCode = GetBit(infoStart, ACCESSCODES_SERVICECODERESTRICTION_INFO_UNINITIATEDTURNINGCODE_BIT);
                    bool desynchronizedCode = GetBit(infoStart, ACCESSCODES_SERVICECODERESTRICTION_INFO_DESYNCHRONIZEDCODE_BIT);

                    int identificationNumberStart = restrictionStart + ACCESSCODES_SERVICECODERESTRICTION_IDENTIFICATIONNUMBER_GAP;
                    byte identificationNumber = GetByte(identificationNumberStart);
                    
                    int turningCodeStart = restrictionStart + ACCESSCODES_SERVICECODERESTRICTION_TURNINGCODE_GAP;
                    int turningCode = GetNumberFromBytes(turningCodeStart, ACCESSCODES_SERVICECODERESTRICTION_TURNINGCODE_LENGTH);

                    int cryptedKeyStart = restrictionStart + ACCESSCODES_SERVICECODERESTRICTION_CRYPTEDKEY_GAP;
                    int cryptedKey = GetNumberFromBytes(cryptedKeyStart, ACCESSCODES_SERVICECODERESTRICTION_CRYPTEDKEY_LENGTH);
                    
                    int firstKeyGenericCodeStart = restrictionStart + ACCESSCODES_SERVICECODERESTRICTION_FIRSTKEYGENERICCODE_GAP;
                    AlarmSystemFunctionKey firstKeyGenericCode = GetByteAsEnum<AlarmSystemFunctionKey>(firstKeyGenericCodeStart);
                    
                    int secondKeyGenericCodeStart = restrictionStart + ACCESSCODES_SERVICECODERESTRICTION_SECONDKEYGENERICCODE_GAP;
                    AlarmSystemFunctionKey secondKeyGenericCode = GetByteAsEnum<AlarmSystemFunctionKey>(secondKeyGenericCodeStart);

                    AlarmSystemServiceCode serviceCodeItem = new AlarmSystemServiceCode(i, code, accessibleGroups, firstFunctionKeys, secondFunctionKeys,
                        activated, proxyBadge, serviceCode, handBadge, handBadgeTensionThreshold, uninitiatedTurningCode, desynchronizedCode, identificationNumber, turningCode, cryptedKey, firstKeyGenericCode, secondKeyGenericCode);
                    m_ServiceCodes.Add(serviceCodeItem);
                }
            }

            // The layout has exactly 32 slots. A cached list of any other size is rejected rather
            // than returned.
            if (m_ServiceCodes.Count != 32)
            {
                string message = GetType().Name + " - Method GetServiceCodes - The actual service codes count does not match the expected service codes count.";
                m_Logger.Error(message);
                throw new MemoryAreaException("The actual service codes count does not match the expected service codes count");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetServiceCodes returns " + (m_ServiceCodes != null ? m_ServiceCodes.Count.ToString(CultureInfo.InvariantCulture) : "0") + " AlarmSystemServiceCode.");
            }
            return m_ServiceCodes;
        }

        /// <summary>
        /// Saves all service codes.
        /// </summary>
        /// <param name="serviceCodes">All service codes.</param>
        public override void SetServiceCodes(IList<AlarmSystemServiceCode> serviceCodes)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetServiceCodes called.");
            }

            // A null list is rejected before any bytes change.
            if (serviceCodes == null)
            {
                string message = GetType().Name + " - Method SetServiceCodes - The parameter 'serviceCodes' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("serviceCodes", "The parameter 'serviceCodes' is null");
            }

            // Writing requires all 32 slots, which matches what GetServiceCodes returns.
            if (serviceCodes.Count != 32)
            {
                string message = GetType().Name + " - Method SetServiceCodes - The actual service codes count does not match the expected service codes count.";
                m_Logger.Error(message);
                throw new MemoryAreaException("The actual service codes count does not match the expected service codes count");
            }

            foreach (AlarmSystemServiceCode serviceCode in serviceCodes)
            {
                // The slot written is taken from ServiceCodeIndex, not from the item's position in
                // the list. Two items with the same index write to the same bytes, and the later
                // one wins.
                int restrictionStart = serviceCode.ServiceCodeIndex * ACCESSCODES_SERVICECODERESTRICTION_LENGTH + ACCESSCODES_SERVICECODERESTRICTION_START;
                int start = serviceCode.ServiceCodeIndex * ACCESSCODES_ACCESSCODE_LENGTH_0x1105 + ACCESSCODES_SERVICECODE_START_0x1105;

                int firstFunctionKeysStart = restrictionStart + ACCESSCODES_SERVICECODERESTRICTION_FIRSTFUNCTIONKEYS_GAP;
                int secondFunctionKeysStart = restrictionStart + ACCESSCODES_SERVICECODERESTRICTION_SECONDFUNCTIONKEYS_GAP;
                int accessibleGroupsStart = restrictionStart + ACCESSCODES_SERVICECODERESTRICTION_ACCESSIBLEGROUPS_GAP;

                int infoStart = restrictionStart + ACCESSCODES_SERVICECODERESTRICTION_INFO_GAP;
                int activatedBit = ACCESSCODES_SERVICECODERESTRICTION_INFO_ACTIVATED_BIT;
                int proxyBadgeBit = ACCESSCODES_SERVICECODERESTRICTION_INFO_PROXYBADGE_BIT;
                int serviceCodeBit = ACCESSCODES_SERVICECODERESTRICTION_INFO_SERVICECODE_BIT;
                int handBadgeBit = ACCESSCODES_SERVICECODERESTRICTION_INFO_HANDBADGE_BIT;
                int handBadgeTensionThresholdBit = ACCESSCODES_SERVICECODERESTRICTION_INFO_HANDBADGETENSIONTHRESHOLD_BIT;
                int uninitiatedTurningCodeBit = ACCESSCODES_SERVICECODERESTRICTION_INFO_UNINITIATEDTURNINGCODE_BIT;
                int desynchronizedCodeBit = ACCESSCODES_SERVICECODERESTRICTION_INFO_DESYNCHRONIZEDCODE_BIT;

                int identificationNumberStart = restrictionStart + ACCESSCODES_SERVICECODERESTRICTION_IDENTIFICATIONNUMBER_GAP;

                int turningCodeStart = restrictionStart + ACCESSCODES_SERVICECODERESTRICTION_TURNINGCODE_GAP;

                int cryptedKeyStart = restrictionStart + ACCESSCODES_SERVICECODERESTRICTION_CRYPTEDKEY_GAP;

                int firstKeyGenericCodeStart = restrictionStart + ACCESSCODES_SERVICECODERESTRICTION_FIRSTKEYGENERICCODE_GAP;

                int secondKeyGenericCodeStart = restrictionStart + ACCESSCODES_SERVICECODERESTRICTION_SECONDKEYGENERICCODE_GAP;

                // This must mirror the read in GetServiceCodes. If the encoding flag here differs
                // from the badge bits stored below, the next read decodes the digits the other
                // way.
                bool convertedToAscii = serviceCode.ProxyBadge || serviceCode.HandBadge;
                SetBitsFromString(start, ACCESSCODES_ACCESSCODE_BITSTRUCTLENGTH_0x1105, ACCESSCODES_ACCESSCODE_CONVERTEDTRUCTLENGTH_0x1105, serviceCode.Code, ACCESSCODES_ACCESSCODE_LENGTH_0x1105, !convertedToAscii);
                SetByte(firstFunctionKeysStart, serviceCode.FirstFunctionKeys.Content);
                SetByte(secondFunctionKeysStart, serviceCode.SecondFunctionKeys.Content);
                SetByte(accessibleGroupsStart, serviceCode.AccessibleGroups.Content);
                
                // The info bits are written one at a time, so bit 7 of the info byte keeps
                // whatever value it had.
                SetBit(infoStart, activatedBit, serviceCode.Activated);
                SetBit(infoStart, proxyBadgeBit, serviceCode.ProxyBadge);
                SetBit(infoStart, serviceCodeBit, serviceCode.ServiceCode);
                SetBit(infoStart, handBadgeBit, serviceCode.HandBadge);
                SetBit(infoStart, handBadgeTensionThresholdBit, serviceCode.HandBadgeTensionThreshold);
                SetBit(infoStart, uninitiatedTurningCodeBit, serviceCode.UninitiatedTurningCode);
                SetBit(infoStart, desynchronizedCodeBit, serviceCode.DesynchronizedCode);

                SetByte(identificationNumberStart, serviceCode.IdentificationNumber);

                SetBytesFromNumber(turningCodeStart, ACCESSCODES_SERVICECODERESTRICTION_TURNINGCODE_LENGTH, serviceCode.TurningCode);

                SetBytesFromNumber(cryptedKeyStart, ACCESSCODES_SERVICECODERESTRICTION_CRYPTEDKEY_LENGTH, serviceCode.CryptedKey);

                SetByte(firstKeyGenericCodeStart, (byte)serviceCode.FirstKeyGenericCode);
                SetByte(secondKeyGenericCodeStart, (byte)serviceCode.SecondKeyGenericCode);
            }

            // The cache is dropped so the next GetServiceCodes call parses the bytes just written
            // instead of returning the old list.
            m_ServiceCodes = null;
        }


        /// <summary>
        /// Deletes a service code.
        /// </summary>
        /// <param name="connectedServiceCodeIndex">The index of the service code to delete.</param>
        public void DeleteServiceCode(int connectedServiceCodeIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - DeleteServiceCode called.");
            }


            // ToArray gives a separate array, so the slot can be replaced before the whole set is
            // written back. An index outside 0 to 31 throws when the array is indexed, before
            // anything is written.
            var serviceCodes = GetServiceCodes().ToArray();
            AlarmSystemServiceCode emptyServiceCode = GetEmptyServiceCode(connectedServiceCodeIndex);
            serviceCodes[connectedServiceCodeIndex] = emptyServiceCode;
            SetServiceCodes(serviceCodes.ToList());

            // This buffer is all zero and twice the reference code length, which is 4 bytes.
            byte[] temp = new byte[LEARNING_SERVICECODES_REFCODE_LENGTH*2];
            // Learning entries are spaced 4 bytes apart from byte 476, so index i is cleared at
            // 476 + 4 * i. Index 2 clears bytes 484 to 487, which covers both its reference code
            // and the manufacturing date bytes read at 478 + 4 * i.
            SetBytes(LEARNING_SERVICECODES_REFCODE_START + connectedServiceCodeIndex*(LEARNING_SERVICECODES_REFCODE_LENGTH * 2), temp);
        }

        /// <summary>
        /// Deletes all service codes.
        /// </summary>
        public void DeleteAllServiceCodes()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - DeleteAllServiceCodes called.");
            }

            // All 32 slots are replaced with empty codes and written back in one SetServiceCodes
            // call after the loop.
            var serviceCodes = GetServiceCodes().ToArray();

            for (int i = 0; i < serviceCodes.Length; i++)
            {
                serviceCodes[i] = GetEmptyServiceCode(i);
                byte[] temp = new byte[LEARNING_SERVICECODES_REFCODE_LENGTH * 2];
                // This uses the same 4-byte stride as DeleteServiceCode. Index 31 clears bytes 600
                // to 603.
                SetBytes(LEARNING_SERVICECODES_REFCODE_START + i*(LEARNING_SERVICECODES_REFCODE_LENGTH * 2), temp);
            }
            SetServiceCodes(serviceCodes.ToList());
        }

        /// <summary>
        /// Gets the connected service code's reference code.
        /// </summary>
        /// <param name="connectedServiceCodeIndex">The index of a connected service code.</param>
        /// <returns>The reference code.</returns>
        public int GetConnectedServiceCodeRefCode(int connectedServiceCodeIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedServiceCodeRefCode called.");
            }

            // The reference code is read as 2 bytes at 476 + 4 * i, using the reversed byte order
            // that the helper name indicates.
            return GetNumberFromBytesReversed(LEARNING_SERVICECODES_REFCODE_START + connectedServiceCodeIndex*(LEARNING_SERVICECODES_REFCODE_LENGTH * 2), LEARNING_SERVICECODES_REFCODE_LENGTH);
        }

        /// <summary>
        /// Gets the connected service code's manufacturing date.
        /// </summary>
        /// <param name="connectedServiceCodeIndex">The index of a connected service code.</param>
        /// <returns>The manufacturing date.</returns>
        public int GetConnectedServiceCodeManufacturingDate(int connectedServiceCodeIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedServiceCodeManufacturingDate called.");
            }

            // The date sits 2 bytes after the reference code and uses the same 4-byte stride, so
            // index 0 is read at 478 and index 1 at 482. It is decoded as 2 structs of 6 bits
            // each.
            return GetNumberFromBits(LEARNING_SERVICECODES_MANUFACTURINGDATE_START + connectedServiceCodeIndex * (LEARNING_SERVICECODES_REFCODE_LENGTH * 2), LEARNING_SERVICECODES_MANUFACTURINGDATE_STRUCTNUMBER, LEARNING_SERVICECODES_MANUFACTURINGDATE_BITSTRUCTLENGTH, LEARNING_SERVICECODES_MANUFACTURINGDATE_CONVERTEDTRUCTLENGTH);
        }

        /// <summary>
        /// Gets a service code's serial number
        /// </summary>
        /// <param name="serviceCode">The service code.</param>
        /// <returns>The serial number.</returns>
        public string GetServiceCodeSerialNumber(AlarmSystemServiceCode serviceCode)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetServiceCodeSerialNumber called.");
            }

            // A null item is rejected before either learning-area value is read.
            if (serviceCode == null)
            {
                string message = GetType().Name + " - Method GetServiceCodeSerialNumber - The parameter 'serviceCode' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("serviceCode", "The parameter 'serviceCode' is null");
            }

            // Both values come from the learning area at the item's ServiceCodeIndex, not from the
            // item's own fields.
            var createdDate = GetConnectedServiceCodeManufacturingDate(serviceCode.ServiceCodeIndex);
            var refCode = GetConnectedServiceCodeRefCode(serviceCode.ServiceCodeIndex);
            var code = serviceCode.Code;

            // The serial number is the date as decimal padded to 4 digits, then the reference code
            // as 4 hex digits, then the code with dashes removed. For example, date 512, reference
            // code 0x1A and code "12-34-56" give "0512001A123456". A date above 9999 yields more
            // than 4 digits, because PadLeft never shortens a string.
            return createdDate.ToString(CultureInfo.InvariantCulture).PadLeft(4, '0') + refCode.ToString("X4", CultureInfo.InvariantCulture).PadLeft(4, '0') + code.Replace("-", string.Empty);
        }

        /// <summary>
        /// Creates an empty service code.
        /// </summary>
        /// <param name="intendedServiceCodeIndex">The intended index of the service code.</param>
        /// <returns>The empty service code.</returns>
        public AlarmSystemServiceCode GetEmptyServiceCode(int intendedServiceCodeIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetEmptyServiceCode called.");
            }

            // An empty slot fills every field with all-ones bytes and clears all flags. The
            // generic key codes are given as raw byte values cast to the enum.
            return new AlarmSystemServiceCode(intendedServiceCodeIndex, "FFFFFF", new BinaryZoneContainer(0xFF),
                                              new AlarmSystemServiceCodeFunctionKeys(0xFF),
                                              new AlarmSystemServiceCodeFunctionKeys(0xFF), false, false, false, false,
                                              false, false, false,
                                              0xFF, 0xFFFF, 0xFFFF, (AlarmSystemFunctionKey)0x7B, (AlarmSystemFunctionKey)0x79);
        }
    }
}
