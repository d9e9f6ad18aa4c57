namespace Braroren.Security.TwinLoad.Localization {
    public partial class LocalizationStrings {
        
        public static string DefaultsAnomaly {
            get {
                return ResourceManager.GetString("DefaultsAnomaly", resourceCulture);
            }
        }
        
        public static string DefaultsAnomalyDescription {
            get {
                return ResourceManager.GetString("DefaultsAnomalyDescription", resourceCulture);
            }
        }
        
        public static string DefectWireless {
            get {
                return ResourceManager.GetString("DefectWireless", resourceCulture);
            }
        }
        
        public static string Delayed {
            get {
                return ResourceManager.GetString("Delayed", resourceCulture);
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        public static string DeleteClientValidation {
            get {
                return ResourceManager.GetString("DeleteClientValidation", resourceCulture);
            }
        }
        
        public static string DeleteClientWithInstallations {
            get {
                return ResourceManager.GetString("DeleteClientWithInstallations", resourceCulture);
            }
        }
        
        public static string DeleteHandbadgePopupContent {
            get {
                return ResourceManager.GetString("DeleteHandbadgePopupContent", resourceCulture);
            }
        }
        
        public static string DeleteHandbadgePopupFailure {
            get {
                return ResourceManager.GetString("DeleteHandbadgePopupFailure", resourceCulture);
            }
        }
        
        public static string DeleteHandbadgePopupIsEdited {
            get {
                return ResourceManager.GetString("DeleteHandbadgePopupIsEdited", resourceCulture);
            }
        }
        
        public static string DeleteHandbadgePopupSuccess {
            get {
                return ResourceManager.GetString("DeleteHandbadgePopupSuccess", resourceCulture);
            }
        }
        
        public static string DeleteHandbadgePopupTitle {
            get {
                return ResourceManager.GetString("DeleteHandbadgePopupTitle", resourceCulture);
            }
        }
        
        public static string DeleteInstallationValidation {
            get {
                return ResourceManager.GetString("DeleteInstallationValidation", resourceCulture);
            }
        }
        
        public static string DeletingHandbadge {
            get {
                return ResourceManager.GetString("DeletingHandbadge", resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        public static string DetectionOfRadioGlare {
            get {
                return ResourceManager.GetString("DetectionOfRadioGlare", resourceCulture);
            }
        }
        
        public static string DetectionOfRadioGlareAlarmDescription {
            get {
                return ResourceManager.GetString("DetectionOfRadioGlareAlarmDescription", resourceCulture);
            }
        }
        
        public static string DetectionOfRadioGlareDescription {
            get {
                return ResourceManager.GetString("DetectionOfRadioGlareDescription", resourceCulture);
            }
        }
        
        public static string DetectionOfRadioGlareReceptorDescription {
            get {
                return ResourceManager.GetString("DetectionOfRadioGlareReceptorDescription", resourceCulture);
            }
        }
        
        public static string DetectionOfRadioGlareRelayDescription {
            get {
                return ResourceManager.GetString("DetectionOfRadioGlareRelayDescription", resourceCulture);
            }
        }
        
        public static string Detector {
            get {
                return ResourceManager.GetString("Detector", resourceCulture);
            }
        }
        
        public static string DetectorAlways {
            get {
                return ResourceManager.GetString("DetectorAlways", resourceCulture);
            }
        }
        
        public static string DetectorAntiMaskSystem {
            get {
                return ResourceManager.GetString("DetectorAntiMaskSystem", resourceCulture);
            }
        }
        
        public static string DetectorAntiMaskSystemDescription {
            get {
                return ResourceManager.GetString("DetectorAntiMaskSystemDescription", resourceCulture);
            }
        }
        
        public static string DetectorAutomaticEjection {
            get {
                return ResourceManager.GetString("DetectorAutomaticEjection", resourceCulture);
            }
        }
        
        public static string DetectorAutomaticEjectionDescription {
            get {
                return ResourceManager.GetString("DetectorAutomaticEjectionDescription", resourceCulture);
            }
        }
        
        public static string DetectorCamerasAssociation {
            get {
                return ResourceManager.GetString("DetectorCamerasAssociation", resourceCulture);
            }
        }
        
        public static string DetectorCamerasAssociationDisclaimer {
            get {
                return ResourceManager.GetString("DetectorCamerasAssociationDisclaimer", resourceCulture);
            }
        }
        
        public static string DetectorCourtesyLightsFunction {
            get {
                return ResourceManager.GetString("DetectorCourtesyLightsFunction", resourceCulture);
            }
        }
        
        public static string DetectorCourtesyLightsFunctionDescription {
            get {
                return ResourceManager.GetString("DetectorCourtesyLightsFunctionDescription", resourceCulture);
            }
        }
        
        public static string DetectorCourtesyLightsLength {
            get {
                return ResourceManager.GetString("DetectorCourtesyLightsLength", resourceCulture);
            }
        }
        
        public static string DetectorCourtesyLightsLengthDescription {
            get {
                return ResourceManager.GetString("DetectorCourtesyLightsLengthDescription", resourceCulture);
            }
        }
        
        public static string DetectorDetectionMode {
            get {
                return ResourceManager.GetString("DetectorDetectionMode", resourceCulture);
            }
        }
        
        public static string DetectorDetectionModeCounting {
            get {
                return ResourceManager.GetString("DetectorDetectionModeCounting", resourceCulture);
            }
        }
        
        public static string DetectorDetectionModeDescription {
            get {
                return ResourceManager.GetString("DetectorDetectionModeDescription", resourceCulture);
            }
        }
        
        public static string DetectorDetectionModeNotCounting {
            get {
                return ResourceManager.GetString("DetectorDetectionModeNotCounting", resourceCulture);
            }
        }
        
        public static string DetectorDetectionSensitivity {
            get {
                return ResourceManager.GetString("DetectorDetectionSensitivity", resourceCulture);
            }
        }
        
        public static string DetectorDetectionSensitivityDescription {
            get {
                return ResourceManager.GetString("DetectorDetectionSensitivityDescription", resourceCulture);
            }
        }
        
        public static string DetectorDistanceImageAuthorization {
            get {
                return ResourceManager.GetString("DetectorDistanceImageAuthorization", resourceCulture);
            }
        }
        
        public static string DetectorDistanceImageAuthorizationDescription {
            get {
                return ResourceManager.GetString("DetectorDistanceImageAuthorizationDescription", resourceCulture);
            }
        }
        
        public static string DetectorEightSeconds {
            get {
                return ResourceManager.GetString("DetectorEightSeconds", resourceCulture);
            }
        }
        
        public static string DetectorEnvelopeNumber {
            get {
                return ResourceManager.GetString("DetectorEnvelopeNumber", resourceCulture);
            }
        }
        
        public static string DetectorEnvelopeNumberDescription {
            get {
                return ResourceManager.GetString("DetectorEnvelopeNumberDescription", resourceCulture);
            }
        }
        
        public static string DetectorFiftySeconds {
            get {
                return ResourceManager.GetString("DetectorFiftySeconds", resourceCulture);
            }
        }
        
        public static string DetectorFourSeconds {
            get {
                return ResourceManager.GetString("DetectorFourSeconds", resourceCulture);
            }
        }
        
        public static string DetectorFourtySeconds {
            get {
                return ResourceManager.GetString("DetectorFourtySeconds", resourceCulture);
            }
        }
        
        public static string DetectorGeneralCarirParameters {
            get {
                return ResourceManager.GetString("DetectorGeneralCarirParameters", resourceCulture);
            }
        }
        
        public static string DetectorHandbadge {
            get {
                return ResourceManager.GetString("DetectorHandbadge", resourceCulture);
            }
        }
        
        public static string DetectorHandbadgeDescription {
            get {
                return ResourceManager.GetString("DetectorHandbadgeDescription", resourceCulture);
            }
        }
        
        public static string DetectorHandBadgeDetection {
            get {
                return ResourceManager.GetString("DetectorHandBadgeDetection", resourceCulture);
            }
        }
        
        public static string DetectorHandBadgeRange {
            get {
                return ResourceManager.GetString("DetectorHandBadgeRange", resourceCulture);
            }
        }
        
        public static string DetectorHandBadgeRangeDescription {
            get {
                return ResourceManager.GetString("DetectorHandBadgeRangeDescription", resourceCulture);
            }
        }
        
        public static string DetectorIndicationTypeAlarm {
            get {
                return ResourceManager.GetString("DetectorIndicationTypeAlarm", resourceCulture);
            }
        }
        
        public static string DetectorIndicationTypeAlarmDescription {
            get {
                return ResourceManager.GetString("DetectorIndicationTypeAlarmDescription", resourceCulture);
            }
        }
        
        public static string DetectorInhibitionSuppression {
            get {
                return ResourceManager.GetString("DetectorInhibitionSuppression", resourceCulture);
            }
        }
        
        public static string DetectorInhibitionSuppressionDescription {
            get {
                return ResourceManager.GetString("DetectorInhibitionSuppressionDescription", resourceCulture);
            }
        }
        
        public static string DetectorLensChoice {
            get {
                return ResourceManager.GetString("DetectorLensChoice", resourceCulture);
            }
        }
        
        public static string DetectorLensChoiceCaptureCommand {
            get {
                return ResourceManager.GetString("DetectorLensChoiceCaptureCommand", resourceCulture);
            }
        }
        
        public static string DetectorLensChoiceDescription {
            get {
                return ResourceManager.GetString("DetectorLensChoiceDescription", resourceCulture);
            }
        }
        
        public static string DetectorLensChoiceEightMeters {
            get {
                return ResourceManager.GetString("DetectorLensChoiceEightMeters", resourceCulture);
            }
        }
        
        public static string DetectorLensChoiceFifteenMeters {
            get {
                return ResourceManager.GetString("DetectorLensChoiceFifteenMeters", resourceCulture);
            }
        }
        
        public static string DetectorLensChoiceFourMeters {
            get {
                return ResourceManager.GetString("DetectorLensChoiceFourMeters", resourceCulture);
            }
        }
        
        public static string DetectorLensChoiceTwelveMeters {
            get {
                return ResourceManager.GetString("DetectorLensChoiceTwelveMeters", resourceCulture);
            }
        }
        
        public static string DetectorLightIndicationOnAlarm {
            get {
                return ResourceManager.GetString("DetectorLightIndicationOnAlarm", resourceCulture);
            }
        }
        
        public static string DetectorLightIndicationOnAlarmDescription {
            get {
                return ResourceManager.GetString("DetectorLightIndicationOnAlarmDescription", resourceCulture);
            }
        }
        
        public static string DetectorLong {
            get {
                return ResourceManager.GetString("DetectorLong", resourceCulture);
            }
        }
        
        public static string DetectorMax {
            get {
                return ResourceManager.GetString("DetectorMax", resourceCulture);
            }
        }
        
        public static string DetectorMaximalStreamingLength {
            get {
                return ResourceManager.GetString("DetectorMaximalStreamingLength", resourceCulture);
            }
        }
        
        public static string DetectorMaximalStreamingLengthDescription {
            get {
                return ResourceManager.GetString("DetectorMaximalStreamingLengthDescription", resourceCulture);
            }
        }
        
        public static string DetectorMaximalStreamingLengthSeconds {
            get {
                return ResourceManager.GetString("DetectorMaximalStreamingLengthSeconds", resourceCulture);
            }
        }
        
        public static string DetectorMiddle {
            get {
                return ResourceManager.GetString("DetectorMiddle", resourceCulture);
            }
        }
        
        public static string DetectorMin {
            get {
                return ResourceManager.GetString("DetectorMin", resourceCulture);
            }
        }
        
        public static string DetectorMovieConservationLength {
            get {
                return ResourceManager.GetString("DetectorMovieConservationLength", resourceCulture);
            }
        }
        
        public static string DetectorMovieConservationLengthDays {
            get {
                return ResourceManager.GetString("DetectorMovieConservationLengthDays", resourceCulture);
            }
        }
        
        public static string DetectorMovieConservationLengthDescription {
            get {
                return ResourceManager.GetString("DetectorMovieConservationLengthDescription", resourceCulture);
            }
        }
        
        public static string DetectorMovieLength {
            get {
                return ResourceManager.GetString("DetectorMovieLength", resourceCulture);
            }
        }
        
        public static string DetectorMovieLengthDescription {
            get {
                return ResourceManager.GetString("DetectorMovieLengthDescription", resourceCulture);
            }
        }
        
        public static string DetectorMovieTakingIndication {
            get {
                return ResourceManager.GetString("DetectorMovieTakingIndication", resourceCulture);
            }
        }
        
        public static string DetectorMovieTakingIndicationDescription {
            get {
                return ResourceManager.GetString("DetectorMovieTakingIndicationDescription", resourceCulture);
            }
        }
        
        public static string DetectorName {
            get {
                return ResourceManager.GetString("DetectorName", resourceCulture);
            }
        }
        
        public static string DetectorNever {
            get {
                return ResourceManager.GetString("DetectorNever", resourceCulture);
            }
        }
        
        public static string DetectorNotLoaded {
            get {
                return ResourceManager.GetString("DetectorNotLoaded", resourceCulture);
            }
        }
        
        public static string DetectorNumber {
            get {
                return ResourceManager.GetString("DetectorNumber", resourceCulture);
            }
        }
        
        public static string DetectorOnlyInstallationAndTestMode {
            get {
                return ResourceManager.GetString("DetectorOnlyInstallationAndTestMode", resourceCulture);
            }
        }
        
        public static string Detectors {
            get {
                return ResourceManager.GetString("Detectors", resourceCulture);
            }
        }
        
        public static string DetectorShort {
            get {
                return ResourceManager.GetString("DetectorShort", resourceCulture);
            }
        }
        
        public static string DetectorSixSeconds {
            get {
                return ResourceManager.GetString("DetectorSixSeconds", resourceCulture);
            }
        }
        
        public static string DetectorSixtySeconds {
            get {
                return ResourceManager.GetString("DetectorSixtySeconds", resourceCulture);
            }
        }
        
        public static string DetectorSnapshot {
            get {
                return ResourceManager.GetString("DetectorSnapshot", resourceCulture);
            }
        }
        
        public static string DetectorSoundIndicationLevel {
            get {
                return ResourceManager.GetString("DetectorSoundIndicationLevel", resourceCulture);
            }
        }
        
        public static string DetectorSoundIndicationLevelDescription {
            get {
                return ResourceManager.GetString("DetectorSoundIndicationLevelDescription", resourceCulture);
            }
        }
        
        public static string DetectorStrong {
            get {
                return ResourceManager.GetString("DetectorStrong", resourceCulture);
            }
        }
        
        public static string DetectorTenSeconds {
            get {
                return ResourceManager.GetString("DetectorTenSeconds", resourceCulture);
            }
        }
        
        public static string DetectorTestingMovie {
            get {
                return ResourceManager.GetString("DetectorTestingMovie", resourceCulture);
            }
        }
        
        public static string DetectorTestingMovieDescription {
            get {
                return ResourceManager.GetString("DetectorTestingMovieDescription", resourceCulture);
            }
        }
        
        public static string DetectorTestModeDetectionVisualIndication {
            get {
                return ResourceManager.GetString("DetectorTestModeDetectionVisualIndication", resourceCulture);
            }
        }
        
        public static string DetectorTestModeDetectionVisualIndicationDescription {
            get {
                return ResourceManager.GetString("DetectorTestModeDetectionVisualIndicationDescription", resourceCulture);
            }
        }
        
        public static string DetectorThirtySeconds {
            get {
                return ResourceManager.GetString("DetectorThirtySeconds", resourceCulture);
            }
        }
        
        public static string DetectorTwelveSeconds {
            get {
                return ResourceManager.GetString("DetectorTwelveSeconds", resourceCulture);
            }
        }
        
        public static string DetectorTwentySeconds {
            get {
                return ResourceManager.GetString("DetectorTwentySeconds", resourceCulture);
            }
        }
        
        public static string DetectorTwoSeconds {
            get {
                return ResourceManager.GetString("DetectorTwoSeconds", resourceCulture);
            }
        }
        
        public static string DetectorUnknow {
            get {
                return ResourceManager.GetString("DetectorUnknow", resourceCulture);
            }
        }
        
        public static string DetectorWeak {
            get {
                return ResourceManager.GetString("DetectorWeak", resourceCulture);
            }
        }
        
        public static string DetectorWelcomingMessage {
            get {
                return ResourceManager.GetString("DetectorWelcomingMessage", resourceCulture);
            }
        }
        
        public static string DetectorWelcomingMessageDescription {
            get {
                return ResourceManager.GetString("DetectorWelcomingMessageDescription", resourceCulture);
            }
        }
        
        public static string Deterrence {
            get {
                return ResourceManager.GetString("Deterrence", resourceCulture);
            }
        }
        
        public static string DeviceName {
            get {
                return ResourceManager.GetString("DeviceName", resourceCulture);
            }
        }
        
        public static string DeviceNameVdsTransmission {
            get {
                return ResourceManager.GetString("DeviceNameVdsTransmission", resourceCulture);
            }
        }
        
        public static string DeviceNameVdsTransmissionDescription {
            get {
                return ResourceManager.GetString("DeviceNameVdsTransmissionDescription", resourceCulture);
            }
        }
        
        public static string DeviceNumber {
            get {
                return ResourceManager.GetString("DeviceNumber", resourceCulture);
            }
        }
        
        public static string DirectAccess {
            get {
                return ResourceManager.GetString("DirectAccess", resourceCulture);
            }
        }
        
        public static string DiscoverCameras {
            get {
                return ResourceManager.GetString("DiscoverCameras", resourceCulture);
            }
        }
        
        public static string DiscoverNetwork {
            get {
                return ResourceManager.GetString("DiscoverNetwork", resourceCulture);
            }
        }
        
        public static string Dissuasion {
            get {
                return ResourceManager.GetString("Dissuasion", resourceCulture);
            }
        }
        
        public static string DissuasionConfirmed {
            get {
                return ResourceManager.GetString("DissuasionConfirmed", resourceCulture);
            }
        }
        
        public static string DissuasionNotification {
            get {
                return ResourceManager.GetString("DissuasionNotification", resourceCulture);
            }
        }
        
        public static string DNS1 {
            get {
                return ResourceManager.GetString("DNS1", resourceCulture);
            }
        }
        
        public static string DNS1Description {
            get {
                return ResourceManager.GetString("DNS1Description", resourceCulture);
            }
        }
        
        public static string DNS2 {
            get {
                return ResourceManager.GetString("DNS2", resourceCulture);
            }
        }
        
        public static string DNS2Description {
            get {
                return ResourceManager.GetString("DNS2Description", resourceCulture);
            }
        }
        
        public static string DongleDetected {
            get {
                return ResourceManager.GetString("DongleDetected", resourceCulture);
            }
        }
        
        public static string DongleFirmwareVersionDeprecatedText {
            get {
                return ResourceManager.GetString("DongleFirmwareVersionDeprecatedText", resourceCulture);
            }
        }
        
        public static string DongleFirmwareVersionDeprecatedTitle {
            get {
                return ResourceManager.GetString("DongleFirmwareVersionDeprecatedTitle", resourceCulture);
            }
        }
        
        public static string DongleFirmwareVersionUpgradeError {
            get {
                return ResourceManager.GetString("DongleFirmwareVersionUpgradeError", resourceCulture);
            }
        }
        
        public static string DongleFirmwareVersionUpgradeErrorMessage {
            get {
                return ResourceManager.GetString("DongleFirmwareVersionUpgradeErrorMessage", resourceCulture);
            }
        }
        
        public static string DongleFirmwareVersionUpgrading {
            get {
                return ResourceManager.GetString("DongleFirmwareVersionUpgrading", resourceCulture);
            }
        }
        
        public static string DongleFirmwareVersionUpgradingMessage {
            get {
                return ResourceManager.GetString("DongleFirmwareVersionUpgradingMessage", resourceCulture);
            }
        }
        
        public static string DontAsk {
            get {
                return ResourceManager.GetString("DontAsk", resourceCulture);
            }
        }
        
        public static string Doorbell {
            get {
                return ResourceManager.GetString("Doorbell", resourceCulture);
            }
        }
        
        public static string DoorbellChime {
            get {
                return ResourceManager.GetString("DoorbellChime", resourceCulture);
            }
        }
        
        public static string DualBandControl {
            get {
                return ResourceManager.GetString("DualBandControl", resourceCulture);
            }
        }
        
        public static string DualBandControlDescription {
            get {
                return ResourceManager.GetString("DualBandControlDescription", resourceCulture);
            }
        }
        
        public static string DualBandControlInInstallationMode {
            get {
                return ResourceManager.GetString("DualBandControlInInstallationMode", resourceCulture);
            }
        }
        
        public static string DualBandControlInInstallationModeDescription {
            get {
                return ResourceManager.GetString("DualBandControlInInstallationModeDescription", resourceCulture);
            }
        }
        
        public static string DualBandControlTypeDualBand {
            get {
                return ResourceManager.GetString("DualBandControlTypeDualBand", resourceCulture);
            }
        }
        
        public static string DualBandControlTypeSingleBand {
            get {
                return ResourceManager.GetString("DualBandControlTypeSingleBand", resourceCulture);
            }
        }
        
        public static string Dutch {
            get {
                return ResourceManager.GetString("Dutch", resourceCulture);
            }
        }
        
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        public static string Ejectable {
            get {
                return ResourceManager.GetString("Ejectable", resourceCulture);
            }
        }
        
        public static string Ejected {
            get {
                return ResourceManager.GetString("Ejected", resourceCulture);
            }
        }
        
        public static string Ejection {
            get {
                return ResourceManager.GetString("Ejection", resourceCulture);
            }
        }
        
        public static string EjectionDescription {
            get {
                return ResourceManager.GetString("EjectionDescription", resourceCulture);
            }
        }
        
        public static string en_US {
            get {
                return ResourceManager.GetString("en_US", resourceCulture);
            }
        }
        
        public static string EndLocalConnection {
            get {
                return ResourceManager.GetString("EndLocalConnection", resourceCulture);
            }
        }
        
        public static string EndLocalConnectionMessage {
            get {
                return ResourceManager.GetString("EndLocalConnectionMessage", resourceCulture);
            }
        }
        
        public static string English {
            get {
                return ResourceManager.GetString("English", resourceCulture);
            }
        }
        
        public static string EntryRoute {
            get {
                return ResourceManager.GetString("EntryRoute", resourceCulture);
            }
        }
        
        public static string EnvelopeNumber {
            get {
                return ResourceManager.GetString("EnvelopeNumber", resourceCulture);
            }
        }
        
        public static string EnvelopeNumberDescription {
            get {
                return ResourceManager.GetString("EnvelopeNumberDescription", resourceCulture);
            }
        }
        
        public static string ErrorCommunicationRestricted {
            get {
                return ResourceManager.GetString("ErrorCommunicationRestricted", resourceCulture);
            }
        }
        
        public static string ErrorConnection {
            get {
                return ResourceManager.GetString("ErrorConnection", resourceCulture);
            }
        }
        
        public static string ErrorDatabaseUpdate {
            get {
                return ResourceManager.GetString("ErrorDatabaseUpdate", resourceCulture);
            }
        }
        
        public static string ErrorDatabaseUpdateMessage {
            get {
                return ResourceManager.GetString("ErrorDatabaseUpdateMessage", resourceCulture);
            }
        }
        
        public static string ErrorDisconnection {
            get {
                return ResourceManager.GetString("ErrorDisconnection", resourceCulture);
            }
        }
        
        public static string ErrorProblemVersion {
            get {
                return ResourceManager.GetString("ErrorProblemVersion", resourceCulture);
            }
        }
        
        public static string ErrorSendCommand {
            get {
                return ResourceManager.GetString("ErrorSendCommand", resourceCulture);
            }
        }
        
        public static string ErrorTTDisconnected {
            get {
                return ResourceManager.GetString("ErrorTTDisconnected", resourceCulture);
            }
        }
        
        public static string ErrorUnexpectedDisconnection {
            get {
                return ResourceManager.GetString("ErrorUnexpectedDisconnection", resourceCulture);
            }
        }
        
        public static string ErrorUnknown {
            get {
                return ResourceManager.GetString("ErrorUnknown", resourceCulture);
            }
        }
        
        public static string ErrorUnknownMessage {
            get {
                return ResourceManager.GetString("ErrorUnknownMessage", resourceCulture);
            }
        }
        
        public static string es_ES {
            get {
                return ResourceManager.GetString("es_ES", resourceCulture);
            }
        }
        
        public static string Ethernet {
            get {
                return ResourceManager.GetString("Ethernet", resourceCulture);
            }
        }
        
        public static string EventLogModule {
            get {
                return ResourceManager.GetString("EventLogModule", resourceCulture);
            }
        }
        
        public static string EventTriggerOff {
            get {
                return ResourceManager.GetString("EventTriggerOff", resourceCulture);
            }
        }
        
        public static string EventTriggerOn {
            get {
                return ResourceManager.GetString("EventTriggerOn", resourceCulture);
            }
        }
        
        public static string ExclusionZoneNumber {
            get {
                return ResourceManager.GetString("ExclusionZoneNumber", resourceCulture);
            }
        }
        
        public static string ExclusionZonesLabel {
            get {
                return ResourceManager.GetString("ExclusionZonesLabel", resourceCulture);
            }
        }
        
        public static string ExistingLocalSerialNumber {
            get {
                return ResourceManager.GetString("ExistingLocalSerialNumber", resourceCulture);
            }
        }
        
        public static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        public static string ExitRoute {
            get {
                return ResourceManager.GetString("ExitRoute", resourceCulture);
            }
        }
        
        public static string ExportInstallationReportWithErrors {
            get {
                return ResourceManager.GetString("ExportInstallationReportWithErrors", resourceCulture);
            }
        }
        
        public static string ExportOnlineWarranty {
            get {
                return ResourceManager.GetString("ExportOnlineWarranty", resourceCulture);
            }
        }
        
        public static string ExportOnlineWarrantyCommand {
            get {
                return ResourceManager.GetString("ExportOnlineWarrantyCommand", resourceCulture);
            }
        }
        
        public static string ExportOnlineWarrantyCommandToolTip {
            get {
                return ResourceManager.GetString("ExportOnlineWarrantyCommandToolTip", resourceCulture);
            }
        }
        
        public static string ExportOnlineWarrantyWithErrors {
            get {
                return ResourceManager.GetString("ExportOnlineWarrantyWithErrors", resourceCulture);
            }
        }
        
        public static string Exterior {
            get {
                return ResourceManager.GetString("Exterior", resourceCulture);
            }
        }
        
        public static string ExternalAntenna {
            get {
                return ResourceManager.GetString("ExternalAntenna", resourceCulture);
            }
        }
        
        public static string FailedToConnect {
            get {
                return ResourceManager.GetString("FailedToConnect", resourceCulture);
            }
        }
        
        public static string FifteenMinsShort {
            get {
                return ResourceManager.GetString("FifteenMinsShort", resourceCulture);
            }
        }
        
        public static string FifteenMinutes {
            get {
                return ResourceManager.GetString("FifteenMinutes", resourceCulture);
            }
        }
        
        public static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }
        
        public static string Fire {
            get {
                return ResourceManager.GetString("Fire", resourceCulture);
            }
        }
        
        public static string FireAlarm {
            get {
                return ResourceManager.GetString("FireAlarm", resourceCulture);
            }
        }
        
        public static string FireAlarmAllZones {
            get {
                return ResourceManager.GetString("FireAlarmAllZones", resourceCulture);
            }
        }
        
        public static string FireDescription {
            get {
                return ResourceManager.GetString("FireDescription", resourceCulture);
            }
        }
        
        public static string FirmwareModule {
            get {
                return ResourceManager.GetString("FirmwareModule", resourceCulture);
            }
        }
        
        public static string FirmwareSoftwareVersion {
            get {
                return ResourceManager.GetString("FirmwareSoftwareVersion", resourceCulture);
            }
        }
        
        public static string FirmwareSoftwareVersionDeprecatedTextAlarmSystem {
            get {
                return ResourceManager.GetString("FirmwareSoftwareVersionDeprecatedTextAlarmSystem", resourceCulture);
            }
        }
        
        public static string FirmwareSoftwareVersionDeprecatedTextPlug {
            get {
                return ResourceManager.GetString("FirmwareSoftwareVersionDeprecatedTextPlug", resourceCulture);
            }
        }
        
        public static string FirmwareSoftwareVersionDeprecatedTitle {
            get {
                return ResourceManager.GetString("FirmwareSoftwareVersionDeprecatedTitle", resourceCulture);
            }
        }
        
        public static string FirmwareSoftwareVersionLongFormat {
            get {
                return ResourceManager.GetString("FirmwareSoftwareVersionLongFormat", resourceCulture);
            }
        }
        
        public static string FirmwareSoftwareVersionUnknown {
            get {
                return ResourceManager.GetString("FirmwareSoftwareVersionUnknown", resourceCulture);
            }
        }
        
        public static string FixedIPAddress {
            get {
                return ResourceManager.GetString("FixedIPAddress", resourceCulture);
            }
        }
        
        public static string FixedIPAddressDescription {
            get {
                return ResourceManager.GetString("FixedIPAddressDescription", resourceCulture);
            }
        }
        
        public static string Flash {
            get {
                return ResourceManager.GetString("Flash", resourceCulture);
            }
        }
        
        public static string fr_FR {
            get {
                return ResourceManager.GetString("fr_FR", resourceCulture);
            }
        }
        
        public static string French {
            get {
                return ResourceManager.GetString("French", resourceCulture);
            }
        }
        
        public static string Friday {
            get {
                return ResourceManager.GetString("Friday", resourceCulture);
            }
        }
        
        public static string FrontPageHeader {
            get {
                return ResourceManager.GetString("FrontPageHeader", resourceCulture);
            }
        }
        
        public static string FSK200 {
            get {
                return ResourceManager.GetString("FSK200", resourceCulture);
            }
        }
        
        public static string FskCodes {
            get {
                return ResourceManager.GetString("FskCodes", resourceCulture);
            }
        }
        
        public static string FSKCodeSelfProtection {
            get {
                return ResourceManager.GetString("FSKCodeSelfProtection", resourceCulture);
            }
        }
        
        public static string FSKCodeSelfProtectionPhone {
            get {
                return ResourceManager.GetString("FSKCodeSelfProtectionPhone", resourceCulture);
            }
        }
        
        public static string FSKCodeSelfProtectionRadio {
            get {
                return ResourceManager.GetString("FSKCodeSelfProtectionRadio", resourceCulture);
            }
        }
        
        public static string FunctionAudibleSignalAndDoorBell {
            get {
                return ResourceManager.GetString("FunctionAudibleSignalAndDoorBell", resourceCulture);
            }
        }
        
        public static string FunctionKey {
            get {
                return ResourceManager.GetString("FunctionKey", resourceCulture);
            }
        }
        
        public static string FunctionKey1 {
            get {
                return ResourceManager.GetString("FunctionKey1", resourceCulture);
            }
        }
        
        public static string FunctionKey2 {
            get {
                return ResourceManager.GetString("FunctionKey2", resourceCulture);
            }
        }
        
        public static string FunctionKey3 {
            get {
                return ResourceManager.GetString("FunctionKey3", resourceCulture);
            }
        }
        
        public static string FunctionKey4 {
            get {
                return ResourceManager.GetString("FunctionKey4", resourceCulture);
            }
        }
        
        public static string FunctionKey5 {
            get {
                return ResourceManager.GetString("FunctionKey5", resourceCulture);
            }
        }
        
        public static string FunctionKey6 {
            get {
                return ResourceManager.GetString("FunctionKey6", resourceCulture);
            }
        }
        
        public static string FunctionKey7 {
            get {
                return ResourceManager.GetString("FunctionKey7", resourceCulture);
            }
        }
        
        public static string FunctionKey8 {
            get {
                return ResourceManager.GetString("FunctionKey8", resourceCulture);
            }
        }
        
        public static string FunctionOAS {
            get {
                return ResourceManager.GetString("FunctionOAS", resourceCulture);
            }
        }
        
        public static string GateFunctionKeyRelay {
            get {
                return ResourceManager.GetString("GateFunctionKeyRelay", resourceCulture);
            }
        }
        
        public static string GateFunctionKeyRelayFiveHundredMilliseconds {
            get {
                return ResourceManager.GetString("GateFunctionKeyRelayFiveHundredMilliseconds", resourceCulture);
            }
        }
        
        public static string GateFunctionKeyRelayFiveSeconds {
            get {
                return ResourceManager.GetString("GateFunctionKeyRelayFiveSeconds", resourceCulture);
            }
        }
    }
}
