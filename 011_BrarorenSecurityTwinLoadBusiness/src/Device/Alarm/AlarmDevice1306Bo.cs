using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Alarm
{
    /// <summary>
    /// Manage alarm device version 1.3.06.
    /// </summary>
    [TypeDevice(Services.ServicesContract.Enumeration.TypeDevice.Alarm)]
    [Descriptor(4870)]
    public class AlarmDevice1306Bo : AlarmDevice1300Bo
    {
        #region Properties
        /// <summary>
        /// Gets a value indicating whether the alarm device is a interior intrusion detection device type or not.
        /// </summary>
        /// <value>
        ///	<c>true</c> if the alarm device is a interior intrusion detection device type, otherwise, <c>false</c>.
        /// </value>
        public override bool IsInteriorAlarmDevice => false;

        /// <summary>
        /// Gets the alarm variable on/off signalization types.
        /// </summary>
        /// <value>
        /// The alarm variable on/off signalization types.
        /// </value>
        public override IList<AlarmVariableOnOffSignalizationType> AlarmVariableOnOffSignalizationTypes
        {
            get
            {
                // The same null check guards every list property of this class, so one missing
                // piece of configuration makes all five lists fall back to their defaults
                // together.
                if (AlarmUserParameters != null && AlarmFactoryOptions != null)
                {
                    // The choices come from the user parameters, filtered by whether the factory
                    // options report a flash and a voice module.
                    return AlarmUserParameters.GetAlarmVariableOnOffSignalizationTypes(AlarmFactoryOptions.AlarmHasFlash, AlarmFactoryOptions.AlarmHasVocal);
                }

                // Both user parameters and factory options are needed to ask for the real list, so
                // if either is null this fixed list is returned instead, as if the unit had flash
                // and voice. A fresh list is built on each read, so a caller that changes it does
                // not change later results.
                return new List<AlarmVariableOnOffSignalizationType>
                       {
                           AlarmVariableOnOffSignalizationType.AudibleAndFlash,
                           AlarmVariableOnOffSignalizationType.Vocal
                       };
            }
        }

        /// <summary>
        /// Gets the alarm variable protection warnings.
        /// </summary>
        /// <value>
        /// The alarm variable protection warnings.
        /// </value>
        public override IList<AlarmVariableProtectionWarning> AlarmVariableProtectionWarnings
        {
            get
            {
                if (AlarmUserParameters != null && AlarmFactoryOptions != null)
                {
                    // Protection warnings depend only on the voice option; the flash option is not
                    // passed, unlike the other lists.
                    return AlarmUserParameters.GetAlarmVariableProtectionWarnings(AlarmFactoryOptions.AlarmHasVocal);
                }

                // Without known options, both the visual and audio warning and the voice warning
                // are offered.
                return new List<AlarmVariableProtectionWarning>
                       {
                           AlarmVariableProtectionWarning.ProtectionWarningVisualAudio,
                           AlarmVariableProtectionWarning.Vocal                       
                       };
            }
        }

        /// <summary>
        /// Gets the alarm variable triggerings in armed presence.
        /// </summary>
        /// <value>
        /// The alarm variable triggerings in armed presence.
        /// </value>
        public override IList<AlarmVariableTriggeringInArmedPresence> AlarmVariableTriggeringsInArmedPresence
        {
            get
            {
                if (AlarmUserParameters != null && AlarmFactoryOptions != null)
                {
                    // The flash and voice options together decide which armed-presence triggering
                    // modes are available.
                    return AlarmUserParameters.GetAlarmVariableTriggeringsInArmedPresence(AlarmFactoryOptions.AlarmHasFlash, AlarmFactoryOptions.AlarmHasVocal);
                }

                // When the options are unknown, all three armed-presence choices are offered:
                // visual and audio only, voice only, and both together.
                return new List<AlarmVariableTriggeringInArmedPresence>
                       {
                           AlarmVariableTriggeringInArmedPresence.TriggeringInArmedPresenceOnlyVisualAudio,
                           AlarmVariableTriggeringInArmedPresence.Vocal,
                           AlarmVariableTriggeringInArmedPresence.TriggeringInArmedPresenceVisualAudioVocal
                       };
            }
        }

        /// <summary>
        /// Gets the alarm variable indication types.
        /// </summary>
        /// <value>
        /// The alarm variable indication types.
        /// </value>
        public override IList<AlarmVariableIndicationType> AlarmVariableIndicationTypes
        {
            get
            {
                if (AlarmUserParameters != null && AlarmFactoryOptions != null)
                {
                    // The flash and voice options decide which indication types are available.
                    return AlarmUserParameters.GetAlarmVariableIndicationTypes(AlarmFactoryOptions.AlarmHasFlash, AlarmFactoryOptions.AlarmHasVocal);
                }

                // Without known options, both siren with flash and voice indications are offered.
                return new List<AlarmVariableIndicationType>
                       {
                           AlarmVariableIndicationType.AudibleAndFlash,
                           AlarmVariableIndicationType.IndicationVocal                      
                       };
            }
        }

        /// <summary>
        /// Gets the alarm variable fire alarm signalization types.
        /// </summary>
        /// <value>
        /// The alarm variable fire alarm signalization types.
        /// </value>
        public override IList<AlarmVariableFireAlarmSignalization> AlarmVariableFireAlarmSignalizationTypes
        {
            get
            {
                if (AlarmUserParameters != null && AlarmFactoryOptions != null)
                {
                    // The flash and voice options decide which fire alarm signalling modes are
                    // available.
                    return AlarmUserParameters.GetAlarmVariableFireAlarmSignalizationTypes(AlarmFactoryOptions.AlarmHasFlash, AlarmFactoryOptions.AlarmHasVocal);
                }

                // This fallback has no audio-only entry: both choices include a visual signal, and
                // the second adds voice.
                return new List<AlarmVariableFireAlarmSignalization>
                       {
                           AlarmVariableFireAlarmSignalization.FireAlarmSignalizationOnlyVisual,
                           AlarmVariableFireAlarmSignalization.AudibleAndVocale                      
                       };
            }
        }
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmDevice1306Bo" /> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="installationId">The installation identifier.</param>
        /// <param name="deviceIndex">Index of the device.</param>
        /// <param name="addressInova">The address inova.</param>
        /// <param name="dateLastLogin">The date last login.</param>
        /// <param name="memoryAreas">The memory areas.</param>
        /// <param name="loaded">if set to <c>true</c> [loaded].</param>
        [SuppressMessage("Microsoft.Design", "CA1061:AvoidExcessiveParametersOnStableInterfaces", Justification = "For easiest use, we use a dictionnary in the class BaseBO instead of these too much parameters.")]
        public AlarmDevice1306Bo(Guid id, Guid installationId, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded)
            : base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmDevice1306Bo" /> class.
        /// </summary>
        /// <param name="parameters">A dictionary containing the necessary parameters.</param>
        /// <remarks>Permits to create a valid device bo without initializing all properties.</remarks>
        public AlarmDevice1306Bo(IDictionary<string, object> parameters)
            : this(Guid.Empty, Guid.Empty, GetParameterDeviceIndex(parameters), "000000", GetParameterDateLastLogin(parameters), GetParameterMemoryAreas(parameters), GetParameterLoaded(parameters))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmDevice1306Bo" /> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public AlarmDevice1306Bo(AlarmDeviceBo device)
            : base(device)
        {
        }
        #endregion Constructors
    }
}
