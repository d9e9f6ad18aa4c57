/*
 * Exposes a plug device's backup cyclic call settings, VdS address addition and IP/GPRS ports as
 * typed properties, on top of what PlugDevice2003Bo already provides. Each property reads and
 * writes through the inherited PlugUserParameters area, but only when that area is a
 * MemoryAreaPlugUserParameters3003Bo. Otherwise getters return a neutral default and setters do
 * nothing. Setters compare with the stored value first and skip the write when it is equal, so
 * assigning an unchanged value leaves the area untouched. The ParameterLocking attributes tie each
 * property to a named lock, and the generic GetParameterVisibility lets callers ask about a
 * property by lambda.
 */
#region Using...

using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;


#endregion

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug
{
	#region Class PlugDevice3003Bo...

	/// <summary>
	/// Manage Device generic 3003 type object.
	/// </summary>
	[TypeDevice(TypeDevice.Plug)]
	[Descriptor(12291)]
    public class PlugDevice3003Bo : PlugDevice2003Bo, IPluggableDevice3003Bo
	{
        // --------------------------------------------------------------------
        // 
        // Properties
        // 
        // --------------------------------------------------------------------

        [ParameterLocking("BackupCyclicCallConditionLock")]
        public PlugBackupCyclicCallConditionType BackupCyclicCallCondition
        {
            get
            {
                // The 'as' cast yields null both when no user-parameter area is set and when it is
                // of another type, so one null check covers both cases.
                MemoryAreaPlugUserParameters3003Bo memoryAreaPlugUser = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;
                if (null != memoryAreaPlugUser) return memoryAreaPlugUser.BackupCyclicCallCondition;
                // Without 3003 parameters the caller gets a default-constructed
                // PlugBackupCyclicCallConditionType rather than null.
                return new PlugBackupCyclicCallConditionType();
            }
            set
            {
                MemoryAreaPlugUserParameters3003Bo memoryAreaPlugUser = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;
                // Writing only on change means the area never receives a write of an equal value.
                // When the area is missing or of another type, the assignment is dropped without
                // error.
                if (null != memoryAreaPlugUser && memoryAreaPlugUser.BackupCyclicCallCondition != value)
                    memoryAreaPlugUser.BackupCyclicCallCondition = value;
            }
        }

        /// <summary>
        /// Shares the BackupCyclicCallPeriodLock name with BackupCyclicCallPeriodicity, so both
        /// properties fall under the same lock.
        /// </summary>
        [ParameterLocking("BackupCyclicCallPeriodLock")]
        public PlugCallCyclePeriode BackupCyclicCallPeriod
        {
            get
            {
                MemoryAreaPlugUserParameters3003Bo memoryAreaPlugUser = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;
                if (null != memoryAreaPlugUser) return memoryAreaPlugUser.BackupCyclicCallPeriod;
                return new PlugCallCyclePeriode();
            }
            set
            {
                MemoryAreaPlugUserParameters3003Bo memoryAreaPlugUser = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;
                if (null != memoryAreaPlugUser && memoryAreaPlugUser.BackupCyclicCallPeriod != value)
                    memoryAreaPlugUser.BackupCyclicCallPeriod = value;
            }
        }

        [ParameterLocking("BackupCyclicCallPeriodLock")]
        public byte BackupCyclicCallPeriodicity
        {
            get
            {
                MemoryAreaPlugUserParameters3003Bo memoryAreaPlugUser = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;
                if (null != memoryAreaPlugUser) return memoryAreaPlugUser.BackupCyclicCallPeriodicity;
                // Zero is returned when the 3003 area is absent, so it cannot be told apart from a
                // stored periodicity of zero.
                return 0;
            }
            set
            {
                MemoryAreaPlugUserParameters3003Bo memoryAreaPlugUser = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;
                if (null != memoryAreaPlugUser && memoryAreaPlugUser.BackupCyclicCallPeriodicity != value)
                    memoryAreaPlugUser.BackupCyclicCallPeriodicity = value;
            }
        }



        [ParameterLocking("VDSAddressAdditionLock")]
        public AlarmSystemFunctionState VDSAddressAddition
        {
            get
            {
                MemoryAreaPlugUserParameters3003Bo memoryAreaPlugUser = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;
                if (null != memoryAreaPlugUser) return memoryAreaPlugUser.VDSAddressAddition;
                // Inactive is the fallback state when the device has no 3003 user parameters.
                return AlarmSystemFunctionState.Inactive;
            }
            set
            {
                MemoryAreaPlugUserParameters3003Bo memoryAreaPlugUser = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;
                if (null != memoryAreaPlugUser && memoryAreaPlugUser.VDSAddressAddition != value)
                    memoryAreaPlugUser.VDSAddressAddition = value;
            }
        }

        /// <summary>
        /// VDSIPPort and VDSGPRSPort share the VDSIPGPRSPortLock name.
        /// </summary>
        [ParameterLocking("VDSIPGPRSPortLock")]
        public UInt16 VDSIPPort
        {
            get
            {
                MemoryAreaPlugUserParameters3003Bo memoryAreaPlugUser = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;
                if (null != memoryAreaPlugUser) return memoryAreaPlugUser.VDSIPPort;
                // A port of 0 is returned without 3003 parameters; for example, a device whose
                // PlugUserParameters is null reads VDSIPPort as 0.
                return 0;
            }
            set
            {
                MemoryAreaPlugUserParameters3003Bo memoryAreaPlugUser = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;
                if (null != memoryAreaPlugUser && memoryAreaPlugUser.VDSIPPort != value)
                    memoryAreaPlugUser.VDSIPPort = value;
            }
        }

        [ParameterLocking("VDSIPGPRSPortLock")]
        public UInt16 VDSGPRSPort
        {
            get
            {
                MemoryAreaPlugUserParameters3003Bo memoryAreaPlugUser = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;
                if (null != memoryAreaPlugUser) return memoryAreaPlugUser.VDSGPRSPort;
                return 0;
            }
            set
            {
                MemoryAreaPlugUserParameters3003Bo memoryAreaPlugUser = PlugUserParameters as MemoryAreaPlugUserParameters3003Bo;
                if (null != memoryAreaPlugUser && memoryAreaPlugUser.VDSGPRSPort != value)
                    memoryAreaPlugUser.VDSGPRSPort = value;
            }
        }


        // --------------------------------------------------------------------
        // 
        // Constructors
        // 
        // --------------------------------------------------------------------

        public PlugDevice3003Bo(Guid id, Guid installationId, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded)
            : base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded)
        {
        }

        /// <summary>
        /// Builds a device from a parameter dictionary. Both ids are Guid.Empty and the address is
        /// the fixed string "000000". The device index, last-login date, memory areas and loaded
        /// flag are read from the dictionary by the GetParameter helpers before being handed to the
        /// full constructor.
        /// </summary>
        public PlugDevice3003Bo(IDictionary<string, object> parameters)
            : this (Guid.Empty,
            Guid.Empty,
            GetParameterDeviceIndex(parameters),
            "000000",
            GetParameterDateLastLogin(parameters),
            GetParameterMemoryAreas(parameters),
            GetParameterLoaded(parameters))
        {
        }

        /// <summary>
        /// Builds this type from an existing PlugDeviceBo through the base constructor; nothing
        /// 3003-specific is added here.
        /// </summary>
        public PlugDevice3003Bo(PlugDeviceBo device) : base(device)
		{
		}


        // --------------------------------------------------------------------
        // 
        // IParameterVisibility Methods
        // 
        // --------------------------------------------------------------------
 
        public new ParameterVisibility GetParameterVisibility<TValue>(System.Linq.Expressions.Expression<Func<PlugDevice3003Bo, TValue>> selector)
        {
            // The 'new' method hides the base overload for selectors typed on PlugDevice3003Bo.
            // The lambda is reduced to its member through ObjectUtils.GetMemberInfo, e.g. d =>
            // d.VDSIPPort gives the VDSIPPort member, and that member is passed to the non-generic
            // GetParameterVisibility.
            return GetParameterVisibility(ObjectUtils.GetMemberInfo(selector));
        }
    } 

    #endregion
}
