/*
 * Models one Inorec device variant on top of InorecDeviceBo and exposes its settings as properties
 * backed by typed memory areas. AssertMemoryBlocksAreCorrectAndUpdated first checks that
 * MemoryBlocks holds the expected number of non-optional areas. It then replaces each of the four
 * expected entries with a versioned, typed instance from DeviceUtils.GetVersionedMemoryArea and
 * caches that instance in the matching protected property. While those properties are null,
 * parameter getters return fixed defaults and setters do nothing. The relay properties route
 * through GetRelayConfiguration and SetRelayConfiguration, which write only when the new value
 * differs from the current one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Inorec;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Inorec;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Inorec;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Inorec
{
    [TypeDevice(TypeDevice.Inorec)]
    [Descriptor(1282)]
    public class InorecDevice502Bo : InorecDeviceBo, IInorecDeviceBo, IDeviceBo
    {
        /// <summary>
        /// Lazily fills in the address from the Production area. The resolved value is written back
        /// to the base property, so later reads return it directly.
        /// </summary>
        public override string AddressInova
        {
            get
            {
                // When the device is generic.
                if (string.IsNullOrEmpty(base.AddressInova) || base.AddressInova == "000000")
                {
                    // With no Production area yet, the placeholder address is returned unchanged
                    // and resolution is retried on the next read.
                    if (Production != null)
                        base.AddressInova = BitConverter.ToString(Production.InovaId);
                }

                return base.AddressInova;
            }
        }

        /// <summary>
        /// Returns 0 until AssertMemoryBlocksAreCorrectAndUpdated has assigned Production.
        /// </summary>
        public override int CodedReference
        {
            get
            {
                if (Production == null)
                    return 0;

                return Production.RefCode;
            }
        }

        /// <summary>
        /// Same rule as CodedReference: 0 while Production is null.
        /// </summary>
        protected override int ManufacturingDate
        {
            get
            {
                if (Production == null)
                    return 0;

                return Production.ManufacturingDate;
            }
        }

        #region MemoryAreas

        /// <summary>
        /// A new list is built on each read, so callers that modify it do not affect the device.
        /// Its Count of 4 is the number of non-optional areas that
        /// AssertMemoryBlocksAreCorrectAndUpdated requires.
        /// </summary>
        public override IList<TypeMemoryArea> DeviceDefaultMemoryAreas
        {
            get
            {
                return new List<TypeMemoryArea>
                {
                    TypeMemoryArea.UserParameters,
                    TypeMemoryArea.Learning,
                    TypeMemoryArea.FactoryOptions,
                    TypeMemoryArea.Production
                };
            }
        }

        /// <summary>
        /// Each typed area property is assigned the same instance that is stored back into
        /// MemoryBlocks. Edits made through a property therefore land in the dictionary entry.
        /// </summary>
        protected MemoryAreaInorecUserParameters502Bo UserParameters { get; set; }

        protected MemoryAreaInorecLearning500Bo Learning { get; set; }

        protected MemoryAreaInorecFactoryOptions501Bo FactoryOptions { get; set; }

        protected MemoryAreaCommonProduction1Bo Production { get; set; }

        #endregion

        #region Parameters

        /// <summary>
        /// When UserParameters is null, the getter reports Active and the setter is a no-op. The
        /// setter skips equal values, so the memory area's setter runs only on real changes. The
        /// other parameters follow the same pattern with their own defaults.
        /// </summary>
        [ParameterLocking("AcknowledgmentReportLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState AcknowledgmentReport
        {
            get
            {
                return UserParameters == null ? AlarmSystemFunctionState.Active : UserParameters.AcknowledgmentReport;
            }

            set
            {
                if (UserParameters != null && UserParameters.AcknowledgmentReport != value)
                    UserParameters.AcknowledgmentReport = value;
            }
        }

        /// <summary>
        /// Defaults to Inactive when UserParameters is null, unlike AcknowledgmentReport, which
        /// defaults to Active.
        /// </summary>
        [ParameterLocking("RadioAntiTamperSystemLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState RadioAntiTamperSystem
        {
            get
            {
                return UserParameters == null ? AlarmSystemFunctionState.Inactive : UserParameters.RadioAntiTamperSystem;
            }

            set
            {
                if (UserParameters != null && UserParameters.RadioAntiTamperSystem != value)
                    UserParameters.RadioAntiTamperSystem = value;
            }
        }

        /// <summary>
        /// Defaults to SingleBandControl while the UserParameters area is absent.
        /// </summary>
        [ParameterLocking("DualBandControlLock", TypeMemoryArea.FactoryOptions)]
        public DualBandControlType DualBandControl
        {
            get
            {
                return UserParameters == null ? DualBandControlType.SingleBandControl : UserParameters.DualBandControl;
            }

            set
            {
                if (UserParameters != null && UserParameters.DualBandControl != value)
                    UserParameters.DualBandControl = value;
            }
        }

        [ParameterLocking("LineSwitchingRTCLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState LineSwitchingRTC
        {
            get
            {
                return UserParameters == null ? AlarmSystemFunctionState.Inactive : UserParameters.LineSwitchingRTC;
            }

            set
            {
                if (UserParameters != null && UserParameters.LineSwitchingRTC != value)
                    UserParameters.LineSwitchingRTC = value;
            }
        }

        /// <summary>
        /// Defaults to Active while UserParameters is null.
        /// </summary>
        [ParameterLocking("InhibitionSelfProtectionMagnetoresistiveLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState InhibitionSelfProtectionMagnetoresistive
        {
            get
            {
                return UserParameters == null ? AlarmSystemFunctionState.Active : UserParameters.InhibitionSelfProtectionMagnetoresistive;
            }

            set
            {
                if (UserParameters != null && UserParameters.InhibitionSelfProtectionMagnetoresistive != value)
                    UserParameters.InhibitionSelfProtectionMagnetoresistive = value;
            }
        }

        /// <summary>
        /// Relays 1 to 8 each delegate to the shared helpers with their own relay number. They read
        /// null and ignore writes while UserParameters is null.
        /// </summary>
        [ParameterLocking("RelayConfiguration1Lock", TypeMemoryArea.FactoryOptions)]
        public InorecRelayConfiguration RelayConfiguration1
        {
            get { return GetRelayConfiguration(InorecRelayNumber.Relay1); }
            set { SetRelayConfiguration(InorecRelayNumber.Relay1, value); }
        }

        [ParameterLocking("RelayConfiguration2Lock", TypeMemoryArea.FactoryOptions)]
        public InorecRelayConfiguration RelayConfiguration2
        {
            get { return GetRelayConfiguration(InorecRelayNumber.Relay2); }
            set { SetRelayConfiguration(InorecRelayNumber.Relay2, value); }
        }

        [ParameterLocking("RelayConfiguration3Lock", TypeMemoryArea.FactoryOptions)]
        public InorecRelayConfiguration RelayConfiguration3
        {
            get { return GetRelayConfiguration(InorecRelayNumber.Relay3); }
            set { SetRelayConfiguration(InorecRelayNumber.Relay3, value); }
        }

        [ParameterLocking("RelayConfiguration4Lock", TypeMemoryArea.FactoryOptions)]
        public InorecRelayConfiguration RelayConfiguration4
        {
            get { return GetRelayConfiguration(InorecRelayNumber.Relay4); }
            set { SetRelayConfiguration(InorecRelayNumber.Relay4, value); }
        }

        [ParameterLocking("RelayConfiguration5Lock", TypeMemoryArea.FactoryOptions)]
        public InorecRelayConfiguration RelayConfiguration5
        {
            get { return GetRelayConfiguration(InorecRelayNumber.Relay5); }
            set { SetRelayConfiguration(InorecRelayNumber.Relay5, value); }
        }

        [ParameterLocking("RelayConfiguration6Lock", TypeMemoryArea.FactoryOptions)]
        public InorecRelayConfiguration RelayConfiguration6
        {
            get { return GetRelayConfiguration(InorecRelayNumber.Relay6); }
            set { SetRelayConfiguration(InorecRelayNumber.Relay6, value); }
        }

        [ParameterLocking("RelayConfiguration7Lock", TypeMemoryArea.FactoryOptions)]
        public InorecRelayConfiguration RelayConfiguration7
        {
            get { return GetRelayConfiguration(InorecRelayNumber.Relay7); }
            set { SetRelayConfiguration(InorecRelayNumber.Relay7, value); }
        }

        [ParameterLocking("RelayConfiguration8Lock", TypeMemoryArea.FactoryOptions)]
        public InorecRelayConfiguration RelayConfiguration8
        {
            get { return GetRelayConfiguration(InorecRelayNumber.Relay8); }
            set { SetRelayConfiguration(InorecRelayNumber.Relay8, value); }
        }

        #endregion

        public InorecDevice502Bo(
            Guid id,
            Guid installationId,
            int deviceIndex,
            string addressInova,
            DateTime dateLastLogin,
            IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas,
            bool loaded)
            : base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded)
        {
        }

        /// <summary>
        /// Builds a device from a parameter dictionary. Both ids are Guid.Empty and the address is
        /// the "000000" placeholder that AddressInova later replaces from the Production area.
        /// </summary>
        public InorecDevice502Bo(IDictionary<string, object> parameters)
            : this(
                Guid.Empty,
                Guid.Empty,
                DeviceBo.GetParameterDeviceIndex(parameters),
                "000000",
                DeviceBo.GetParameterDateLastLogin(parameters),
                DeviceBo.GetParameterMemoryAreas(parameters),
                DeviceBo.GetParameterLoaded(parameters))
        {
        }

        /// <summary>
        /// Builds this variant from an existing InorecDeviceBo through the base copy constructor.
        /// </summary>
        public InorecDevice502Bo(InorecDeviceBo device)
            : base(device)
        {
        }

        /// <summary>
        /// Public so callers can query a relay by number. Returns null when the UserParameters area
        /// has not been assigned.
        /// </summary>
        public InorecRelayConfiguration GetRelayConfiguration(InorecRelayNumber relayNumber)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - GetRelayConfiguration called.");

            if (UserParameters == null)
                return null;

            return UserParameters.GetRelayConfiguration(relayNumber);
        }

        /// <summary>
        /// Private; reached only through the RelayConfiguration1 to RelayConfiguration8 setters.
        /// </summary>
        private void SetRelayConfiguration(InorecRelayNumber relayNumber, InorecRelayConfiguration relayConfiguration)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - SetRelayConfiguration called.");

            if (UserParameters != null)
            {
                // This two-argument Equals is the static object.Equals. It is true when both
                // values are null or when the current value's Equals accepts the new one, so an
                // equal configuration causes no write.
                if (!Equals(GetRelayConfiguration(relayNumber), relayConfiguration))
                    UserParameters.SetRelayConfiguration(relayNumber, relayConfiguration);
            }
        }

        /// <summary>
        /// The base checks run first, then this variant's own checks and its area resolution.
        /// </summary>
        protected override void AssertMemoryBlocksAreCorrectAndUpdated()
        {
            base.AssertMemoryBlocksAreCorrectAndUpdated();

            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - AssertMemoryBlocksAreCorrectAndUpdated called.");

            // Asserts their is the expected number of MemoryAreas.
            if (MemoryBlocks.Keys.Count(x => !x.IsOptional()) != DeviceDefaultMemoryAreas.Count)
            {
                string message = String.Format(
                    "{0} - Method AssertMemoryBlocksAreCorrectAndUpdated " +
                    "- The property 'MemoryBlocks' does not match the expected size.",
                    GetType().Name);
                m_Logger.Error(message);
                throw new DeviceException("The property 'MemoryBlocks' does not match the expected size.");
            }

            MemoryAreaBo memoryArea;
            // Passed to the factory together with the area type, so the correct versioned class
            // can be chosen.
            const TypeDevice typeDevice = TypeDevice.Inorec;

            TypeMemoryArea memoryAreaType = TypeMemoryArea.UserParameters;
            // The factory result is cast to the concrete area class, so a result of another type
            // throws InvalidCastException. The current Loaded flag is handed on to the
            // replacement.
            if (MemoryBlocks.TryGetValue(memoryAreaType, out memoryArea))
                MemoryBlocks[memoryAreaType] = UserParameters =
                    // ReSharper disable once PossibleNullReferenceException
                    (MemoryAreaInorecUserParameters502Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryArea, memoryAreaType, memoryArea.Loaded);
            else
            {
                // A missing required area is logged with the class name and raised as a
                // DeviceException. Areas resolved before the failure stay assigned.
                string message = String.Format(
                    "{0} - Method AssertMemoryBlocksAreCorrectAndUpdated " +
                    "- The expected 'UserParameters' memory area does not exist.",
                    GetType().Name);
                m_Logger.Error(message);
                throw new DeviceException("The expected 'UserParameters' memory area does not exist.");
            }

            // Same resolution step for the Learning area.
            memoryAreaType = TypeMemoryArea.Learning;
            if (MemoryBlocks.TryGetValue(memoryAreaType, out memoryArea))
                MemoryBlocks[memoryAreaType] = Learning =
                    // ReSharper disable once PossibleNullReferenceException
                    (MemoryAreaInorecLearning500Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryArea, memoryAreaType, memoryArea.Loaded);
            else
            {
                string message = String.Format(
                    "{0} - Method AssertMemoryBlocksAreCorrectAndUpdated " +
                    "- The expected 'Learning' memory area does not exist.",
                    GetType().Name);
                m_Logger.Error(message);
                throw new DeviceException("The expected 'Learning' memory area does not exist.");
            }

            // Same step for FactoryOptions, the area named by every ParameterLocking attribute in
            // this class.
            memoryAreaType = TypeMemoryArea.FactoryOptions;
            if (MemoryBlocks.TryGetValue(memoryAreaType, out memoryArea))
                MemoryBlocks[memoryAreaType] = FactoryOptions =
                    // ReSharper disable once PossibleNullReferenceException
                    (MemoryAreaInorecFactoryOptions501Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryArea, memoryAreaType, memoryArea.Loaded);
            else
            {
                string message = String.Format(
                    "{0} - Method AssertMemoryBlocksAreCorrectAndUpdated " +
                    "- The expected 'FactoryOptions' memory area does not exist.",
                    GetType().Name);
                m_Logger.Error(message);
                throw new DeviceException("The expected 'FactoryOptions' memory area does not exist.");
            }

            // Production comes last. Once it is assigned, AddressInova, CodedReference and
            // ManufacturingDate stop returning their fallbacks.
            memoryAreaType = TypeMemoryArea.Production;
            if (MemoryBlocks.TryGetValue(memoryAreaType, out memoryArea))
                MemoryBlocks[memoryAreaType] = Production =
                    // ReSharper disable once PossibleNullReferenceException
                    (MemoryAreaCommonProduction1Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryArea, memoryAreaType, memoryArea.Loaded);
            else
            {
                string message = String.Format(
                    "{0} - Method AssertMemoryBlocksAreCorrectAndUpdated " +
                    "- The expected 'Production' memory area does not exist.",
                    GetType().Name);
                m_Logger.Error(message);
                throw new DeviceException("The expected 'Production' memory area does not exist.");
            }
        }

        /// <summary>
        /// Accepts a property selector such as d =&gt; d.RelayConfiguration3.
        /// ObjectUtils.GetMemberInfo turns it into member info, and the overload that takes member
        /// info decides the visibility.
        /// </summary>
        public ParameterVisibility GetParameterVisibility<TValue>(System.Linq.Expressions.Expression<Func<InorecDevice502Bo, TValue>> selector)
        {
            return GetParameterVisibility(ObjectUtils.GetMemberInfo(selector));
        }
    }
}
