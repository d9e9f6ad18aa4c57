/*
 * Extends PlugDevice1003Bo with further plug user parameters: a timezone setting, Vds2465
 * connection settings (port, key number, key bytes, permanent connection and alarm addresses), an
 * intrusion transmission delay state and a GSM jamming value. Each one lives in the plug
 * user-parameters memory area and is reached only when that area is a
 * MemoryAreaPlugUserParameters2003Bo. Otherwise getters return a fixed default, and setters or Set
 * methods change nothing. Alarm addresses are indexed by a PlugVds2465AlarmAddress value through a
 * logged Get/Set method pair rather than a property, and key length and address bounds come from
 * constants of the memory-area type.
 */
#region using directives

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
    /// <summary>
    /// Inherits SectorTransmissionDelay from PlugDevice1003Bo and implements
    /// IPluggableDevice2003Bo.
    /// </summary>
    [TypeDevice(TypeDevice.Plug)]
    [Descriptor(8192 + 3)]
    public class PlugDevice2003Bo : PlugDevice1003Bo, IPluggableDevice2003Bo
    {
        #region properties

            #region TimezoneInformation

            [ParameterLockingAttribute("TimezoneInformationLock", TypeMemoryArea.UserParameters)]
            public PlugTimezoneInformation TimezoneInformation
            {
                get
                {
                    // Every property below follows this pattern: an `as` cast and a null check,
                    // with a hard-coded fallback when the area is missing or of another type.
                    MemoryAreaPlugUserParameters2003Bo memory = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;
                    if (memory != null)
                    {
                        return memory.TimezoneInformation;
                    }

                    // PlugTimezoneInformation.None is returned whenever no 2003 user-parameters
                    // area is present.
                    return PlugTimezoneInformation.None;
                }
                set
                {
                    MemoryAreaPlugUserParameters2003Bo memory = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;
                    // The equality check before assigning keeps equal writes from reaching the
                    // memory area, and the same holds for each setter below.
                    if (memory != null
                        && memory.TimezoneInformation != value)
                    {
                        memory.TimezoneInformation = value;
                    }
                }
            }

            #endregion

            #region Vds2465ConnexionPort

            [ParameterLockingAttribute("Vds2465ConnexionPortLock", TypeMemoryArea.UserParameters)]
            public ushort Vds2465ConnexionPort
            {
                get
                {
                    MemoryAreaPlugUserParameters2003Bo memory = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;
                    if (memory != null)
                    {
                        return memory.Vds2465ConnexionPort;
                    }

                    // Port and key number both fall back to zero, which a caller cannot tell apart
                    // from a stored zero.
                    return 0x0000;
                }
                set
                {
                    MemoryAreaPlugUserParameters2003Bo memory = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;
                    if (memory != null
                        && memory.Vds2465ConnexionPort != value)
                    {
                        memory.Vds2465ConnexionPort = value;
                    }
                }
            }

            #endregion

            #region Vds2465EncryptionKeyNumber

            [ParameterLockingAttribute("Vds2465EncryptionKeyNumberLock", TypeMemoryArea.UserParameters)]
            public ushort Vds2465EncryptionKeyNumber
            {
                get
                {
                    MemoryAreaPlugUserParameters2003Bo memory = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;
                    if (memory != null)
                    {
                        return memory.Vds2465EncryptionKeyNumber;
                    }

                    return 0x0000;
                }
                set
                {
                    MemoryAreaPlugUserParameters2003Bo memory = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;
                    if (memory != null
                        && memory.Vds2465EncryptionKeyNumber != value)
                    {
                        memory.Vds2465EncryptionKeyNumber = value;
                    }
                }
            }

            #endregion

            #region Vds2465EncryptionKey

            [ParameterLockingAttribute("Vds2465EncryptionKeyLock", TypeMemoryArea.UserParameters)]
            public byte[] Vds2465EncryptionKey
            {
                get
                {
                    MemoryAreaPlugUserParameters2003Bo memory = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;
                    if (memory != null)
                    {
                        return memory.Vds2465EncryptionKey;
                    }

                    // The fallback allocates a new array of Vds2465EncryptionKeyLength() bytes on
                    // each read, so callers always get the expected length even when no matching
                    // area is loaded.
                    return new byte[Vds2465EncryptionKeyLength()];
                }
                set
                {
                    MemoryAreaPlugUserParameters2003Bo memory = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;
                    // SequenceEqual compares key contents rather than references, so writing an
                    // equal copy is skipped. A null value, or a null key held by the area, makes
                    // it throw ArgumentNullException.
                    if (memory != null
                        && !memory.Vds2465EncryptionKey.SequenceEqual(value))
                    {
                        memory.Vds2465EncryptionKey = value;
                    }
                }
            }

            #endregion

            #region Vds2465PermanentConnexion

            [ParameterLockingAttribute("Vds2465PermanentConnexionLock", TypeMemoryArea.UserParameters)]
            public AlarmSystemFunctionState Vds2465PermanentConnexion
            {
                get
                {
                    MemoryAreaPlugUserParameters2003Bo memory = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;
                    if (memory != null)
                    {
                        return memory.Vds2465PermanentConnexion;
                    }

                    // Both AlarmSystemFunctionState properties default to Inactive when there is
                    // no matching area.
                    return AlarmSystemFunctionState.Inactive;
                }
                set
                {
                    MemoryAreaPlugUserParameters2003Bo memory = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;
                    if (memory != null
                        && memory.Vds2465PermanentConnexion != value)
                    {
                        memory.Vds2465PermanentConnexion = value;
                    }
                }
            }

            #endregion

            #region IntrusionTransmissionDelay

            [ParameterLockingAttribute("IntrusionTransmissionDelayLock", TypeMemoryArea.UserParameters)]
            public AlarmSystemFunctionState IntrusionTransmissionDelay
            {
                get
                {
                    MemoryAreaPlugUserParameters2003Bo memory = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;
                    if (memory != null)
                    {
                        return memory.IntrusionTransmissionDelay;
                    }

                    return AlarmSystemFunctionState.Inactive;
                }
                set
                {
                    MemoryAreaPlugUserParameters2003Bo memory = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;
                    if (memory != null
                        && memory.IntrusionTransmissionDelay != value)
                    {
                        memory.IntrusionTransmissionDelay = value;
                    }
                }
            }

            #endregion

            #region GSMJammingDetection

            public byte GSMJammingDetection
            {
                get
                {
                    MemoryAreaPlugUserParameters2003Bo memory = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;
                    if (memory != null)
                    {
                        return memory.GSMJammingDetection;
                    }

                    // The GSM jamming value uses the same zero fallback as the other numeric
                    // settings.
                    return 0x00;
                }
                set
                {
                    MemoryAreaPlugUserParameters2003Bo memory = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;
                    if (memory != null
                        && memory.GSMJammingDetection != value)
                    {
                        memory.GSMJammingDetection = value;
                    }
                }
            }

            #endregion

        #endregion

        #region constructors

        public PlugDevice2003Bo(Guid id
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
        /// while index, last login, memory areas and the loaded flag come from the inherited
        /// helpers.
        /// </summary>
        public PlugDevice2003Bo(IDictionary<String, Object> parameters)
            : this(
                Guid.Empty
                , Guid.Empty
                , GetParameterDeviceIndex(parameters)
                , "000000"
                , GetParameterDateLastLogin(parameters)
                , GetParameterMemoryAreas(parameters)
                , GetParameterLoaded(parameters))
        {}

        public PlugDevice2003Bo(PlugDeviceBo device)
            : base(device)
        {}

        #endregion

        #region public methods

        #region Vds2465EncryptionKey

        /// <summary>
        /// This length sizes the key getter's fallback array, and it is read from the memory-area
        /// type, so no loaded area is needed.
        /// </summary>
        public byte Vds2465EncryptionKeyLength()
        {
            return MemoryAreaPlugUserParameters2003Bo.Vds2465EncryptionKeyLength;
        }

        #endregion

        #region Vds2465AlarmAddress

        /// <summary>
        /// The address bounds are read from memory-area constants. Neither GetVds2465AlarmAddress
        /// nor SetVds2465AlarmAddress in this class checks values against them.
        /// </summary>
        public byte Vds2465AlarmAddressMin()
        {
            return MemoryAreaPlugUserParameters2003Bo.Vds2465AlarmAddressMin;
        }

        public byte Vds2465AlarmAddressMax()
        {
            return MemoryAreaPlugUserParameters2003Bo.Vds2465AlarmAddressMax;
        }

        [ParameterLockingAttribute("Vds2465AlarmAddressLock", TypeMemoryArea.UserParameters)]
        public String GetVds2465AlarmAddress(PlugVds2465AlarmAddress vds2465AlarmAddressType)
        {
            // Guarding with IsInfoEnabled skips building the formatted message when Info logging
            // is off. GetType().Name logs the runtime type, which may be a subclass.
            if(m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format("{0} - GetVds2465AlarmAddress called.", GetType().Name));
            }

            MemoryAreaPlugUserParameters2003Bo memory = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;
            if (memory != null)
            {
                // The address type selects which stored address the memory area returns, and with
                // no matching area the result is an empty string rather than null.
                return memory.GetVds2465AlarmAddress(vds2465AlarmAddressType);
            }

            return String.Empty;
        }

        public void SetVds2465AlarmAddress(PlugVds2465AlarmAddress vds2465AlarmAddressType, String value)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(String.Format("{0} - SetVds2465AlarmAddress called.", GetType().Name));
            }

            MemoryAreaPlugUserParameters2003Bo memory = PlugUserParameters as MemoryAreaPlugUserParameters2003Bo;
            // The current address is read first and compared by content, since C# string !=
            // compares text, so an unchanged value is not written back.
            if (memory != null 
                && memory.GetVds2465AlarmAddress(vds2465AlarmAddressType) != value)
            {
                memory.SetVds2465AlarmAddress(vds2465AlarmAddressType, value);
            }
        }
        #endregion

        /// <summary>
        /// Virtual so that derived devices can answer differently; at this level it always returns
        /// true.
        /// </summary>
        public virtual Boolean GetDisplayVds2465AlarmAddressesInsteadOfSecurIp()
        {
            return true;
        }

        /// <summary>
        /// The selector is typed to PlugDevice2003Bo, so lambdas can reach the properties declared
        /// here, for example d =&gt; d.Vds2465ConnexionPort. The resolved member info goes to the
        /// inherited overload.
        /// </summary>
        public ParameterVisibility GetParameterVisibility<TValue>(System.Linq.Expressions.Expression<Func<PlugDevice2003Bo, TValue>> selector)
        {
            return GetParameterVisibility(selector.GetMemberInfo());
        }

        #endregion
    }
}
