/*
 * Detector loop names grouped in blocks that start at 0, 16, 48, 56, 64, 80, 96, 127, 128 and 224.
 * Each member counts up from the last explicit value. The blocks at 0, 64 and 96, and the value
 * 127, line up with AlarmSystemEventLogDetectorType, though this type adds appCARIR_OUTDOOR at 9.
 */
namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector
{
    public enum DetectorLoopName
    {
        appGEN_INTRUSION = 0,
        appISSUE,
        appMOUVEMENT,
        appCHOC,
        appBRIS_DE_VITRE,
        appVOLET,
        appTAPIS_CONTACT,
        appCAMERA_CARIR,
        appCAMERA_CALIR,
        appCARIR_OUTDOOR,

        /// <summary>
        /// Values 16 to 24 come in triples of plain, _J and _N names, so appPRE_ALARME is 22.
        /// appINFO_MARCHE_SYST ends this block at 27.
        /// </summary>
        appAVERTISSEMENT = 16,
        appAVERTISSEMENT_J,
        appAVERTISSEMENT_N,
        appDISSUASION,
        appDISSUASION_J,
        appDISSUASION_N,
        appPRE_ALARME,
        appPRE_ALARME_J,
        appPRE_ALARME_N,
        appALARME_INT,
        appSURVEILLANCE,
        appINFO_MARCHE_SYST,

        appDECL_RETARD_FUM = 48,
        appACTIVATION_SONNERIE,
        appARRET_SONNERIE,
        appCDE_IMMED_FUM,

        appGENERIQUE_PAO = 56,
        appPAO_EFFRAC1,
        appPAO_EFFRAC2,
        appPAO_EFFRAC3,
        appPAO_EFFRAC4,
        appPAO_AVERT_EFFRAC,
        appPAO = 63,

        appGEN_INCENDIE = 64,
        appFUMEE,
        appCHALEUR,
        appFLAMME,
        appGAZ,
        appDECL_MANUEL,

        appALARME_INCENDIE = 80,

        appGEN_DOMESTIQUE = 96,
        appGEL,
        appSECTEUR,
        appCONGELATEUR,
        appINNONDATION,

        appFIN_ZONE = 127,

        appDeclencheurMedaillon = 128,
        appDeclencheurMedaillonFixe = 129,

        appDeclencheurTelecoMad = 224
    }
}
