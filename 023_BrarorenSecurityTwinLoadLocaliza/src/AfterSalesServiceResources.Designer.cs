#define CODE_ANALYSIS

namespace Braroren.Security.TwinLoad.Localization {
    using System.CodeDom.Compiler;
    using System.Resources;
    
    
    /// <summary>
    ///   Classe de ressource fortement typée pour la recherche de chaînes localisées, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class AfterSalesServiceResources {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public AfterSalesServiceResources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Braroren.Security.TwinLoad.Localization.AfterSalesServiceResources", typeof(AfterSalesServiceResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AfterSalesService {
            get {
                return ResourceManager.GetString("AfterSalesService", resourceCulture);
            }
        }
        
        public static string AfterSalesServiceNotLoaded {
            get {
                return ResourceManager.GetString("AfterSalesServiceNotLoaded", resourceCulture);
            }
        }
        
        public static string AfterSalesServicePlug {
            get {
                return ResourceManager.GetString("AfterSalesServicePlug", resourceCulture);
            }
        }
        
        public static string AlarmSystemToCsite {
            get {
                return ResourceManager.GetString("AlarmSystemToCsite", resourceCulture);
            }
        }
        
        public static string AlertTrigger {
            get {
                return ResourceManager.GetString("AlertTrigger", resourceCulture);
            }
        }
        
        public static string AutomaticOff {
            get {
                return ResourceManager.GetString("AutomaticOff", resourceCulture);
            }
        }
        
        public static string AutomaticTestAlarmMeans {
            get {
                return ResourceManager.GetString("AutomaticTestAlarmMeans", resourceCulture);
            }
        }
        
        public static string Battery_PowerOff {
            get {
                return ResourceManager.GetString("Battery_PowerOff", resourceCulture);
            }
        }
        
        public static string Battery_PowerOn {
            get {
                return ResourceManager.GetString("Battery_PowerOn", resourceCulture);
            }
        }
        
        public static string BeginTransfer {
            get {
                return ResourceManager.GetString("BeginTransfer", resourceCulture);
            }
        }
        
        public static string ButtonCommand {
            get {
                return ResourceManager.GetString("ButtonCommand", resourceCulture);
            }
        }
        
        public static string ChangingParameter {
            get {
                return ResourceManager.GetString("ChangingParameter", resourceCulture);
            }
        }
        
        public static string CmdReset_CommandReset {
            get {
                return ResourceManager.GetString("CmdReset_CommandReset", resourceCulture);
            }
        }
        
        public static string CmdReset_NoCommandReset {
            get {
                return ResourceManager.GetString("CmdReset_NoCommandReset", resourceCulture);
            }
        }
        
        public static string Command {
            get {
                return ResourceManager.GetString("Command", resourceCulture);
            }
        }
        
        public static string CommandSent {
            get {
                return ResourceManager.GetString("CommandSent", resourceCulture);
            }
        }
        
        public static string ConfirmedIntrusionTrigger {
            get {
                return ResourceManager.GetString("ConfirmedIntrusionTrigger", resourceCulture);
            }
        }
        
        public static string CounterAlarmFilm {
            get {
                return ResourceManager.GetString("CounterAlarmFilm", resourceCulture);
            }
        }
        
        public static string CounterAlarmNotCompleted {
            get {
                return ResourceManager.GetString("CounterAlarmNotCompleted", resourceCulture);
            }
        }
        
        public static string CounterApparitionAntiMask {
            get {
                return ResourceManager.GetString("CounterApparitionAntiMask", resourceCulture);
            }
        }
        
        public static string CounterApparitionAutoProtection {
            get {
                return ResourceManager.GetString("CounterApparitionAutoProtection", resourceCulture);
            }
        }
        
        public static string CounterBatteryFault {
            get {
                return ResourceManager.GetString("CounterBatteryFault", resourceCulture);
            }
        }
        
        public static string CounterCourtesyLighting {
            get {
                return ResourceManager.GetString("CounterCourtesyLighting", resourceCulture);
            }
        }
        
        public static string CounterCourtesyNoise {
            get {
                return ResourceManager.GetString("CounterCourtesyNoise", resourceCulture);
            }
        }
        
        public static string CounterCrashSavArea {
            get {
                return ResourceManager.GetString("CounterCrashSavArea", resourceCulture);
            }
        }
        
        public static string CounterDayFilm {
            get {
                return ResourceManager.GetString("CounterDayFilm", resourceCulture);
            }
        }
        
        public static string CounterDays {
            get {
                return ResourceManager.GetString("CounterDays", resourceCulture);
            }
        }
        
        public static string CounterDaysAbsenceBattery1 {
            get {
                return ResourceManager.GetString("CounterDaysAbsenceBattery1", resourceCulture);
            }
        }
        
        public static string CounterDaysAbsenceBattery2 {
            get {
                return ResourceManager.GetString("CounterDaysAbsenceBattery2", resourceCulture);
            }
        }
        
        public static string CounterDaysPresenceBattery1 {
            get {
                return ResourceManager.GetString("CounterDaysPresenceBattery1", resourceCulture);
            }
        }
        
        public static string CounterDaysPresenceBattery2 {
            get {
                return ResourceManager.GetString("CounterDaysPresenceBattery2", resourceCulture);
            }
        }
        
        public static string CounterDemandFilm {
            get {
                return ResourceManager.GetString("CounterDemandFilm", resourceCulture);
            }
        }
        
        public static string CounterDetection {
            get {
                return ResourceManager.GetString("CounterDetection", resourceCulture);
            }
        }
        
        public static string CounterDisparitionAntiMask {
            get {
                return ResourceManager.GetString("CounterDisparitionAntiMask", resourceCulture);
            }
        }
        
        public static string CounterDisparitionAutoProtection {
            get {
                return ResourceManager.GetString("CounterDisparitionAutoProtection", resourceCulture);
            }
        }
        
        public static string CounterEndBatteryFault {
            get {
                return ResourceManager.GetString("CounterEndBatteryFault", resourceCulture);
            }
        }
        
        public static string CounterErrorsCameraFilm {
            get {
                return ResourceManager.GetString("CounterErrorsCameraFilm", resourceCulture);
            }
        }
        
        public static string CounterFirmwareUpdateKo {
            get {
                return ResourceManager.GetString("CounterFirmwareUpdateKo", resourceCulture);
            }
        }
        
        public static string CounterFirmwareUpdateOk {
            get {
                return ResourceManager.GetString("CounterFirmwareUpdateOk", resourceCulture);
            }
        }
        
        public static string CounterGprsCall {
            get {
                return ResourceManager.GetString("CounterGprsCall", resourceCulture);
            }
        }
        
        public static string CounterGprsErrorContext {
            get {
                return ResourceManager.GetString("CounterGprsErrorContext", resourceCulture);
            }
        }
        
        public static string CounterGprsErrorSocket {
            get {
                return ResourceManager.GetString("CounterGprsErrorSocket", resourceCulture);
            }
        }
        
        public static string CounterGsmAnswering {
            get {
                return ResourceManager.GetString("CounterGsmAnswering", resourceCulture);
            }
        }
        
        public static string CounterGsmJammer {
            get {
                return ResourceManager.GetString("CounterGsmJammer", resourceCulture);
            }
        }
        
        public static string CounterGsmVoiceCall {
            get {
                return ResourceManager.GetString("CounterGsmVoiceCall", resourceCulture);
            }
        }
        
        public static string CounterHighSpeedTransfer {
            get {
                return ResourceManager.GetString("CounterHighSpeedTransfer", resourceCulture);
            }
        }
        
        public static string CounterHttpErrorsBridge {
            get {
                return ResourceManager.GetString("CounterHttpErrorsBridge", resourceCulture);
            }
        }
        
        public static string CounterHwReset {
            get {
                return ResourceManager.GetString("CounterHwReset", resourceCulture);
            }
        }
        
        public static string CounterIpCall {
            get {
                return ResourceManager.GetString("CounterIpCall", resourceCulture);
            }
        }
        
        public static string CounterIpodaConnectionKo {
            get {
                return ResourceManager.GetString("CounterIpodaConnectionKo", resourceCulture);
            }
        }
        
        public static string CounterIpodaConnectionOk {
            get {
                return ResourceManager.GetString("CounterIpodaConnectionOk", resourceCulture);
            }
        }
        
        public static string CounterIpodaSessionWatchdog {
            get {
                return ResourceManager.GetString("CounterIpodaSessionWatchdog", resourceCulture);
            }
        }
        
        public static string CounterLockedAccess {
            get {
                return ResourceManager.GetString("CounterLockedAccess", resourceCulture);
            }
        }
        
        public static string CounterLossIpLinks {
            get {
                return ResourceManager.GetString("CounterLossIpLinks", resourceCulture);
            }
        }
        
        public static string CounterLossSector {
            get {
                return ResourceManager.GetString("CounterLossSector", resourceCulture);
            }
        }
        
        public static string CounterManagerBufferOverflow {
            get {
                return ResourceManager.GetString("CounterManagerBufferOverflow", resourceCulture);
            }
        }
        
        public static string CounterNightFilm {
            get {
                return ResourceManager.GetString("CounterNightFilm", resourceCulture);
            }
        }
        
        public static string CounterNotUsedIndex100 {
            get {
                return ResourceManager.GetString("CounterNotUsedIndex100", resourceCulture);
            }
        }
        
        public static string CounterNotUsedIndex102 {
            get {
                return ResourceManager.GetString("CounterNotUsedIndex102", resourceCulture);
            }
        }
        
        public static string CounterNotUsedIndex104 {
            get {
                return ResourceManager.GetString("CounterNotUsedIndex104", resourceCulture);
            }
        }
        
        public static string CounterNotUsedIndex106 {
            get {
                return ResourceManager.GetString("CounterNotUsedIndex106", resourceCulture);
            }
        }
        
        public static string CounterNotUsedIndex108 {
            get {
                return ResourceManager.GetString("CounterNotUsedIndex108", resourceCulture);
            }
        }
        
        public static string CounterNotUsedIndex110 {
            get {
                return ResourceManager.GetString("CounterNotUsedIndex110", resourceCulture);
            }
        }
        
        public static string CounterNotUsedIndex112 {
            get {
                return ResourceManager.GetString("CounterNotUsedIndex112", resourceCulture);
            }
        }
        
        public static string CounterNotUsedIndex114 {
            get {
                return ResourceManager.GetString("CounterNotUsedIndex114", resourceCulture);
            }
        }
        
        public static string CounterNotUsedIndex116 {
            get {
                return ResourceManager.GetString("CounterNotUsedIndex116", resourceCulture);
            }
        }
        
        public static string CounterNotUsedIndex118 {
            get {
                return ResourceManager.GetString("CounterNotUsedIndex118", resourceCulture);
            }
        }
        
        public static string CounterOperationDays {
            get {
                return ResourceManager.GetString("CounterOperationDays", resourceCulture);
            }
        }
        
        public static string CounterPinLocked {
            get {
                return ResourceManager.GetString("CounterPinLocked", resourceCulture);
            }
        }
        
        public static string CounterPlugHotSwapping {
            get {
                return ResourceManager.GetString("CounterPlugHotSwapping", resourceCulture);
            }
        }
        
        public static string CounterPlugHs {
            get {
                return ResourceManager.GetString("CounterPlugHs", resourceCulture);
            }
        }
        
        public static string CounterPlugOk {
            get {
                return ResourceManager.GetString("CounterPlugOk", resourceCulture);
            }
        }
        
        public static string CounterPower {
            get {
                return ResourceManager.GetString("CounterPower", resourceCulture);
            }
        }
        
        public static string CounterPowerOnReset {
            get {
                return ResourceManager.GetString("CounterPowerOnReset", resourceCulture);
            }
        }
        
        public static string CounterPukLocked {
            get {
                return ResourceManager.GetString("CounterPukLocked", resourceCulture);
            }
        }
        
        public static string CounterRadioTransfer {
            get {
                return ResourceManager.GetString("CounterRadioTransfer", resourceCulture);
            }
        }
        
        public static string CounterRadioTransmission {
            get {
                return ResourceManager.GetString("CounterRadioTransmission", resourceCulture);
            }
        }
        
        public static string CounterRequestFilm {
            get {
                return ResourceManager.GetString("CounterRequestFilm", resourceCulture);
            }
        }
        
        public static string CounterResetAtmel {
            get {
                return ResourceManager.GetString("CounterResetAtmel", resourceCulture);
            }
        }
        
        public static string CounterResetPic {
            get {
                return ResourceManager.GetString("CounterResetPic", resourceCulture);
            }
        }
        
        public static string CounterResetTranscap {
            get {
                return ResourceManager.GetString("CounterResetTranscap", resourceCulture);
            }
        }
        
        public static string CounterResetWatchdog {
            get {
                return ResourceManager.GetString("CounterResetWatchdog", resourceCulture);
            }
        }
        
        public static string CounterRestoreAssociationPersonalisableMessages {
            get {
                return ResourceManager.GetString("CounterRestoreAssociationPersonalisableMessages", resourceCulture);
            }
        }
        
        public static string CounterRestoreUserParemeters {
            get {
                return ResourceManager.GetString("CounterRestoreUserParemeters", resourceCulture);
            }
        }
        
        public static string CounterRestoreVideoParameters {
            get {
                return ResourceManager.GetString("CounterRestoreVideoParameters", resourceCulture);
            }
        }
        
        public static string CounterRtcAnswering {
            get {
                return ResourceManager.GetString("CounterRtcAnswering", resourceCulture);
            }
        }
        
        public static string CounterRtcOutage {
            get {
                return ResourceManager.GetString("CounterRtcOutage", resourceCulture);
            }
        }
        
        public static string CounterRtcVoiceCall {
            get {
                return ResourceManager.GetString("CounterRtcVoiceCall", resourceCulture);
            }
        }
        
        public static string CounterSimMissing {
            get {
                return ResourceManager.GetString("CounterSimMissing", resourceCulture);
            }
        }
        
        public static string CounterSmsReception {
            get {
                return ResourceManager.GetString("CounterSmsReception", resourceCulture);
            }
        }
        
        public static string CounterSuccessfulIpodaSession {
            get {
                return ResourceManager.GetString("CounterSuccessfulIpodaSession", resourceCulture);
            }
        }
        
        public static string CounterSwReset {
            get {
                return ResourceManager.GetString("CounterSwReset", resourceCulture);
            }
        }
        
        public static string CounterTimeOut {
            get {
                return ResourceManager.GetString("CounterTimeOut", resourceCulture);
            }
        }
        
        public static string CounterTriggeringPower {
            get {
                return ResourceManager.GetString("CounterTriggeringPower", resourceCulture);
            }
        }
        
        public static string CounterUnsuccessfulIpodaTransfer {
            get {
                return ResourceManager.GetString("CounterUnsuccessfulIpodaTransfer", resourceCulture);
            }
        }
        
        public static string CsiteToAlarmSystem {
            get {
                return ResourceManager.GetString("CsiteToAlarmSystem", resourceCulture);
            }
        }
        
        public static string DayOccurrenceEvent {
            get {
                return ResourceManager.GetString("DayOccurrenceEvent", resourceCulture);
            }
        }
        
        public static string DeterrenceTrigger {
            get {
                return ResourceManager.GetString("DeterrenceTrigger", resourceCulture);
            }
        }
        
        public static string EndAlarmInhibition {
            get {
                return ResourceManager.GetString("EndAlarmInhibition", resourceCulture);
            }
        }
        
        public static string EndTransfer {
            get {
                return ResourceManager.GetString("EndTransfer", resourceCulture);
            }
        }
        
        public static string EnumChip_apatUC_ATMEL {
            get {
                return ResourceManager.GetString("EnumChip_apatUC_ATMEL", resourceCulture);
            }
        }
        
        public static string EnumChip_apatUC_NEC {
            get {
                return ResourceManager.GetString("EnumChip_apatUC_NEC", resourceCulture);
            }
        }
        
        public static string EnumChip_apatUC_PIC {
            get {
                return ResourceManager.GetString("EnumChip_apatUC_PIC", resourceCulture);
            }
        }
        
        public static string EnumChip_apatUC_STM32 {
            get {
                return ResourceManager.GetString("EnumChip_apatUC_STM32", resourceCulture);
            }
        }
        
        public static string EnumChip_apatUC_TRANSCAP {
            get {
                return ResourceManager.GetString("EnumChip_apatUC_TRANSCAP", resourceCulture);
            }
        }
        
        public static string EnumLiaisonSerie_apatCOM_NEC_ATMEL {
            get {
                return ResourceManager.GetString("EnumLiaisonSerie_apatCOM_NEC_ATMEL", resourceCulture);
            }
        }
        
        public static string EnumLiaisonSerie_apatCOM_NEC_PLUG {
            get {
                return ResourceManager.GetString("EnumLiaisonSerie_apatCOM_NEC_PLUG", resourceCulture);
            }
        }
        
        public static string EnumSourceOverflow_apat_BUFF_SERIALCOM_RX {
            get {
                return ResourceManager.GetString("EnumSourceOverflow_apat_BUFF_SERIALCOM_RX", resourceCulture);
            }
        }
        
        public static string EnumSourceOverflow_apatBUFF_DRIVERFLASH {
            get {
                return ResourceManager.GetString("EnumSourceOverflow_apatBUFF_DRIVERFLASH", resourceCulture);
            }
        }
        
        public static string EnumSourceOverflow_apatBUFF_INFO_CENTRALE {
            get {
                return ResourceManager.GetString("EnumSourceOverflow_apatBUFF_INFO_CENTRALE", resourceCulture);
            }
        }
        
        public static string EnumSourceOverflow_apatBUFF_SERIALCOM {
            get {
                return ResourceManager.GetString("EnumSourceOverflow_apatBUFF_SERIALCOM", resourceCulture);
            }
        }
        
        public static string EnumSourceOverflow_apatBUFF_SV {
            get {
                return ResourceManager.GetString("EnumSourceOverflow_apatBUFF_SV", resourceCulture);
            }
        }
        
        public static string EventLogDebug {
            get {
                return ResourceManager.GetString("EventLogDebug", resourceCulture);
            }
        }
        
        public static string EventNumber {
            get {
                return ResourceManager.GetString("EventNumber", resourceCulture);
            }
        }
        
        public static string Events {
            get {
                return ResourceManager.GetString("Events", resourceCulture);
            }
        }
        
        public static string EventsIndex {
            get {
                return ResourceManager.GetString("EventsIndex", resourceCulture);
            }
        }
        
        public static string EventType {
            get {
                return ResourceManager.GetString("EventType", resourceCulture);
            }
        }
        
        public static string EvtDebug_EVT_BATTERIE {
            get {
                return ResourceManager.GetString("EvtDebug_EVT_BATTERIE", resourceCulture);
            }
        }
        
        public static string EvtDebug_EVT_BUFFER_MANAGER {
            get {
                return ResourceManager.GetString("EvtDebug_EVT_BUFFER_MANAGER", resourceCulture);
            }
        }
        
        public static string EvtDebug_EVT_ECHEC_TRANSFERT_ZONE {
            get {
                return ResourceManager.GetString("EvtDebug_EVT_ECHEC_TRANSFERT_ZONE", resourceCulture);
            }
        }
        
        public static string EvtDebug_EVT_FLASH_ERREUR_PARAMETRE_ECRITURE {
            get {
                return ResourceManager.GetString("EvtDebug_EVT_FLASH_ERREUR_PARAMETRE_ECRITURE", resourceCulture);
            }
        }
        
        public static string EvtDebug_EVT_FLASH_ERREUR_PARAMETRE_LECTURE {
            get {
                return ResourceManager.GetString("EvtDebug_EVT_FLASH_ERREUR_PARAMETRE_LECTURE", resourceCulture);
            }
        }
        
        public static string EvtDebug_EVT_LIBERATION_SLOT {
            get {
                return ResourceManager.GetString("EvtDebug_EVT_LIBERATION_SLOT", resourceCulture);
            }
        }
        
        public static string EvtDebug_EVT_MODIF_PARAMETRE {
            get {
                return ResourceManager.GetString("EvtDebug_EVT_MODIF_PARAMETRE", resourceCulture);
            }
        }
        
        public static string EvtDebug_EVT_RESERVATION_SLOT {
            get {
                return ResourceManager.GetString("EvtDebug_EVT_RESERVATION_SLOT", resourceCulture);
            }
        }
        
        public static string EvtDebug_EVT_RESET {
            get {
                return ResourceManager.GetString("EvtDebug_EVT_RESET", resourceCulture);
            }
        }
        
        public static string EvtDebug_EVT_TIME_OUT_GSM {
            get {
                return ResourceManager.GetString("EvtDebug_EVT_TIME_OUT_GSM", resourceCulture);
            }
        }
        
        public static string EvtDebug_EVT_TRANSFERT_CSITE {
            get {
                return ResourceManager.GetString("EvtDebug_EVT_TRANSFERT_CSITE", resourceCulture);
            }
        }
        
        public static string EvtDebug_EVT_TRANSFERT_ZONE {
            get {
                return ResourceManager.GetString("EvtDebug_EVT_TRANSFERT_ZONE", resourceCulture);
            }
        }
        
        public static string FireTrigger {
            get {
                return ResourceManager.GetString("FireTrigger", resourceCulture);
            }
        }
        
        public static string HandBadge {
            get {
                return ResourceManager.GetString("HandBadge", resourceCulture);
            }
        }
        
        public static string HandBadgeScan {
            get {
                return ResourceManager.GetString("HandBadgeScan", resourceCulture);
            }
        }
        
        public static string IndicationState {
            get {
                return ResourceManager.GetString("IndicationState", resourceCulture);
            }
        }
        
        public static string InhibitionAlarm {
            get {
                return ResourceManager.GetString("InhibitionAlarm", resourceCulture);
            }
        }
        
        public static string IntrusionTrigger {
            get {
                return ResourceManager.GetString("IntrusionTrigger", resourceCulture);
            }
        }
        
        public static string KeyboardDetectionWithBadge {
            get {
                return ResourceManager.GetString("KeyboardDetectionWithBadge", resourceCulture);
            }
        }
        
        public static string KeyboardDetectionWithoutBadge {
            get {
                return ResourceManager.GetString("KeyboardDetectionWithoutBadge", resourceCulture);
            }
        }
        
        public static string MedicalEmergency {
            get {
                return ResourceManager.GetString("MedicalEmergency", resourceCulture);
            }
        }
        
        public static string MemoryAreaUnknow {
            get {
                return ResourceManager.GetString("MemoryAreaUnknow", resourceCulture);
            }
        }
        
        public static string NumberHandBadge {
            get {
                return ResourceManager.GetString("NumberHandBadge", resourceCulture);
            }
        }
        
        public static string NumCarir {
            get {
                return ResourceManager.GetString("NumCarir", resourceCulture);
            }
        }
        
        public static string NumSlot {
            get {
                return ResourceManager.GetString("NumSlot", resourceCulture);
            }
        }
        
        public static string OffComplete {
            get {
                return ResourceManager.GetString("OffComplete", resourceCulture);
            }
        }
        
        public static string PowerOn {
            get {
                return ResourceManager.GetString("PowerOn", resourceCulture);
            }
        }
        
        public static string PreAlarmTrigger {
            get {
                return ResourceManager.GetString("PreAlarmTrigger", resourceCulture);
            }
        }
        
        public static string ReadingMemoryBlock {
            get {
                return ResourceManager.GetString("ReadingMemoryBlock", resourceCulture);
            }
        }
        
        public static string Reset {
            get {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }
        
        public static string ReturnToFactorySettings {
            get {
                return ResourceManager.GetString("ReturnToFactorySettings", resourceCulture);
            }
        }
        
        public static string RssiLevel {
            get {
                return ResourceManager.GetString("RssiLevel", resourceCulture);
            }
        }
        
        public static string SelfProtectionAlarm {
            get {
                return ResourceManager.GetString("SelfProtectionAlarm", resourceCulture);
            }
        }
        
        public static string SoftwareVersion {
            get {
                return ResourceManager.GetString("SoftwareVersion", resourceCulture);
            }
        }
        
        public static string SourceReset_BrownOutReset {
            get {
                return ResourceManager.GetString("SourceReset_BrownOutReset", resourceCulture);
            }
        }
        
        public static string SourceReset_ExternalReset {
            get {
                return ResourceManager.GetString("SourceReset_ExternalReset", resourceCulture);
            }
        }
        
        public static string SourceReset_HardwareReset {
            get {
                return ResourceManager.GetString("SourceReset_HardwareReset", resourceCulture);
            }
        }
        
        public static string SourceReset_IllegalInstruction {
            get {
                return ResourceManager.GetString("SourceReset_IllegalInstruction", resourceCulture);
            }
        }
        
        public static string SourceReset_PDIReset {
            get {
                return ResourceManager.GetString("SourceReset_PDIReset", resourceCulture);
            }
        }
        
        public static string SourceReset_PowerOnReset {
            get {
                return ResourceManager.GetString("SourceReset_PowerOnReset", resourceCulture);
            }
        }
        
        public static string SourceReset_SoftwareReset {
            get {
                return ResourceManager.GetString("SourceReset_SoftwareReset", resourceCulture);
            }
        }
        
        public static string SourceReset_WatchDogReset {
            get {
                return ResourceManager.GetString("SourceReset_WatchDogReset", resourceCulture);
            }
        }
        
        public static string Stack {
            get {
                return ResourceManager.GetString("Stack", resourceCulture);
            }
        }
        
        public static string StackIndex {
            get {
                return ResourceManager.GetString("StackIndex", resourceCulture);
            }
        }
        
        public static string StackMeasureMax {
            get {
                return ResourceManager.GetString("StackMeasureMax", resourceCulture);
            }
        }
        
        public static string StackMeasureMin {
            get {
                return ResourceManager.GetString("StackMeasureMin", resourceCulture);
            }
        }
        
        public static string StopStress {
            get {
                return ResourceManager.GetString("StopStress", resourceCulture);
            }
        }
        
        public static string TemperatureMeasureMax {
            get {
                return ResourceManager.GetString("TemperatureMeasureMax", resourceCulture);
            }
        }
        
        public static string TemperatureMeasureMin {
            get {
                return ResourceManager.GetString("TemperatureMeasureMin", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_APN_GPRS {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_APN_GPRS", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_APPRENTISSAGE_INOVA {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_APPRENTISSAGE_INOVA", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_APPRENTISSAGEINFO {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_APPRENTISSAGEINFO", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_APPRENTISSAGESTATUT {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_APPRENTISSAGESTATUT", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_ASSOCIATIONMESSAGEPERSO {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_ASSOCIATIONMESSAGEPERSO", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_BOOTLOADER_PLUG {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_BOOTLOADER_PLUG", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_CALIBRAGE {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_CALIBRAGE", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_CODE_TOURNANT {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_CODE_TOURNANT", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_CODEACCES {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_CODEACCES", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_ETAT_SYSTEME {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_ETAT_SYSTEME", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_EVT_BADGE_ML {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_EVT_BADGE_ML", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_FILM_CARIR {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_FILM_CARIR", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_IMAGE_CARIR {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_IMAGE_CARIR", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_INVALIDE {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_INVALIDE", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_JDB {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_JDB", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_JDB_DEBUG {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_JDB_DEBUG", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_JDB_LIGHT {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_JDB_LIGHT", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_LOGICIEL_MICROCONTROLEUR_COURANT {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_LOGICIEL_MICROCONTROLEUR_COURANT", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_LOGICIEL_MICROCONTROLEUR_NOUVEAU {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_LOGICIEL_MICROCONTROLEUR_NOUVEAU", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_LOGICIEL_TRANSCAP_COURANT {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_LOGICIEL_TRANSCAP_COURANT", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_LOGICIEL_TRANSCAP_NOUVEAU {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_LOGICIEL_TRANSCAP_NOUVEAU", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_LOGICIELLE_PLUG {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_LOGICIELLE_PLUG", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_MARCHE_ARRET_AUTO {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_MARCHE_ARRET_AUTO", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_MENUS_DISTANTS {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_MENUS_DISTANTS", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_MMS_CARIR {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_MMS_CARIR", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_OPTION_USINE {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_OPTION_USINE", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_OPTION_USINE_PLUG {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_OPTION_USINE_PLUG", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_PARAMETRE {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_PARAMETRE", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_PARAMETRE_PLUG {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_PARAMETRE_PLUG", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_PARAMETRE_USINE_PLUG {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_PARAMETRE_USINE_PLUG", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_PARAMETRE_VIDEO {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_PARAMETRE_VIDEO", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_PARAMETREUSINE {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_PARAMETREUSINE", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_PERSO_TEXTES_PRODUIT_GROUPE {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_PERSO_TEXTES_PRODUIT_GROUPE", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_PERSO_TEXTES_PROFILS_CODES_BADGES {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_PERSO_TEXTES_PROFILS_CODES_BADGES", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_PERSO_VOCALE_PROFILS_CODES_BADGES {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_PERSO_VOCALE_PROFILS_CODES_BADGES", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_PERSONNALISATION_VOCALE {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_PERSONNALISATION_VOCALE", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_PILE {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_PILE", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_PRODUCTION {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_PRODUCTION", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_PRODUCTION_INOVA {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_PRODUCTION_INOVA", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_PRODUCTION_PLUG {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_PRODUCTION_PLUG", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_SAV {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_SAV", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_SAV_PLUG {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_SAV_PLUG", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_SMS_PLUG {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_SMS_PLUG", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_SYNTHESE_VOCALE {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_SYNTHESE_VOCALE", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_TAMPON {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_TAMPON", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_TEXTES_APPLICATION {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_TEXTES_APPLICATION", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_TEXTES_MENUS_DISTANTS {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_TEXTES_MENUS_DISTANTS", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_VIDEO {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_VIDEO", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_VOIES_COMMANDES {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_VOIES_COMMANDES", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONE_VOIES_SORTIES {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONE_VOIES_SORTIES", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONES_PLUG {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONES_PLUG", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONES_PRODUITS {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONES_PRODUITS", resourceCulture);
            }
        }
        
        public static string TypeZone_pdrvID_ZONES_SAV_JDB {
            get {
                return ResourceManager.GetString("TypeZone_pdrvID_ZONES_SAV_JDB", resourceCulture);
            }
        }
        
        public static string VoltageFaultDetection {
            get {
                return ResourceManager.GetString("VoltageFaultDetection", resourceCulture);
            }
        }
        
        public static string WarningTrigger {
            get {
                return ResourceManager.GetString("WarningTrigger", resourceCulture);
            }
        }
        
        public static string Watchdog {
            get {
                return ResourceManager.GetString("Watchdog", resourceCulture);
            }
        }
        
        public static string WritingMemoryBlock {
            get {
                return ResourceManager.GetString("WritingMemoryBlock", resourceCulture);
            }
        }
    }
}
