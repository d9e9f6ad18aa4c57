/*
 * Exposes a detector's user-parameter memory area as typed properties over a byte buffer held by
 * the base class. Each property maps a fixed offset constant to a base-class byte helper. Single
 * bytes are read as enums or raw values, some bytes are read and written with min/max bounds, a
 * 30-byte span holds a string, three-byte triples form versions, and 2-byte numbers form
 * exclusion-zone coordinates. Exclusion zones are 8-byte records chosen by the
 * DetectorExclusionZone value, and their coordinates are range-checked on both read and write by
 * one shared check. Static min/max properties publish the same limits the accessors pass, so
 * callers can validate without an instance.
 */
using System;
using System.Collections.Generic;

using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Detector
{
    /// <summary>
    /// These attributes tag the class with a device type, a descriptor number and the memory-area
    /// kind it maps. Keep them consistent with the layout constants below, since they describe the
    /// same buffer.
    /// </summary>
    [TypeDevice(TypeDevice.Detector)]
    [Descriptor(1796)]
    [TypeMemoryArea(TypeMemoryArea.UserParameters)]
    public class MemoryAreaDetectorUserParameters704Bo : MemoryAreaDetectorUserParametersBo
    {
        #region Public members

        #region Constants

        #region Module - System Id
        /// <summary>
        /// 0x55 is offset 85, so the identifier string occupies offsets 85 through 114.
        /// </summary>
        protected const int USERPARAMS_MODULESYSTEMID_START = 0x55;
        protected const int USERPARAMS_MODULESYSTEMID_LENGTH = 30;
        #endregion

        #region Firmware software version fields
        /// <summary>
        /// Offsets 16 through 27 hold four software versions, each as three consecutive bytes in
        /// major, minor, build order.
        /// </summary>
        protected const int USERPARAMS_FIRMWAREVERSION_MAJOR_ADDR = 16;
        protected const int USERPARAMS_FIRMWAREVERSION_MINOR_ADDR = 17;
        protected const int USERPARAMS_FIRMWAREVERSION_BUILD_ADDR = 18;
        #endregion

        #region Video software version fields
        protected const int USERPARAMS_VIDEOVERSION_MAJOR_ADDR = 19;
        protected const int USERPARAMS_VIDEOVERSION_MINOR_ADDR = 20;
        protected const int USERPARAMS_VIDEOVERSION_BUILD_ADDR = 21;
        #endregion

        #region Transcap software version fields
        protected const int USERPARAMS_TRANSCAPVERSION_MAJOR_ADDR = 22;
        protected const int USERPARAMS_TRANSCAPVERSION_MINOR_ADDR = 23;
        protected const int USERPARAMS_TRANSCAPVERSION_BUILD_ADDR = 24;
        #endregion

        #region Wifi software version fields
        protected const int USERPARAMS_WIFIVERSION_MAJOR_ADDR = 25;
        protected const int USERPARAMS_WIFIVERSION_MINOR_ADDR = 26;
        protected const int USERPARAMS_WIFIVERSION_BUILD_ADDR = 27;
        #endregion

        #region Group 1 - Misc
        /// <summary>
        /// The offsets mix hex and decimal notation. 0x26 is offset 38, while the envelope number
        /// below sits at 31.
        /// </summary>
        protected const int USERPARAMS_LENSCHOICE_ADDR = 0x26;

        protected const int USERPARAMS_ENVELOPENUMBER_ADDR = 31;
        #endregion

        #region Group 2 - Detection
        /// <summary>
        /// In this group, 0x33 is offset 51 and courtesy-lights length is at 52, directly before
        /// the exclusion-zone block starting at 53.
        /// </summary>
        protected const int USERPARAMS_HANDBADGERANGE_ADDR = 35;
        protected const int USERPARAMS_INHIBITIONSUPPRESSION_ADDR = 37;
        protected const int USERPARAMS_DETECTIONMODE_ADDR = 28;
        protected const int USERPARAMS_ANTIMASKSYSTEM_ADDR = 42;
        protected const int USERPARAMS_COURTESYLIGHTSFUNCTION_ADDR = 0x33;
        protected const int USERPARAMS_COURTESYLIGHTSLENGTH_ADDR = 52;
        #endregion

        #region Group 3 - Indication settings
        protected const int USERPARAMS_DETECTIONSENSITIVITY_ADDR = 39;
        protected const int USERPARAMS_INDICATIONTYPEALARM_ADDR = 43;
        protected const int USERPARAMS_SOUNDINDICATIONLEVEL_ADDR = 40;
        protected const int USERPARAMS_TESTMODEDETECTIONVISUALINDICATION_ADDR = 29;
        /// <summary>
        /// In decimal, 0x32 is 50, 0x2f is 47, 0x2d is 45 and 0x2c is 44.
        /// </summary>
        protected const int USERPARAMS_WELCOMINGMESSAGE_ADDR = 0x32;
        protected const int USERPARAMS_VOCALLANGUAGE_ADDR = 0x2f;
        protected const int USERPARAMS_MOVIETAKINGINDICATION_ADDR = 0x2d;
        protected const int USERPARAMS_LIGHTINDICATIONONALARM_ADDR = 0x2c;
        #endregion

        #region Group 4 - Image controls
        /// <summary>
        /// Offsets: 0x20 is 32, 0x21 is 33, 0x2e is 46, 0x30 is 48 and 0x31 is 49.
        /// </summary>
        protected const int USERPARAMS_TESTINGMOVIE_ADDR = 0x20;
        protected const int USERPARAMS_DISTANCEIMAGEAUTHORIZATION_ADDR = 0x21;
        protected const int USERPARAMS_MOVIELENGTH_ADDR = 41;
        protected const int USERPARAMS_MOVIECONSERVATIONLENGTH_ADDR = 0x2e;
        /// <summary>
        /// 0x5a is 90, so the conservation length is bounded to 0 through 90.
        /// </summary>
        protected const byte USERPARAMS_MOVIECONSERVATIONLENGTH_MAXVALUE = 0x5a;
        protected const byte USERPARAMS_MOVIECONSERVATIONLENGTH_MINVALUE = 0;

        protected const int USERPARAMS_NUMBERMOVIESCONSERVED_ADDR = 0x30;

        protected const int USERPARAMS_MAXIMALSTREAMINGLENGTH_ADDR = 0x31;
        /// <summary>
        /// This is defined from the module-system-id length, so it equals 30. The accessor and
        /// MaximalStreamingLengthMax pass USERPARAMS_MODULESYSTEMID_LENGTH directly. Changing
        /// either constant changes this bound as well.
        /// </summary>
        protected const byte USERPARAMS_MAXIMALSTREAMINGLENGTH_MAXVALUE = USERPARAMS_MODULESYSTEMID_LENGTH;
        protected const byte USERPARAMS_MAXIMALSTREAMINGLENGTH_MINVALUE = 1;
        #endregion

        #region Group 5 - Exclusion zone
        /// <summary>
        /// 0x35 is offset 53. Each zone takes an 8-byte record, so zone n starts at 53 + 8·n. Zone
        /// 0 covers 53 through 60, and zone 1 covers 61 through 68.
        /// </summary>
        protected const int USERPARAMS_EXCLUSIONZONE_START = 0x35;
        protected const int USERPARAMS_EXCLUSIONZONE_LENGTH = 8;

        /// <summary>
        /// These are byte offsets within one 8-byte record: point 1 X at 0, point 1 Y at 2, point 2
        /// X at 4, point 2 Y at 6. Each coordinate is 2 bytes wide.
        /// </summary>
        protected const int USERPARAMS_EXCLUSIONZONE_POINT1_ABSCISS_GAP = 0;
        protected const int USERPARAMS_EXCLUSIONZONE_POINT1_ORDINATE_GAP = 2;
        protected const int USERPARAMS_EXCLUSIONZONE_POINT2_ABSCISS_GAP = 4;
        protected const int USERPARAMS_EXCLUSIONZONE_POINT2_ORDINATE_GAP = 6;

        protected const int USERPARAMS_EXCLUSIONZONE_ABSCISS_LENGTH = 2;
        protected const int USERPARAMS_EXCLUSIONZONE_ORDINATE_LENGTH = 2;

        /// <summary>
        /// The bounds are inclusive. X may be 0 through 640 and Y 0 through 480, as enforced by
        /// TestMinMaxValuesExclusionZone.
        /// </summary>
        protected const int USERPARAMS_EXCLUSIONZONE_ABSCISS_MAXVALUE = 640;
        protected const int USERPARAMS_EXCLUSIONZONE_ABSCISS_MINVALUE = 0;

        protected const int USERPARAMS_EXCLUSIONZONE_ORDINATE_MAXVALUE = 480;
        protected const int USERPARAMS_EXCLUSIONZONE_ORDINATE_MINVALUE = 0;
        #endregion

        /// <summary>
        /// 0x24 is offset 36.
        /// </summary>
        protected const int USERPARAMS_GROUPAFFECTATION_ADDR = 0x24;
        #endregion

        #region Properties

        #region Module - System Id
        /// <summary>
        /// The string is read and written at offset 85 with a 30-byte length. How shorter or longer
        /// values are padded or cut depends on the base-class GetString/SetString.
        /// </summary>
        public string ModuleSystemId
        {
            get { return GetString(USERPARAMS_MODULESYSTEMID_START, USERPARAMS_MODULESYSTEMID_LENGTH); }
            set { SetString(USERPARAMS_MODULESYSTEMID_START, value, USERPARAMS_MODULESYSTEMID_LENGTH); }
        }

        /// <summary>
        /// Returns the same 30 the accessor passes, so input can be sized without an instance.
        /// </summary>
        public static int ModuleSystemIdMaxLength
        {
            get { return USERPARAMS_MODULESYSTEMID_LENGTH; }
        }
        #endregion

        #region Firmware software version
        /// <summary>
        /// Builds a System.Version from bytes 16, 17 and 18 as major, minor and build, leaving the
        /// revision unset. For example, bytes 2, 5 and 13 give 2.5.13. Each component is 0 through
        /// 255 because it comes from one byte. There is no setter, so the version is read-only
        /// here.
        /// </summary>
        public Version FirmwareSoftwareVersion
        {
            get { return new Version(GetByte(USERPARAMS_FIRMWAREVERSION_MAJOR_ADDR), GetByte(USERPARAMS_FIRMWAREVERSION_MINOR_ADDR), GetByte(USERPARAMS_FIRMWAREVERSION_BUILD_ADDR)); }
        }
        #endregion

        #region Video software version
        /// <summary>
        /// Uses the same three-byte pattern as the firmware version, at offsets 19, 20 and 21.
        /// </summary>
        public Version VideoSoftwareVersion
        {
            get { return new Version(GetByte(USERPARAMS_VIDEOVERSION_MAJOR_ADDR), GetByte(USERPARAMS_VIDEOVERSION_MINOR_ADDR), GetByte(USERPARAMS_VIDEOVERSION_BUILD_ADDR)); }
        }
        #endregion

        #region Transcap software version
        /// <summary>
        /// Uses the same three-byte pattern at offsets 22, 23 and 24.
        /// </summary>
        public Version TranscapSoftwareVersion
        {
            get { return new Version(GetByte(USERPARAMS_TRANSCAPVERSION_MAJOR_ADDR), GetByte(USERPARAMS_TRANSCAPVERSION_MINOR_ADDR), GetByte(USERPARAMS_TRANSCAPVERSION_BUILD_ADDR)); }
        }
        #endregion

        #region Wifi software version
        /// <summary>
        /// Uses the same three-byte pattern at offsets 25, 26 and 27.
        /// </summary>
        public Version WifiSoftwareVersion
        {
            get { return new Version(GetByte(USERPARAMS_WIFIVERSION_MAJOR_ADDR), GetByte(USERPARAMS_WIFIVERSION_MINOR_ADDR), GetByte(USERPARAMS_WIFIVERSION_BUILD_ADDR)); }
        }
        #endregion

        #region Group 1 - Misc
        /// <summary>
        /// The enum properties share one pattern. The getter converts the byte at the offset
        /// through GetByteAsEnum, and the setter writes the enum's numeric value cast to a single
        /// byte.
        /// </summary>
        public CarirLensChoice LensChoice
        {
            get { return GetByteAsEnum<CarirLensChoice>(USERPARAMS_LENSCHOICE_ADDR); }
            set { SetByte(USERPARAMS_LENSCHOICE_ADDR, (byte)value); }
        }

        public CarirEnvelopeNumber EnvelopeNumber
        {
            get { return GetByteAsEnum<CarirEnvelopeNumber>(USERPARAMS_ENVELOPENUMBER_ADDR); }
            set { SetByte(USERPARAMS_ENVELOPENUMBER_ADDR, (byte)value); }
        }
        #endregion

        #region Group 2 - Detection
        public DetectorHandBadgeRange HandBadgeRange
        {
            get { return GetByteAsEnum<DetectorHandBadgeRange>(USERPARAMS_HANDBADGERANGE_ADDR); }
            set { SetByte(USERPARAMS_HANDBADGERANGE_ADDR, (byte)value); }
        }

        /// <summary>
        /// Several unrelated settings share CarirFunctionState, each stored as one byte at its own
        /// offset.
        /// </summary>
        public CarirFunctionState InhibitionSuppression
        {
            get { return GetByteAsEnum<CarirFunctionState>(USERPARAMS_INHIBITIONSUPPRESSION_ADDR); }
            set { SetByte(USERPARAMS_INHIBITIONSUPPRESSION_ADDR, (byte)value); }
        }

        public CarirFunctionState DetectionMode
        {
            get { return GetByteAsEnum<CarirFunctionState>(USERPARAMS_DETECTIONMODE_ADDR); }
            set { SetByte(USERPARAMS_DETECTIONMODE_ADDR, (byte)value); }
        }

        public CarirFunctionState AntiMaskSystem
        {
            get { return GetByteAsEnum<CarirFunctionState>(USERPARAMS_ANTIMASKSYSTEM_ADDR); }
            set { SetByte(USERPARAMS_ANTIMASKSYSTEM_ADDR, (byte)value); }
        }

        public DetectorCourtesyLightsFunction CourtesyLightsFunction
        {
            get { return GetByteAsEnum<DetectorCourtesyLightsFunction>(USERPARAMS_COURTESYLIGHTSFUNCTION_ADDR); }
            set { SetByte(USERPARAMS_COURTESYLIGHTSFUNCTION_ADDR, (byte)value); }
        }

        public DetectorCourtesyLightsLength CourtesyLightsLength
        {
            get { return GetByteAsEnum<DetectorCourtesyLightsLength>(USERPARAMS_COURTESYLIGHTSLENGTH_ADDR); }
            set { SetByte(USERPARAMS_COURTESYLIGHTSLENGTH_ADDR, (byte)value); }
        }
        #endregion

        #region Group 3 - Indication settings
        public DetectorDetectionSensitivity DetectionSensitivity
        {
            get { return GetByteAsEnum<DetectorDetectionSensitivity>(USERPARAMS_DETECTIONSENSITIVITY_ADDR); }
            set { SetByte(USERPARAMS_DETECTIONSENSITIVITY_ADDR, (byte)value); }
        }

        public DetectorIndicationTypeAlarm IndicationTypeAlarm
        {
            get { return GetByteAsEnum<DetectorIndicationTypeAlarm>(USERPARAMS_INDICATIONTYPEALARM_ADDR); }
            set { SetByte(USERPARAMS_INDICATIONTYPEALARM_ADDR, (byte)value); }
        }

        public DetectorSoundIndicationLevel SoundIndicationLevel
        {
            get { return GetByteAsEnum<DetectorSoundIndicationLevel>(USERPARAMS_SOUNDINDICATIONLEVEL_ADDR); }
            set { SetByte(USERPARAMS_SOUNDINDICATIONLEVEL_ADDR, (byte)value); }
        }

        public CarirFunctionState TestModeDetectionVisualIndication
        {
            get { return GetByteAsEnum<CarirFunctionState>(USERPARAMS_TESTMODEDETECTIONVISUALINDICATION_ADDR); }
            set { SetByte(USERPARAMS_TESTMODEDETECTIONVISUALINDICATION_ADDR, (byte)value); }
        }

        public CarirFunctionState WelcomingMessage
        {
            get { return GetByteAsEnum<CarirFunctionState>(USERPARAMS_WELCOMINGMESSAGE_ADDR); }
            set { SetByte(USERPARAMS_WELCOMINGMESSAGE_ADDR, (byte)value); }
        }

        public DetectorVocalLanguage VocalLanguage
        {
            get { return GetByteAsEnum<DetectorVocalLanguage>(USERPARAMS_VOCALLANGUAGE_ADDR); }
            set { SetByte(USERPARAMS_VOCALLANGUAGE_ADDR, (byte)value); }
        }

        public DetectorMovieTakingIndication MovieTakingIndication
        {
            get { return GetByteAsEnum<DetectorMovieTakingIndication>(USERPARAMS_MOVIETAKINGINDICATION_ADDR); }
            set { SetByte(USERPARAMS_MOVIETAKINGINDICATION_ADDR, (byte)value); }
        }

        public CarirFunctionState LightIndicationOnAlarm
        {
            get { return GetByteAsEnum<CarirFunctionState>(USERPARAMS_LIGHTINDICATIONONALARM_ADDR); }
            set { SetByte(USERPARAMS_LIGHTINDICATIONONALARM_ADDR, (byte)value); }
        }
        #endregion

        #region Group 4 - Image controls
        public DetectorTestingMovie TestingMovie
        {
            get { return GetByteAsEnum<DetectorTestingMovie>(USERPARAMS_TESTINGMOVIE_ADDR); }
            set { SetByte(USERPARAMS_TESTINGMOVIE_ADDR, (byte)value); }
        }

        /// <summary>
        /// This property uses CarirFunctionStateReversed rather than CarirFunctionState, so the
        /// stored byte is interpreted through that enum's values. Swapping the type would change
        /// what each stored byte means.
        /// </summary>
        public CarirFunctionStateReversed DistanceImageAuthorization
        {
            get { return GetByteAsEnum<CarirFunctionStateReversed>(USERPARAMS_DISTANCEIMAGEAUTHORIZATION_ADDR); }
            set { SetByte(USERPARAMS_DISTANCEIMAGEAUTHORIZATION_ADDR, (byte)value); }
        }

        public DetectorMovieLength MovieLength
        {
            get { return GetByteAsEnum<DetectorMovieLength>(USERPARAMS_MOVIELENGTH_ADDR); }
            set { SetByte(USERPARAMS_MOVIELENGTH_ADDR, (byte)value); }
        }

        /// <summary>
        /// Bounded access passes the arguments as address, maximum, then minimum, here 46, 90 and
        /// 0. Keep that order when adding similar properties.
        /// </summary>
        public Byte MovieConservationLength
        {
            get { return GetByteAsBoundedValue(USERPARAMS_MOVIECONSERVATIONLENGTH_ADDR, USERPARAMS_MOVIECONSERVATIONLENGTH_MAXVALUE, USERPARAMS_MOVIECONSERVATIONLENGTH_MINVALUE); }
            set { SetByteAsBoundedValue(USERPARAMS_MOVIECONSERVATIONLENGTH_ADDR, USERPARAMS_MOVIECONSERVATIONLENGTH_MAXVALUE, USERPARAMS_MOVIECONSERVATIONLENGTH_MINVALUE, value); }
        }

        /// <summary>
        /// Returns the same limits the accessor passes to the bounded helpers, so a UI range
        /// matches what the buffer accepts.
        /// </summary>
        public static Byte MovieConservationLengthMin
        {
            get { return USERPARAMS_MOVIECONSERVATIONLENGTH_MINVALUE; }
        }

        public static Byte MovieConservationLengthMax
        {
            get { return USERPARAMS_MOVIECONSERVATIONLENGTH_MAXVALUE; }
        }

        /// <summary>
        /// Unlike its neighbours, this is a raw byte with no bounds applied, so any value from 0
        /// through 255 is read and written as is.
        /// </summary>
        public Byte NumberMoviesConserved
        {
            get { return GetByte(USERPARAMS_NUMBERMOVIESCONSERVED_ADDR); }
            set { SetByte(USERPARAMS_NUMBERMOVIESCONSERVED_ADDR, value); }
        }

        /// <summary>
        /// Bounded access at offset 49 uses maximum 30 and minimum 1. The maximum is taken from the
        /// module-system-id length constant.
        /// </summary>
        public Byte MaximalStreamingLength
        {
            get { return GetByteAsBoundedValue(USERPARAMS_MAXIMALSTREAMINGLENGTH_ADDR, USERPARAMS_MODULESYSTEMID_LENGTH, USERPARAMS_MAXIMALSTREAMINGLENGTH_MINVALUE); }
            set { SetByteAsBoundedValue(USERPARAMS_MAXIMALSTREAMINGLENGTH_ADDR, USERPARAMS_MODULESYSTEMID_LENGTH, USERPARAMS_MAXIMALSTREAMINGLENGTH_MINVALUE, value); }
        }

        public static Byte MaximalStreamingLengthMin
        {
            get { return USERPARAMS_MAXIMALSTREAMINGLENGTH_MINVALUE; }
        }

        public static Byte MaximalStreamingLengthMax
        {
            get { return USERPARAMS_MODULESYSTEMID_LENGTH; }
        }
        #endregion

        #region Group 5 - Exclusion zone
        /// <summary>
        /// The int constants convert implicitly to ushort because they are compile-time values
        /// within range. These are the same limits TestMinMaxValuesExclusionZone compares against.
        /// </summary>
        public static ushort ExclusionZoneAbscissMin
        {
            get { return USERPARAMS_EXCLUSIONZONE_ABSCISS_MINVALUE; }
        }

        public static ushort ExclusionZoneAbscissMax
        {
            get { return USERPARAMS_EXCLUSIONZONE_ABSCISS_MAXVALUE; }
        }

        public static ushort ExclusionZoneOrdinateMin
        {
            get { return USERPARAMS_EXCLUSIONZONE_ORDINATE_MINVALUE; }
        }

        public static ushort ExclusionZoneOrdinateMax
        {
            get { return USERPARAMS_EXCLUSIONZONE_ORDINATE_MAXVALUE; }
        }
        #endregion

        /// <summary>
        /// The group assignment is a single enum byte at offset 36.
        /// </summary>
        public CarirGroupAffectation GroupAffectation
        {
            get { return GetByteAsEnum<CarirGroupAffectation>(USERPARAMS_GROUPAFFECTATION_ADDR); }
            set { SetByte(USERPARAMS_GROUPAFFECTATION_ADDR, (byte)value); }
        }
        #endregion
        #endregion
        #region Constructors
        /// <summary>
        /// Every constructor ends in the base constructor, which owns the content that all
        /// accessors index into.
        /// </summary>
        public MemoryAreaDetectorUserParameters704Bo(Byte[] content): base(content)
        {
        }

        public MemoryAreaDetectorUserParameters704Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// The dictionary is turned into a memory area by GetParameterMemoryArea and then chained
        /// to another constructor of this class.
        /// </summary>
        public MemoryAreaDetectorUserParameters704Bo(IDictionary<string, Object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }
        #endregion

        #region Methods
       #region Group 5 - Exclusion zone
        /// <summary>
        /// Gets the exclusion zone.
        /// </summary>
        /// <param name="exclusionZone">The exclusion zone.</param>
        public DetectorExclusionZoneBo GetExclusionZone(DetectorExclusionZone exclusionZone)
        {
            // The message is built only when Info logging is enabled, so the string concatenation
            // is skipped otherwise.
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - GetExclusionZone called.");
            // The start offset is the zone's numeric value times 8, plus 53, plus the field's gap.
            // For zone value 1, point 1 X starts at 61, point 1 Y at 63, point 2 X at 65 and point
            // 2 Y at 67.
            int point1AbscissStart = ((Byte)exclusionZone) * USERPARAMS_EXCLUSIONZONE_LENGTH + USERPARAMS_EXCLUSIONZONE_START;
            int point1OrdinateStart = ((Byte)exclusionZone) * USERPARAMS_EXCLUSIONZONE_LENGTH + USERPARAMS_EXCLUSIONZONE_START + USERPARAMS_EXCLUSIONZONE_POINT1_ORDINATE_GAP;
            int point2AbscissStart = ((Byte)exclusionZone) * USERPARAMS_EXCLUSIONZONE_LENGTH + USERPARAMS_EXCLUSIONZONE_START + USERPARAMS_EXCLUSIONZONE_POINT2_ABSCISS_GAP;
            int point2OrdinateStart = ((Byte)exclusionZone) * USERPARAMS_EXCLUSIONZONE_LENGTH + USERPARAMS_EXCLUSIONZONE_START + USERPARAMS_EXCLUSIONZONE_POINT2_ORDINATE_GAP;

            // Each coordinate is read as 2 bytes through GetNumberFromBytesReversed, the
            // counterpart of the SetBytesFromNumberReversed call used by SetExclusionZone, and
            // cast to UInt16.
            UInt16 point1Absciss = (UInt16)GetNumberFromBytesReversed(point1AbscissStart, USERPARAMS_EXCLUSIONZONE_ABSCISS_LENGTH);
            UInt16 point1Ordinate = (UInt16)GetNumberFromBytesReversed(point1OrdinateStart, USERPARAMS_EXCLUSIONZONE_ORDINATE_LENGTH);
            UInt16 point2Absciss = (UInt16)GetNumberFromBytesReversed(point2AbscissStart, USERPARAMS_EXCLUSIONZONE_ABSCISS_LENGTH);
            UInt16 point2Ordinate = (UInt16)GetNumberFromBytesReversed(point2OrdinateStart, USERPARAMS_EXCLUSIONZONE_ORDINATE_LENGTH);

            // Values are validated after reading. Stored bytes outside 0–640 or 0–480 make this
            // getter throw MemoryAreaException instead of returning a zone.
            TestMinMaxValuesExclusionZone(point1Absciss, point1Ordinate, point2Absciss, point2Ordinate);

            // The four coordinates are passed in point 1 X, point 1 Y, point 2 X, point 2 Y order,
            // matching the property order SetExclusionZone reads back.
            return new DetectorExclusionZoneBo(point1Absciss, point1Ordinate, point2Absciss, point2Ordinate);
        }

        /// <summary>
        /// Sets the exclusion zone.
        /// </summary>
        /// <param name="exclusionZone">The exclusion zone.</param>
        /// <param name="exclusionZoneBo">The exclusion zone bo.</param>
        public void SetExclusionZone(DetectorExclusionZone exclusionZone, DetectorExclusionZoneBo exclusionZoneBo)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info(GetType().Name + " - SetExclusionZone called.");
            // The null check runs first, so a null argument is logged as an error and rejected
            // with ArgumentNullException before any byte is touched.
            if (exclusionZoneBo == null)
            {
                String mess = GetType().Name + " - Method SetExclusionZone - The parameter 'exclusionZoneBo' is null.";
                m_Logger.Error(mess);
                throw new ArgumentNullException("exclusionZoneBo", "The parameter 'exclusionZoneBo' is null");
            }

            // Validation happens before any offset is computed or written. A zone with any
            // coordinate out of range therefore leaves the buffer unchanged rather than partly
            // written.
            TestMinMaxValuesExclusionZone(exclusionZoneBo.Point1Absciss, exclusionZoneBo.Point1Ordinate, exclusionZoneBo.Point2Absciss, exclusionZoneBo.Point2Ordinate);

            // This offset formula must stay identical to the one in GetExclusionZone, or writes
            // and reads would address different bytes. For zone value 0, the writes land at 53,
            // 55, 57 and 59.
            int point1AbscissStart = (byte)exclusionZone * USERPARAMS_EXCLUSIONZONE_LENGTH + USERPARAMS_EXCLUSIONZONE_START;
            int point1OrdinateStart = (byte)exclusionZone * USERPARAMS_EXCLUSIONZONE_LENGTH + USERPARAMS_EXCLUSIONZONE_START + USERPARAMS_EXCLUSIONZONE_POINT1_ORDINATE_GAP;
            int point2AbscissStart = (byte)exclusionZone * USERPARAMS_EXCLUSIONZONE_LENGTH + USERPARAMS_EXCLUSIONZONE_START + USERPARAMS_EXCLUSIONZONE_POINT2_ABSCISS_GAP;
            int point2OrdinateStart = (byte)exclusionZone * USERPARAMS_EXCLUSIONZONE_LENGTH + USERPARAMS_EXCLUSIONZONE_START + USERPARAMS_EXCLUSIONZONE_POINT2_ORDINATE_GAP;

            // Each coordinate is written as 2 bytes with the Reversed helper, the same byte order
            // GetExclusionZone reads back.
            SetBytesFromNumberReversed(point1AbscissStart, USERPARAMS_EXCLUSIONZONE_ABSCISS_LENGTH, exclusionZoneBo.Point1Absciss);
            SetBytesFromNumberReversed(point1OrdinateStart, USERPARAMS_EXCLUSIONZONE_ORDINATE_LENGTH, exclusionZoneBo.Point1Ordinate);
            SetBytesFromNumberReversed(point2AbscissStart, USERPARAMS_EXCLUSIONZONE_ABSCISS_LENGTH, exclusionZoneBo.Point2Absciss);
            SetBytesFromNumberReversed(point2OrdinateStart, USERPARAMS_EXCLUSIONZONE_ORDINATE_LENGTH, exclusionZoneBo.Point2Ordinate);
        }

        /// <summary>
        /// Gets an empty exclusion zone (all fields to 0)
        /// </summary>
        public static DetectorExclusionZoneBo GetEmptyExclusionZone()
        {
            // All four coordinates are 0, which lies inside every bound, so this zone passes
            // TestMinMaxValuesExclusionZone and can be written with SetExclusionZone.
            return new DetectorExclusionZoneBo(0, 0, 0, 0);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Tests the min max values exclusion zone.
        /// </summary>
        /// <param name="point1Absciss">The point1 absciss.</param>
        /// <param name="point1Ordinate">The point1 ordinate.</param>
        /// <param name="point2Absciss">The point2 absciss.</param>
        /// <param name="point2Ordinate">The point2 ordinate.</param>
        private void TestMinMaxValuesExclusionZone(UInt16 point1Absciss, UInt16 point1Ordinate, UInt16 point2Absciss, UInt16 point2Ordinate)
        {
            // All bounds are inclusive. X 640 and Y 480 pass, while 641 or 481 fail. The
            // parameters are UInt16 and the minimums are 0, so in practice only the upper
            // comparisons can reject a value. Any single failing coordinate rejects the whole
            // zone.
            if ((point1Absciss < ExclusionZoneAbscissMin || point1Absciss > ExclusionZoneAbscissMax) || (point1Ordinate < ExclusionZoneOrdinateMin || point1Ordinate > ExclusionZoneOrdinateMax) || (point2Absciss < ExclusionZoneAbscissMin || point2Absciss > ExclusionZoneAbscissMax) || (point2Ordinate < ExclusionZoneOrdinateMin || point2Ordinate > ExclusionZoneOrdinateMax))
            {
                // The error is logged with the class name before the exception is thrown, so the
                // log shows which memory-area class rejected the values.
                String mess = GetType().Name + " - Method TestMinMaxValuesExclusionZone - The values are not matching the min/max fields.";
                m_Logger.Error(mess);
                throw new MemoryAreaException("The values are not matching the min/max fields");
            }
        }
        #endregion
        #endregion
    }
}
