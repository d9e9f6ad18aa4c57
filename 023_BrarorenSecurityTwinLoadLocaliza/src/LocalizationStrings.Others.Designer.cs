namespace Braroren.Security.TwinLoad.Localization {
    public partial class LocalizationStrings {
        
        public static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        public static string Back {
            get {
                return ResourceManager.GetString("Back", resourceCulture);
            }
        }
        
        public static string Bistable {
            get {
                return ResourceManager.GetString("Bistable", resourceCulture);
            }
        }
        
        public static string BlueLEDSignalization {
            get {
                return ResourceManager.GetString("BlueLEDSignalization", resourceCulture);
            }
        }
        
        public static string BlueLEDSignalizationDescription {
            get {
                return ResourceManager.GetString("BlueLEDSignalizationDescription", resourceCulture);
            }
        }
        
        public static string BurglaryAlarm {
            get {
                return ResourceManager.GetString("BurglaryAlarm", resourceCulture);
            }
        }
        
        public static string ByDongle {
            get {
                return ResourceManager.GetString("ByDongle", resourceCulture);
            }
        }
        
        public static string ByWebService {
            get {
                return ResourceManager.GetString("ByWebService", resourceCulture);
            }
        }
        
        public static string CallConfigurationEdition {
            get {
                return ResourceManager.GetString("CallConfigurationEdition", resourceCulture);
            }
        }
        
        public static string CallCycle {
            get {
                return ResourceManager.GetString("CallCycle", resourceCulture);
            }
        }
        
        public static string CallTest {
            get {
                return ResourceManager.GetString("CallTest", resourceCulture);
            }
        }
        
        public static string Camera {
            get {
                return ResourceManager.GetString("Camera", resourceCulture);
            }
        }
        
        public static string CameraConfigurationStateConfigurated {
            get {
                return ResourceManager.GetString("CameraConfigurationStateConfigurated", resourceCulture);
            }
        }
        
        public static string CameraConfigurationStateUnauthorized {
            get {
                return ResourceManager.GetString("CameraConfigurationStateUnauthorized", resourceCulture);
            }
        }
        
        public static string CameraConfigurationStateUnconfigurated {
            get {
                return ResourceManager.GetString("CameraConfigurationStateUnconfigurated", resourceCulture);
            }
        }
        
        public static string CameraConfigurationStateUnconfiguratedDaitem {
            get {
                return ResourceManager.GetString("CameraConfigurationStateUnconfiguratedDaitem", resourceCulture);
            }
        }
        
        public static string CameraConfigurationStateUnknown {
            get {
                return ResourceManager.GetString("CameraConfigurationStateUnknown", resourceCulture);
            }
        }
        
        public static string CameraConfigurationStateUnreachable {
            get {
                return ResourceManager.GetString("CameraConfigurationStateUnreachable", resourceCulture);
            }
        }
        
        public static string CameraExpert {
            get {
                return ResourceManager.GetString("CameraExpert", resourceCulture);
            }
        }
        
        public static string CameraIpAddress {
            get {
                return ResourceManager.GetString("CameraIpAddress", resourceCulture);
            }
        }
        
        public static string CameraIpAddressDescription {
            get {
                return ResourceManager.GetString("CameraIpAddressDescription", resourceCulture);
            }
        }
        
        public static string CameraLogin {
            get {
                return ResourceManager.GetString("CameraLogin", resourceCulture);
            }
        }
        
        public static string CameraLoginDescription {
            get {
                return ResourceManager.GetString("CameraLoginDescription", resourceCulture);
            }
        }
        
        public static string CameraOnOffAssociationsAllTypes {
            get {
                return ResourceManager.GetString("CameraOnOffAssociationsAllTypes", resourceCulture);
            }
        }
        
        public static string CameraOnOffAssociationsArmed {
            get {
                return ResourceManager.GetString("CameraOnOffAssociationsArmed", resourceCulture);
            }
        }
        
        public static string CameraOnOffAssociationsArmedPartial1 {
            get {
                return ResourceManager.GetString("CameraOnOffAssociationsArmedPartial1", resourceCulture);
            }
        }
        
        public static string CameraOnOffAssociationsArmedPartial2 {
            get {
                return ResourceManager.GetString("CameraOnOffAssociationsArmedPartial2", resourceCulture);
            }
        }
        
        public static string CameraOnOffAssociationsArmedPresence {
            get {
                return ResourceManager.GetString("CameraOnOffAssociationsArmedPresence", resourceCulture);
            }
        }
        
        public static string CameraOnOffAssociationsArmedSystem1 {
            get {
                return ResourceManager.GetString("CameraOnOffAssociationsArmedSystem1", resourceCulture);
            }
        }
        
        public static string CameraOnOffAssociationsArmedSystem1Description {
            get {
                return ResourceManager.GetString("CameraOnOffAssociationsArmedSystem1Description", resourceCulture);
            }
        }
        
        public static string CameraOnOffAssociationsArmedSystem2 {
            get {
                return ResourceManager.GetString("CameraOnOffAssociationsArmedSystem2", resourceCulture);
            }
        }
        
        public static string CameraOnOffAssociationsArmedSystem2Description {
            get {
                return ResourceManager.GetString("CameraOnOffAssociationsArmedSystem2Description", resourceCulture);
            }
        }
        
        public static string CameraOnOffAssociationsArmedZone {
            get {
                return ResourceManager.GetString("CameraOnOffAssociationsArmedZone", resourceCulture);
            }
        }
        
        public static string CameraOnOffAssociationsGroupsChoice {
            get {
                return ResourceManager.GetString("CameraOnOffAssociationsGroupsChoice", resourceCulture);
            }
        }
        
        public static string CameraOnOffAssociationsInactive {
            get {
                return ResourceManager.GetString("CameraOnOffAssociationsInactive", resourceCulture);
            }
        }
        
        public static string CameraOnOffAssociationsStopped {
            get {
                return ResourceManager.GetString("CameraOnOffAssociationsStopped", resourceCulture);
            }
        }
        
        public static string CameraOnOffAssociationsStoppedSystem1 {
            get {
                return ResourceManager.GetString("CameraOnOffAssociationsStoppedSystem1", resourceCulture);
            }
        }
        
        public static string CameraOnOffAssociationsStoppedSystem1Description {
            get {
                return ResourceManager.GetString("CameraOnOffAssociationsStoppedSystem1Description", resourceCulture);
            }
        }
        
        public static string CameraOnOffAssociationsStoppedSystem2 {
            get {
                return ResourceManager.GetString("CameraOnOffAssociationsStoppedSystem2", resourceCulture);
            }
        }
        
        public static string CameraOnOffAssociationsStoppedSystem2Description {
            get {
                return ResourceManager.GetString("CameraOnOffAssociationsStoppedSystem2Description", resourceCulture);
            }
        }
        
        public static string CameraOnOffAssociationsStoppedZone {
            get {
                return ResourceManager.GetString("CameraOnOffAssociationsStoppedZone", resourceCulture);
            }
        }
        
        public static string CameraOnOffAssociationsTypeChoice {
            get {
                return ResourceManager.GetString("CameraOnOffAssociationsTypeChoice", resourceCulture);
            }
        }
        
        public static string CameraPassword {
            get {
                return ResourceManager.GetString("CameraPassword", resourceCulture);
            }
        }
        
        public static string CameraPasswordDescription {
            get {
                return ResourceManager.GetString("CameraPasswordDescription", resourceCulture);
            }
        }
        
        public static string CameraRemotePort {
            get {
                return ResourceManager.GetString("CameraRemotePort", resourceCulture);
            }
        }
        
        public static string CameraRemotePortDescription {
            get {
                return ResourceManager.GetString("CameraRemotePortDescription", resourceCulture);
            }
        }
        
        public static string Cameras {
            get {
                return ResourceManager.GetString("Cameras", resourceCulture);
            }
        }
        
        public static string CamerasAdditionFailedText {
            get {
                return ResourceManager.GetString("CamerasAdditionFailedText", resourceCulture);
            }
        }
        
        public static string CamerasAdditionText {
            get {
                return ResourceManager.GetString("CamerasAdditionText", resourceCulture);
            }
        }
        
        public static string CamerasAdditionTitle {
            get {
                return ResourceManager.GetString("CamerasAdditionTitle", resourceCulture);
            }
        }
        
        public static string CamerasConfigurationFailedText {
            get {
                return ResourceManager.GetString("CamerasConfigurationFailedText", resourceCulture);
            }
        }
        
        public static string CamerasConfigurationFailedTitle {
            get {
                return ResourceManager.GetString("CamerasConfigurationFailedTitle", resourceCulture);
            }
        }
        
        public static string CamerasConfigurationText {
            get {
                return ResourceManager.GetString("CamerasConfigurationText", resourceCulture);
            }
        }
        
        public static string CamerasConfigurationTitle {
            get {
                return ResourceManager.GetString("CamerasConfigurationTitle", resourceCulture);
            }
        }
        
        public static string CamerasModule {
            get {
                return ResourceManager.GetString("CamerasModule", resourceCulture);
            }
        }
        
        public static string CamerasResearching {
            get {
                return ResourceManager.GetString("CamerasResearching", resourceCulture);
            }
        }
        
        public static string CamerasVideoParametersReadingText {
            get {
                return ResourceManager.GetString("CamerasVideoParametersReadingText", resourceCulture);
            }
        }
        
        public static string CamerasVideoParametersReadingTitle {
            get {
                return ResourceManager.GetString("CamerasVideoParametersReadingTitle", resourceCulture);
            }
        }
        
        public static string CameraVideoModeToolTip {
            get {
                return ResourceManager.GetString("CameraVideoModeToolTip", resourceCulture);
            }
        }
        
        public static string CameraVideoModeToolTipCamera {
            get {
                return ResourceManager.GetString("CameraVideoModeToolTipCamera", resourceCulture);
            }
        }
        
        public static string CameraVideoModeToolTipCameraConclusion {
            get {
                return ResourceManager.GetString("CameraVideoModeToolTipCameraConclusion", resourceCulture);
            }
        }
        
        public static string CameraVideoModeToolTipIntroduction {
            get {
                return ResourceManager.GetString("CameraVideoModeToolTipIntroduction", resourceCulture);
            }
        }
        
        public static string CameraVideoModeToolTipPlug {
            get {
                return ResourceManager.GetString("CameraVideoModeToolTipPlug", resourceCulture);
            }
        }
        
        public static string CameraVideoModeToolTipPlugConclusion {
            get {
                return ResourceManager.GetString("CameraVideoModeToolTipPlugConclusion", resourceCulture);
            }
        }
        
        public static string CameraVideoModeToolTipRemotePortsWarning {
            get {
                return ResourceManager.GetString("CameraVideoModeToolTipRemotePortsWarning", resourceCulture);
            }
        }
        
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        public static string CantAddInstallation {
            get {
                return ResourceManager.GetString("CantAddInstallation", resourceCulture);
            }
        }
        
        public static string ChimeFunction {
            get {
                return ResourceManager.GetString("ChimeFunction", resourceCulture);
            }
        }
        
        public static string ChimeFunctionDescription {
            get {
                return ResourceManager.GetString("ChimeFunctionDescription", resourceCulture);
            }
        }
        
        public static string Clients {
            get {
                return ResourceManager.GetString("Clients", resourceCulture);
            }
        }
        
        public static string CodeChange {
            get {
                return ResourceManager.GetString("CodeChange", resourceCulture);
            }
        }
        
        public static string CodeLength {
            get {
                return ResourceManager.GetString("CodeLength", resourceCulture);
            }
        }
        
        public static string CodeLengthDescription {
            get {
                return ResourceManager.GetString("CodeLengthDescription", resourceCulture);
            }
        }
        
        public static string Combined {
            get {
                return ResourceManager.GetString("Combined", resourceCulture);
            }
        }
        
        public static string Command {
            get {
                return ResourceManager.GetString("Command", resourceCulture);
            }
        }
        
        public static string CommandBacklight {
            get {
                return ResourceManager.GetString("CommandBacklight", resourceCulture);
            }
        }
        
        public static string CommandBacklightDescription {
            get {
                return ResourceManager.GetString("CommandBacklightDescription", resourceCulture);
            }
        }
        
        public static string CommandEnvelopeNumberDescription {
            get {
                return ResourceManager.GetString("CommandEnvelopeNumberDescription", resourceCulture);
            }
        }
        
        public static string CommandFrostProtectionFunction {
            get {
                return ResourceManager.GetString("CommandFrostProtectionFunction", resourceCulture);
            }
        }
        
        public static string CommandFrostProtectionFunctionDescription {
            get {
                return ResourceManager.GetString("CommandFrostProtectionFunctionDescription", resourceCulture);
            }
        }
        
        public static string CommandKeyboardGroupAssociation {
            get {
                return ResourceManager.GetString("CommandKeyboardGroupAssociation", resourceCulture);
            }
        }
        
        public static string CommandKeyboardGroupAssociationDescription {
            get {
                return ResourceManager.GetString("CommandKeyboardGroupAssociationDescription", resourceCulture);
            }
        }
        
        public static string CommandLEDFunction {
            get {
                return ResourceManager.GetString("CommandLEDFunction", resourceCulture);
            }
        }
        
        public static string CommandLEDFunctionDescription {
            get {
                return ResourceManager.GetString("CommandLEDFunctionDescription", resourceCulture);
            }
        }
        
        public static string CommandMessageOrWarningFunctionActivation {
            get {
                return ResourceManager.GetString("CommandMessageOrWarningFunctionActivation", resourceCulture);
            }
        }
        
        public static string CommandMessageOrWarningFunctionActivationDescription {
            get {
                return ResourceManager.GetString("CommandMessageOrWarningFunctionActivationDescription", resourceCulture);
            }
        }
        
        public static string CommandNotLoaded {
            get {
                return ResourceManager.GetString("CommandNotLoaded", resourceCulture);
            }
        }
        
        public static string CommandOldRangeCompatibility {
            get {
                return ResourceManager.GetString("CommandOldRangeCompatibility", resourceCulture);
            }
        }
        
        public static string CommandOldRangeCompatibilityDescription {
            get {
                return ResourceManager.GetString("CommandOldRangeCompatibilityDescription", resourceCulture);
            }
        }
        
        public static string Commands {
            get {
                return ResourceManager.GetString("Commands", resourceCulture);
            }
        }
        
        public static string CommandWarningFunction {
            get {
                return ResourceManager.GetString("CommandWarningFunction", resourceCulture);
            }
        }
        
        public static string CommandWarningFunctionDescription {
            get {
                return ResourceManager.GetString("CommandWarningFunctionDescription", resourceCulture);
            }
        }
        
        public static string CommercialReference {
            get {
                return ResourceManager.GetString("CommercialReference", resourceCulture);
            }
        }
        
        public static string CommonGroupChoice {
            get {
                return ResourceManager.GetString("CommonGroupChoice", resourceCulture);
            }
        }
        
        public static string CommonGroupDescription {
            get {
                return ResourceManager.GetString("CommonGroupDescription", resourceCulture);
            }
        }
        
        public static string CommonGroupSetting {
            get {
                return ResourceManager.GetString("CommonGroupSetting", resourceCulture);
            }
        }
        
        public static string ConfigurationInstallationModule {
            get {
                return ResourceManager.GetString("ConfigurationInstallationModule", resourceCulture);
            }
        }
        
        public static string ConfigurationNotValid {
            get {
                return ResourceManager.GetString("ConfigurationNotValid", resourceCulture);
            }
        }
        
        public static string ConfigurationRestorationChoicePopupContent {
            get {
                return ResourceManager.GetString("ConfigurationRestorationChoicePopupContent", resourceCulture);
            }
        }
        
        public static string ConfigurationRestorationChoicePopupTitle {
            get {
                return ResourceManager.GetString("ConfigurationRestorationChoicePopupTitle", resourceCulture);
            }
        }
        
        public static string ConfigurationRestorationPopupTitle {
            get {
                return ResourceManager.GetString("ConfigurationRestorationPopupTitle", resourceCulture);
            }
        }
        
        public static string ConfigurationRestorationWarningPopupContent {
            get {
                return ResourceManager.GetString("ConfigurationRestorationWarningPopupContent", resourceCulture);
            }
        }
        
        public static string ConfigurationRestorationWithErrors {
            get {
                return ResourceManager.GetString("ConfigurationRestorationWithErrors", resourceCulture);
            }
        }
        
        public static string ConfigurationRestorationWithSuccess {
            get {
                return ResourceManager.GetString("ConfigurationRestorationWithSuccess", resourceCulture);
            }
        }
        
        public static string ConfirmationDelayDuration {
            get {
                return ResourceManager.GetString("ConfirmationDelayDuration", resourceCulture);
            }
        }
        
        public static string ConfirmationDelayDurationDescription {
            get {
                return ResourceManager.GetString("ConfirmationDelayDurationDescription", resourceCulture);
            }
        }
        
        public static string ConfirmedIntrusion {
            get {
                return ResourceManager.GetString("ConfirmedIntrusion", resourceCulture);
            }
        }
        
        public static string Connect {
            get {
                return ResourceManager.GetString("Connect", resourceCulture);
            }
        }
        
        public static string ConnectionAlreadyOpened {
            get {
                return ResourceManager.GetString("ConnectionAlreadyOpened", resourceCulture);
            }
        }
        
        public static string ConnectionNotAllowed {
            get {
                return ResourceManager.GetString("ConnectionNotAllowed", resourceCulture);
            }
        }
        
        public static string ConnectToInstallation {
            get {
                return ResourceManager.GetString("ConnectToInstallation", resourceCulture);
            }
        }
        
        public static string ConnectToInternetOrPlugDongle {
            get {
                return ResourceManager.GetString("ConnectToInternetOrPlugDongle", resourceCulture);
            }
        }
        
        public static string ConsultToInstallation {
            get {
                return ResourceManager.GetString("ConsultToInstallation", resourceCulture);
            }
        }
        
        public static string ContactID {
            get {
                return ResourceManager.GetString("ContactID", resourceCulture);
            }
        }
        
        public static string Correspondent1 {
            get {
                return ResourceManager.GetString("Correspondent1", resourceCulture);
            }
        }
        
        public static string Correspondent1Description {
            get {
                return ResourceManager.GetString("Correspondent1Description", resourceCulture);
            }
        }
        
        public static string Correspondent2 {
            get {
                return ResourceManager.GetString("Correspondent2", resourceCulture);
            }
        }
        
        public static string Correspondent2Description {
            get {
                return ResourceManager.GetString("Correspondent2Description", resourceCulture);
            }
        }
        
        public static string Correspondent3 {
            get {
                return ResourceManager.GetString("Correspondent3", resourceCulture);
            }
        }
        
        public static string Correspondent3Description {
            get {
                return ResourceManager.GetString("Correspondent3Description", resourceCulture);
            }
        }
        
        public static string Correspondent4 {
            get {
                return ResourceManager.GetString("Correspondent4", resourceCulture);
            }
        }
        
        public static string Correspondent4Description {
            get {
                return ResourceManager.GetString("Correspondent4Description", resourceCulture);
            }
        }
        
        public static string Correspondent5 {
            get {
                return ResourceManager.GetString("Correspondent5", resourceCulture);
            }
        }
        
        public static string Correspondent5Description {
            get {
                return ResourceManager.GetString("Correspondent5Description", resourceCulture);
            }
        }
        
        public static string Correspondent6 {
            get {
                return ResourceManager.GetString("Correspondent6", resourceCulture);
            }
        }
        
        public static string Correspondent6Description {
            get {
                return ResourceManager.GetString("Correspondent6Description", resourceCulture);
            }
        }
        
        public static string Correspondent7 {
            get {
                return ResourceManager.GetString("Correspondent7", resourceCulture);
            }
        }
        
        public static string Correspondent7Description {
            get {
                return ResourceManager.GetString("Correspondent7Description", resourceCulture);
            }
        }
        
        public static string Correspondent8 {
            get {
                return ResourceManager.GetString("Correspondent8", resourceCulture);
            }
        }
        
        public static string Correspondent8Description {
            get {
                return ResourceManager.GetString("Correspondent8Description", resourceCulture);
            }
        }
        
        public static string CoverBladesTitle {
            get {
                return ResourceManager.GetString("CoverBladesTitle", resourceCulture);
            }
        }
        
        public static string CoverBladesToKeep {
            get {
                return ResourceManager.GetString("CoverBladesToKeep", resourceCulture);
            }
        }
        
        public static string CoverBladesToRemove {
            get {
                return ResourceManager.GetString("CoverBladesToRemove", resourceCulture);
            }
        }
        
        public static string CreatingDatabase {
            get {
                return ResourceManager.GetString("CreatingDatabase", resourceCulture);
            }
        }
        
        public static string CreatingDatabasePopupTitle {
            get {
                return ResourceManager.GetString("CreatingDatabasePopupTitle", resourceCulture);
            }
        }
        
        public static string CreatingDatabaseWithErrors {
            get {
                return ResourceManager.GetString("CreatingDatabaseWithErrors", resourceCulture);
            }
        }
        
        public static string CreatingTypicalConfiguration {
            get {
                return ResourceManager.GetString("CreatingTypicalConfiguration", resourceCulture);
            }
        }
        
        public static string CreatingTypicalConfigurationDeviceIsEdited {
            get {
                return ResourceManager.GetString("CreatingTypicalConfigurationDeviceIsEdited", resourceCulture);
            }
        }
        
        public static string CreatingTypicalConfigurationPopupTitle {
            get {
                return ResourceManager.GetString("CreatingTypicalConfigurationPopupTitle", resourceCulture);
            }
        }
        
        public static string CreatingTypicalConfigurationTransmittorWarning {
            get {
                return ResourceManager.GetString("CreatingTypicalConfigurationTransmittorWarning", resourceCulture);
            }
        }
        
        public static string CreatingTypicalConfigurationWithErrors {
            get {
                return ResourceManager.GetString("CreatingTypicalConfigurationWithErrors", resourceCulture);
            }
        }
        
        public static string CreditMonitoringCallType {
            get {
                return ResourceManager.GetString("CreditMonitoringCallType", resourceCulture);
            }
        }
        
        public static string CreditMonitoringCallTypeDescription {
            get {
                return ResourceManager.GetString("CreditMonitoringCallTypeDescription", resourceCulture);
            }
        }
        
        public static string CreditMonitoringNumber {
            get {
                return ResourceManager.GetString("CreditMonitoringNumber", resourceCulture);
            }
        }
        
        public static string CreditMonitoringNumberDescription {
            get {
                return ResourceManager.GetString("CreditMonitoringNumberDescription", resourceCulture);
            }
        }
        
        public static string CreditMonitoringState {
            get {
                return ResourceManager.GetString("CreditMonitoringState", resourceCulture);
            }
        }
        
        public static string CreditMonitoringStateDescription {
            get {
                return ResourceManager.GetString("CreditMonitoringStateDescription", resourceCulture);
            }
        }
        
        public static string CreditMonitoringText {
            get {
                return ResourceManager.GetString("CreditMonitoringText", resourceCulture);
            }
        }
        
        public static string CreditMonitoringTextDescription {
            get {
                return ResourceManager.GetString("CreditMonitoringTextDescription", resourceCulture);
            }
        }
        
        public static string CyclicCall {
            get {
                return ResourceManager.GetString("CyclicCall", resourceCulture);
            }
        }
        
        public static string CyclicCallDescription {
            get {
                return ResourceManager.GetString("CyclicCallDescription", resourceCulture);
            }
        }
        
        public static string CyclicCallPeriodicity {
            get {
                return ResourceManager.GetString("CyclicCallPeriodicity", resourceCulture);
            }
        }
        
        public static string CyclicCallPeriodicityDescription {
            get {
                return ResourceManager.GetString("CyclicCallPeriodicityDescription", resourceCulture);
            }
        }
        
        public static string DatabaseNotValid {
            get {
                return ResourceManager.GetString("DatabaseNotValid", resourceCulture);
            }
        }
        
        public static string Day {
            get {
                return ResourceManager.GetString("Day", resourceCulture);
            }
        }
        
        public static string DefaultExtensionCardDesignation {
            get {
                return ResourceManager.GetString("DefaultExtensionCardDesignation", resourceCulture);
            }
        }
        
        public static string DefaultMediaDescription {
            get {
                return ResourceManager.GetString("DefaultMediaDescription", resourceCulture);
            }
        }
        
        public static string DefaultMediaGSM {
            get {
                return ResourceManager.GetString("DefaultMediaGSM", resourceCulture);
            }
        }
        
        public static string DefaultMediaIP {
            get {
                return ResourceManager.GetString("DefaultMediaIP", resourceCulture);
            }
        }
        
        public static string DefaultMediaRTC {
            get {
                return ResourceManager.GetString("DefaultMediaRTC", resourceCulture);
            }
        }
        
        public static string ErrorCommunicationRestrictedMessage {
            get {
                return ResourceManager.GetString("ErrorCommunicationRestrictedMessage", resourceCulture);
            }
        }
        
        public static string ErrorUnexpectedDisconnectionMessage {
            get {
                return ResourceManager.GetString("ErrorUnexpectedDisconnectionMessage", resourceCulture);
            }
        }
        
        public static string ErrorVersionSoftware2Message {
            get {
                return ResourceManager.GetString("ErrorVersionSoftware2Message", resourceCulture);
            }
        }
        
        public static string GatewayAddress {
            get {
                return ResourceManager.GetString("GatewayAddress", resourceCulture);
            }
        }
        
        public static string GatewayAddressDescription {
            get {
                return ResourceManager.GetString("GatewayAddressDescription", resourceCulture);
            }
        }
        
        public static string German {
            get {
                return ResourceManager.GetString("German", resourceCulture);
            }
        }
        
        public static string GetNetworkInformationsContent {
            get {
                return ResourceManager.GetString("GetNetworkInformationsContent", resourceCulture);
            }
        }
        
        public static string GetNetworkInformationsTitle {
            get {
                return ResourceManager.GetString("GetNetworkInformationsTitle", resourceCulture);
            }
        }
        
        public static string GPRS {
            get {
                return ResourceManager.GetString("GPRS", resourceCulture);
            }
        }
        
        public static string GPRSAPN {
            get {
                return ResourceManager.GetString("GPRSAPN", resourceCulture);
            }
        }
        
        public static string GPRSAPNDescription {
            get {
                return ResourceManager.GetString("GPRSAPNDescription", resourceCulture);
            }
        }
        
        public static string GPRSLogin {
            get {
                return ResourceManager.GetString("GPRSLogin", resourceCulture);
            }
        }
        
        public static string GPRSLoginDescription {
            get {
                return ResourceManager.GetString("GPRSLoginDescription", resourceCulture);
            }
        }
        
        public static string GPRSPassword {
            get {
                return ResourceManager.GetString("GPRSPassword", resourceCulture);
            }
        }
        
        public static string GPRSPasswordDescription {
            get {
                return ResourceManager.GetString("GPRSPasswordDescription", resourceCulture);
            }
        }
        
        public static string GSM {
            get {
                return ResourceManager.GetString("GSM", resourceCulture);
            }
        }
        
        public static string GSMAntennaType {
            get {
                return ResourceManager.GetString("GSMAntennaType", resourceCulture);
            }
        }
        
        public static string GSMAntennaTypeDescription {
            get {
                return ResourceManager.GetString("GSMAntennaTypeDescription", resourceCulture);
            }
        }
        
        public static string GSMPINCode {
            get {
                return ResourceManager.GetString("GSMPINCode", resourceCulture);
            }
        }
        
        public static string GSMPINCodeDescription {
            get {
                return ResourceManager.GetString("GSMPINCodeDescription", resourceCulture);
            }
        }
        
        public static string GSMPUKCode {
            get {
                return ResourceManager.GetString("GSMPUKCode", resourceCulture);
            }
        }
        
        public static string GSMPUKCodeDescription {
            get {
                return ResourceManager.GetString("GSMPUKCodeDescription", resourceCulture);
            }
        }
        
        public static string GSMScrambling {
            get {
                return ResourceManager.GetString("GSMScrambling", resourceCulture);
            }
        }
        
        public static string Guide {
            get {
                return ResourceManager.GetString("Guide", resourceCulture);
            }
        }
        
        public static string HandbadgeAccessibleGroups {
            get {
                return ResourceManager.GetString("HandbadgeAccessibleGroups", resourceCulture);
            }
        }
        
        public static string HandbadgeAccessibleGroupsDesc {
            get {
                return ResourceManager.GetString("HandbadgeAccessibleGroupsDesc", resourceCulture);
            }
        }
        
        public static string HandbadgeActivationFunctionDesc {
            get {
                return ResourceManager.GetString("HandbadgeActivationFunctionDesc", resourceCulture);
            }
        }
        
        public static string HandbadgeFirstFunctionKeys {
            get {
                return ResourceManager.GetString("HandbadgeFirstFunctionKeys", resourceCulture);
            }
        }
        
        public static string HandbadgeFirstFunctionKeysDesc {
            get {
                return ResourceManager.GetString("HandbadgeFirstFunctionKeysDesc", resourceCulture);
            }
        }
        
        public static string Hour {
            get {
                return ResourceManager.GetString("Hour", resourceCulture);
            }
        }
        
        public static string HourFirstCyclicCall {
            get {
                return ResourceManager.GetString("HourFirstCyclicCall", resourceCulture);
            }
        }
        
        public static string HourFirstCyclicCallDescription {
            get {
                return ResourceManager.GetString("HourFirstCyclicCallDescription", resourceCulture);
            }
        }
        
        public static string Household {
            get {
                return ResourceManager.GetString("Household", resourceCulture);
            }
        }
        
        public static string HouseholdDescription {
            get {
                return ResourceManager.GetString("HouseholdDescription", resourceCulture);
            }
        }
        
        public static string Ident {
            get {
                return ResourceManager.GetString("Ident", resourceCulture);
            }
        }
        
        public static string Immediate {
            get {
                return ResourceManager.GetString("Immediate", resourceCulture);
            }
        }
        
        public static string ImportDatabaseChoiceMainTitle {
            get {
                return ResourceManager.GetString("ImportDatabaseChoiceMainTitle", resourceCulture);
            }
        }
        
        public static string ImportExportDatabaseFileFilter {
            get {
                return ResourceManager.GetString("ImportExportDatabaseFileFilter", resourceCulture);
            }
        }
        
        public static string ImportExportDatabaseSelectionExport {
            get {
                return ResourceManager.GetString("ImportExportDatabaseSelectionExport", resourceCulture);
            }
        }
        
        public static string ImportExportDatabaseSelectionImport {
            get {
                return ResourceManager.GetString("ImportExportDatabaseSelectionImport", resourceCulture);
            }
        }
        
        public static string ImportExportDatabaseSelectionImportConfirmation {
            get {
                return ResourceManager.GetString("ImportExportDatabaseSelectionImportConfirmation", resourceCulture);
            }
        }
        
        public static string ImportingDatabase {
            get {
                return ResourceManager.GetString("ImportingDatabase", resourceCulture);
            }
        }
        
        public static string ImportingDatabaseInstallationName {
            get {
                return ResourceManager.GetString("ImportingDatabaseInstallationName", resourceCulture);
            }
        }
        
        public static string ImportingDatabaseInstallerProfile {
            get {
                return ResourceManager.GetString("ImportingDatabaseInstallerProfile", resourceCulture);
            }
        }
        
        public static string ImportingDatabasePopupTitle {
            get {
                return ResourceManager.GetString("ImportingDatabasePopupTitle", resourceCulture);
            }
        }
        
        public static string ImportingDatabaseWithErrors {
            get {
                return ResourceManager.GetString("ImportingDatabaseWithErrors", resourceCulture);
            }
        }
        
        public static string ImportingDatabaseWithErrorsDatabaseNotValid {
            get {
                return ResourceManager.GetString("ImportingDatabaseWithErrorsDatabaseNotValid", resourceCulture);
            }
        }
        
        public static string ImportingDatabaseWithErrorsDatabaseTooRecent {
            get {
                return ResourceManager.GetString("ImportingDatabaseWithErrorsDatabaseTooRecent", resourceCulture);
            }
        }
        
        public static string ImportingInstallerProfileWithErrors {
            get {
                return ResourceManager.GetString("ImportingInstallerProfileWithErrors", resourceCulture);
            }
        }
        
        public static string ImportingTypicalConfiguration {
            get {
                return ResourceManager.GetString("ImportingTypicalConfiguration", resourceCulture);
            }
        }
        
        public static string ImportingTypicalConfigurationDeviceIsEdited {
            get {
                return ResourceManager.GetString("ImportingTypicalConfigurationDeviceIsEdited", resourceCulture);
            }
        }
        
        public static string ImportingTypicalConfigurationPopupTitle {
            get {
                return ResourceManager.GetString("ImportingTypicalConfigurationPopupTitle", resourceCulture);
            }
        }
        
        public static string ImportingTypicalConfigurationWithErrors {
            get {
                return ResourceManager.GetString("ImportingTypicalConfigurationWithErrors", resourceCulture);
            }
        }
        
        public static string ImportTypicalConfigurationTransmittorFilter {
            get {
                return ResourceManager.GetString("ImportTypicalConfigurationTransmittorFilter", resourceCulture);
            }
        }
        
        public static string ImportTypicalConfigurationTransmittorPlugFilter {
            get {
                return ResourceManager.GetString("ImportTypicalConfigurationTransmittorPlugFilter", resourceCulture);
            }
        }
        
        public static string ImportTypicalConfigurationTransmittorWarning {
            get {
                return ResourceManager.GetString("ImportTypicalConfigurationTransmittorWarning", resourceCulture);
            }
        }
        
        public static string Impulsional {
            get {
                return ResourceManager.GetString("Impulsional", resourceCulture);
            }
        }
        
        public static string Inactive {
            get {
                return ResourceManager.GetString("Inactive", resourceCulture);
            }
        }
        
        public static string InactiveCommand {
            get {
                return ResourceManager.GetString("InactiveCommand", resourceCulture);
            }
        }
        
        public static string IncorrectCode {
            get {
                return ResourceManager.GetString("IncorrectCode", resourceCulture);
            }
        }
        
        public static string IndicationTypeDeterrence {
            get {
                return ResourceManager.GetString("IndicationTypeDeterrence", resourceCulture);
            }
        }
        
        public static string IndicationTypeDeterrenceDescription {
            get {
                return ResourceManager.GetString("IndicationTypeDeterrenceDescription", resourceCulture);
            }
        }
        
        public static string IndicationTypePrealarm {
            get {
                return ResourceManager.GetString("IndicationTypePrealarm", resourceCulture);
            }
        }
        
        public static string IndicationTypePrealarmDescription {
            get {
                return ResourceManager.GetString("IndicationTypePrealarmDescription", resourceCulture);
            }
        }
        
        public static string IndicationTypeWarning {
            get {
                return ResourceManager.GetString("IndicationTypeWarning", resourceCulture);
            }
        }
        
        public static string IndicationTypeWarningDescription {
            get {
                return ResourceManager.GetString("IndicationTypeWarningDescription", resourceCulture);
            }
        }
        
        public static string InformationNotUpdated {
            get {
                return ResourceManager.GetString("InformationNotUpdated", resourceCulture);
            }
        }
        
        public static string InhibitedDevice {
            get {
                return ResourceManager.GetString("InhibitedDevice", resourceCulture);
            }
        }
        
        public static string InhibitionAlarmDevice {
            get {
                return ResourceManager.GetString("InhibitionAlarmDevice", resourceCulture);
            }
        }
        
        public static string InhibitionCommand {
            get {
                return ResourceManager.GetString("InhibitionCommand", resourceCulture);
            }
        }
        
        public static string InhibitionDetector {
            get {
                return ResourceManager.GetString("InhibitionDetector", resourceCulture);
            }
        }
        
        public static string InhibitionSelfProtectionMagnetoresistive {
            get {
                return ResourceManager.GetString("InhibitionSelfProtectionMagnetoresistive", resourceCulture);
            }
        }
        
        public static string InhibitionSelfProtectionMagnetoresistiveActive {
            get {
                return ResourceManager.GetString("InhibitionSelfProtectionMagnetoresistiveActive", resourceCulture);
            }
        }
        
        public static string InhibitionSelfProtectionMagnetoresistiveDescription {
            get {
                return ResourceManager.GetString("InhibitionSelfProtectionMagnetoresistiveDescription", resourceCulture);
            }
        }
        
        public static string InhibitionSelfProtectionMagnetoresistiveInactive {
            get {
                return ResourceManager.GetString("InhibitionSelfProtectionMagnetoresistiveInactive", resourceCulture);
            }
        }
        
        public static string InhibitionTransmittor {
            get {
                return ResourceManager.GetString("InhibitionTransmittor", resourceCulture);
            }
        }
        
        public static string InorecChannelItemChange {
            get {
                return ResourceManager.GetString("InorecChannelItemChange", resourceCulture);
            }
        }
        
        public static string InorecNotLoaded {
            get {
                return ResourceManager.GetString("InorecNotLoaded", resourceCulture);
            }
        }
        
        public static string InorecTabGeneralRelayTab1 {
            get {
                return ResourceManager.GetString("InorecTabGeneralRelayTab1", resourceCulture);
            }
        }
        
        public static string InorecTabGeneralRelayTab2 {
            get {
                return ResourceManager.GetString("InorecTabGeneralRelayTab2", resourceCulture);
            }
        }
        
        public static string InorecTabGeneralRelayTab3 {
            get {
                return ResourceManager.GetString("InorecTabGeneralRelayTab3", resourceCulture);
            }
        }
        
        public static string InorecTabGeneralRelayTab4 {
            get {
                return ResourceManager.GetString("InorecTabGeneralRelayTab4", resourceCulture);
            }
        }
        
        public static string InorecTabGeneralRelayTab5 {
            get {
                return ResourceManager.GetString("InorecTabGeneralRelayTab5", resourceCulture);
            }
        }
        
        public static string InorecTabGeneralRelayTab6 {
            get {
                return ResourceManager.GetString("InorecTabGeneralRelayTab6", resourceCulture);
            }
        }
        
        public static string InorecTabGeneralRelayTab7 {
            get {
                return ResourceManager.GetString("InorecTabGeneralRelayTab7", resourceCulture);
            }
        }
        
        public static string InorecTabGeneralRelayTab8 {
            get {
                return ResourceManager.GetString("InorecTabGeneralRelayTab8", resourceCulture);
            }
        }
        
        public static string InputCard {
            get {
                return ResourceManager.GetString("InputCard", resourceCulture);
            }
        }
        
        public static string InputCardNotLoaded {
            get {
                return ResourceManager.GetString("InputCardNotLoaded", resourceCulture);
            }
        }
        
        public static string InputCardRelayConfigurationEventAll {
            get {
                return ResourceManager.GetString("InputCardRelayConfigurationEventAll", resourceCulture);
            }
        }
        
        public static string InputCardRelayEventManual {
            get {
                return ResourceManager.GetString("InputCardRelayEventManual", resourceCulture);
            }
        }
        
        public static string InputContactIdErrorMessage {
            get {
                return ResourceManager.GetString("InputContactIdErrorMessage", resourceCulture);
            }
        }
        
        public static string InputDefaultErrorMessage {
            get {
                return ResourceManager.GetString("InputDefaultErrorMessage", resourceCulture);
            }
        }
        
        public static string InputDelay {
            get {
                return ResourceManager.GetString("InputDelay", resourceCulture);
            }
        }
        
        public static string InputError {
            get {
                return ResourceManager.GetString("InputError", resourceCulture);
            }
        }
        
        public static string InputHexadecimalErrorMessage {
            get {
                return ResourceManager.GetString("InputHexadecimalErrorMessage", resourceCulture);
            }
        }
        
        public static string InputMatchLengthErrorMessage {
            get {
                return ResourceManager.GetString("InputMatchLengthErrorMessage", resourceCulture);
            }
        }
        
        public static string InputMinMaxErrorMessage {
            get {
                return ResourceManager.GetString("InputMinMaxErrorMessage", resourceCulture);
            }
        }
        
        public static string InputNotEmptyErrorMessage {
            get {
                return ResourceManager.GetString("InputNotEmptyErrorMessage", resourceCulture);
            }
        }
        
        public static string InputNumericErrorMessage {
            get {
                return ResourceManager.GetString("InputNumericErrorMessage", resourceCulture);
            }
        }
        
        public static string InputPhoneNumberErrorMessage {
            get {
                return ResourceManager.GetString("InputPhoneNumberErrorMessage", resourceCulture);
            }
        }
        
        public static string InputPlugOperatorNumberErrorMessage {
            get {
                return ResourceManager.GetString("InputPlugOperatorNumberErrorMessage", resourceCulture);
            }
        }
        
        public static string InputRingbellsNumberBeforeRTCPickupErrorMessage {
            get {
                return ResourceManager.GetString("InputRingbellsNumberBeforeRTCPickupErrorMessage", resourceCulture);
            }
        }
        
        public static string InputRingbellsNumberDoubleCallErrorMessage {
            get {
                return ResourceManager.GetString("InputRingbellsNumberDoubleCallErrorMessage", resourceCulture);
            }
        }
        
        public static string InputWithoutCharErrorMessage {
            get {
                return ResourceManager.GetString("InputWithoutCharErrorMessage", resourceCulture);
            }
        }
        
        public static string Installation {
            get {
                return ResourceManager.GetString("Installation", resourceCulture);
            }
        }
        
        public static string InstallationDeviceNodeUpdated {
            get {
                return ResourceManager.GetString("InstallationDeviceNodeUpdated", resourceCulture);
            }
        }
        
        public static string InstallationDeviceWithUserParametersVideoLoading {
            get {
                return ResourceManager.GetString("InstallationDeviceWithUserParametersVideoLoading", resourceCulture);
            }
        }
        
        public static string InstallationDeviceWithUserParametersVideoLoadingMessage {
            get {
                return ResourceManager.GetString("InstallationDeviceWithUserParametersVideoLoadingMessage", resourceCulture);
            }
        }
        
        public static string InstallationDeviceWithUserParametersVideoResearching {
            get {
                return ResourceManager.GetString("InstallationDeviceWithUserParametersVideoResearching", resourceCulture);
            }
        }
        
        public static string InstallationDeviceWithUserParametersVideoResearchingMessage {
            get {
                return ResourceManager.GetString("InstallationDeviceWithUserParametersVideoResearchingMessage", resourceCulture);
            }
        }
        
        public static string InstallationDisconnection {
            get {
                return ResourceManager.GetString("InstallationDisconnection", resourceCulture);
            }
        }
        
        public static string InstallationRefresh {
            get {
                return ResourceManager.GetString("InstallationRefresh", resourceCulture);
            }
        }
        
        public static string InstallationReminderNoteWarningText {
            get {
                return ResourceManager.GetString("InstallationReminderNoteWarningText", resourceCulture);
            }
        }
        
        public static string InstallationReminderNoteWarningTextPlural {
            get {
                return ResourceManager.GetString("InstallationReminderNoteWarningTextPlural", resourceCulture);
            }
        }
        
        public static string InstallationReminderNoteWarningTitle {
            get {
                return ResourceManager.GetString("InstallationReminderNoteWarningTitle", resourceCulture);
            }
        }
        
        public static string InstallationReportCommand {
            get {
                return ResourceManager.GetString("InstallationReportCommand", resourceCulture);
            }
        }
        
        public static string InstallationReportExtractionTitlePopup {
            get {
                return ResourceManager.GetString("InstallationReportExtractionTitlePopup", resourceCulture);
            }
        }
        
        public static string InstallationReportFileFilter {
            get {
                return ResourceManager.GetString("InstallationReportFileFilter", resourceCulture);
            }
        }
        
        public static string InstallationReportLocked {
            get {
                return ResourceManager.GetString("InstallationReportLocked", resourceCulture);
            }
        }
        
        public static string InstallationsDetected {
            get {
                return ResourceManager.GetString("InstallationsDetected", resourceCulture);
            }
        }
        
        public static string InstallationsReminderAdd {
            get {
                return ResourceManager.GetString("InstallationsReminderAdd", resourceCulture);
            }
        }
        
        public static string InstallationsReminderEdit {
            get {
                return ResourceManager.GetString("InstallationsReminderEdit", resourceCulture);
            }
        }
        
        public static string InstallationsReminderEditingInProgressContent {
            get {
                return ResourceManager.GetString("InstallationsReminderEditingInProgressContent", resourceCulture);
            }
        }
        
        public static string InstallationsReminderEditingInProgressTitle {
            get {
                return ResourceManager.GetString("InstallationsReminderEditingInProgressTitle", resourceCulture);
            }
        }
        
        public static string InstallationSummaryHeader {
            get {
                return ResourceManager.GetString("InstallationSummaryHeader", resourceCulture);
            }
        }
        
        public static string InstallerCode {
            get {
                return ResourceManager.GetString("InstallerCode", resourceCulture);
            }
        }
        
        public static string InstallerCodeDescription {
            get {
                return ResourceManager.GetString("InstallerCodeDescription", resourceCulture);
            }
        }
        
        public static string Interior {
            get {
                return ResourceManager.GetString("Interior", resourceCulture);
            }
        }
        
        public static string InternalAntenna {
            get {
                return ResourceManager.GetString("InternalAntenna", resourceCulture);
            }
        }
        
        public static string Intrusion {
            get {
                return ResourceManager.GetString("Intrusion", resourceCulture);
            }
        }
        
        public static string IntrusionAllGroups {
            get {
                return ResourceManager.GetString("IntrusionAllGroups", resourceCulture);
            }
        }
        
        public static string IntrusionAllZones {
            get {
                return ResourceManager.GetString("IntrusionAllZones", resourceCulture);
            }
        }
        
        public static string IntrusionConfirmed {
            get {
                return ResourceManager.GetString("IntrusionConfirmed", resourceCulture);
            }
        }
        
        public static string IntrusionConfirmedAllZones {
            get {
                return ResourceManager.GetString("IntrusionConfirmedAllZones", resourceCulture);
            }
        }
        
        public static string IntrusionConfirmedAPAlert {
            get {
                return ResourceManager.GetString("IntrusionConfirmedAPAlert", resourceCulture);
            }
        }
        
        public static string IntrusionDescription {
            get {
                return ResourceManager.GetString("IntrusionDescription", resourceCulture);
            }
        }
        
        public static string IntrusionFlashDuration {
            get {
                return ResourceManager.GetString("IntrusionFlashDuration", resourceCulture);
            }
        }
        
        public static string IntrusionFlashDurationDescription {
            get {
                return ResourceManager.GetString("IntrusionFlashDurationDescription", resourceCulture);
            }
        }
        
        public static string IntrusionGroup1 {
            get {
                return ResourceManager.GetString("IntrusionGroup1", resourceCulture);
            }
        }
        
        public static string IntrusionGroup2 {
            get {
                return ResourceManager.GetString("IntrusionGroup2", resourceCulture);
            }
        }
        
        public static string IntrusionGroup3 {
            get {
                return ResourceManager.GetString("IntrusionGroup3", resourceCulture);
            }
        }
        
        public static string IntrusionGroup4 {
            get {
                return ResourceManager.GetString("IntrusionGroup4", resourceCulture);
            }
        }
        
        public static string IntrusionGroup5 {
            get {
                return ResourceManager.GetString("IntrusionGroup5", resourceCulture);
            }
        }
        
        public static string IntrusionGroup6 {
            get {
                return ResourceManager.GetString("IntrusionGroup6", resourceCulture);
            }
        }
        
        public static string IntrusionGroup7 {
            get {
                return ResourceManager.GetString("IntrusionGroup7", resourceCulture);
            }
        }
        
        public static string IntrusionGroup8 {
            get {
                return ResourceManager.GetString("IntrusionGroup8", resourceCulture);
            }
        }
        
        public static string IntrusionLocalization {
            get {
                return ResourceManager.GetString("IntrusionLocalization", resourceCulture);
            }
        }
        
        public static string IntrusionLocalizationDescription {
            get {
                return ResourceManager.GetString("IntrusionLocalizationDescription", resourceCulture);
            }
        }
        
        public static string IntrusionPresenceIndication {
            get {
                return ResourceManager.GetString("IntrusionPresenceIndication", resourceCulture);
            }
        }
        
        public static string Relay1Pulse {
            get {
                return ResourceManager.GetString("Relay1Pulse", resourceCulture);
            }
        }
        
        public static string Relay1Timer {
            get {
                return ResourceManager.GetString("Relay1Timer", resourceCulture);
            }
        }
        
        public static string Relay1ToggleSwitch {
            get {
                return ResourceManager.GetString("Relay1ToggleSwitch", resourceCulture);
            }
        }
        
        public static string Relay2Off {
            get {
                return ResourceManager.GetString("Relay2Off", resourceCulture);
            }
        }
        
        public static string Relay2On {
            get {
                return ResourceManager.GetString("Relay2On", resourceCulture);
            }
        }
        
        public static string Relay2Pulse {
            get {
                return ResourceManager.GetString("Relay2Pulse", resourceCulture);
            }
        }
        
        public static string Relay2Timer {
            get {
                return ResourceManager.GetString("Relay2Timer", resourceCulture);
            }
        }
        
        public static string Relay2ToggleSwitch {
            get {
                return ResourceManager.GetString("Relay2ToggleSwitch", resourceCulture);
            }
        }
        
        public static string Relay3Off {
            get {
                return ResourceManager.GetString("Relay3Off", resourceCulture);
            }
        }
        
        public static string Relay3On {
            get {
                return ResourceManager.GetString("Relay3On", resourceCulture);
            }
        }
        
        public static string Relay3Pulse {
            get {
                return ResourceManager.GetString("Relay3Pulse", resourceCulture);
            }
        }
        
        public static string Relay3Timer {
            get {
                return ResourceManager.GetString("Relay3Timer", resourceCulture);
            }
        }
        
        public static string Relay3ToggleSwitch {
            get {
                return ResourceManager.GetString("Relay3ToggleSwitch", resourceCulture);
            }
        }
        
        public static string Relay4Off {
            get {
                return ResourceManager.GetString("Relay4Off", resourceCulture);
            }
        }
        
        public static string Relay4On {
            get {
                return ResourceManager.GetString("Relay4On", resourceCulture);
            }
        }
        
        public static string Relay4Pulse {
            get {
                return ResourceManager.GetString("Relay4Pulse", resourceCulture);
            }
        }
        
        public static string Relay4Timer {
            get {
                return ResourceManager.GetString("Relay4Timer", resourceCulture);
            }
        }
        
        public static string Relay4ToggleSwitch {
            get {
                return ResourceManager.GetString("Relay4ToggleSwitch", resourceCulture);
            }
        }
        
        public static string RelayInactive {
            get {
                return ResourceManager.GetString("RelayInactive", resourceCulture);
            }
        }
        
        public static string RelayNotLoaded {
            get {
                return ResourceManager.GetString("RelayNotLoaded", resourceCulture);
            }
        }
        
        public static string RelayOnOff {
            get {
                return ResourceManager.GetString("RelayOnOff", resourceCulture);
            }
        }
        
        public static string RelayToggleSwitch {
            get {
                return ResourceManager.GetString("RelayToggleSwitch", resourceCulture);
            }
        }
        
        public static string RemoveCameraTitle {
            get {
                return ResourceManager.GetString("RemoveCameraTitle", resourceCulture);
            }
        }
        
        public static string RenameAnInstallation {
            get {
                return ResourceManager.GetString("RenameAnInstallation", resourceCulture);
            }
        }
        
        public static string RenamingInProgressContent {
            get {
                return ResourceManager.GetString("RenamingInProgressContent", resourceCulture);
            }
        }
        
        public static string RenamingInProgressTitle {
            get {
                return ResourceManager.GetString("RenamingInProgressTitle", resourceCulture);
            }
        }
        
        public static string ReportHandbadgesSummaryHeader {
            get {
                return ResourceManager.GetString("ReportHandbadgesSummaryHeader", resourceCulture);
            }
        }
        
        public static string RingbellsNumberBeforeGSMPickup {
            get {
                return ResourceManager.GetString("RingbellsNumberBeforeGSMPickup", resourceCulture);
            }
        }
        
        public static string RingbellsNumberBeforeGSMPickupDescription {
            get {
                return ResourceManager.GetString("RingbellsNumberBeforeGSMPickupDescription", resourceCulture);
            }
        }
        
        public static string RingbellsNumberBeforeRTCPickup {
            get {
                return ResourceManager.GetString("RingbellsNumberBeforeRTCPickup", resourceCulture);
            }
        }
        
        public static string RingbellsNumberBeforeRTCPickupDescription {
            get {
                return ResourceManager.GetString("RingbellsNumberBeforeRTCPickupDescription", resourceCulture);
            }
        }
        
        public static string RingbellsNumberDoubleCall {
            get {
                return ResourceManager.GetString("RingbellsNumberDoubleCall", resourceCulture);
            }
        }
        
        public static string RingbellsNumberDoubleCallDescription {
            get {
                return ResourceManager.GetString("RingbellsNumberDoubleCallDescription", resourceCulture);
            }
        }
        
        public static string RTC {
            get {
                return ResourceManager.GetString("RTC", resourceCulture);
            }
        }
        
        public static string RTCDiallingCodeForPABXExit {
            get {
                return ResourceManager.GetString("RTCDiallingCodeForPABXExit", resourceCulture);
            }
        }
        
        public static string RTCDiallingCodeForPABXExitDescription {
            get {
                return ResourceManager.GetString("RTCDiallingCodeForPABXExitDescription", resourceCulture);
            }
        }
        
        public static string SaveInstallation {
            get {
                return ResourceManager.GetString("SaveInstallation", resourceCulture);
            }
        }
        
        public static string SaveVocalMessagesManualPopupContent {
            get {
                return ResourceManager.GetString("SaveVocalMessagesManualPopupContent", resourceCulture);
            }
        }
        
        public static string SaveVocalMessagesManualPopupTitle {
            get {
                return ResourceManager.GetString("SaveVocalMessagesManualPopupTitle", resourceCulture);
            }
        }
        
        public static string SaveVocalMessagesRelayedWarningContentPopup {
            get {
                return ResourceManager.GetString("SaveVocalMessagesRelayedWarningContentPopup", resourceCulture);
            }
        }
        
        public static string SaveVocalMessagesWarningPopupContent {
            get {
                return ResourceManager.GetString("SaveVocalMessagesWarningPopupContent", resourceCulture);
            }
        }
        
        public static string SaveVocalMessagesWarningPopupTitle {
            get {
                return ResourceManager.GetString("SaveVocalMessagesWarningPopupTitle", resourceCulture);
            }
        }
        
        public static string SaveVocalMessagesWithErrors {
            get {
                return ResourceManager.GetString("SaveVocalMessagesWithErrors", resourceCulture);
            }
        }
        
        public static string SaveVocalMessagesWithSuccess {
            get {
                return ResourceManager.GetString("SaveVocalMessagesWithSuccess", resourceCulture);
            }
        }
        
        public static string Second {
            get {
                return ResourceManager.GetString("Second", resourceCulture);
            }
        }
        
        public static string SectorTransmissionDelay {
            get {
                return ResourceManager.GetString("SectorTransmissionDelay", resourceCulture);
            }
        }
        
        public static string SectorTransmissionDelayDescription {
            get {
                return ResourceManager.GetString("SectorTransmissionDelayDescription", resourceCulture);
            }
        }
        
        public static string SelfMonitoringDetails {
            get {
                return ResourceManager.GetString("SelfMonitoringDetails", resourceCulture);
            }
        }
        
        public static string SelfMonitoringDisconnectionHandling {
            get {
                return ResourceManager.GetString("SelfMonitoringDisconnectionHandling", resourceCulture);
            }
        }
        
        public static string SelfMonitoringDisconnectionHandlingDescription {
            get {
                return ResourceManager.GetString("SelfMonitoringDisconnectionHandlingDescription", resourceCulture);
            }
        }
        
        public static string SelfProtectionActive {
            get {
                return ResourceManager.GetString("SelfProtectionActive", resourceCulture);
            }
        }
        
        public static string SelfProtectionDetails {
            get {
                return ResourceManager.GetString("SelfProtectionDetails", resourceCulture);
            }
        }
        
        public static string SelfProtectionInactive {
            get {
                return ResourceManager.GetString("SelfProtectionInactive", resourceCulture);
            }
        }
        
        public static string SelfProtectionPhone {
            get {
                return ResourceManager.GetString("SelfProtectionPhone", resourceCulture);
            }
        }
        
        public static string SelfProtectionSignalization {
            get {
                return ResourceManager.GetString("SelfProtectionSignalization", resourceCulture);
            }
        }
        
        public static string SelfProtectionSignalizationDescription {
            get {
                return ResourceManager.GetString("SelfProtectionSignalizationDescription", resourceCulture);
            }
        }
        
        public static string ServiceCodeDescription {
            get {
                return ResourceManager.GetString("ServiceCodeDescription", resourceCulture);
            }
        }
        
        public static string ServiceCodesHandbadge {
            get {
                return ResourceManager.GetString("ServiceCodesHandbadge", resourceCulture);
            }
        }
        
        public static string ServiceCodesHandbadgeButton1 {
            get {
                return ResourceManager.GetString("ServiceCodesHandbadgeButton1", resourceCulture);
            }
        }
        
        public static string ServiceCodesHandbadgeButton1Desc {
            get {
                return ResourceManager.GetString("ServiceCodesHandbadgeButton1Desc", resourceCulture);
            }
        }
        
        public static string ServiceCodesHandbadgeButton2 {
            get {
                return ResourceManager.GetString("ServiceCodesHandbadgeButton2", resourceCulture);
            }
        }
        
        public static string ServiceCodesHandbadgeButton2Desc {
            get {
                return ResourceManager.GetString("ServiceCodesHandbadgeButton2Desc", resourceCulture);
            }
        }
        
        public static string ServiceCodesHandbadgeDescription {
            get {
                return ResourceManager.GetString("ServiceCodesHandbadgeDescription", resourceCulture);
            }
        }
        
        public static string ServiceCodesIdentificationNumberChange {
            get {
                return ResourceManager.GetString("ServiceCodesIdentificationNumberChange", resourceCulture);
            }
        }
        
        public static string ServiceCodesProxybadge {
            get {
                return ResourceManager.GetString("ServiceCodesProxybadge", resourceCulture);
            }
        }
        
        public static string ServiceCodesProxybadgeDescription {
            get {
                return ResourceManager.GetString("ServiceCodesProxybadgeDescription", resourceCulture);
            }
        }
        
        public static string SetMasterCode {
            get {
                return ResourceManager.GetString("SetMasterCode", resourceCulture);
            }
        }
        
        public static string Signalization {
            get {
                return ResourceManager.GetString("Signalization", resourceCulture);
            }
        }
        
        public static string SignalizationAndTransmission {
            get {
                return ResourceManager.GetString("SignalizationAndTransmission", resourceCulture);
            }
        }
        
        public static string SignalizationOff {
            get {
                return ResourceManager.GetString("SignalizationOff", resourceCulture);
            }
        }
        
        public static string SilentAlert {
            get {
                return ResourceManager.GetString("SilentAlert", resourceCulture);
            }
        }
        
        public static string SilentCommand {
            get {
                return ResourceManager.GetString("SilentCommand", resourceCulture);
            }
        }
        
        public static string SimpleActive {
            get {
                return ResourceManager.GetString("SimpleActive", resourceCulture);
            }
        }
        
        public static string SimpleOrConfirmedIntrusion {
            get {
                return ResourceManager.GetString("SimpleOrConfirmedIntrusion", resourceCulture);
            }
        }
        
        public static string SIMValidityDate {
            get {
                return ResourceManager.GetString("SIMValidityDate", resourceCulture);
            }
        }
        
        public static string SIMValidityDateDescription {
            get {
                return ResourceManager.GetString("SIMValidityDateDescription", resourceCulture);
            }
        }
        
        public static string SIMValidityState {
            get {
                return ResourceManager.GetString("SIMValidityState", resourceCulture);
            }
        }
        
        public static string SIMValidityStateDescription {
            get {
                return ResourceManager.GetString("SIMValidityStateDescription", resourceCulture);
            }
        }
        
        public static string Siren {
            get {
                return ResourceManager.GetString("Siren", resourceCulture);
            }
        }
        
        public static string SirenActivationZone {
            get {
                return ResourceManager.GetString("SirenActivationZone", resourceCulture);
            }
        }
        
        public static string Sirens {
            get {
                return ResourceManager.GetString("Sirens", resourceCulture);
            }
        }
        
        public static string SMS {
            get {
                return ResourceManager.GetString("SMS", resourceCulture);
            }
        }
        
        public static string SnapshotUnhandledOS {
            get {
                return ResourceManager.GetString("SnapshotUnhandledOS", resourceCulture);
            }
        }
        
        public static string SoundIndicationLevel {
            get {
                return ResourceManager.GetString("SoundIndicationLevel", resourceCulture);
            }
        }
        
        public static string SoundIndicationLevelDescription {
            get {
                return ResourceManager.GetString("SoundIndicationLevelDescription", resourceCulture);
            }
        }
        
        public static string SoundIndicationLevelDescriptionOne {
            get {
                return ResourceManager.GetString("SoundIndicationLevelDescriptionOne", resourceCulture);
            }
        }
        
        public static string SoundNotificationOnOffOn {
            get {
                return ResourceManager.GetString("SoundNotificationOnOffOn", resourceCulture);
            }
        }
        
        public static string SoundNotificationOnOffOnDescription {
            get {
                return ResourceManager.GetString("SoundNotificationOnOffOnDescription", resourceCulture);
            }
        }
        
        public static string Spanish {
            get {
                return ResourceManager.GetString("Spanish", resourceCulture);
            }
        }
        
        public static string StartingLocker {
            get {
                return ResourceManager.GetString("StartingLocker", resourceCulture);
            }
        }
        
        public static string StartingLockerDescription {
            get {
                return ResourceManager.GetString("StartingLockerDescription", resourceCulture);
            }
        }
        
        public static string StartStopTransmission {
            get {
                return ResourceManager.GetString("StartStopTransmission", resourceCulture);
            }
        }
        
        public static string StartStopTransmissionDescription {
            get {
                return ResourceManager.GetString("StartStopTransmissionDescription", resourceCulture);
            }
        }
        
        public static string SystemCommandModule {
            get {
                return ResourceManager.GetString("SystemCommandModule", resourceCulture);
            }
        }
        
        public static string SystemCorrespondent {
            get {
                return ResourceManager.GetString("SystemCorrespondent", resourceCulture);
            }
        }
        
        public static string SystemCorrespondentDescription {
            get {
                return ResourceManager.GetString("SystemCorrespondentDescription", resourceCulture);
            }
        }
        
        public static string SystemNotCompatible {
            get {
                return ResourceManager.GetString("SystemNotCompatible", resourceCulture);
            }
        }
        
        public static string SystemOff {
            get {
                return ResourceManager.GetString("SystemOff", resourceCulture);
            }
        }
        
        public static string SystemOn {
            get {
                return ResourceManager.GetString("SystemOn", resourceCulture);
            }
        }
        
        public static string SystemRearmament {
            get {
                return ResourceManager.GetString("SystemRearmament", resourceCulture);
            }
        }
        
        public static string SystemRearmamentDescription {
            get {
                return ResourceManager.GetString("SystemRearmamentDescription", resourceCulture);
            }
        }
        
        public static string SystemState {
            get {
                return ResourceManager.GetString("SystemState", resourceCulture);
            }
        }
        
        public static string SystemStateInstallationSwitchingCommand {
            get {
                return ResourceManager.GetString("SystemStateInstallationSwitchingCommand", resourceCulture);
            }
        }
        
        public static string SystemStateInstallationSwitchingCommandDescription {
            get {
                return ResourceManager.GetString("SystemStateInstallationSwitchingCommandDescription", resourceCulture);
            }
        }
        
        public static string SystemStateTestSwitchingCommand {
            get {
                return ResourceManager.GetString("SystemStateTestSwitchingCommand", resourceCulture);
            }
        }
        
        public static string SystemStateTestSwitchingCommandDescription {
            get {
                return ResourceManager.GetString("SystemStateTestSwitchingCommandDescription", resourceCulture);
            }
        }
        
        public static string Technical {
            get {
                return ResourceManager.GetString("Technical", resourceCulture);
            }
        }
        
        public static string TechnicalAlarm {
            get {
                return ResourceManager.GetString("TechnicalAlarm", resourceCulture);
            }
        }
        
        public static string TenSecs {
            get {
                return ResourceManager.GetString("TenSecs", resourceCulture);
            }
        }
        
        public static string TensionAnomaliesTransmission {
            get {
                return ResourceManager.GetString("TensionAnomaliesTransmission", resourceCulture);
            }
        }
        
        public static string TensionAnomaliesTransmissionDescription {
            get {
                return ResourceManager.GetString("TensionAnomaliesTransmissionDescription", resourceCulture);
            }
        }
        
        public static string ThirtyMin {
            get {
                return ResourceManager.GetString("ThirtyMin", resourceCulture);
            }
        }
        
        public static string ThirtyMinutes {
            get {
                return ResourceManager.GetString("ThirtyMinutes", resourceCulture);
            }
        }
        
        public static string ThreeMins {
            get {
                return ResourceManager.GetString("ThreeMins", resourceCulture);
            }
        }
        
        public static string TimedDetector {
            get {
                return ResourceManager.GetString("TimedDetector", resourceCulture);
            }
        }
        
        public static string TimedDetectorDescription {
            get {
                return ResourceManager.GetString("TimedDetectorDescription", resourceCulture);
            }
        }
        
        public static string TimedDetectorInputCardDescription {
            get {
                return ResourceManager.GetString("TimedDetectorInputCardDescription", resourceCulture);
            }
        }
        
        public static string Timer {
            get {
                return ResourceManager.GetString("Timer", resourceCulture);
            }
        }
        
        public static string TimezoneInformation {
            get {
                return ResourceManager.GetString("TimezoneInformation", resourceCulture);
            }
        }
        
        public static string TranscapSoftwareVersion {
            get {
                return ResourceManager.GetString("TranscapSoftwareVersion", resourceCulture);
            }
        }
        
        public static string TransferAccessCodes {
            get {
                return ResourceManager.GetString("TransferAccessCodes", resourceCulture);
            }
        }
        
        public static string TransferAccessCodesAndService {
            get {
                return ResourceManager.GetString("TransferAccessCodesAndService", resourceCulture);
            }
        }
        
        public static string TransferAccessCodesSelectionPopupIsEdited {
            get {
                return ResourceManager.GetString("TransferAccessCodesSelectionPopupIsEdited", resourceCulture);
            }
        }
        
        public static string TransferAccessCodesSelectionPopupTitle {
            get {
                return ResourceManager.GetString("TransferAccessCodesSelectionPopupTitle", resourceCulture);
            }
        }
        
        public static string TransferAccessCodesTitlePopup {
            get {
                return ResourceManager.GetString("TransferAccessCodesTitlePopup", resourceCulture);
            }
        }
        
        public static string TransferAccessCodesWarningAboutHandBadgesPopup {
            get {
                return ResourceManager.GetString("TransferAccessCodesWarningAboutHandBadgesPopup", resourceCulture);
            }
        }
        
        public static string TransferAccessCodesWarningAboutHandBadgesTitlePopup {
            get {
                return ResourceManager.GetString("TransferAccessCodesWarningAboutHandBadgesTitlePopup", resourceCulture);
            }
        }
        
        public static string TransferAccessCodesWarningContentPopup {
            get {
                return ResourceManager.GetString("TransferAccessCodesWarningContentPopup", resourceCulture);
            }
        }
        
        public static string TransferAccessCodesWithErrors {
            get {
                return ResourceManager.GetString("TransferAccessCodesWithErrors", resourceCulture);
            }
        }
        
        public static string TransferAccessCodesWithSuccess {
            get {
                return ResourceManager.GetString("TransferAccessCodesWithSuccess", resourceCulture);
            }
        }
        
        public static string TransferCodeLoadingDeviceWithErrors {
            get {
                return ResourceManager.GetString("TransferCodeLoadingDeviceWithErrors", resourceCulture);
            }
        }
        
        public static string TransferVocalMessagesRelayedWarningContentPopup {
            get {
                return ResourceManager.GetString("TransferVocalMessagesRelayedWarningContentPopup", resourceCulture);
            }
        }
        
        public static string TransferVocalMessagesTitlePopup {
            get {
                return ResourceManager.GetString("TransferVocalMessagesTitlePopup", resourceCulture);
            }
        }
        
        public static string TransferVocalMessagesWarningContentPopup {
            get {
                return ResourceManager.GetString("TransferVocalMessagesWarningContentPopup", resourceCulture);
            }
        }
        
        public static string TransferVocalMessagesWithErrors {
            get {
                return ResourceManager.GetString("TransferVocalMessagesWithErrors", resourceCulture);
            }
        }
        
        public static string TransferVocalMessagesWithSuccess {
            get {
                return ResourceManager.GetString("TransferVocalMessagesWithSuccess", resourceCulture);
            }
        }
        
        public static string TransmissionAndSignalisationAndStoringAlarmInJdB {
            get {
                return ResourceManager.GetString("TransmissionAndSignalisationAndStoringAlarmInJdB", resourceCulture);
            }
        }
        
        public static string TransmissionAndSignalisationAndStoringAlarmInJdBAndDetectionAlarm {
            get {
                return ResourceManager.GetString("TransmissionAndSignalisationAndStoringAlarmInJdBAndDetectionAlarm", resourceCulture);
            }
        }
        
        public static string TransmissionAndSignalisationAndStoringAlarmInJdBAndDetectionAlarmIfArmed {
            get {
                return ResourceManager.GetString("TransmissionAndSignalisationAndStoringAlarmInJdBAndDetectionAlarmIfArmed", resourceCulture);
            }
        }
        
        public static string Transmittor {
            get {
                return ResourceManager.GetString("Transmittor", resourceCulture);
            }
        }
        
        public static string TransmittorNotLoaded {
            get {
                return ResourceManager.GetString("TransmittorNotLoaded", resourceCulture);
            }
        }
        
        public static string Transmittors {
            get {
                return ResourceManager.GetString("Transmittors", resourceCulture);
            }
        }
    }
}
