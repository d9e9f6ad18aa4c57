namespace Braroren.Security.TwinLoad.Localization {
    public partial class LocalizationStrings {
        
        public static string IntrusionPresenceIndicationDescription {
            get {
                return ResourceManager.GetString("IntrusionPresenceIndicationDescription", resourceCulture);
            }
        }
        
        public static string IntrusionSimple {
            get {
                return ResourceManager.GetString("IntrusionSimple", resourceCulture);
            }
        }
        
        public static string IntrusionTransmissionDelay {
            get {
                return ResourceManager.GetString("IntrusionTransmissionDelay", resourceCulture);
            }
        }
        
        public static string IntrusionTransmissionDelayDescription {
            get {
                return ResourceManager.GetString("IntrusionTransmissionDelayDescription", resourceCulture);
            }
        }
        
        public static string IntrusionTriggerType {
            get {
                return ResourceManager.GetString("IntrusionTriggerType", resourceCulture);
            }
        }
        
        public static string IntrusionTriggerTypeDescription {
            get {
                return ResourceManager.GetString("IntrusionTriggerTypeDescription", resourceCulture);
            }
        }
        
        public static string InvalidAccessCode {
            get {
                return ResourceManager.GetString("InvalidAccessCode", resourceCulture);
            }
        }
        
        public static string InvalidSerialNumber {
            get {
                return ResourceManager.GetString("InvalidSerialNumber", resourceCulture);
            }
        }
        
        public static string IP {
            get {
                return ResourceManager.GetString("IP", resourceCulture);
            }
        }
        
        public static string IPLinkLoss {
            get {
                return ResourceManager.GetString("IPLinkLoss", resourceCulture);
            }
        }
        
        public static string IsDeviceEdited {
            get {
                return ResourceManager.GetString("IsDeviceEdited", resourceCulture);
            }
        }
        
        public static string it_IT {
            get {
                return ResourceManager.GetString("it_IT", resourceCulture);
            }
        }
        
        public static string Italian {
            get {
                return ResourceManager.GetString("Italian", resourceCulture);
            }
        }
        
        public static string JDBAndVocal {
            get {
                return ResourceManager.GetString("JDBAndVocal", resourceCulture);
            }
        }
        
        public static string JDBAndVocalAndVocalTransmission {
            get {
                return ResourceManager.GetString("JDBAndVocalAndVocalTransmission", resourceCulture);
            }
        }
        
        public static string JDBAndVocalAndVocalTransmissionAndConfirmationAndPreAlarmsIfTotal {
            get {
                return ResourceManager.GetString("JDBAndVocalAndVocalTransmissionAndConfirmationAndPreAlarmsIfTotal", resourceCulture);
            }
        }
        
        public static string JDBAndVocalAndVocalTransmissionAndPreAlarms {
            get {
                return ResourceManager.GetString("JDBAndVocalAndVocalTransmissionAndPreAlarms", resourceCulture);
            }
        }
        
        public static string Key {
            get {
                return ResourceManager.GetString("Key", resourceCulture);
            }
        }
        
        public static string Key1 {
            get {
                return ResourceManager.GetString("Key1", resourceCulture);
            }
        }
        
        public static string Key2 {
            get {
                return ResourceManager.GetString("Key2", resourceCulture);
            }
        }
        
        public static string Key3 {
            get {
                return ResourceManager.GetString("Key3", resourceCulture);
            }
        }
        
        public static string Key4 {
            get {
                return ResourceManager.GetString("Key4", resourceCulture);
            }
        }
        
        public static string Key5 {
            get {
                return ResourceManager.GetString("Key5", resourceCulture);
            }
        }
        
        public static string Key6 {
            get {
                return ResourceManager.GetString("Key6", resourceCulture);
            }
        }
        
        public static string Key7 {
            get {
                return ResourceManager.GetString("Key7", resourceCulture);
            }
        }
        
        public static string Key8 {
            get {
                return ResourceManager.GetString("Key8", resourceCulture);
            }
        }
        
        public static string KeyboardRelay1 {
            get {
                return ResourceManager.GetString("KeyboardRelay1", resourceCulture);
            }
        }
        
        public static string KeyboardRelay2 {
            get {
                return ResourceManager.GetString("KeyboardRelay2", resourceCulture);
            }
        }
        
        public static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        public static string LastCode {
            get {
                return ResourceManager.GetString("LastCode", resourceCulture);
            }
        }
        
        public static string LastConnection {
            get {
                return ResourceManager.GetString("LastConnection", resourceCulture);
            }
        }
        
        public static string LaunchCameraPreviewTooltip {
            get {
                return ResourceManager.GetString("LaunchCameraPreviewTooltip", resourceCulture);
            }
        }
        
        public static string LaunchDetectorCamerasAssociationTooltip {
            get {
                return ResourceManager.GetString("LaunchDetectorCamerasAssociationTooltip", resourceCulture);
            }
        }
        
        public static string LaunchDiscoverNetworkAgain {
            get {
                return ResourceManager.GetString("LaunchDiscoverNetworkAgain", resourceCulture);
            }
        }
        
        public static string Learning {
            get {
                return ResourceManager.GetString("Learning", resourceCulture);
            }
        }
        
        public static string LeastOneChecked {
            get {
                return ResourceManager.GetString("LeastOneChecked", resourceCulture);
            }
        }
        
        public static string LightOff {
            get {
                return ResourceManager.GetString("LightOff", resourceCulture);
            }
        }
        
        public static string LightOn {
            get {
                return ResourceManager.GetString("LightOn", resourceCulture);
            }
        }
        
        public static string LightOnOff {
            get {
                return ResourceManager.GetString("LightOnOff", resourceCulture);
            }
        }
        
        public static string LightPulse {
            get {
                return ResourceManager.GetString("LightPulse", resourceCulture);
            }
        }
        
        public static string LightTimer {
            get {
                return ResourceManager.GetString("LightTimer", resourceCulture);
            }
        }
        
        public static string LightToggleSwitch {
            get {
                return ResourceManager.GetString("LightToggleSwitch", resourceCulture);
            }
        }
        
        public static string LineSwitching {
            get {
                return ResourceManager.GetString("LineSwitching", resourceCulture);
            }
        }
        
        public static string LineSwitchingDescription {
            get {
                return ResourceManager.GetString("LineSwitchingDescription", resourceCulture);
            }
        }
        
        public static string LineSwitchingGSM {
            get {
                return ResourceManager.GetString("LineSwitchingGSM", resourceCulture);
            }
        }
        
        public static string LineSwitchingIP {
            get {
                return ResourceManager.GetString("LineSwitchingIP", resourceCulture);
            }
        }
        
        public static string LineSwitchingRTC {
            get {
                return ResourceManager.GetString("LineSwitchingRTC", resourceCulture);
            }
        }
        
        public static string LineSwitchingRTCDescription {
            get {
                return ResourceManager.GetString("LineSwitchingRTCDescription", resourceCulture);
            }
        }
        
        public static string LineSwitchingTel {
            get {
                return ResourceManager.GetString("LineSwitchingTel", resourceCulture);
            }
        }
        
        public static string Listen {
            get {
                return ResourceManager.GetString("Listen", resourceCulture);
            }
        }
        
        public static string Load {
            get {
                return ResourceManager.GetString("Load", resourceCulture);
            }
        }
        
        public static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        public static string LoadingConsultationContent {
            get {
                return ResourceManager.GetString("LoadingConsultationContent", resourceCulture);
            }
        }
        
        public static string LoadingConsultationTitle {
            get {
                return ResourceManager.GetString("LoadingConsultationTitle", resourceCulture);
            }
        }
        
        public static string LoadingDate {
            get {
                return ResourceManager.GetString("LoadingDate", resourceCulture);
            }
        }
        
        public static string LoadingDeleteContent {
            get {
                return ResourceManager.GetString("LoadingDeleteContent", resourceCulture);
            }
        }
        
        public static string LoadingDeleteTitle {
            get {
                return ResourceManager.GetString("LoadingDeleteTitle", resourceCulture);
            }
        }
        
        public static string LoadingMessage {
            get {
                return ResourceManager.GetString("LoadingMessage", resourceCulture);
            }
        }
        
        public static string LoadingWithErrors {
            get {
                return ResourceManager.GetString("LoadingWithErrors", resourceCulture);
            }
        }
        
        public static string MainRibbonMyProfileCommand {
            get {
                return ResourceManager.GetString("MainRibbonMyProfileCommand", resourceCulture);
            }
        }
        
        public static string MainTTLoss {
            get {
                return ResourceManager.GetString("MainTTLoss", resourceCulture);
            }
        }
        
        public static string Management {
            get {
                return ResourceManager.GetString("Management", resourceCulture);
            }
        }
        
        public static string ManagerResetFunction {
            get {
                return ResourceManager.GetString("ManagerResetFunction", resourceCulture);
            }
        }
        
        public static string ManagerResetFunctionDescription {
            get {
                return ResourceManager.GetString("ManagerResetFunctionDescription", resourceCulture);
            }
        }
        
        public static string Manual {
            get {
                return ResourceManager.GetString("Manual", resourceCulture);
            }
        }
        
        public static string Master {
            get {
                return ResourceManager.GetString("Master", resourceCulture);
            }
        }
        
        public static string MasterCode {
            get {
                return ResourceManager.GetString("MasterCode", resourceCulture);
            }
        }
        
        public static string MasterCodeDescription {
            get {
                return ResourceManager.GetString("MasterCodeDescription", resourceCulture);
            }
        }
        
        public static string MediaSupervisionADSL {
            get {
                return ResourceManager.GetString("MediaSupervisionADSL", resourceCulture);
            }
        }
        
        public static string MediaSupervisionADSLDescription {
            get {
                return ResourceManager.GetString("MediaSupervisionADSLDescription", resourceCulture);
            }
        }
        
        public static string MediaSupervisionGSM {
            get {
                return ResourceManager.GetString("MediaSupervisionGSM", resourceCulture);
            }
        }
        
        public static string MediaSupervisionGSMDescription {
            get {
                return ResourceManager.GetString("MediaSupervisionGSMDescription", resourceCulture);
            }
        }
        
        public static string MediaSupervisionRTC {
            get {
                return ResourceManager.GetString("MediaSupervisionRTC", resourceCulture);
            }
        }
        
        public static string MediaSupervisionRTCDescription {
            get {
                return ResourceManager.GetString("MediaSupervisionRTCDescription", resourceCulture);
            }
        }
        
        public static string MedicalEmergency {
            get {
                return ResourceManager.GetString("MedicalEmergency", resourceCulture);
            }
        }
        
        public static string MedicalEmergencySilent {
            get {
                return ResourceManager.GetString("MedicalEmergencySilent", resourceCulture);
            }
        }
        
        public static string MedicalTest {
            get {
                return ResourceManager.GetString("MedicalTest", resourceCulture);
            }
        }
        
        public static string MedicalTestSilent {
            get {
                return ResourceManager.GetString("MedicalTestSilent", resourceCulture);
            }
        }
        
        public static string Minute {
            get {
                return ResourceManager.GetString("Minute", resourceCulture);
            }
        }
        
        public static string Minutes {
            get {
                return ResourceManager.GetString("Minutes", resourceCulture);
            }
        }
        
        public static string MMS {
            get {
                return ResourceManager.GetString("MMS", resourceCulture);
            }
        }
        
        public static string MMSAPN {
            get {
                return ResourceManager.GetString("MMSAPN", resourceCulture);
            }
        }
        
        public static string MMSAPNDescription {
            get {
                return ResourceManager.GetString("MMSAPNDescription", resourceCulture);
            }
        }
        
        public static string MMSGateway {
            get {
                return ResourceManager.GetString("MMSGateway", resourceCulture);
            }
        }
        
        public static string MMSGatewayDescription {
            get {
                return ResourceManager.GetString("MMSGatewayDescription", resourceCulture);
            }
        }
        
        public static string MMSLogin {
            get {
                return ResourceManager.GetString("MMSLogin", resourceCulture);
            }
        }
        
        public static string MMSLoginDescription {
            get {
                return ResourceManager.GetString("MMSLoginDescription", resourceCulture);
            }
        }
        
        public static string MMSPassword {
            get {
                return ResourceManager.GetString("MMSPassword", resourceCulture);
            }
        }
        
        public static string MMSPasswordDescription {
            get {
                return ResourceManager.GetString("MMSPasswordDescription", resourceCulture);
            }
        }
        
        public static string MMSPort {
            get {
                return ResourceManager.GetString("MMSPort", resourceCulture);
            }
        }
        
        public static string MMSPortDescription {
            get {
                return ResourceManager.GetString("MMSPortDescription", resourceCulture);
            }
        }
        
        public static string MMSUrl {
            get {
                return ResourceManager.GetString("MMSUrl", resourceCulture);
            }
        }
        
        public static string MMSUrlDescription {
            get {
                return ResourceManager.GetString("MMSUrlDescription", resourceCulture);
            }
        }
        
        public static string Mode {
            get {
                return ResourceManager.GetString("Mode", resourceCulture);
            }
        }
        
        public static string ModeChangeSignaling {
            get {
                return ResourceManager.GetString("ModeChangeSignaling", resourceCulture);
            }
        }
        
        public static string ModeChangeSignalingDescription {
            get {
                return ResourceManager.GetString("ModeChangeSignalingDescription", resourceCulture);
            }
        }
        
        public static string ModePresence {
            get {
                return ResourceManager.GetString("ModePresence", resourceCulture);
            }
        }
        
        public static string ModulationType {
            get {
                return ResourceManager.GetString("ModulationType", resourceCulture);
            }
        }
        
        public static string ModulationTypeDescription {
            get {
                return ResourceManager.GetString("ModulationTypeDescription", resourceCulture);
            }
        }
        
        public static string Monday {
            get {
                return ResourceManager.GetString("Monday", resourceCulture);
            }
        }
        
        public static string MonitoringOperatorCode {
            get {
                return ResourceManager.GetString("MonitoringOperatorCode", resourceCulture);
            }
        }
        
        public static string MonitoringOperatorCodeDescription {
            get {
                return ResourceManager.GetString("MonitoringOperatorCodeDescription", resourceCulture);
            }
        }
        
        public static string MultiInstallationsClientWarning {
            get {
                return ResourceManager.GetString("MultiInstallationsClientWarning", resourceCulture);
            }
        }
        
        public static string MyProfile {
            get {
                return ResourceManager.GetString("MyProfile", resourceCulture);
            }
        }
        
        public static string NameMustNotBeEmpty {
            get {
                return ResourceManager.GetString("NameMustNotBeEmpty", resourceCulture);
            }
        }
        
        public static string NetworkDiscoveryNoResult {
            get {
                return ResourceManager.GetString("NetworkDiscoveryNoResult", resourceCulture);
            }
        }
        
        public static string NetworkDiscoveryNoResultBodyGeneric {
            get {
                return ResourceManager.GetString("NetworkDiscoveryNoResultBodyGeneric", resourceCulture);
            }
        }
        
        public static string NetworkDiscoveryNoResultBodyPlugCantFind {
            get {
                return ResourceManager.GetString("NetworkDiscoveryNoResultBodyPlugCantFind", resourceCulture);
            }
        }
        
        public static string NetworkDiscoveryNoResultErrorGeneric {
            get {
                return ResourceManager.GetString("NetworkDiscoveryNoResultErrorGeneric", resourceCulture);
            }
        }
        
        public static string NetworkDiscoveryNoResultErrorPlugCantFind {
            get {
                return ResourceManager.GetString("NetworkDiscoveryNoResultErrorPlugCantFind", resourceCulture);
            }
        }
        
        public static string NetworkDiscoveryNoResultWarning {
            get {
                return ResourceManager.GetString("NetworkDiscoveryNoResultWarning", resourceCulture);
            }
        }
        
        public static string NewCode {
            get {
                return ResourceManager.GetString("NewCode", resourceCulture);
            }
        }
        
        public static string NewCodeConfirmation {
            get {
                return ResourceManager.GetString("NewCodeConfirmation", resourceCulture);
            }
        }
        
        public static string NinetySecs {
            get {
                return ResourceManager.GetString("NinetySecs", resourceCulture);
            }
        }
        
        public static string nl_NL {
            get {
                return ResourceManager.GetString("nl_NL", resourceCulture);
            }
        }
        
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        public static string NoCanal {
            get {
                return ResourceManager.GetString("NoCanal", resourceCulture);
            }
        }
        
        public static string NoConfiguredCamera {
            get {
                return ResourceManager.GetString("NoConfiguredCamera", resourceCulture);
            }
        }
        
        public static string NoConfiguredCameras {
            get {
                return ResourceManager.GetString("NoConfiguredCameras", resourceCulture);
            }
        }
        
        public static string NoConfiguredNetwork {
            get {
                return ResourceManager.GetString("NoConfiguredNetwork", resourceCulture);
            }
        }
        
        public static string NoCurrentAlarmSystem {
            get {
                return ResourceManager.GetString("NoCurrentAlarmSystem", resourceCulture);
            }
        }
        
        public static string NoDetectorCamerasAssociation {
            get {
                return ResourceManager.GetString("NoDetectorCamerasAssociation", resourceCulture);
            }
        }
        
        public static string NoIntrusionDetectors {
            get {
                return ResourceManager.GetString("NoIntrusionDetectors", resourceCulture);
            }
        }
        
        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        public static string NormalModeVocaleLanguageActivation {
            get {
                return ResourceManager.GetString("NormalModeVocaleLanguageActivation", resourceCulture);
            }
        }
        
        public static string NormalModeVocaleLanguageActivationDescription {
            get {
                return ResourceManager.GetString("NormalModeVocaleLanguageActivationDescription", resourceCulture);
            }
        }
        
        public static string Number {
            get {
                return ResourceManager.GetString("Number", resourceCulture);
            }
        }
        
        public static string Off {
            get {
                return ResourceManager.GetString("Off", resourceCulture);
            }
        }
        
        public static string OffComplete {
            get {
                return ResourceManager.GetString("OffComplete", resourceCulture);
            }
        }
        
        public static string OffConstraint {
            get {
                return ResourceManager.GetString("OffConstraint", resourceCulture);
            }
        }
        
        public static string OffConstraintDescription {
            get {
                return ResourceManager.GetString("OffConstraintDescription", resourceCulture);
            }
        }
        
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        public static string OldRangeNotLoaded {
            get {
                return ResourceManager.GetString("OldRangeNotLoaded", resourceCulture);
            }
        }
        
        public static string OldRangeProduct {
            get {
                return ResourceManager.GetString("OldRangeProduct", resourceCulture);
            }
        }
        
        public static string OldRunZone1 {
            get {
                return ResourceManager.GetString("OldRunZone1", resourceCulture);
            }
        }
        
        public static string OldRunZone12 {
            get {
                return ResourceManager.GetString("OldRunZone12", resourceCulture);
            }
        }
        
        public static string OldRunZone123 {
            get {
                return ResourceManager.GetString("OldRunZone123", resourceCulture);
            }
        }
        
        public static string OldRunZone1234 {
            get {
                return ResourceManager.GetString("OldRunZone1234", resourceCulture);
            }
        }
        
        public static string OldRunZone124 {
            get {
                return ResourceManager.GetString("OldRunZone124", resourceCulture);
            }
        }
        
        public static string OldRunZone13 {
            get {
                return ResourceManager.GetString("OldRunZone13", resourceCulture);
            }
        }
        
        public static string OldRunZone134 {
            get {
                return ResourceManager.GetString("OldRunZone134", resourceCulture);
            }
        }
        
        public static string OldRunZone14 {
            get {
                return ResourceManager.GetString("OldRunZone14", resourceCulture);
            }
        }
        
        public static string OldRunZone2 {
            get {
                return ResourceManager.GetString("OldRunZone2", resourceCulture);
            }
        }
        
        public static string OldRunZone23 {
            get {
                return ResourceManager.GetString("OldRunZone23", resourceCulture);
            }
        }
        
        public static string OldRunZone234 {
            get {
                return ResourceManager.GetString("OldRunZone234", resourceCulture);
            }
        }
        
        public static string OldRunZone24 {
            get {
                return ResourceManager.GetString("OldRunZone24", resourceCulture);
            }
        }
        
        public static string OldRunZone3 {
            get {
                return ResourceManager.GetString("OldRunZone3", resourceCulture);
            }
        }
        
        public static string OldRunZone34 {
            get {
                return ResourceManager.GetString("OldRunZone34", resourceCulture);
            }
        }
        
        public static string OldRunZone4 {
            get {
                return ResourceManager.GetString("OldRunZone4", resourceCulture);
            }
        }
        
        public static string OldStopZone1 {
            get {
                return ResourceManager.GetString("OldStopZone1", resourceCulture);
            }
        }
        
        public static string OldStopZone12 {
            get {
                return ResourceManager.GetString("OldStopZone12", resourceCulture);
            }
        }
        
        public static string OldStopZone123 {
            get {
                return ResourceManager.GetString("OldStopZone123", resourceCulture);
            }
        }
        
        public static string OldStopZone1234 {
            get {
                return ResourceManager.GetString("OldStopZone1234", resourceCulture);
            }
        }
        
        public static string OldStopZone124 {
            get {
                return ResourceManager.GetString("OldStopZone124", resourceCulture);
            }
        }
        
        public static string OldStopZone13 {
            get {
                return ResourceManager.GetString("OldStopZone13", resourceCulture);
            }
        }
        
        public static string OldStopZone134 {
            get {
                return ResourceManager.GetString("OldStopZone134", resourceCulture);
            }
        }
        
        public static string OldStopZone14 {
            get {
                return ResourceManager.GetString("OldStopZone14", resourceCulture);
            }
        }
        
        public static string OldStopZone2 {
            get {
                return ResourceManager.GetString("OldStopZone2", resourceCulture);
            }
        }
        
        public static string OldStopZone23 {
            get {
                return ResourceManager.GetString("OldStopZone23", resourceCulture);
            }
        }
        
        public static string OldStopZone234 {
            get {
                return ResourceManager.GetString("OldStopZone234", resourceCulture);
            }
        }
        
        public static string OldStopZone24 {
            get {
                return ResourceManager.GetString("OldStopZone24", resourceCulture);
            }
        }
        
        public static string OldStopZone3 {
            get {
                return ResourceManager.GetString("OldStopZone3", resourceCulture);
            }
        }
        
        public static string OldStopZone34 {
            get {
                return ResourceManager.GetString("OldStopZone34", resourceCulture);
            }
        }
        
        public static string OldStopZone4 {
            get {
                return ResourceManager.GetString("OldStopZone4", resourceCulture);
            }
        }
        
        public static string On {
            get {
                return ResourceManager.GetString("On", resourceCulture);
            }
        }
        
        public static string OneMinAndThreeSecs {
            get {
                return ResourceManager.GetString("OneMinAndThreeSecs", resourceCulture);
            }
        }
        
        public static string OnlineWarrantyTransmittorLoader {
            get {
                return ResourceManager.GetString("OnlineWarrantyTransmittorLoader", resourceCulture);
            }
        }
        
        public static string OnOffSignalizationType {
            get {
                return ResourceManager.GetString("OnOffSignalizationType", resourceCulture);
            }
        }
        
        public static string OnOffSignalizationTypeDescription {
            get {
                return ResourceManager.GetString("OnOffSignalizationTypeDescription", resourceCulture);
            }
        }
        
        public static string OpenIssue {
            get {
                return ResourceManager.GetString("OpenIssue", resourceCulture);
            }
        }
        
        public static string OperationMode {
            get {
                return ResourceManager.GetString("OperationMode", resourceCulture);
            }
        }
        
        public static string OperationModeDescription {
            get {
                return ResourceManager.GetString("OperationModeDescription", resourceCulture);
            }
        }
        
        public static string OptionsDetailedConfiguration {
            get {
                return ResourceManager.GetString("OptionsDetailedConfiguration", resourceCulture);
            }
        }
        
        public static string OptionsInstallationReportPopupTitle {
            get {
                return ResourceManager.GetString("OptionsInstallationReportPopupTitle", resourceCulture);
            }
        }
        
        public static string OptionsInstallationSummary {
            get {
                return ResourceManager.GetString("OptionsInstallationSummary", resourceCulture);
            }
        }
        
        public static string OutOfBoundsErrorWarning {
            get {
                return ResourceManager.GetString("OutOfBoundsErrorWarning", resourceCulture);
            }
        }
        
        public static string OutOfReach {
            get {
                return ResourceManager.GetString("OutOfReach", resourceCulture);
            }
        }
        
        public static string Output {
            get {
                return ResourceManager.GetString("Output", resourceCulture);
            }
        }
        
        public static string OutputDelay {
            get {
                return ResourceManager.GetString("OutputDelay", resourceCulture);
            }
        }
        
        public static string PanicAlarm {
            get {
                return ResourceManager.GetString("PanicAlarm", resourceCulture);
            }
        }
        
        public static string PanicAlarmSilent {
            get {
                return ResourceManager.GetString("PanicAlarmSilent", resourceCulture);
            }
        }
        
        public static string Parameters {
            get {
                return ResourceManager.GetString("Parameters", resourceCulture);
            }
        }
        
        public static string Paste {
            get {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }
        
        public static string PeopleProtections {
            get {
                return ResourceManager.GetString("PeopleProtections", resourceCulture);
            }
        }
        
        public static string Period {
            get {
                return ResourceManager.GetString("Period", resourceCulture);
            }
        }
        
        public static string Periodicity {
            get {
                return ResourceManager.GetString("Periodicity", resourceCulture);
            }
        }
        
        public static string Plug {
            get {
                return ResourceManager.GetString("Plug", resourceCulture);
            }
        }
        
        public static string PlugAndPlayCamera {
            get {
                return ResourceManager.GetString("PlugAndPlayCamera", resourceCulture);
            }
        }
        
        public static string PlugAndPlayTotal {
            get {
                return ResourceManager.GetString("PlugAndPlayTotal", resourceCulture);
            }
        }
        
        public static string PlugCorrespondentsAlarmRoutingWarningText {
            get {
                return ResourceManager.GetString("PlugCorrespondentsAlarmRoutingWarningText", resourceCulture);
            }
        }
        
        public static string PlugFirmwareSoftwareVersion {
            get {
                return ResourceManager.GetString("PlugFirmwareSoftwareVersion", resourceCulture);
            }
        }
        
        public static string PlugFirmwareSoftwareVersionInsufficient {
            get {
                return ResourceManager.GetString("PlugFirmwareSoftwareVersionInsufficient", resourceCulture);
            }
        }
        
        public static string PlugFirmwareSoftwareVersionLongFormat {
            get {
                return ResourceManager.GetString("PlugFirmwareSoftwareVersionLongFormat", resourceCulture);
            }
        }
        
        public static string PlugNotLoaded {
            get {
                return ResourceManager.GetString("PlugNotLoaded", resourceCulture);
            }
        }
        
        public static string PlugResearchingNoResult {
            get {
                return ResourceManager.GetString("PlugResearchingNoResult", resourceCulture);
            }
        }
        
        public static string PlugTabCorrespondentCallCycle1 {
            get {
                return ResourceManager.GetString("PlugTabCorrespondentCallCycle1", resourceCulture);
            }
        }
        
        public static string PlugTabCorrespondentCallCycle2 {
            get {
                return ResourceManager.GetString("PlugTabCorrespondentCallCycle2", resourceCulture);
            }
        }
        
        public static string PlugTabCorrespondentCallCycle3 {
            get {
                return ResourceManager.GetString("PlugTabCorrespondentCallCycle3", resourceCulture);
            }
        }
        
        public static string PlugTabCorrespondentCallCycles {
            get {
                return ResourceManager.GetString("PlugTabCorrespondentCallCycles", resourceCulture);
            }
        }
        
        public static string PlugTabSIMValiditySettings {
            get {
                return ResourceManager.GetString("PlugTabSIMValiditySettings", resourceCulture);
            }
        }
        
        public static string PlugUnknow {
            get {
                return ResourceManager.GetString("PlugUnknow", resourceCulture);
            }
        }
        
        public static string PowerCut {
            get {
                return ResourceManager.GetString("PowerCut", resourceCulture);
            }
        }
        
        public static string PowerSupplyState {
            get {
                return ResourceManager.GetString("PowerSupplyState", resourceCulture);
            }
        }
        
        public static string PowerSupplyState1 {
            get {
                return ResourceManager.GetString("PowerSupplyState1", resourceCulture);
            }
        }
        
        public static string PowerSupplyState2 {
            get {
                return ResourceManager.GetString("PowerSupplyState2", resourceCulture);
            }
        }
        
        public static string Prealarm {
            get {
                return ResourceManager.GetString("Prealarm", resourceCulture);
            }
        }
        
        public static string PrealarmConfirmed {
            get {
                return ResourceManager.GetString("PrealarmConfirmed", resourceCulture);
            }
        }
        
        public static string PrealarmConfirmedDescription {
            get {
                return ResourceManager.GetString("PrealarmConfirmedDescription", resourceCulture);
            }
        }
        
        public static string PrealarmNotification {
            get {
                return ResourceManager.GetString("PrealarmNotification", resourceCulture);
            }
        }
        
        public static string PrealarmStrong {
            get {
                return ResourceManager.GetString("PrealarmStrong", resourceCulture);
            }
        }
        
        public static string PrealarmStrongDescription {
            get {
                return ResourceManager.GetString("PrealarmStrongDescription", resourceCulture);
            }
        }
        
        public static string PrealarmWeak {
            get {
                return ResourceManager.GetString("PrealarmWeak", resourceCulture);
            }
        }
        
        public static string PrealarmWeakDescription {
            get {
                return ResourceManager.GetString("PrealarmWeakDescription", resourceCulture);
            }
        }
        
        public static string PresenceActiveZones {
            get {
                return ResourceManager.GetString("PresenceActiveZones", resourceCulture);
            }
        }
        
        public static string PrincipalIpMedia {
            get {
                return ResourceManager.GetString("PrincipalIpMedia", resourceCulture);
            }
        }
        
        public static string PrincipalIpMediaDescription {
            get {
                return ResourceManager.GetString("PrincipalIpMediaDescription", resourceCulture);
            }
        }
        
        public static string PrincipalVocalMedia {
            get {
                return ResourceManager.GetString("PrincipalVocalMedia", resourceCulture);
            }
        }
        
        public static string PrincipalVocalMediaDescription {
            get {
                return ResourceManager.GetString("PrincipalVocalMediaDescription", resourceCulture);
            }
        }
        
        public static string ProductNotLoaded {
            get {
                return ResourceManager.GetString("ProductNotLoaded", resourceCulture);
            }
        }
        
        public static string ProtectionToPersons {
            get {
                return ResourceManager.GetString("ProtectionToPersons", resourceCulture);
            }
        }
        
        public static string Protocol {
            get {
                return ResourceManager.GetString("Protocol", resourceCulture);
            }
        }
        
        public static string Quit {
            get {
                return ResourceManager.GetString("Quit", resourceCulture);
            }
        }
        
        public static string RadDataPagerItemsPerPage {
            get {
                return ResourceManager.GetString("RadDataPagerItemsPerPage", resourceCulture);
            }
        }
        
        public static string RadDataPagerOf {
            get {
                return ResourceManager.GetString("RadDataPagerOf", resourceCulture);
            }
        }
        
        public static string RadDataPagerPage {
            get {
                return ResourceManager.GetString("RadDataPagerPage", resourceCulture);
            }
        }
        
        public static string RadioFaultsIndications {
            get {
                return ResourceManager.GetString("RadioFaultsIndications", resourceCulture);
            }
        }
        
        public static string RadioFaultsIndicationsDescription {
            get {
                return ResourceManager.GetString("RadioFaultsIndicationsDescription", resourceCulture);
            }
        }
        
        public static string RadioLinkState {
            get {
                return ResourceManager.GetString("RadioLinkState", resourceCulture);
            }
        }
        
        public static string RadioRelay {
            get {
                return ResourceManager.GetString("RadioRelay", resourceCulture);
            }
        }
        
        public static string RadioRelays {
            get {
                return ResourceManager.GetString("RadioRelays", resourceCulture);
            }
        }
        
        public static string RadioRelaysAndReceptors {
            get {
                return ResourceManager.GetString("RadioRelaysAndReceptors", resourceCulture);
            }
        }
        
        public static string Receptor {
            get {
                return ResourceManager.GetString("Receptor", resourceCulture);
            }
        }
        
        public static string Receptors {
            get {
                return ResourceManager.GetString("Receptors", resourceCulture);
            }
        }
        
        public static string Relay1Off {
            get {
                return ResourceManager.GetString("Relay1Off", resourceCulture);
            }
        }
        
        public static string Relay1On {
            get {
                return ResourceManager.GetString("Relay1On", resourceCulture);
            }
        }
    }
}
