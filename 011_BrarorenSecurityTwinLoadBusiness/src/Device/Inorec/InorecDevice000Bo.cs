using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Inorec;
using System.Reflection;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Inorec;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Inorec
{
	/// <summary>
	/// Derived Device for Company 'Braroren' product TWINLOAD Device Type 'Inorec' and Device Index '000'.
	/// </summary>
    /// <inheritdoc cref="IInorecDeviceBo"/>
    /// <inheritdoc cref="InorecDeviceBo"/>
    [TypeDevice(TypeDevice.Inorec)]
    [Descriptor(0x0000)]
    public sealed class InorecDevice000Bo : InorecDeviceBo, IInorecDeviceBo
    {
		#region Override properties

        /// <summary>
        /// Determines when the acknowledgment report of a remote control is enabled.
        /// </summary>
        [ParameterLocking("AcknowledgmentReportLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState AcknowledgmentReport
        {
            // Older model: every parameter returns a fixed default and no memory area is read.
            get
            {
                return AlarmSystemFunctionState.Active;
            }

            set
            {
                // Writes go to the base handler for deprecated devices, keyed by the accessor's
                // method name, e.g. "set_AcknowledgmentReport".
                base.SetParameterForDeprecatedDevice(MethodInfo.GetCurrentMethod().Name, value);
            }
        }

        /// <summary>
        /// Determines when the radio anti-tamper system is enabled.
        /// </summary>
        [ParameterLocking("RadioAntiTamperSystemLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState RadioAntiTamperSystem
        {
            get
            {
                return AlarmSystemFunctionState.Active;
            }

            set
            {
                base.SetParameterForDeprecatedDevice(MethodInfo.GetCurrentMethod().Name, value);
            }
        }

        /// <summary>
        /// Determines if the dual band is enabled or not.
        /// </summary>
        [ParameterLocking("DualBandControlLock", TypeMemoryArea.FactoryOptions)]
        public DualBandControlType DualBandControl
        {
            get
            {
                return DualBandControlType.SingleBandControl;
            }

            set
            {
                base.SetParameterForDeprecatedDevice(MethodInfo.GetCurrentMethod().Name, value);
            }
        }

        /// <summary>
        /// Determines if the switchover by the radio contact is enabled.
        /// </summary>
        [ParameterLocking("LineSwitchingRTCLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState LineSwitchingRTC
        {
            get
            {
                return AlarmSystemFunctionState.Inactive;
            }

            set
            {
                base.SetParameterForDeprecatedDevice(MethodInfo.GetCurrentMethod().Name, value);
            }
        }

        /// <summary>
        /// Determines if the self-protection magnetoresistive sensor is active.
        /// </summary>
        [ParameterLocking("InhibitionSelfProtectionMagnetoresistiveLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState InhibitionSelfProtectionMagnetoresistive
        {
            get
            {
                return AlarmSystemFunctionState.Inactive;
            }

            set
            {
                base.SetParameterForDeprecatedDevice(MethodInfo.GetCurrentMethod().Name, value);
            }
        }

        /// <summary>
        /// Gets or sets the INOREC relay 1 configuration.
        /// </summary>
        [ParameterLocking("RelayConfiguration1Lock", TypeMemoryArea.FactoryOptions)]
        public InorecRelayConfiguration RelayConfiguration1
        {
            get
            {
                // Always null, because GetRelayConfiguration returns no configuration for this
                // model.
                return GetRelayConfiguration(InorecRelayNumber.Relay1);
            }

            set
            {
                base.SetParameterForDeprecatedDevice(MethodInfo.GetCurrentMethod().Name, value);
            }
        }

        /// <summary>
        /// Gets or sets the INOREC relay 2 configuration.
        /// </summary>
        [ParameterLocking("RelayConfiguration2Lock", TypeMemoryArea.FactoryOptions)]
        public InorecRelayConfiguration RelayConfiguration2
        {
            get
            {
                return GetRelayConfiguration(InorecRelayNumber.Relay2);
            }

            set
            {
                base.SetParameterForDeprecatedDevice(MethodInfo.GetCurrentMethod().Name, value);
            }
        }

        /// <summary>
        /// Gets or sets the INOREC relay 3 configuration.
        /// </summary>
        [ParameterLocking("RelayConfiguration3Lock", TypeMemoryArea.FactoryOptions)]
        public InorecRelayConfiguration RelayConfiguration3
        {
            get
            {
                return GetRelayConfiguration(InorecRelayNumber.Relay3);
            }

            set
            {
                base.SetParameterForDeprecatedDevice(MethodInfo.GetCurrentMethod().Name, value);
            }
        }

        /// <summary>
        /// Gets or sets the INOREC relay 4 configuration.
        /// </summary>
        [ParameterLocking("RelayConfiguration4Lock", TypeMemoryArea.FactoryOptions)]
        public InorecRelayConfiguration RelayConfiguration4
        {
            get
            {
                return GetRelayConfiguration(InorecRelayNumber.Relay4);
            }

            set
            {
                base.SetParameterForDeprecatedDevice(MethodInfo.GetCurrentMethod().Name, value);
            }
        }

        /// <summary>
        /// Gets or sets the INOREC relay 5 configuration.
        /// </summary>
        [ParameterLocking("RelayConfiguration5Lock", TypeMemoryArea.FactoryOptions)]
        public InorecRelayConfiguration RelayConfiguration5
        {
            get
            {
                return GetRelayConfiguration(InorecRelayNumber.Relay5);
            }

            set
            {
                base.SetParameterForDeprecatedDevice(MethodInfo.GetCurrentMethod().Name, value);
            }
        }

        /// <summary>
        /// Gets or sets the INOREC relay 6 configuration.
        /// </summary>
        [ParameterLocking("RelayConfiguration6Lock", TypeMemoryArea.FactoryOptions)]
        public InorecRelayConfiguration RelayConfiguration6
        {
            get
            {
                return GetRelayConfiguration(InorecRelayNumber.Relay6);
            }

            set
            {
                base.SetParameterForDeprecatedDevice(MethodInfo.GetCurrentMethod().Name, value);
            }
        }

        /// <summary>
        /// Gets or sets the INOREC relay 7 configuration.
        /// </summary>
        [ParameterLocking("RelayConfiguration7Lock", TypeMemoryArea.FactoryOptions)]
        public InorecRelayConfiguration RelayConfiguration7
        {
            get
            {
                return GetRelayConfiguration(InorecRelayNumber.Relay7);
            }

            set
            {
                base.SetParameterForDeprecatedDevice(MethodInfo.GetCurrentMethod().Name, value);
            }
        }

        /// <summary>
        /// Gets or sets the INOREC relay 8 configuration.
        /// </summary>
        [ParameterLocking("RelayConfiguration8Lock", TypeMemoryArea.FactoryOptions)]
        public InorecRelayConfiguration RelayConfiguration8
        {
            get
            {
                return GetRelayConfiguration(InorecRelayNumber.Relay8);
            }

            set
            {
                base.SetParameterForDeprecatedDevice(MethodInfo.GetCurrentMethod().Name, value);
            }
        }
        #endregion Override properties

        #region Override constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceBo"/> class. 
        /// Use this constructor for dynamically created instances.
        /// </summary>
        /// <param name="id">The identifier of the device.</param>
        /// <param name="installationId">The identifier of the installation containing the device.</param>
        /// <param name="deviceIndex">The identifier of the device in the installation.</param>
        /// <param name="addressInova">The INOVA address of the device.</param>
        /// <param name="dateLastLogin">The time of the last login on the deviceBo.</param>
        /// <param name="memoryAreas">The list of memory areas of the device.</param>
        /// <param name="loaded">Whether the device properties have been loaded from TDS connected device.</param>
        public InorecDevice000Bo(Guid id, Guid installationId, int deviceIndex, string addressInova,
            DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, Boolean loaded)
            : base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InorecDevice000Bo"/> class. 
        /// Use this constructor to build a new Inorec device.
        /// </summary>
        /// <param name="parameters">The device parameters</param>
        public InorecDevice000Bo(IDictionary<string, object> parameters) : this(Guid.Empty,
            Guid.Empty,
            GetParameterDeviceIndex(parameters),
            "000000",
            GetParameterDateLastLogin(parameters),
            GetParameterMemoryAreas(parameters),
            GetParameterLoaded(parameters))
        {
            // The alarm system is optional; without it the address stays "000000".
            var alarmSystem = GetParameterAlarmSystem(parameters) as IAlarmSystemDeviceBo;
            if (alarmSystem != null)
            {
                // A null id leaves the "000000" address, while the date and reference are still
                // read.
                var inovaIndex = alarmSystem.GetConnectedInorecInovaId(DeviceIndex);
                if (inovaIndex != null)
                {
                    // Gives dash-separated hex, e.g. bytes 1A 2B 3C become "1A-2B-3C".
                    AddressInova = BitConverter.ToString(inovaIndex);
                    if (AddressInova.StartsWith("0") == false)
                    {
                        // Forces a leading "0" by replacing the first character: "1A-2B-3C"
                        // becomes "0A-2B-3C".
                        AddressInova = "0" + AddressInova.Substring(1, AddressInova.Length - 1);
                    }
                }
                // Read by the same device index as the address.
                ManufacturingDate = alarmSystem.GetConnectedInorecManufacturingDate(DeviceIndex);
                CodedReference = alarmSystem.GetConnectedInorecRefCode(DeviceIndex);
            }
        }

        /// <summary>
        /// Clone a device
        /// </summary>
        /// <param name="device">The device infos of the originating slot used to create the new value for this slot</param>
        public InorecDevice000Bo(InorecDeviceBo device)
            : base(device)
        {
        }
        #endregion Override constructors

        #region Operations

        /// <summary>
        /// Gets the relay configuration specified in parameter.
        /// </summary>
        /// <param name="relayNumber">The relay number to read the configuration from</param>
        /// <returns>The INOREC relay configuration.</returns>
        public InorecRelayConfiguration GetRelayConfiguration(InorecRelayNumber relayNumber)
        {
            // Logs the call but returns no configuration.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetRelayConfiguration called.");
            }
            return null;
        }

        /// <summary>
        /// Gets the exposition visibility of a specific parameter for this version of the device.
        /// </summary>
        /// <typeparam name="TValue">Type of parameter value</typeparam>
        /// <param name="selector">Selector to retrieve the parameter</param>
        /// <returns>Exposition visibility of the parameter</returns>
        public ParameterVisibility GetParameterVisibility<TValue>(Expression<Func<InorecDevice502Bo, TValue>> selector)
        {
            // Every parameter is reported hidden for this model, whatever the selector picks.
            return ParameterVisibility.NotVisible;
        }
        #endregion Operations

        #region Protected operations

        /// <summary>
        /// Assert that device properties mapped with memory blocks are correct and up to date
        /// </summary>
        /// <exception cref="DeviceException">The device is not correctly configured</exception>
        protected override void AssertMemoryBlocksAreCorrectAndUpdated()
        {
        }
        #endregion Protected operations
    }
}
