#define CODE_ANALYSIS

namespace Braroren.Security.TwinLoad.Localization {
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    public partial class LocalizationStrings {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public LocalizationStrings() {
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new System.Resources.ResourceManager("Braroren.Security.TwinLoad.Localization.LocalizationStrings", typeof(LocalizationStrings).Assembly);
                }
                return resourceMan;
            }
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AccessCode {
            get {
                return ResourceManager.GetString("AccessCode", resourceCulture);
            }
        }
        
        public static string AcknowledgmentReport {
            get {
                return ResourceManager.GetString("AcknowledgmentReport", resourceCulture);
            }
        }
        
        public static string AcknowledgmentReportDescription {
            get {
                return ResourceManager.GetString("AcknowledgmentReportDescription", resourceCulture);
            }
        }
        
        public static string AcknowledgmentSoundLevel {
            get {
                return ResourceManager.GetString("AcknowledgmentSoundLevel", resourceCulture);
            }
        }
        
        public static string AcknowledgmentSoundLevelDescription {
            get {
                return ResourceManager.GetString("AcknowledgmentSoundLevelDescription", resourceCulture);
            }
        }
        
        public static string Actions {
            get {
                return ResourceManager.GetString("Actions", resourceCulture);
            }
        }
        
        public static string ActivateDevice {
            get {
                return ResourceManager.GetString("ActivateDevice", resourceCulture);
            }
        }
        
        public static string Activation {
            get {
                return ResourceManager.GetString("Activation", resourceCulture);
            }
        }
        
        public static string ActivationDuration {
            get {
                return ResourceManager.GetString("ActivationDuration", resourceCulture);
            }
        }
        
        public static string ActivationEvent {
            get {
                return ResourceManager.GetString("ActivationEvent", resourceCulture);
            }
        }
        
        public static string ActivationEventDescription {
            get {
                return ResourceManager.GetString("ActivationEventDescription", resourceCulture);
            }
        }
        
        public static string ActivationOnAudibleSignalAndDoorbell {
            get {
                return ResourceManager.GetString("ActivationOnAudibleSignalAndDoorbell", resourceCulture);
            }
        }
        
        public static string ActivationOnAudibleSignalAndDoorbellDescription {
            get {
                return ResourceManager.GetString("ActivationOnAudibleSignalAndDoorbellDescription", resourceCulture);
            }
        }
        
        public static string ActivationType {
            get {
                return ResourceManager.GetString("ActivationType", resourceCulture);
            }
        }
        
        public static string Active {
            get {
                return ResourceManager.GetString("Active", resourceCulture);
            }
        }
        
        public static string Active2h {
            get {
                return ResourceManager.GetString("Active2h", resourceCulture);
            }
        }
        
        public static string ActivePowerDuring15s {
            get {
                return ResourceManager.GetString("ActivePowerDuring15s", resourceCulture);
            }
        }
        
        public static string ActiveProtectionWarning {
            get {
                return ResourceManager.GetString("ActiveProtectionWarning", resourceCulture);
            }
        }
        
        public static string ActiveProtectionWarningCanal {
            get {
                return ResourceManager.GetString("ActiveProtectionWarningCanal", resourceCulture);
            }
        }
        
        public static string ActiveProtectionWarningDescription {
            get {
                return ResourceManager.GetString("ActiveProtectionWarningDescription", resourceCulture);
            }
        }
        
        public static string ActivesAreasInPartialRun1 {
            get {
                return ResourceManager.GetString("ActivesAreasInPartialRun1", resourceCulture);
            }
        }
        
        public static string ActivesAreasInPartialRun1Description {
            get {
                return ResourceManager.GetString("ActivesAreasInPartialRun1Description", resourceCulture);
            }
        }
        
        public static string ActivesAreasInPartialRun2 {
            get {
                return ResourceManager.GetString("ActivesAreasInPartialRun2", resourceCulture);
            }
        }
        
        public static string ActivesAreasInPartialRun2Description {
            get {
                return ResourceManager.GetString("ActivesAreasInPartialRun2Description", resourceCulture);
            }
        }
        
        public static string ActiveZones {
            get {
                return ResourceManager.GetString("ActiveZones", resourceCulture);
            }
        }
        
        public static string ActiveZonesDescription {
            get {
                return ResourceManager.GetString("ActiveZonesDescription", resourceCulture);
            }
        }
        
        public static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        public static string AddAlarmSystemsDiscoveredPopup {
            get {
                return ResourceManager.GetString("AddAlarmSystemsDiscoveredPopup", resourceCulture);
            }
        }
        
        public static string AddCamera {
            get {
                return ResourceManager.GetString("AddCamera", resourceCulture);
            }
        }
        
        public static string AddDistantInstallation {
            get {
                return ResourceManager.GetString("AddDistantInstallation", resourceCulture);
            }
        }
        
        public static string AddExclusionZoneCommand {
            get {
                return ResourceManager.GetString("AddExclusionZoneCommand", resourceCulture);
            }
        }
        
        public static string AddExclusionZoneCommandToolTip {
            get {
                return ResourceManager.GetString("AddExclusionZoneCommandToolTip", resourceCulture);
            }
        }
        
        public static string AddInstallation {
            get {
                return ResourceManager.GetString("AddInstallation", resourceCulture);
            }
        }
        
        public static string AddressSubnetMask {
            get {
                return ResourceManager.GetString("AddressSubnetMask", resourceCulture);
            }
        }
        
        public static string AddressSubnetMaskDescription {
            get {
                return ResourceManager.GetString("AddressSubnetMaskDescription", resourceCulture);
            }
        }
        
        public static string AddTrigger {
            get {
                return ResourceManager.GetString("AddTrigger", resourceCulture);
            }
        }
        
        public static string ADSL {
            get {
                return ResourceManager.GetString("ADSL", resourceCulture);
            }
        }
        
        public static string AfterSalesServiceModule {
            get {
                return ResourceManager.GetString("AfterSalesServiceModule", resourceCulture);
            }
        }
        
        public static string Alarm {
            get {
                return ResourceManager.GetString("Alarm", resourceCulture);
            }
        }
        
        public static string AlarmFireAlarmSignalization {
            get {
                return ResourceManager.GetString("AlarmFireAlarmSignalization", resourceCulture);
            }
        }
        
        public static string AlarmFireAlarmSignalizationAudibleAndVocale {
            get {
                return ResourceManager.GetString("AlarmFireAlarmSignalizationAudibleAndVocale", resourceCulture);
            }
        }
        
        public static string AlarmFireAlarmSignalizationDescription {
            get {
                return ResourceManager.GetString("AlarmFireAlarmSignalizationDescription", resourceCulture);
            }
        }
        
        public static string AlarmIntrusionLocalizationAlwaysActive {
            get {
                return ResourceManager.GetString("AlarmIntrusionLocalizationAlwaysActive", resourceCulture);
            }
        }
        
        public static string AlarmIntrusionPresenceIndicationAlwaysActive {
            get {
                return ResourceManager.GetString("AlarmIntrusionPresenceIndicationAlwaysActive", resourceCulture);
            }
        }
        
        public static string AlarmName {
            get {
                return ResourceManager.GetString("AlarmName", resourceCulture);
            }
        }
        
        public static string AlarmNotificationTimed {
            get {
                return ResourceManager.GetString("AlarmNotificationTimed", resourceCulture);
            }
        }
        
        public static string AlarmNotificationTimedDescription {
            get {
                return ResourceManager.GetString("AlarmNotificationTimedDescription", resourceCulture);
            }
        }
        
        public static string AlarmNotLoaded {
            get {
                return ResourceManager.GetString("AlarmNotLoaded", resourceCulture);
            }
        }
        
        public static string AlarmsAll {
            get {
                return ResourceManager.GetString("AlarmsAll", resourceCulture);
            }
        }
        
        public static string AlarmSilent {
            get {
                return ResourceManager.GetString("AlarmSilent", resourceCulture);
            }
        }
        
        public static string AlarmSystem {
            get {
                return ResourceManager.GetString("AlarmSystem", resourceCulture);
            }
        }
        
        public static string AlarmSystemActiveZonesSignalizationType {
            get {
                return ResourceManager.GetString("AlarmSystemActiveZonesSignalizationType", resourceCulture);
            }
        }
        
        public static string AlarmSystemActiveZonesSignalizationTypeAllZones {
            get {
                return ResourceManager.GetString("AlarmSystemActiveZonesSignalizationTypeAllZones", resourceCulture);
            }
        }
        
        public static string AlarmSystemActiveZonesSignalizationTypeDescription {
            get {
                return ResourceManager.GetString("AlarmSystemActiveZonesSignalizationTypeDescription", resourceCulture);
            }
        }
        
        public static string AlarmSystemActiveZonesSignalizationTypeOnlyEditedZones {
            get {
                return ResourceManager.GetString("AlarmSystemActiveZonesSignalizationTypeOnlyEditedZones", resourceCulture);
            }
        }
        
        public static string AlarmSystemAssociatedGroupsChoice {
            get {
                return ResourceManager.GetString("AlarmSystemAssociatedGroupsChoice", resourceCulture);
            }
        }

        public static string AlarmSystemDiscovered {
            get {
                return ResourceManager.GetString("AlarmSystemDiscovered", resourceCulture);
            }
        }
        
        public static string AlarmSystemGroupsChoiceToActivate {
            get {
                return ResourceManager.GetString("AlarmSystemGroupsChoiceToActivate", resourceCulture);
            }
        }
        
        public static string AlarmSystemName {
            get {
                return ResourceManager.GetString("AlarmSystemName", resourceCulture);
            }
        }
        
        public static string AlarmSystemNotDiscovered {
            get {
                return ResourceManager.GetString("AlarmSystemNotDiscovered", resourceCulture);
            }
        }
        
        public static string AlarmSystemNotLoaded {
            get {
                return ResourceManager.GetString("AlarmSystemNotLoaded", resourceCulture);
            }
        }
        
        public static string AlarmSystemRelay1Off {
            get {
                return ResourceManager.GetString("AlarmSystemRelay1Off", resourceCulture);
            }
        }
        
        public static string AlarmSystemRelay1On {
            get {
                return ResourceManager.GetString("AlarmSystemRelay1On", resourceCulture);
            }
        }
        
        public static string AlarmSystemRelay1Pulse {
            get {
                return ResourceManager.GetString("AlarmSystemRelay1Pulse", resourceCulture);
            }
        }
        
        public static string AlarmSystemRelay1Timer {
            get {
                return ResourceManager.GetString("AlarmSystemRelay1Timer", resourceCulture);
            }
        }
        
        public static string AlarmSystemRelay1ToggleSwitch {
            get {
                return ResourceManager.GetString("AlarmSystemRelay1ToggleSwitch", resourceCulture);
            }
        }
        
        public static string AlarmSystemRelay2Off {
            get {
                return ResourceManager.GetString("AlarmSystemRelay2Off", resourceCulture);
            }
        }
        
        public static string AlarmSystemRelay2On {
            get {
                return ResourceManager.GetString("AlarmSystemRelay2On", resourceCulture);
            }
        }
        
        public static string AlarmSystemRelay2Pulse {
            get {
                return ResourceManager.GetString("AlarmSystemRelay2Pulse", resourceCulture);
            }
        }
        
        public static string AlarmSystemRelay2Timer {
            get {
                return ResourceManager.GetString("AlarmSystemRelay2Timer", resourceCulture);
            }
        }
        
        public static string AlarmSystemRelay2ToggleSwitch {
            get {
                return ResourceManager.GetString("AlarmSystemRelay2ToggleSwitch", resourceCulture);
            }
        }
        
        public static string AlarmSystemsDiscovered {
            get {
                return ResourceManager.GetString("AlarmSystemsDiscovered", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStateAnomalyDetected {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStateAnomalyDetected", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStateArmed {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStateArmed", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStateArmedDelayedExit {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStateArmedDelayedExit", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStateArmedPartial1 {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStateArmedPartial1", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStateArmedPartial1DelayedExit {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStateArmedPartial1DelayedExit", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStateArmedPartial2 {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStateArmedPartial2", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStateArmedPartial2DelayedExit {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStateArmedPartial2DelayedExit", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStateArmedPresence {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStateArmedPresence", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStateArmedZone {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStateArmedZone", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStateArmedZoneDelayedExit {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStateArmedZoneDelayedExit", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStateArmedZones {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStateArmedZones", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStateArmedZonesDelayedExit {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStateArmedZonesDelayedExit", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStateInstallation {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStateInstallation", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStateNormal {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStateNormal", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStatePartial {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStatePartial", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStatePartial1 {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStatePartial1", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStatePartial2 {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStatePartial2", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStatePartials {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStatePartials", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStatePresence {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStatePresence", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStateSignalization {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStateSignalization", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStateStopped {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStateStopped", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStateStoppedPartialZone {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStateStoppedPartialZone", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStateStoppedPartialZones {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStateStoppedPartialZones", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStateTest {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStateTest", resourceCulture);
            }
        }
        
        public static string AlarmSystemSystemStateUnknown {
            get {
                return ResourceManager.GetString("AlarmSystemSystemStateUnknown", resourceCulture);
            }
        }
        
        public static string AlarmSystemTabCodesServiceCode {
            get {
                return ResourceManager.GetString("AlarmSystemTabCodesServiceCode", resourceCulture);
            }
        }
        
        public static string AlarmSystemTabGeneralAutoLaunchCloseIssue {
            get {
                return ResourceManager.GetString("AlarmSystemTabGeneralAutoLaunchCloseIssue", resourceCulture);
            }
        }
        
        public static string AlarmSystemTabGeneralCommonGroupInactive {
            get {
                return ResourceManager.GetString("AlarmSystemTabGeneralCommonGroupInactive", resourceCulture);
            }
        }
        
        public static string AlarmSystemTabGeneralGroupName {
            get {
                return ResourceManager.GetString("AlarmSystemTabGeneralGroupName", resourceCulture);
            }
        }
        
        public static string AlarmSystemTabSiren {
            get {
                return ResourceManager.GetString("AlarmSystemTabSiren", resourceCulture);
            }
        }
        
        public static string AlarmSystemUnknow {
            get {
                return ResourceManager.GetString("AlarmSystemUnknow", resourceCulture);
            }
        }
        
        public static string AlarmUnknow {
            get {
                return ResourceManager.GetString("AlarmUnknow", resourceCulture);
            }
        }
        
        public static string AlarmVariableIndicationTypeVocalMessage1 {
            get {
                return ResourceManager.GetString("AlarmVariableIndicationTypeVocalMessage1", resourceCulture);
            }
        }
        
        public static string AlarmVariableIndicationTypeVocalMessage2 {
            get {
                return ResourceManager.GetString("AlarmVariableIndicationTypeVocalMessage2", resourceCulture);
            }
        }
        
        public static string AlarmVariableIndicationTypeVocalMessage2AndFlash {
            get {
                return ResourceManager.GetString("AlarmVariableIndicationTypeVocalMessage2AndFlash", resourceCulture);
            }
        }
        
        public static string AlarmVariableIndicationTypeVocalMessage3 {
            get {
                return ResourceManager.GetString("AlarmVariableIndicationTypeVocalMessage3", resourceCulture);
            }
        }
        
        public static string AlarmVariableIndicationTypeVocalMessage3AndFlash {
            get {
                return ResourceManager.GetString("AlarmVariableIndicationTypeVocalMessage3AndFlash", resourceCulture);
            }
        }
        
        public static string AlarmVariableIndicationTypeVocalMessage4 {
            get {
                return ResourceManager.GetString("AlarmVariableIndicationTypeVocalMessage4", resourceCulture);
            }
        }
        
        public static string AlarmVariableIndicationTypeVocalMessage4AndFlash {
            get {
                return ResourceManager.GetString("AlarmVariableIndicationTypeVocalMessage4AndFlash", resourceCulture);
            }
        }
        
        public static string AlarmVariableIndicationTypeVocalMessage5 {
            get {
                return ResourceManager.GetString("AlarmVariableIndicationTypeVocalMessage5", resourceCulture);
            }
        }
        
        public static string AlarmVariableIndicationTypeVocalMessage5AndFlash {
            get {
                return ResourceManager.GetString("AlarmVariableIndicationTypeVocalMessage5AndFlash", resourceCulture);
            }
        }
        
        public static string Alert {
            get {
                return ResourceManager.GetString("Alert", resourceCulture);
            }
        }
        
        public static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        
        public static string AllDay {
            get {
                return ResourceManager.GetString("AllDay", resourceCulture);
            }
        }
        
        public static string AllocationZone {
            get {
                return ResourceManager.GetString("AllocationZone", resourceCulture);
            }
        }
        
        public static string AllocationZoneDescription {
            get {
                return ResourceManager.GetString("AllocationZoneDescription", resourceCulture);
            }
        }
        
        public static string AllocationZoneInputCardDescription {
            get {
                return ResourceManager.GetString("AllocationZoneInputCardDescription", resourceCulture);
            }
        }
        
        public static string Anomaly {
            get {
                return ResourceManager.GetString("Anomaly", resourceCulture);
            }
        }
        
        public static string AnomalyMainTension {
            get {
                return ResourceManager.GetString("AnomalyMainTension", resourceCulture);
            }
        }
        
        public static string AnomalyPowerSupply {
            get {
                return ResourceManager.GetString("AnomalyPowerSupply", resourceCulture);
            }
        }
        
        public static string AnomalyRadioLink {
            get {
                return ResourceManager.GetString("AnomalyRadioLink", resourceCulture);
            }
        }
        
        public static string AnomalySecondaryTension {
            get {
                return ResourceManager.GetString("AnomalySecondaryTension", resourceCulture);
            }
        }
        
        public static string AnomalySoundSignalization {
            get {
                return ResourceManager.GetString("AnomalySoundSignalization", resourceCulture);
            }
        }
        
        public static string AnomalySoundSignalizationDescription {
            get {
                return ResourceManager.GetString("AnomalySoundSignalizationDescription", resourceCulture);
            }
        }
        
        public static string AntiTamperAlarmsInInstallationMode {
            get {
                return ResourceManager.GetString("AntiTamperAlarmsInInstallationMode", resourceCulture);
            }
        }
        
        public static string AntiTamperAlarmsInInstallationModeDescription {
            get {
                return ResourceManager.GetString("AntiTamperAlarmsInInstallationModeDescription", resourceCulture);
            }
        }
        
        public static string AntiTamperDetectionSystem {
            get {
                return ResourceManager.GetString("AntiTamperDetectionSystem", resourceCulture);
            }
        }
        
        public static string AntiTamperDetectionSystemDescription {
            get {
                return ResourceManager.GetString("AntiTamperDetectionSystemDescription", resourceCulture);
            }
        }
        
        public static string APAuthorizationRelay {
            get {
                return ResourceManager.GetString("APAuthorizationRelay", resourceCulture);
            }
        }
        
        public static string APAuthorizationRelayDescription {
            get {
                return ResourceManager.GetString("APAuthorizationRelayDescription", resourceCulture);
            }
        }
        
        public static string Apply {
            get {
                return ResourceManager.GetString("Apply", resourceCulture);
            }
        }
        
        public static string ApplyToAll {
            get {
                return ResourceManager.GetString("ApplyToAll", resourceCulture);
            }
        }
        
        public static string Archives {
            get {
                return ResourceManager.GetString("Archives", resourceCulture);
            }
        }
        
        public static string Armed {
            get {
                return ResourceManager.GetString("Armed", resourceCulture);
            }
        }
        
        public static string ArmedAllZonesOnOff {
            get {
                return ResourceManager.GetString("ArmedAllZonesOnOff", resourceCulture);
            }
        }
        
        public static string ArmedForced {
            get {
                return ResourceManager.GetString("ArmedForced", resourceCulture);
            }
        }
        
        public static string ArmedForcedDescription {
            get {
                return ResourceManager.GetString("ArmedForcedDescription", resourceCulture);
            }
        }
        
        public static string ArmedOnOff {
            get {
                return ResourceManager.GetString("ArmedOnOff", resourceCulture);
            }
        }
        
        public static string ArmedPartial1 {
            get {
                return ResourceManager.GetString("ArmedPartial1", resourceCulture);
            }
        }
        
        public static string ArmedPartial1OnOff {
            get {
                return ResourceManager.GetString("ArmedPartial1OnOff", resourceCulture);
            }
        }
        
        public static string ArmedPartial2 {
            get {
                return ResourceManager.GetString("ArmedPartial2", resourceCulture);
            }
        }
        
        public static string ArmedPartial2OnOff {
            get {
                return ResourceManager.GetString("ArmedPartial2OnOff", resourceCulture);
            }
        }
        
        public static string ArmedZone {
            get {
                return ResourceManager.GetString("ArmedZone", resourceCulture);
            }
        }
        
        public static string ArmedZone1OnOff {
            get {
                return ResourceManager.GetString("ArmedZone1OnOff", resourceCulture);
            }
        }
        
        public static string ArmedZone2OnOff {
            get {
                return ResourceManager.GetString("ArmedZone2OnOff", resourceCulture);
            }
        }
        
        public static string ArmedZone3OnOff {
            get {
                return ResourceManager.GetString("ArmedZone3OnOff", resourceCulture);
            }
        }
        
        public static string ArmedZone4OnOff {
            get {
                return ResourceManager.GetString("ArmedZone4OnOff", resourceCulture);
            }
        }
        
        public static string ArmedZone5OnOff {
            get {
                return ResourceManager.GetString("ArmedZone5OnOff", resourceCulture);
            }
        }
        
        public static string ArmedZone6OnOff {
            get {
                return ResourceManager.GetString("ArmedZone6OnOff", resourceCulture);
            }
        }
        
        public static string ArmedZone7OnOff {
            get {
                return ResourceManager.GetString("ArmedZone7OnOff", resourceCulture);
            }
        }
        
        public static string ArmedZone8OnOff {
            get {
                return ResourceManager.GetString("ArmedZone8OnOff", resourceCulture);
            }
        }
        
        public static string AskAccessCode {
            get {
                return ResourceManager.GetString("AskAccessCode", resourceCulture);
            }
        }
        
        public static string AskForConsultationInstallation {
            get {
                return ResourceManager.GetString("AskForConsultationInstallation", resourceCulture);
            }
        }
        
        public static string AskForInstallationDisconnection {
            get {
                return ResourceManager.GetString("AskForInstallationDisconnection", resourceCulture);
            }
        }
        
        public static string AskForInstallationRefresh {
            get {
                return ResourceManager.GetString("AskForInstallationRefresh", resourceCulture);
            }
        }
        
        public static string AskForRemovingCamera {
            get {
                return ResourceManager.GetString("AskForRemovingCamera", resourceCulture);
            }
        }
        
        public static string AskForRetrySaving {
            get {
                return ResourceManager.GetString("AskForRetrySaving", resourceCulture);
            }
        }
        
        public static string AssociatedCameras {
            get {
                return ResourceManager.GetString("AssociatedCameras", resourceCulture);
            }
        }
        
        public static string AssociatedCommand {
            get {
                return ResourceManager.GetString("AssociatedCommand", resourceCulture);
            }
        }
        
        public static string AssociatedDetector {
            get {
                return ResourceManager.GetString("AssociatedDetector", resourceCulture);
            }
        }
        
        public static string AssociatedDetectorsCount {
            get {
                return ResourceManager.GetString("AssociatedDetectorsCount", resourceCulture);
            }
        }
        
        public static string AssociatedToDetectors {
            get {
                return ResourceManager.GetString("AssociatedToDetectors", resourceCulture);
            }
        }
        
        public static string Audible {
            get {
                return ResourceManager.GetString("Audible", resourceCulture);
            }
        }
        
        public static string Audible15s {
            get {
                return ResourceManager.GetString("Audible15s", resourceCulture);
            }
        }
        
        public static string Audible15sAndFlash {
            get {
                return ResourceManager.GetString("Audible15sAndFlash", resourceCulture);
            }
        }
        
        public static string AudibleAndFlash {
            get {
                return ResourceManager.GetString("AudibleAndFlash", resourceCulture);
            }
        }
        
        public static string AudibleAttenuated {
            get {
                return ResourceManager.GetString("AudibleAttenuated", resourceCulture);
            }
        }
        
        public static string AudibleAttenuatedAndFlash {
            get {
                return ResourceManager.GetString("AudibleAttenuatedAndFlash", resourceCulture);
            }
        }
        
        public static string AudibleSignalChime {
            get {
                return ResourceManager.GetString("AudibleSignalChime", resourceCulture);
            }
        }
        
        public static string AutoLaunchExitClosed {
            get {
                return ResourceManager.GetString("AutoLaunchExitClosed", resourceCulture);
            }
        }
        
        public static string AutoLaunchExitClosedDescription {
            get {
                return ResourceManager.GetString("AutoLaunchExitClosedDescription", resourceCulture);
            }
        }
        
        public static string AutomaticOnOffDelete {
            get {
                return ResourceManager.GetString("AutomaticOnOffDelete", resourceCulture);
            }
        }
        
        public static string AutomaticOnOffState {
            get {
                return ResourceManager.GetString("AutomaticOnOffState", resourceCulture);
            }
        }
        
        public static string AutomaticOnOffStateDescription {
            get {
                return ResourceManager.GetString("AutomaticOnOffStateDescription", resourceCulture);
            }
        }
        
        public static string AutoStartStop {
            get {
                return ResourceManager.GetString("AutoStartStop", resourceCulture);
            }
        }
        
        public static string BacklightOnIrDetection {
            get {
                return ResourceManager.GetString("BacklightOnIrDetection", resourceCulture);
            }
        }
        
        public static string BacklightOnIrDetectionDescription {
            get {
                return ResourceManager.GetString("BacklightOnIrDetectionDescription", resourceCulture);
            }
        }
        
        public static string Backup {
            get {
                return ResourceManager.GetString("Backup", resourceCulture);
            }
        }
        
        public static string BackupCyclicCallCondition {
            get {
                return ResourceManager.GetString("BackupCyclicCallCondition", resourceCulture);
            }
        }
        
        public static string BackupCyclicCallConditionAlways {
            get {
                return ResourceManager.GetString("BackupCyclicCallConditionAlways", resourceCulture);
            }
        }
        
        public static string BackupCyclicCallConditionDescription {
            get {
                return ResourceManager.GetString("BackupCyclicCallConditionDescription", resourceCulture);
            }
        }
        
        public static string BackupCyclicCallConditionWhenMainMediaIsBroken {
            get {
                return ResourceManager.GetString("BackupCyclicCallConditionWhenMainMediaIsBroken", resourceCulture);
            }
        }
        
        public static string BackupCyclicCallPeriod {
            get {
                return ResourceManager.GetString("BackupCyclicCallPeriod", resourceCulture);
            }
        }
        
        public static string BackupCyclicCallPeriodDescription {
            get {
                return ResourceManager.GetString("BackupCyclicCallPeriodDescription", resourceCulture);
            }
        }
        
        public static string BadAccessMode {
            get {
                return ResourceManager.GetString("BadAccessMode", resourceCulture);
            }
        }
        
        public static string BadOrUnknowSerialNumber {
            get {
                return ResourceManager.GetString("BadOrUnknowSerialNumber", resourceCulture);
            }
        }
        
        public static string BellsNumber {
            get {
                return ResourceManager.GetString("BellsNumber", resourceCulture);
            }
        }
        
        public static string BellSoundingAttenuatedPower {
            get {
                return ResourceManager.GetString("BellSoundingAttenuatedPower", resourceCulture);
            }
        }
        
        public static string BellSoundingAttenuatedPowerDescription {
            get {
                return ResourceManager.GetString("BellSoundingAttenuatedPowerDescription", resourceCulture);
            }
        }
        
        public static string BellSoundingDelay {
            get {
                return ResourceManager.GetString("BellSoundingDelay", resourceCulture);
            }
        }
        
        public static string BellSoundingDelayDescription {
            get {
                return ResourceManager.GetString("BellSoundingDelayDescription", resourceCulture);
            }
        }
        
        public static string BellSoundingInhibitionActive {
            get {
                return ResourceManager.GetString("BellSoundingInhibitionActive", resourceCulture);
            }
        }
        
        public static string BellSoundingInhibitionInactive {
            get {
                return ResourceManager.GetString("BellSoundingInhibitionInactive", resourceCulture);
            }
        }
        
        public static string BellSoundingIntrusionDuration {
            get {
                return ResourceManager.GetString("BellSoundingIntrusionDuration", resourceCulture);
            }
        }
        
        public static string BellSoundingIntrusionDurationDescription {
            get {
                return ResourceManager.GetString("BellSoundingIntrusionDurationDescription", resourceCulture);
            }
        }
        
        public static string BellSoundingIntrusionTriggered {
            get {
                return ResourceManager.GetString("BellSoundingIntrusionTriggered", resourceCulture);
            }
        }
        
        public static string BellSoundingPZInhibition {
            get {
                return ResourceManager.GetString("BellSoundingPZInhibition", resourceCulture);
            }
        }
    }
}
