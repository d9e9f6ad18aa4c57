using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Detector
{
    /// <summary>
    /// Exposes the factory lock flags of the door detector as read-only booleans, one per setting,
    /// taken from four consecutive bytes of the factory settings area.
    /// </summary>
    [Descriptor(1794)]
    [TypeDevice(TypeDevice.Detector)]
    [TypeMemoryArea(TypeMemoryArea.FactorySettings)]
    public class MemoryAreaDetectorFactorySettings702Bo : MemoryAreaDetectorFactorySettingsBo
    {
        #region Constants

        /// <summary>
        /// Byte offsets are within this memory area's content, and bit numbers count from 0 within
        /// that byte. The four lock bytes are consecutive, 190 to 193.
        /// </summary>
        protected const int FACTOST_PARAMETERSLOCKS1_ADDR = 190;
        protected const int FACTOST_PARAMETERSLOCKS1_DETECTIONMODE_BIT = 0;
        protected const int FACTOST_PARAMETERSLOCKS1_TESTMODEDETECTIONVISUALINDICATION_BIT = 1;
        /// <summary>
        /// Bit 2 of the first lock byte is not mapped to any property here, and neither is bit 6.
        /// </summary>
        protected const int FACTOST_PARAMETERSLOCKS1_ENVELOPENUMBER_BIT = 3;
        protected const int FACTOST_PARAMETERSLOCKS1_TESTINGMOVIE_BIT = 4;
        protected const int FACTOST_PARAMETERSLOCKS1_DISTANCEIMAGEAUTHORIZATION_BIT = 5;
        protected const int FACTOST_PARAMETERSLOCKS1_HANDBADGERANGE_BIT = 7;
        protected const int FACTOST_PARAMETERSLOCKS2_ADDR = 191;
        protected const int FACTOST_PARAMETERSLOCKS2_GROUPAFFECTATION_BIT = 0;
        protected const int FACTOST_PARAMETERSLOCKS2_INHIBITIONSUPPRESSION_BIT = 1;
        protected const int FACTOST_PARAMETERSLOCKS2_LENSCHOICE_BIT = 2;
        protected const int FACTOST_PARAMETERSLOCKS2_DETECTIONSENSITIVITY_BIT = 3;
        protected const int FACTOST_PARAMETERSLOCKS2_SOUNDINDICATIONLEVEL_BIT = 4;
        protected const int FACTOST_PARAMETERSLOCKS2_MOVIELENGTH_BIT = 5;
        protected const int FACTOST_PARAMETERSLOCKS2_ANTIMASKSYSTEM_BIT = 6;
        protected const int FACTOST_PARAMETERSLOCKS2_INDICATIONTYPEALARM_BIT = 7;
        protected const int FACTOST_PARAMETERSLOCKS3_ADDR = 192;
        protected const int FACTOST_PARAMETERSLOCKS3_LIGHTINDICATIONONALARM_BIT = 0;
        protected const int FACTOST_PARAMETERSLOCKS3_MOVIETAKINGINDICATION_BIT = 1;
        protected const int FACTOST_PARAMETERSLOCKS3_MOVIECONSERVATIONLENGTH_BIT = 2;
        protected const int FACTOST_PARAMETERSLOCKS3_VOCALLANGUAGE_BIT = 3;
        protected const int FACTOST_PARAMETERSLOCKS3_NUMBERMOVIESCONSERVED_BIT = 4;
        protected const int FACTOST_PARAMETERSLOCKS3_MAXIMALSTREAMINGLENGTH_BIT = 5;
        protected const int FACTOST_PARAMETERSLOCKS3_WELCOMINGMESSAGE_BIT = 6;
        protected const int FACTOST_PARAMETERSLOCKS3_COURTESYLIGHTSFUNCTION_BIT = 7;
        /// <summary>
        /// Only bits 0 and 1 of the fourth lock byte are mapped, so its other six bits are read by
        /// no property.
        /// </summary>
        protected const int FACTOST_PARAMETERSLOCKS4_ADDR = 193;
        protected const int FACTOST_PARAMETERSLOCKS4_COURTESYLIGHTSLENGTH_BIT = 0;
        protected const int FACTOST_PARAMETERSLOCKS4_EXCLUSIONZONES_BIT = 1;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the factorySettings parameters locks1 addr constant.
        /// </summary>
        /// <value>
        /// The factorySettings parameters locks1 addr constant.
        /// </value>
        protected virtual int ParametersLocks1
        {
            // The address is returned through a virtual property rather than read from the
            // constant, so that a derived area can move the lock byte without changing the getters
            // below.
            get
            {
                // Returns 190, the offset of the first lock byte.
                return FACTOST_PARAMETERSLOCKS1_ADDR;
            }
        }

        /// <summary>
        /// Gets the factorySettings parameters locks2 addr constant.
        /// </summary>
        /// <value>
        /// The factorySettings parameters locks2 addr constant.
        /// </value>
        protected virtual int ParametersLocks2
        {
            get
            {
                // Returns 191, the offset of the second lock byte.
                return FACTOST_PARAMETERSLOCKS2_ADDR;
            }
        }

        /// <summary>
        /// Gets the factorySettings parameters locks3 addr constant.
        /// </summary>
        /// <value>
        /// The factorySettings parameters locks3 addr constant.
        /// </value>
        protected virtual int ParametersLocks3
        {
            get
            {
                // Returns 192, the offset of the third lock byte.
                return FACTOST_PARAMETERSLOCKS3_ADDR;
            }
        }

        /// <summary>
        /// Gets the factorySettings parameters locks4 addr constant.
        /// </summary>
        /// <value>
        /// The factorySettings parameters locks4 addr constant.
        /// </value>
        protected virtual int ParametersLocks4
        {
            get 
            {
                // Returns 193, the offset of the fourth lock byte.
                return FACTOST_PARAMETERSLOCKS4_ADDR;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact detection mode lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact detection mode lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool DetectionModeLock
        {
            // Each lock getter reads one bit from the current content on every call, so a change
            // to the content shows up at once.
            get
            {
                // Reads bit 0 of the byte at ParametersLocks1.
                return GetBit(ParametersLocks1, FACTOST_PARAMETERSLOCKS1_DETECTIONMODE_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact test mode detection visual indication lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact test mode detection visual indication lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool TestModeDetectionVisualIndicationLock
        {
            get
            {
                return GetBit(ParametersLocks1, FACTOST_PARAMETERSLOCKS1_TESTMODEDETECTIONVISUALINDICATION_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact envelope number lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact envelope number lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool EnvelopeNumberLock
        {
            get
            {
                return GetBit(ParametersLocks1, FACTOST_PARAMETERSLOCKS1_ENVELOPENUMBER_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact testing movie lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact testing movie lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool TestingMovieLock
        {
            get
            {
                return GetBit(ParametersLocks1, FACTOST_PARAMETERSLOCKS1_TESTINGMOVIE_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact distance image authorization lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact distance image authorization lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool DistanceImageAuthorizationLock
        {
            get
            {
                return GetBit(ParametersLocks1, FACTOST_PARAMETERSLOCKS1_DISTANCEIMAGEAUTHORIZATION_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact hand badge range lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact hand badge range lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool HandBadgeRangeLock
        {
            get
            {
                // Reads bit 7 of the first lock byte, which is the highest bit of that byte.
                return GetBit(ParametersLocks1, FACTOST_PARAMETERSLOCKS1_HANDBADGERANGE_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact group affectation lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact group affectation lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool GroupAffectationLock
        {
            get
            {
                return GetBit(ParametersLocks2, FACTOST_PARAMETERSLOCKS2_GROUPAFFECTATION_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact inhibition suppression lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact inhibition suppression lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool InhibitionSuppressionLock
        {
            get
            {
                return GetBit(ParametersLocks2, FACTOST_PARAMETERSLOCKS2_INHIBITIONSUPPRESSION_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact lens choice lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact lens choice lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool LensChoiceLock
        {
            get
            {
                return GetBit(ParametersLocks2, FACTOST_PARAMETERSLOCKS2_LENSCHOICE_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact detection sensitivity lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact detection sensitivity lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool DetectionSensitivityLock
        {
            get
            {
                return GetBit(ParametersLocks2, FACTOST_PARAMETERSLOCKS2_DETECTIONSENSITIVITY_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact sound indication level lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact sound indication level lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool SoundIndicationLevelLock
        {
            get
            {
                return GetBit(ParametersLocks2, FACTOST_PARAMETERSLOCKS2_SOUNDINDICATIONLEVEL_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact movie length lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact movie length lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool MovieLengthLock
        {
            get
            {
                return GetBit(ParametersLocks2, FACTOST_PARAMETERSLOCKS2_MOVIELENGTH_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact anti mask system lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact anti mask system lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool AntiMaskSystemLock
        {
            get
            {
                return GetBit(ParametersLocks2, FACTOST_PARAMETERSLOCKS2_ANTIMASKSYSTEM_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact indication type alarm lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact indication type alarm lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool IndicationTypeAlarmLock
        {
            get
            {
                // Reads bit 7 of the second lock byte. All eight bits of this byte are mapped.
                return GetBit(ParametersLocks2, FACTOST_PARAMETERSLOCKS2_INDICATIONTYPEALARM_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact light indication on alarm lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact light indication on alarm lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool LightIndicationOnAlarmLock
        {
            get
            {
                return GetBit(ParametersLocks3, FACTOST_PARAMETERSLOCKS3_LIGHTINDICATIONONALARM_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact movie taking indication lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact movie taking indication lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool MovieTakingIndicationLock
        {
            get
            {
                return GetBit(ParametersLocks3, FACTOST_PARAMETERSLOCKS3_MOVIETAKINGINDICATION_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact movie conservation length lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact movie conservation length lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool MovieConservationLengthLock
        {
            get
            {
                return GetBit(ParametersLocks3, FACTOST_PARAMETERSLOCKS3_MOVIECONSERVATIONLENGTH_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact vocal language lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact vocal language lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool VocalLanguageLock
        {
            get
            {
                return GetBit(ParametersLocks3, FACTOST_PARAMETERSLOCKS3_VOCALLANGUAGE_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact number movies conserved lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact number movies conserved lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool NumberMoviesConservedLock
        {
            get
            {
                return GetBit(ParametersLocks3, FACTOST_PARAMETERSLOCKS3_NUMBERMOVIESCONSERVED_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact maximal streaming length lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact maximal streaming length lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool MaximalStreamingLengthLock
        {
            get
            {
                return GetBit(ParametersLocks3, FACTOST_PARAMETERSLOCKS3_MAXIMALSTREAMINGLENGTH_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact welcoming message lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact welcoming message lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool WelcomingMessageLock
        {
            get
            {
                return GetBit(ParametersLocks3, FACTOST_PARAMETERSLOCKS3_WELCOMINGMESSAGE_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact courtesy lights function lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact courtesy lights function lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool CourtesyLightsFunctionLock
        {
            get
            {
                // Reads bit 7 of the third lock byte. All eight bits of this byte are mapped.
                return GetBit(ParametersLocks3, FACTOST_PARAMETERSLOCKS3_COURTESYLIGHTSFUNCTION_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact courtesy lights length lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact courtesy lights length lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool CourtesyLightsLengthLock
        {
            get
            {
                // Reads from ParametersLocks4, which is the only lock byte with just two bits in
                // use.
                return GetBit(ParametersLocks4, FACTOST_PARAMETERSLOCKS4_COURTESYLIGHTSLENGTH_BIT);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [in fact exclusion zones lock bit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [in fact exclusion zones lock bit]; otherwise, <c>false</c>.
        /// </value>
        public bool ExclusionZonesLock
        {
            get
            {
                return GetBit(ParametersLocks4, FACTOST_PARAMETERSLOCKS4_EXCLUSIONZONES_BIT);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Wraps raw area bytes as they were read from the device or from a file.
        /// </summary>
        public MemoryAreaDetectorFactorySettings702Bo(System.Byte[] content)
            : base(content)
        {
        }

        /// <summary>
        /// Builds the object from an area that has already been loaded.
        /// </summary>
        public MemoryAreaDetectorFactorySettings702Bo(MemoryAreaBo memoryArea)
            : base(memoryArea)
        {
        }

        /// <summary>
        /// Looks up the memory area in the parameter set and then chains to the MemoryAreaBo
        /// constructor.
        /// </summary>
        public MemoryAreaDetectorFactorySettings702Bo(IDictionary<string, object> parameters)
            : this(GetParameterMemoryArea(parameters))
        {
        }

        #endregion
    }
}
