using System;
using System.Collections.Generic;

using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem
{
    /// <summary>
    /// Represents an alarm system business object.
    /// Version no : SW1.1.03
    /// </summary>
    [TypeDevice(TypeDevice.AlarmSystem)]
    [Descriptor(0x1103)]
    public class AlarmSystemDevice1103Bo : AlarmSystemDevice103Bo
    {
        #region Properties

        #region User parameters memory area (35)

        /// <summary>
        /// Gets or sets the alarm system rearmament.
        /// </summary>
        /// <value>
        /// The alarm system rearmament.
        /// </value>
        [ParameterLocking("SystemRearmamentLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemFunctionState SystemRearmament
        {
            // Reads the value from the 1103 user parameters area; when that area is missing or is
            // an older layout, the getter returns the enum default instead of throwing.
            get { return (AlarmSystemUserParameters as MemoryAreaAlarmSystemUserParameters1103Bo) != null ? (AlarmSystemUserParameters as MemoryAreaAlarmSystemUserParameters1103Bo).SystemRearmament : default(AlarmSystemFunctionState); }
            // Writing this property on a device whose user parameters area is not the 1103 layout
            // is silently ignored.
            set
            {

                var memoryAreaAlarmSystemUserParameters1103Bo = AlarmSystemUserParameters as MemoryAreaAlarmSystemUserParameters1103Bo;
                // The value is assigned only when it differs, so setting the current value again
                // leaves the memory area untouched.
                if (memoryAreaAlarmSystemUserParameters1103Bo != null && memoryAreaAlarmSystemUserParameters1103Bo.SystemRearmament != value)
                {
                    memoryAreaAlarmSystemUserParameters1103Bo.SystemRearmament = value;
                }
            }
        }

        #endregion

        #endregion

        #region Constructors


        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmSystemDevice1103Bo" /> class.
        /// </summary>
        /// <param name="id">The Id.</param>
        /// <param name="installationId">The installation id.</param>
        /// <param name="addresInova">The addres inova.</param>
        /// <param name="dateLastLogin">The date last login.</param>
        /// <param name="memoryAreas">The memory areas.</param>
        /// <param name="loaded">if set to <c>true</c> loaded.</param>
        public AlarmSystemDevice1103Bo(Guid id, Guid installationId, string addresInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded)
            : base(id, installationId, addresInova, dateLastLogin, memoryAreas, loaded)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmSystemDevice1103Bo" /> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public AlarmSystemDevice1103Bo(IDictionary<string, object> parameters) : this(
            Guid.Empty, Guid.Empty, "000000", GetParameterDateLastLogin(parameters), GetParameterMemoryAreas(parameters), GetParameterLoaded(parameters))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmSystemDevice1103Bo" /> class. 
        /// Copy constructor. Copies the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        public AlarmSystemDevice1103Bo(AlarmSystemDevice103Bo device) : base(device)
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
        public ParameterVisibility GetParameterVisibility<TValue>(System.Linq.Expressions.Expression<Func<AlarmSystemDevice1103Bo, TValue>> selector)
        {
            // The selector must be a member access such as d => d.SystemRearmament; the member
            // found there decides which visibility rule applies.
            return GetParameterVisibility(ObjectUtils.GetMemberInfo(selector));
        }

        #endregion

    }
}
