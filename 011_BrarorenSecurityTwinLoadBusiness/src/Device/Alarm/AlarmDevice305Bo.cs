/*
 * Defines a further interior alarm model over AlarmDevice300Bo. It differs from the 303 and 304
 * classes only in its descriptor. The five list getters share one pattern: delegate to
 * AlarmUserParameters with capability flags from AlarmFactoryOptions when both are present, else
 * return a hard-coded list. Constructors add no state and only forward to the base class, either
 * directly, via a parameter dictionary or from an existing AlarmDeviceBo.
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
    [Descriptor(773)]
    public class AlarmDevice305Bo : AlarmDevice300Bo
    {
        /// <summary>
        /// Interior is reported as true; AlarmDevice306Bo is the one class here that returns false.
        /// </summary>
        public override Boolean IsInteriorAlarmDevice { get { return true; } }
        public override IList<AlarmVariableOnOffSignalizationType> AlarmVariableOnOffSignalizationTypes
        {
            get
            {
                // The device-specific list is used only when both AlarmUserParameters and
                // AlarmFactoryOptions are non-null. A null in either one selects the fallback.
                if (AlarmUserParameters != null && AlarmFactoryOptions != null)
                    return AlarmUserParameters.GetAlarmVariableOnOffSignalizationTypes(AlarmFactoryOptions.AlarmHasFlash, AlarmFactoryOptions.AlarmHasVocal);
                // Each call builds a new list instance, so callers may modify it freely.
                return new List<AlarmVariableOnOffSignalizationType>() { AlarmVariableOnOffSignalizationType.Inactive, AlarmVariableOnOffSignalizationType.Vocal };
            }
        }
        /// <summary>
        /// The vocal flag alone decides the protection warnings; AlarmHasFlash is not passed.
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
                // The fallback lists three values, including Flash, even though no flash
                // capability is known at this point.
                return new List<AlarmVariableTriggeringInArmedPresence>() { AlarmVariableTriggeringInArmedPresence.Inactive, AlarmVariableTriggeringInArmedPresence.Flash, AlarmVariableTriggeringInArmedPresence.Vocal };
            }
        }
        public override IList<AlarmVariableIndicationType> AlarmVariableIndicationTypes
        {
            get
            {
                if (AlarmUserParameters != null && AlarmFactoryOptions != null)
                    return AlarmUserParameters.GetAlarmVariableIndicationTypes(AlarmFactoryOptions.AlarmHasFlash, AlarmFactoryOptions.AlarmHasVocal);
                // The fallback offers Inactive and Audible.
                return new List<AlarmVariableIndicationType>() { AlarmVariableIndicationType.Inactive, AlarmVariableIndicationType.Audible };
            }
        }
        public override IList<AlarmVariableFireAlarmSignalization> AlarmVariableFireAlarmSignalizationTypes
        {
            get
            {
                if (AlarmUserParameters != null && AlarmFactoryOptions != null)
                    return AlarmUserParameters.GetAlarmVariableFireAlarmSignalizationTypes(AlarmFactoryOptions.AlarmHasFlash, AlarmFactoryOptions.AlarmHasVocal);
                // Without both objects the list holds only Inactive.
                return new List<AlarmVariableFireAlarmSignalization>() { AlarmVariableFireAlarmSignalization.Inactive };
            }
        }
        #region Constructor / Factory

        /// <summary>
        /// The dictionary constructor chains into this one with Guid.Empty ids and the address
        /// "000000". Its helpers read the remaining values and must be static because they are
        /// called in an initializer.
        /// </summary>
        public AlarmDevice305Bo(Guid id, Guid installationId, Int32 deviceIndex, String addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, Boolean loaded)
            : base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded)
        { }
        // ReSharper disable RedundantBaseConstructorCall
        public AlarmDevice305Bo(IDictionary<String, Object> parameters)
            : this(Guid.Empty, Guid.Empty, GetParameterDeviceIndex(parameters), "000000", GetParameterDateLastLogin(parameters), GetParameterMemoryAreas(parameters), GetParameterLoaded(parameters)) { }
        // ReSharper restore RedundantBaseConstructorCall
        public AlarmDevice305Bo(AlarmDeviceBo device) : base(device) { }

        #endregion

    }
}
