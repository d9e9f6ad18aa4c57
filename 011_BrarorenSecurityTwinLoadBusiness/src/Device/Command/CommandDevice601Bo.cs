/*
 * Models a command device whose settings live in memory areas held in MemoryBlocks, exposing them
 * as typed properties and code-management methods. AssertMemoryBlocksAreCorrectAndUpdated checks
 * the block set, replaces each mandatory block with its versioned typed instance, and stores that
 * same instance in the matching protected property. Every getter falls back to a neutral value,
 * and every setter or edit method does nothing while its area is null, so nothing is read or
 * written before that assertion has run. Access codes are kept at the default code's full length
 * but read only up to AccessCodesLength. Any edit to service codes is followed by recomputing the
 * related Learning flags.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Command;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Command;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using log4net;
using CommandDeviceBo = Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device.CommandDeviceBo;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Command
{
    /// <summary>
    /// The attributes tag the class with a device type, a descriptor value and two firmware
    /// filters; the class body does not read them.
    /// </summary>
    [TypeDevice(TypeDevice.Command), Descriptor(0x601)]
    [FilterPrincipalFirmware(".Kbd", false)]
    [FilterRadioFirmware(".Radio")]
    public class CommandDevice601Bo : CommandDeviceBo, ICommandDeviceBo, IDeviceWithServiceCodes
    {
        /// <summary>
        /// These typed views over MemoryBlocks are assigned only in
        /// AssertMemoryBlocksAreCorrectAndUpdated within this class. Until it has run, each is
        /// null, so the getters below return their fallbacks and the setters skip their writes.
        /// </summary>
        protected MemoryAreaCommandFactoryOptions602Bo FactoryOptions { get; set; }
        protected MemoryAreaCommandAccessCodes603Bo AccessCodes { get; set; }
        protected MemoryAreaCommandLearning600Bo Learning { get; set; }
        protected MemoryAreaCommandUserParameters601Bo UserParameters { get; set; }
        protected MemoryAreaCommandAfterSalesService604Bo AfterSalesService { get; set; }
        protected MemoryAreaCommonProduction1Bo Production { get; set; }

        /// <summary>
        /// Builds a new list of eight mandatory areas on each read.
        /// AssertMemoryBlocksAreCorrectAndUpdated compares its Count with the number of
        /// non-optional keys in MemoryBlocks, so adding or removing an entry here changes that
        /// check. EventLog and Statistics are counted but have no typed property in this class.
        /// </summary>
        public override IList<TypeMemoryArea> DeviceDefaultMemoryAreas
        {
            get
            {
                return new List<TypeMemoryArea>
                {
                    TypeMemoryArea.AccessCodes,
                    TypeMemoryArea.UserParameters,
                    TypeMemoryArea.Learning,
                    TypeMemoryArea.FactoryOptions,
                    TypeMemoryArea.EventLog,
                    TypeMemoryArea.AfterSalesService,
                    TypeMemoryArea.Statistics,
                    TypeMemoryArea.Production
                };
            }
        }

        /// <summary>
        /// Fixed at true and not virtual, unlike IsGateExtendedDisplay below, which subclasses can
        /// override.
        /// </summary>
        public bool IsHandbadgeExtendedDisplay
        {
            get
            {
                return true;
            }
        }

        public virtual bool IsGateExtendedDisplay
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Lazily derives the address when the stored value is null, empty or "000000", which is
        /// the value the parameter-dictionary constructor passes.
        /// </summary>
        public override string AddressInova
        {
            get
            {
                if (string.IsNullOrEmpty(base.AddressInova) || base.AddressInova == "000000")
                {
                    // Address Inova initialization mechanism for the new generation of products: the keyboard.
                    // Access to memory requires to open an additional connection with FW.Kbd in boot mode.
                    // We have decided that as long as there is no identifier, we will take the InovaID value
                    // to initialize the address Inova. This avoids an unauthorized connection to the keyboard
                    // with the purpose of updating the Address Inova field.
                    if (Production != null)
                    {
                        // BitConverter.ToString renders the bytes as dash-separated hex pairs, so
                        // bytes 0x0A, 0x1B, 0x2C give "0A-1B-2C". The getter itself assigns
                        // base.AddressInova here. If Production is still null, the placeholder is
                        // returned as it is.
                        base.AddressInova = BitConverter.ToString(Production.InovaId);
                    }
                }

                return base.AddressInova;
            }
        }

        /// <summary>
        /// Returns 0 while Production is not loaded, so callers cannot tell a missing area from a
        /// real zero reference.
        /// </summary>
        public override int CodedReference
        {
            get
            {
                if (Production == null)
                {
                    return 0;
                }
                return Production.RefCode;
            }
        }

        /// <summary>
        /// Same fallback rule as CodedReference: 0 until the Production area has been assigned.
        /// </summary>
        protected override int ManufacturingDate
        {
            get
            {
                if (Production == null)
                {
                    return 0;
                }
                return Production.ManufacturingDate;
            }
        }

        /// <summary>
        /// Each UserParameters-backed property follows one pattern. The getter returns the area's
        /// value, or a neutral fallback (Unknown, 0, null or ContextNotSet) when the area is
        /// absent. The setter writes only when the area exists and the new value differs, so
        /// assigning an equal value leaves the memory area untouched.
        /// </summary>
        [ParameterLocking("BacklightLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState Backlight
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.Backlight;
                }

                return AlarmSystemFunctionState.Unknown;
            }
            set
            {
                // Store the parameter value in the memory area.
                if (UserParameters != null && UserParameters.Backlight != value)
                {
                    UserParameters.Backlight = value;
                }
            }
        }

        /// <summary>
        /// The setter does not clamp; SoundIndicationLevelMin and SoundIndicationLevelMax expose
        /// the bounds for callers to check before assigning.
        /// </summary>
        [ParameterLocking("SoundIndicationLevelLock", TypeMemoryArea.FactoryOptions)]
        public byte SoundIndicationLevel
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.SoundIndicationLevel;
                }

                return 0;
            }
            set
            {
                // Store the parameter value in the memory area.
                if (UserParameters != null && UserParameters.SoundIndicationLevel != value)
                {
                    UserParameters.SoundIndicationLevel = value;
                }
            }
        }

        [ParameterLocking("LEDFunctionLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState LEDFunction
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.LEDFunction;
                }

                return AlarmSystemFunctionState.Unknown;
            }
            set
            {
                // Store the parameter value in the memory area.
                if (UserParameters != null && UserParameters.LEDFunction != value)
                {
                    UserParameters.LEDFunction = value;
                }
            }
        }

        [ParameterLocking("VocalLanguageLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemVocalLanguage VocalLanguage
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.VocalLanguage;
                }

                return AlarmSystemVocalLanguage.Unknown;
            }
            set
            {
                // Store the parameter value in the memory area.
                if (UserParameters != null && UserParameters.VocalLanguage != value)
                {
                    UserParameters.VocalLanguage = value;
                }
            }
        }

        /// <summary>
        /// The setter writes only when the current container is non-null and the Content members
        /// differ. A null current container therefore stays null whatever is assigned.
        /// </summary>
        [ParameterLocking("KeyboardGroupAssociationLock", TypeMemoryArea.FactoryOptions)]
        public BinaryZoneContainer KeyboardGroupAssociation
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.KeyboardGroupAssociation;
                }

                return null;
            }
            set
            {
                // Store the parameter value in the memory area.
                if (UserParameters != null && UserParameters.KeyboardGroupAssociation != null && UserParameters.KeyboardGroupAssociation.Content != value.Content)
                {
                    UserParameters.KeyboardGroupAssociation = value;
                }
            }
        }

        [ParameterLocking("WarningFunctionLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState WarningFunction
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.WarningFunction;
                }

                return AlarmSystemFunctionState.Unknown;
            }
            set
            {
                // Store the parameter value in the memory area.
                if (UserParameters != null && UserParameters.WarningFunction != value)
                {
                    UserParameters.WarningFunction = value;
                }
            }
        }

        /// <summary>
        /// Falls back to ContextNotSet rather than an Unknown member when UserParameters is absent.
        /// </summary>
        [ParameterLocking("EnvelopeNumberLock", TypeMemoryArea.FactoryOptions)]
        public DetectorEnvelopeNumber EnvelopeNumber
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.EnvelopeNumber;
                }

                return DetectorEnvelopeNumber.ContextNotSet;
            }
            set
            {
                // Store the parameter value in the memory area.
                if (UserParameters != null && UserParameters.EnvelopeNumber != value)
                {
                    UserParameters.EnvelopeNumber = value;
                }
            }
        }

        [ParameterLocking("MessageOrWarningFunctionActivationLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState MessageOrWarningFunctionActivation
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.MessageOrWarningFunctionActivation;
                }

                return AlarmSystemFunctionState.Unknown;
            }
            set
            {
                // Store the parameter value in the memory area.
                if (UserParameters != null && UserParameters.MessageOrWarningFunctionActivation != value)
                {
                    UserParameters.MessageOrWarningFunctionActivation = value;
                }
            }
        }

        [ParameterLocking("OldRangeCompatibilityLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState OldRangeCompatibility
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.OldRangeCompatibility;
                }

                return AlarmSystemFunctionState.Unknown;
            }
            set
            {
                // Store the parameter value in the memory area.
                if (UserParameters != null && UserParameters.OldRangeCompatibility != value)
                {
                    UserParameters.OldRangeCompatibility = value;
                }
            }
        }

        /// <summary>
        /// Uses the same Content-based comparison and the same non-null requirement as
        /// KeyboardGroupAssociation.
        /// </summary>
        [ParameterLocking("PartiallyActiveZones1Lock", TypeMemoryArea.FactoryOptions)]
        public BinaryZoneContainer PartiallyActiveZones1
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.PartiallyActiveZones1;
                }

                return null;
            }
            set
            {
                // Store the parameter value in the memory area.
                if (UserParameters != null && UserParameters.PartiallyActiveZones1 != null && UserParameters.PartiallyActiveZones1.Content != value.Content)
                {
                    UserParameters.PartiallyActiveZones1 = value;
                }
            }
        }

        /// <summary>
        /// Identical rules to PartiallyActiveZones1, applied to the second zone container.
        /// </summary>
        [ParameterLocking("PartiallyActiveZones2Lock", TypeMemoryArea.FactoryOptions)]
        public BinaryZoneContainer PartiallyActiveZones2
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.PartiallyActiveZones2;
                }

                return null;
            }
            set
            {
                // Store the parameter value in the memory area.
                if (UserParameters != null && UserParameters.PartiallyActiveZones2 != null && UserParameters.PartiallyActiveZones2.Content != value.Content)
                {
                    UserParameters.PartiallyActiveZones2 = value;
                }
            }
        }

        [ParameterLocking("FrostProtectionFunctionLock", TypeMemoryArea.FactoryOptions)]
        public AlarmSystemFunctionState FrostProtectionFunction
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.FrostProtectionFunction;
                }

                return AlarmSystemFunctionState.Unknown;
            }
            set
            {
                // Store the parameter value in the memory area.
                if (UserParameters != null && UserParameters.FrostProtectionFunction != value)
                {
                    UserParameters.FrostProtectionFunction = value;
                }
            }
        }

        /// <summary>
        /// Sets how many leading characters of each stored access code are significant.
        /// GetAccessCode and GetAccessCodeIsDefault truncate to it, and SetAccessCode requires
        /// exactly this length. Changing it does not rewrite the stored codes; it only changes how
        /// much of them is read.
        /// </summary>
        [ParameterLocking("AccessCodesLengthLock", TypeMemoryArea.FactoryOptions)]
        public byte AccessCodesLength
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.AccessCodesLength;
                }

                return 0;
            }
            set
            {
                // Store the parameter value in the memory area.
                if (UserParameters != null && UserParameters.AccessCodesLength != value)
                {
                    UserParameters.AccessCodesLength = value;
                }
            }
        }

        /// <summary>
        /// Properties FunctionKeyConfiguration1 to 8 map one-to-one onto Key1 to Key8 and delegate
        /// to the private helpers, which hold the null and equality checks.
        /// </summary>
        [ParameterLocking("FunctionKeyConfiguration1Lock", TypeMemoryArea.FactoryOptions)]
        public CommandFunctionKeyConfiguration FunctionKeyConfiguration1
        {
            get
            {
                return GetFunctionKeyConfiguration(NumberFunctionKeyExtended.Key1);
            }
            set
            {
                SetFunctionKeyConfiguration(NumberFunctionKeyExtended.Key1, value);
            }
        }

        [ParameterLocking("FunctionKeyConfiguration2Lock", TypeMemoryArea.FactoryOptions)]
        public CommandFunctionKeyConfiguration FunctionKeyConfiguration2
        {
            get
            {
                return GetFunctionKeyConfiguration(NumberFunctionKeyExtended.Key2);
            }
            set
            {
                SetFunctionKeyConfiguration(NumberFunctionKeyExtended.Key2, value);
            }
        }

        [ParameterLocking("FunctionKeyConfiguration3Lock", TypeMemoryArea.FactoryOptions)]
        public CommandFunctionKeyConfiguration FunctionKeyConfiguration3
        {
            get
            {
                return GetFunctionKeyConfiguration(NumberFunctionKeyExtended.Key3);
            }
            set
            {
                SetFunctionKeyConfiguration(NumberFunctionKeyExtended.Key3, value);
            }
        }

        [ParameterLocking("FunctionKeyConfiguration4Lock", TypeMemoryArea.FactoryOptions)]
        public CommandFunctionKeyConfiguration FunctionKeyConfiguration4
        {
            get
            {
                return GetFunctionKeyConfiguration(NumberFunctionKeyExtended.Key4);
            }
            set
            {
                SetFunctionKeyConfiguration(NumberFunctionKeyExtended.Key4, value);
            }
        }

        [ParameterLocking("FunctionKeyConfiguration5Lock", TypeMemoryArea.FactoryOptions)]
        public CommandFunctionKeyConfiguration FunctionKeyConfiguration5
        {
            get
            {
                return GetFunctionKeyConfiguration(NumberFunctionKeyExtended.Key5);
            }
            set
            {
                SetFunctionKeyConfiguration(NumberFunctionKeyExtended.Key5, value);
            }
        }

        [ParameterLocking("FunctionKeyConfiguration6Lock", TypeMemoryArea.FactoryOptions)]
        public CommandFunctionKeyConfiguration FunctionKeyConfiguration6
        {
            get
            {
                return GetFunctionKeyConfiguration(NumberFunctionKeyExtended.Key6);
            }
            set
            {
                SetFunctionKeyConfiguration(NumberFunctionKeyExtended.Key6, value);
            }
        }

        [ParameterLocking("FunctionKeyConfiguration7Lock", TypeMemoryArea.FactoryOptions)]
        public CommandFunctionKeyConfiguration FunctionKeyConfiguration7
        {
            get
            {
                return GetFunctionKeyConfiguration(NumberFunctionKeyExtended.Key7);
            }
            set
            {
                SetFunctionKeyConfiguration(NumberFunctionKeyExtended.Key7, value);
            }
        }

        [ParameterLocking("FunctionKeyConfiguration8Lock", TypeMemoryArea.FactoryOptions)]
        public CommandFunctionKeyConfiguration FunctionKeyConfiguration8
        {
            get
            {
                return GetFunctionKeyConfiguration(NumberFunctionKeyExtended.Key8);
            }
            set
            {
                SetFunctionKeyConfiguration(NumberFunctionKeyExtended.Key8, value);
            }
        }

        /// <summary>
        /// Both version properties return 0.0 while FactoryOptions is not loaded.
        /// </summary>
        public Version FirmwareSoftwareVersion
        {
            get
            {
                if (FactoryOptions != null)
                {
                    return FactoryOptions.FirmwareSoftwareVersion;
                }

                return new Version(0, 0);
            }
        }

        public Version TranscapSoftwareVersion
        {
            get
            {
                if (FactoryOptions != null)
                {
                    return FactoryOptions.TranscapSoftwareVersion;
                }

                return new Version(0, 0);
            }
        }

        /// <summary>
        /// The soft limits come from FactoryOptions and are 0 while it is absent.
        /// ServiceCodesMaxNumberHardLimit, by contrast, is static and always available.
        /// </summary>
        public int ServiceCodesMaxNumberSoftLimit
        {
            get
            {
                if (FactoryOptions != null)
                {
                    return FactoryOptions.ServiceCodesMaxNumberSoftLimit;
                }

                return 0;
            }
        }

        public int BadgesMaxNumberSoftLimit
        {
            get
            {
                if (FactoryOptions != null)
                {
                    return FactoryOptions.BadgesMaxNumberSoftLimit;
                }

                return 0;
            }
        }

        /// <summary>
        /// Reports false when FactoryOptions is absent as well as when the option is off.
        /// </summary>
        public bool KeyboardOptionsProxy
        {
            get
            {
                return FactoryOptions != null && FactoryOptions.KeyboardOptionsProxy;
            }
        }

        #region Constructors

        /// <summary>
        /// Passes every value straight to the base constructor; the typed area properties stay null
        /// until the assertion method runs.
        /// </summary>
        public CommandDevice601Bo(Guid id, Guid installationId, int deviceIndex, String addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded) :
            base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded)
        {
        }

        /// <summary>
        /// Builds a device from a parameter dictionary with empty ids and the "000000" address
        /// placeholder, which AddressInova later replaces from Production.
        /// </summary>
        public CommandDevice601Bo(IDictionary<string, object> parameters)
            : this(Guid.Empty, Guid.Empty, GetParameterDeviceIndex(parameters), "000000", GetParameterDateLastLogin(parameters), GetParameterMemoryAreas(parameters), GetParameterLoaded(parameters))
        {
        }

        /// <summary>
        /// Builds this specialised type from an existing generic command device through the base
        /// copy constructor.
        /// </summary>
        public CommandDevice601Bo(CommandDeviceBo device) : base(device)
        {
        }

        #endregion

        #region Specific methods

        /// <summary>
        /// Checks if no code is programmed in the device (access codes and service codes).
        /// </summary>
        /// <returns>True if no code is programmed, otherwise false.</returns>
        public bool GetAllCodesAreDefault()
        {
            // The IsInfoEnabled guard avoids building the log string when info logging is off;
            // every public method below uses the same guard.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetAllCodesAreDefault called.");
            }

            // Returns true when either area is missing, so an unloaded device is reported as
            // having only default codes. A service code counts as unset when its Code equals
            // string.Empty.
            if (AccessCodes != null && UserParameters != null)
            {
                bool bAccessCodeUserIsDefault = GetAccessCodeIsDefault(AccessCodeTypes.Master);
                bool bAccessCodeInstallerIsDefault = GetAccessCodeIsDefault(AccessCodeTypes.Installer);
                bool bServiceCodesAreAllDefault = GetServiceCodes().All(x => string.Equals(x.Code, string.Empty));

                return bAccessCodeUserIsDefault && bAccessCodeInstallerIsDefault && bServiceCodesAreAllDefault;
            }

            return true;
        }

        /// <summary>
        /// Gets the programmed access code.
        /// </summary>
        /// <returns>The code.</returns>
        public String GetAccessCode(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetAccessCode called.");
            }

            if (AccessCodes != null && UserParameters != null)
            {
                // The stored code is longer than the significant part, and Substring keeps only
                // the first AccessCodesLength characters; for example, "12349999" with length 4
                // gives "1234". AccessCodesLength must not exceed the stored length, or Substring
                // throws ArgumentOutOfRangeException.
                return AccessCodes.GetAccessCode(type).Substring(0, UserParameters.AccessCodesLength);
            }

            return null;
        }

        /// <summary>
        /// Gets if the programmed access code is the default one.
        /// </summary>
        /// <returns>If programmed access code is the default one.</returns>
        public bool GetAccessCodeIsDefault(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetAccessCodeIsDefault called.");
            }

            if (AccessCodes != null && UserParameters != null)
            {
                // Compares only the significant prefix of both codes, so differences in the
                // padding beyond AccessCodesLength never make a code non-default.
                string strDefault = GetAccessCodeDefault(type).Substring(0, UserParameters.AccessCodesLength);
                string strActual = AccessCodes.GetAccessCode(type).Substring(0, UserParameters.AccessCodesLength);
                return (strDefault == strActual);
            }

            return false;
        }

        /// <summary>
        /// Gets the default access code.
        /// </summary>
        /// <returns>The default code.</returns>
        public String GetAccessCodeDefault(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("CommandDevice603Bo - GetAccessCodeDefault called.");
            }

            // Reads a static default from the access-code area type, so this works even before any
            // memory area is loaded.
            return MemoryAreaCommandAccessCodes603Bo.GetAccessCodeDefault(type);
        }

        /// <summary>
        /// Gets the default access code.
        /// </summary>
        /// <param name="accessCodeTypes">The type.</param>
        /// <param name="length">The code length.</param>
        /// <returns>The default code.</returns>
        public String GetAccessCodeDefault(AccessCodeTypes accessCodeTypes, int length)
        {
            // Truncates the full default to the requested length; a length larger than the default
            // throws ArgumentOutOfRangeException.
            return GetAccessCodeDefault(accessCodeTypes).Substring(0, length);
        }

        /// <summary>
        /// Sets the access code.
        /// </summary>
        /// <param name="code">The code.</param>
        public void SetAccessCode(AccessCodeTypes type, String code)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetAccessCode called.");
            }

            //
            // Check the input parameters.
            //

            if (code == null)
            {
                String strErrorMessage = GetType().Name + " - Method SetAccessCode - The parameter 'code' is null.";
                m_Logger.Error(strErrorMessage);
                throw new ArgumentNullException("code", "The parameter 'code' is null");
            }

            // Checks run in order: null, then exact length, then digits only. With UserParameters
            // absent, AccessCodesLength is 0: a non-empty code fails here, and an empty code
            // passes this check but fails the regex, which needs at least one digit. So every code
            // is rejected.
            if (code.Length != AccessCodesLength)
            {
                String strErrorMessage = GetType().Name + " - Method SetAccessCode - The actual code length does not match the expected code length.";
                m_Logger.Error(strErrorMessage);
                throw new DeviceException("The actual code length does not match the expected code length");
            }

            if (!Regex.IsMatch(code, @"^\d+$"))
            {
                String strErrorMessage = GetType().Name + " - Method SetAccessCode - The code is not all numbers.";
                m_Logger.Error(strErrorMessage);
                throw new DeviceException("The code is not all numbers");
            }

            //
            // Update the memory area.
            //

            if (AccessCodes != null && Learning != null && UserParameters != null && code != GetAccessCode(type))
            {
                // Construct the new code value.
                byte iAccessCodesLength = AccessCodesLength;
                // The stored code keeps the default's full length: the typed digits replace its
                // first AccessCodesLength characters and the rest is copied from the default. For
                // example, with length 4, a default of "12345678" and input "9876", the stored
                // value becomes "98765678". The block is skipped when the input equals the current
                // truncated code.
                string strAccessCodeDefault = GetAccessCodeDefault(type);
                string strPadding = strAccessCodeDefault.Substring(iAccessCodesLength, strAccessCodeDefault.Length - iAccessCodesLength);
                string strAccessCodeNew = string.Format("{0}{1}", code, strPadding);

                // Write new access codes in the concerned memory area.
                AccessCodes.SetAccessCode(type, strAccessCodeNew);

                // Because the padding is taken from the default, this inequality is true exactly
                // when the typed digits differ from the default's prefix.
                if (type == AccessCodeTypes.Installer)
                {
                    Learning.IsInstallerAccessCodeSet = !string.Equals(strAccessCodeDefault, strAccessCodeNew);
                }

                // Update access codes are default flag in the concerned memory area.
                if (type == AccessCodeTypes.Installer || type == AccessCodeTypes.Master)
                {
                    // These reads go back through GetAccessCodeIsDefault, so they must follow the
                    // write above to see the new code. Only Installer and Master codes feed the
                    // combined flag; other types leave it unchanged.
                    bool bAccessCodeUserIsDefault = GetAccessCodeIsDefault(AccessCodeTypes.Master);
                    bool bAccessCodeInstallerIsDefault = GetAccessCodeIsDefault(AccessCodeTypes.Installer);
                    Learning.IsAccessCodesDefault = bAccessCodeUserIsDefault && bAccessCodeInstallerIsDefault;
                }
            }
        }

        /// <summary>
        /// Gets the service codes data.
        /// </summary>
        /// <returns>The collection of service codes data.</returns>
        public IList<AlarmSystemServiceCode> GetServiceCodes()
        {
            // Returns null when AccessCodes is absent. GetAllCodesAreDefault only calls this after
            // checking AccessCodes itself.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetServiceCodes called.");
            }

            if (AccessCodes != null)
            {
                return AccessCodes.GetServiceCodes();
            }

            return null;
        }

        /// <summary>
        /// Sets the service codes.
        /// </summary>
        /// <param name="serviceCodes">The collection of service codes.</param>
        public void SetServiceCodes(IList<AlarmSystemServiceCode> serviceCodes)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetServiceCodes called.");
            }

            // Skips the write when the input is null or equal element by element to the current
            // list, using the default equality of AlarmSystemServiceCode. The flags are recomputed
            // only after the write, because the recompute reads the codes back from the area.
            if (AccessCodes != null && Learning != null && serviceCodes != null && !serviceCodes.SequenceEqual(GetServiceCodes()))
            {
                AccessCodes.SetServiceCodes(serviceCodes);

                // Update parameters resulting from service code edition in memory.
                SetCodesParametersWhenEditingServiceCodes();
            }
        }

        /// <summary>
        /// Deletes a service code.
        /// </summary>
        /// <param name="connectedServiceCodeIndex">The deleted service code index.</param>
        public void DeleteServiceCode(int connectedServiceCodeIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - DeleteServiceCode called.");
            }

            if (AccessCodes != null && Learning != null)
            {
                // The index is passed through unchanged, and the Learning flags are recomputed
                // from whatever list the area holds afterwards.
                AccessCodes.DeleteServiceCode(connectedServiceCodeIndex);

                // Update parameters resulting from service code edition in memory.
                SetCodesParametersWhenEditingServiceCodes();
            }
        }

        /// <summary>
        /// Deletes all service codes.
        /// </summary>
        public void DeleteAllServiceCodes()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - DeleteAllServiceCodes called.");
            }

            if (AccessCodes != null && Learning != null)
            {
                // After clearing, the recompute sets all three added flags to false and
                // availability to true, unless the hard limit is 0.
                AccessCodes.DeleteAllServiceCodes();

                // Update parameters resulting from service code edition in memory.
                SetCodesParametersWhenEditingServiceCodes();
            }
        }

        /// <summary>
        /// Gets the RefCode of of service code for one connected object.
        /// </summary>
        /// <param name="connectedServiceCodeIndex">Index of the service code.</param>
        /// <returns></returns>
        public int GetConnectedServiceCodeRefCode(int connectedServiceCodeIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedServiceCodeRefCode called.");
            }

            if (AccessCodes != null)
            {
                // Returns 0 when AccessCodes is absent, the same value as an entry without a
                // reference code would give.
                return AccessCodes.GetConnectedServiceCodeRefCode(connectedServiceCodeIndex);
            }

            return 0;
        }

        /// <summary>
        /// Returns String.Empty rather than null when the AccessCodes area is absent.
        /// </summary>
        public string GetServiceCodeSerialNumber(AlarmSystemServiceCode serviceCode)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetServiceCodeSerialNumber called.");
            }

            if (AccessCodes != null)
            {
                return AccessCodes.GetServiceCodeSerialNumber(serviceCode);
            }

            return String.Empty;
        }

        /// <summary>
        /// Static limit taken from the area type, so it is available even before loading, unlike
        /// the FactoryOptions soft limits.
        /// </summary>
        public int ServiceCodesMaxNumberHardLimit()
        {
            return MemoryAreaCommandAccessCodes603Bo.ServiceCodesMaxNumberHardLimit;
        }

        /// <summary>
        /// Updates the access codes length, and proxy / hand badge parameters after service code edition in memory.
        /// </summary>
        private void SetCodesParametersWhenEditingServiceCodes()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetCodesParametersWhenEditingServiceCodes called.");
            }

            if (AccessCodes != null && Learning != null)
            {
                IList<AlarmSystemServiceCode> serviceCodes = AccessCodes.GetServiceCodes();
                // Each flag is counted separately, so an entry with several flags set counts once
                // per flag toward the total compared with the hard limit. For example, with a hard
                // limit of 10, 6 service codes, 2 proxy badges and 2 hand badges add up to 10,
                // which makes availability false; one fewer entry makes it true.
                int iCountServiceCodes = serviceCodes.Count(x => x.ServiceCode);
                int iCountProxyBadges = serviceCodes.Count(x => x.ProxyBadge);
                int iCountHandBadges = serviceCodes.Count(x => x.HandBadge);

                bool bIsServiceCodeOrHandBadgeAvailable = (iCountServiceCodes + iCountProxyBadges + iCountHandBadges < ServiceCodesMaxNumberHardLimit());

                // Handbadge and proxy badge management.
                Learning.IsServiceCodeAdded = (iCountServiceCodes > 0);
                // Each added flag is true when at least one entry of its kind exists, and is
                // cleared again when the last one goes.
                Learning.IsProxyBadgeAdded = (iCountProxyBadges > 0);
                Learning.IsHandBadgeAdded = (iCountHandBadges > 0);

                // New badge management.
                Learning.IsServiceCodeOrHandBadgeAvailable = bIsServiceCodeOrHandBadgeAvailable;
            }
        }

        /// <summary>
        /// Gets the sound indication level minimal value.
        /// </summary>
        /// <returns>The sound indication level minimal value.</returns>
        public byte SoundIndicationLevelMin()
        {
            // Static bounds; the SoundIndicationLevel setter does not enforce them.
            return MemoryAreaCommandUserParameters601Bo.SoundIndicationLevelMin;
        }

        /// <summary>
        /// Gets the sound indication level maximal value.
        /// </summary>
        /// <returns>The sound indication level maximal value.</returns>
        public byte SoundIndicationLevelMax()
        {
            return MemoryAreaCommandUserParameters601Bo.SoundIndicationLevelMax;
        }

        /// <summary>
        /// Gets the access codes length minimal value.
        /// </summary>
        /// <returns>The access codes length minimal value.</returns>
        public byte AccessCodesLengthMin()
        {
            // Static bounds for AccessCodesLength; its setter does not enforce them either.
            return MemoryAreaCommandUserParameters601Bo.AccessCodesLengthMin;
        }

        /// <summary>
        /// Gets the access codes length maximal value.
        /// </summary>
        /// <returns>The access codes length maximal value.</returns>
        public byte AccessCodesLengthMax()
        {
            return MemoryAreaCommandUserParameters601Bo.AccessCodesLengthMax;
        }

        /// <summary>
        /// Returns null when UserParameters is absent, which is also what the
        /// FunctionKeyConfiguration properties return.
        /// </summary>
        private CommandFunctionKeyConfiguration GetFunctionKeyConfiguration(NumberFunctionKeyExtended functionKey)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetFunctionKeyConfiguration called.");
            }

            if (UserParameters == null)
            {
                return null;
            }

            return UserParameters.GetFunctionKeyConfiguration(functionKey);
        }

        private void SetFunctionKeyConfiguration(NumberFunctionKeyExtended functionKey, CommandFunctionKeyConfiguration functionKeyConfiguration)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetFunctionKeyConfiguration called.");
            }

            // object.Equals treats two nulls as equal and otherwise uses the type's Equals. An
            // unchanged or null-to-null assignment therefore skips the write.
            if (UserParameters != null && !object.Equals(GetFunctionKeyConfiguration(functionKey), functionKeyConfiguration))
            {
                UserParameters.SetFunctionKeyConfiguration(functionKey, functionKeyConfiguration);
            }
        }

        /// <summary>
        /// Base checks run first; if they throw, none of the typed properties is reassigned.
        /// </summary>
        protected override void AssertMemoryBlocksAreCorrectAndUpdated()
        {
            base.AssertMemoryBlocksAreCorrectAndUpdated();

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - AssertMemoryBlocksAreCorrectAndUpdated called.");
            }

            MemoryAreaBo memoryArea;
            TypeDevice typeDevice = TypeDevice.Command;
            TypeMemoryArea typeMemoryArea;

            // Check that the list of memory blocks has the expected size.
            if (MemoryBlocks.Keys.Count(x => !EnumHelperTypeMemoryArea.IsOptional(x, TypeDevice.Command)) != DeviceDefaultMemoryAreas.Count)
            {
                string strErrorMessage = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The property 'MemoryBlocks' does not match the expected size.";
                m_Logger.Error(strErrorMessage);
                throw new DeviceException("The property 'MemoryBlocks' does not match the expected size.");
            }

            typeMemoryArea = TypeMemoryArea.AccessCodes;
            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
            {
                // The versioned instance replaces the dictionary entry and is assigned to the
                // property in one statement, so MemoryBlocks and the property share the same
                // object and edits through properties reach MemoryBlocks. The cast throws
                // InvalidCastException if DeviceUtils returns another type, and the block's Loaded
                // flag is passed through.
                MemoryBlocks[typeMemoryArea] = AccessCodes = (MemoryAreaCommandAccessCodes603Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryArea, typeMemoryArea, memoryArea.Loaded);
            }
            else
            {
                // Throwing here leaves any properties already assigned in place, so a failed check
                // can leave the device partly updated.
                string strErrorMessage = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'AccessCodes' memory area does not exist.";
                m_Logger.Error(strErrorMessage);
                throw new DeviceException("The expected 'AccessCodes' memory area does not exist.");
            }

            typeMemoryArea = TypeMemoryArea.UserParameters;
            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
            {
                // UserParameters is assigned second; all the parameter properties and the
                // access-code length depend on it.
                MemoryBlocks[typeMemoryArea] = UserParameters = (MemoryAreaCommandUserParameters601Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryArea, typeMemoryArea, memoryArea.Loaded);
            }
            else
            {
                string strErrorMessage = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'UserParameters' memory area does not exist.";
                m_Logger.Error(strErrorMessage);
                throw new DeviceException("The expected 'UserParameters' memory area does not exist.");
            }

            typeMemoryArea = TypeMemoryArea.Learning;
            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
            {
                // Learning holds the flags that SetAccessCode and the service-code methods
                // recompute.
                MemoryBlocks[typeMemoryArea] = Learning = (MemoryAreaCommandLearning600Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryArea, typeMemoryArea, memoryArea.Loaded);
            }
            else
            {
                string strErrorMessage = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'Learning' memory area does not exist.";
                m_Logger.Error(strErrorMessage);
                throw new DeviceException("The expected 'Learning' memory area does not exist.");
            }

            typeMemoryArea = TypeMemoryArea.FactoryOptions;
            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
            {
                // FactoryOptions backs the version, soft-limit and proxy properties.
                MemoryBlocks[typeMemoryArea] = FactoryOptions = (MemoryAreaCommandFactoryOptions602Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryArea, typeMemoryArea, memoryArea.Loaded);
            }
            else
            {
                string strErrorMessage = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'FactoryOptions' memory area does not exist.";
                m_Logger.Error(strErrorMessage);
                throw new DeviceException("The expected 'FactoryOptions' memory area does not exist.");
            }

            typeMemoryArea = TypeMemoryArea.AfterSalesService;
            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
            {
                // AfterSalesService is validated and typed here, though no member of this class
                // reads it.
                MemoryBlocks[typeMemoryArea] = AfterSalesService = (MemoryAreaCommandAfterSalesService604Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryArea, typeMemoryArea, memoryArea.Loaded);
            }
            else
            {
                string strErrorMessage = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'AfterSalesService' memory area does not exist.";
                m_Logger.Error(strErrorMessage);
                throw new DeviceException("The expected 'AfterSalesService' memory area does not exist.");
            }

            typeMemoryArea = TypeMemoryArea.Production;
            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryArea))
            {
                // Production is assigned last; AddressInova, CodedReference and ManufacturingDate
                // read it.
                MemoryBlocks[typeMemoryArea] = Production = (MemoryAreaCommonProduction1Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryArea, typeMemoryArea, memoryArea.Loaded);
            }
            else
            {
                string strErrorMessage = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'Production' memory area does not exist.";
                m_Logger.Error(strErrorMessage);
                throw new DeviceException("The expected 'Production' memory area does not exist.");
            }
        }

        /// <summary>
        /// Lets callers name a property with a compile-checked lambda such as d =&gt; d.Backlight.
        /// The member is extracted with ObjectUtils.GetMemberInfo and passed to the member-info
        /// overload.
        /// </summary>
        public ParameterVisibility GetParameterVisibility<TValue>(System.Linq.Expressions.Expression<Func<CommandDevice601Bo, TValue>> selector)
        {
            return GetParameterVisibility(ObjectUtils.GetMemberInfo(selector));
        }
        #endregion Specific methods
    }
}
