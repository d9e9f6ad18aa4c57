/*
 * Models an alarm device over AlarmDevice300Bo that reports itself as not interior. Apart from
 * that flag and its descriptor, its code matches the 303 to 305 classes. Each list getter passes
 * the flash and vocal flags from AlarmFactoryOptions to AlarmUserParameters, and falls back to a
 * fixed list if either object is null. Its constructors pass explicit values, dictionary-derived
 * values or an existing AlarmDeviceBo to the base class.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Alarm;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Alarm
{
    [TypeDevice(TypeDevice.Alarm)]
    [Descriptor(774)]
    public class AlarmDevice306Bo : AlarmDevice300Bo
    {
        /// <summary>
        /// This is the one alarm class in the set that returns false here. The capability lists
        /// below are unchanged from the interior models.
        /// </summary>
        public override Boolean IsInteriorAlarmDevice { get { return false; } }
        public override IList<AlarmVariableOnOffSignalizationType> AlarmVariableOnOffSignalizationTypes
        {
            get
            {
                // Both objects must be non-null; with either missing, the fixed Inactive and Vocal
                // list is returned and the flags are not consulted.
                if (AlarmUserParameters != null && AlarmFactoryOptions != null)
                    return AlarmUserParameters.GetAlarmVariableOnOffSignalizationTypes(AlarmFactoryOptions.AlarmHasFlash, AlarmFactoryOptions.AlarmHasVocal);
                // A new list is made on every read, so edits by one caller are not seen by
                // another.
                return new List<AlarmVariableOnOffSignalizationType>() { AlarmVariableOnOffSignalizationType.Inactive, AlarmVariableOnOffSignalizationType.Vocal };
            }
        }
        /// <summary>
        /// Only AlarmHasVocal is forwarded, so flash support cannot change the warnings offered.
        /// </summary>
        public override IList<AlarmVariableProtectionWarning> AlarmVariableProtectionWarnings
        {
            get
            {
                if (AlarmUserParameters != null && AlarmFactoryOptions != null)
                    return AlarmUserParameters.GetAlarmVariableProtectionWarnings(AlarmFactoryOptions.AlarmHasVocal);
                return new List<AlarmVariableProtectionWarning>() { AlarmVariableProtectionWarning.Inactive, AlarmVariableProtectionWarning.Vocal };
            }
        }
        public override IList<AlarmVariableTriggeringInArmedPresence> AlarmVariableTriggeringsInArmedPresence
        {
            get
            {
                if (AlarmUserParameters != null && AlarmFactoryOptions != null)
                    return AlarmUserParameters.GetAlarmVariableTriggeringsInArmedPresence(AlarmFactoryOptions.AlarmHasFlash, AlarmFactoryOptions.AlarmHasVocal);
                // Even as a non-interior device, the fallback still offers Flash alongside
                // Inactive and Vocal.
                return new List<AlarmVariableTriggeringInArmedPresence>() { AlarmVariableTriggeringInArmedPresence.Inactive, AlarmVariableTriggeringInArmedPresence.Flash, AlarmVariableTriggeringInArmedPresence.Vocal };
            }
        }
        public override IList<AlarmVariableIndicationType> AlarmVariableIndicationTypes
        {
            get
            {
                if (AlarmUserParameters != null && AlarmFactoryOptions != null)
                    return AlarmUserParameters.GetAlarmVariableIndicationTypes(AlarmFactoryOptions.AlarmHasFlash, AlarmFactoryOptions.AlarmHasVocal);
                // The fallback list is Inactive and Audible.
                return new List<AlarmVariableIndicationType>() { AlarmVariableIndicationType.Inactive, AlarmVariableIndicationType.Audible };
            }
        }
        public override IList<AlarmVariableFireAlarmSignalization> AlarmVariableFireAlarmSignalizationTypes
        {
            get
            {
                if (AlarmUserParameters != null && AlarmFactoryOptions != null)
                    return AlarmUserParameters.GetAlarmVariableFireAlarmSignalizationTypes(AlarmFactoryOptions.AlarmHasFlash, AlarmFactoryOptions.AlarmHasVocal);
                // With no memory-area data, Inactive is the only fire-alarm option.
                return new List<AlarmVariableFireAlarmSignalization>() { AlarmVariableFireAlarmSignalization.Inactive };
            }
        }
        #region Constructor / Factory

        /// <summary>
        /// The dictionary constructor calls this one with both ids as Guid.Empty and address
        /// "000000". It reads the other arguments through static base helpers that run before the
        /// base constructor.
        /// </summary>
        public AlarmDevice306Bo(Guid id, Guid installationId, Int32 deviceIndex, String addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, Boolean loaded)
            : base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded)
        { }
        // ReSharper disable RedundantBaseConstructorCall
        public AlarmDevice306Bo(IDictionary<String, Object> parameters)
            : this(Guid.Empty, Guid.Empty, GetParameterDeviceIndex(parameters), "000000", GetParameterDateLastLogin(parameters), GetParameterMemoryAreas(parameters), GetParameterLoaded(parameters)) { }
        // ReSharper restore RedundantBaseConstructorCall
        public AlarmDevice306Bo(AlarmDeviceBo device) : base(device) { }

        #endregion

    }
}
