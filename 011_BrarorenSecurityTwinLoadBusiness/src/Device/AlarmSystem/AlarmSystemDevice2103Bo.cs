using System;
using System.Collections.Generic;

using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem
{
    /// <summary>
    /// Represents an alarm system business object.
    /// Version no : SW2.1.03
    /// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(0x2103)]
    public class AlarmSystemDevice2103Bo : AlarmSystemDevice1103Bo
    {
        #region Properties

        #region Access codes memory area (main bus 4)

        /// <summary>  
        /// Gets or sets the flag that indicate whether new vocal message was presented.
        /// </summary>
        /// <value>
        /// The flag that indicate whether new vocal message was presented.
        /// </value>
        public override Boolean NewVocalMessage
        {
            // False when the learning area is missing or is not the 1100 layout, so an older
            // layout reads as "no new vocal message".
            get { return (AlarmSystemLearning as MemoryAreaAlarmSystemLearning1100Bo) != null && (AlarmSystemLearning as MemoryAreaAlarmSystemLearning1100Bo).NewVocalMessage; }
            // This override stores the flag in the 1100 learning area; on any other learning
            // layout the assignment is dropped.
            set
            {
                var memoryAreaAlarmSystemLearning1100Bo = AlarmSystemLearning as MemoryAreaAlarmSystemLearning1100Bo;
                // The value is written only when it changes, so assigning the same value again
                // does nothing.
                if (memoryAreaAlarmSystemLearning1100Bo != null && memoryAreaAlarmSystemLearning1100Bo.NewVocalMessage != value)
                {
                    memoryAreaAlarmSystemLearning1100Bo.NewVocalMessage = value;
                }
            }
        }

        #endregion

        #region User parameters memory area (35)

        /// <summary>
        /// Gets or sets the active zones signalization.
        /// </summary>
        /// <value>
        /// The active zones signalization.
        /// </value>
        [ParameterLocking("ActiveZonesSignalizationLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemActiveZonesSignalizationType ActiveZonesSignalization
        {
            // Falls back to the enum default when the user parameters are not the 2103 layout,
            // which includes the 1103 layout this class inherits.
            get { return (AlarmSystemUserParameters as MemoryAreaAlarmSystemUserParameters2103Bo) != null ? (AlarmSystemUserParameters as MemoryAreaAlarmSystemUserParameters2103Bo).ActiveZonesSignalization : default(AlarmSystemActiveZonesSignalizationType); }
            // Ignored unless the user parameters area is the 2103 layout.
            set
            {

                var memoryAreaAlarmSystemUserParameters2103Bo = AlarmSystemUserParameters as MemoryAreaAlarmSystemUserParameters2103Bo;
                // The value is assigned only when it differs from the stored one.
                if (memoryAreaAlarmSystemUserParameters2103Bo != null && memoryAreaAlarmSystemUserParameters2103Bo.ActiveZonesSignalization != value)
                {
                    memoryAreaAlarmSystemUserParameters2103Bo.ActiveZonesSignalization = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the radio anti-tamper system extended.
        /// </summary>
        /// <value>
        /// The radio anti-tamper system extended.
        /// </value>
        [ParameterLocking("RadioAntiTamperSystemLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemAntiTamperDetectionSystemExtended RadioAntiTamperSystemExtended
        {
            // Shares the "RadioAntiTamperSystemLock" lock name with the non-extended anti-tamper
            // setting, so one lock covers both forms.
            get { return (AlarmSystemUserParameters as MemoryAreaAlarmSystemUserParameters2103Bo) != null ? (AlarmSystemUserParameters as MemoryAreaAlarmSystemUserParameters2103Bo).RadioAntiTamperSystemExtended : default(AlarmSystemAntiTamperDetectionSystemExtended); }
            set
            {

                // The assignment is dropped when the user parameters area is not the 2103 layout.
                var memoryAreaAlarmSystemUserParameters2103Bo = AlarmSystemUserParameters as MemoryAreaAlarmSystemUserParameters2103Bo;
                if (memoryAreaAlarmSystemUserParameters2103Bo != null && memoryAreaAlarmSystemUserParameters2103Bo.RadioAntiTamperSystemExtended != value)
                {
                    memoryAreaAlarmSystemUserParameters2103Bo.RadioAntiTamperSystemExtended = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the anti mask system extended.
        /// </summary>
        /// <value>
        /// The anti mask system extended.
        /// </value>
        [ParameterLocking("AntiMaskSystemLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemAntiTamperDetectionSystemExtended AntiMaskSystemExtended
        {
            // Shares the "AntiMaskSystemLock" lock name with the non-extended anti-mask setting;
            // the getter returns the enum default on a non-2103 layout.
            get { return (AlarmSystemUserParameters as MemoryAreaAlarmSystemUserParameters2103Bo) != null ? (AlarmSystemUserParameters as MemoryAreaAlarmSystemUserParameters2103Bo).AntiMaskSystemExtended : default(AlarmSystemAntiTamperDetectionSystemExtended); }
            set
            {

                // The assignment is dropped when the user parameters area is not the 2103 layout.
                var memoryAreaAlarmSystemUserParameters2103Bo = AlarmSystemUserParameters as MemoryAreaAlarmSystemUserParameters2103Bo;
                if (memoryAreaAlarmSystemUserParameters2103Bo != null && memoryAreaAlarmSystemUserParameters2103Bo.AntiMaskSystemExtended != value)
                {
                    memoryAreaAlarmSystemUserParameters2103Bo.AntiMaskSystemExtended = value;
                }
            }
        }

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmSystemDevice2103Bo" /> class.
        /// </summary>
        /// <param name="id">The Id.</param>
        /// <param name="installationId">The installation id.</param>
        /// <param name="addresInova">The addres inova.</param>
        /// <param name="dateLastLogin">The date last login.</param>
        /// <param name="memoryAreas">The memory areas.</param>
        /// <param name="loaded">if set to <c>true</c> loaded.</param>
        public AlarmSystemDevice2103Bo(Guid id, Guid installationId, string addresInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded)
            : base(id, installationId, addresInova, dateLastLogin, memoryAreas, loaded)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmSystemDevice2103Bo" /> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public AlarmSystemDevice2103Bo(IDictionary<string, object> parameters) : this(
            Guid.Empty, Guid.Empty, "000000", GetParameterDateLastLogin(parameters), GetParameterMemoryAreas(parameters), GetParameterLoaded(parameters))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmSystemDevice2103Bo" /> class. 
        /// Copy constructor. Copies the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        public AlarmSystemDevice2103Bo(AlarmSystemDevice103Bo device) : base(device)
        {
        }      

        #endregion

        #region Methods

        /// <summary>
        /// Gets the <see cref="ParameterVisibility"/> of a member.
        /// </summary>
        /// <typeparam name="TValue">The parameter value member type.</typeparam>
        /// <param name="selector">The value member selector.</param>
        /// <returns><see cref="ParameterVisibility"/>.</returns>
        public ParameterVisibility GetParameterVisibility<TValue>(System.Linq.Expressions.Expression<Func<AlarmSystemDevice2103Bo, TValue>> selector)
        {
            // The selector is typed on this class so that members added in 2103 can be chosen.
            return GetParameterVisibility(ObjectUtils.GetMemberInfo(selector));
        }

        #endregion

    }
}
