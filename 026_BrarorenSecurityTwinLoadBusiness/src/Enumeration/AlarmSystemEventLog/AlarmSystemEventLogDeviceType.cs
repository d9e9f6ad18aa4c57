/*
 * Device types in event log entries. Values run 0 to 9 implicitly, then appAPPAREIL_FIN_LISTE is
 * 15, then explicit values 17 to 38 follow with no further gap. Values 10 to 14 and 16 have no
 * member, so those integers cast to this type format as bare numbers.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog
{
    public enum AlarmSystemEventLogDeviceType
    {
        appAPPAREIL_INDEFINI = 0,
        appAPPAREIL_CENTRALE_TT = 1,
        appAPPAREIL_DETECTEUR,
        appAPPAREIL_COMMANDE,
        appAPPAREIL_DISPOSITIF_ALARME, // keypad or remote controls
        appAPPAREIL_TRANSMETTEUR,
        appAPPAREIL_CENTRALE,
        appAPPAREIL_E_R_GENERIQUE,
        appAPPAREIL_BADGE_MAIN_LIBRE,
        appAPPAREIL_PLUG,
        /// <summary>
        /// appAPPAREIL_PLUG is 9, so the implicit block ends just before this explicit 15.
        /// </summary>
        appAPPAREIL_FIN_LISTE = 15,
        appAPPAREIL_SIRENE = 17,
        appAPPAREIL_IUF = 18,
        appAPPAREIL_RELAIS_RADIO = 19,
        appAPPAREIL_RECINT_RADIO = 20,
        appAPPAREIL_TTGSM_RADIO = 21,
        appAPPAREIL_TT_RADIO = 22,
        appAPPAREIL_NOAPP = 23,
        appAPPAREIL_TRANSCAP = 24,
        ETHERNET = 25,
        GSM = 26,
        RTC = 27,
        TSEP_RTC = 28,
        USB_INTERFACE_HOMME_MACHINE = 29,
        MENU_DEFAUT = 30,
        alimentationAuxiliaire = 31,
        boitierSauvegarde = 32,
        emetteurSauvegarde = 33,
        magnetique = 34,
        systemeAlarmeSauvegarde = 35,
        vibration = 36,
        prisecommande = 37,
        telecommande = 38
    }
}
