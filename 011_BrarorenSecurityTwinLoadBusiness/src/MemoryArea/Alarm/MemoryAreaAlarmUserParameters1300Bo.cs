/*
 * Profile 1300 of the alarm user parameters builds on the profile 300 layout and adds three
 * multi-bit fields packed into the second booleans byte. The extended radio antitamper and
 * antimask states are read from and written to the content through GetValueFromBits and
 * SetBitsFromNumber, using the constants below. FireAlarmSignalization is overridden as an
 * auto-property, so at this level its value is held only in the object and never reaches the
 * content. The profile 1303 subclass overrides it again to map it onto bits. The class is
 * abstract, so only such subclasses can be created.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm
{
    /// <summary>
    /// Object representing a memory area about the user parameters of an alarm.
    /// Profile : 1300
    /// </summary>
    [TypeDevice(TypeDevice.Alarm)]
    [Descriptor(0x1300)]
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    public abstract class MemoryAreaAlarmUserParameters1300Bo : MemoryAreaAlarmUserParameters300Bo
    {
        #region Constants
        // Booleans 2

        protected const int USERPARAMS_SECONDBOOLEANS_RADIOANTITAMPERSYSTEMEXTENDED_STRUCTNUMBER = 1;
        /// <summary>
        /// Each field is described by four values: struct number, inner gap, bit length and
        /// converted length. The getters pass all four to the bit helpers, while the setters pass
        /// only the gap and the length.
        /// </summary>
        protected const int USERPARAMS_SECONDBOOLEANS_RADIOANTITAMPERSYSTEMEXTENDED_INNERSTRUCTGAP = 3;
        protected const int USERPARAMS_SECONDBOOLEANS_RADIOANTITAMPERSYSTEMEXTENDED_BITSTRUCTLENGTH = 5;
        /// <summary>
        /// The setters never use the struct number or the converted length, so changing either of
        /// them affects reads only.
        /// </summary>
        protected const int USERPARAMS_SECONDBOOLEANS_RADIOANTITAMPERSYSTEMEXTENDED_CONVERTEDTRUCTLENGTH = 1;

        /// <summary>
        /// The antimask field uses gap 1 and length 3 and is passed to the helpers the same way as
        /// the radio antitamper field.
        /// </summary>
        protected const int USERPARAMS_SECONDBOOLEANS_ANTIMASKSYSTEMEXTENDED_STRUCTNUMBER = 1;
        protected const int USERPARAMS_SECONDBOOLEANS_ANTIMASKSYSTEMEXTENDED_INNERSTRUCTGAP = 1;
        protected const int USERPARAMS_SECONDBOOLEANS_ANTIMASKSYSTEMEXTENDED_BITSTRUCTLENGTH = 3;
        protected const int USERPARAMS_SECONDBOOLEANS_ANTIMASKSYSTEMEXTENDED_CONVERTEDTRUCTLENGTH = 1;

        /// <summary>
        /// In the profile 1303 subclass, GetNumberFromBits reads this field with gap 5 and length
        /// 7. A result of 0 becomes Inactive, 2 becomes Audible, and any other number also becomes
        /// Inactive.
        /// </summary>
        protected const int USERPARAMS_SECONDBOOLEANS_FIREALARMSIGNALIZATIONEXTENDED_STRUCTNUMBER = 1;
        protected const int USERPARAMS_SECONDBOOLEANS_FIREALARMSIGNALIZATIONEXTENDED_INNERSTRUCTGAP = 5;
        protected const int USERPARAMS_SECONDBOOLEANS_FIREALARMSIGNALIZATIONEXTENDED_BITSTRUCTLENGTH = 7;
        protected const int USERPARAMS_SECONDBOOLEANS_FIREALARMSIGNALIZATIONEXTENDED_CONVERTEDTRUCTLENGTH = 1;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the radio antitamper system (mode extended).
        /// </summary>
        public AlarmSystemFunctionStateExtended RadioAntiTamperSystemExtended
        {
            // GetValueFromBits returns the enum directly, with no mapping table, so the enum's
            // underlying numbers are the values stored in the bits.
            get { return GetValueFromBits<AlarmSystemFunctionStateExtended>(USERPARAMS_SECONDBOOLEANS_ADDR, USERPARAMS_SECONDBOOLEANS_RADIOANTITAMPERSYSTEMEXTENDED_STRUCTNUMBER, USERPARAMS_SECONDBOOLEANS_RADIOANTITAMPERSYSTEMEXTENDED_INNERSTRUCTGAP, USERPARAMS_SECONDBOOLEANS_RADIOANTITAMPERSYSTEMEXTENDED_BITSTRUCTLENGTH, USERPARAMS_SECONDBOOLEANS_RADIOANTITAMPERSYSTEMEXTENDED_CONVERTEDTRUCTLENGTH); }
            // The enum is cast to byte, so its underlying number is what gets written. The getter
            // and setter must use the same gap and length, or a written value would be read back
            // from other bits.
            set { SetBitsFromNumber(USERPARAMS_SECONDBOOLEANS_ADDR, USERPARAMS_SECONDBOOLEANS_RADIOANTITAMPERSYSTEMEXTENDED_INNERSTRUCTGAP, USERPARAMS_SECONDBOOLEANS_RADIOANTITAMPERSYSTEMEXTENDED_BITSTRUCTLENGTH, (byte)value); }
        }

        /// <summary>
        /// Gets or sets the anti mask system (mode extended).
        /// </summary>
        public AlarmSystemFunctionStateExtended AntiMaskSystemExtended
        {
            // This follows the radio antitamper pattern with the antimask constants, so it reads
            // the antimask bits of the same second booleans byte.
            get { return GetValueFromBits<AlarmSystemFunctionStateExtended>(USERPARAMS_SECONDBOOLEANS_ADDR, USERPARAMS_SECONDBOOLEANS_ANTIMASKSYSTEMEXTENDED_STRUCTNUMBER, USERPARAMS_SECONDBOOLEANS_ANTIMASKSYSTEMEXTENDED_INNERSTRUCTGAP, USERPARAMS_SECONDBOOLEANS_ANTIMASKSYSTEMEXTENDED_BITSTRUCTLENGTH, USERPARAMS_SECONDBOOLEANS_ANTIMASKSYSTEMEXTENDED_CONVERTEDTRUCTLENGTH); }
            // This writes with the antimask gap and length, the same pair the getter reads, so a
            // value set here reads back unchanged.
            set { SetBitsFromNumber(USERPARAMS_SECONDBOOLEANS_ADDR, USERPARAMS_SECONDBOOLEANS_ANTIMASKSYSTEMEXTENDED_INNERSTRUCTGAP, USERPARAMS_SECONDBOOLEANS_ANTIMASKSYSTEMEXTENDED_BITSTRUCTLENGTH, (byte)value); }
        }

        /// <summary>
        /// Gets or sets the fire alarm signalization.
        /// </summary>
        public override AlarmVariableFireAlarmSignalization FireAlarmSignalization { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the MemoryAreaAlarmUserParameters1300Bo class.
        /// </summary>
        /// <param name="content">The content of the memory area</param>
        protected MemoryAreaAlarmUserParameters1300Bo(byte[] content)
            : base(content)
        { }

        /// <summary>
        /// Initializes a new instance of the MemoryAreaAlarmUserParameters1300Bo class.
        /// </summary>
        /// <param name="memoryArea">The parent memory area</param>
        protected MemoryAreaAlarmUserParameters1300Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        { }

        /// <summary>
        /// Initializes a new instance of the MemoryAreaAlarmUserParameters1300Bo class.
        /// </summary>
        /// <param name="parameters">The parameters</param>
        protected MemoryAreaAlarmUserParameters1300Bo(IDictionary<string, object> parameters)
            : this(MemoryAreaBo.GetParameterMemoryArea(parameters))
        { }

        #endregion
    }
}
