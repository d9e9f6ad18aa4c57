using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Alarm
{
    /// <summary>
    /// Defines the <see cref="AlarmDevice000Bo"/> class.
    /// </summary>
    [Descriptor(0)]
    [TypeDevice(TypeDevice.Alarm)]
    public sealed class AlarmDevice000Bo : AlarmDeviceBo, IAlarmDeviceBo
    {
        /// <summary>
        /// Gets or sets the language of the message listened on intrusion.
        /// </summary>
        [ParameterLocking("VocalLanguageLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemVocalLanguage VocalLanguage { get { return unchecked((AlarmSystemVocalLanguage)(-1)); } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the active zone of this device.
        /// </summary>
        [ParameterLocking("ActiveZonesLock", TypeMemoryArea.UserParameters)]
        public BinaryZoneContainer ActiveZones { get { return null; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the partially active zone 1 of this device.
        /// </summary>
        [ParameterLocking("PartiallyActiveZones1Lock", TypeMemoryArea.UserParameters)]
        public BinaryZoneContainer PartiallyActiveZones1 { get { return null; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the partially active zone 2 of this device.
        /// </summary>
        [ParameterLocking("PartiallyActiveZones2Lock", TypeMemoryArea.UserParameters)]
        public BinaryZoneContainer PartiallyActiveZones2 { get { return null; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the type of siren remote control.
        /// </summary>
        [ParameterLocking("IntrusionTriggerTypeLock", TypeMemoryArea.UserParameters)]
        public AlarmIntrusionTriggerType IntrusionTriggerType { get { return AlarmIntrusionTriggerType.Inactive; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the security signalisation (audio sound).
        /// </summary>
        [ParameterLocking("SelfProtectionSignalizationLock", TypeMemoryArea.UserParameters)]
        public AlarmSelfProtectionSignalization SelfProtectionSignalization { get { return AlarmSelfProtectionSignalization.Disabled; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }
        
        /// <summary>
        /// Gets or sets the siren transmission of medical warning (restricted to central command).
        /// </summary>
        [ParameterLocking("TriggerOnMedicalAlertLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemFunctionState TriggerOnMedicalAlert { get { return AlarmSystemFunctionState.Inactive; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the siren transmission of technical warnings (restricted to central command).
        /// </summary>
        [ParameterLocking("TriggerOnTechnicalAlarmsLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemFunctionState TriggerOnTechnicalAlarms { get { return AlarmSystemFunctionState.Inactive; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the handling of auto-disconnection monitoring.
        /// </summary>
        [ParameterLocking("SelfMonitoringDisconnectionHandlingLock", TypeMemoryArea.UserParameters)]
        public AlarmSelfMonitoringDisconnectionHandling SelfMonitoringDisconnectionHandling { get { return AlarmSelfMonitoringDisconnectionHandling.TriggeringAlways; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the state of the radio anti-tampering.
        /// </summary>
        [ParameterLocking("RadioAntiTamperSystemLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemFunctionState RadioAntiTamperSystem { get { return AlarmSystemFunctionState.Inactive; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the state of the anti-mask system.
        /// </summary>
        [ParameterLocking("AntiMaskSystemLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemFunctionState AntiMaskSystem { get { return AlarmSystemFunctionState.Inactive; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets DualBand control type in installer mode.
        /// </summary>
        [ParameterLocking("DualBandControlInInstallationModeLock", TypeMemoryArea.UserParameters)]
        public DualBandControlType DualBandControlInInstallationMode { get { return DualBandControlType.SingleBandControl; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the device sounding delay.
        /// </summary>
        [ParameterLocking("IntrusionBellSoundingDelayLock", TypeMemoryArea.UserParameters)]
        public byte IntrusionBellSoundingDelay { get { return 0; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the device sounding duration.
        /// </summary>
        [ParameterLocking("IntrusionBellSoundingDurationLock", TypeMemoryArea.UserParameters)]
        public byte IntrusionBellSoundingDuration { get { return 0; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the intrusion flash duration.
        /// </summary>
        [ParameterLocking("IntrusionFlashDurationLock", TypeMemoryArea.UserParameters)]
        public byte IntrusionFlashDuration { get { return 0; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the parameter of presence indication.
        /// </summary>
        [ParameterLocking("IntrusionPresenceIndicationLock", TypeMemoryArea.UserParameters)]
        public AlarmIntrusionPresenceIndication IntrusionPresenceIndication { get { return AlarmIntrusionPresenceIndication.Inactive; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the parameter of exterior signal (which allows localization).
        /// </summary>
        [ParameterLocking("IntrusionLocalizationLock", TypeMemoryArea.UserParameters)]
        public AlarmIntrusionLocalization IntrusionLocalization { get { return AlarmIntrusionLocalization.InteriorAndExteriorSounding; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the acknowledgment sound level.
        /// </summary>
        [ParameterLocking("AcknowledgmentSoundLevelLock", TypeMemoryArea.UserParameters)]
        public byte AcknowledgmentSoundLevel { get { return 0; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the signalization type of siren on OFF.
        /// </summary>
        [ParameterLocking("OnOffSignalizationTypeLock", TypeMemoryArea.UserParameters)]
        public AlarmVariableOnOffSignalizationType OnOffSignalizationType { get { return AlarmVariableOnOffSignalizationType.Siren; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the variable active protection report.
        /// </summary>
        [ParameterLocking("ActiveProtectionWarningLock", TypeMemoryArea.UserParameters)]
        public AlarmVariableProtectionWarning ActiveProtectionWarning { get { return AlarmVariableProtectionWarning.Inactive; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the variable triggering management on presence in activated mode.
        /// </summary>
        [ParameterLocking("TriggeringInArmedPresenceLock", TypeMemoryArea.UserParameters)]
        public AlarmVariableTriggeringInArmedPresence TriggeringInArmedPresence { get { return AlarmVariableTriggeringInArmedPresence.InstantRadioTrigger; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the variable fire alarm type.
        /// </summary>
        [ParameterLocking("FireAlarmSignalizationLock", TypeMemoryArea.UserParameters)]
        public AlarmVariableFireAlarmSignalization FireAlarmSignalization { get { return AlarmVariableFireAlarmSignalization.PowerfulWarnerSiren; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the variable wanrning indicator types.
        /// </summary>
        [ParameterLocking("IndicationTypeWarningLock", TypeMemoryArea.UserParameters)]
        public AlarmVariableIndicationType IndicationTypeWarning { get { return AlarmVariableIndicationType.Audible; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the variable deterrence indication types.
        /// </summary>
        [ParameterLocking("IndicationTypeDeterrenceLock", TypeMemoryArea.UserParameters)]
        public AlarmVariableIndicationType IndicationTypeDeterrence { get { return AlarmVariableIndicationType.Audible; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the variable prealarm indication types.
        /// </summary>
        [ParameterLocking("IndicationTypePrealarmLock", TypeMemoryArea.UserParameters)]
        public AlarmVariableIndicationType IndicationTypePrealarm { get { return AlarmVariableIndicationType.Audible; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the variable bell sounding attenuated power.
        /// </summary>
        [ParameterLocking("BellSoundingAttenuatedPowerLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemFunctionState BellSoundingAttenuatedPower { get { return AlarmSystemFunctionState.Inactive; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }
        
        /// <summary>
        /// Gets or sets the variable modulation type.
        /// </summary>
        [ParameterLocking("ModulationTypeLock", TypeMemoryArea.UserParameters)]
        public AlarmModulationType ModulationType { get { return AlarmModulationType.FullMode; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets or sets the variable activation on audible signal and doorbell.
        /// </summary>
        [ParameterLocking("ActivationOnAudibleSignalAndDoorbellLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemFunctionState ActivationOnAudibleSignalAndDoorbell { get { return AlarmSystemFunctionState.Active; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        #region Variable alarm

        /// <summary>
        /// Gets or sets the alarm function mode.
        /// </summary>
        public byte AlarmFunctionMode { get { return 0; } set { this.SetParameterForDeprecatedDevice(MethodBase.GetCurrentMethod().Name, value); } }

        /// <summary>
        /// Gets if this device is an interior alarm device.
        /// </summary>
        public bool IsInteriorAlarmDevice { get { return true; } }

        #region AlarmVariableOnOffSignalizationTypes

        /// <summary>
        /// Gets the alarm variable on off signalization type list.
        /// </summary>
        public IList<AlarmVariableOnOffSignalizationType> AlarmVariableOnOffSignalizationTypes
        {
            // Each read builds a new object, so two reads never return the same instance.
            get
            {
                // A new empty list is returned on every read, so the selector has no choices and
                // callers may change the list without touching the device.
                return new List<AlarmVariableOnOffSignalizationType>();
            }
        }
        #endregion

        #region AlarmVariableProtectionWarnings

        /// <summary>
        /// Gets the alarm variable protection warning list.
        /// </summary>
        public IList<AlarmVariableProtectionWarning> AlarmVariableProtectionWarnings
        {
            // Each read allocates a new list, so comparing two reads by reference always gives
            // false.
            get
            {
                // Always empty and newly created, so no protection-warning option can be offered
                // for this device.
                return new List<AlarmVariableProtectionWarning>();
            }
        }
        #endregion

        #region AlarmVariableTriggeringsInArmedPresence

        /// <summary>
        /// Gets the alarm variable triggering type in armed presence list.
        /// </summary>
        public IList<AlarmVariableTriggeringInArmedPresence> AlarmVariableTriggeringsInArmedPresence
        {
            // Each read allocates a new list, so callers must not cache it expecting it to fill in
            // later.
            get
            {
                // Always empty and newly created. The property getter still reports
                // InstantRadioTrigger, so the shown value is not one of the listed options.
                return new List<AlarmVariableTriggeringInArmedPresence>();
            }
        }
        #endregion

        #region AlarmVariableIndicationTypes

        /// <summary>
        /// Gets the alarm indication type lis.
        /// </summary>
        public IList<AlarmVariableIndicationType> AlarmVariableIndicationTypes
        { 
            // Each read allocates a new list.
            get
            {
                // Always empty and newly created. All three indication properties read
                // SirenSounding whatever this list holds.
                return new List<AlarmVariableIndicationType>();
            }
        }
        #endregion

        #region AlarmVariableFireAlarmSignalizationTypes

        /// <summary>
        /// Gets the alarm variable fire alarm signalization type list.
        /// </summary>
        public IList<AlarmVariableFireAlarmSignalization> AlarmVariableFireAlarmSignalizationTypes
        {
            // Each read allocates a new list.
            get
            {
                // Always empty and newly created. The fire alarm property still reads
                // PowerfulWarnerSiren.
                return new List<AlarmVariableFireAlarmSignalization>();
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmDevice000Bo"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="installationId">The installation id.</param>
        /// <param name="deviceIndex">The device index.</param>
        /// <param name="addressInova">The address inova.</param>
        /// <param name="dateLastLogin">The date last login.</param>
        /// <param name="memoryAreas">The memory areas.</param>
        /// <param name="loaded">The loaded.</param>
        public AlarmDevice000Bo (Guid id, Guid installationId, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded)
            : base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmDevice000Bo"/> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public AlarmDevice000Bo (IDictionary<string, object> parameters)
            : this (Guid.Empty, Guid.Empty, GetParameterDeviceIndex (parameters), "000000", GetParameterDateLastLogin (parameters), GetParameterMemoryAreas (parameters), GetParameterLoaded (parameters))
        {
            // Get alarm system.
            var alarmSystem = GetParameterAlarmSystem(parameters) as IAlarmSystemDeviceBo;
            // Without an alarm system in the parameters, the device keeps the placeholder address
            // and no manufacturing date or coded reference is read.
            if (alarmSystem != null)
            {
                // Get alarm inova id.
                var connectedAlarmInovaId = alarmSystem.GetConnectedAlarmInovaId(this.DeviceIndex);
                // A null id means the panel gave no radio address for this index. The conversion
                // is skipped, and BitConverter would throw on null anyway.
                if (connectedAlarmInovaId != null)
                { 
                    // BitConverter renders each byte as two uppercase hex digits joined by '-', so
                    // the address keeps the panel's byte order. When the panel returns null, the
                    // "000000" placeholder set by the constructor chain stays.
                    this.AddressInova = BitConverter.ToString(connectedAlarmInovaId);

                    // An address that already starts with '0' is left exactly as BitConverter
                    // produced it.
                    if (!this.AddressInova.StartsWith("0"))
                    {
                        // Forces the first character of the address to '0' while keeping its
                        // length and the dashes BitConverter puts between byte pairs. Example:
                        // bytes 1A-2B-3C give "1A-2B-3C", which becomes "0A-2B-3C". An empty id
                        // array yields "", which StartsWith("0") rejects, so Substring(1, -1)
                        // would throw here.
                        this.AddressInova = "0" + this.AddressInova.Substring(1, this.AddressInova.Length - 1);
                    }
                }

                // Get alarm data.
                this.ManufacturingDate = alarmSystem.GetConnectedAlarmManufacturingDate(this.DeviceIndex);
                // The date and the code are read even when no radio id came back, and both use the
                // same DeviceIndex that the address lookup used.
                this.CodedReference = alarmSystem.GetConnectedAlarmRefCode(this.DeviceIndex);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmDevice000Bo"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public AlarmDevice000Bo (AlarmDeviceBo device)
            : base(device) { }

        #region Method

        /// <summary>
        /// Gets the intrusion bell sounding delay min.
        /// </summary>
        /// <returns>The minimum intrusion bell sounding.</returns>
        public int IntrusionBellSoundingDelayMin()
        {
            // The range comes from the user-parameter memory area of the 300 model, so the limits
            // this model reports always match that model. Changing those constants changes them
            // here too.
            return MemoryAreaAlarmUserParameters300Bo.IntrusionBellSoundingDelayMin;
        }

        /// <summary>
        /// Gets the intrusion bell sounding delay max.
        /// </summary>
        /// <returns>The maximum intrusion bell sounding.</returns>
        public int IntrusionBellSoundingDelayMax()
        {
            // Same source as the minimum, so both ends of the range always stay in step with the
            // 300 model.
            return MemoryAreaAlarmUserParameters300Bo.IntrusionBellSoundingDelayMax;
        }

        /// <summary>
        /// Gets the intrusion bell sounding duration min.
        /// </summary>
        /// <returns>The minimum intrusion bell sounding duration.</returns>
        public int IntrusionBellSoundingDurationMin()
        {
            // Taken from the 300 model's user-parameter area, like the delay limits.
            return MemoryAreaAlarmUserParameters300Bo.IntrusionBellSoundingDurationMin;
        }

        /// <summary>
        /// Gets the intrusion bell sounding duration max.
        /// </summary>
        /// <returns>The maximum intrusion bell sounding duration.</returns>
        public int IntrusionBellSoundingDurationMax()
        {
            // Paired with the duration minimum from the same memory-area class.
            return MemoryAreaAlarmUserParameters300Bo.IntrusionBellSoundingDurationMax;
        }

        /// <summary>
        /// Gets the intrusion flash duration min.
        /// </summary>
        /// <returns>The minimum intrusion flash duration.</returns>
        public int IntrusionFlashDurationMin()
        {
            // Flash duration limits also come from the 300 model, while the property itself always
            // reads 0 here.
            return MemoryAreaAlarmUserParameters300Bo.IntrusionFlashDurationMin;
        }

        /// <summary>
        /// Gets the intrusion flash duration max.
        /// </summary>
        /// <returns>The maximum intrusion flash duration.</returns>
        public int IntrusionFlashDurationMax()
        {
            // Paired with the flash duration minimum.
            return MemoryAreaAlarmUserParameters300Bo.IntrusionFlashDurationMax;
        }

        /// <summary>
        /// Gets the acknowledgment sound level min.
        /// </summary>
        /// <returns>The minimum acknowledgment sound level.</returns>
        public int AcknowledgmentSoundLevelMin()
        {
            // Sound level limits are shared with the 300 model, while the property always reads 0
            // for this device.
            return MemoryAreaAlarmUserParameters300Bo.AcknowledgmentSoundLevelMin;
        }

        /// <summary>
        /// Gets the acknowledgment sound level max.
        /// </summary>
        /// <returns>The maximum acknowledgment sound level.</returns>
        public int AcknowledgmentSoundLevelMax()
        {
            // Paired with the sound level minimum.
            return MemoryAreaAlarmUserParameters300Bo.AcknowledgmentSoundLevelMax;
        }

        /// <summary>
        /// Assert if the memory blocks are corrects and updated.
        /// </summary>
        protected override void AssertMemoryBlocksAreCorrectAndUpdated()
        {
            // Nothing.
        }

        #endregion

        #region Interface

        /// <summary>
        /// Gets the visibility of a parameter.
        /// </summary>
        /// <typeparam name="TValue">The type of the parameter.</typeparam>
        /// <param name="selector">The selector.</param>
        /// <returns>The visibility state of the parameter.</returns>
        public ParameterVisibility GetParameterVisibility<TValue>(Expression<Func<AlarmDevice300Bo, TValue>> selector)
        {
            // The selector is typed against AlarmDevice300Bo, not this class, so callers name
            // parameters through that model's members. Only the member info is passed on, and
            // visibility is decided from it.
            return this.GetParameterVisibility(selector.GetMemberInfo());
        }

        #endregion
    }
}
