/*
 * Declares the contracts through which callers read and change the settings of four kinds of
 * device business object: an alarm system, a command, a detector and an Inorec device. Each
 * contract extends IDeviceBo, and none carries logic. Each also declares its own
 * GetParameterVisibility, whose selector is an expression tree typed against a concrete class, so
 * the implementation can inspect which member is named rather than run it. The alarm-system
 * contract repeats one access pattern for each kind of connected device, keyed by an int index,
 * and pairs most of its settings with Min/Max queries. Two events report inhibition and
 * system-mode changes.
 */
[assembly: System.Runtime.Versioning.TargetFramework(".NETFramework,Version=v4.0,Profile=Client", FrameworkDisplayName=".NET Framework 4 Client Profile")]
[assembly: System.Reflection.AssemblyFileVersionAttribute("2.9.0.0")]
[assembly: System.Reflection.AssemblyTitleAttribute("Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract")]
[assembly: System.Reflection.AssemblyCopyrightAttribute("Copyright © 2018 Braroren")]
[assembly: System.Runtime.InteropServices.ComVisibleAttribute(false)]
[assembly: System.Reflection.AssemblyVersionAttribute("2.9.0.0")]
namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem {
    /// <summary>
    /// Besides the IDeviceBo members, this contract exposes the panel's own settings as properties.
    /// Its learned devices are reached through index-based methods grouped by kind, and each kind
    /// has its own index parameter and its own list property, such as AlarmDevices or
    /// DetectorDevices.
    /// </summary>
    public interface IAlarmSystemDeviceBo : Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.IDeviceBo {
        /// <summary>
        /// The parameter is an Expression rather than a plain Func, so a caller writes a lambda
        /// such as x =&gt; x.SomeProperty and the implementation receives a tree it can walk to
        /// find that member. The lambda is typed against the concrete AlarmSystemDevice103Bo class,
        /// not this interface, so only that class's members can be named; TValue is inferred from
        /// the lambda's result type.
        /// </summary>
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.ParameterVisibility GetParameterVisibility<TValue>(System.Linq.Expressions.Expression<System.Func<Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem.AlarmSystemDevice103Bo, TValue>> selector);
        /// <summary>
        /// Length bound for the NameAlarmSystem property declared further down; callers can check a
        /// new name against it before assigning.
        /// </summary>
        int GetNameAlarmSystemMaxLength();
        /// <summary>
        /// Every access-code method here is keyed by an AccessCodeTypes value, and
        /// GetAccessCodeIsDefault, GetAccessCodeDefault and GetAccessCodeSetValue take the same
        /// key. A caller can therefore compare the current code for one type with that type's
        /// default.
        /// </summary>
        string GetAccessCode(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes type);
        bool GetAccessCodeIsDefault(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes type);
        string GetAccessCodeDefault(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes type);
        /// <summary>
        /// This overload adds an explicit length. AccessCodesLengthMin, AccessCodesLengthMax and
        /// AccessCodesLength are bytes while this parameter is an int, so a byte length widens into
        /// it without a cast.
        /// </summary>
        string GetAccessCodeDefault(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes accessCodeTypes, int length);
        /// <summary>
        /// The code travels as a string, so leading zeros survive: "0042" keeps four characters,
        /// whereas an int would hold only 42.
        /// </summary>
        void SetAccessCode(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes type, string code);
        /// <summary>
        /// Service codes are read and written as a whole list rather than one entry at a time.
        /// ServiceCodesMaxNumberHardLimit returns an int that callers can compare with the list's
        /// Count before calling SetServiceCodes.
        /// </summary>
        System.Collections.Generic.IList<Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemServiceCode> GetServiceCodes();
        void SetServiceCodes(System.Collections.Generic.IList<Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemServiceCode> serviceCodes);
        int ServiceCodesMaxNumberHardLimit();
        /// <summary>
        /// Generic transceivers get only a name getter here, with no setter. Their list,
        /// GenericTransceiverDevices, holds AlarmSystemLearnedGenericTransceiverBo rather than the
        /// AlarmSystemLearnedDeviceBo used by the other lists.
        /// </summary>
        string GetNameGenericTransceiver(int connectedGenericTransceiverIndex);
        /// <summary>
        /// Arrays are reference types, so writing into the returned array could change the
        /// implementation's own bytes unless it hands out a fresh copy each time; treat the result
        /// as read-only.
        /// </summary>
        byte[] AlarmSystemInovaId { get; }
        /// <summary>
        /// Automatic on/off triggers are also exchanged as a whole list. Their count and
        /// hour/minute bounds come from the AutomaticOnOffTrigger... methods further down.
        /// </summary>
        System.Collections.Generic.IList<Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemAutomaticOnOffTrigger> GetAlarmSystemAutomaticOnOffTriggers();
        void SetAlarmSystemAutomaticOnOffTriggers(System.Collections.Generic.IList<Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemAutomaticOnOffTrigger> automaticOnOffTriggers);
        /// <summary>
        /// Groups are addressed by the NumberGroup enum rather than by an int index; the input
        /// delay, output delay and personalised value getters further down use the same key.
        /// </summary>
        string GetNameGroup(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.NumberGroup group);
        /// <summary>
        /// A single panel-level anomaly flag. The finer panel flags, such as PowerSupply1Anomaly,
        /// are separate get-only properties near the end.
        /// </summary>
        bool GetAnomalyAlarmSystem();
        /// <summary>
        /// Each connected-device kind gets a similar block: a name getter and setter with a max
        /// length, a summary anomaly flag, InovaId bytes, ref code and manufacturing date as ints,
        /// and inhibition state. The int argument selects one entry of that kind, and not every
        /// kind has every member; relays, for instance, have no relay-number getter.
        /// </summary>
        string GetNameAlarm(int connectedAlarmIndex);
        bool GetAnomalyAlarm(int connectedAlarmIndex);
        void SetNameAlarm(int connectedAlarmIndex, string name);
        int GetNameAlarmMaxLength();
        byte[] GetConnectedAlarmInovaId(int connectedAlarmIndex);
        int GetConnectedAlarmRefCode(int connectedAlarmIndex);
        /// <summary>
        /// Returned as a plain int rather than a DateTime, so any conversion to a calendar date is
        /// left to the caller.
        /// </summary>
        int GetConnectedAlarmManufacturingDate(int connectedAlarmIndex);
        int GetConnectedAlarmRelayNumber(int connectedAlarmIndex);
        bool GetConnectedAlarmInhibited(int connectedAlarmIndex);
        /// <summary>
        /// The inhibition setter takes a bool and returns nothing; read the stored state back
        /// through GetConnectedAlarmInhibited.
        /// </summary>
        void SetConnectedAlarmInhibitionState(int deviceIndex, bool isInhibited);
        string GetNameCommand(int connectedCommandIndex);
        bool GetAnomalyCommand(int connectedCommandIndex);
        void SetNameCommand(int connectedCommandIndex, string name);
        int GetNameCommandMaxLength();
        byte[] GetConnectedCommandInovaId(int connectedCommandIndex);
        int GetConnectedCommandRefCode(int connectedCommandIndex);
        int GetConnectedCommandManufacturingDate(int connectedCommandIndex);
        int GetConnectedCommandRelayNumber(int connectedCommandIndex);
        /// <summary>
        /// Only command devices expose a remote-configuration flag, and it is read-only here.
        /// </summary>
        bool GetConnectedCommandRemoteConfiguration(int connectedCommandIndex);
        bool GetConnectedCommandInhibited(int connectedCommandIndex);
        void SetConnectedCommandInhibitionState(int deviceIndex, bool isInhibited);
        /// <summary>
        /// The command kind is reported as a CommandType, while detectors use DetectorType; each
        /// kind has its own enum.
        /// </summary>
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.CommandType GetConnectedCommandDeviceType(int connectedCommandIndex);
        string GetNameDetector(int connectedDetectorIndex);
        bool GetAnomalyDetector(int connectedDetectorIndex);
        void SetNameDetector(int connectedDetectorIndex, string name);
        int GetNameDetectorMaxLength();
        byte[] GetConnectedDetectorInovaId(int connectedDetectorIndex);
        int GetConnectedDetectorRefCode(int connectedDetectorIndex);
        int GetConnectedDetectorManufacturingDate(int connectedDetectorIndex);
        int GetConnectedDetectorRelayNumber(int connectedDetectorIndex);
        /// <summary>
        /// Unlike the other kinds, detector inhibition is read as an AlarmSystemFunctionState,
        /// while the matching setter below still takes a bool. Callers must map between the enum
        /// and the bool themselves.
        /// </summary>
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState GetConnectedDetectorInhibited(int connectedDetectorIndex);
        void SetConnectedDetectorInhibitionState(int deviceIndex, bool isInhibited);
        /// <summary>
        /// Zones are bytes, for a detector here and for the input card further down.
        /// </summary>
        byte GetConnectedDetectorAssociatedZone(int connectedDetectorIndex);
        void SetConnectedDetectorAssociatedZone(int connectedDetectorIndex, byte connectedDetectorAssociatedZone);
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector.DetectorType GetConnectedDetectorDeviceType(int connectedDetectorIndex);
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector.DetectorDelay GetConnectedDetectorDelay(int connectedDetectorIndex);
        void SetConnectedDetectorDelay(int connectedDetectorIndex, Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector.DetectorDelay connectedDetectorDelay);
        /// <summary>
        /// Ejected is read-only and uses AlarmSystemFunctionState. Ejectable uses a separate
        /// DetectorEjectableState enum and can be set, so the two are independent members.
        /// </summary>
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState GetConnectedDetectorEjected(int connectedDetectorIndex);
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector.DetectorEjectableState GetConnectedDetectorEjectable(int connectedDetectorIndex);
        void SetConnectedDetectorEjectable(int connectedDetectorIndex, Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector.DetectorEjectableState ejectableState);
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState GetConnectedDetectorDoorbell(int connectedDetectorIndex);
        void SetConnectedDetectorDoorbell(int connectedDetectorIndex, Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState functionState);
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector.DetectorEnvelopeNumber GetConnectedDetectorEnvelopeNumber(int connectedDetectorIndex);
        /// <summary>
        /// Detector categories are separate bool queries per index rather than one enum, so a
        /// caller that needs a category tests them in turn.
        /// </summary>
        bool GetConnectedDetectorIsIntrusion(int connectedDetectorIndex);
        bool GetConnectedDetectorIsTechnicalOrFire(int connectedDetectorIndex);
        bool GetConnectedDetectorIsOpening(int connectedDetectorIndex);
        bool GetConnectedDetectorIsCarir(int connectedDetectorIndex);
        bool GetConnectedDetectorIsCarirOutdoor(int connectedDetectorIndex);
        /// <summary>
        /// Snapshot viewing is a getter only, with no matching setter in this contract.
        /// </summary>
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState GetConnectedDetectorViewSnapshot(int connectedDetectorIndex);
        /// <summary>
        /// Filters detectors by DetectorType and returns AlarmSystemLearnedDetectorBo items, a
        /// different element type from the AlarmSystemLearnedDeviceBo items in DetectorDevices.
        /// </summary>
        System.Collections.Generic.IList<Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemLearnedDetectorBo> GetTypedDetectorDevices(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector.DetectorType type);
        /// <summary>
        /// The input card uses the same zone byte and DetectorDelay types as a detector but takes
        /// no index, so there is one input card; IsInputCardConnected reports whether it is
        /// present.
        /// </summary>
        byte GetInputCardAssociatedZone();
        void SetInputCardAssociatedZone(byte inputCardAssociatedZone);
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector.DetectorDelay GetInputCardDelay();
        void SetInputCardDelay(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector.DetectorDelay inputCardDelay);
        /// <summary>
        /// The relay block has no relay-number getter, unlike alarms, commands, detectors,
        /// transmittors and Inorec devices.
        /// </summary>
        string GetNameRelay(int connectedRelayIndex);
        bool GetAnomalyRelay(int connectedRelayIndex);
        void SetNameRelay(int connectedRelayIndex, string name);
        int GetNameRelayMaxLength();
        byte[] GetConnectedRelayInovaId(int connectedRelayIndex);
        int GetConnectedRelayRefCode(int connectedRelayIndex);
        int GetConnectedRelayManufacturingDate(int connectedRelayIndex);
        bool GetConnectedRelayInhibited(int connectedRelayIndex);
        void SetConnectedRelayInhibitionState(int deviceIndex, bool isInhibited);
        /// <summary>
        /// The transmittor block follows the same pattern, but its inhibition setter is named
        /// SetConnectedTTInhibitionState rather than SetConnectedTransmittorInhibitionState.
        /// </summary>
        string GetNameTransmittor(int connectedTransmittorIndex);
        bool GetAnomalyTransmittor(int connectedTransmittorIndex);
        void SetNameTransmittor(int connectedTransmittorIndex, string name);
        int GetNameTransmittorMaxLength();
        byte[] GetConnectedTransmittorInovaId(int connectedTransmittorIndex);
        int GetConnectedTransmittorRefCode(int connectedTransmittorIndex);
        int GetConnectedTransmittorManufacturingDate(int connectedTransmittorIndex);
        int GetConnectedTransmittorRelayNumber(int connectedTransmittorIndex);
        bool GetConnectedTransmittorInhibited(int connectedTransmittorIndex);
        void SetConnectedTTInhibitionState(int deviceIndex, bool isInhibited);
        /// <summary>
        /// The Inorec block mirrors the alarm block member for member; the Inorec-specific settings
        /// live on IInorecDeviceBo.
        /// </summary>
        string GetNameInorec(int connectedInorecIndex);
        bool GetAnomalyInorec(int connectedInorecIndex);
        void SetNameInorec(int connectedInorecIndex, string name);
        int GetNameInorecMaxLength();
        byte[] GetConnectedInorecInovaId(int connectedInorecIndex);
        int GetConnectedInorecRefCode(int connectedInorecIndex);
        int GetConnectedInorecManufacturingDate(int connectedInorecIndex);
        int GetConnectedInorecRelayNumber(int connectedInorecIndex);
        bool GetConnectedInorecInhibited(int connectedInorecIndex);
        void SetConnectedInorecInhibitionState(int deviceIndex, bool isInhibited);
        /// <summary>
        /// Trigger bounds are bytes. An hour h or minute m is in range when Min &lt;= value &lt;=
        /// Max for the matching pair, for example AutomaticOnOffTriggerHourMin() &lt;= h &lt;=
        /// AutomaticOnOffTriggerHourMax().
        /// </summary>
        byte AutomaticOnOffTriggersMaxNumber();
        byte AutomaticOnOffTriggerHourMin();
        byte AutomaticOnOffTriggerHourMax();
        byte AutomaticOnOffTriggerMinuteMin();
        byte AutomaticOnOffTriggerMinuteMax();
        /// <summary>
        /// These detailed anomaly flags sit alongside the per-kind summary GetAnomaly... methods
        /// above, and each takes the same index as that kind's other members.
        /// </summary>
        bool GetConnectedAlarmPowerSupply1Anomaly(int connectedAlarmIndex);
        bool GetConnectedAlarmSelfMonitoringAnomaly(int connectedAlarmIndex);
        bool GetConnectedAlarmDefaultRadioAnomaly(int connectedAlarmIndex);
        bool GetConnectedCommandPowerSupply1Anomaly(int connectedCommandIndex);
        bool GetConnectedCommandSelfMonitoringAnomaly(int connectedCommandIndex);
        bool GetConnectedCommandDefaultRadioAnomaly(int connectedCommandIndex);
        bool GetConnectedDetectorPowerSupply1Anomaly(int connectedDetectorIndex);
        bool GetConnectedDetectorSelfMonitoringAnomaly(int connectedDetectorIndex);
        bool GetConnectedDetectorDefaultRadioAnomaly(int connectedDetectorIndex);
        bool GetConnectedDetectorSdCardAnomaly(int connectedDetectorIndex);
        /// <summary>
        /// Plugs have anomaly flags and the PlugDevices list, but no name, identity or inhibition
        /// members. Their connection state is exposed only through the IsPlugIPConnected,
        /// IsPlugRTCConnected and IsPlugGSMConnected properties.
        /// </summary>
        bool GetConnectedPlugIPAnomaly(int connectedPlugIndex);
        bool GetConnectedPlugGSMAnomaly(int connectedPlugIndex);
        bool GetConnectedPlugRTCAnomaly(int connectedPlugIndex);
        bool GetConnectedPlugOutOfServiceAnomaly(int connectedPlugIndex);
        bool GetConnectedRelayPowerSupply1Anomaly(int connectedRelayIndex);
        bool GetConnectedRelaySelfMonitoringAnomaly(int connectedRelayIndex);
        bool GetConnectedRelayDefaultRadioAnomaly(int connectedRelayIndex);
        /// <summary>
        /// Transmittors carry nine detailed anomaly flags, the most of any kind; IP, GSM, RTC and
        /// out-of-service are shared with plugs.
        /// </summary>
        bool GetConnectedTransmittorIPAnomaly(int connectedTransmittorIndex);
        bool GetConnectedTransmittorGSMAnomaly(int connectedTransmittorIndex);
        bool GetConnectedTransmittorRTCAnomaly(int connectedTransmittorIndex);
        bool GetConnectedTransmittorOutOfServiceAnomaly(int connectedTransmittorIndex);
        bool GetConnectedTransmittorPowerSupply1Anomaly(int connectedTransmittorIndex);
        bool GetConnectedTransmittorPowerSupply2Anomaly(int connectedTransmittorIndex);
        bool GetConnectedTransmittorSelfMonitoringAnomaly(int connectedTransmittorIndex);
        bool GetConnectedTransmittorDefaultMediaAnomaly(int connectedTransmittorIndex);
        bool GetConnectedTransmittorDefaultRadioAnomaly(int connectedTransmittorIndex);
        bool GetConnectedInorecPowerSupply1Anomaly(int connectedInorecIndex);
        bool GetConnectedInorecSelfMonitoringAnomaly(int connectedInorecIndex);
        bool GetConnectedInorecDefaultRadioAnomaly(int connectedInorecIndex);
        /// <summary>
        /// The delay bounds and getters return int, but the setters take byte, so values must be
        /// narrowed when written. An unchecked (byte)300 wraps to 44 (300 - 256), so range-check
        /// against Min/Max before the cast.
        /// </summary>
        int InputDelayMin();
        int InputDelayMax();
        int GetInputDelayGroup(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.NumberGroup group);
        void SetInputDelayGroup(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.NumberGroup group, byte inputDelay);
        int OutputDelayMin();
        int OutputDelayMax();
        int GetOutputDelayGroup(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.NumberGroup group);
        void SetOutputDelayGroup(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.NumberGroup group, byte outputDelay);
        /// <summary>
        /// Zones active when an exit is closed are read and written per NumberExit as one
        /// AlarmSystemActiveZonesOnExitClosed value.
        /// </summary>
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemActiveZonesOnExitClosed GetActiveZonesOnExitClosed(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.NumberExit exit);
        void SetActiveZonesOnExitClosed(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.NumberExit exit, Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemActiveZonesOnExitClosed activeZonesOnExitClosed);
        /// <summary>
        /// Bounds for the AccessCodesLength property; all three are bytes.
        /// </summary>
        byte AccessCodesLengthMin();
        byte AccessCodesLengthMax();
        /// <summary>
        /// Returns a bool per AccessCodeTypes, taking the same key as GetAccessCode and
        /// SetAccessCode above.
        /// </summary>
        bool GetAccessCodeSetValue(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AccessCodeTypes type);
        /// <summary>
        /// These bounds are bytes, matching the byte SoundIndicationLevel property further down.
        /// </summary>
        byte SoundIndicationLevelMin();
        byte SoundIndicationLevelMax();
        /// <summary>
        /// The bell bounds return int while the BellSoundingDelay and BellSoundingIntrusionDuration
        /// properties are bytes, so the same narrowing concern applies as for the group delays.
        /// </summary>
        int BellSoundingDelayMin();
        int BellSoundingDelayMax();
        int BellSoundingIntrusionDurationMin();
        int BellSoundingIntrusionDurationMax();
        /// <summary>
        /// Each function key has its own configuration object, keyed by NumberFunctionKey.
        /// </summary>
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemFunctionKeyConfiguration GetFunctionKeyConfiguration(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.NumberFunctionKey functionKey);
        void SetFunctionKeyConfiguration(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.NumberFunctionKey functionKey, Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemFunctionKeyConfiguration alarmSystemFunctionKeyConfiguration);
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState GetRelayAPAuthorisation();
        void SetRelayAPAuthorisation(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState relayAPAuthorisation);
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardWiredEntryProgrammation GetWiredEntryProgrammation();
        void SetWiredEntryProgrammation(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardWiredEntryProgrammation wiredEntryProgrammation);
        /// <summary>
        /// The panel's two relay configurations are separate numbered method pairs, whereas
        /// IInorecDeviceBo exposes its eight as properties.
        /// </summary>
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.InputCard.InputCardRelayConfiguration GetRelayConfiguration1();
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.InputCard.InputCardRelayConfiguration GetRelayConfiguration2();
        void SetRelayConfiguration1(Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.InputCard.InputCardRelayConfiguration inputCardRelayConfiguration);
        void SetRelayConfiguration2(Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.InputCard.InputCardRelayConfiguration inputCardRelayConfiguration);
        /// <summary>
        /// Three bounds are declared for activation duration: a minimum, a separate MinTimer
        /// minimum and a maximum, all bytes.
        /// </summary>
        byte GetRelayConfigurationActivationDurationMin();
        byte GetRelayConfigurationActivationDurationMinTimer();
        byte GetRelayConfigurationActivationDurationMax();
        /// <summary>
        /// One byte value per NumberGroup. It is a separate figure from the single
        /// PersonnalizedProductsNumber byte property further down.
        /// </summary>
        byte GetPersonnalizedGroupValue(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.NumberGroup group);
        void SetPersonnalizedGroupValue(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.NumberGroup group, byte value);
        /// <summary>
        /// Looks a learned device up by its address string together with its TypeDevice. The
        /// contract returns a single AlarmSystemLearnedDeviceBo and does not declare what happens
        /// when nothing matches.
        /// </summary>
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemLearnedDeviceBo GetLearnedDeviceWithMatchingAddressInova(string addressInova, Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.TypeDevice typeDevice);
        /// <summary>
        /// These list properties have no setter, so the reference cannot be replaced. IList still
        /// offers Add and Remove, though, unless the instance reports IsReadOnly.
        /// </summary>
        System.Collections.Generic.IList<Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemLearnedDeviceBo> CommandDevices { get; }
        System.Collections.Generic.IList<Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemLearnedDeviceBo> DetectorDevices { get; }
        System.Collections.Generic.IList<Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemLearnedDeviceBo> InputCardDevices { get; }
        System.Collections.Generic.IList<Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemLearnedDeviceBo> PlugDevices { get; }
        System.Collections.Generic.IList<Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemLearnedDeviceBo> AlarmDevices { get; }
        System.Collections.Generic.IList<Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemLearnedDeviceBo> GenericTransmittorDevices { get; }
        System.Collections.Generic.IList<Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemLearnedDeviceBo> TransmittorDevices { get; }
        System.Collections.Generic.IList<Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.AlarmSystemLearnedGenericTransceiverBo> GenericTransceiverDevices { get; }
        /// <summary>
        /// A get-only summary flag; this contract has no member that sets it.
        /// </summary>
        bool IsEmptyFromExternalDevices { get; }
        /// <summary>
        /// The connection flags are get-only, so they can only be read through this contract.
        /// </summary>
        bool IsPlugIPConnected { get; }
        bool IsPlugRTCConnected { get; }
        bool IsPlugGSMConnected { get; }
        bool IsInputCardConnected { get; }
        /// <summary>
        /// Bounded by GetNameAlarmSystemMaxLength above.
        /// </summary>
        string NameAlarmSystem { get; set; }
        bool NewVocalMessage { get; set; }
        bool BatteryPresence { get; }
        /// <summary>
        /// Settable here; the SystemModeChanged event at the end carries a value of the same
        /// AlarmSystemSystemMode type.
        /// </summary>
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem.AlarmSystemSystemMode SystemMode { get; set; }
        /// <summary>
        /// ActiveZones can be replaced, while ActiveZonesDelayed is get-only.
        /// </summary>
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.BinaryZoneContainer ActiveZones { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.BinaryZoneContainer ActiveZonesDelayed { get; }
        /// <summary>
        /// Panel-level anomaly flags, all get-only; compare them with the per-device flags, which
        /// are keyed by index.
        /// </summary>
        bool PowerSupply1Anomaly { get; }
        bool PowerSupply2Anomaly { get; }
        bool SelfMonitoringAnomaly { get; }
        bool DefaultMediaAnomaly { get; }
        bool SelfProtectionAnomaly { get; }
        bool SelfProtectionWiredAnomaly { get; }
        int WorkingZonesNumber { get; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem.AlarmSystemVocalLanguage VocalLanguage { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem.AlarmSystemStartingBlocking StartingBlocking { get; set; }
        /// <summary>
        /// Partial, presence and group-programming zone sets share the BinaryZoneContainer type
        /// with ActiveZones and SirenActivationZone.
        /// </summary>
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.BinaryZoneContainer PartiallyActiveZones1 { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.BinaryZoneContainer PartiallyActiveZones2 { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.BinaryZoneContainer PresenceActiveZones { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.BinaryZoneContainer GroupProgrammationCommon { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.BinaryZoneContainer GroupProgrammationAssociated { get; set; }
        /// <summary>
        /// Many on/off settings here use the shared AlarmSystemFunctionState enum rather than bool.
        /// </summary>
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState EntryRoute { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState ExitRoute { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem.AlarmSystemLineSwitching LineSwitching { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState AntiTamperAlarmsInInstallationMode { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem.AlarmSystemRadioAnomalyHandling RadioFaultsIndications { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem.AlarmSystemConfirmationDelayDuration ConfirmationDelayDuration { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState ManagerResetFunction { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState BlueLEDSignalization { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.DualBandControlType DualBandControl { get; set; }
        /// <summary>
        /// Keep this within AccessCodesLengthMin and AccessCodesLengthMax.
        /// </summary>
        byte AccessCodesLength { get; set; }
        byte SoundIndicationLevel { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem.AlarmSystemTypeOfSoundIndicationForIntrusionProtectionCommands TypeOfSoundIndicationForIntrusionProtectionCommands { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState ProtectionActiveWarning { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem.AlarmSystemTriggeringSirenInArmedPresence SirenTriggeringInArmedPresence { get; set; }
        /// <summary>
        /// The warning, deterrence and prealarm indications share one enum type, so any value valid
        /// for one compiles for the others.
        /// </summary>
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem.AlarmSystemAudibleSoundIndication SoundIndicationWarning { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem.AlarmSystemAudibleSoundIndication SoundIndicationDeterrence { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem.AlarmSystemAudibleSoundIndication SoundIndicationPrealarm { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState ActivationOnAudibleSignalAndDoorbell { get; set; }
        /// <summary>
        /// Here RadioAntiTamperSystem is typed AlarmSystemAntiTamperDetectionSystem.
        /// IInorecDeviceBo declares a property of the same name typed AlarmSystemFunctionState, so
        /// code shared between the two cannot treat them alike.
        /// </summary>
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem.AlarmSystemAntiTamperDetectionSystem RadioAntiTamperSystem { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem.AlarmSystemAntiTamperDetectionSystem AntiMaskSystem { get; set; }
        /// <summary>
        /// These are byte properties checked against the int bounds BellSoundingDelayMin/Max and
        /// BellSoundingIntrusionDurationMin/Max.
        /// </summary>
        byte BellSoundingDelay { get; set; }
        byte BellSoundingIntrusionDuration { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem.BinaryZoneContainer SirenActivationZone { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState BellSoundingIntrusionTriggered { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState BellSoundingPZInhibition { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState BellSoundingAttenuatedPower { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState AutomaticOnOffFunction { get; set; }
        byte PersonnalizedProductsNumber { get; set; }
        /// <summary>
        /// Two of the version properties are System.Version, but TranscapSoftwareVersion is a plain
        /// int, so comparing it with NewTranscapSoftwareVersion needs a conversion.
        /// </summary>
        System.Version FirmwareSoftwareVersion { get; }
        int TranscapSoftwareVersion { get; }
        System.Version NewTranscapSoftwareVersion { get; }
        /// <summary>
        /// Action-based events pass no sender. Handlers receive only a TypeDevice and an int, so a
        /// subscriber watching several objects must capture its source itself, and should remove
        /// itself with -= to avoid being kept alive by the device object.
        /// </summary>
        event System.Action<Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.TypeDevice, int> DeviceInhibitionStateChanged;
        /// <summary>
        /// Handlers receive only an AlarmSystemSystemMode value.
        /// </summary>
        event System.Action<Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem.AlarmSystemSystemMode> SystemModeChanged;
    }
}
namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Command {
    /// <summary>
    /// The command contract adds only GetParameterVisibility, with its selector typed against the
    /// concrete CommandDevice601Bo class.
    /// </summary>
    public interface ICommandDeviceBo : Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.IDeviceBo {
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.ParameterVisibility GetParameterVisibility<TValue>(System.Linq.Expressions.Expression<System.Func<Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Command.CommandDevice601Bo, TValue>> selector);
    }
}
namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector {
    /// <summary>
    /// The detector contract likewise adds only GetParameterVisibility, typed against
    /// DetectorDevice704Bo.
    /// </summary>
    public interface IDetectorDeviceBo : Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.IDeviceBo {
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.ParameterVisibility GetParameterVisibility<TValue>(System.Linq.Expressions.Expression<System.Func<Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector.DetectorDevice704Bo, TValue>> selector);
    }
}
namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Inorec {
    /// <summary>
    /// The Inorec contract adds GetParameterVisibility over InorecDevice502Bo plus its own radio,
    /// line-switching and relay settings.
    /// </summary>
    public interface IInorecDeviceBo : Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.IDeviceBo {
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.ParameterVisibility GetParameterVisibility<TValue>(System.Linq.Expressions.Expression<System.Func<Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Inorec.InorecDevice502Bo, TValue>> selector);
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState AcknowledgmentReport { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState RadioAntiTamperSystem { get; set; }
        /// <summary>
        /// Uses the same DualBandControlType as the alarm system's DualBandControl property.
        /// </summary>
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.DualBandControlType DualBandControl { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState LineSwitchingRTC { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemFunctionState InhibitionSelfProtectionMagnetoresistive { get; set; }
        /// <summary>
        /// The eight relay configurations are individual read-write properties numbered 1 to 8.
        /// </summary>
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Inorec.InorecRelayConfiguration RelayConfiguration1 { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Inorec.InorecRelayConfiguration RelayConfiguration2 { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Inorec.InorecRelayConfiguration RelayConfiguration3 { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Inorec.InorecRelayConfiguration RelayConfiguration4 { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Inorec.InorecRelayConfiguration RelayConfiguration5 { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Inorec.InorecRelayConfiguration RelayConfiguration6 { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Inorec.InorecRelayConfiguration RelayConfiguration7 { get; set; }
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Inorec.InorecRelayConfiguration RelayConfiguration8 { get; set; }
        /// <summary>
        /// Reads one relay configuration selected by InorecRelayNumber. There is no matching setter
        /// by number, so writes go through the numbered properties above.
        /// </summary>
        Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Inorec.InorecRelayConfiguration GetRelayConfiguration(Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Inorec.InorecRelayNumber relayNumber);
    }
}
