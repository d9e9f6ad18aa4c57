using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm
{
    /// <summary>
    /// Représente les zones mémoires associées aux paramètres des alarmes pour les alarmes monodirectionnelles sans bargraph.
    /// </summary>
    [TypeDevice(TypeDevice.Alarm)]
    [Descriptor(0x306)]
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    public class MemoryAreaAlarmUserParameters306Bo : MemoryAreaAlarmUserParameters300Bo
    {
        /// <summary>
        /// Retourne ou initialise le type de signalisation d’alarme incendie Norme EN50131 et NF A2P. Alarme management.
        /// </summary>
        public override AlarmVariableFireAlarmSignalization FireAlarmSignalization
        {
            // Bit 6 of byte 17 holds the fire alarm signalling: set reads as IntermittentMode,
            // clear as Deactivated, so only these two values can round-trip.
            get { return GetBit(17, 6) ? AlarmVariableFireAlarmSignalization.IntermittentMode : AlarmVariableFireAlarmSignalization.Inactive; }
            set
            {
                // Any value other than Deactivated or IntermittentMode matches no case and leaves
                // the bit, and so the stored setting, unchanged without any error.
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
        /// Constructeur de la classe MemoryAreaAlarmUserParameters306Bo.
        /// </summary>
        public MemoryAreaAlarmUserParameters306Bo(byte[] content)
            : base(content)
        {
        }

        /// <summary>
        /// Constructeur de la classe MemoryAreaAlarmUserParameters306Bo.
        /// </summary>
        public MemoryAreaAlarmUserParameters306Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Constructeur de la classe MemoryAreaAlarmUserParameters306Bo.
        /// </summary>
        public MemoryAreaAlarmUserParameters306Bo(IDictionary<string, object> parameters)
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
            // DeactivatedState and ActivatedState are always offered, so the list is never empty
            // even when the device has neither flash nor voice.
            IList<AlarmVariableOnOffSignalizationType> alarmVariableStateTypes = new List<AlarmVariableOnOffSignalizationType>
                                                                                     {
                                                                                         AlarmVariableOnOffSignalizationType.Inactive,
                                                                                         AlarmVariableOnOffSignalizationType.ActivatedState
                                                                                     };
            // Flashing light states are added only when the device supports the flash light.
            if (hasFlash)
            {
                alarmVariableStateTypes.Add(AlarmVariableOnOffSignalizationType.ActivatedIntermittentFlashingLight);
                alarmVariableStateTypes.Add(AlarmVariableOnOffSignalizationType.ActivatedContinuousFlashingLight);
            }
            // The intermittent buzz needs voice output alone, so it is offered whether or not a
            // flash light is present.
            if (hasVocal)
            {
                alarmVariableStateTypes.Add(AlarmVariableOnOffSignalizationType.ActivatedIntermittentBuzz);
            }
            // The combined buzz and flashing light state requires both outputs; with only one of
            // them this entry is left out. Example: flash and voice both true gives six entries,
            // flash only gives four, voice only gives three.
            if (hasVocal && hasFlash)
            {
                alarmVariableStateTypes.Add(AlarmVariableOnOffSignalizationType.ActivatedIntermittentBuzzAndFlashingLight);
            }
            return alarmVariableStateTypes;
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
            // None and the LED warning are always offered, whatever the device supports.
            IList<AlarmVariableProtectionWarning> alarmVariableSignalizationProtectionWarnings = new List<AlarmVariableProtectionWarning>
                                                                                                    {
                                                                                                        AlarmVariableProtectionWarning.Inactive,
                                                                                                        AlarmVariableProtectionWarning.SensitiveWarningWithContinuousLedActivated
                                                                                                    };
            // The buzz warning is added only for devices with voice output; there is no flash
            // parameter because no warning here depends on it.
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
            // The three base triggering modes are always offered, whatever the device supports.
            IList<AlarmVariableTriggeringInArmedPresence> alarmVariableSignalizationTriggeringInArmedPresences = new List<AlarmVariableTriggeringInArmedPresence>
                                                                                                                        {
                                                                                                                            AlarmVariableTriggeringInArmedPresence.Inactive,
                                                                                                                            AlarmVariableTriggeringInArmedPresence.IntermittentContinuouslyActivatedInAlarm,
                                                                                                                            AlarmVariableTriggeringInArmedPresence.ContinuouslyActivatedInAlarm
                                                                                                                        };
            // The flashing light modes and the intermittent siren mode are all tied to the flash
            // capability here, not to voice.
            if (hasFlash)
            {
                alarmVariableSignalizationTriggeringInArmedPresences.Add(AlarmVariableTriggeringInArmedPresence.IntermittentContinuouslyActivatedFlashingLightInAlarm);
                alarmVariableSignalizationTriggeringInArmedPresences.Add(AlarmVariableTriggeringInArmedPresence.ContinuouslyActivatedFlashingLightInAlarm);
                alarmVariableSignalizationTriggeringInArmedPresences.Add(AlarmVariableTriggeringInArmedPresence.IntermittentContinuouslyActivatedSirenInAlarm);
            }
            // The buzz triggering mode depends only on voice output.
            if (hasVocal)
            {
                alarmVariableSignalizationTriggeringInArmedPresences.Add(AlarmVariableTriggeringInArmedPresence.IntermittentContinuouslyActivatedBuzzInAlarm);
            }
            // The combined buzz and flashing light mode is added only when both outputs exist.
            // Example: both true gives eight entries, neither gives three.
            if (hasVocal && hasFlash)
            {
                alarmVariableSignalizationTriggeringInArmedPresences.Add(AlarmVariableTriggeringInArmedPresence.IntermittentContinuouslyActivatedBuzzAndFlashingLightInAlarm);
            }
            return alarmVariableSignalizationTriggeringInArmedPresences;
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
            // The intermittent LED is grouped with the flashing light and is offered only when the
            // flash capability is present.
            if (hasFlash)
            {
                alarmVariableSignalizationIndicationTypes.Add(AlarmVariableIndicationType.IntermittentLedActivated);
                alarmVariableSignalizationIndicationTypes.Add(AlarmVariableIndicationType.ContinuousFlashingLightActivated);
            }

            // All buzz indications, including the double gesture and siren ones, depend only on
            // voice output; no combined entry exists for this list. Example: both true gives nine
            // entries.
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
            // Deactivated is always offered, so the property can always be switched off.
            IList<AlarmVariableFireAlarmSignalization> alarmVariableFireAlarmSignalizationTypes = new List<AlarmVariableFireAlarmSignalization>
                                                                                                      {
                                                                                                          AlarmVariableFireAlarmSignalization.Inactive
                                                                                                      };
            // IntermittentMode is offered only with voice output; hasFlash does not affect this
            // list. These two values are the only ones the FireAlarmSignalization setter stores.
            if (hasVocal)
            {
                alarmVariableFireAlarmSignalizationTypes.Add(AlarmVariableFireAlarmSignalization.IntermittentMode);
            }
            return alarmVariableFireAlarmSignalizationTypes;
        }
    }
}
