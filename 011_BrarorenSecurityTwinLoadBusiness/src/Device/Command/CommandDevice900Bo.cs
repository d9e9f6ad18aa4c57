/*
 * Models a command device that keeps the behaviour of CommandDevice601Bo and adds two user
 * parameters, both stored in a MemoryAreaCommandUserParameters900Bo held in UserParameters.
 * AssertMemoryBlocksAreCorrectAndUpdated runs the base check first. It then compares the number of
 * non-optional memory-area keys with DeviceDefaultMemoryAreas.Count and replaces each of six
 * required areas with a versioned copy, storing it both in MemoryBlocks and in the matching typed
 * property. The two new properties only read or write data when UserParameters is the 900
 * user-parameter type, which a successful run of that method guarantees through its cast.
 * GetParameterVisibility turns a lambda selector into member info and passes it to the member-info
 * overload.
 */
namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Command
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Command;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
    using CommandDeviceBo = Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device.CommandDeviceBo;

    /// <summary>
    /// The business object corresponding to the 900 command device specified in the doors API, in client.
    /// </summary>
    [TypeDevice(TypeDevice.Command)]
    [Descriptor(0x0900)]
    [FilterPrincipalFirmware(".Gate")]
    public class CommandDevice900Bo : CommandDevice601Bo
    {
        #region "Public"

        #region "Properties"

        /// <inheritdoc />
        public override bool IsGateExtendedDisplay => true;

        /// <summary>
        /// Gets or sets a value indicating whether the 'Backlight On Ir Detection' parameter is enabled in the commandDeviceBo.
        /// </summary>
        [ParameterLocking("BacklightOnIrDetectionLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState BacklightOnIrDetection
        {
            get
            {
                // When UserParameters is null or holds a different user-parameter type, the getter
                // returns Inactive instead of throwing.
                return (UserParameters as MemoryAreaCommandUserParameters900Bo)?.BacklightOnIrDetection ?? AlarmSystemFunctionState.Inactive;
            }

            set
            {
                // A failed cast makes the setter a silent no-op, so a value written before the 900
                // area is in place is lost.
                var item = UserParameters as MemoryAreaCommandUserParameters900Bo;
                // The assignment is skipped when the stored value already equals the new one, so
                // an unchanged value never reaches the area's setter.
                if (item != null && item.BacklightOnIrDetection != value)
                {
                    item.BacklightOnIrDetection = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the 'Normal Mode Vocale Language' parameter is enabled in the commandDeviceBo.
        /// </summary>
        [ParameterLocking("NormalModeVocaleLanguageActivationLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState NormalModeVocaleLanguageActivation
        {
            get
            {
                // Uses the same Inactive fallback as BacklightOnIrDetection when the area is
                // missing or of another type.
                return (UserParameters as MemoryAreaCommandUserParameters900Bo)?.NormalModeVocaleLanguageActivation ?? AlarmSystemFunctionState.Inactive;
            }

            set
            {
                var item = UserParameters as MemoryAreaCommandUserParameters900Bo;
                // As with BacklightOnIrDetection, a missing area or an equal value leaves the
                // memory area untouched.
                if (item != null && item.NormalModeVocaleLanguageActivation != value)
                {
                    item.NormalModeVocaleLanguageActivation = value;
                }
            }
        }
        #endregion

        #region "Constructor - Finalize"

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandDevice900Bo"/> class.
        /// </summary>
        /// <param name="id">The identifier of the device in the API.</param>
        /// <param name="installationId">The installation identifier of the device in the API.</param>
        /// <param name="deviceIndex">The index of the device in the API.</param>
        /// <param name="addressInova">The inova address of the device in the API.</param>
        /// <param name="dateLastLogin">The last login date of the device in the API.</param>
        /// <param name="memoryAreas">The memory areas in the API.</param>
        /// <param name="loaded">A value indicating whether the memory areas were loaded.</param>
        public CommandDevice900Bo(Guid id, Guid installationId, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded)
            : base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandDevice900Bo"/> class.
        /// </summary>
        /// <param name="parameters">The the non-default constructor parameters dictionary.</param>
        public CommandDevice900Bo(IDictionary<string, object> parameters)
            : this(
                Guid.Empty,
                Guid.Empty,
                GetParameterDeviceIndex(parameters),
                "000000",
                GetParameterDateLastLogin(parameters),
                GetParameterMemoryAreas(parameters),
                GetParameterLoaded(parameters))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandDevice900Bo"/> class.
        /// </summary>
        /// <param name="device">The device to copy.</param>
        public CommandDevice900Bo(CommandDeviceBo device)
            : base(device)
        {
        }

        #endregion
        #endregion

        #region "Protected"

        /// <inheritdoc />
        protected override void AssertMemoryBlocksAreCorrectAndUpdated()
        {
            // The base check runs first. The assignments below then set the typed properties for
            // these six areas, so the 900-specific types are the ones left in place.
            base.AssertMemoryBlocksAreCorrectAndUpdated();

            #region "Log"

            // The guard skips building the interpolated message when info logging is off.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info($"{GetType().Name} - {nameof(AssertMemoryBlocksAreCorrectAndUpdated)} called.");
            }

            #endregion

            #region "Update memory areas"

            MemoryAreaBo memoryArea;
            // Every optional-area check and versioning call below uses Command as the device type.
            var typeDevice = TypeDevice.Command;

            // MemoryBlocks size            
            if (MemoryBlocks.Keys.Count(x => !EnumHelperTypeMemoryArea.IsOptional(x, typeDevice)) != DeviceDefaultMemoryAreas.Count)
            {
                // Reached when the count of non-optional keys differs from the default set. For
                // example, with six default areas and MemoryBlocks holding those six plus one
                // optional area, the count is 6 and the check passes. Dropping a required area
                // gives 5 and throws. An equal count does not prove that the right keys are
                // present, which is why each area is also looked up one by one below.
                var message = $"{GetType().Name} - Method {nameof(AssertMemoryBlocksAreCorrectAndUpdated)} - The property '{nameof(MemoryBlocks)}' does not match the expected size.";
                m_Logger.Error(message);
                // The thrown message leaves out the type name that the logged message carries.
                throw new DeviceException($"The property '{nameof(MemoryBlocks)}' does not match the expected size.");
            }

            // AccessCodes - perform versioning if data is available
            var typeMemoryArea = TypeMemoryArea.AccessCodes;
            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
            {
                // The chained assignment puts the same versioned object into MemoryBlocks and into
                // AccessCodes. Passing memoryArea.Loaded lets versioning depend on whether data
                // was read. The direct cast throws if DeviceUtils returns another type, unlike the
                // as-casts in the properties.
                MemoryBlocks[typeMemoryArea] = AccessCodes = (MemoryAreaCommandAccessCodes603Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryArea, typeMemoryArea, memoryArea.Loaded);
            }
            else
            {
                // A missing required area is logged and then thrown as a DeviceException, which
                // stops the remaining areas from being processed.
                var message = $"{GetType().Name} - Method {nameof(AssertMemoryBlocksAreCorrectAndUpdated)} - The expected 'AccessCodes' memory area does not exist.";
                m_Logger.Error(message);
                throw new DeviceException("The expected 'AccessCodes' memory area does not exist.");
            }

            // UserParameters - perform versioning if data is available
            typeMemoryArea = TypeMemoryArea.UserParameters;
            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
            {
                // This cast to the 900 user-parameter type is what lets BacklightOnIrDetection and
                // NormalModeVocaleLanguageActivation read and write real data.
                MemoryBlocks[typeMemoryArea] = UserParameters = (MemoryAreaCommandUserParameters900Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryArea, typeMemoryArea, memoryArea.Loaded);
            }
            else
            {
                // The error is logged before throwing, and the same pattern repeats for each
                // required area.
                var message = $"{GetType().Name} - Method {nameof(AssertMemoryBlocksAreCorrectAndUpdated)} - The expected 'UserParameters' memory area does not exist.";
                m_Logger.Error(message);
                throw new DeviceException("The expected 'UserParameters' memory area does not exist.");
            }

            // Learning - perform versioning if data is available
            typeMemoryArea = TypeMemoryArea.Learning;
            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
            {
                // Learning is typed with the 600 layout even though the device is a 900.
                MemoryBlocks[typeMemoryArea] = Learning = (MemoryAreaCommandLearning600Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryArea, typeMemoryArea, memoryArea.Loaded);
            }
            else
            {
                var message = $"{GetType().Name} - Method {nameof(AssertMemoryBlocksAreCorrectAndUpdated)} - The expected 'Learning' memory area does not exist.";
                m_Logger.Error(message);
                throw new DeviceException("The expected 'Learning' memory area does not exist.");
            }

            // FactoryOptions - perform versioning if data is available
            typeMemoryArea = TypeMemoryArea.FactoryOptions;
            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
            {
                // FactoryOptions uses the 901 layout. It is also the area named by the
                // ParameterLocking attributes on both new properties.
                MemoryBlocks[typeMemoryArea] = FactoryOptions = (MemoryAreaCommandFactoryOptions901Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryArea, typeMemoryArea, memoryArea.Loaded);
            }
            else
            {
                var message = $"{GetType().Name} - Method {nameof(AssertMemoryBlocksAreCorrectAndUpdated)} - The expected 'FactoryOptions' memory area does not exist.";
                m_Logger.Error(message);
                throw new DeviceException("The expected 'FactoryOptions' memory area does not exist.");
            }

            // AfterSalesService
            typeMemoryArea = TypeMemoryArea.AfterSalesService;
            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
            {
                // AfterSalesService is typed with the 604 layout.
                MemoryBlocks[typeMemoryArea] = AfterSalesService = (MemoryAreaCommandAfterSalesService604Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryArea, typeMemoryArea, memoryArea.Loaded);
            }
            else
            {
                var message = $"{GetType().Name} - Method {nameof(AssertMemoryBlocksAreCorrectAndUpdated)} - The expected 'AfterSalesService' memory area does not exist.";
                m_Logger.Error(message);
                throw new DeviceException("The expected 'AfterSalesService' memory area does not exist.");
            }

            // Production
            typeMemoryArea = TypeMemoryArea.Production;
            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
            {
                // Production uses the common layout, version 1, rather than a command-specific
                // one.
                MemoryBlocks[typeMemoryArea] = Production = (MemoryAreaCommonProduction1Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryArea, typeMemoryArea, memoryArea.Loaded);
            }
            else
            {
                var message = $"{GetType().Name} - Method {nameof(AssertMemoryBlocksAreCorrectAndUpdated)} - The expected 'Production' memory area does not exist.";
                m_Logger.Error(message);
                throw new DeviceException("The expected 'Production' memory area does not exist.");
            }

            #endregion
        }
        #endregion

        #region "Public - Methods"

        /// <inheritdoc />
        public new ParameterVisibility GetParameterVisibility<TValue>(System.Linq.Expressions.Expression<Func<CommandDevice900Bo, TValue>> selector)
        {
            // The new modifier hides the inherited generic overload, whose selector is typed for
            // CommandDevice601Bo, so that selectors such as x => x.BacklightOnIrDetection can name
            // properties declared here. ObjectUtils.GetMemberInfo extracts the selected member
            // before the lookup.
            return this.GetParameterVisibility(ObjectUtils.GetMemberInfo(selector));
        }
        #endregion
    }
}
