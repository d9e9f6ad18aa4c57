using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using System;
using System.Linq.Expressions;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Alarm
{
    /// <summary>
    /// Settings of an alarm siren device, with the lookup lists and value ranges that an editor
    /// uses to offer valid choices.
    /// </summary>
    public interface IAlarmDeviceBo : Services.ServicesContract.BusinessObject.IDeviceBo
    {
        #region Data

        /// <summary>
        /// Language used for the vocal messages of the device.
        /// </summary>
        AlarmSystemVocalLanguage VocalLanguage { get; set; }
        /// <summary>
        /// Zones that trigger the device in full arming; the two partial sets apply to the partial
        /// arming modes.
        /// </summary>
        BinaryZoneContainer ActiveZones { get; set; }
        BinaryZoneContainer PartiallyActiveZones1 { get; set; }
        BinaryZoneContainer PartiallyActiveZones2 { get; set; }
        
        /// <summary>
        /// These settings decide which events make the device sound.
        /// </summary>
        AlarmIntrusionTriggerType IntrusionTriggerType { get; set; }
        AlarmSelfProtectionSignalization SelfProtectionSignalization { get; set; }
        AlarmSystemFunctionState TriggerOnMedicalAlert { get; set; }
        AlarmSystemFunctionState TriggerOnTechnicalAlarms { get; set; }

        /// <summary>
        /// Self-monitoring, radio anti-tamper and anti-mask options for the device.
        /// </summary>
        AlarmSelfMonitoringDisconnectionHandling SelfMonitoringDisconnectionHandling { get; set; }
        AlarmSystemFunctionState RadioAntiTamperSystem { get; set; }
        AlarmSystemFunctionState AntiMaskSystem { get; set; }

        /// <summary>
        /// Dual band control used while the system is in installation mode.
        /// </summary>
        DualBandControlType DualBandControlInInstallationMode { get; set; }

        /// <summary>
        /// Raw byte values; keep each one within the range given by its matching Min and Max
        /// method.
        /// </summary>
        byte IntrusionBellSoundingDelay { get; set; }
        byte IntrusionBellSoundingDuration { get; set; }
        byte IntrusionFlashDuration { get; set; }

        /// <summary>
        /// Presence indication and localization behaviour when an intrusion is detected.
        /// </summary>
        AlarmIntrusionPresenceIndication IntrusionPresenceIndication { get; set; }
        AlarmIntrusionLocalization IntrusionLocalization { get; set; }

        /// <summary>
        /// Raw byte value bounded by AcknowledgmentSoundLevelMin and AcknowledgmentSoundLevelMax.
        /// </summary>
        byte AcknowledgmentSoundLevel { get; set; }
        /// <summary>
        /// Each variable setting should take a value from its matching lookup list below.
        /// </summary>
        AlarmVariableOnOffSignalizationType OnOffSignalizationType { get; set; }
        AlarmVariableProtectionWarning ActiveProtectionWarning { get; set; }
        AlarmVariableTriggeringInArmedPresence TriggeringInArmedPresence { get; set; }
        AlarmVariableFireAlarmSignalization FireAlarmSignalization { get; set; }
        /// <summary>
        /// The warning, deterrence and prealarm indications all share the
        /// AlarmVariableIndicationTypes list.
        /// </summary>
        AlarmVariableIndicationType IndicationTypeWarning { get; set; }
        AlarmVariableIndicationType IndicationTypeDeterrence { get; set; }
        AlarmVariableIndicationType IndicationTypePrealarm { get; set; }
        /// <summary>
        /// Attenuated bell power, modulation type and the audible signal and doorbell option.
        /// </summary>
        AlarmSystemFunctionState BellSoundingAttenuatedPower { get; set; }
        AlarmModulationType ModulationType { get; set; }
        AlarmSystemFunctionState ActivationOnAudibleSignalAndDoorbell { get; set; }

        /// <summary>
        /// Raw function mode byte of the device.
        /// </summary>
        byte AlarmFunctionMode { get; set; }

        #region LookUpTables

        /// <summary>
        /// The lookup tables below give the values this device accepts for each variable setting.
        /// </summary>
        bool IsInteriorAlarmDevice { get; }

        /// <summary>
        /// Gets the alarm variable on off signalization type.
        /// </summary>
        IList<AlarmVariableOnOffSignalizationType> AlarmVariableOnOffSignalizationTypes { get; }

        /// <summary>
        /// Gets the alarm variable protection warning.
        /// </summary>
        IList<AlarmVariableProtectionWarning> AlarmVariableProtectionWarnings { get; }

        /// <summary>
        /// Gets the alarm variable triggerings in armed presence.
        /// </summary>
        IList<AlarmVariableTriggeringInArmedPresence> AlarmVariableTriggeringsInArmedPresence { get; }

        /// <summary>
        /// Gets the alarm variable indication type.
        /// </summary>
        IList<AlarmVariableIndicationType> AlarmVariableIndicationTypes { get; }

        /// <summary>
        /// Gets the alarm variable fire alarm signalization types.
        /// </summary>
        IList<AlarmVariableFireAlarmSignalization> AlarmVariableFireAlarmSignalizationTypes { get; }

        #endregion

        #endregion Data

        #region Action

        /// <summary>
        /// Intrusions the bell sounding delay min.
        /// </summary>
        /// <returns></returns>
        int IntrusionBellSoundingDelayMin();

        /// <summary>
        /// Intrusions the bell sounding delay max.
        /// </summary>
        /// <returns></returns>
        int IntrusionBellSoundingDelayMax();

        /// <summary>
        /// Intrusions the bell sounding duration min.
        /// </summary>
        /// <returns></returns>
        int IntrusionBellSoundingDurationMin();

        /// <summary>
        /// Intrusions the bell sounding duration max.
        /// </summary>
        /// <returns></returns>
        int IntrusionBellSoundingDurationMax();

        /// <summary>
        /// Intrusions the flash duration min.
        /// </summary>
        /// <returns></returns>
        int IntrusionFlashDurationMin();

        /// <summary>
        /// Intrusions the flash duration max.
        /// </summary>
        /// <returns></returns>
        int IntrusionFlashDurationMax();

        /// <summary>
        /// Acknowledgments the sound level min.
        /// </summary>
        /// <returns></returns>
        int AcknowledgmentSoundLevelMin();

        /// <summary>
        /// Acknowledgments the sound level max.
        /// </summary>
        /// <returns></returns>
        int AcknowledgmentSoundLevelMax();

        /// <summary>
        /// Gets the visibility of the selected parameter of this alarm device.
        /// </summary>
        /// <returns></returns>
        ParameterVisibility GetParameterVisibility<TValue>(Expression<Func<AlarmDevice300Bo, TValue>> selector);

        #endregion
    }
}
