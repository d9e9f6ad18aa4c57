namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog
{
    /// <summary>
    /// Implicit values run from 0 to 59 (APPEL_CYCLIQUE_BACK_UP). 60 is skipped. Members from
    /// RAPPORT_COMMUNICATION_TTSEP onward take 61 to 64.
    /// </summary>
    public enum AlarmSystemEventLogEventType
    {
        jdbINFO_INTRUSION = 0,
        jdbINFO_INTRUSION_CONFIRME,
        jdbINFO_AUTOPROTECTION,
        jdbINFO_AUTOPROTECTION_FILAIRE,
        jdbINFO_AUTOPROTECTION_RTC,
        jdbINFO_AUTOPROTECTION_GSM,
        jdbINFO_EBLOUISSEMENT_RADIO,
        jdbINFO_ALARME_INCENDIE,
        jdbINFO_ALARME_TECHNIQUE,
        jdbINFO_PANIQUE,
        jdbINFO_PANIQUE_SILENCIEUSE,
        jdbINFO_APPEL_MEDICAL_URGENCE,
        jdbINFO_ALARME_EFFRACTION,
        jdbINFO_PREALARME,
        jdbINFO_PREALARME_CONF,
        jdbINFO_AVERTISSEMENT,
        jdbINFO_AVERTISSEMENT_CONF,
        jdbINFO_DISSUASION,
        jdbINFO_DISSUASION_CONF,
        jdbINFO_ANOMALIE_TENSION_SECONDAIRE,
        jdbINFO_ANOMALIE_TENSION_PRINCIPALE,
        jdbINFO_ANOMALIE_RADIO,
        jdbINFO_APPEL_MEDICAL_LOCAL,
        jdbINFO_RECHERCHE_CODE_ACCES,
        jdbINFO_INHIBITION_APPAREIL,
        jdbINFO_EJECTION_APPAREIL,
        jdbINFO_PERTE_SECTEUR,
        jdbINFO_RETOUR_SECTEUR,
        jdbINFO_COUPURE_RTC_NIV1,
        jdbINFO_COUPURE_RTC_NIV2,
        jdbINFO_COUPURE_RESEAU_IP,
        jdbINFO_COUPURE_RESEAU_GSM,
        jdbINFO_MEDIA_TT_HS,
        jdbINFO_ANOMALIE_ALIMENTATION_PLUG,
        jdbINFO_ANOMALIE_PROGRAMMATION_PLUG,
        jdbINFO_DETECTION_ANTIMASQUE,
        jdbINFO_CHANGEMENT_MODE,
        jdbINFO_DETECTION,
        jdbINFO_MODIFICATION_CODE_ACCES,
        jdbINFO_MODIF_HEURE,
        jdbINFO_MODIF_DATE,
        jdbINFO_MISE_SOUS_TENSION,
        jdbINFO_BLOCAGE_MISE_EN_MARCHE,
        jdbINFO_RAPPORT_COMMUNICATION,
        jdbINFO_IDENT_ACCES,
        jdbINFO_DECLENCHEMENT_MARCHE_PRESENCE,
        jdbINFO_REMPLACEMENT_CENTRALE,
        jdbINFO_MARCHE_FORCEE,
        jdbINFO_MODIFICATION_SYSTEME,
        jdbINFO_MODIFICATION_ACCES,
        jdbINFO_TT_APPEL_ENTRANT,
        jdbINFO_TT_MAJ_LOGICIEL,
        jdbINFO_TT_APPEL_CYCLIQUE,
        jdbINFO_TT_ABSENCE_PING_IPODA,
        jdbINFO_TT_PROBLEME_SIM,
        jdbINFO_DEBUG,
        jdbINFO_PERTE_TOTALE_LIAISONS_SYSTEME,
        jdbIANOMALIE_DECOUVERTE_IPCAM,
        jdbINFO_ACCES_TELEGESTION,
        jdbINFO_APPEL_CYCLIQUE_BACK_UP,
        /// <summary>
        /// Explicit 61 leaves 60 unused. Inserting a member above this line changes 0 to 59 but not
        /// 61 onward.
        /// </summary>
        jdbINFO_RAPPORT_COMMUNICATION_TTSEP = 61,
        jdbINFO_RETOUR_CONFIGURATION_USINE,
        jdbINFO_RETOUR_USINE_PARAMETRES,
        jdbINFO_DECONNEXION_GENERALE
    }
}
