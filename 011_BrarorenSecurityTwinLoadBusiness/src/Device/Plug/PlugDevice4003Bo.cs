/*
 * Extends the 3003 plug device with VdS SecurIP settings: a device-name transmission switch, the
 * initialization key, and alarm addresses selected by PlugVdsSecurIpAlarmAddress. Reads and writes
 * go through PlugUserParameters only when it is a MemoryAreaPlugUserParameters4003Bo. Without it,
 * getters return Inactive, 0 or a new key-length array, and setters and the reset do nothing. Key
 * length, default key and alarm-address limits are forwarded from static members of the 4003 area
 * type, so they can be read even when no area is loaded. It also overrides
 * GetDisplayVds2465AlarmAddressesInsteadOfSecurIp to return false.
 */
#region Using...

using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Plug;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;


#endregion

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug
{
	#region Class PlugDevice4003Bo...

	/// <summary>
	/// Manage Device generic type object 4003.
	/// </summary>
	[TypeDevice(TypeDevice.Plug)]
	[Descriptor(16387)]
	public class PlugDevice4003Bo : PlugDevice3003Bo, IPluggableDevice4003Bo   
    {

        // --------------------------------------------------------------------
        // 
        // Properties
        // 
        // --------------------------------------------------------------------


        [ParameterLocking("VDSAddressAdditionLock")]
        public AlarmSystemFunctionState DeviceNameVdsTransmission
        {
            // Falls under VDSAddressAdditionLock, the same lock name used by VDSAddressAddition in
            // PlugDevice3003Bo.
            get
            {
                MemoryAreaPlugUserParameters4003Bo memoryAreaPlugUser = PlugUserParameters as MemoryAreaPlugUserParameters4003Bo;
                if (null != memoryAreaPlugUser) return memoryAreaPlugUser.DeviceNameVdsTransmission;
                return AlarmSystemFunctionState.Inactive;
            }
            set
            {
                MemoryAreaPlugUserParameters4003Bo memoryAreaPlugUser = PlugUserParameters as MemoryAreaPlugUserParameters4003Bo;
                if (null != memoryAreaPlugUser && memoryAreaPlugUser.DeviceNameVdsTransmission != value)
                    memoryAreaPlugUser.DeviceNameVdsTransmission = value;
            }
        }




        [ParameterLocking("Vds2465EncryptionKeyLock")]
        public byte[] VdsSecurIpInitializationKey
        {
            get
            {
                MemoryAreaPlugUserParameters4003Bo memoryAreaPlugUser = PlugUserParameters as MemoryAreaPlugUserParameters4003Bo;
                // The key comes from the area's GetVdsSecurIpInitializationKey method rather than
                // from a property.
                if (null != memoryAreaPlugUser) return memoryAreaPlugUser.GetVdsSecurIpInitializationKey();
                // Without 4003 parameters a new array of VdsSecurIpInitializationKeyLength bytes
                // is returned, so callers still get the expected length. Each such call creates a
                // fresh array.
                return new byte[VdsSecurIpInitializationKeyLength()];
            }
            set
            {
                // Unlike the other setters there is no compare-and-skip here. The value goes
                // straight to SetVdsSecurIpInitializationKey with true as its second argument.
                MemoryAreaPlugUserParameters4003Bo memoryAreaPlugUser = PlugUserParameters as MemoryAreaPlugUserParameters4003Bo;
                // An equal key is not written again by the area, but it is still marked valid. A
                // null value makes the area throw before anything is stored.
                if (null != memoryAreaPlugUser)
                    memoryAreaPlugUser.SetVdsSecurIpInitializationKey(value, true);
            }
        }




        // --------------------------------------------------------------------
        // 
        // Constructors
        // 
        // --------------------------------------------------------------------

        public PlugDevice4003Bo(Guid id, Guid installationId, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded)
            : base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded)
        {
        }

        /// <summary>
        /// Same construction as in PlugDevice3003Bo: empty ids and address "000000", with the other
        /// values taken from the dictionary.
        /// </summary>
        public PlugDevice4003Bo(IDictionary<string, object> parameters)
            : this(Guid.Empty,
            Guid.Empty,
            GetParameterDeviceIndex(parameters),
            "000000",
            GetParameterDateLastLogin(parameters),
            GetParameterMemoryAreas(parameters),
            GetParameterLoaded(parameters))
        {
        }

        public PlugDevice4003Bo(PlugDeviceBo device)
            : base(device)
        {
        }


        /// <summary>
        /// For this device type the answer is false no matter what the parameters hold;
        /// PlugUserParameters is not consulted.
        /// </summary>
        public override bool GetDisplayVds2465AlarmAddressesInsteadOfSecurIp()
        {
            return false;
        }




        // --------------------------------------------------------------------
        // 
        // Methods
        // 
        // --------------------------------------------------------------------

        public byte VdsSecurIpInitializationKeyLength()
        {
            // These accessors forward static members of MemoryAreaPlugUserParameters4003Bo, so
            // they work even when the device has no 4003 area loaded.
            return MemoryAreaPlugUserParameters4003Bo.VdsSecurIpInitializationKeyLength;
        }

        public byte[] VdsSecurIpInitializationKeyDefault()
        {
            return MemoryAreaPlugUserParameters4003Bo.VdsSecurIpInitializationKeyDefault;
        }

        public void ResetVdsSecurIpInitializationKey()
        {
            // The log line is written before the area check, so it appears even when no reset
            // happens.
            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - ResetVdsSecurIpInitializationKey called.");

            MemoryAreaPlugUserParameters4003Bo memoryAreaPlugUser = PlugUserParameters as MemoryAreaPlugUserParameters4003Bo;
            // The reset runs whenever 4003 parameters exist, so a key that already matches the
            // default is still marked invalid.
            if (null != memoryAreaPlugUser)
                memoryAreaPlugUser.ResetVdsSecurIpInitializationKey();
        }




        /// <summary>
        /// Min, Max and Disabled are read from the 4003 area type for callers; this class does not
        /// use them itself.
        /// </summary>
        public byte VdsSecurIpAlarmAddressMin()
        {
            return MemoryAreaPlugUserParameters4003Bo.VdsSecurIpAlarmAddressMin;
        }

        public byte VdsSecurIpAlarmAddressMax()
        {
            return MemoryAreaPlugUserParameters4003Bo.VdsSecurIpAlarmAddressMax;
        }

        public byte VdsSecurIpAlarmAddressDisabled()
        {
            return MemoryAreaPlugUserParameters4003Bo.VdsSecurIpAlarmAddressDisabled;
        }


        /// <summary>
        /// Get VdsSecurIP Alarm Address Value.
        /// </summary>
        /// <returns>The VdsSecurIP Alarm address value.</returns>
        [ParameterLocking("Vds2465AlarmAddressLock")]
        public int GetVdsSecurIpAlarmAddress(PlugVdsSecurIpAlarmAddress vdsSecurIpAlarmAddressType)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - GetVdsSecurIpAlarmAddress called.");

            MemoryAreaPlugUserParameters4003Bo memoryAreaPlugUser = PlugUserParameters as MemoryAreaPlugUserParameters4003Bo;
            // The address kind picks which alarm address the area returns.
            if (null != memoryAreaPlugUser) return memoryAreaPlugUser.GetVdsSecurIpAlarmAddress(vdsSecurIpAlarmAddressType);

            // 0 is returned without 4003 parameters, whatever address kind is asked for.
            return 0;
        }

        public void SetVdsSecurIpAlarmAddress(PlugVdsSecurIpAlarmAddress vdsSecurIpAlarmAddressType, int value)
        {
            if (m_Logger.IsInfoEnabled) m_Logger.Info(this.GetType().Name + " - SetVdsSecurIpAlarmAddress called.");

            MemoryAreaPlugUserParameters4003Bo memoryAreaPlugUser = PlugUserParameters as MemoryAreaPlugUserParameters4003Bo;
            // The area is read first and written only when the stored address differs. The value
            // is passed on unchanged and is not compared with VdsSecurIpAlarmAddressMin or
            // VdsSecurIpAlarmAddressMax here.
            if (null != memoryAreaPlugUser && memoryAreaPlugUser.GetVdsSecurIpAlarmAddress(vdsSecurIpAlarmAddressType) != value)
                memoryAreaPlugUser.SetVdsSecurIpAlarmAddress(vdsSecurIpAlarmAddressType, value);
        }




        // --------------------------------------------------------------------
        // 
        // IParameterVisibility Methods
        // 
        // --------------------------------------------------------------------

        public new ParameterVisibility GetParameterVisibility<TValue>(System.Linq.Expressions.Expression<Func<PlugDevice4003Bo, TValue>> selector)
        {
            // Hides the 3003 overload so that lambdas typed on PlugDevice4003Bo, e.g. d =>
            // d.DeviceNameVdsTransmission, can be resolved to a member and checked through the
            // non-generic GetParameterVisibility.
            return GetParameterVisibility(ObjectUtils.GetMemberInfo(selector));
        }

    } 

    #endregion
}
