using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm
{
    /// <summary>
    /// Firmware variant registered under descriptor 4869. It differs from 1304 and 1306 in having
    /// no FlashingBuzzer fire signalling and no voice-dependent options.
    /// </summary>
    [TypeDevice(TypeDevice.Alarm)]
    [Descriptor(4869)]
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    public class MemoryAreaAlarmUserParameters1305Bo : MemoryAreaAlarmUserParameters1300Bo
    { 
        /// <summary>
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

                // Same location as in the sibling versions: byte 17, bit 5, bit length 7. Only the
                // meaning of the stored values differs.
                int iValue = GetNumberFromBits(iOffet, iLength, iPosition, iLengthPosition, 1);

                // Raw value 1 has no case here. A stored 1, or any other value except 0 and 2,
                // reads as No.
                switch (iValue)
                {
                    case 0:
                        return AlarmVariableFireAlarmSignalization.Inactive;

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

                // FlashingBuzzer falls to the default branch and is stored as 0. The value read
                // back is then No.
                switch (value)
                {
                    case AlarmVariableFireAlarmSignalization.Inactive:
                        fnStatut = 0;
                        break;

                    case AlarmVariableFireAlarmSignalization.Always:
                        fnStatut = 2;
                        break;

                    default:
                        fnStatut = 0;
                        break;
                }


                // Writes only the raw values 0 and 2. This matches the two options listed by
                // GetAlarmVariableFireAlarmSignalizationTypes.
                SetBitsFromNumber(iOffet, iPosition, iLengthPosition, fnStatut);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryAreaAlarmUserParameters1305Bo"/> class.
        /// </summary>
        /// <param name="content">The content.</param>
        public MemoryAreaAlarmUserParameters1305Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryAreaAlarmUserParameters1305Bo"/> class.
        /// </summary>
        /// <param name="memoryArea">
        /// The zone memory_ area bo.
        /// </param>
        public MemoryAreaAlarmUserParameters1305Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryAreaAlarmUserParameters1305Bo"/> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public MemoryAreaAlarmUserParameters1305Bo(IDictionary<String, Object> parameters)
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

            // hasVocal is ignored in this version; only a flash unit adds entries. With flash the
            // list has 4 entries, otherwise 2.
            if (hasFlash)
            {
                lstReturn.Add(AlarmVariableOnOffSignalizationType.EvolvingFlash);
                lstReturn.Add(AlarmVariableOnOffSignalizationType.CompensatoryFlash);
            }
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

            // The parameter is ignored in this version. The result is always the same two
            // warnings.
            List<AlarmVariableProtectionWarning> lstReturn = new List<AlarmVariableProtectionWarning>();
            lstReturn.Add(AlarmVariableProtectionWarning.Inactive);
            lstReturn.Add(AlarmVariableProtectionWarning.ImpulseBuzzer);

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

            // hasVocal is ignored. With a flash unit the result is 6 entries, otherwise the 3 base
            // entries.
            if (hasFlash)
            {
                lstReturn.Add(AlarmVariableTriggeringInArmedPresence.UnauthorisedShuntWithEvolutiveFlash);
                lstReturn.Add(AlarmVariableTriggeringInArmedPresence.EvolutiveFlash);
                lstReturn.Add(AlarmVariableTriggeringInArmedPresence.UnauthorisedShuntWithActivateFlash);
            }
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

            // No voice indications exist in this version. The maximum is 4 entries, reached when a
            // flash unit is fitted.
            if (hasFlash)
            {
                lstReturn.Add(AlarmVariableIndicationType.FlashWithStarFlashBuzzer);
                lstReturn.Add(AlarmVariableIndicationType.FlashWithFlashBuzzer);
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
            // Both flags are ignored. The options are always No and Always, matching what the
            // setter can store.
            List<AlarmVariableFireAlarmSignalization> lstReturn = new List<AlarmVariableFireAlarmSignalization>();

            lstReturn.Add(AlarmVariableFireAlarmSignalization.Inactive);
            lstReturn.Add(AlarmVariableFireAlarmSignalization.Always);


            return lstReturn;
        }

    }
}
