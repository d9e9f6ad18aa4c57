/*
 * Represents one detector device as a set of typed memory areas, and exposes its parameters,
 * version data, service codes and exclusion zones as members that read from or write into those
 * areas. AssertMemoryBlocksAreCorrectAndUpdated has to run before the areas can be used: it checks
 * the MemoryBlocks dictionary, replaces each entry with its versioned memory area object and
 * stores that object in the matching protected property. Until then those properties are null, so
 * the getters fall back to fixed defaults, null, empty strings or zero, and the setters do
 * nothing. Most parameters live in UserParameters, service codes in Learning, and the Inova
 * address, reference code and manufacturing date in Production. The access code members return
 * fixed values and store nothing, because the class binds no access codes area.
 */
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Detector
{
    /// <summary>
    /// Detector business object registered under descriptor 1796, with name filters for its
    /// principal, radio and video firmware parts. Every public parameter is a thin pass-through to
    /// one bound memory area, guarded against that area being null, and the service code and
    /// exclusion zone methods delegate in the same way.
    /// </summary>
    [TypeDevice(TypeDevice.Detector)]
    [Descriptor(1796)]
    [FilterPrincipalFirmware(".Det-Ext", false)]
    [FilterRadioFirmware(".Radio-Det-Ext")]
    [FilterVideoFirmware(".Video-Det-Ext")]
    public class DetectorDevice704Bo : DetectorDeviceBo, IDetectorDeviceBo, IDeviceWithServiceCodes
    {
        /// <summary>
        /// Gets or sets the factory options memory area.
        /// </summary>
        protected MemoryAreaDetectorFactoryOptions701Bo FactoryOptions { get; set; }

        /// <summary>
        /// Gets or sets the factory settings memory area.
        /// </summary>
        protected MemoryAreaDetectorFactorySettings702Bo FactorySettings { get; set; }

        /// <summary>
        /// Gets or sets the learning memory area.
        /// </summary>
        protected MemoryAreaDetectorLearning703Bo Learning { get; set; }

        /// <summary>
        /// Gets or sets the user parameters memory area.
        /// </summary>
        protected MemoryAreaDetectorUserParameters704Bo UserParameters { get; set; }

        /// <summary>
        /// Gets or sets the after sales service memory area.
        /// </summary>
        protected MemoryAreaDetectorAfterSalesService705Bo AfterSalesService { get; set; }

        /// <summary>
        /// Gets or sets the production memory area.
        /// </summary>
        protected MemoryAreaCommonProduction1Bo Production { get; set; }

        #region DeviceBo Implementation

        /// <inheritdoc />
        public override IList<TypeMemoryArea> DeviceDefaultMemoryAreas
        {
            // Builds a new list on every read, so a caller that changes the returned list doesn't
            // change the class's set. Its seven entries give the exact count that
            // AssertMemoryBlocksAreCorrectAndUpdated requires of the non-optional keys in
            // MemoryBlocks. Version is counted but is not bound to a typed property later, so only
            // six of the seven areas are rebound by name.
            get
            {
                return new List<TypeMemoryArea>
                           {
                               TypeMemoryArea.UserParameters,
                               TypeMemoryArea.Learning,
                               TypeMemoryArea.FactoryOptions,
                               TypeMemoryArea.Version,
                               TypeMemoryArea.AfterSalesService,
                               TypeMemoryArea.FactorySettings,
                               TypeMemoryArea.Production
                           };
            }
        }

        /// <summary>
        /// Gets a value indicating whether the extended handbadge display is enabled or not.
        /// </summary>
        public bool IsHandbadgeExtendedDisplay
        {
            // Fixed at false for this device; no memory area is consulted.
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the video firmware part is updatable or not.
        /// </summary>
        public virtual bool IsVideoFirmwareUpdatable
        {
            // Virtual and true here, so a derived device type can report a video part that can't
            // be updated by overriding this getter.
            get { return true; }
        }

        /// <inheritdoc />
        public override string AddressInova
        {
            get
            {
                // Null, empty and the literal "000000" all count as unset. "000000" is the value
                // the dictionary constructor passes in, so a device built from parameters always
                // takes this branch on its first read.
                if (string.IsNullOrEmpty(base.AddressInova) || base.AddressInova == "000000")
                {
                    // Before Production is bound, the unset value is returned as it is, and the
                    // derivation is tried again on the next read.
                    if (Production != null)
                    {
                        // BitConverter.ToString writes each byte as two upper-case hex digits
                        // joined by hyphens; for example {0x0A, 0x1B, 0x2C} gives "0A-1B-2C".
                        // Writing the result back to the base property caches it, so later reads
                        // skip this branch.
                        base.AddressInova = BitConverter.ToString(Production.InovaId);
                    }
                }

                return base.AddressInova;
            }
        }

        /// <inheritdoc />
        /// <remarks>The coded reference corresponds to the jis of the product.</remarks>
        public override int CodedReference
        {
            get
            {
                // Zero stands in for the reference code while Production isn't bound yet.
                if (Production == null)
                {
                    return 0;
                }

                // Once Production is bound, the reference code is taken straight from that area
                // without conversion.
                return Production.RefCode;
            }
        }

        /// <summary>
        /// Gets the manufacturing date of this device.
        /// </summary>
        protected override int ManufacturingDate
        {
            get
            {
                // Same fallback as CodedReference: 0 until Production is bound, then the area's
                // integer date as stored.
                if (Production == null)
                {
                    return 0;
                }

                return Production.ManufacturingDate;
            }
        }

        #endregion DeviceBo Implementation

        #region DetectorDeviceBo Implementation

        /// <summary>
        /// Gets or sets the module system identifier.
        /// </summary>
        public string ModuleSystemId
        {
            get
            {
                // Reads through to UserParameters. An empty string, not null, stands in while that
                // area is unbound, so callers can measure its length without a null check.
                if (UserParameters != null)
                {
                    return UserParameters.ModuleSystemId;
                }

                return string.Empty;
            }

            set
            {
                // The inequality check means that assigning the current value writes nothing into
                // the area. With no UserParameters bound, the value is dropped without an error.
                // This setter doesn't check the length; ModuleSystemIdMaxLength reports the area's
                // limit for callers.
                if (UserParameters != null && UserParameters.ModuleSystemId != value)
                {
                    UserParameters.ModuleSystemId = value;
                }
            }
        }

        /// <summary>
        /// Gets the firmware version of this device.
        /// </summary>
        public Version FirmwareSoftwareVersion
        {
            get
            {
                // Each version getter returns null rather than a placeholder version while
                // UserParameters is unbound, so callers must test for null before comparing
                // versions.
                if (UserParameters != null)
                {
                    return UserParameters.FirmwareSoftwareVersion;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the camera version of this device.
        /// </summary>
        public Version VideoSoftwareVersion
        {
            get
            {
                // Same null fallback as FirmwareSoftwareVersion, read from the same UserParameters
                // area.
                if (UserParameters != null)
                {
                    return UserParameters.VideoSoftwareVersion;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the transcap version of this device.
        /// </summary>
        public Version TranscapSoftwareVersion
        {
            get
            {
                // Null until UserParameters is bound, like the other version getters.
                if (UserParameters != null)
                {
                    return UserParameters.TranscapSoftwareVersion;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the wifi version of this device.
        /// </summary>
        public Version WifiSoftwareVersion
        {
            get
            {
                // Null until UserParameters is bound, like the other version getters.
                if (UserParameters != null)
                {
                    return UserParameters.WifiSoftwareVersion;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or sets the lens choice of this device.
        /// </summary>
        [ParameterLocking("LensChoiceLock", TypeMemoryArea.FactorySettings)]
        public CarirLensChoice LensChoice
        {
            // The ParameterLocking attribute ties this property to the LensChoiceLock entry in the
            // FactorySettings area. Every parameter property below carries the same kind of
            // attribute with its own lock name.
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.LensChoice;
                }

                // L47 is a fixed default for the unbound case, not a value read from the device.
                return CarirLensChoice.L47;
            }

            set
            {
                // Writes only on a real change and only once UserParameters is bound. Every
                // parameter setter below uses this same two-part guard, so none of them can throw
                // on an unbound device.
                if (UserParameters != null && UserParameters.LensChoice != value)
                {
                    UserParameters.LensChoice = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the envelope number of this device.
        /// </summary>
        [ParameterLocking("EnvelopeNumberLock", TypeMemoryArea.FactorySettings)]
        public CarirEnvelopeNumber EnvelopeNumber
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.EnvelopeNumber;
                }

                // Falls back to None while UserParameters is unbound.
                return CarirEnvelopeNumber.None;
            }

            set
            {
                if (UserParameters != null && UserParameters.EnvelopeNumber != value)
                {
                    UserParameters.EnvelopeNumber = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the hand badge range of this device.
        /// </summary>
        [ParameterLocking("HandBadgeRangeLock", TypeMemoryArea.FactorySettings)]
        public DetectorHandBadgeRange HandBadgeRange
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.HandBadgeRange;
                }

                // Falls back to Long while UserParameters is unbound.
                return DetectorHandBadgeRange.Long;
            }

            set
            {
                if (UserParameters != null && UserParameters.HandBadgeRange != value)
                {
                    UserParameters.HandBadgeRange = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the inhibition suppression of this device.
        /// </summary>
        [ParameterLocking("InhibitionSuppressionLock", TypeMemoryArea.FactorySettings)]
        public CarirFunctionState InhibitionSuppression
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.InhibitionSuppression;
                }

                // Of the CarirFunctionState parameters in this class, this is the only one that
                // falls back to Active; the others fall back to Inactive.
                return CarirFunctionState.Active;
            }

            set
            {
                if (UserParameters != null && UserParameters.InhibitionSuppression != value)
                {
                    UserParameters.InhibitionSuppression = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the detection mode of this device.
        /// </summary>
        [ParameterLocking("DetectionModeLock", TypeMemoryArea.FactorySettings)]
        public CarirFunctionState DetectionMode
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.DetectionMode;
                }

                // Inactive while unbound, the same fallback as AntiMaskSystem and most other
                // on/off parameters.
                return CarirFunctionState.Inactive;
            }

            set
            {
                if (UserParameters != null && UserParameters.DetectionMode != value)
                {
                    UserParameters.DetectionMode = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the antimask system of this device.
        /// </summary>
        [ParameterLocking("AntiMaskSystemLock", TypeMemoryArea.FactorySettings)]
        public CarirFunctionState AntiMaskSystem
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.AntiMaskSystem;
                }

                return CarirFunctionState.Inactive;
            }

            set
            {
                if (UserParameters != null && UserParameters.AntiMaskSystem != value)
                {
                    UserParameters.AntiMaskSystem = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the courtesy lights function of this device.
        /// </summary>
        [ParameterLocking("CourtesyLightsFunctionLock", TypeMemoryArea.FactorySettings)]
        public DetectorCourtesyLightsFunction CourtesyLightsFunction
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.CourtesyLightsFunction;
                }

                // Falls back to Always while unbound.
                return DetectorCourtesyLightsFunction.Always;
            }

            set
            {
                if (UserParameters != null && UserParameters.CourtesyLightsFunction != value)
                {
                    UserParameters.CourtesyLightsFunction = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the courtesy lights length of this device.
        /// </summary>
        [ParameterLocking("CourtesyLightsLengthLock", TypeMemoryArea.FactorySettings)]
        public DetectorCourtesyLightsLength CourtesyLightsLength
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.CourtesyLightsLength;
                }

                // Falls back to Sec30 while unbound.
                return DetectorCourtesyLightsLength.Sec30;
            }

            set
            {
                if (UserParameters != null && UserParameters.CourtesyLightsLength != value)
                {
                    UserParameters.CourtesyLightsLength = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the detection sentivity of this device.
        /// </summary>
        [ParameterLocking("DetectionSensitivityLock", TypeMemoryArea.FactorySettings)]
        public DetectorDetectionSensitivity DetectionSensitivity
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.DetectionSensitivity;
                }

                // Falls back to Medium while unbound.
                return DetectorDetectionSensitivity.Medium;
            }

            set
            {
                if (UserParameters != null && UserParameters.DetectionSensitivity != value)
                {
                    UserParameters.DetectionSensitivity = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the indication type alarm of this device.
        /// </summary>
        [ParameterLocking("IndicationTypeAlarmLock", TypeMemoryArea.FactorySettings)]
        public DetectorIndicationTypeAlarm IndicationTypeAlarm
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.IndicationTypeAlarm;
                }

                // Falls back to Inactive while unbound.
                return DetectorIndicationTypeAlarm.Inactive;
            }

            set
            {
                if (UserParameters != null && UserParameters.IndicationTypeAlarm != value)
                {
                    UserParameters.IndicationTypeAlarm = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the sound indication level of this device.
        /// </summary>
        [ParameterLocking("SoundIndicationLevelLock", TypeMemoryArea.FactorySettings)]
        public DetectorSoundIndicationLevel SoundIndicationLevel
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.SoundIndicationLevel;
                }

                // Falls back to NormalIndication while unbound.
                return DetectorSoundIndicationLevel.NormalIndication;
            }

            set
            {
                if (UserParameters != null && UserParameters.SoundIndicationLevel != value)
                {
                    UserParameters.SoundIndicationLevel = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the test mode detection visual indication of this device.
        /// </summary>
        [ParameterLocking("TestModeDetectionVisualIndicationLock", TypeMemoryArea.FactorySettings)]
        public CarirFunctionState TestModeDetectionVisualIndication
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.TestModeDetectionVisualIndication;
                }

                return CarirFunctionState.Inactive;
            }

            set
            {
                if (UserParameters != null && UserParameters.TestModeDetectionVisualIndication != value)
                {
                    UserParameters.TestModeDetectionVisualIndication = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the welcoming message of this device.
        /// </summary>
        [ParameterLocking("WelcomingMessageLock", TypeMemoryArea.FactorySettings)]
        public CarirFunctionState WelcomingMessage
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.WelcomingMessage;
                }

                return CarirFunctionState.Inactive;
            }

            set
            {
                if (UserParameters != null && UserParameters.WelcomingMessage != value)
                {
                    UserParameters.WelcomingMessage = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the vocal language of this device.
        /// </summary>
        [ParameterLocking("VocalLanguageLock", TypeMemoryArea.FactorySettings)]
        public DetectorVocalLanguage VocalLanguage
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.VocalLanguage;
                }

                // Falls back to French while unbound.
                return DetectorVocalLanguage.French;
            }

            set
            {
                if (UserParameters != null && UserParameters.VocalLanguage != value)
                {
                    UserParameters.VocalLanguage = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the movie taking indication of this device.
        /// </summary>
        [ParameterLocking("MovieTakingIndicationLock", TypeMemoryArea.FactorySettings)]
        public DetectorMovieTakingIndication MovieTakingIndication
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.MovieTakingIndication;
                }

                // Falls back to Active while unbound; this enum is separate from
                // CarirFunctionState.
                return DetectorMovieTakingIndication.Active;
            }

            set
            {
                if (UserParameters != null && UserParameters.MovieTakingIndication != value)
                {
                    UserParameters.MovieTakingIndication = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the light indication on alarm function of this device.
        /// </summary>
        [ParameterLocking("LightIndicationOnAlarmLock", TypeMemoryArea.FactorySettings)]
        public CarirFunctionState LightIndicationOnAlarm
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.LightIndicationOnAlarm;
                }

                return CarirFunctionState.Inactive;
            }

            set
            {
                if (UserParameters != null && UserParameters.LightIndicationOnAlarm != value)
                {
                    UserParameters.LightIndicationOnAlarm = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the testing movie of this device.
        /// </summary>
        [ParameterLocking("TestingMovieLock", TypeMemoryArea.FactorySettings)]
        public DetectorTestingMovie TestingMovie
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.TestingMovie;
                }

                // Falls back to Always while unbound.
                return DetectorTestingMovie.Always;
            }

            set
            {
                if (UserParameters != null && UserParameters.TestingMovie != value)
                {
                    UserParameters.TestingMovie = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the distance image authorization of this device.
        /// </summary>
        [ParameterLocking("DistanceImageAuthorizationLock", TypeMemoryArea.FactorySettings)]
        public CarirFunctionStateReversed DistanceImageAuthorization
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.DistanceImageAuthorization;
                }

                // Uses the reversed function state type, and falls back to its Active member while
                // unbound.
                return CarirFunctionStateReversed.Active;
            }

            set
            {
                if (UserParameters != null && UserParameters.DistanceImageAuthorization != value)
                {
                    UserParameters.DistanceImageAuthorization = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the movie length of this device.
        /// </summary>
        [ParameterLocking("MovieLengthLock", TypeMemoryArea.FactorySettings)]
        public DetectorMovieLength MovieLength
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.MovieLength;
                }

                // Falls back to SixSeconds while unbound.
                return DetectorMovieLength.SixSeconds;
            }

            set
            {
                if (UserParameters != null && UserParameters.MovieLength != value)
                {
                    UserParameters.MovieLength = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the movie conservation length of this device.
        /// </summary>
        [ParameterLocking("MovieConservationLengthLock", TypeMemoryArea.FactorySettings)]
        public byte MovieConservationLength
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.MovieConservationLength;
                }

                // Zero while unbound. This byte has an allowed range, given by
                // MovieConservationLengthMin and MovieConservationLengthMax.
                return 0;
            }

            set
            {
                // This setter doesn't check the range; any byte from 0 to 255 reaches the area as
                // given.
                if (UserParameters != null && UserParameters.MovieConservationLength != value)
                {
                    UserParameters.MovieConservationLength = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of movies conserved of this device.
        /// </summary>
        [ParameterLocking("NumberMoviesConservedLock", TypeMemoryArea.FactorySettings)]
        public byte NumberMoviesConserved
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.NumberMoviesConserved;
                }

                // Zero while unbound, like MovieConservationLength.
                return 0;
            }

            set
            {
                if (UserParameters != null && UserParameters.NumberMoviesConserved != value)
                {
                    UserParameters.NumberMoviesConserved = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximal streaming length of this device.
        /// </summary>
        [ParameterLocking("MaximalStreamingLengthLock", TypeMemoryArea.FactorySettings)]
        public byte MaximalStreamingLength
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.MaximalStreamingLength;
                }

                // Falls back to 1, not 0, while unbound. The allowed range comes from
                // MaximalStreamingLengthMin and MaximalStreamingLengthMax.
                return 1;
            }

            set
            {
                // As with the other byte parameters, this setter doesn't check the range.
                if (UserParameters != null && UserParameters.MaximalStreamingLength != value)
                {
                    UserParameters.MaximalStreamingLength = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the group affectation of this device.
        /// </summary>
        [ParameterLocking("GroupAffectationLock", TypeMemoryArea.FactorySettings)]
        public CarirGroupAffectation GroupAffectation
        {
            get
            {
                if (UserParameters != null)
                {
                    return UserParameters.GroupAffectation;
                }

                // None while unbound. This is also the value
                // ConvertAssociatedZoneToGroupAffectation gives for any byte outside 1 to 8.
                return CarirGroupAffectation.None;
            }

            set
            {
                if (UserParameters != null && UserParameters.GroupAffectation != value)
                {
                    UserParameters.GroupAffectation = value;
                }
            }
        }

        #endregion DetectorDeviceBo Implementation

        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectorDevice704Bo"/> class.
        /// </summary>
        /// <param name="id">The identifier of this device.</param>
        /// <param name="installationId">The installation identifier of this device.</param>
        /// <param name="deviceIndex">The index of this device.</param>
        /// <param name="addressInova">The address of this device.</param>
        /// <param name="dateLastLogin">The date of last login of this device.</param>
        /// <param name="memoryAreas">The subdevices *MemoryAreaBo of this device.</param>
        /// <param name="loaded">Indicates whether the device has been loaded from the installation or not.</param>
        public DetectorDevice704Bo(Guid id, Guid installationId, int deviceIndex, string addressInova, DateTime dateLastLogin, IDictionary<TypeMemoryArea, MemoryAreaBo> memoryAreas, bool loaded)
            : base(id, installationId, deviceIndex, addressInova, dateLastLogin, memoryAreas, loaded)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectorDevice704Bo"/> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public DetectorDevice704Bo(IDictionary<string, object> parameters)
            : this(Guid.Empty, Guid.Empty, GetParameterDeviceIndex(parameters), "000000", GetParameterDateLastLogin(parameters), GetParameterMemoryAreas(parameters), GetParameterLoaded(parameters))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectorDevice704Bo"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public DetectorDevice704Bo(DetectorDeviceBo device)
            : base(device)
        {
        }

        /// <summary>
        /// Converts the 'associated zone' value (defined in the memory area *v701) to the correct value of the 'associated zone' parameter.
        /// </summary>
        /// <param name="associatedZone">The value of the associated zone in the memory area *v701.</param>
        /// <returns>The converted value of the associated zone for the parameter.</returns>
        public CarirGroupAffectation ConvertAssociatedZoneToGroupAffectation(byte associatedZone)
        {
            // Values 1 to 8 map one-to-one onto FirstGroup to EighthGroup. For example, 3 gives
            // ThirdGroup, while 0 or 12 gives None.
            switch (associatedZone)
            {
                case 1:
                    {
                        return CarirGroupAffectation.FirstGroup;
                    }

                case 2:
                    {
                        return CarirGroupAffectation.SecondGroup;
                    }

                case 3:
                    {
                        return CarirGroupAffectation.ThirdGroup;
                    }

                case 4:
                    {
                        return CarirGroupAffectation.FourthGroup;
                    }

                case 5:
                    {
                        return CarirGroupAffectation.FifthGroup;
                    }

                case 6:
                    {
                        return CarirGroupAffectation.SixthGroup;
                    }

                case 7:
                    {
                        return CarirGroupAffectation.SeventhGroup;
                    }

                case 8:
                    {
                        return CarirGroupAffectation.EighthGroup;
                    }

                // Covers 0 and every byte from 9 to 255, so the method returns a value for every
                // input and never throws.
                default:
                    {
                        return CarirGroupAffectation.None;
                    }
            }
        }

        #endregion Methods

        #region IDeviceWithServiceCodes Implementation

        /// <inheritdoc />
        public IList<AlarmSystemServiceCode> GetServiceCodes()
        {
            // The IsInfoEnabled check avoids building the message string when info logging is off.
            // Each interface method below logs the same way.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetServiceCodes called.");
            }

            // Null, not an empty list, is returned while Learning is unbound.
            if (Learning != null)
            {
                return Learning.GetServiceCodes();
            }

            return null;
        }

        /// <inheritdoc />
        public void SetServiceCodes(IList<AlarmSystemServiceCode> serviceCodes)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetServiceCodes called.");
            }

            // Writes only when Learning is bound, a list was given and SequenceEqual finds a
            // difference in order or value from the current codes. A null argument is ignored
            // rather than clearing the codes. The nested GetServiceCodes call logs its own info
            // line as well.
            if (Learning != null && serviceCodes != null && !serviceCodes.SequenceEqual(GetServiceCodes()))
            {
                Learning.SetServiceCodes(serviceCodes);
            }
        }

        /// <inheritdoc />
        public void DeleteServiceCode(int connectedServiceCodeIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - DeleteServiceCode called.");
            }

            if (Learning != null)
            {
                // The index isn't checked here; it is passed to the Learning area as given.
                Learning.DeleteServiceCode(connectedServiceCodeIndex);
            }
        }

        /// <inheritdoc />
        public void DeleteAllServiceCodes()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - DeleteAllServiceCodes called.");
            }

            if (Learning != null)
            {
                Learning.DeleteAllServiceCodes();
            }
        }

        /// <inheritdoc />
        public int GetConnectedServiceCodeRefCode(int connectedServiceCodeIndex)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetConnectedServiceCodeRefCode called.");
            }

            if (Learning != null)
            {
                // Returns 0 while Learning is unbound, the same fallback CodedReference uses for a
                // missing Production area.
                return Learning.GetConnectedServiceCodeRefCode(connectedServiceCodeIndex);
            }

            return 0;
        }

        /// <inheritdoc />
        public string GetServiceCodeSerialNumber(AlarmSystemServiceCode serviceCode)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetServiceCodeSerialNumber called.");
            }

            if (Learning != null)
            {
                // The service code is passed on as given. An empty string, not null, comes back
                // while Learning is unbound.
                return Learning.GetServiceCodeSerialNumber(serviceCode);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets or sets the length of access codes in digits. The detector holds no access codes
        /// memory area: the length reads 0 and is not stored.
        /// </summary>
        public byte AccessCodesLength
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <inheritdoc />
        public string GetAccessCode(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetAccessCode called.");
            }

            // No access codes memory area on this device.
            return null;
        }

        /// <inheritdoc />
        public bool GetAccessCodeIsDefault(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetAccessCodeIsDefault called.");
            }

            // Always false, because no access code is stored to compare with a default.
            return false;
        }

        /// <inheritdoc />
        public string GetAccessCodeDefault(AccessCodeTypes type)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetAccessCodeDefault called.");
            }

            // An empty string is the default for every access code type.
            return string.Empty;
        }

        /// <inheritdoc />
        public string GetAccessCodeDefault(AccessCodeTypes accessCodeTypes, int length)
        {
            // Takes the first length characters of the default. With the empty default here, only
            // a length of 0 succeeds: any positive or negative length makes Substring throw
            // ArgumentOutOfRangeException. The call logs through the one-argument overload.
            return GetAccessCodeDefault(accessCodeTypes).Substring(0, length);
        }

        /// <inheritdoc />
        public void SetAccessCode(AccessCodeTypes type, string code)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetAccessCode called.");
            }

            // No access codes memory area on this device: nothing is written.
        }

        /// <inheritdoc />
        public byte AccessCodesLengthMin()
        {
            // Minimum and maximum are both 0, matching the fixed AccessCodesLength.
            return 0;
        }

        /// <inheritdoc />
        public byte AccessCodesLengthMax()
        {
            return 0;
        }

        /// <inheritdoc />
        public int ServiceCodesMaxNumberHardLimit()
        {
            // The limit is a static of the Learning area type, so it can be read before Learning
            // is bound.
            return MemoryAreaDetectorLearning703Bo.ServiceCodesMaxNumberHardLimit;
        }

        #endregion IDeviceWithServiceCodes Implementation

        #region IDetectorDeviceBo Implementation

        /// <inheritdoc />
        public int ModuleSystemIdMaxLength()
        {
            // The limits below are statics of the UserParameters area type, so they can be read
            // before any area is bound. The setters above don't enforce them.
            return MemoryAreaDetectorUserParameters704Bo.ModuleSystemIdMaxLength;
        }

        /// <inheritdoc />
        public byte MovieConservationLengthMin()
        {
            // Lower bound for MovieConservationLength.
            return MemoryAreaDetectorUserParameters704Bo.MovieConservationLengthMin;
        }

        /// <inheritdoc />
        public byte MovieConservationLengthMax()
        {
            return MemoryAreaDetectorUserParameters704Bo.MovieConservationLengthMax;
        }

        /// <inheritdoc />
        public byte MaximalStreamingLengthMin()
        {
            // Lower bound for MaximalStreamingLength; its unbound fallback of 1 is a separate
            // constant in the getter.
            return MemoryAreaDetectorUserParameters704Bo.MaximalStreamingLengthMin;
        }

        /// <inheritdoc />
        public byte MaximalStreamingLengthMax()
        {
            return MemoryAreaDetectorUserParameters704Bo.MaximalStreamingLengthMax;
        }

        #endregion IDetectorDeviceBo Implementation

        #region IDetectorExclusionZonedDevice Implementation

        /// <inheritdoc />
        [ParameterLocking("ExclusionZonesLock", TypeMemoryArea.FactorySettings)]
        public DetectorExclusionZoneBo GetExclusionZone(DetectorExclusionZone exclusionZone)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetExclusionZone called.");
            }

            if (UserParameters != null)
            {
                return UserParameters.GetExclusionZone(exclusionZone);
            }

            // With UserParameters unbound, an empty zone from the area type's static factory is
            // returned instead of null, so callers can always read its fields.
            return GetEmptyExclusionZone();
        }

        /// <inheritdoc />
        public void SetExclusionZone(DetectorExclusionZone exclusionZone, DetectorExclusionZoneBo exclusionZoneBo)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SetExclusionZone called.");
            }

            // Reads the current zone and writes only when its Equals reports a difference. Unlike
            // the getter, this method does nothing while UserParameters is unbound.
            if (UserParameters != null && !UserParameters.GetExclusionZone(exclusionZone).Equals(exclusionZoneBo))
            {
                UserParameters.SetExclusionZone(exclusionZone, exclusionZoneBo);
            }
        }

        /// <inheritdoc />
        public ushort ExclusionZoneAbscissMin()
        {
            // The coordinate bounds for exclusion zones are statics of the UserParameters area
            // type and don't depend on a bound area.
            return MemoryAreaDetectorUserParameters704Bo.ExclusionZoneAbscissMin;
        }

        /// <inheritdoc />
        public ushort ExclusionZoneAbscissMax()
        {
            return MemoryAreaDetectorUserParameters704Bo.ExclusionZoneAbscissMax;
        }

        /// <inheritdoc />
        public ushort ExclusionZoneOrdinateMin()
        {
            return MemoryAreaDetectorUserParameters704Bo.ExclusionZoneOrdinateMin;
        }

        /// <inheritdoc />
        public ushort ExclusionZoneOrdinateMax()
        {
            return MemoryAreaDetectorUserParameters704Bo.ExclusionZoneOrdinateMax;
        }

        /// <inheritdoc />
        public DetectorExclusionZoneBo GetEmptyExclusionZone()
        {
            // Shares the static factory used by GetExclusionZone's fallback, so both return the
            // same kind of empty zone.
            return MemoryAreaDetectorUserParameters704Bo.GetEmptyExclusionZone();
        }

        #endregion IDetectorExclusionZonedDevice Implementation

        /// <summary>
        /// Asserts that the memory blocks (*Bo) objects of this device are correct and updated.
        /// </summary>
        protected override void AssertMemoryBlocksAreCorrectAndUpdated()
        {
            // The base checks run first; if they throw, none of this device's areas get rebound.
            base.AssertMemoryBlocksAreCorrectAndUpdated();

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - AssertMemoryBlocksAreCorrectAndUpdated called.");
            }

            MemoryAreaBo memoryAreaBo;
            var typeDevice = TypeDevice.Detector;

            // Counts the MemoryBlocks keys whose IsOptional for Detector is false and requires
            // exactly as many as DeviceDefaultMemoryAreas, which is seven. For example, six or
            // eight such keys throw before any area is replaced. Optional keys are not counted, so
            // extra optional areas pass.
            if (MemoryBlocks.Keys.Count(p => !p.IsOptional(TypeDevice.Detector)) != DeviceDefaultMemoryAreas.Count)
            {
                var message = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The property 'MemoryBlocks' does not match the expected size.";
                m_Logger.Error(message);
                // The count is checked but the keys are not compared, so a wrong mix of seven keys
                // passes this test and fails at the first missing area below.
                throw new DeviceException("The property 'MemoryBlocks' does not match the expected size.");
            }

            #region UserParameters

            var typeMemoryArea = TypeMemoryArea.UserParameters;

            // Each block below follows the same steps: look up the raw area, get its versioned
            // object from DeviceUtils.GetVersionedMemoryArea with the raw area's Loaded flag, put
            // that object back into MemoryBlocks and keep it in the typed property. The explicit
            // cast throws InvalidCastException if the object has another type.
            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryAreaBo))
            {
                MemoryBlocks[typeMemoryArea] = UserParameters = (MemoryAreaDetectorUserParameters704Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryAreaBo, typeMemoryArea, memoryAreaBo.Loaded);
            }
            else
            {
                // A missing area is logged and then thrown as a DeviceException. Areas handled
                // earlier in this method stay replaced, so a failure partway through leaves
                // MemoryBlocks partly rebound.
                var message = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'UserParameters' memory area does not exist.";
                m_Logger.Error(message);
                throw new DeviceException("The expected 'UserParameters' memory area does not exist.");
            }

            #endregion UserParameters

            #region Learning

            // Learning backs every service code method; until this assignment succeeds, those
            // methods return null, 0 or an empty string, or do nothing.
            typeMemoryArea = TypeMemoryArea.Learning;

            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryAreaBo))
            {
                MemoryBlocks[typeMemoryArea] = Learning = (MemoryAreaDetectorLearning703Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryAreaBo, typeMemoryArea, memoryAreaBo.Loaded);
            }
            else
            {
                var message = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'Learning' memory area does not exist.";
                m_Logger.Error(message);
                throw new DeviceException("The expected 'Learning' memory area does not exist.");
            }

            #endregion Learning

            #region FactoryOptions

            typeMemoryArea = TypeMemoryArea.FactoryOptions;

            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryAreaBo))
            {
                MemoryBlocks[typeMemoryArea] = FactoryOptions = (MemoryAreaDetectorFactoryOptions701Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryAreaBo, typeMemoryArea, memoryAreaBo.Loaded);
            }
            else
            {
                var message = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'FactoryOptions' memory area does not exist.";
                m_Logger.Error(message);
                throw new DeviceException("The expected 'FactoryOptions' memory area does not exist.");
            }

            #endregion FactoryOptions

            #region FactorySettings

            // FactorySettings is the area named by every ParameterLocking attribute in this class.
            typeMemoryArea = TypeMemoryArea.FactorySettings;

            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryAreaBo))
            {
                MemoryBlocks[typeMemoryArea] = FactorySettings = (MemoryAreaDetectorFactorySettings702Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryAreaBo, typeMemoryArea, memoryAreaBo.Loaded);
            }
            else
            {
                var message = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'FactorySettings' memory area does not exist.";
                m_Logger.Error(message);
                throw new DeviceException("The expected 'FactorySettings' memory area does not exist.");
            }

            #endregion FactorySettings

            #region After Sales Service

            typeMemoryArea = TypeMemoryArea.AfterSalesService;

            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryAreaBo))
            {
                MemoryBlocks[typeMemoryArea] = AfterSalesService = (MemoryAreaDetectorAfterSalesService705Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryAreaBo, typeMemoryArea, memoryAreaBo.Loaded);
            }
            else
            {
                var message = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'AfterSalesService' memory area does not exist.";
                m_Logger.Error(message);
                throw new DeviceException("The expected 'AfterSalesService' memory area does not exist.");
            }

            #endregion After Sales Service

            #region Production

            // Binding Production enables the derived AddressInova, CodedReference and
            // ManufacturingDate values, which read 0 or the unset address until then. Version,
            // though counted above, stays in MemoryBlocks as it was stored.
            typeMemoryArea = TypeMemoryArea.Production;

            if (MemoryBlocks.TryGetValue(typeMemoryArea, out memoryAreaBo))
            {
                MemoryBlocks[typeMemoryArea] = Production = (MemoryAreaCommonProduction1Bo)DeviceUtils.GetVersionedMemoryArea(typeDevice, memoryAreaBo, typeMemoryArea, memoryAreaBo.Loaded);
            }
            else
            {
                var message = GetType().Name + " - Method AssertMemoryBlocksAreCorrectAndUpdated - The expected 'Production' memory area does not exist.";
                m_Logger.Error(message);
                throw new DeviceException("The expected 'Production' memory area does not exist.");
            }

            #endregion Production
        }

        /// <summary>
        /// Returns the 'ParameterVisibility' applied to the parameter designated by 'selector'.
        /// </summary>
        /// <typeparam name="TValue">Type of the parameter.</typeparam>
        /// <param name="selector">The parameter.</param>
        /// <returns>The 'ParameterVisibility' applied to the parameter designated by 'selector'</returns>
        public new ParameterVisibility GetParameterVisibility<TValue>(System.Linq.Expressions.Expression<Func<DetectorDevice704Bo, TValue>> selector)
        {
            // Hides the base method with a selector typed to this class, for example d =>
            // d.LensChoice. ObjectUtils.GetMemberInfo reduces the expression to member
            // information, and the base overload that takes that information gives the visibility.
            return base.GetParameterVisibility(ObjectUtils.GetMemberInfo(selector));
        }
    }
}
