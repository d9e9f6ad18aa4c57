using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm
{
    /// <summary>
    /// Object representing a memory area about the user parameters of an alarm.
    /// Profile : 1303
    /// </summary>
    [TypeDevice(TypeDevice.Alarm)]
    [Descriptor(0x1303)]
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    public class MemoryAreaAlarmUserParameters1303Bo : MemoryAreaAlarmUserParameters1300Bo
    {
        #region Properties

        /// <summary>
        /// Gets or sets the fire alarm signalization.
        /// </summary>
        public override AlarmVariableFireAlarmSignalization FireAlarmSignalization
        {
            get
            {
                // The raw field value is compared against fixed bit patterns rather than being
                // cast to the enum, so the enum's numbering does not have to match the stored
                // bits.
                switch (GetNumberFromBits(USERPARAMS_SECONDBOOLEANS_ADDR, USERPARAMS_SECONDBOOLEANS_FIREALARMSIGNALIZATIONEXTENDED_STRUCTNUMBER, USERPARAMS_SECONDBOOLEANS_FIREALARMSIGNALIZATIONEXTENDED_INNERSTRUCTGAP, USERPARAMS_SECONDBOOLEANS_FIREALARMSIGNALIZATIONEXTENDED_BITSTRUCTLENGTH, USERPARAMS_SECONDBOOLEANS_FIREALARMSIGNALIZATIONEXTENDED_CONVERTEDTRUCTLENGTH))
                {
                    // A raw value of zero means no fire alarm signalling.
                    case 0b00000000: return AlarmVariableFireAlarmSignalization.Inactive;
                    // Only the pattern 0b10 means sound; a raw value of 1, or anything with other
                    // bits set, does not match this case.
                    case 0b00000010: return AlarmVariableFireAlarmSignalization.Audible;
                    // Any unknown stored pattern reads as None, so a value this profile does not
                    // know about is shown as disabled rather than raising an error.
                    default: return AlarmVariableFireAlarmSignalization.Inactive;
                }
            }
            set
            {
                switch (value)
                {
                    // Writing None stores zero across the whole field.
                    case AlarmVariableFireAlarmSignalization.Inactive: SetBitsFromNumber(USERPARAMS_SECONDBOOLEANS_ADDR, USERPARAMS_SECONDBOOLEANS_FIREALARMSIGNALIZATIONEXTENDED_INNERSTRUCTGAP, USERPARAMS_SECONDBOOLEANS_FIREALARMSIGNALIZATIONEXTENDED_BITSTRUCTLENGTH, 0b00000000); break;
                    // Sound is stored as 0b10 so that the getter's matching case reads it back as
                    // Sound.
                    case AlarmVariableFireAlarmSignalization.Audible: SetBitsFromNumber(USERPARAMS_SECONDBOOLEANS_ADDR, USERPARAMS_SECONDBOOLEANS_FIREALARMSIGNALIZATIONEXTENDED_INNERSTRUCTGAP, USERPARAMS_SECONDBOOLEANS_FIREALARMSIGNALIZATIONEXTENDED_BITSTRUCTLENGTH, 0b00000010); break;
                    // Any enum value this profile does not support is stored as None, matching how
                    // the getter treats unknown patterns.
                    default: SetBitsFromNumber(USERPARAMS_SECONDBOOLEANS_ADDR, USERPARAMS_SECONDBOOLEANS_FIREALARMSIGNALIZATIONEXTENDED_INNERSTRUCTGAP, USERPARAMS_SECONDBOOLEANS_FIREALARMSIGNALIZATIONEXTENDED_BITSTRUCTLENGTH, 0b00000000); break;
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the MemoryAreaAlarmUserParameters1303Bo class.
        /// </summary>
        /// <param name="content">The content of the memory area</param>
        public MemoryAreaAlarmUserParameters1303Bo(byte[] content)
            : base(content)
        { }

        /// <summary>
        /// Initializes a new instance of the MemoryAreaAlarmUserParameters1303Bo class.
        /// </summary>
        /// <param name="memoryArea">The parent memory area</param>
        public MemoryAreaAlarmUserParameters1303Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        { }

        /// <summary>
        /// Initializes a new instance of the MemoryAreaAlarmUserParameters1303Bo class.
        /// </summary>
        /// <param name="parameters">The parameters</param>
        public MemoryAreaAlarmUserParameters1303Bo(IDictionary<string, object> parameters)
            : this(MemoryAreaBo.GetParameterMemoryArea(parameters))
        { }

        #endregion

        #region OnOffSignalizationType

        /// <summary>
        /// Gets a list of availables values according to alarm options.
        /// </summary>
        /// <param name="hasFlash">Alarm has flash</param>
        /// <param name="hasVocal">Alarm has vocal</param>
        /// <returns>List of enumaration values</returns>
        public override IList<AlarmVariableOnOffSignalizationType> GetAlarmVariableOnOffSignalizationTypes(bool hasFlash, bool hasVocal)
        {
            // The flash and vocal flags are ignored here; this profile always offers Acoustic and
            // Vocal, whatever the hardware options.
            List<AlarmVariableOnOffSignalizationType> alarmVariableOnOffSignalizationType = new List<AlarmVariableOnOffSignalizationType>();
            alarmVariableOnOffSignalizationType.Add(AlarmVariableOnOffSignalizationType.Audible);
            alarmVariableOnOffSignalizationType.Add(AlarmVariableOnOffSignalizationType.Vocal);

            return alarmVariableOnOffSignalizationType;
        }

        #endregion

        #region ProtectionWarning

        /// <summary>
        /// Gets a list of availables values according to alarm options.
        /// </summary>
        /// <param name="hasVocal">Alarm has vocal</param>
        /// <returns>List of protection warning values</returns>
        public override IList<AlarmVariableProtectionWarning> GetAlarmVariableProtectionWarnings(bool hasVocal)
        {
            // hasVocal is ignored; the list is always Acoustic and Lighting.
            List<AlarmVariableProtectionWarning> alarmVariableprotectionWarning = new List<AlarmVariableProtectionWarning>();
            alarmVariableprotectionWarning.Add(AlarmVariableProtectionWarning.Audible);
            alarmVariableprotectionWarning.Add(AlarmVariableProtectionWarning.Lighting);

            return alarmVariableprotectionWarning;
        }

        #endregion

        #region TriggeringInArmedPresence

        /// <summary>
        /// Gets a list of availables values according to alarm options.
        /// </summary>
        /// <param name="hasFlash">Alarm has flash</param>
        /// <param name="hasVocal">Alarm has vocal</param>
        /// <returns>List of TriggeringInArmedPresence values</returns>
        public override IList<AlarmVariableTriggeringInArmedPresence> GetAlarmVariableTriggeringsInArmedPresence(bool hasFlash, bool hasVocal)
        {
            // The same three choices are returned for every combination of flash and vocal.
            List<AlarmVariableTriggeringInArmedPresence> alarmVariableTriggeringsInArmedPresence = new List<AlarmVariableTriggeringInArmedPresence>();
            alarmVariableTriggeringsInArmedPresence.Add(AlarmVariableTriggeringInArmedPresence.Acoustic);
            alarmVariableTriggeringsInArmedPresence.Add(AlarmVariableTriggeringInArmedPresence.AcousticLight);
            alarmVariableTriggeringsInArmedPresence.Add(AlarmVariableTriggeringInArmedPresence.Inactive);

            return alarmVariableTriggeringsInArmedPresence;
        }

        #endregion

        #region Indication

        /// <summary>
        /// Gets a list of availables values according to alarm options.
        /// </summary>
        /// <param name="hasFlash">Alarm has flash</param>
        /// <param name="hasVocal">Alarm has vocal</param>
        /// <returns>List of Indication types</returns>
        public override IList<AlarmVariableIndicationType> GetAlarmVariableIndicationTypes(bool hasFlash, bool hasVocal)
        {
            // Only None and AcousticLight are offered, whatever the options passed in.
            List<AlarmVariableIndicationType> alarmVariableIndicationTypes = new List<AlarmVariableIndicationType>();
            alarmVariableIndicationTypes.Add(AlarmVariableIndicationType.Inactive);
            alarmVariableIndicationTypes.Add(AlarmVariableIndicationType.AudibleAndFlash);

            return alarmVariableIndicationTypes;
        }

        #endregion

        #region FireAlarmSignalization

        /// <summary>
        /// Gets a list of availables values according to alarm options.
        /// </summary>
        /// <param name="hasFlash">Alarm has flash</param>
        /// <param name="hasVocal">Alarm has vocal</param>
        /// <returns>List of FireAlarmSignalization values</returns>
        public override IList<AlarmVariableFireAlarmSignalization> GetAlarmVariableFireAlarmSignalizationTypes(bool hasFlash, bool hasVocal)
        {
            // This list must stay in step with the FireAlarmSignalization property, which can only
            // store None and Sound.
            List<AlarmVariableFireAlarmSignalization> alarmVariableFireAlarmSignalization = new List<AlarmVariableFireAlarmSignalization>();
            alarmVariableFireAlarmSignalization.Add(AlarmVariableFireAlarmSignalization.Inactive);
            alarmVariableFireAlarmSignalization.Add(AlarmVariableFireAlarmSignalization.Audible);

            return alarmVariableFireAlarmSignalization;
        }

        #endregion
    }
}
