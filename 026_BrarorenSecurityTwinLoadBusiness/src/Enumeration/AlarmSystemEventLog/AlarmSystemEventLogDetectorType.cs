/*
 * Detector types in event log entries, in three blocks that start at 0, 64 and 96. The list closes
 * with appDETECT_FIN_ZONE at 127, so every value fits in seven bits.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog
{
    public enum AlarmSystemEventLogDetectorType
    {
        appDETECT_INTRUSION = 0,
        appDETECT_ISSUE,
        appDETECT_MOUVEMENT,
        appDETECT_CHOC,
        appDETECT_BRIS_DE_VITRE,
        appDETECT_VOLET,
        appDETECT_TAPIS_CONTACT,
        appDETECT_CAMERA_CARIR,
        appDETECT_CAMERA_CALIR,

        /// <summary>
        /// Members after an explicit value count up from it, so appDETECT_FLAMME is 67 and
        /// appDETECT_INONDATION is 100.
        /// </summary>
        appDETECT_GENERIQ_INCENDIE = 64,
        appDETECT_FUMEE,
        appDETECT_CHALEUR,
        appDETECT_FLAMME,
        appDETECT_GAZ,
        appDETECT_DECLENCH_MANU,

        appDETECT_GENERIQ_DOMESTIQ = 96,
        appDETECT_GEL,
        appDETECT_SECTEUR,
        appDETECT_CONGELATEUR,
        appDETECT_INONDATION,

        appDETECT_FIN_ZONE = 127
    }
}
