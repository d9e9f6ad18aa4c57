/*
 * Abstract base for alarm devices whose user parameters may be held in a
 * MemoryAreaAlarmUserParameters1300Bo, adding two extended function states that are read and
 * written straight through that memory area. Each property casts AlarmUserParameters again on
 * every access, so the device keeps no copy of these values of its own. When the cast fails, reads
 * give the enum's default value and writes are dropped. A typed GetParameterVisibility lets
 * callers name a property with a lambda and hands the member it names to the inherited lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Alarm
{
    public abstract class AlarmDevice1300Bo : AlarmDevice300Bo
    {
        #region Properties Setter/Getter

        /// <summary>
        ///   <para>Object encapsulation of RadioAntiTamperSystemExtended</para>
        /// </summary>
        [ParameterLocking("RadioAntiTamperSystemLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemFunctionStateExtended RadioAntiTamperSystemExtended
        {
            get
            {
                // The as-cast yields null both when no user-parameter area is set and when the
                // area is of another type, and both cases fall through to the default return
                // below.
                MemoryAreaAlarmUserParameters1300Bo memoryAreaAlarmUserParameters1300Bo = AlarmUserParameters as MemoryAreaAlarmUserParameters1300Bo;
                if (memoryAreaAlarmUserParameters1300Bo != null)
                {
                    return memoryAreaAlarmUserParameters1300Bo.RadioAntiTamperSystemExtended;
                }

                // default of the enum is its zero value, so a caller cannot tell "no 1300 area"
                // apart from a stored zero state.
                return default(AlarmSystemFunctionStateExtended);
            }
            set
            {
                MemoryAreaAlarmUserParameters1300Bo memoryAreaAlarmUserParameters1300Bo = AlarmUserParameters as MemoryAreaAlarmUserParameters1300Bo;
                // The area is written only when it is the 1300 type and the value actually
                // differs. For any other area the assignment is ignored without error, and a later
                // get returns the default rather than the value just set.
                if (memoryAreaAlarmUserParameters1300Bo != null && memoryAreaAlarmUserParameters1300Bo.RadioAntiTamperSystemExtended != value)
                {
                    memoryAreaAlarmUserParameters1300Bo.RadioAntiTamperSystemExtended = value;
                }
            }
        }

        /// <summary>
        ///   <para>Object encapsulation of AntiMaskSystemExtended</para>
        /// </summary>
        [ParameterLocking("AntiMaskSystemLock", TypeMemoryArea.UserParameters)]
        public AlarmSystemFunctionStateExtended AntiMaskSystemExtended
        {
            get
            {
                MemoryAreaAlarmUserParameters1300Bo memoryAreaAlarmUserParameters1300Bo = AlarmUserParameters as MemoryAreaAlarmUserParameters1300Bo;
                if (memoryAreaAlarmUserParameters1300Bo != null)
                {
                    return memoryAreaAlarmUserParameters1300Bo.AntiMaskSystemExtended;
                }

                return default(AlarmSystemFunctionStateExtended);
            }
            set
            {
                MemoryAreaAlarmUserParameters1300Bo memoryAreaAlarmUserParameters1300Bo = AlarmUserParameters as MemoryAreaAlarmUserParameters1300Bo;
                // Same guard as RadioAntiTamperSystemExtended: an equal value or a non-1300 area
                // leaves the memory area untouched.
                if (memoryAreaAlarmUserParameters1300Bo != null && memoryAreaAlarmUserParameters1300Bo.AntiMaskSystemExtended != value)
                {
                    memoryAreaAlarmUserParameters1300Bo.AntiMaskSystemExtended = value;
                }
            }
        }

        #endregion


        #region Constructor
        /// <summary>
        /// Protected because the class is abstract; every argument passes unchanged to
        /// AlarmDevice300Bo.
        /// </summary>
        protected AlarmDevice1300Bo(Guid id, Guid installationId, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded)
            : base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded)
        {
        }

        /// <summary>
        /// Builds the device from an existing alarm device by handing it to the base constructor.
        /// </summary>
        protected AlarmDevice1300Bo(AlarmDeviceBo device)
            : base(device)
        {
        }
        #endregion


        #region Member
        /// <summary>
        /// Typed wrapper, so a caller can write GetParameterVisibility(d =&gt;
        /// d.AntiMaskSystemExtended) and the compiler checks the property name; the member info
        /// taken from the expression goes to the inherited overload, whose result is returned as
        /// is.
        /// </summary>
        public ParameterVisibility GetParameterVisibility<TValue>(Expression<Func<AlarmDevice1300Bo, TValue>> selector)
        {
            return base.GetParameterVisibility(selector.GetMemberInfo());
        }
        #endregion
    }
}
