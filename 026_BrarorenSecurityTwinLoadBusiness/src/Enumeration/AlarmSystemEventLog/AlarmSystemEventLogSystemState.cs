/*
 * Logged system states, numbered 0 to 15. Each value equals that of the AlarmSystemSystemMode
 * member named in its trailing comment; for example, appMARCHE_TOTALE and Armed are both 9. A cast
 * between the two types therefore keeps that pairing within this range. AlarmSystemSystemMode
 * values above 15 have no member here.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog
{
    public enum AlarmSystemEventLogSystemState
    {
        appCDE_MODE_INSTALLATEUR = 0, // --> Installation
        appCDE_MODE_TEST,             // --> Test
        appCDE_MODE_NORMAL,           // --> Normal
        appCDE_ARRET_SIGNALISATION,   // --> Signalization
        appARRET_TOTAL,               // Stopped
        appCDE_SURVEILLANCE,          // ArmedPresence
        appARRET_PARTIEL_ZONE,        // StoppedPartialZone
        appANOMALIE_DETECTEE,         // AnomalyDetected
        appTPO_MTOTALE,               // ArmedDelayedExit
        appMARCHE_TOTALE,             // Armed
        appTPO_MPART1,                // ArmedPartial1DelayedExit
        appMARCHE_PARTIEL1,           // ArmedPartial1
        appTPO_MPART2,                // ArmedPartial2DelayedExit
        appMARCHE_PARTIEL2,           // ArmedPartial2
        appTPO_PARTZ,                 // ArmedZoneDelayedExit
        appMARCHE_PARTIEL_ZONE        // ArmedZone
    }
}
