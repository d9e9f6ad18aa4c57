using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm
{
    /// <summary>
    /// Firmware variant registered under descriptor 4870. It offers the widest option sets,
    /// including entries that need both a flash and a voice unit.
    /// </summary>
    [TypeDevice(TypeDevice.Alarm)]
    [Descriptor(4870)]
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    public class MemoryAreaAlarmUserParameters1306Bo : MemoryAreaAlarmUserParameters1300Bo
    { /// <summary>
        /// Gets or sets fire alarm signalization.
        /// </summary>
        /// <value>
        /// The fire alarm signalization.
        /// </value>
        public override AlarmVariableFireAlarmSignalization FireAlarmSignalization
        {
            get
            {
                int iOffet = 17;
                int iLength = 1;

                int iPosition = 5;
                int iLengthPosition = 7;

                // Same location as in the sibling versions: byte 17, bit 5, bit length 7. The
                // getter and the setter must stay in step.
                int iValue = GetNumberFromBits(iOffet, iLength, iPosition, iLengthPosition, 1);

                // Raw values map as 0 = No, 1 = FlashingBuzzer and 2 = Always. Anything else reads
                // as No.
                switch (iValue)
                {
                    case 0:
                        return AlarmVariableFireAlarmSignalization.Inactive;

                    case 1:
                        return AlarmVariableFireAlarmSignalization.FlashingBuzzer;

                    case 2:
                        return AlarmVariableFireAlarmSignalization.Always;

                    default:
                        return AlarmVariableFireAlarmSignalization.Inactive;
                }
            }

            set
            {
                int iOffet = 17;

                int iPosition = 5;
                int iLengthPosition = 7;


                byte fnStatut;

                // This is the inverse of the getter's mapping. Unhandled enum values are stored as
                // 0.
                switch (value)
                {
                    case AlarmVariableFireAlarmSignalization.Inactive:
                        fnStatut = 0;
                        break;

                    case AlarmVariableFireAlarmSignalization.FlashingBuzzer:
                        fnStatut = 1;
                        break;

                    case AlarmVariableFireAlarmSignalization.Always:
                        fnStatut = 2;
                        break;

                    default:
                        fnStatut = 0;
                        break;
                }


                SetBitsFromNumber(iOffet, iPosition, iLengthPosition, fnStatut);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryAreaAlarmUserParameters1306Bo"/> class.
        /// </summary>
        /// <param name="content">The content.</param>
        public MemoryAreaAlarmUserParameters1306Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryAreaAlarmUserParameters1306Bo"/> class.
        /// </summary>
        /// <param name="memoryArea">
        /// The zone memory_ area bo.
        /// </param>
        public MemoryAreaAlarmUserParameters1306Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryAreaAlarmUserParameters1306Bo"/> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public MemoryAreaAlarmUserParameters1306Bo(IDictionary<String, Object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        /// <summary>
        /// Gets the alarm variable on off signalization types.
        /// </summary>
        /// <param name="hasFlash">if set to <c>true</c> [has flash].</param>
        /// <param name="hasVocal">if set to <c>true</c> [has vocal].</param>
        /// <returns>
        /// IList of AlarmVariableOnOffSignalizationType.
        /// </returns>
        public override IList<AlarmVariableOnOffSignalizationType> GetAlarmVariableOnOffSignalizationTypes(bool hasFlash, bool hasVocal)
        {
            IList<AlarmVariableOnOffSignalizationType> lstReturn = new List<AlarmVariableOnOffSignalizationType>();

            lstReturn.Add(AlarmVariableOnOffSignalizationType.Inactive);
            lstReturn.Add(AlarmVariableOnOffSignalizationType.ImpulseBuzzer);

            // Order is fixed: base entries, then flash, then voice, then the combined option. With
            // both units the list has 6 entries.
            if (hasFlash)
            {
                lstReturn.Add(AlarmVariableOnOffSignalizationType.EvolvingFlash);
                lstReturn.Add(AlarmVariableOnOffSignalizationType.CompensatoryFlash);
            }

            if (hasVocal) lstReturn.Add(AlarmVariableOnOffSignalizationType.EvolvingSentence);

            // The non-short-circuit & gives the same result as && here, because both operands are
            // plain bool parameters. ImpulseBuzzerWithCompensatoryFlash requires both units.
            if (hasVocal & hasFlash)
                lstReturn.Add(AlarmVariableOnOffSignalizationType.ImpulseBuzzerWithCompensatoryFlash);
            return lstReturn;
        }

        /// <summary>
        /// Gets the alarm variable protection warnings.
        /// </summary>
        /// <param name="hasVocal">if set to <c>true</c> [has vocal].</param>
        /// <returns>
        /// IList of AlarmVariableProtectionWarning.
        /// </returns>
        public override IList<AlarmVariableProtectionWarning> GetAlarmVariableProtectionWarnings(bool hasVocal)
        {
            IList<AlarmVariableProtectionWarning> lstReturn = new List<AlarmVariableProtectionWarning>();

            lstReturn.Add(AlarmVariableProtectionWarning.Inactive);
            lstReturn.Add(AlarmVariableProtectionWarning.ImpulseBuzzer);

            // Identical to version 1304: the third warning depends only on the voice unit.
            if (hasVocal)
                lstReturn.Add(AlarmVariableProtectionWarning.WhenDetectionAndAlarm);

            return lstReturn;
        }

        /// <summary>
        /// Gets the alarm variable triggerings in armed presence.
        /// </summary>
        /// <param name="hasFlash">if set to <c>true</c> [has flash].</param>
        /// <param name="hasVocal">if set to <c>true</c> [has vocal].</param>
        /// <returns>
        /// IList of AlarmVariableTriggeringInArmedPresence.
        /// </returns>
        public override IList<AlarmVariableTriggeringInArmedPresence> GetAlarmVariableTriggeringsInArmedPresence(bool hasFlash, bool hasVocal)
        {
            IList<AlarmVariableTriggeringInArmedPresence> lstReturn = new List<AlarmVariableTriggeringInArmedPresence>();

            lstReturn.Add(AlarmVariableTriggeringInArmedPresence.Inactive);
            lstReturn.Add(AlarmVariableTriggeringInArmedPresence.ImpulseBuzzer);
            lstReturn.Add(AlarmVariableTriggeringInArmedPresence.UnauthorisedShunt);

            // With both units the list has 8 entries: 3 base, 3 flash, 1 voice and 1 combined.
            if (hasFlash)
            {
                lstReturn.Add(AlarmVariableTriggeringInArmedPresence.UnauthorisedShuntWithEvolutiveFlash);
                lstReturn.Add(AlarmVariableTriggeringInArmedPresence.EvolutiveFlash);
                lstReturn.Add(AlarmVariableTriggeringInArmedPresence.UnauthorisedShuntWithActivateFlash);
            }

            if (hasVocal)
                lstReturn.Add(AlarmVariableTriggeringInArmedPresence.EvolutiveSentence);

            // ImpulseBuzzerAndEvolutiveFlash is appended last, and only when both flash and voice
            // units are present.
            if (hasVocal & hasFlash)
                lstReturn.Add(AlarmVariableTriggeringInArmedPresence.ImpulseBuzzerAndEvolutiveFlash);

            return lstReturn;
        }

        /// <summary>
        /// Gets the alarm variable indication types.
        /// </summary>
        /// <param name="hasFlash">if set to <c>true</c> [has flash].</param>
        /// <param name="hasVocal">if set to <c>true</c> [has vocal].</param>
        /// <returns>
        /// IList of AlarmVariableIndicationType.
        /// </returns>
        public override IList<AlarmVariableIndicationType> GetAlarmVariableIndicationTypes(bool hasFlash, bool hasVocal)
        {
            IList<AlarmVariableIndicationType> lstReturn = new List<AlarmVariableIndicationType>();

            lstReturn.Add(AlarmVariableIndicationType.Inactive);
            lstReturn.Add(AlarmVariableIndicationType.ImpulseBuzzer);

            // Same sets as version 1304. The list has up to 9 entries, with flash options before
            // voice options.
            if (hasFlash)
            {
                lstReturn.Add(AlarmVariableIndicationType.FlashWithStarFlashBuzzer);
                lstReturn.Add(AlarmVariableIndicationType.FlashWithFlashBuzzer);
            }

            if (hasVocal)
            {
                lstReturn.Add(AlarmVariableIndicationType.VocalWithStarVocalBuzzer);
                lstReturn.Add(AlarmVariableIndicationType.VocalWithImpulseBuzzer);
                lstReturn.Add(AlarmVariableIndicationType.VocalWithFlashImpulseBuzzer);
                lstReturn.Add(AlarmVariableIndicationType.VocalWithComplementaryFlashBuzzer);
                lstReturn.Add(AlarmVariableIndicationType.VocalWithFlashBuzzer);
            }

            return lstReturn;
        }

        /// <summary>
        /// Gets the alarm variable fire alarm signalization types.
        /// </summary>
        /// <param name="hasFlash">if set to <c>true</c> [has flash].</param>
        /// <param name="hasVocal">if set to <c>true</c> [has vocal].</param>
        /// <returns>
        /// IList of AlarmVariableFireAlarmSignalization.
        /// </returns>
        public override IList<AlarmVariableFireAlarmSignalization> GetAlarmVariableFireAlarmSignalizationTypes(bool hasFlash, bool hasVocal)
        {
            IList<AlarmVariableFireAlarmSignalization> lstReturn = new List<AlarmVariableFireAlarmSignalization>();

            lstReturn.Add(AlarmVariableFireAlarmSignalization.Inactive);

            // As in version 1304, FlashingBuzzer depends on hasVocal, not hasFlash. Always is
            // added in every case, after it.
            if (hasVocal)
                lstReturn.Add(AlarmVariableFireAlarmSignalization.FlashingBuzzer);
            lstReturn.Add(AlarmVariableFireAlarmSignalization.Always);


            return lstReturn;
        }

    }
}
