/*
 * Reads and writes the access codes stored in one alarm system memory area (descriptor 261) at
 * fixed offsets in its byte content. Four six-character codes sit back to back at bytes 16 to 39:
 * master, installer, monitoring operator and video. Thirty-two service code records of 8 bytes
 * each follow from byte 40, and their activation flags are packed eight per byte from byte 296.
 * GetAccessCode and SetAccessCode map a code type to its offset and use the inherited string
 * helpers. GetServiceCodes decodes all service code records once and caches the list, and
 * SetServiceCodes writes a full set of 32 back and drops that cache so the next read decodes the
 * updated bytes.
 */
#region Using

using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

#endregion

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem
{
    /// <summary>
    /// Access codes.
    /// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(261)]
    [TypeMemoryArea(TypeMemoryArea.AccessCodes)]
    public class MemoryAreaAlarmSystemAccessCodes105Bo : MemoryAreaAlarmSystemAccessCodesBo
    {
        #region Constants

        #region Service codes

        /// <summary>
        /// This is the fixed number of service code records. GetServiceCodes always builds exactly
        /// this many, and SetServiceCodes rejects a list of any other size.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODE_MAXNUMBER_HARDLIMIT = 32; // Max 32 services codes!!!
        /// <summary>
        /// Service code i starts at 40 + 8 * i, right after the video code that ends at byte 39, so
        /// the 32 records fill bytes 40 to 295.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODE_START_0x105 = 40;
        /// <summary>
        /// Each record is 8 bytes: six code bytes, one accessible groups byte at offset 6 and one
        /// function keys byte at offset 7. Both service code methods multiply the index by a
        /// literal 8 rather than this constant, so the constant and those loops must change
        /// together.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODE_LENGTH_0x105 = 8; // 8 bytes per service code!
        /// <summary>
        /// Activation flags use one bit per service code, eight codes per byte, so they take bytes
        /// 296 to 299. Code i uses byte 296 + i / 8 with bit argument i % 8.
        /// </summary>
        protected const int ACCESSCODES_SERVICECODE_ACTIVATION_ADDR_0x105 = 296;
        protected const int ACCESSCODES_SERVICECODE_CODE_LENGTH_0x105 = 6;
        protected const int ACCESSCODES_SERVICECODE_ACCESSIBLEGROUPS_GAP_0x105 = 6;
        protected const int ACCESSCODES_SERVICECODE_FUNCTIONSKEYS_GAP_0x105 = 7;

        #endregion

        #region Master code

        /// <summary>
        /// These defaults are returned by GetAccessCodeDefault only. No method here writes them
        /// into the content.
        /// </summary>
        protected const string ACCESSCODES_MASTERACCESSCODE_DEFAULT = "000000";
        /// <summary>
        /// Each of the four main codes takes 6 bytes: master 16–21, installer 22–27, monitoring
        /// operator 28–33 and video 34–39.
        /// </summary>
        protected const int ACCESSCODES_MASTERACCESSCODE_START_0x105 = 16;
        protected const int ACCESSCODES_MASTERACCESSCODE_LENGTH_0x105 = 6;

        #endregion

        #region Installer code

        protected const string ACCESSCODES_INSTALLERACCESSCODE_DEFAULT = "111111";
        protected const int ACCESSCODES_INSTALLERACCESSCODE_START_0x105 = 22;
        protected const int ACCESSCODES_INSTALLERACCESSCODE_LENGTH_0x105 = 6;

        #endregion

        #region Monitoring operator code

        protected const string ACCESSCODES_MONITORINGOPERATORACCESSCODE_DEFAULT = "222222";
        protected const int ACCESSCODES_MONITORINGOPERATORACCESSCODE_START_0x105 = 28;
        protected const int ACCESSCODES_MONITORINGOPERATORACCESSCODE_LENGTH_0x105 = 6;

        #endregion

        #region Video code

        protected const string ACCESSCODES_VIDEOACCESSCODE_DEFAULT = "444444";
        protected const int ACCESSCODES_VIDEOACCESSCODE_START_0x105 = 34;
        protected const int ACCESSCODES_VIDEOACCESSCODE_LENGTH_0x105 = 6;

        #endregion

        #endregion

        #region Fields

        #region Service codes

        /// <summary>
        /// Holds the decoded service codes. It is null until the first decode and is set back to
        /// null by SetServiceCodes after it rewrites the bytes.
        /// </summary>
        protected IList<AlarmSystemServiceCode> m_ServiceCodes;

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Gets the HardLimit of service code's count.
        /// </summary>
        /// <value>The HardLimit of service code's count.</value>
        public static int ServiceCodesMaxNumberHardLimit { get { return ACCESSCODES_SERVICECODE_MAXNUMBER_HARDLIMIT; } }

        #endregion

        #region Constructors

        /// <summary>
        /// Memory area access codes TW_MODUSFLEX descriptor 261.
        /// </summary>
        public MemoryAreaAlarmSystemAccessCodes105Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        /// Memory area access codes TW_MODUSFLEX descriptor 261.
        /// </summary>
        public MemoryAreaAlarmSystemAccessCodes105Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Memory area access codes TW_MODUSFLEX descriptor 261.
        /// </summary>
        public MemoryAreaAlarmSystemAccessCodes105Bo(IDictionary<string, object> parameters) : this(MemoryAreaBo.GetParameterMemoryArea(parameters))
        {
        }

        #endregion

        #region Methods

        #region Access codes

        /// <summary>
        /// Gets the access code corresponding to the specified type.
        /// </summary>
        /// <param name="type">The type of access code.</param>
        public virtual string GetAccessCode(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetAccessCode called.");

            // Each known type maps to its fixed offset and 6-byte length. Any other
            // AccessCodeTypes value falls through the switch and the method returns null.
            switch (type)
            {
                case AccessCodeTypes.Master:
                    return (GetString(ACCESSCODES_MASTERACCESSCODE_START_0x105, ACCESSCODES_MASTERACCESSCODE_LENGTH_0x105));
                case AccessCodeTypes.Installer:
                    return (GetString(ACCESSCODES_INSTALLERACCESSCODE_START_0x105, ACCESSCODES_INSTALLERACCESSCODE_LENGTH_0x105));
                case AccessCodeTypes.MonitoringOperator:
                    return (GetString(ACCESSCODES_MONITORINGOPERATORACCESSCODE_START_0x105, ACCESSCODES_MONITORINGOPERATORACCESSCODE_LENGTH_0x105));
                case AccessCodeTypes.Video:
                    return (GetString(ACCESSCODES_VIDEOACCESSCODE_START_0x105, ACCESSCODES_VIDEOACCESSCODE_LENGTH_0x105));
            };
            return (null);
        }

        /// <summary>
        /// Gets the access code default.
        /// </summary>
        /// <param name="type">The type of access code.</param>
        public static string GetAccessCodeDefault(AccessCodeTypes type)
        {
            // The method is static, so it writes the class name literally instead of calling
            // GetType().
            if (m_Logger.IsInfoEnabled) m_Logger.Info("MemoryAreaAlarmSystemAccessCodes105Bo - GetAccessCodeDefault called.");

            // Returns the constant default for the type without reading any content. A type not
            // listed gives null.
            switch (type)
            {
                case AccessCodeTypes.Master:
                    return (ACCESSCODES_MASTERACCESSCODE_DEFAULT);
                case AccessCodeTypes.Installer:
                    return (ACCESSCODES_INSTALLERACCESSCODE_DEFAULT);
                case AccessCodeTypes.MonitoringOperator:
                    return (ACCESSCODES_MONITORINGOPERATORACCESSCODE_DEFAULT);
                case AccessCodeTypes.Video:
                    return (ACCESSCODES_VIDEOACCESSCODE_DEFAULT);
            };

            return (null);
        }

        /// <summary>
        /// Sets the access code corresponding to the specified type.
        /// </summary>
        /// <param name="type">The type of access code.</param>
        /// <param name="value">The value of access code.</param>
        public virtual void SetAccessCode(AccessCodeTypes type, string value)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - SetAccessCode called.");

            // Writes the value at the type's offset with a 6-byte length. A type not listed is
            // ignored without error and leaves the content unchanged.
            switch (type)
            {
                case AccessCodeTypes.Master:
                    SetString(ACCESSCODES_MASTERACCESSCODE_START_0x105, value, ACCESSCODES_MASTERACCESSCODE_LENGTH_0x105);
                    return;
                case AccessCodeTypes.Installer:
                    SetString(ACCESSCODES_INSTALLERACCESSCODE_START_0x105, value, ACCESSCODES_INSTALLERACCESSCODE_LENGTH_0x105);
                    return;
                case AccessCodeTypes.MonitoringOperator:
                    SetString(ACCESSCODES_MONITORINGOPERATORACCESSCODE_START_0x105, value, ACCESSCODES_MONITORINGOPERATORACCESSCODE_LENGTH_0x105);
                    return;
                case AccessCodeTypes.Video:
                    SetString(ACCESSCODES_VIDEOACCESSCODE_START_0x105, value, ACCESSCODES_VIDEOACCESSCODE_LENGTH_0x105);
                    return;
            }
        }

        #endregion

        #region Service codes

        /// <summary>
        /// Decodes the records on the first call and returns the same cached list on later calls.
        /// Content changes are not seen until SetServiceCodes clears the cache.
        /// </summary>
        public virtual IList<AlarmSystemServiceCode> GetServiceCodes()
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetServiceCodes called.");

            // If not already in cache
            if (m_ServiceCodes == null)
            {
                m_ServiceCodes = new List<AlarmSystemServiceCode>();

                for (int l_Index = 0; l_Index < ACCESSCODES_SERVICECODE_MAXNUMBER_HARDLIMIT; l_Index++)
                {
                    // For 8 service codes stored in 1 byte
                    int l_Reminder;
                    // The quotient selects the activation byte and the remainder is the bit
                    // argument. For index 13 the quotient is 1 and the remainder 5, so the flag is
                    // read from byte 297 with bit argument 5.
                    int l_Quotient = Math.DivRem(l_Index, 8, out l_Reminder);

                    // For index 13 the record starts at 13 * 8 + 40 = 144, the code covers bytes
                    // 144 to 149, the accessible groups byte is 150 and the function keys byte is
                    // 151.
                    int l_ServiceCodeAddr = (l_Index * 8 + ACCESSCODES_SERVICECODE_START_0x105);
                    int l_AccessibleGroupsAddr = ((l_Index * 8) + ACCESSCODES_SERVICECODE_START_0x105 + ACCESSCODES_SERVICECODE_ACCESSIBLEGROUPS_GAP_0x105);
                    int l_FirstFunctionKeysAddr = ((l_Index * 8) + ACCESSCODES_SERVICECODE_START_0x105 + ACCESSCODES_SERVICECODE_FUNCTIONSKEYS_GAP_0x105);
                    int l_ActivatedAddr = ACCESSCODES_SERVICECODE_ACTIVATION_ADDR_0x105 + l_Quotient;

                    string l_Code = GetString(l_ServiceCodeAddr, ACCESSCODES_SERVICECODE_CODE_LENGTH_0x105);
                    BinaryZoneContainer l_AccessibleGroups = new BinaryZoneContainer(GetByte(l_AccessibleGroupsAddr));
                    AlarmSystemServiceCodeFunctionKeys l_FirstFunctionKeys = new AlarmSystemServiceCodeFunctionKeys(GetByte(l_FirstFunctionKeysAddr));
                    bool l_Activated = GetBit(l_ActivatedAddr, l_Reminder);

                    // The loop index is passed as the record's first argument, so each record
                    // carries its slot number.
                    AlarmSystemServiceCode l_ServiceCode = new AlarmSystemServiceCode(l_Index, l_Code, l_AccessibleGroups, l_FirstFunctionKeys, l_Activated);

                    m_ServiceCodes.Add(l_ServiceCode);
                }
            }

            // Check the service codes number fit the item count
            if (m_ServiceCodes.Count != ACCESSCODES_SERVICECODE_MAXNUMBER_HARDLIMIT)
            {
                // The cached list itself is returned to callers. A caller that adds or removes
                // items changes the count checked here, and the next call then logs and throws
                // MemoryAreaException instead of re-reading the content.
                string l_ErrorMessage = GetType().Name + " - Method GetServiceCodes - The actual service codes count does not match the expected service codes count.";

                m_Logger.Error(l_ErrorMessage);

                throw (new MemoryAreaException("The actual service codes count does not match the expected service codes count"));
            }

            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetServiceCodes returns " + (m_ServiceCodes != null ? m_ServiceCodes.Count.ToString(System.Globalization.CultureInfo.InvariantCulture) : "0") + " AlarmSystemServiceCode.");

            return (m_ServiceCodes);
        }

        /// <summary>
        /// Requires exactly 32 records. Each record is written at the slot given by its
        /// ServiceCodeIndex, not by its position in the list, so two records with the same index
        /// write the same bytes and the later one wins.
        /// </summary>
        public virtual void SetServiceCodes(IList<AlarmSystemServiceCode> serviceCodes)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - SetServiceCodes called.");

            if (serviceCodes == null)
            {
                string l_ErrorMessage = GetType().Name + " - Method SetServiceCodes - The parameter 'serviceCodes' is null.";

                m_Logger.Error(l_ErrorMessage);

                throw (new ArgumentNullException("serviceCodes", "The parameter 'serviceCodes' is null"));
            }

            // Check the service codes number fit the item count
            if (serviceCodes.Count != ACCESSCODES_SERVICECODE_MAXNUMBER_HARDLIMIT)
            {
                string l_ErrorMessage = GetType().Name + " - Method SetServiceCodes - The actual service codes count does not match the expected service codes count.";

                m_Logger.Error(l_ErrorMessage);

                throw (new MemoryAreaException("The actual service codes count does not match the expected service codes count"));
            }

            // Update memory area
            foreach (AlarmSystemServiceCode l_ServiceCode in serviceCodes)
            {
                // For 8 service codes stored in 1 byte
                int l_Reminder;
                // Uses the same address arithmetic as GetServiceCodes, so a record read from slot
                // i is written back to the same bytes.
                int l_Quotient = Math.DivRem(l_ServiceCode.ServiceCodeIndex, 8, out l_Reminder);

                int l_ServiceCodeAddr = (l_ServiceCode.ServiceCodeIndex * 8 + ACCESSCODES_SERVICECODE_START_0x105);
                int l_AccessibleGroupsAddr = ((l_ServiceCode.ServiceCodeIndex * 8) + ACCESSCODES_SERVICECODE_START_0x105 + ACCESSCODES_SERVICECODE_ACCESSIBLEGROUPS_GAP_0x105);
                int l_FirstFunctionKeysAddr = ((l_ServiceCode.ServiceCodeIndex * 8) + ACCESSCODES_SERVICECODE_START_0x105 + ACCESSCODES_SERVICECODE_FUNCTIONSKEYS_GAP_0x105);
                int l_ActivatedAddr = ACCESSCODES_SERVICECODE_ACTIVATION_ADDR_0x105 + l_Quotient;

                // The code string goes into its 6-byte field, and the groups and function keys
                // containers are stored as their raw Content byte.
                SetString(l_ServiceCodeAddr, l_ServiceCode.Code, ACCESSCODES_SERVICECODE_CODE_LENGTH_0x105);
                SetByte(l_AccessibleGroupsAddr, l_ServiceCode.AccessibleGroups.Content);
                SetByte(l_FirstFunctionKeysAddr, l_ServiceCode.FirstFunctionKeys.Content);
                // Eight records share each activation byte, so the same byte is written by eight
                // iterations with bit arguments 0 to 7.
                SetBit(l_ActivatedAddr, l_Reminder, l_ServiceCode.Activated);
            }

            // Drops the cache so the next GetServiceCodes decodes the bytes just written instead
            // of returning the old list.
            m_ServiceCodes = null;
        }

        #endregion

        #endregion
    }
}
