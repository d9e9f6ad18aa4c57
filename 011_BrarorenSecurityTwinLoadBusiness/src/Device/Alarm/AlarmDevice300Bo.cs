/*
 * Gives a family of alarm devices typed access to their memory areas, their user parameters and
 * the identity data held in the production area. AssertMemoryBlocksAreCorrectAndUpdated first
 * checks that the MemoryBlocks dictionary holds the expected set of areas. It then swaps the
 * Learning, UserParameters, FactoryOptions and Production entries for versioned, strongly typed
 * objects and keeps a reference to each in a protected property. Every parameter property reads
 * and writes through AlarmUserParameters, and AddressInova, CodedReference and ManufacturingDate
 * read from AlarmProduction. Until those references are set, getters return fixed fallback values
 * and setters change nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Alarm
{
    /// <summary>
    /// Subclasses supply the interior flag and the option lists. This class owns the mapping from
    /// typed memory areas to device parameters and the validation of the memory-block layout.
    /// </summary>
    public abstract class AlarmDevice300Bo : AlarmDeviceBo, IAlarmDeviceBo
    {
        #region Attribute

        /// <summary>
        /// Subclasses decide this flag; nothing in this class reads it.
        /// </summary>
        public abstract bool IsInteriorAlarmDevice { get; }

        /// <summary>
        /// This list and the four after it are supplied by subclasses. Their element types match
        /// the OnOffSignalizationType, ActiveProtectionWarning, TriggeringInArmedPresence,
        /// IndicationType* and FireAlarmSignalization parameters below, so a caller can pair each
        /// list with its property.
        /// </summary>
        public abstract IList<AlarmVariableOnOffSignalizationType> AlarmVariableOnOffSignalizationTypes { get; }

        public abstract IList<AlarmVariableProtectionWarning> AlarmVariableProtectionWarnings { get; }

        public abstract IList<AlarmVariableTriggeringInArmedPresence> AlarmVariableTriggeringsInArmedPresence { get; }

        public abstract IList<AlarmVariableIndicationType> AlarmVariableIndicationTypes { get; }

        public abstract IList<AlarmVariableFireAlarmSignalization> AlarmVariableFireAlarmSignalizationTypes { get; }

        /// <summary>
        /// Fills in a missing or all-zero address from the production area on first read and stores
        /// it back on the base property, so later reads return the stored string directly.
        /// </summary>
        public override string AddressInova
        {
            get
            {
                // Both an empty value and the literal "000000" count as "no address yet", so the
                // value is rebuilt from production data in either case.
                if (string.IsNullOrEmpty(base.AddressInova) || base.AddressInova == "000000")
                {
                    // BitConverter.ToString writes each byte as two hex digits joined by hyphens;
                    // an InovaId of { 0x0A, 0x1B, 0x2C } gives "0A-1B-2C". When the production
                    // area is not resolved yet, nothing is stored and the empty or zero address is
                    // returned unchanged.
                    if (AlarmProduction != null)
                        base.AddressInova = BitConverter.ToString(AlarmProduction.InovaId);
                }
                return base.AddressInova;
            }
        }

        /// <summary>
        /// Reads the reference code from the production area, or 0 while AlarmProduction is null,
        /// so a 0 here can also mean "not yet resolved".
        /// </summary>
        public override int CodedReference
        {
            get { return AlarmProduction != null ? AlarmProduction.RefCode : 0; }
        }

        /// <summary>
        /// Has the same fallback as CodedReference: 0 until the production area has been resolved.
        /// </summary>
        protected override int ManufacturingDate { get { return AlarmProduction != null ? AlarmProduction.ManufacturingDate : 0; } }

        /// <summary>
        /// Builds a new five-item list on every call. AssertMemoryBlocksAreCorrectAndUpdated
        /// compares its Count (5) with the number of non-optional keys in MemoryBlocks.
        /// </summary>
        public override IList<TypeMemoryArea> DeviceDefaultMemoryAreas { get { return new List<TypeMemoryArea> { TypeMemoryArea.Production, TypeMemoryArea.Learning, TypeMemoryArea.UserParameters, TypeMemoryArea.FactoryOptions, TypeMemoryArea.ControlledRelaysSettings }; } }

        #region Additional MemoryBlocks

        /// <summary>
        /// This property and the three below are set together by
        /// AssertMemoryBlocksAreCorrectAndUpdated. Each holds the same object that it stores back
        /// into MemoryBlocks, so edits made through the parameter setters are visible through the
        /// dictionary as well.
        /// </summary>
        protected MemoryAreaAlarmLearning300Bo AlarmLearning { get; set; }

        protected MemoryAreaAlarmUserParameters300Bo AlarmUserParameters { get; set; }

        protected MemoryAreaAlarmFactoryOptions301Bo AlarmFactoryOptions { get; set; }

        /// <summary>
        /// Source of AddressInova, CodedReference and ManufacturingDate; all three fall back when
        /// this is null.
        /// </summary>
        protected MemoryAreaCommonProduction1Bo AlarmProduction { get; set; }

        #endregion

        #region AlarmUserParameters

        /// <summary>
        /// Every locked parameter in this region follows the same pattern. The getter returns a
        /// fixed fallback when AlarmUserParameters is null, and the setter writes only when the
        /// area exists and the value differs. Each attribute names a lock and the FactoryOptions
        /// area.
        /// </summary>
        [ParameterLocking("VocalLanguageLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemVocalLanguage VocalLanguage
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.VocalLanguage : AlarmSystemVocalLanguage.Unknown;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.VocalLanguage != value)
                    AlarmUserParameters.VocalLanguage = value;
            }
        }

        /// <summary>
        /// The three zone properties return null instead of an enum fallback when no user-parameter
        /// area is present.
        /// </summary>
        [ParameterLocking("ActiveZonesLock", TypeMemoryArea.FactoryOptions)]
        public BinaryZoneContainer ActiveZones
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.ActiveZones : null;
            }
            set
            {
                // The comparison uses the containers' Content, not their references. The setter
                // stores the passed container object itself, and it skips the write when the
                // current container is null, so a null slot cannot be filled through this setter.
                if (AlarmUserParameters != null && AlarmUserParameters.ActiveZones != null && AlarmUserParameters.ActiveZones.Content != value.Content)
                    AlarmUserParameters.ActiveZones = value;
            }
        }

        /// <summary>
        /// Follows the same Content-based compare and reference assignment as ActiveZones, applied
        /// to the first partial zone set.
        /// </summary>
        [ParameterLocking("PartiallyActiveZones1Lock", TypeMemoryArea.FactoryOptions)]
        public BinaryZoneContainer PartiallyActiveZones1
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.PartiallyActiveZones1 : null;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.PartiallyActiveZones1 != null && AlarmUserParameters.PartiallyActiveZones1.Content != value.Content)
                    AlarmUserParameters.PartiallyActiveZones1 = value;
            }
        }

        /// <summary>
        /// Follows the same rule as PartiallyActiveZones1, applied to the second partial zone set.
        /// </summary>
        [ParameterLocking("PartiallyActiveZones2Lock", TypeMemoryArea.FactoryOptions)]
        public BinaryZoneContainer PartiallyActiveZones2
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.PartiallyActiveZones2 : null;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.PartiallyActiveZones2 != null && AlarmUserParameters.PartiallyActiveZones2.Content != value.Content)
                    AlarmUserParameters.PartiallyActiveZones2 = value;
            }
        }

        [ParameterLocking("IntrusionTriggerTypeLock", TypeMemoryArea.FactoryOptions)]
        public AlarmIntrusionTriggerType IntrusionTriggerType
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.IntrusionTriggerType : AlarmIntrusionTriggerType.Inactive;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.IntrusionTriggerType != value)
                    AlarmUserParameters.IntrusionTriggerType = value;
            }
        }

        /// <summary>
        /// The fallback here is Always rather than an Inactive value, so an unresolved device
        /// reports this signalization as enabled.
        /// </summary>
        [ParameterLocking("SelfProtectionSignalizationLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSelfProtectionSignalization SelfProtectionSignalization
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.SelfProtectionSignalization : AlarmSelfProtectionSignalization.Always;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.SelfProtectionSignalization != value)
                    AlarmUserParameters.SelfProtectionSignalization = value;
            }
        }

        [ParameterLocking("TriggerOnMedicalAlertLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState TriggerOnMedicalAlert
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.TriggerOnMedicalAlert : AlarmSystemFunctionState.Inactive;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.TriggerOnMedicalAlert != value)
                    AlarmUserParameters.TriggerOnMedicalAlert = value;
            }
        }

        [ParameterLocking("TriggerOnTechnicalAlarmsLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState TriggerOnTechnicalAlarms
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.TriggerOnTechnicalAlarms : AlarmSystemFunctionState.Inactive;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.TriggerOnTechnicalAlarms != value)
                    AlarmUserParameters.TriggerOnTechnicalAlarms = value;
            }
        }

        /// <summary>
        /// The fallback is TriggeringAlways, so before AlarmUserParameters is set, reads report
        /// triggering regardless of disconnection handling.
        /// </summary>
        [ParameterLocking("SelfMonitoringDisconnectionHandlingLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSelfMonitoringDisconnectionHandling SelfMonitoringDisconnectionHandling
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.SelfMonitoringDisconnectionHandling : AlarmSelfMonitoringDisconnectionHandling.TriggeringAlways;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.SelfMonitoringDisconnectionHandling != value)
                    AlarmUserParameters.SelfMonitoringDisconnectionHandling = value;
            }
        }

        [ParameterLocking("RadioAntiTamperSystemLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState RadioAntiTamperSystem
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.RadioAntiTamperSystem : AlarmSystemFunctionState.Inactive;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.RadioAntiTamperSystem != value)
                    AlarmUserParameters.RadioAntiTamperSystem = value;
            }
        }

        [ParameterLocking("AntiMaskSystemLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState AntiMaskSystem
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.AntiMaskSystem : AlarmSystemFunctionState.Inactive;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.AntiMaskSystem != value)
                    AlarmUserParameters.AntiMaskSystem = value;
            }
        }

        /// <summary>
        /// The fallback is SingleBandControl while AlarmUserParameters is null.
        /// </summary>
        [ParameterLocking("DualBandControlInInstallationModeLock", TypeMemoryArea.FactoryOptions)]
        public DualBandControlType DualBandControlInInstallationMode
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.DualBandControlInInstallationMode : DualBandControlType.SingleBandControl;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.DualBandControlInInstallationMode != value)
                    AlarmUserParameters.DualBandControlInInstallationMode = value;
            }
        }

        /// <summary>
        /// The byte parameters fall back to 0. The setters do not consult the Min/Max methods
        /// further down, so a range check belongs with the caller before assignment.
        /// </summary>
        [ParameterLocking("IntrusionBellSoundingDelayLock", TypeMemoryArea.FactoryOptions)]
        public byte IntrusionBellSoundingDelay
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.IntrusionBellSoundingDelay : (byte)0;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.IntrusionBellSoundingDelay != value)
                    AlarmUserParameters.IntrusionBellSoundingDelay = value;
            }
        }

        [ParameterLocking("IntrusionBellSoundingDurationLock", TypeMemoryArea.FactoryOptions)]
        public byte IntrusionBellSoundingDuration
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.IntrusionBellSoundingDuration : (byte)0;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.IntrusionBellSoundingDuration != value)
                    AlarmUserParameters.IntrusionBellSoundingDuration = value;
            }
        }

        [ParameterLocking("IntrusionFlashDurationLock", TypeMemoryArea.FactoryOptions)]
        public byte IntrusionFlashDuration
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.IntrusionFlashDuration : (byte)0;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.IntrusionFlashDuration != value)
                    AlarmUserParameters.IntrusionFlashDuration = value;
            }
        }

        [ParameterLocking("IntrusionPresenceIndicationLock", TypeMemoryArea.FactoryOptions)]
        public AlarmIntrusionPresenceIndication IntrusionPresenceIndication
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.IntrusionPresenceIndication : AlarmIntrusionPresenceIndication.Inactive;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.IntrusionPresenceIndication != value)
                    AlarmUserParameters.IntrusionPresenceIndication = value;
            }
        }

        [ParameterLocking("IntrusionLocalizationLock", TypeMemoryArea.FactoryOptions)]
        public AlarmIntrusionLocalization IntrusionLocalization
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.IntrusionLocalization : AlarmIntrusionLocalization.Inactive;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.IntrusionLocalization != value)
                    AlarmUserParameters.IntrusionLocalization = value;
            }
        }

        [ParameterLocking("AcknowledgmentSoundLevelLock", TypeMemoryArea.FactoryOptions)]
        public byte AcknowledgmentSoundLevel
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.AcknowledgmentSoundLevel : (byte)0;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.AcknowledgmentSoundLevel != value)
                    AlarmUserParameters.AcknowledgmentSoundLevel = value;
            }
        }

        /// <summary>
        /// Callers can offer the values from the subclass list AlarmVariableOnOffSignalizationTypes
        /// for this parameter; the setter itself accepts any value that differs from the current
        /// one.
        /// </summary>
        [ParameterLocking("OnOffSignalizationTypeLock", TypeMemoryArea.FactoryOptions)]
        public AlarmVariableOnOffSignalizationType OnOffSignalizationType
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.OnOffSignalizationType : AlarmVariableOnOffSignalizationType.Inactive;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.OnOffSignalizationType != value)
                    AlarmUserParameters.OnOffSignalizationType = value;
            }
        }

        [ParameterLocking("ActiveProtectionWarningLock", TypeMemoryArea.FactoryOptions)]
        public AlarmVariableProtectionWarning ActiveProtectionWarning
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.ActiveProtectionWarning : AlarmVariableProtectionWarning.Inactive;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.ActiveProtectionWarning != value)
                    AlarmUserParameters.ActiveProtectionWarning = value;
            }
        }

        [ParameterLocking("TriggeringInArmedPresenceLock", TypeMemoryArea.FactoryOptions)]
        public AlarmVariableTriggeringInArmedPresence TriggeringInArmedPresence
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.TriggeringInArmedPresence : AlarmVariableTriggeringInArmedPresence.Inactive;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.TriggeringInArmedPresence != value)
                    AlarmUserParameters.TriggeringInArmedPresence = value;
            }
        }

        /// <summary>
        /// The fallback is Audible, not Inactive, unlike the neighbouring indication parameters.
        /// </summary>
        [ParameterLocking("FireAlarmSignalizationLock", TypeMemoryArea.FactoryOptions)]
        public AlarmVariableFireAlarmSignalization FireAlarmSignalization
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.FireAlarmSignalization : AlarmVariableFireAlarmSignalization.Audible;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.FireAlarmSignalization != value)
                    AlarmUserParameters.FireAlarmSignalization = value;
            }
        }

        [ParameterLocking("IndicationTypeWarningLock", TypeMemoryArea.FactoryOptions)]
        public AlarmVariableIndicationType IndicationTypeWarning
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.IndicationTypeWarning : AlarmVariableIndicationType.Inactive;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.IndicationTypeWarning != value)
                    AlarmUserParameters.IndicationTypeWarning = value;
            }
        }

        [ParameterLocking("IndicationTypeDeterrenceLock", TypeMemoryArea.FactoryOptions)]
        public AlarmVariableIndicationType IndicationTypeDeterrence
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.IndicationTypeDeterrence : AlarmVariableIndicationType.Inactive;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.IndicationTypeDeterrence != value)
                    AlarmUserParameters.IndicationTypeDeterrence = value;
            }
        }

        [ParameterLocking("IndicationTypePrealarmLock", TypeMemoryArea.FactoryOptions)]
        public AlarmVariableIndicationType IndicationTypePrealarm
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.IndicationTypePrealarm : AlarmVariableIndicationType.Inactive;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.IndicationTypePrealarm != value)
                    AlarmUserParameters.IndicationTypePrealarm = value;
            }
        }

        [ParameterLocking("BellSoundingAttenuatedPowerLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState BellSoundingAttenuatedPower
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.BellSoundingAttenuatedPower : AlarmSystemFunctionState.Inactive;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.BellSoundingAttenuatedPower != value)
                    AlarmUserParameters.BellSoundingAttenuatedPower = value;
            }
        }

        /// <summary>
        /// The fallback is Interior while no user-parameter area is resolved; IsInteriorAlarmDevice
        /// is not consulted here.
        /// </summary>
        [ParameterLocking("ModulationTypeLock", TypeMemoryArea.FactoryOptions)]
        public AlarmModulationType ModulationType
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.ModulationType : AlarmModulationType.Interior;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.ModulationType != value)
                    AlarmUserParameters.ModulationType = value;
            }
        }

        /// <summary>
        /// The fallback is Active, so an unresolved device reports this function as switched on.
        /// </summary>
        [ParameterLocking("ActivationOnAudibleSignalAndDoorbellLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState ActivationOnAudibleSignalAndDoorbell
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.ActivationOnAudibleSignalAndDoorbell : AlarmSystemFunctionState.Active;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.ActivationOnAudibleSignalAndDoorbell != value)
                    AlarmUserParameters.ActivationOnAudibleSignalAndDoorbell = value;
            }
        }

        /// <summary>
        /// Carries no ParameterLocking attribute, unlike the parameters above, but otherwise
        /// follows the same null-guarded read and write-on-change pattern.
        /// </summary>
        public byte AlarmFunctionMode
        {
            get
            {
                return AlarmUserParameters != null ? AlarmUserParameters.AlarmFunctionMode : (byte)0;
            }
            set
            {
                if (AlarmUserParameters != null && AlarmUserParameters.AlarmFunctionMode != value)
                    AlarmUserParameters.AlarmFunctionMode = value;
            }
        }

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Passes every argument straight to the base constructor; the typed memory-area properties
        /// are not assigned here.
        /// </summary>
        protected AlarmDevice300Bo(Guid id, Guid installationId, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded) : base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded) { }

        /// <summary>
        /// Builds from an existing AlarmDeviceBo through the base constructor and adds no state of
        /// its own.
        /// </summary>
        protected AlarmDevice300Bo(AlarmDeviceBo device) : base(device) { }

        #endregion

        #region Public methods

        /// <summary>
        /// This method and the seven after it expose static bounds from
        /// MemoryAreaAlarmUserParameters300Bo, widened to int, so a UI or validator can range-check
        /// the byte parameters before assigning them.
        /// </summary>
        public int IntrusionBellSoundingDelayMin()
        {
            return MemoryAreaAlarmUserParameters300Bo.IntrusionBellSoundingDelayMin;
        }

        public int IntrusionBellSoundingDelayMax()
        {
            return MemoryAreaAlarmUserParameters300Bo.IntrusionBellSoundingDelayMax;
        }

        public int IntrusionBellSoundingDurationMin()
        {
            return MemoryAreaAlarmUserParameters300Bo.IntrusionBellSoundingDurationMin;
        }

        public int IntrusionBellSoundingDurationMax()
        {
            return MemoryAreaAlarmUserParameters300Bo.IntrusionBellSoundingDurationMax;
        }

        public int IntrusionFlashDurationMin()
        {
            return MemoryAreaAlarmUserParameters300Bo.IntrusionFlashDurationMin;
        }

        public int IntrusionFlashDurationMax()
        {
            return MemoryAreaAlarmUserParameters300Bo.IntrusionFlashDurationMax;
        }

        public int AcknowledgmentSoundLevelMin()
        {
            return MemoryAreaAlarmUserParameters300Bo.AcknowledgmentSoundLevelMin;
        }

        public int AcknowledgmentSoundLevelMax()
        {
            return MemoryAreaAlarmUserParameters300Bo.AcknowledgmentSoundLevelMax;
        }

        /// <summary>
        /// Validates the memory-block layout and replaces four raw areas with their versioned typed
        /// forms. The parameter properties stay at their fallback values until this runs, and it
        /// throws DeviceException when an area is missing.
        /// </summary>
        protected override void AssertMemoryBlocksAreCorrectAndUpdated()
        {
            // The base checks run first, so a failure there stops this method before any typed
            // area is assigned.
            base.AssertMemoryBlocksAreCorrectAndUpdated();

            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + @" - AssertMemoryBlocksAreCorrectAndUpdated called.");

            // Only keys for which IsOptional(TypeDevice.Alarm) is false are counted. For example,
            // six keys of which one is optional give 5, which matches the five default areas; four
            // non-optional keys give 4 and the method throws.
            if (MemoryBlocks.Keys.Count(x => !x.IsOptional(TypeDevice.Alarm)) != DeviceDefaultMemoryAreas.Count)
            {
                string error = GetType().Name + @" - Method AssertMemoryBlocksAreCorrectAndUpdated - The property 'MemoryBlocks' does not match the expected size.";
                m_Logger.Error(error);
                throw new DeviceException(@"The property 'MemoryBlocks' does not match the expected size.");
            }

            // All four lookups below resolve their versions against the Alarm device type.
            const TypeDevice device = TypeDevice.Alarm;
            MemoryAreaBo memoryAreaBo;

            // Each block looks up the area, asks DeviceUtils for the versioned form using the
            // area's own Loaded flag, and then writes the result both into MemoryBlocks and into
            // the typed property. The cast throws InvalidCastException if the returned object is
            // not of the 300, 301 or common production type named.
            TypeMemoryArea tma = TypeMemoryArea.Learning;
            if (MemoryBlocks.TryGetValue(tma, out memoryAreaBo))
                MemoryBlocks[tma] = AlarmLearning = (MemoryAreaAlarmLearning300Bo)DeviceUtils.GetVersionedMemoryArea(device, memoryAreaBo, tma, memoryAreaBo.Loaded);
            else
            {
                string error = GetType().Name + @" - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'Learning' memory area does not exist.";
                m_Logger.Error(error);
                throw new DeviceException(@"The expected 'Learning' memory area does not exist.");
            }

            // AlarmUserParameters is set here, so from this point the parameter properties read
            // and write the real area instead of returning fallbacks.
            tma = TypeMemoryArea.UserParameters;
            if (MemoryBlocks.TryGetValue(tma, out memoryAreaBo))
                MemoryBlocks[tma] = AlarmUserParameters = (MemoryAreaAlarmUserParameters300Bo)DeviceUtils.GetVersionedMemoryArea(device, memoryAreaBo, tma, memoryAreaBo.Loaded);
            else
            {
                string error = GetType().Name + @" - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'UserParameters' memory area does not exist.";
                m_Logger.Error(error);
                throw new DeviceException(@"The expected 'UserParameters' memory area does not exist.");
            }

            // Resolves the factory options area to the 301 type, although the other alarm areas
            // use 300 types.
            tma = TypeMemoryArea.FactoryOptions;
            if (MemoryBlocks.TryGetValue(tma, out memoryAreaBo))
                MemoryBlocks[tma] = AlarmFactoryOptions = (MemoryAreaAlarmFactoryOptions301Bo)DeviceUtils.GetVersionedMemoryArea(device, memoryAreaBo, tma, memoryAreaBo.Loaded);
            else
            {
                string error = GetType().Name + @" - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'FactoryOptions' memory area does not exist.";
                m_Logger.Error(error);
                throw new DeviceException(@"The expected 'FactoryOptions' memory area does not exist.");
            }

            // Production is resolved last. A throw on any earlier area leaves AlarmProduction as
            // it was, so AddressInova, CodedReference and ManufacturingDate keep their fallback
            // behaviour.
            tma = TypeMemoryArea.Production;
            if (MemoryBlocks.TryGetValue(tma, out memoryAreaBo))
                MemoryBlocks[tma] = AlarmProduction = (MemoryAreaCommonProduction1Bo)DeviceUtils.GetVersionedMemoryArea(device, memoryAreaBo, tma, memoryAreaBo.Loaded);
            else
            {
                string error = GetType().Name + @" - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'Production' memory area does not exist.";
                m_Logger.Error(error);
                throw new DeviceException(@"The expected 'Production' memory area does not exist.");
            }
        }

        /// <summary>
        /// Lets callers name a parameter with a lambda such as d =&gt; d.VocalLanguage instead of a
        /// string, so a renamed property is caught at compile time.
        /// </summary>
        public ParameterVisibility GetParameterVisibility<TValue>(System.Linq.Expressions.Expression<Func<AlarmDevice300Bo, TValue>> selector)
        {
            // ObjectUtils.GetMemberInfo turns the selector into member info. The base overload
            // that takes that member info produces the result.
            return GetParameterVisibility(ObjectUtils.GetMemberInfo(selector));
        }

        #endregion
    }
}
