using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm
{
    /// <summary>
    /// Firmware variant of the alarm user-settings block, registered under descriptor 4868. It
    /// overrides the fire alarm signalling field and the option lists; all other fields come from
    /// the 1300 layout unchanged.
    /// </summary>
    [TypeDevice(TypeDevice.Alarm)]
    [Descriptor(4868)]
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    public class MemoryAreaAlarmUserParameters1304Bo : MemoryAreaAlarmUserParameters1300Bo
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

                // The field is read from byte 17 (length 1), bit position 5 with bit length 7, and
                // the result is passed through GetNumberFromBits. The getter and the setter must
                // use the same offset and bit window, or a written value will read back
                // differently.
                int iValue = GetNumberFromBits(iOffet, iLength, iPosition, iLengthPosition, 1);

                // Raw values map as 0 = No, 1 = FlashingBuzzer and 2 = Always. Any other stored
                // value reads as No, so unknown device bytes never produce an enum value outside
                // this set.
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

                // This is the reverse of the getter's mapping. An enum value this version does not
                // handle is written as 0, so it reads back as No.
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


                // The setter passes no length argument, unlike the getter. Both must still address
                // byte 17 at bit 5, width 7.
                SetBitsFromNumber(iOffet, iPosition, iLengthPosition, fnStatut);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryAreaAlarmUserParameters1304Bo"/> class.
        /// </summary>
        /// <param name="content">The content.</param>
        public MemoryAreaAlarmUserParameters1304Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryAreaAlarmUserParameters1304Bo"/> class.
        /// </summary>
        /// <param name="memoryArea">
        /// The zone memory_ area bo.
        /// </param>
        public MemoryAreaAlarmUserParameters1304Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryAreaAlarmUserParameters1304Bo"/> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public MemoryAreaAlarmUserParameters1304Bo(IDictionary<String, Object> parameters)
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
            // The list order is the order in which the options are offered. No and ImpulseBuzzer
            // are always present, whatever hardware is fitted.
            IList<AlarmVariableOnOffSignalizationType> lstReturn = new List<AlarmVariableOnOffSignalizationType>();

            lstReturn.Add(AlarmVariableOnOffSignalizationType.Inactive);
            lstReturn.Add(AlarmVariableOnOffSignalizationType.ImpulseBuzzer);

            // This version offers no flash option here, even when a flash unit is fitted. Only a
            // voice unit adds EvolvingSentence.
            if (hasVocal) lstReturn.Add(AlarmVariableOnOffSignalizationType.EvolvingSentence);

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

            // WhenDetectionAndAlarm is offered only with a voice unit. Without one, the list holds
            // just No and ImpulseBuzzer.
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

            // hasFlash adds nothing in this version. Only a voice unit extends the three base
            // entries.
            if (hasVocal)
                lstReturn.Add(AlarmVariableTriggeringInArmedPresence.EvolutiveSentence);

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

            // Flash options come before voice options. With both units the list has 9 entries: 2
            // base, 2 flash and 5 voice.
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

            // FlashingBuzzer is gated on hasVocal, not on hasFlash. With a voice unit the list is
            // No, FlashingBuzzer, Always; without one it is No, Always.
            if (hasVocal)
                lstReturn.Add(AlarmVariableFireAlarmSignalization.FlashingBuzzer);
            lstReturn.Add(AlarmVariableFireAlarmSignalization.Always);


            return lstReturn;
        }

    }
}
