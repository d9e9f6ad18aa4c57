/*
 * Defines one concrete interior alarm device model on top of AlarmDevice1300Bo, tagged with the
 * Alarm device type and its descriptor attribute. Its list properties give the option values a
 * configuration may offer. Each list is built by the user-parameter memory area from the factory
 * flash and vocal flags, and a fixed short list is used when either the user parameters or the
 * factory options are absent. Three constructors cover explicit field values, a loosely typed
 * parameter dictionary, and building from an existing AlarmDeviceBo.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Alarm
{
    /// <summary>
    ///   <para>Class for the alarm interior device with neutral cover and keypad with 2x20 LCD display (since 1300 Firmware 2.0).</para>
    /// </summary>
    /// <remarks>
    ///   <para>Document: Alarm Interior Device 3x7 Segments AbilisD840 description_V01-00</para>
    ///   <para>Project  : ILD5 Basi | SIX 3x7Segments</para>
    /// </remarks>
    [TypeDevice(TypeDevice.Alarm)]
    [Descriptor(4867)]
    public class AlarmDevice1303Bo : AlarmDevice1300Bo
    {

        #region Properties Setter/Getter
        /// <summary>
        /// Fixed true for this model, whatever its memory areas hold.
        /// </summary>
        public override bool IsInteriorAlarmDevice
        {
            get
            {
                return true;
            }
        }

        public override IList<AlarmVariableOnOffSignalizationType> AlarmVariableOnOffSignalizationTypes
        {
            get
            {
                // Both areas must be present: the user parameters build the list and the factory
                // options supply the flash and vocal flags. For example, with factory options
                // still null the result is just Inactive and OnOff1.
                if (AlarmUserParameters != null && AlarmFactoryOptions != null)
                {
                    return AlarmUserParameters.GetAlarmVariableOnOffSignalizationTypes(AlarmFactoryOptions.AlarmHasFlash, AlarmFactoryOptions.AlarmHasVocal);
                }

                // The fallback is a new list on each call, so a caller that edits it never changes
                // what later calls return.
                return new List<AlarmVariableOnOffSignalizationType>(){AlarmVariableOnOffSignalizationType.Inactive, AlarmVariableOnOffSignalizationType.OnOff1};
            }
        }

        public override IList<AlarmVariableProtectionWarning> AlarmVariableProtectionWarnings
        {
            get
            {
                if (AlarmUserParameters != null && AlarmFactoryOptions != null)
                {
                    // Only the vocal flag is passed here; the flash flag plays no part in choosing
                    // protection warnings.
                    return AlarmUserParameters.GetAlarmVariableProtectionWarnings(AlarmFactoryOptions.AlarmHasVocal);
                }

                return new List<AlarmVariableProtectionWarning>(){AlarmVariableProtectionWarning.FlashOff, AlarmVariableProtectionWarning.VocalOff};
            }
        }

        public override IList<AlarmVariableTriggeringInArmedPresence> AlarmVariableTriggeringsInArmedPresence
        {
            get
            {
                if (AlarmUserParameters != null && AlarmFactoryOptions != null)
                {
                    return AlarmUserParameters.GetAlarmVariableTriggeringsInArmedPresence(AlarmFactoryOptions.AlarmHasFlash, AlarmFactoryOptions.AlarmHasVocal);
                }

                // This fallback has three entries, flash off, vocal off and both off, where the
                // other fallbacks have two.
                return new List<AlarmVariableTriggeringInArmedPresence>(){AlarmVariableTriggeringInArmedPresence.FlashOff, AlarmVariableTriggeringInArmedPresence.VocalOff, AlarmVariableTriggeringInArmedPresence.FlashVocalOff};
            }
        }

        public override IList<AlarmVariableIndicationType> AlarmVariableIndicationTypes
        {
            get
            {
                if (AlarmUserParameters != null && AlarmFactoryOptions != null)
                {
                    // Both flags go to the user parameters, which decide which indication types to
                    // offer for this combination.
                    return AlarmUserParameters.GetAlarmVariableIndicationTypes(AlarmFactoryOptions.AlarmHasFlash, AlarmFactoryOptions.AlarmHasVocal);
                }

                return new List<AlarmVariableIndicationType>(){AlarmVariableIndicationType.FlashOff, AlarmVariableIndicationType.VocalOff};
            }
        }

        public override IList<AlarmVariableFireAlarmSignalization> AlarmVariableFireAlarmSignalizationTypes
        {
            get
            {
                if (AlarmUserParameters != null && AlarmFactoryOptions != null)
                {
                    return AlarmUserParameters.GetAlarmVariableFireAlarmSignalizationTypes(AlarmFactoryOptions.AlarmHasFlash, AlarmFactoryOptions.AlarmHasVocal);
                }

                // Fallback when either area is missing: only Inactive and AudibleAndVocale are
                // offered.
                return new List<AlarmVariableFireAlarmSignalization>(){AlarmVariableFireAlarmSignalization.Inactive, AlarmVariableFireAlarmSignalization.AudibleAndVocale};
            }
        }
        #endregion


        #region Constructor
        public AlarmDevice1303Bo(Guid id, Guid installationId, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded)
            : base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded)
        {
        }

        /// <summary>
        /// Only the device index, last-login date, memory areas and loaded flag come from the
        /// dictionary through the DeviceBo helpers. The id and installation id are set to
        /// Guid.Empty and the address to a fixed string, so a device built this way carries no
        /// identity from the dictionary.
        /// </summary>
        public AlarmDevice1303Bo(IDictionary<string, object> parameters)
            : this(Guid.Empty, Guid.Empty, DeviceBo.GetParameterDeviceIndex(parameters), "000000", DeviceBo.GetParameterDateLastLogin(parameters), DeviceBo.GetParameterMemoryAreas(parameters), DeviceBo.GetParameterLoaded(parameters))
        {
        }

        /// <summary>
        /// Turns an existing alarm device into this model by passing it to the AlarmDevice1300Bo
        /// constructor.
        /// </summary>
        public AlarmDevice1303Bo(AlarmDeviceBo device)
            : base(device)
        {
        }

        #endregion
    }
}
