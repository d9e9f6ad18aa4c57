/*
 * Maps the user parameters memory area of a command device onto typed properties. Each property
 * reads or writes one byte of the base class content at a fixed address between 16 and 53. Enum
 * settings go through GetByteAsEnum and Convert.ToByte, zone masks through BinaryZoneContainer,
 * and two settings through bounded helpers. Eight function keys take three bytes each from address
 * 21; GetFunctionKeyConfiguration decodes all eight into a cached list, and
 * SetFunctionKeyConfiguration writes one key and drops that cache. In this class the relay getter
 * hook returns Any and the setter hook writes nothing.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Command;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Command;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Command
{
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    [TypeDevice(TypeDevice.Command)]
    [Descriptor(1537)]
    public class MemoryAreaCommandUserParameters601Bo : MemoryAreaCommandUserParametersBo
    {
        #region Constants
        /// <summary>
        /// Single-byte addresses within the content; addresses 21 to 44 belong to the function key
        /// block, so the setting addresses skip that range.
        /// </summary>
        protected const int USERPARAMS_BACKLIGHT_ADDR = 17;
        protected const int USERPARAMS_SOUNDINDICATIONLEVEL_ADDR = 18;
        /// <summary>
        /// Sound level is kept within 1..8; the bounded helpers take the maximum before the
        /// minimum.
        /// </summary>
        protected const int USERPARAMS_SOUNDINDICATIONLEVEL_MAXVALUE = 8;
        protected const int USERPARAMS_SOUNDINDICATIONLEVEL_MINVALUE = 1;
        protected const int USERPARAMS_LEDFUNCTION_ADDR = 19;
        protected const int USERPARAMS_VOCALLANGUAGE_ADDR = 20;
        protected const int USERPARAMS_KEYBOARDGROUPASSOCIATION_ADDR = 45;
        protected const int USERPARAMS_WARNINGFUNCTION_ADDR = 46;
        protected const int USERPARAMS_ENVELOPENUMBER_ADDR = 47;
        protected const int USERPARAMS_MESSAGEORWARNINGFUNCTIONACTIVATION_ADDR = 48;
        protected const int USERPARAMS_OLDRANGECOMPATIBILITY_ADDR = 49;
        protected const int USERPARAMS_PARTACTIVEZONES1_ADDR = 51;
        protected const int USERPARAMS_PARTACTIVEZONES2_ADDR = 52;
        protected const int USERPARAMS_FROSTPROTECTIONFUNCTION_ADDR = 53;
        protected const int USERPARAMS_ACCESSCODESLENGTH_ADDR = 16;
        /// <summary>
        /// Access code length is kept within 4..6, passed in the same max-then-min order.
        /// </summary>
        protected const int USERPARAMS_ACCESSCODESLENGTH_MAXVALUE = 6;
        protected const int USERPARAMS_ACCESSCODESLENGTH_MINVALUE = 4;

        /// <summary>
        /// Function key block: key i starts at 21 + 3i, with groups at +0, function at +1 and
        /// access type at +2. Key 2 uses 27, 28 and 29, and key 7 ends at 44.
        /// </summary>
        protected const int USERPARAMS_FUNCTIONKEYCONFIGURATION_START = 21;
        protected const int USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH = 3;
        protected const int USERPARAMS_FUNCTIONKEYCONFIGURATION_ACCESSTYPE_GAP = 2;
        protected const int USERPARAMS_FUNCTIONKEYCONFIGURATION_FUNCTION_GAP = 1;
        protected const int USERPARAMS_FUNCTIONKEYCONFIGURATION_GROUPS_GAP = 0;
        #endregion Constants

        #region Attributs
        /// <summary>
        /// Cache of all eight decoded function key configurations, filled by
        /// GetFunctionKeyConfiguration and set back to null by SetFunctionKeyConfiguration.
        /// </summary>
        private IList<CommandFunctionKeyConfiguration> m_FunctionKeyConfigurations;
        #endregion Attributs

        #region Operational
        public AlarmSystemFunctionState Backlight
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_BACKLIGHT_ADDR); }
            // Convert.ToByte on the enum stores its underlying value; a value outside 0..255
            // raises OverflowException before anything is written.
            set { SetByte(USERPARAMS_BACKLIGHT_ADDR, Convert.ToByte(value)); }
        }

        public byte SoundIndicationLevel
        {
            get
            {
                // Bounds are handed to GetByteAsBoundedValue as max 8 then min 1; how an
                // out-of-range stored byte is treated is up to that helper.
                return GetByteAsBoundedValue(USERPARAMS_SOUNDINDICATIONLEVEL_ADDR, USERPARAMS_SOUNDINDICATIONLEVEL_MAXVALUE,
                        USERPARAMS_SOUNDINDICATIONLEVEL_MINVALUE);
            }
            set
            {
                SetByteAsBoundedValue(USERPARAMS_SOUNDINDICATIONLEVEL_ADDR, USERPARAMS_SOUNDINDICATIONLEVEL_MAXVALUE,
                                       USERPARAMS_SOUNDINDICATIONLEVEL_MINVALUE, value);
            }
        }

        /// <summary>
        /// Exposes the same bounds that the getter and setter pass to the bounded helpers, without
        /// needing an instance.
        /// </summary>
        public static byte SoundIndicationLevelMin
        {
            get { return USERPARAMS_SOUNDINDICATIONLEVEL_MINVALUE; }
        }

        public static byte SoundIndicationLevelMax
        {
            get { return USERPARAMS_SOUNDINDICATIONLEVEL_MAXVALUE; }
        }

        public AlarmSystemFunctionState LEDFunction
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_LEDFUNCTION_ADDR); }
            set { SetByte(USERPARAMS_LEDFUNCTION_ADDR, Convert.ToByte(value)); }
        }

        public AlarmSystemVocalLanguage VocalLanguage
        {
            get { return GetByteAsEnum<AlarmSystemVocalLanguage>(USERPARAMS_VOCALLANGUAGE_ADDR); }
            set { SetByte(USERPARAMS_VOCALLANGUAGE_ADDR, Convert.ToByte(value)); }
        }

        public BinaryZoneContainer KeyboardGroupAssociation
        {
            // Wraps the raw byte in a new BinaryZoneContainer on each read. Changing the returned
            // container leaves the content untouched until it is assigned back through the setter,
            // which stores its Content byte.
            get { return new BinaryZoneContainer(GetByte(USERPARAMS_KEYBOARDGROUPASSOCIATION_ADDR)); }
            set { SetByte(USERPARAMS_KEYBOARDGROUPASSOCIATION_ADDR, value.Content); }
        }

        public AlarmSystemFunctionState WarningFunction
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_WARNINGFUNCTION_ADDR); }
            set { SetByte(USERPARAMS_WARNINGFUNCTION_ADDR, Convert.ToByte(value)); }
        }

        public DetectorEnvelopeNumber EnvelopeNumber
        {
            get { return GetByteAsEnum<DetectorEnvelopeNumber>(USERPARAMS_ENVELOPENUMBER_ADDR); }
            set { SetByte(USERPARAMS_ENVELOPENUMBER_ADDR, Convert.ToByte(value)); }
        }

        public AlarmSystemFunctionState MessageOrWarningFunctionActivation
        {
            get
            {
                return GetByteAsEnum<AlarmSystemFunctionState>(
                    USERPARAMS_MESSAGEORWARNINGFUNCTIONACTIVATION_ADDR);
            }
            set { SetByte(USERPARAMS_MESSAGEORWARNINGFUNCTIONACTIVATION_ADDR, Convert.ToByte(value)); }
        }

        public AlarmSystemFunctionState OldRangeCompatibility
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_OLDRANGECOMPATIBILITY_ADDR); }
            set { SetByte(USERPARAMS_OLDRANGECOMPATIBILITY_ADDR, Convert.ToByte(value)); }
        }

        /// <summary>
        /// The two partially active zone masks sit at addresses 51 and 52 and are handled like
        /// KeyboardGroupAssociation.
        /// </summary>
        public BinaryZoneContainer PartiallyActiveZones1
        {
            get
            {
                return new BinaryZoneContainer(GetByte(USERPARAMS_PARTACTIVEZONES1_ADDR));
            }
            set { SetByte(USERPARAMS_PARTACTIVEZONES1_ADDR, value.Content); }
        }

        public BinaryZoneContainer PartiallyActiveZones2
        {
            get
            {
                return new BinaryZoneContainer(GetByte(USERPARAMS_PARTACTIVEZONES2_ADDR));
            }
            set { SetByte(USERPARAMS_PARTACTIVEZONES2_ADDR, value.Content); }
        }

        public AlarmSystemFunctionState FrostProtectionFunction
        {
            get { return GetByteAsEnum<AlarmSystemFunctionState>(USERPARAMS_FROSTPROTECTIONFUNCTION_ADDR); }
            set { SetByte(USERPARAMS_FROSTPROTECTIONFUNCTION_ADDR, Convert.ToByte(value)); }
        }

        public byte AccessCodesLength
        {
            get
            {
                // Same bounded pattern as SoundIndicationLevel, with max 6 and min 4.
                return GetByteAsBoundedValue(USERPARAMS_ACCESSCODESLENGTH_ADDR, USERPARAMS_ACCESSCODESLENGTH_MAXVALUE,
                        USERPARAMS_ACCESSCODESLENGTH_MINVALUE);
            }
            set
            {
                SetByteAsBoundedValue(USERPARAMS_ACCESSCODESLENGTH_ADDR, USERPARAMS_ACCESSCODESLENGTH_MAXVALUE,
                                       USERPARAMS_ACCESSCODESLENGTH_MINVALUE, value);
            }
        }

        /// <summary>
        /// Exposes the bounds of AccessCodesLength statically, matching the values passed to the
        /// bounded helpers.
        /// </summary>
        public static byte AccessCodesLengthMin
        {
            get { return USERPARAMS_ACCESSCODESLENGTH_MINVALUE; }
        }

        public static byte AccessCodesLengthMax
        {
            get { return USERPARAMS_ACCESSCODESLENGTH_MAXVALUE; }
        }
        #endregion Operational

        #region Constructors
        public MemoryAreaCommandUserParameters601Bo(byte[] content)
            : base(content)
        {
        }

        public MemoryAreaCommandUserParameters601Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Extracts a MemoryAreaBo from the parameter dictionary with the inherited
        /// GetParameterMemoryArea and chains to the MemoryAreaBo constructor.
        /// </summary>
        public MemoryAreaCommandUserParameters601Bo(IDictionary<string, Object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }
        #endregion Constructors

        #region Public methods
        /// <summary>
        /// Returns one key's configuration from the cache. If the cache is empty, it first decodes
        /// all eight keys, so one call reads the whole block and later calls reuse it until a set
        /// clears it.
        /// </summary>
        public CommandFunctionKeyConfiguration GetFunctionKeyConfiguration(
            NumberFunctionKeyExtended functionKey)
        {
            // The check avoids building the log message when info logging is off.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetFunctionKeyConfiguration called.");
            }

            if (m_FunctionKeyConfigurations == null)
            {
                m_FunctionKeyConfigurations =
                    new List<CommandFunctionKeyConfiguration>();

                // Runs for keys 0 to 7, so each key's position in the list equals the key number
                // used to index it below.
                for (var i = 0;
                     i <= 7;
                     i++)
                {
                    // FunctionKeyConfiguration.Groups
                    var postionGroups = (i * USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH) +
                             USERPARAMS_FUNCTIONKEYCONFIGURATION_START +
                             USERPARAMS_FUNCTIONKEYCONFIGURATION_GROUPS_GAP;
                    // FunctionKeyConfiguration.Function
                    var positionFunction = (i * USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH) +
                               USERPARAMS_FUNCTIONKEYCONFIGURATION_START +
                               USERPARAMS_FUNCTIONKEYCONFIGURATION_FUNCTION_GAP;
                    // FunctionKeyConfiguration.AccessType
                    var positionAccessType = (i * USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH) +
                                  USERPARAMS_FUNCTIONKEYCONFIGURATION_START +
                                  USERPARAMS_FUNCTIONKEYCONFIGURATION_ACCESSTYPE_GAP;

                    // For i = 3, access type is read at 32, function at 31 and groups at 30; relay
                    // comes from the virtual hook rather than from these three bytes.
                    var accessType = GetByteAsEnum<AlarmSystemFunctionKeyAccessType>(positionAccessType);
                    var function = GetByteAsEnum<CommandFunctionKey>(positionFunction);
                    var relay = GetFunctionKeyConfigurationRelay(i);
                    var groups = new BinaryZoneContainer(GetByte(postionGroups));
                    var functionKeyConfiguration =
                           new CommandFunctionKeyConfiguration(accessType, function, relay, groups);

                    m_FunctionKeyConfigurations.Add(functionKeyConfiguration);
                }
            }

            // The enum's integer value is the list position; a value outside 0..7 makes the List
            // indexer throw ArgumentOutOfRangeException.
            return (m_FunctionKeyConfigurations[(int)functionKey]);

        }

        public void SetFunctionKeyConfiguration(NumberFunctionKeyExtended functionKey,
                                                CommandFunctionKeyConfiguration functionKeyConfiguration)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetFunctionKeyConfiguration called.");
            }

            // A null configuration is logged and rejected before any byte is written.
            if (functionKeyConfiguration == null)
            {
                var Message =
                    GetType().Name + " - Method SetFunctionKeyConfiguration - The parameter 'functionKeyConfiguration' is null.";
                m_Logger.Error(Message);
                throw new ArgumentNullException("functionKeyConfiguration",
                                                "The parameter 'functionKeyConfiguration' is null");
            }

            // Same address formula as the reader: for key 3, access type goes to 32, function to
            // 31 and groups to 30.
            var positionAccessType = ((int)functionKey * USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH) +
                          USERPARAMS_FUNCTIONKEYCONFIGURATION_START + USERPARAMS_FUNCTIONKEYCONFIGURATION_ACCESSTYPE_GAP;
            var positionFunction = ((int)functionKey * USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH) +
                                   USERPARAMS_FUNCTIONKEYCONFIGURATION_START + USERPARAMS_FUNCTIONKEYCONFIGURATION_FUNCTION_GAP;
            var postionGroups = ((int)functionKey * USERPARAMS_FUNCTIONKEYCONFIGURATION_LENGTH) +
                                USERPARAMS_FUNCTIONKEYCONFIGURATION_START + USERPARAMS_FUNCTIONKEYCONFIGURATION_GROUPS_GAP;

            // Each enum is stored through Convert.ToByte, so an underlying value outside 0..255
            // throws OverflowException at that write.
            SetByte(positionAccessType, Convert.ToByte(functionKeyConfiguration.AccessType));
            SetByte(positionFunction, Convert.ToByte(functionKeyConfiguration.Function));
            SetFunctionKeyConfigurationRelay(functionKey, functionKeyConfiguration.Relay);
            SetByte(postionGroups, functionKeyConfiguration.Groups.Content);

            // Raz du cache du functionkeyconfig pour forcer la re-construction de la liste des configurations
            m_FunctionKeyConfigurations = null;
        }
        #endregion Public methods

        #region Implementation
        /// <summary>
        /// Renvoi le type de relais associé à la function key donnée.
        /// Le type retourné est any si l'information n'est pas stockée dans la zone mémoire liées aux Function key et
        /// que l'information ne doit pas être modifiée lors de la transformation JSon -> Trame
        /// </summary>
        /// <param name="functionKey">La touche concernée</param>
        /// <returns>Le type de relais lié à la touche, any si l'info n'est pas dans les paramètres utilisateurs (rien n'a a changer)</returns>
        protected virtual GateFunctionKeyRelay GetFunctionKeyConfigurationRelay(int functionKey)
        {
            // Every key decodes with relay Any in this class, whatever the user parameter bytes
            // hold; an override can read a real value from the content instead.
            return GateFunctionKeyRelay.Any;
        }

        /// <summary>
        /// Définition du type de relais associé à la function key donnée.
        /// </summary>
        /// <param name="functionKeyExtended">La touche concernée</param>
        /// <param name="relay">Le type de relais lié à la touche, any si l'info n'est pas dans les paramètres utilisateurs (rien n'a a changer)</param>
        protected virtual void SetFunctionKeyConfigurationRelay(
            NumberFunctionKeyExtended functionKeyExtended, GateFunctionKeyRelay relay)
        {
        }
        #endregion Implementation
    }
}
