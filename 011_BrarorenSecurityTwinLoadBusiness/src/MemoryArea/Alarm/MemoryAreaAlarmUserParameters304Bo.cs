using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm
{
    /// <summary>
    /// Représente les zones mémoires associées aux paramètres des alarmes pour les alarmes bidirectionnelles sans buzzer.
    /// </summary>
    [TypeDevice(TypeDevice.Alarm)]
    [Descriptor(0x304)]
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    public class MemoryAreaAlarmUserParameters304Bo : MemoryAreaAlarmUserParameters300Bo
    {

        /// <summary>
        /// Retourne ou initialise le type de signalisation d’alarme incendie Norme EN50131 et NF A2P. Alarme management.
        /// </summary>
        public override AlarmVariableFireAlarmSignalization FireAlarmSignalization
        {
            // Bit 6 of byte 17 holds the fire alarm signalling: set reads as IntermittentMode,
            // clear as Deactivated.
            get { return GetBit(17, 6) ? AlarmVariableFireAlarmSignalization.IntermittentMode : AlarmVariableFireAlarmSignalization.Inactive; }
            set
            {
                // Values other than the two handled cases match nothing and leave the stored bit
                // unchanged.
                switch (value)
                {
                    case AlarmVariableFireAlarmSignalization.Inactive:
                        SetBit(17, 6, false);
                        break;
                    case AlarmVariableFireAlarmSignalization.IntermittentMode:
                        SetBit(17, 6, true);
                        break;
                }
            }
        }

        /// <summary>
        /// Constructeur de la classe MemoryAreaAlarmUserParameters304Bo.
        /// </summary>
        public MemoryAreaAlarmUserParameters304Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        /// Constructeur de la classe MemoryAreaAlarmUserParameters304Bo.
        /// </summary>
        public MemoryAreaAlarmUserParameters304Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Constructeur de la classe MemoryAreaAlarmUserParameters304Bo.
        /// </summary>
        public MemoryAreaAlarmUserParameters304Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        /// <summary>
        /// Retourne la liste des types de signalisation d’une variable.
        /// </summary>
        /// <remarks>
        /// Renvoie le jeu de valeurs possibles suivant des caractéristiques.
        /// </remarks>
        /// <param name="hasFlash">Valeur indiquant si le device supporte le clignotant.</param>
        /// <param name="hasVocal">Valeur indiquant si le device supporte le vocal.</param>
        /// <returns>Liste de type énuméré des types de signalisation d’une variable.</returns>
        public override IList<AlarmVariableOnOffSignalizationType> GetAlarmVariableOnOffSignalizationTypes(bool hasFlash, bool hasVocal)
        {
            // DeactivatedState and ActivatedState are always offered.
            IList<AlarmVariableOnOffSignalizationType> alarmVariableOnOffSignalizationTypes = new List<AlarmVariableOnOffSignalizationType>
                                                                                                  {
                                                                                                      AlarmVariableOnOffSignalizationType.Inactive,
                                                                                                      AlarmVariableOnOffSignalizationType.ActivatedState
                                                                                                  };
            // Only voice adds an option here. hasFlash is ignored, so flashing light states are
            // never offered. Example: voice true gives three entries, otherwise two.
            if (hasVocal)
            {
                alarmVariableOnOffSignalizationTypes.Add(AlarmVariableOnOffSignalizationType.ActivatedIntermittentBuzz);
            }
            return alarmVariableOnOffSignalizationTypes;
        }

        /// <summary>
        /// Retourne la liste des signalisations d’avertissement de protection d’une variable.
        /// </summary>
        /// <remarks>
        /// Renvoie le jeu de valeurs possibles suivant des caractéristiques.
        /// </remarks>
        /// <param name="hasVocal">Valeur indiquant si le device supporte le vocal.</param>
        /// <returns>Liste de type énuméré des signalisations d’avertissement de protection d’une variable.</returns>
        public override IList<AlarmVariableProtectionWarning> GetAlarmVariableProtectionWarnings(bool hasVocal)
        {
            // None and the LED warning are always offered.
            IList<AlarmVariableProtectionWarning> alarmVariableSignalizationProtectionWarnings = new List<AlarmVariableProtectionWarning>
                                                                                                    {
                                                                                                        AlarmVariableProtectionWarning.Inactive,
                                                                                                        AlarmVariableProtectionWarning.SensitiveWarningWithContinuousLedActivated
                                                                                                    };
            // The buzz warning is added only when the device has voice output.
            if (hasVocal)
            {
                alarmVariableSignalizationProtectionWarnings.Add(AlarmVariableProtectionWarning.SoundIndicatorBuzzWithContinuousLedActivated);
            }
            return alarmVariableSignalizationProtectionWarnings;
        }

        /// <summary>
        /// Retourne la liste des modes de déclenchement en présence armée.
        /// </summary>
        /// <remarks>
        /// Renvoie le jeu de valeurs possibles suivant des caractéristiques.
        /// </remarks>
        /// <param name="hasFlash">Valeur indiquant si le device supporte le clignotant.</param>
        /// <param name="hasVocal">Valeur indiquant si le device supporte le vocal.</param>
        /// <returns>Liste de type énuméré des modes de déclenchement en présence armée.</returns>
        public override IList<AlarmVariableTriggeringInArmedPresence> GetAlarmVariableTriggeringsInArmedPresence(bool hasFlash, bool hasVocal)
        {
            // The three base triggering modes are always offered.
            IList<AlarmVariableTriggeringInArmedPresence> alarmVariableTriggeringInArmedPresences = new List<AlarmVariableTriggeringInArmedPresence>
                                                                                                            {
                                                                                                                AlarmVariableTriggeringInArmedPresence.Inactive,
                                                                                                                AlarmVariableTriggeringInArmedPresence.IntermittentContinuouslyActivatedInAlarm,
                                                                                                                AlarmVariableTriggeringInArmedPresence.ContinuouslyActivatedInAlarm
                                                                                                            };
            // Only the buzz mode can be added; flash and siren modes are never offered, whatever
            // the hasFlash value. Example: voice true gives four entries.
            if (hasVocal)
            {
                alarmVariableTriggeringInArmedPresences.Add(AlarmVariableTriggeringInArmedPresence.IntermittentContinuouslyActivatedBuzzInAlarm);
            }
            return alarmVariableTriggeringInArmedPresences;
        }

        /// <summary>
        /// Retourne la liste des types d’indication d’une variable.
        /// </summary>
        /// <remarks>
        /// Renvoie le jeu de valeurs possibles suivant des caractéristiques.
        /// </remarks>
        /// <param name="hasFlash">Valeur indiquant si le device supporte le clignotant.</param>
        /// <param name="hasVocal">Valeur indiquant si le device supporte le vocal.</param>
        /// <returns>Liste de type énuméré des types d’indication d’une variable.</returns>
        public override IList<AlarmVariableIndicationType> GetAlarmVariableIndicationTypes(bool hasFlash, bool hasVocal)
        {
            // None and the continuous LED are always offered.
            IList<AlarmVariableIndicationType> alarmVariableSignalizationIndicationTypes = new List<AlarmVariableIndicationType>
                                                                                               {
                                                                                                   AlarmVariableIndicationType.Inactive,
                                                                                                   AlarmVariableIndicationType.ContinuousLedActivated
                                                                                               };
            // Unlike the other lists in this variant, this one still adds flash related
            // indications when hasFlash is true.
            if (hasFlash)
            {
                alarmVariableSignalizationIndicationTypes.Add(AlarmVariableIndicationType.IntermittentLedActivated);
                alarmVariableSignalizationIndicationTypes.Add(AlarmVariableIndicationType.ContinuousFlashingLightActivated);
            }

            // All buzz indications, including double gesture and siren, depend only on voice
            // output.
            if (hasVocal)
            {
                alarmVariableSignalizationIndicationTypes.Add(AlarmVariableIndicationType.ContinuousBuzzActivated);
                alarmVariableSignalizationIndicationTypes.Add(AlarmVariableIndicationType.IntermittentBuzzActivated);
                alarmVariableSignalizationIndicationTypes.Add(AlarmVariableIndicationType.ContinuousBuzzActivatedOnDoubleGesture);
                alarmVariableSignalizationIndicationTypes.Add(AlarmVariableIndicationType.IntermittentBuzzActivatedOnDoubleGesture);
                alarmVariableSignalizationIndicationTypes.Add(AlarmVariableIndicationType.SirenActivatedOnDoubleGesture);
            }
            return alarmVariableSignalizationIndicationTypes;
        }

        /// <summary>
        /// Retourne la liste des types de signalisation d’alarme incendie Norme EN50131 et NF A2P. Alarme management.
        /// </summary>
        /// <remarks>
        /// Renvoie le jeu de valeurs possibles suivant des caractéristiques.
        /// </remarks>
        /// <param name="hasFlash">Valeur indiquant si le device supporte le clignotant.</param>
        /// <param name="hasVocal">Valeur indiquant si le device supporte le vocal.</param>
        /// <returns>Liste de type énuméré des signalisations d’alarme incendie Norme EN50131 et NF A2P. Alarme management.</returns>
        public override IList<AlarmVariableFireAlarmSignalization> GetAlarmVariableFireAlarmSignalizationTypes(bool hasFlash, bool hasVocal)
        {
            // Deactivated is always offered so the setting can always be switched off.
            IList<AlarmVariableFireAlarmSignalization> alarmVariableFireAlarmSignalizationTypes = new List<AlarmVariableFireAlarmSignalization>
                                                                                                      {
                                                                                                          AlarmVariableFireAlarmSignalization.Inactive
                                                                                                      };
            // IntermittentMode is offered only with voice output; these two values are the only
            // ones the setter stores.
            if (hasVocal)
            {
                alarmVariableFireAlarmSignalizationTypes.Add(AlarmVariableFireAlarmSignalization.IntermittentMode);
            }
            return alarmVariableFireAlarmSignalizationTypes;
        }
    }
}
