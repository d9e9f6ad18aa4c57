/*
 * Gives typed access to the user-parameter bytes of a transmitter area of device type TT. Most
 * properties map one byte each to an enum through GetByteAsEnum and SetByte. Two bytes hold
 * bounded numbers whose limits are also exposed as static properties. Bit 0 of bytes 49 to 52
 * flags which access codes are set, and bytes from 41 hold per-group values. Four function-key
 * configurations sit in 3-byte records from byte 27. They are decoded together into
 * m_FunctionKeyConfigurations on the first GetFunctionKeyConfiguration, and
 * SetFunctionKeyConfiguration drops that cache so the next read decodes the bytes again.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using System.Collections.Generic;
namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor
{
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    [Descriptor(519)]
    [TypeDevice(TypeDevice.TT)]
    public class MemoryAreaTransmittorUserParameters207Bo : MemoryAreaTransmittorUserParametersBo
    {
        #region const attributes


        /// <summary>
        /// Vocal language is byte 39, just after the function-key records at 27 to 38 and just
        /// before the product-number byte at 40.
        /// </summary>
        protected const int USERPARAMS_VOCALLANGUAGE_ADDR = 39;

        protected const int USERPARAMS_SOUNDINDICATIONLEVEL_ADDR = 17;
        /// <summary>
        /// Sound indication level is bounded from 1 to 8. These limits go to the bounded getter and
        /// setter and are also published through SoundIndicationLevelMin and
        /// SoundIndicationLevelMax.
        /// </summary>
        protected const int USERPARAMS_SOUNDINDICATIONLEVEL_MAXVALUE = 8;
        protected const int USERPARAMS_SOUNDINDICATIONLEVEL_MINVALUE = 1;
        /// <summary>
        /// The single-byte enum settings occupy bytes 18 to 21 and 23 to 25. This class does not
        /// touch bytes 22 and 26.
        /// </summary>
        protected const int USERPARAMS_RADIOANOMALYHANDLING_ADDR = 21;
        protected const int USERPARAMS_INSTALLATIONMODEAPTRANSMISSIONAUTORISATION_ADDR = 23;
        protected const int USERPARAMS_LINESWITCHING_ADDR = 20;
        protected const int USERPARAMS_BLUELEDSIGNALIZATION_ADDR = 25;
        protected const int USERPARAMS_RADIOANTITAMPERSYSTEM_ADDR = 19;
        protected const int USERPARAMS_ANTIMASKSYSTEM_ADDR = 18;
        protected const int USERPARAMS_DUALBANDCONTROL_ADDR = 24;

        /// <summary>
        /// Access code length lives in byte 16 and is bounded from 4 to 6.
        /// </summary>
        protected const int USERPARAMS_ACCESSCODESLENGTH_ADDR = 16;
        protected const int USERPARAMS_ACCESSCODESLENGTH_MAXVALUE = 6;
        protected const int USERPARAMS_ACCESSCODESLENGTH_MINVALUE = 4;
        /// <summary>
        /// Each of the four access-code-set flags is bit 0 of its own byte, 49 to 52. The other
        /// bits of those bytes are not touched here.
        /// </summary>
        protected const int USERPARAMS_MASTERACCESSCODESET_ADDR = 49;
        protected const int USERPARAMS_INSTALLERACCESSCODESET_ADDR = 50;
        protected const int USERPARAMS_MONITORINGOPERATORACCESSCODESET_ADDR = 51;
        protected const int USERPARAMS_VIDEOACCESSCODESET_ADDR = 52;

        /// <summary>
        /// Function key record i starts at byte 27 + 3 * i. The access type is the first byte, the
        /// function is one byte after it (FUNCTION_GAP), and the group mask is two bytes after it
        /// (GROUPS_GAP). For key 2 that gives bytes 33, 34 and 35, and the four keys together fill
        /// bytes 27 to 38.
        /// </summary>
        protected const int USERPARAMS_FUNCTIONKEYCONFIGURATION_START = 27;
        protected const int USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH = 3;
        protected const int USERPARAMS_FUNCTIONKEYCONFIGURATION_FUNCTION_GAP = 1;
        protected const int USERPARAMS_FUNCTIONKEYCONFIGURATION_GROUPS_GAP = 2;

        /// <summary>
        /// The value for group g is the single byte at 41 + g.
        /// </summary>
        protected const int USERPARAMS_PERSONNALIZEDGROUPVALUE_START = 41;
        protected const int USERPARAMS_PERSONNALIZEDGROUPVALUE_LENGTH = 1;
        protected const int USERPARAMS_PERSONNALIZEDPRODUCTNUMBER_ADDR = 40;
        #endregion
        #region private attributes

        /// <summary>
        /// Lazily built list of the four decoded function-key records, indexed by key number. Null
        /// means the list must be rebuilt from the bytes on the next read.
        /// </summary>
        private IList<AlarmSystemFunctionKeyConfiguration> m_FunctionKeyConfigurations;

        #endregion
        #region constructors

        public MemoryAreaTransmittorUserParameters207Bo(byte[] content) : base(content) { }
        public MemoryAreaTransmittorUserParameters207Bo(MemoryAreaBo memoryArea) : base(memoryArea) { }
        /// <summary>
        /// Extracts the memory area from the parameters through GetParameterMemoryArea, then runs
        /// the MemoryAreaBo constructor.
        /// </summary>
        public MemoryAreaTransmittorUserParameters207Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
        #region public properties

        public AlarmSystemVocalLanguage VocalLanguage
        {
            get { return GetByteAsEnum<AlarmSystemVocalLanguage>(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_VOCALLANGUAGE_ADDR); }
            // The enum is narrowed to a byte, so its underlying numeric value is what lands in
            // byte 39.
            set { this.SetByte(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_VOCALLANGUAGE_ADDR, (byte)value); }
        }
        public byte SoundIndicationLevel
        {
            // The bounded helpers take their arguments in the order address, maximum, minimum.
            get { return this.GetByteAsBoundedValue(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_SOUNDINDICATIONLEVEL_ADDR, MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_SOUNDINDICATIONLEVEL_MAXVALUE, MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_SOUNDINDICATIONLEVEL_MINVALUE); }
            set { this.SetByteAsBoundedValue(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_SOUNDINDICATIONLEVEL_ADDR, MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_SOUNDINDICATIONLEVEL_MAXVALUE, MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_SOUNDINDICATIONLEVEL_MINVALUE, value); }
        }
        /// <summary>
        /// The int constants 1 and 8 convert to byte implicitly because they are compile-time
        /// constants that fit in a byte.
        /// </summary>
        static public byte SoundIndicationLevelMin
        {
            get { return MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_SOUNDINDICATIONLEVEL_MINVALUE; }
        }
        static public byte SoundIndicationLevelMax
        {
            get { return MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_SOUNDINDICATIONLEVEL_MAXVALUE; }
        }
        public AlarmSystemFunctionState RadioAnomalyHandling
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_RADIOANOMALYHANDLING_ADDR); }
            set { this.SetByte(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_RADIOANOMALYHANDLING_ADDR, (byte)value); }
        }
        public AlarmSystemFunctionState InstallationModeAPTransmissionAutorisation
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_INSTALLATIONMODEAPTRANSMISSIONAUTORISATION_ADDR); }
            set { this.SetByte(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_INSTALLATIONMODEAPTRANSMISSIONAUTORISATION_ADDR, (byte)value); }
        }
        public AlarmSystemFunctionState LineSwitching
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_LINESWITCHING_ADDR); }
            set { this.SetByte(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_LINESWITCHING_ADDR, (byte)value); }
        }
        public AlarmSystemFunctionState BlueLEDSignalization
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_BLUELEDSIGNALIZATION_ADDR); }
            set { this.SetByte(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_BLUELEDSIGNALIZATION_ADDR, (byte)value); }
        }
        public AlarmSystemFunctionState RadioAntiTamperSystem
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_RADIOANTITAMPERSYSTEM_ADDR); }
            set { this.SetByte(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_RADIOANTITAMPERSYSTEM_ADDR, (byte)value); }
        }
        public AlarmSystemFunctionState AntiMaskSystem
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_ANTIMASKSYSTEM_ADDR); }
            set { this.SetByte(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_ANTIMASKSYSTEM_ADDR, (byte)value); }
        }
        public DualBandControlType DualBandControl
        {
            get
            {
                // Same single-byte enum mapping as the settings above, but it uses
                // DualBandControlType instead of AlarmSystemFunctionState.
                return GetByteAsEnum<DualBandControlType>
                (MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_DUALBANDCONTROL_ADDR);
            }
            set { this.SetByte(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_DUALBANDCONTROL_ADDR, (byte)value); }
        }
        public byte AccessCodesLength
        {
            // Bounded in the same way as SoundIndicationLevel, with 6 as the maximum and 4 as the
            // minimum.
            get { return this.GetByteAsBoundedValue(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_ACCESSCODESLENGTH_ADDR, MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_ACCESSCODESLENGTH_MAXVALUE, MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_ACCESSCODESLENGTH_MINVALUE); }
            set { this.SetByteAsBoundedValue(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_ACCESSCODESLENGTH_ADDR, MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_ACCESSCODESLENGTH_MAXVALUE, MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_ACCESSCODESLENGTH_MINVALUE, value); }
        }
        static public byte AccessCodesLengthMin
        {
            get { return MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_ACCESSCODESLENGTH_MINVALUE; }
        }
        static public byte AccessCodesLengthMax
        {
            get { return MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_ACCESSCODESLENGTH_MAXVALUE; }
        }
        public byte PersonnalizedProductsNumber
        {
            // Raw byte 40, read and written with no bounds, unlike the two bounded settings.
            get { return this.GetByte(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_PERSONNALIZEDPRODUCTNUMBER_ADDR); }
            set { this.SetByte(MemoryAreaTransmittorUserParameters207Bo.USERPARAMS_PERSONNALIZEDPRODUCTNUMBER_ADDR, value); }
        }

        #endregion
        #region public methods

        public bool GetAccessCodeSetValue(AccessCodeTypes type)
        {
            // The IsInfoEnabled check avoids building the message string when info logging is off.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetAccessCodeSetValue called.");
            // Each listed type reads bit 0 of its own byte. A type not listed falls to the default
            // and returns false instead of throwing.
            switch (type)
            {
                case AccessCodeTypes.Master:
                    return this.GetBit(USERPARAMS_MASTERACCESSCODESET_ADDR, 0);
                case AccessCodeTypes.Installer:
                    return this.GetBit(USERPARAMS_INSTALLERACCESSCODESET_ADDR, 0);
                case AccessCodeTypes.MonitoringOperator:
                    return this.GetBit(USERPARAMS_MONITORINGOPERATORACCESSCODESET_ADDR, 0);
                case AccessCodeTypes.Video:
                    return this.GetBit(USERPARAMS_VIDEOACCESSCODESET_ADDR, 0);
                default:
                    return false;
            }
        }
        public void SetAccessCodeSetValue(AccessCodeTypes type, bool value)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - SetAccessCodeSetValue called.");
            // There is no default case, so an unlisted type writes nothing and raises no error.
            switch (type)
            {
                case AccessCodeTypes.Master:
                    this.SetBit(USERPARAMS_MASTERACCESSCODESET_ADDR, 0, value); break;
                case AccessCodeTypes.Installer:
                    this.SetBit(USERPARAMS_INSTALLERACCESSCODESET_ADDR, 0, value); break;
                case AccessCodeTypes.MonitoringOperator:
                    this.SetBit(USERPARAMS_MONITORINGOPERATORACCESSCODESET_ADDR, 0, value); break;
                case AccessCodeTypes.Video:
                    this.SetBit(USERPARAMS_VIDEOACCESSCODESET_ADDR, 0, value); break;
            }
        }
        public AlarmSystemFunctionKeyConfiguration GetFunctionKeyConfiguration(NumberFunctionKey functionKey)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - GetFunctionKeyConfiguration called.");
            // The first call decodes all four records at once. Later calls reuse the list until
            // SetFunctionKeyConfiguration resets it to null.
            if (this.m_FunctionKeyConfigurations == null)
            {
                this.m_FunctionKeyConfigurations = new List<AlarmSystemFunctionKeyConfiguration>();
                // Builds four records for keys 0 to 3, so the list index equals the key number
                // used below.
                for (int i = 0; i <= 3; i++)
                {
                    // For i = 1, the access type is at byte 30, the function at 31 and the groups
                    // at 32.
                    int addrFunctionKeyAccessType = (i * USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH) + USERPARAMS_FUNCTIONKEYCONFIGURATION_START;
                    int addrFunctionKeyFunction = (i * USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH) + USERPARAMS_FUNCTIONKEYCONFIGURATION_START + USERPARAMS_FUNCTIONKEYCONFIGURATION_FUNCTION_GAP;
                    int addrFunctionKeyGroup = (i * USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH) + USERPARAMS_FUNCTIONKEYCONFIGURATION_START + USERPARAMS_FUNCTIONKEYCONFIGURATION_GROUPS_GAP;

                    AlarmSystemFunctionKeyAccessType functionKeyAccessType = this.GetByteAsEnum<AlarmSystemFunctionKeyAccessType>(addrFunctionKeyAccessType);
                    AlarmSystemFunctionKey functionKeyFunction = this.GetByteAsEnum<AlarmSystemFunctionKey>(addrFunctionKeyFunction);
                    // The whole group byte is wrapped in a BinaryZoneContainer, and the setter
                    // stores Groups.Content back into that same byte.
                    BinaryZoneContainer functionKeyGroups = new BinaryZoneContainer(this.GetByte(addrFunctionKeyGroup));
                    AlarmSystemFunctionKeyConfiguration functionKeyConfiguration = new AlarmSystemFunctionKeyConfiguration(functionKeyAccessType, functionKeyFunction, functionKeyGroups);
                    this.m_FunctionKeyConfigurations.Add(functionKeyConfiguration);
                }
            }
            // A key whose numeric value is outside 0 to 3 makes the List indexer throw
            // ArgumentOutOfRangeException.
            return this.m_FunctionKeyConfigurations[(int)functionKey];
        }
        public void SetFunctionKeyConfiguration(NumberFunctionKey functionKey, AlarmSystemFunctionKeyConfiguration functionKeyConfiguration)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(GetType().Name + " - SetFunctionKeyConfiguration called.");
            // Null is logged as an error and thrown before any byte is written, so a failed call
            // leaves the area unchanged.
            if (functionKeyConfiguration == null)
            {
                string errorMessage = GetType().Name + " - Method SetFunctionKeyConfiguration" + " - The parameter 'functionKeyConfiguration' is null.";
                m_Logger.Error(errorMessage);
                throw new System.ArgumentNullException("functionKeyConfiguration", "The parameter 'functionKeyConfiguration' is null");
            }
            // Uses the same 27 + 3 * key addressing as the decoder, so key 3 writes bytes 36, 37
            // and 38.
            int addrFunctionKeyAccessType = (int)functionKey * USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH + USERPARAMS_FUNCTIONKEYCONFIGURATION_START;
            int addrFunctionKeyFunction = (int)functionKey * USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH + USERPARAMS_FUNCTIONKEYCONFIGURATION_START + USERPARAMS_FUNCTIONKEYCONFIGURATION_FUNCTION_GAP;
            int addrFunctionKeyGroup = (int)functionKey * USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH + USERPARAMS_FUNCTIONKEYCONFIGURATION_START + USERPARAMS_FUNCTIONKEYCONFIGURATION_GROUPS_GAP;
            this.SetByte(addrFunctionKeyAccessType, (byte)functionKeyConfiguration.AccessType);
            this.SetByte(addrFunctionKeyFunction, (byte)functionKeyConfiguration.Function);
            // Groups.Content is stored as the raw group byte, the inverse of the
            // BinaryZoneContainer built in GetFunctionKeyConfiguration.
            this.SetByte(addrFunctionKeyGroup, functionKeyConfiguration.Groups.Content);
            // Drops the cached list so the next GetFunctionKeyConfiguration decodes the bytes just
            // written instead of returning stale records.
            this.m_FunctionKeyConfigurations = null;
        }

        public byte GetPersonnalizedGroupValue(NumberGroup group)
        {
            // Group g maps to byte 41 + g with no range check, so group 2 reads byte 43.
            return this.GetByte(USERPARAMS_PERSONNALIZEDGROUPVALUE_START + (int)group);
        }
        public void SetPersonnalizedGroupValue(NumberGroup group, byte value)
        {
            // Writes the raw value with no bounds, so for group 0 the value goes to byte 41.
            this.SetByte(USERPARAMS_PERSONNALIZEDGROUPVALUE_START + (int)group, value);
        }

        #endregion
    }
}
