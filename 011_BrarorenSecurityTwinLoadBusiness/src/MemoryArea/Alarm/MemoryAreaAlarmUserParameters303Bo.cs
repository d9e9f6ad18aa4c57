using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm
{
    /// <summary>
    /// Objet métier zone mémoire des paramètres utilisateur de l'alarm (base 303)
    /// </summary>
    [Services.ServicesContract.BusinessObject.TypeDeviceAttribute(TypeDevice.Alarm)]
    [Services.ServicesContract.BusinessObject.DescriptorAttribute(771)]
    [Services.ServicesContract.BusinessObject.TypeMemoryAreaAttribute(TypeMemoryArea.UserParameters)]
    public class MemoryAreaAlarmUserParameters303Bo : MemoryAreaAlarmUserParameters300Bo
    {
        /// <summary>
        /// Signalisation alarme incendie (on "écrase" la signalisation PTI générique de la base 30x)
        /// </summary>
        public override AlarmVariableFireAlarmSignalization FireAlarmSignalization
        {
            // The getter reads nothing from the content, unlike the base 30x property it replaces,
            // so no byte of the area is interpreted for fire signalling here.
            get
            {
                // The fire alarm signalling is pinned to No for this base, whatever the memory
                // area holds, so a view of a 303 area never reports another fire signalling value.
                return AlarmVariableFireAlarmSignalization.Inactive;
            }

            // Assignments are dropped without error; a value set from the interface is never
            // written into the area and the getter still returns No afterwards.
            set
            {
                //Not managed
            }
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="content">Contenu de la zone mémoire</param>
        public MemoryAreaAlarmUserParameters303Bo(byte[] content)
            : base(content)
        {

        }

        /// <summary>
        /// Constructeur par copie
        /// </summary>
        /// <param name="memoryArea">Zone mémoire du Device</param>
        public MemoryAreaAlarmUserParameters303Bo(Services.ServicesContract.BusinessObject.MemoryAreaBo memoryArea)
            : base(memoryArea)
        {

        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="parameters">Dictionnaire des champs de l'IHM</param>
        public MemoryAreaAlarmUserParameters303Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {

        }

        /// <summary>
        /// Cette méthode permet de récupérer la liste de tous les types de signalisation OU
        /// </summary>
        /// <param name="hasFlash">hasFlash : est-ce que la centrale supporte les flashs</param>
        /// <param name="hasVocal">hasVocal : est-ce que la centrale supporte le vocal</param>
        /// <returns>La liste de tous les types de signalisation OU</returns>
        public override IList<AlarmVariableOnOffSignalizationType> GetAlarmVariableOnOffSignalizationTypes(bool hasFlash, bool hasVocal)
        {
            // Both flash and vocal are always offered here, whatever hasFlash and hasVocal say, so
            // a panel of this base is treated as supporting both.
            List<AlarmVariableOnOffSignalizationType> alarmVariableOnOffSignalizationTypes = new List<AlarmVariableOnOffSignalizationType>();

            //Flash signalization
            alarmVariableOnOffSignalizationTypes.Add(AlarmVariableOnOffSignalizationType.Flash);

            //Vocal signalization
            alarmVariableOnOffSignalizationTypes.Add(AlarmVariableOnOffSignalizationType.Vocal);

            // A new list is built on each call, so callers may change it without affecting later
            // calls or other instances.
            return alarmVariableOnOffSignalizationTypes;
        }

        /// <summary>
        /// Get all the types of the protection warnings available
        /// </summary>
        /// <param name="hasVocal">hasVocal : is the vocal available on the device ?</param>
        /// <returns>List of all the possible PROTECTION warnings</returns>
        public override IList<AlarmVariableProtectionWarning> GetAlarmVariableProtectionWarnings(bool hasVocal)
        {
            // The list is fixed at Fault then Triggering; hasVocal does not change it for this
            // base.
            List<AlarmVariableProtectionWarning> alarmVariableProtectionWarnings = new List<AlarmVariableProtectionWarning>();

            //Fault
            alarmVariableProtectionWarnings.Add(AlarmVariableProtectionWarning.Fault);

            //Triggering
            alarmVariableProtectionWarnings.Add(AlarmVariableProtectionWarning.Triggering);

            // The order of the list is the order the choices are added, which a caller building a
            // choice list from it would show as is.
            return alarmVariableProtectionWarnings;
        }

        /// <summary>
        /// Get all the types of the triggering in armed presence available
        /// </summary>
        /// <param name="hasFlash">hasFlash : is the flash available on the device ?</param>
        /// <param name="hasVocal">hasVocal : is the vocal available on the device ?</param>
        /// <returns>List of all the possible triggering in armed presence</returns>
        public override IList<AlarmVariableTriggeringInArmedPresence> GetAlarmVariableTriggeringsInArmedPresence(bool hasFlash, bool hasVocal)
        {
            // All three armed presence triggerings are offered for every 303 area; hasFlash and
            // hasVocal are ignored.
            List<AlarmVariableTriggeringInArmedPresence> alarmVariableTriggeringInArmedPresences = new List<AlarmVariableTriggeringInArmedPresence>();

            //Dissuasion
            alarmVariableTriggeringInArmedPresences.Add(AlarmVariableTriggeringInArmedPresence.Dissuasion);

            //Stored
            alarmVariableTriggeringInArmedPresences.Add(AlarmVariableTriggeringInArmedPresence.Stored);

            //Immediate
            alarmVariableTriggeringInArmedPresences.Add(AlarmVariableTriggeringInArmedPresence.Immediate);

            // A fresh list each time, with Dissuasion, Stored, Immediate in that order.
            return alarmVariableTriggeringInArmedPresences;
        }

        /// <summary>
        /// Get all the types of the indications available
        /// </summary>
        /// <param name="hasFlash">hasFlash : is the flash available on the device ?</param>
        /// <param name="hasVocal">hasVocal : is the vocal available on the device ?</param>
        /// <returns>List of all the possible indications</returns>
        public override IList<AlarmVariableIndicationType> GetAlarmVariableIndicationTypes(bool hasFlash, bool hasVocal)
        {
            // Only Intrusion and Temperature are offered, regardless of the flash and vocal flags.
            List<AlarmVariableIndicationType> alarmVariableIndicationTypeList = new List<AlarmVariableIndicationType>();

            //Intrusion
            alarmVariableIndicationTypeList.Add(AlarmVariableIndicationType.Intrusion);

            //Temperature
            alarmVariableIndicationTypeList.Add(AlarmVariableIndicationType.Temperature);

            // The returned list is never empty and holds two entries.
            return alarmVariableIndicationTypeList;
        }

        /// <summary>
        /// Get all the types of the fire signalizations available
        /// </summary>
        /// <param name="hasFlash">hasFlash : is the flash available on the device ?</param>
        /// <param name="hasVocal">hasVocal : is the vocal available on the device ?</param>
        /// <returns>List of all the possible fire signalization</returns>
        public override IList<AlarmVariableFireAlarmSignalization> GetAlarmVariableFireAlarmSignalizationTypes(bool hasFlash, bool hasVocal)
        {
            // The only choice offered is No, which matches the fixed value of
            // FireAlarmSignalization, so a value picked from this list always agrees with what the
            // property returns.
            List<AlarmVariableFireAlarmSignalization> alarmVariableFireAlarmSignalizationTypeList = new List<AlarmVariableFireAlarmSignalization>();

            //No Fire Alarm Signalization
            alarmVariableFireAlarmSignalizationTypeList.Add(AlarmVariableFireAlarmSignalization.Inactive);

            // A single element list; a caller that expects a choice among several fire signallings
            // gets just one here.
            return alarmVariableFireAlarmSignalizationTypeList;
        }
    }
}
