#pragma warning disable 1591

namespace Braroren.Security.TwinLoad.Localization {
    using System;
    
    
    /// <summary>
    ///   Classe de ressource fortement typée destinée, entre autres choses, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    public partial class LocalizationStrings {
        
        public static string TransmittorTabGeneralRadioAnomaliesIndication {
            get {
                return ResourceManager.GetString("TransmittorTabGeneralRadioAnomaliesIndication", resourceCulture);
            }
        }
        
        public static string TransmittorTabGeneralRadioAnomaliesIndicationActive {
            get {
                return ResourceManager.GetString("TransmittorTabGeneralRadioAnomaliesIndicationActive", resourceCulture);
            }
        }
        
        public static string TransmittorTabGeneralRadioAnomaliesIndicationDescription {
            get {
                return ResourceManager.GetString("TransmittorTabGeneralRadioAnomaliesIndicationDescription", resourceCulture);
            }
        }
        
        public static string TransmittorTabGeneralRadioAntiTamperSystem {
            get {
                return ResourceManager.GetString("TransmittorTabGeneralRadioAntiTamperSystem", resourceCulture);
            }
        }
        
        public static string TransmittorTabGeneralRadioAntiTamperSystemActive {
            get {
                return ResourceManager.GetString("TransmittorTabGeneralRadioAntiTamperSystemActive", resourceCulture);
            }
        }
        
        public static string TransmittorTabGeneralRadioAntiTamperSystemDescription {
            get {
                return ResourceManager.GetString("TransmittorTabGeneralRadioAntiTamperSystemDescription", resourceCulture);
            }
        }
        
        public static string TransmittorTabPlug {
            get {
                return ResourceManager.GetString("TransmittorTabPlug", resourceCulture);
            }
        }
        
        public static string TransmittorUnknow {
            get {
                return ResourceManager.GetString("TransmittorUnknow", resourceCulture);
            }
        }
        
        public static string TriggeringAlways {
            get {
                return ResourceManager.GetString("TriggeringAlways", resourceCulture);
            }
        }
        
        public static string TriggeringIfArmed {
            get {
                return ResourceManager.GetString("TriggeringIfArmed", resourceCulture);
            }
        }
        
        public static string TriggeringInArmedPresence {
            get {
                return ResourceManager.GetString("TriggeringInArmedPresence", resourceCulture);
            }
        }
        
        public static string TriggeringInArmedPresenceDescription {
            get {
                return ResourceManager.GetString("TriggeringInArmedPresenceDescription", resourceCulture);
            }
        }
        
        public static string TriggerOnMedicalAlert {
            get {
                return ResourceManager.GetString("TriggerOnMedicalAlert", resourceCulture);
            }
        }
        
        public static string TriggerOnMedicalAlertDescription {
            get {
                return ResourceManager.GetString("TriggerOnMedicalAlertDescription", resourceCulture);
            }
        }
        
        public static string TriggerOnTechnicalAlarms {
            get {
                return ResourceManager.GetString("TriggerOnTechnicalAlarms", resourceCulture);
            }
        }
        
        public static string TriggerOnTechnicalAlarmsDescription {
            get {
                return ResourceManager.GetString("TriggerOnTechnicalAlarmsDescription", resourceCulture);
            }
        }
        
        public static string TtHs {
            get {
                return ResourceManager.GetString("TtHs", resourceCulture);
            }
        }
        
        public static string TTNotFound {
            get {
                return ResourceManager.GetString("TTNotFound", resourceCulture);
            }
        }
        
        public static string Tuesday {
            get {
                return ResourceManager.GetString("Tuesday", resourceCulture);
            }
        }
        
        public static string TwoMinAndFiveSecs {
            get {
                return ResourceManager.GetString("TwoMinAndFiveSecs", resourceCulture);
            }
        }
        
        public static string TypicalConfigurationNotValid {
            get {
                return ResourceManager.GetString("TypicalConfigurationNotValid", resourceCulture);
            }
        }
        
        public static string UnableToConnect {
            get {
                return ResourceManager.GetString("UnableToConnect", resourceCulture);
            }
        }
        
        public static string UnableToSave {
            get {
                return ResourceManager.GetString("UnableToSave", resourceCulture);
            }
        }
        
        public static string Unconfigured {
            get {
                return ResourceManager.GetString("Unconfigured", resourceCulture);
            }
        }
        
        public static string Undo {
            get {
                return ResourceManager.GetString("Undo", resourceCulture);
            }
        }
        
        public static string Unejectable {
            get {
                return ResourceManager.GetString("Unejectable", resourceCulture);
            }
        }
        
        public static string UnknownInstallation {
            get {
                return ResourceManager.GetString("UnknownInstallation", resourceCulture);
            }
        }
        
        public static string UnknowProduct {
            get {
                return ResourceManager.GetString("UnknowProduct", resourceCulture);
            }
        }
        
        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        public static string UpdateAlarmSystemMasterFirmware {
            get {
                return ResourceManager.GetString("UpdateAlarmSystemMasterFirmware", resourceCulture);
            }
        }
        
        public static string UpdateAlarmSystemPlugFirmware {
            get {
                return ResourceManager.GetString("UpdateAlarmSystemPlugFirmware", resourceCulture);
            }
        }
        
        public static string UpdateAlarmSystemRadioFirmware {
            get {
                return ResourceManager.GetString("UpdateAlarmSystemRadioFirmware", resourceCulture);
            }
        }
        
        public static string UpdateDate {
            get {
                return ResourceManager.GetString("UpdateDate", resourceCulture);
            }
        }
        
        public static string UpdateMasterFirmware {
            get {
                return ResourceManager.GetString("UpdateMasterFirmware", resourceCulture);
            }
        }
        
        public static string UpdateMasterFirmwareError {
            get {
                return ResourceManager.GetString("UpdateMasterFirmwareError", resourceCulture);
            }
        }
        
        public static string UpdateMasterFirmwareSuccess {
            get {
                return ResourceManager.GetString("UpdateMasterFirmwareSuccess", resourceCulture);
            }
        }
        
        public static string UpdateMasterTransmittorFirmware {
            get {
                return ResourceManager.GetString("UpdateMasterTransmittorFirmware", resourceCulture);
            }
        }
        
        public static string UpdatePlugTransmittorFirmware {
            get {
                return ResourceManager.GetString("UpdatePlugTransmittorFirmware", resourceCulture);
            }
        }
        
        public static string UpdateRadioFirmware {
            get {
                return ResourceManager.GetString("UpdateRadioFirmware", resourceCulture);
            }
        }
        
        public static string UpdateRadioFirmwareError {
            get {
                return ResourceManager.GetString("UpdateRadioFirmwareError", resourceCulture);
            }
        }
        
        public static string UpdateRadioFirmwareSuccess {
            get {
                return ResourceManager.GetString("UpdateRadioFirmwareSuccess", resourceCulture);
            }
        }
        
        public static string UpdateRadioTransmittorFirmware {
            get {
                return ResourceManager.GetString("UpdateRadioTransmittorFirmware", resourceCulture);
            }
        }
        
        public static string UpdateVideoFirmware {
            get {
                return ResourceManager.GetString("UpdateVideoFirmware", resourceCulture);
            }
        }
        
        public static string UpdateVideoFirmwareError {
            get {
                return ResourceManager.GetString("UpdateVideoFirmwareError", resourceCulture);
            }
        }
        
        public static string UpdateVideoFirmwareSuccess {
            get {
                return ResourceManager.GetString("UpdateVideoFirmwareSuccess", resourceCulture);
            }
        }
        
        public static string UpdatingFirmwarePopupContent {
            get {
                return ResourceManager.GetString("UpdatingFirmwarePopupContent", resourceCulture);
            }
        }
        
        public static string UpdatingFirmwarePopupTitle {
            get {
                return ResourceManager.GetString("UpdatingFirmwarePopupTitle", resourceCulture);
            }
        }
        
        public static string UpdatingFirmwareVersionPlugFirmwareTooLowPopupContent {
            get {
                return ResourceManager.GetString("UpdatingFirmwareVersionPlugFirmwareTooLowPopupContent", resourceCulture);
            }
        }
        
        public static string UpdatingFirmwareVersionTooLowPopupContent {
            get {
                return ResourceManager.GetString("UpdatingFirmwareVersionTooLowPopupContent", resourceCulture);
            }
        }
        
        public static string UsingDHCP {
            get {
                return ResourceManager.GetString("UsingDHCP", resourceCulture);
            }
        }
        
        public static string UsingDHCPDescription {
            get {
                return ResourceManager.GetString("UsingDHCPDescription", resourceCulture);
            }
        }
        
        public static string USSD {
            get {
                return ResourceManager.GetString("USSD", resourceCulture);
            }
        }
        
        public static string Utc {
            get {
                return ResourceManager.GetString("Utc", resourceCulture);
            }
        }
        
        public static string UtcMinus1 {
            get {
                return ResourceManager.GetString("UtcMinus1", resourceCulture);
            }
        }
        
        public static string UtcMinus10 {
            get {
                return ResourceManager.GetString("UtcMinus10", resourceCulture);
            }
        }
        
        public static string UtcMinus2 {
            get {
                return ResourceManager.GetString("UtcMinus2", resourceCulture);
            }
        }
        
        public static string UtcMinus3 {
            get {
                return ResourceManager.GetString("UtcMinus3", resourceCulture);
            }
        }
        
        public static string UtcMinus4 {
            get {
                return ResourceManager.GetString("UtcMinus4", resourceCulture);
            }
        }
        
        public static string UtcMinus5 {
            get {
                return ResourceManager.GetString("UtcMinus5", resourceCulture);
            }
        }
        
        public static string UtcMinus6 {
            get {
                return ResourceManager.GetString("UtcMinus6", resourceCulture);
            }
        }
        
        public static string UtcMinus7 {
            get {
                return ResourceManager.GetString("UtcMinus7", resourceCulture);
            }
        }
        
        public static string UtcMinus8 {
            get {
                return ResourceManager.GetString("UtcMinus8", resourceCulture);
            }
        }
        
        public static string UtcMinus9 {
            get {
                return ResourceManager.GetString("UtcMinus9", resourceCulture);
            }
        }
        
        public static string UtcPlus1 {
            get {
                return ResourceManager.GetString("UtcPlus1", resourceCulture);
            }
        }
        
        public static string UtcPlus10 {
            get {
                return ResourceManager.GetString("UtcPlus10", resourceCulture);
            }
        }
        
        public static string UtcPlus11 {
            get {
                return ResourceManager.GetString("UtcPlus11", resourceCulture);
            }
        }
        
        public static string UtcPlus12 {
            get {
                return ResourceManager.GetString("UtcPlus12", resourceCulture);
            }
        }
        
        public static string UtcPlus13 {
            get {
                return ResourceManager.GetString("UtcPlus13", resourceCulture);
            }
        }
        
        public static string UtcPlus2 {
            get {
                return ResourceManager.GetString("UtcPlus2", resourceCulture);
            }
        }
        
        public static string UtcPlus3 {
            get {
                return ResourceManager.GetString("UtcPlus3", resourceCulture);
            }
        }
        
        public static string UtcPlus4 {
            get {
                return ResourceManager.GetString("UtcPlus4", resourceCulture);
            }
        }
        
        public static string UtcPlus5 {
            get {
                return ResourceManager.GetString("UtcPlus5", resourceCulture);
            }
        }
        
        public static string UtcPlus6 {
            get {
                return ResourceManager.GetString("UtcPlus6", resourceCulture);
            }
        }
        
        public static string UtcPlus7 {
            get {
                return ResourceManager.GetString("UtcPlus7", resourceCulture);
            }
        }
        
        public static string UtcPlus8 {
            get {
                return ResourceManager.GetString("UtcPlus8", resourceCulture);
            }
        }
        
        public static string UtcPlus9 {
            get {
                return ResourceManager.GetString("UtcPlus9", resourceCulture);
            }
        }
        
        public static string Validate {
            get {
                return ResourceManager.GetString("Validate", resourceCulture);
            }
        }
        
        public static string Vds2465 {
            get {
                return ResourceManager.GetString("Vds2465", resourceCulture);
            }
        }
        
        public static string Vds2465AlarmAddressDefaultsAnomaly {
            get {
                return ResourceManager.GetString("Vds2465AlarmAddressDefaultsAnomaly", resourceCulture);
            }
        }
        
        public static string Vds2465AlarmAddresses {
            get {
                return ResourceManager.GetString("Vds2465AlarmAddresses", resourceCulture);
            }
        }
        
        public static string Vds2465AlarmAddressFire {
            get {
                return ResourceManager.GetString("Vds2465AlarmAddressFire", resourceCulture);
            }
        }
        
        public static string Vds2465AlarmAddressIntrusion {
            get {
                return ResourceManager.GetString("Vds2465AlarmAddressIntrusion", resourceCulture);
            }
        }
        
        public static string Vds2465AlarmAddressOnOff {
            get {
                return ResourceManager.GetString("Vds2465AlarmAddressOnOff", resourceCulture);
            }
        }
        
        public static string Vds2465AlarmAddressPanicAlarm {
            get {
                return ResourceManager.GetString("Vds2465AlarmAddressPanicAlarm", resourceCulture);
            }
        }
        
        public static string Vds2465AlarmAddressPrealarm {
            get {
                return ResourceManager.GetString("Vds2465AlarmAddressPrealarm", resourceCulture);
            }
        }
        
        public static string Vds2465AlarmAddressSelfProtection {
            get {
                return ResourceManager.GetString("Vds2465AlarmAddressSelfProtection", resourceCulture);
            }
        }
        
        public static string Vds2465AlarmAddressTechnical {
            get {
                return ResourceManager.GetString("Vds2465AlarmAddressTechnical", resourceCulture);
            }
        }
        
        public static string Vds2465ConnexionPort {
            get {
                return ResourceManager.GetString("Vds2465ConnexionPort", resourceCulture);
            }
        }
        
        public static string Vds2465ConnexionPortDescription {
            get {
                return ResourceManager.GetString("Vds2465ConnexionPortDescription", resourceCulture);
            }
        }
        
        public static string Vds2465EncryptionKey {
            get {
                return ResourceManager.GetString("Vds2465EncryptionKey", resourceCulture);
            }
        }
        
        public static string Vds2465EncryptionKeyDescription {
            get {
                return ResourceManager.GetString("Vds2465EncryptionKeyDescription", resourceCulture);
            }
        }
        
        public static string Vds2465EncryptionKeyNumber {
            get {
                return ResourceManager.GetString("Vds2465EncryptionKeyNumber", resourceCulture);
            }
        }
        
        public static string Vds2465EncryptionKeyNumberDescription {
            get {
                return ResourceManager.GetString("Vds2465EncryptionKeyNumberDescription", resourceCulture);
            }
        }
        
        public static string Vds2465GPRS {
            get {
                return ResourceManager.GetString("Vds2465GPRS", resourceCulture);
            }
        }
        
        public static string Vds2465IP {
            get {
                return ResourceManager.GetString("Vds2465IP", resourceCulture);
            }
        }
        
        public static string Vds2465PermanentConnexion {
            get {
                return ResourceManager.GetString("Vds2465PermanentConnexion", resourceCulture);
            }
        }
        
        public static string Vds2465PermanentConnexionDescription {
            get {
                return ResourceManager.GetString("Vds2465PermanentConnexionDescription", resourceCulture);
            }
        }
        
        public static string Vds2465SecurIpIncompatibilityError {
            get {
                return ResourceManager.GetString("Vds2465SecurIpIncompatibilityError", resourceCulture);
            }
        }
        
        public static string VDSAddressAddition {
            get {
                return ResourceManager.GetString("VDSAddressAddition", resourceCulture);
            }
        }
        
        public static string VDSAddressAdditionDescription {
            get {
                return ResourceManager.GetString("VDSAddressAdditionDescription", resourceCulture);
            }
        }
        
        public static string VDSGPRSPort {
            get {
                return ResourceManager.GetString("VDSGPRSPort", resourceCulture);
            }
        }
        
        public static string VDSGPRSPortDescription {
            get {
                return ResourceManager.GetString("VDSGPRSPortDescription", resourceCulture);
            }
        }
        
        public static string VDSIPPort {
            get {
                return ResourceManager.GetString("VDSIPPort", resourceCulture);
            }
        }
        
        public static string VDSIPPortDescription {
            get {
                return ResourceManager.GetString("VDSIPPortDescription", resourceCulture);
            }
        }
        
        public static string VdsSecurIpAdsl {
            get {
                return ResourceManager.GetString("VdsSecurIpAdsl", resourceCulture);
            }
        }
        
        public static string VdsSecurIpAlarm {
            get {
                return ResourceManager.GetString("VdsSecurIpAlarm", resourceCulture);
            }
        }
        
        public static string VdsSecurIpAlarmSilent {
            get {
                return ResourceManager.GetString("VdsSecurIpAlarmSilent", resourceCulture);
            }
        }
        
        public static string VdsSecurIpAnomalyBattery {
            get {
                return ResourceManager.GetString("VdsSecurIpAnomalyBattery", resourceCulture);
            }
        }
        
        public static string VdsSecurIpAnomalyRadio {
            get {
                return ResourceManager.GetString("VdsSecurIpAnomalyRadio", resourceCulture);
            }
        }
        
        public static string VdsSecurIpArmedPartial1 {
            get {
                return ResourceManager.GetString("VdsSecurIpArmedPartial1", resourceCulture);
            }
        }
        
        public static string VdsSecurIpArmedPartial2 {
            get {
                return ResourceManager.GetString("VdsSecurIpArmedPartial2", resourceCulture);
            }
        }
        
        public static string VdsSecurIpDissuasion {
            get {
                return ResourceManager.GetString("VdsSecurIpDissuasion", resourceCulture);
            }
        }
        
        public static string VdsSecurIpFireAlarm {
            get {
                return ResourceManager.GetString("VdsSecurIpFireAlarm", resourceCulture);
            }
        }
        
        public static string VdsSecurIpGprs {
            get {
                return ResourceManager.GetString("VdsSecurIpGprs", resourceCulture);
            }
        }
        
        public static string VdsSecurIpInitializationKey {
            get {
                return ResourceManager.GetString("VdsSecurIpInitializationKey", resourceCulture);
            }
        }
        
        public static string VdsSecurIpInitializationKeyDescription {
            get {
                return ResourceManager.GetString("VdsSecurIpInitializationKeyDescription", resourceCulture);
            }
        }
        
        public static string VDSSecurIpInitializationNewKeyUsageKey {
            get {
                return ResourceManager.GetString("VDSSecurIpInitializationNewKeyUsageKey", resourceCulture);
            }
        }
        
        public static string VdsSecurIpIntrusionSimpleOrConfirmedGroup1 {
            get {
                return ResourceManager.GetString("VdsSecurIpIntrusionSimpleOrConfirmedGroup1", resourceCulture);
            }
        }
        
        public static string VdsSecurIpIntrusionSimpleOrConfirmedGroup2 {
            get {
                return ResourceManager.GetString("VdsSecurIpIntrusionSimpleOrConfirmedGroup2", resourceCulture);
            }
        }
        
        public static string VdsSecurIpIntrusionSimpleOrConfirmedGroup3 {
            get {
                return ResourceManager.GetString("VdsSecurIpIntrusionSimpleOrConfirmedGroup3", resourceCulture);
            }
        }
        
        public static string VdsSecurIpIntrusionSimpleOrConfirmedGroup4 {
            get {
                return ResourceManager.GetString("VdsSecurIpIntrusionSimpleOrConfirmedGroup4", resourceCulture);
            }
        }
        
        public static string VdsSecurIpIntrusionSimpleOrConfirmedGroup5 {
            get {
                return ResourceManager.GetString("VdsSecurIpIntrusionSimpleOrConfirmedGroup5", resourceCulture);
            }
        }
        
        public static string VdsSecurIpIntrusionSimpleOrConfirmedGroup6 {
            get {
                return ResourceManager.GetString("VdsSecurIpIntrusionSimpleOrConfirmedGroup6", resourceCulture);
            }
        }
        
        public static string VdsSecurIpIntrusionSimpleOrConfirmedGroup7 {
            get {
                return ResourceManager.GetString("VdsSecurIpIntrusionSimpleOrConfirmedGroup7", resourceCulture);
            }
        }
        
        public static string VdsSecurIpIntrusionSimpleOrConfirmedGroup8 {
            get {
                return ResourceManager.GetString("VdsSecurIpIntrusionSimpleOrConfirmedGroup8", resourceCulture);
            }
        }
        
        public static string VdsSecurIpMedicalEmergency {
            get {
                return ResourceManager.GetString("VdsSecurIpMedicalEmergency", resourceCulture);
            }
        }
        
        public static string VdsSecurIpOffConstraint {
            get {
                return ResourceManager.GetString("VdsSecurIpOffConstraint", resourceCulture);
            }
        }
        
        public static string VdsSecurIpOnOffGroup1 {
            get {
                return ResourceManager.GetString("VdsSecurIpOnOffGroup1", resourceCulture);
            }
        }
        
        public static string VdsSecurIpOnOffGroup2 {
            get {
                return ResourceManager.GetString("VdsSecurIpOnOffGroup2", resourceCulture);
            }
        }
        
        public static string VdsSecurIpOnOffGroup3 {
            get {
                return ResourceManager.GetString("VdsSecurIpOnOffGroup3", resourceCulture);
            }
        }
        
        public static string VdsSecurIpOnOffGroup4 {
            get {
                return ResourceManager.GetString("VdsSecurIpOnOffGroup4", resourceCulture);
            }
        }
        
        public static string VdsSecurIpOnOffGroup5 {
            get {
                return ResourceManager.GetString("VdsSecurIpOnOffGroup5", resourceCulture);
            }
        }
        
        public static string VdsSecurIpOnOffGroup6 {
            get {
                return ResourceManager.GetString("VdsSecurIpOnOffGroup6", resourceCulture);
            }
        }
        
        public static string VdsSecurIpOnOffGroup7 {
            get {
                return ResourceManager.GetString("VdsSecurIpOnOffGroup7", resourceCulture);
            }
        }
        
        public static string VdsSecurIpOnOffGroup8 {
            get {
                return ResourceManager.GetString("VdsSecurIpOnOffGroup8", resourceCulture);
            }
        }
        
        public static string VdsSecurIpOnOffSystem {
            get {
                return ResourceManager.GetString("VdsSecurIpOnOffSystem", resourceCulture);
            }
        }
        
        public static string VdsSecurIpPowerCut {
            get {
                return ResourceManager.GetString("VdsSecurIpPowerCut", resourceCulture);
            }
        }
        
        public static string VdsSecurIpPrealarm {
            get {
                return ResourceManager.GetString("VdsSecurIpPrealarm", resourceCulture);
            }
        }
        
        public static string VdsSecurIpSelfProtectionADSL {
            get {
                return ResourceManager.GetString("VdsSecurIpSelfProtectionADSL", resourceCulture);
            }
        }
        
        public static string VdsSecurIpSelfProtectionAntimask {
            get {
                return ResourceManager.GetString("VdsSecurIpSelfProtectionAntimask", resourceCulture);
            }
        }
        
        public static string VdsSecurIpSelfProtectionGSM {
            get {
                return ResourceManager.GetString("VdsSecurIpSelfProtectionGSM", resourceCulture);
            }
        }
        
        public static string VdsSecurIpSelfProtectionMechanical {
            get {
                return ResourceManager.GetString("VdsSecurIpSelfProtectionMechanical", resourceCulture);
            }
        }
        
        public static string VdsSecurIpSelfProtectionRadio {
            get {
                return ResourceManager.GetString("VdsSecurIpSelfProtectionRadio", resourceCulture);
            }
        }
        
        public static string VdsSecurIpSelfProtectionRTC {
            get {
                return ResourceManager.GetString("VdsSecurIpSelfProtectionRTC", resourceCulture);
            }
        }
        
        public static string VdsSecurIpTechnicalAlarm {
            get {
                return ResourceManager.GetString("VdsSecurIpTechnicalAlarm", resourceCulture);
            }
        }
        
        public static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        public static string Versions {
            get {
                return ResourceManager.GetString("Versions", resourceCulture);
            }
        }
        
        public static string VideoCode {
            get {
                return ResourceManager.GetString("VideoCode", resourceCulture);
            }
        }
        
        public static string VideoCodeDescription {
            get {
                return ResourceManager.GetString("VideoCodeDescription", resourceCulture);
            }
        }
        
        public static string VideoMode {
            get {
                return ResourceManager.GetString("VideoMode", resourceCulture);
            }
        }
        
        public static string VideoSoftwareVersion {
            get {
                return ResourceManager.GetString("VideoSoftwareVersion", resourceCulture);
            }
        }
        
        public static string ViewComIP {
            get {
                return ResourceManager.GetString("ViewComIP", resourceCulture);
            }
        }
        
        public static string ViewSnapshotAskAccessCode {
            get {
                return ResourceManager.GetString("ViewSnapshotAskAccessCode", resourceCulture);
            }
        }
        
        public static string ViewSnapshotAskAccessCodeTitle {
            get {
                return ResourceManager.GetString("ViewSnapshotAskAccessCodeTitle", resourceCulture);
            }
        }
        
        public static string ViewSnapshotCommand {
            get {
                return ResourceManager.GetString("ViewSnapshotCommand", resourceCulture);
            }
        }
        
        public static string ViewSnapshotExclusionZonesPopupTitle {
            get {
                return ResourceManager.GetString("ViewSnapshotExclusionZonesPopupTitle", resourceCulture);
            }
        }
        
        public static string ViewSnapshotLensBundlesPopupTitle {
            get {
                return ResourceManager.GetString("ViewSnapshotLensBundlesPopupTitle", resourceCulture);
            }
        }
        
        public static string ViewSnapshotPopupFailure {
            get {
                return ResourceManager.GetString("ViewSnapshotPopupFailure", resourceCulture);
            }
        }
        
        public static string ViewSnapshotPopupSuccess {
            get {
                return ResourceManager.GetString("ViewSnapshotPopupSuccess", resourceCulture);
            }
        }
        
        public static string ViewSnapshotReadingMemoryArea {
            get {
                return ResourceManager.GetString("ViewSnapshotReadingMemoryArea", resourceCulture);
            }
        }
        
        public static string ViewSnapshotRefresh {
            get {
                return ResourceManager.GetString("ViewSnapshotRefresh", resourceCulture);
            }
        }
        
        public static string ViewSnapshotRefreshError {
            get {
                return ResourceManager.GetString("ViewSnapshotRefreshError", resourceCulture);
            }
        }
        
        public static string Vocal {
            get {
                return ResourceManager.GetString("Vocal", resourceCulture);
            }
        }
        
        public static string VocalAndFlash {
            get {
                return ResourceManager.GetString("VocalAndFlash", resourceCulture);
            }
        }
        
        public static string Vocale {
            get {
                return ResourceManager.GetString("Vocale", resourceCulture);
            }
        }
        
        public static string VocaleLanguage {
            get {
                return ResourceManager.GetString("VocaleLanguage", resourceCulture);
            }
        }
        
        public static string VocaleLanguageDescription {
            get {
                return ResourceManager.GetString("VocaleLanguageDescription", resourceCulture);
            }
        }
        
        public static string VocalMessage {
            get {
                return ResourceManager.GetString("VocalMessage", resourceCulture);
            }
        }
        
        public static string VocalWithoutStar {
            get {
                return ResourceManager.GetString("VocalWithoutStar", resourceCulture);
            }
        }
        
        public static string Waiting {
            get {
                return ResourceManager.GetString("Waiting", resourceCulture);
            }
        }
        
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        public static string WarningAutoLaunchExitCodeDisplayed {
            get {
                return ResourceManager.GetString("WarningAutoLaunchExitCodeDisplayed", resourceCulture);
            }
        }
        
        public static string WarningConfirmed {
            get {
                return ResourceManager.GetString("WarningConfirmed", resourceCulture);
            }
        }
        
        public static string WarningConfirmedDescription {
            get {
                return ResourceManager.GetString("WarningConfirmedDescription", resourceCulture);
            }
        }
        
        public static string WarningNotification {
            get {
                return ResourceManager.GetString("WarningNotification", resourceCulture);
            }
        }
        
        public static string WarningServiceCodeDisplayed {
            get {
                return ResourceManager.GetString("WarningServiceCodeDisplayed", resourceCulture);
            }
        }
        
        public static string Wednesday {
            get {
                return ResourceManager.GetString("Wednesday", resourceCulture);
            }
        }
        
        public static string WiredEntryProgrammation {
            get {
                return ResourceManager.GetString("WiredEntryProgrammation", resourceCulture);
            }
        }
        
        public static string WiredEntryProgrammationDescription {
            get {
                return ResourceManager.GetString("WiredEntryProgrammationDescription", resourceCulture);
            }
        }
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        public static string ZoneOff {
            get {
                return ResourceManager.GetString("ZoneOff", resourceCulture);
            }
        }
        
        public static string ZoneOn {
            get {
                return ResourceManager.GetString("ZoneOn", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
