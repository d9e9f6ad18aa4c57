using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Relay;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using System;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Relay
{
	/// <summary>
    /// Derived Device for Company 'Braroren' product TWINLOAD Device Type 'Relay' and Device Index '403'.
	/// </summary>
    /// <inheritdoc cref="RelayDevice000Bo"/>
    /// <inheritdoc cref="RelayDevice401Bo"/>
    [TypeDevice(TypeDevice.Relay)]
    [Descriptor(0x0403)]
    public class RelayDevice403Bo : RelayDeviceBo, IRelayDeviceBo
    {
        #region Override properties

        /// <summary>
        /// The INOVA address of the device read from the product XML configuration file, or set to the local INOVA address.
        /// </summary>
        public override string AddressInova
        {
            get
            {
                // Both empty and the "000000" placeholder set by the parameters constructor count
                // as unset.
                if (string.IsNullOrEmpty(base.AddressInova) || base.AddressInova == "000000")
                {
                    // Retrieves the inova address from the configuration file
                    if (Production != null)
                    {
                        // The address is cached into the base value, so later reads skip the
                        // production area; without production data the placeholder is returned as
                        // is.
                        base.AddressInova = BitConverter.ToString(Production.InovaId);
                    }
                }
                // Unlike the 000 model, no leading "0" is forced here, so the hex string is
                // returned exactly as BitConverter formats it.
                return base.AddressInova;
            }
        }

        /// <summary>
        /// The device coded reference read from the product XML configuration file.
        /// </summary>
        public override int CodedReference
        {
            get
            {
                // Production is only set by AssertMemoryBlocksAreCorrectAndUpdated; before that
                // call this returns 0.
                if (Production == null)
                {
                    return 0;
                }
                return Production.RefCode;
            }
        }

        /// <summary>
        /// The device manufacturing date read from the product XML configuration file.
        /// </summary>
        protected override int ManufacturingDate
        {
            get
            {
                // Same rule as CodedReference: 0 until the production area has been mapped.
                if (Production == null)
                {
                    return 0;
                }
                return Production.ManufacturingDate;
            }
        }

        /// <summary>
        /// The device memory map default memory areas configuration. The memory area makes the link between its type and its value.
        /// This collection allows to generate BIG_MEMORY_BLOCK contents for SFQ/SFA commands.
        /// </summary>
        public override IList<TypeMemoryArea> DeviceDefaultMemoryAreas
        {
            get
            {
                // A new list is built on every read, so callers can change it without touching the
                // device; its count is the number of mandatory areas checked by the assertion.
                return new List<TypeMemoryArea>
                {
                    TypeMemoryArea.Production,
                    TypeMemoryArea.UserParameters,
                    TypeMemoryArea.FactoryOptions,
                    TypeMemoryArea.FactoryOptions,
                    TypeMemoryArea.UserParameters
                };
            }
        }

        /// <summary>
        /// Determines if the system must be silent (for inhibition mode) or acoustic warning.
        /// </summary>
        [ParameterLocking("ModeChangeSignalingLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState ModeChangeSignaling
        {
            get
            {
                // Default used when the user parameters area has not been mapped yet.
                if (UserParameters == null)
                {
                    return AlarmSystemFunctionState.Active;
                }
                return UserParameters.ModeChangeSignaling;
            }

            set
            {
                // Setting is ignored with no user parameters area, and an unchanged value is not
                // written again.
                if ((UserParameters != null) && (UserParameters.ModeChangeSignaling != value))
                {
                    UserParameters.ModeChangeSignaling = value;
                }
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
                // This default differs from the other two user parameters, which default to
                // Enabled.
                if (UserParameters == null)
                {
                    return AlarmSystemFunctionState.Inactive;
                }
                return UserParameters.RadioAntiTamperSystem;
            }

            set
            {
                // Ignored when unmapped; written only when the value changes.
                if ((UserParameters != null) && (UserParameters.RadioAntiTamperSystem != value))
                {
                    UserParameters.RadioAntiTamperSystem = value;
                }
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
                if (UserParameters == null)
                {
                    return AlarmSystemFunctionState.Active;
                }
                return UserParameters.InhibitionSelfProtectionMagnetoresistive;
            }

            set
            {
                // Ignored when unmapped; written only when the value changes.
                if ((UserParameters != null) &&
                    (UserParameters.InhibitionSelfProtectionMagnetoresistive != value))
                {
                    UserParameters.InhibitionSelfProtectionMagnetoresistive = value;
                }
            }
        }
        #endregion Override properties

        #region Protected properties

        /// <summary>
        /// The relay's user parameters memory area.
        /// </summary>
        protected MemoryAreaRelayUserParameters403Bo UserParameters { get; set; }

        /// <summary>
        /// The relay's common production memory area.
        /// </summary>
        protected MemoryAreaCommonProduction1Bo Production { get; set; }

        /// <summary>
        /// The relay's factory options memory area.
        /// </summary>
        protected MemoryAreaRelayFactoryOptions401Bo FactoryOptions { get; set; }
        #endregion Protected properties

        #region Override constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayDevice403Bo"/> class. 
        /// Use this constructor for dynamically created instances.
        /// </summary>
        /// <param name="id">The identifier of the device.</param>
        /// <param name="installationId">The identifier of the installation containing the device.</param>
        /// <param name="deviceIndex">The identifier of the device in the installation.</param>
        /// <param name="addressInova">The INOVA address of the device.</param>
        /// <param name="dateLastLogin">The time of the last login on the device.</param>
        /// <param name="memoryAreas">The list of memory areas of the device.</param>
        /// <param name="loaded">Whether the device properties have been loaded from TDS connected device.</param>
        public RelayDevice403Bo(Guid id, Guid installationId, int deviceIndex, string addressInova,
            DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, Boolean loaded)
            : base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="RelayDevice403Bo"/> class. 
        /// Use this constructor to build a new relay device.
        /// </summary>
        /// <param name="parameters">The device parameters</param>
        public RelayDevice403Bo(IDictionary<string, object> parameters)
            : this(Guid.Empty,
                Guid.Empty,
                GetParameterDeviceIndex(parameters),
                "000000",
                GetParameterDateLastLogin(parameters),
                GetParameterMemoryAreas(parameters),
                GetParameterLoaded(parameters))
        {
        }

        /// <summary>
        /// Clone a device
        /// </summary>
        /// <param name="device">The device infos of the originating slot used to create the new value for this slot</param>
        public RelayDevice403Bo(RelayDeviceBo device)
            : base(device)
        {
        }

        #endregion Override constructors

        #region Protected operations

        /// <summary>
        /// Assert that device properties mapped with memory blocks are correct and up to date
        /// </summary>
        /// <exception cref="DeviceException">The device is not correctly configured</exception>
        protected override void AssertMemoryBlocksAreCorrectAndUpdated()
        {
            // Base checks run first, so a failure there stops before any mapping here.
            base.AssertMemoryBlocksAreCorrectAndUpdated();
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - AssertMemoryBlocksAreCorrectAndUpdated called.");
            }
            MemoryAreaBo memoryArea;
            var typeDevice = TypeDevice.Relay;
            // Optional areas are not counted, so this checks the mandatory count against
            // DeviceDefaultMemoryAreas; different areas with the same count still pass and fail
            // later by key.
            if (MemoryBlocks.Keys.Where(x => !x.IsOptional(TypeDevice.Relay)).Count() !=
                DeviceDefaultMemoryAreas.Count)
            {
                // do not apply to optionals memory zones (but included to mandatory ones)!
                var errorMessage = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The property 'MemoryBlocks' does not match the expected size.";
                m_Logger.Error(errorMessage);
                throw new DeviceException("The property 'MemoryBlocks' does not match the expected size.");
            }

            var memTypeUt = TypeMemoryArea.UserParameters;
            if (MemoryBlocks.TryGetValue(memTypeUt, out memoryArea))
            {
                // Lvu is replaced by its versioned form and cached as UserParameters, so the
                // dictionary and the property share one object. The cast throws if the versioned
                // area is of another type.
                MemoryBlocks[memTypeUt] = UserParameters = (MemoryAreaRelayUserParameters403Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryArea, memTypeUt, memoryArea.Loaded);
            }
            else
            {
                // A missing area throws instead of leaving UserParameters null, where its
                // properties would fall back to defaults and drop writes.
                var errorMessage = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'UserParameters' memory area does not exist.";
                m_Logger.Error(errorMessage);
                throw new DeviceException("The expected 'UserParameters' memory area does not exist.");
            }
            
            //
            // "Dvu" memory zone
            //
            var memTypeDvu = TypeMemoryArea.FactoryOptions;
            if (MemoryBlocks.TryGetValue(memTypeDvu, out memoryArea))
            {
                // Dvu holds the factory options and is the area named by the ParameterLocking
                // attributes on the parameters above.
                MemoryBlocks[memTypeDvu] = FactoryOptions = (MemoryAreaRelayFactoryOptions401Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryArea, memTypeDvu, memoryArea.Loaded);
            }
            else
            {
                var errorMessage = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'FactoryOptions' memory area does not exist.";
                m_Logger.Error(errorMessage);
                throw new DeviceException("The expected 'FactoryOptions' memory area does not exist.");
            }

            var memTypeF = TypeMemoryArea.Production;
            if (MemoryBlocks.TryGetValue(memTypeF, out memoryArea))
            {
                // Mapping F sets Production, which AddressInova, CodedReference and
                // ManufacturingDate read.
                MemoryBlocks[memTypeF] = Production = (MemoryAreaCommonProduction1Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryArea, memTypeF, memoryArea.Loaded);
            }
            else
            {
                var errorMessage = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'Production' memory area does not exist.";
                m_Logger.Error(errorMessage);
                throw new DeviceException("The expected 'Production' memory area does not exist.");
            }
        }

        #endregion Protected operations

        #region Override operations

        /// <summary>
        /// Gets the exposition visibility of a specific parameter for this version of the device.
        /// </summary>
        /// <typeparam name="TValue">Type of parameter value</typeparam>
        /// <param name="selector">Selector to retrieve the parameter</param>
        /// <returns>Exposition visibility of the parameter</returns>
        public new ParameterVisibility GetParameterVisibility<TValue>(Expression<Func<RelayDevice403Bo, TValue>> selector)
        {
            // This hides the base generic overload so selectors can name members only found on
            // this class.
            return base.GetParameterVisibility(ObjectUtils.GetMemberInfo(selector));
        }

        #endregion Override operations
    }
}
