/*
 * Adds a sector transmission delay setting to the inherited plug device. The setting is read and
 * written through the plug user-parameters memory area when that area is a
 * MemoryAreaPlugUserParameters1003Bo. With any other area the getter yields zero and the setter
 * does nothing. The allowed bounds are exposed as methods that read constants of the memory-area
 * type, and a typed visibility lookup resolves a property selector to member info.
 */
#region using directives

using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

#endregion

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug
{
    /// <summary>
    /// Derives from PlugDevice003Bo and implements IPluggableDevice1003Bo, and PlugDevice2003Bo in
    /// turn builds on this class.
    /// </summary>
    [TypeDevice(TypeDevice.Plug)]
    [Descriptor(4096 + 3)]
    public class PlugDevice1003Bo : PlugDevice003Bo, IPluggableDevice1003Bo
    {
        #region properties

            #region SectorTransmissionDelay

            [ParameterLockingAttribute("SectorTransmissionDelayLock", TypeMemoryArea.UserParameters)]
            public byte SectorTransmissionDelay
            {
                get
                {
                    // The `as` cast plus a null check covers both a missing area and an area of a
                    // different type in one test.
                    MemoryAreaPlugUserParameters1003Bo memory = PlugUserParameters as MemoryAreaPlugUserParameters1003Bo;
                    if (memory != null)
                    {
                        return memory.SectorTransmissionDelay;
                    }

                    return 0x00;
                }
                set
                {
                    MemoryAreaPlugUserParameters1003Bo memory = PlugUserParameters as MemoryAreaPlugUserParameters1003Bo;
                    // Assigns only on a real change, so setting the current value leaves the
                    // memory area untouched.
                    if (memory != null
                        && memory.SectorTransmissionDelay != value)
                    {
                        memory.SectorTransmissionDelay = value;
                    }
                }
            }

            #endregion

        #endregion

        #region constructors

        public PlugDevice1003Bo(Guid id
                                , Guid installationId
                                , int deviceIndex
                                , string addressInova
                                , DateTime dateLastLogin
                                , IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas
                                , bool loaded
            )
            : base(id
                   , installationId
                   , deviceIndex
                   , addressInova
                   , dateLastLogin
                   , memoryAreas
                   , loaded)
        {}

        /// <summary>
        /// Dictionary constructor: both ids become Guid.Empty and the address is the fixed string,
        /// while everything else comes from the inherited parameter helpers.
        /// </summary>
        public PlugDevice1003Bo(IDictionary<String, Object> parameters)
            : this(
                Guid.Empty
                , Guid.Empty
                , GetParameterDeviceIndex(parameters)
                , "000000"
                , GetParameterDateLastLogin(parameters)
                , GetParameterMemoryAreas(parameters)
                , GetParameterLoaded(parameters))
        {}

        public PlugDevice1003Bo(PlugDeviceBo device)
            : base(device)
        {}

        #endregion

        #region public methods

        /// <summary>
        /// These bounds are read from the memory-area type itself, so they are available whether or
        /// not a matching area is loaded. The SectorTransmissionDelay setter in this class does not
        /// consult them.
        /// </summary>
        public byte SectorTransmissionDelayMin()
        {
            return MemoryAreaPlugUserParameters1003Bo.SectorTransmissionDelayMin;
        }

        public byte SectorTransmissionDelayMax()
        {
            return MemoryAreaPlugUserParameters1003Bo.SectorTransmissionDelayMax;
        }

        public ParameterVisibility GetParameterVisibility<TValue>(System.Linq.Expressions.Expression<Func<PlugDevice1003Bo, TValue>> selector)
        {
            return GetParameterVisibility(selector.GetMemberInfo());
        }

        #endregion
    }
}
