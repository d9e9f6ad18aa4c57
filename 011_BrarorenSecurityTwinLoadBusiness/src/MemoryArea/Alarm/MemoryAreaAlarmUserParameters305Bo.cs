using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm
{
    /// <summary>
    /// Représente les zones mémoires associées aux paramètres des alarmes pour les alarmes bidirectionnelles sans bargraph.
    /// </summary>
    [TypeDevice(TypeDevice.Alarm)]
    [Descriptor(0x305)]
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    public class MemoryAreaAlarmUserParameters305Bo : MemoryAreaAlarmUserParameters300Bo
    {
        /// <summary>
        /// Retourne ou initialise le type de signalisation d’alarme incendie Norme EN50131 et NF A2P. Alarme management.
        /// </summary>
        public override AlarmVariableFireAlarmSignalization FireAlarmSignalization
        {
            // This variant stores no fire alarm signalling. The getter always returns Deactivated,
            // and the setter ignores every value, so nothing is written to the memory area.
            get { return AlarmVariableFireAlarmSignalization.Inactive; }
            set
            {
            }
        }

        /// <summary>
        /// Constructeur de la classe MemoryAreaAlarmUserParameters305Bo.
        /// </summary>
        public MemoryAreaAlarmUserParameters305Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        /// Constructeur de la classe MemoryAreaAlarmUserParameters305Bo.
        /// </summary>
        public MemoryAreaAlarmUserParameters305Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Constructeur de la classe MemoryAreaAlarmUserParameters305Bo.
        /// </summary>
        public MemoryAreaAlarmUserParameters305Bo(IDictionary<string, object> parameters)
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
            // Only flash options are added here. hasVocal is ignored, so no buzz state is ever
            // offered for this variant. Example: flash true gives four entries, otherwise two.
            if (hasFlash)
            {
                alarmVariableOnOffSignalizationTypes.Add(AlarmVariableOnOffSignalizationType.ActivatedIntermittentFlashingLight);
                alarmVariableOnOffSignalizationTypes.Add(AlarmVariableOnOffSignalizationType.ActivatedContinuousFlashingLight);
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
            // Both entries are always returned whatever the hasVocal value, because the buzz
            // warning is never offered for this variant.
            return new List<AlarmVariableProtectionWarning>
                       {
                           AlarmVariableProtectionWarning.Inactive,
                           AlarmVariableProtectionWarning.SensitiveWarningWithContinuousLedActivated
                       };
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
            // Flash adds the flashing light and intermittent siren modes. hasVocal is ignored, so
            // no buzz mode is offered. Example: flash true gives six entries, otherwise three.
            if (hasFlash)
            {
                alarmVariableTriggeringInArmedPresences.Add(AlarmVariableTriggeringInArmedPresence.IntermittentContinuouslyActivatedFlashingLightInAlarm);
                alarmVariableTriggeringInArmedPresences.Add(AlarmVariableTriggeringInArmedPresence.ContinuouslyActivatedFlashingLightInAlarm);
                alarmVariableTriggeringInArmedPresences.Add(AlarmVariableTriggeringInArmedPresence.IntermittentContinuouslyActivatedSirenInAlarm);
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
            // Only flash related indications can be added; buzz indications are never offered
            // here, whatever the hasVocal value.
            if (hasFlash)
            {
                alarmVariableSignalizationIndicationTypes.Add(AlarmVariableIndicationType.IntermittentLedActivated);
                alarmVariableSignalizationIndicationTypes.Add(AlarmVariableIndicationType.ContinuousFlashingLightActivated);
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
            // Only Deactivated is returned, whatever the flags, to match the
            // FireAlarmSignalization property, which cannot store any other value.
            return new List<AlarmVariableFireAlarmSignalization>
                       {
                           AlarmVariableFireAlarmSignalization.Inactive
                       };
        }
    }
}
