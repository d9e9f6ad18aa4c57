/*
 * Turns enumeration values read from an alarm system event log into display text taken from the
 * EventLogResources localization class. There is one private static method per enumeration: event
 * type, called correspondent, call protocol and communication result. Each method is a single
 * switch that picks a resource string, in some cases inserting a value into a resource format
 * string. Each falls back to an empty string for any value it does not list. The methods share no
 * state and need no call order, and being private to EventLogInformationService, only code of that
 * class can call them.
 */
#region using

using System;
using System.Globalization;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;

#endregion

namespace Braroren.Security.TwinLoad.Core.Services.EventLog
{
    /// <summary>
    /// Event Log Information Service
    /// </summary>
    public partial class EventLogInformationService : IEventLogInformationService
    {
        /// <summary>
        /// Converts the type of the log event.
        /// </summary>
        /// <param name="eventType">Type of the event.</param>
        /// <returns></returns>
        private static string ConvertLogEventType(AlarmSystemEventLogEventType eventType)
        {
            // Declared without a value on purpose: the compiler's definite-assignment check
            // accepts the return below only because every case, default included, assigns it. A
            // new case that forgets the assignment therefore fails to build instead of returning
            // null.
            string libelle;
            // Each case maps one event-type member to the resource property of matching name.
            // Adding a member to AlarmSystemEventLogEventType needs both a case here and a
            // resource entry; otherwise this method returns an empty string for it through the
            // default branch.
            switch (eventType)
            {
                // Case order has no effect on the result, since a switch over enum constants
                // matches on value. Two members sharing one underlying value could not both appear
                // as labels here, because duplicate case values do not compile.
                case AlarmSystemEventLogEventType.jdbINFO_INTRUSION:
                    libelle = EventLogResources.EventTypeINFO_INTRUSION;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_INTRUSION_CONFIRME:
                    libelle = EventLogResources.EventTypeINFO_INTRUSION_CONFIRME;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_AUTOPROTECTION:
                    libelle = EventLogResources.EventTypeINFO_AUTOPROTECTION;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_AUTOPROTECTION_FILAIRE:
                    libelle = EventLogResources.EventTypeINFO_AUTOPROTECTION_FILAIRE;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_AUTOPROTECTION_RTC:
                    libelle = EventLogResources.EventTypeINFO_AUTOPROTECTION_RTC;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_AUTOPROTECTION_GSM:
                    libelle = EventLogResources.EventTypeINFO_AUTOPROTECTION_GSM;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_EBLOUISSEMENT_RADIO:
                    libelle = EventLogResources.EventTypeINFO_EBLOUISSEMENT_RADIO;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_ALARME_INCENDIE:
                    libelle = EventLogResources.EventTypeINFO_ALARME_INCENDIE;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_ALARME_TECHNIQUE:
                    libelle = EventLogResources.EventTypeINFO_ALARME_TECHNIQUE;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_PANIQUE:
                    libelle = EventLogResources.EventTypeINFO_PANIQUE;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_PANIQUE_SILENCIEUSE:
                    libelle = EventLogResources.EventTypeINFO_PANIQUE_SILENCIEUSE;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_APPEL_MEDICAL_URGENCE:
                    libelle = EventLogResources.EventTypeINFO_APPEL_MEDICAL_URGENCE;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_ALARME_EFFRACTION:
                    libelle = EventLogResources.EventTypeINFO_ALARME_EFFRACTION;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_PREALARME:
                    libelle = EventLogResources.EventTypeINFO_PREALARME;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_PREALARME_CONF:
                    libelle = EventLogResources.EventTypeINFO_PREALARME_CONF;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_AVERTISSEMENT:
                    libelle = EventLogResources.EventTypeINFO_AVERTISSEMENT;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_AVERTISSEMENT_CONF:
                    libelle = EventLogResources.EventTypeINFO_AVERTISSEMENT_CONF;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_DISSUASION:
                    libelle = EventLogResources.EventTypeINFO_DISSUASION;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_DISSUASION_CONF:
                    libelle = EventLogResources.EventTypeINFO_DISSUASION_CONF;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_ANOMALIE_TENSION_SECONDAIRE:
                    libelle = EventLogResources.EventTypeINFO_ANOMALIE_TENSION_SECONDAIRE;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_ANOMALIE_TENSION_PRINCIPALE:
                    libelle = EventLogResources.EventTypeINFO_ANOMALIE_TENSION_PRINCIPALE;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_ANOMALIE_RADIO:
                    libelle = EventLogResources.EventTypeINFO_ANOMALIE_RADIO;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_APPEL_MEDICAL_LOCAL:
                    libelle = EventLogResources.EventTypeINFO_APPEL_MEDICAL_LOCAL;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_RECHERCHE_CODE_ACCES:
                    libelle = EventLogResources.EventTypeINFO_RECHERCHE_CODE_ACCES;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_INHIBITION_APPAREIL:
                    libelle = EventLogResources.EventTypeINFO_INHIBITION_APPAREIL;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_EJECTION_APPAREIL:
                    libelle = EventLogResources.EventTypeINFO_EJECTION_APPAREIL;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_PERTE_SECTEUR:
                    libelle = EventLogResources.EventTypeINFO_PERTE_SECTEUR;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_RETOUR_SECTEUR:
                    libelle = EventLogResources.EventTypeINFO_RETOUR_SECTEUR;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_COUPURE_RTC_NIV1:
                    libelle = EventLogResources.EventTypeINFO_COUPURE_RTC_NIV1;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_COUPURE_RTC_NIV2:
                    libelle = EventLogResources.EventTypeINFO_COUPURE_RTC_NIV2;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_COUPURE_RESEAU_IP:
                    libelle = EventLogResources.EventTypeINFO_COUPURE_RESEAU_IP;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_COUPURE_RESEAU_GSM:
                    libelle = EventLogResources.EventTypeINFO_COUPURE_RESEAU_GSM;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_MEDIA_TT_HS:
                    libelle = EventLogResources.EventTypeINFO_MEDIA_TT_HS;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_ANOMALIE_ALIMENTATION_PLUG:
                    libelle = EventLogResources.EventTypeINFO_ANOMALIE_ALIMENTATION_PLUG;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_ANOMALIE_PROGRAMMATION_PLUG:
                    libelle = EventLogResources.EventTypeINFO_ANOMALIE_PROGRAMMATION_PLUG;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_DETECTION_ANTIMASQUE:
                    libelle = EventLogResources.EventTypeINFO_DETECTION_ANTIMASQUE;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_CHANGEMENT_MODE:
                    libelle = EventLogResources.EventTypeINFO_CHANGEMENT_MODE;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_DETECTION:
                    libelle = EventLogResources.EventTypeINFO_DETECTION;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_MODIFICATION_CODE_ACCES:
                    libelle = EventLogResources.EventTypeINFO_MODIFICATION_CODE_ACCES;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_MODIF_HEURE:
                    libelle = EventLogResources.EventTypeINFO_MODIF_HEURE;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_MODIF_DATE:
                    libelle = EventLogResources.EventTypeINFO_MODIF_DATE;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_MISE_SOUS_TENSION:
                    libelle = EventLogResources.EventTypeINFO_MISE_SOUS_TENSION;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_BLOCAGE_MISE_EN_MARCHE:
                    libelle = EventLogResources.EventTypeINFO_BLOCAGE_MISE_EN_MARCHE;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_RAPPORT_COMMUNICATION:
                    libelle = EventLogResources.EventTypeINFO_RAPPORT_COMMUNICATION;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_IDENT_ACCES:
                    libelle = EventLogResources.EventTypeINFO_IDENT_ACCES;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_DECLENCHEMENT_MARCHE_PRESENCE:
                    libelle = EventLogResources.EventTypeINFO_DECLENCHEMENT_MARCHE_PRESENCE;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_REMPLACEMENT_CENTRALE:
                    libelle = EventLogResources.EventTypeINFO_REMPLACEMENT_CENTRALE;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_MARCHE_FORCEE:
                    libelle = EventLogResources.EventTypeINFO_MARCHE_FORCEE;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_MODIFICATION_SYSTEME:
                    libelle = EventLogResources.EventTypeINFO_MODIFICATION_SYSTEME;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_MODIFICATION_ACCES:
                    libelle = EventLogResources.EventTypeINFO_MODIFICATION_ACCES;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_TT_APPEL_ENTRANT:
                    libelle = EventLogResources.EventTypeINFO_TT_APPEL_ENTRANT;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_TT_MAJ_LOGICIEL:
                    libelle = EventLogResources.EventTypeINFO_TT_MAJ_LOGICIEL;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_TT_APPEL_CYCLIQUE:
                    libelle = EventLogResources.EventTypeINFO_TT_APPEL_CYCLIQUE;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_APPEL_CYCLIQUE_BACK_UP:
                    libelle = EventLogResources.EventTypeINFO_APPEL_CYCLIQUE_BACK_UP;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_TT_ABSENCE_PING_IPODA:
                    libelle = EventLogResources.EventTypeINFO_TT_ABSENCE_PING_IPODA;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_TT_PROBLEME_SIM:
                    libelle = EventLogResources.EventTypeINFO_TT_PROBLEME_SIM;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_DEBUG:
                    libelle = EventLogResources.EventTypeINFO_DEBUG;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_PERTE_TOTALE_LIAISONS_SYSTEME:
                    libelle = EventLogResources.EventTypeINFO_PERTE_TOTALE_LIAISONS_SYSTEME;
                    break;
                // The member and resource names in this case both read IANOMALIE rather than
                // INFO_ANOMALIE, and must be referenced exactly as spelled for the lookup to
                // compile.
                case AlarmSystemEventLogEventType.jdbIANOMALIE_DECOUVERTE_IPCAM:
                    libelle = EventLogResources.EventTypeIANOMALIE_DECOUVERTE_IPCAM;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_ACCES_TELEGESTION:
                    libelle = EventLogResources.EventTypeINFO_ACCES_TELEGESTION;
                    break;
                // From here on, the pairing is no longer name for name. This member has no jdb
                // prefix, and its text comes from the resource
                // jdbINFO_RAPPORT_COMMUNICATION_TTSEP. That resource is distinct from the
                // EventTypeINFO_RAPPORT_COMMUNICATION text used for jdbINFO_RAPPORT_COMMUNICATION
                // above.
                case AlarmSystemEventLogEventType.INFO_TT_RESULT_COMMUNICATION_OK:
                    libelle = EventLogResources.jdbINFO_RAPPORT_COMMUNICATION_TTSEP;
                    break;
                // This case and the next read resource keys named exactly like the enum member,
                // without the EventType prefix used by the earlier cases.
                case AlarmSystemEventLogEventType.jdbINFO_RETOUR_CONFIGURATION_USINE:
                    libelle = EventLogResources.jdbINFO_RETOUR_CONFIGURATION_USINE;
                    break;
                case AlarmSystemEventLogEventType.jdbINFO_RETOUR_USINE_PARAMETRES:
                    libelle = EventLogResources.jdbINFO_RETOUR_USINE_PARAMETRES;
                    break;
                // INFO_SHUTDOWN is labelled with the resource jdbINFO_DECONNEXION_GENERALE, so a
                // search for a resource named after the member will not find its text.
                case AlarmSystemEventLogEventType.INFO_SHUTDOWN:
                    libelle = EventLogResources.jdbINFO_DECONNEXION_GENERALE;
                    break;

                // Any value without a case yields string.Empty rather than null or an exception.
                // This includes an integer cast to the enum that matches no defined member, so
                // callers always receive a string, possibly blank.
                default:
                    libelle = string.Empty;
                    break;
            }
            // The chosen resource text is returned unchanged; unlike the correspondent and
            // protocol labels below, it is not combined with any value from the event.
            return libelle;
        }

        /// <summary>
        /// Converts the log event plug called number.
        /// </summary>
        /// <param name="plugCalledNumber">The plug called number.</param>
        /// <returns></returns>
        private static string ConvertLogEventPlugCalledNumber(AlarmSystemEventLogPlugCalledNumber plugCalledNumber)
        {
            // Assigned on every path of the switch below, like libelle above, so the return needs
            // no fallback value.
            string labelPlugCalledNumber;

            // Correspondents take three shapes. Numbered ones go through the
            // DescriptionCorrespondent format with their number. Unknow goes through the same
            // format with a word in place of a number. The system and service correspondents use
            // fixed resource texts.
            switch (plugCalledNumber)
            {
                // The Unknow resource text is lowercased with ToLower(), which follows the current
                // culture's casing rules, before it is inserted into the DescriptionCorrespondent
                // placeholder.
                case AlarmSystemEventLogPlugCalledNumber.Unknow: labelPlugCalledNumber = string.Format(EventLogResources.DescriptionCorrespondent, EventLogResources.Unknow.ToLower()); break;
                // The number shown is the member's underlying integer, not its position in this
                // list: the enum is cast to int and printed with the current culture. For example,
                // if Correspondent1 is backed by 1, the label is the DescriptionCorrespondent text
                // with "1" in its placeholder. Changing the enum's numeric values changes the
                // displayed numbers.
                case AlarmSystemEventLogPlugCalledNumber.Correspondent1: labelPlugCalledNumber = string.Format(EventLogResources.DescriptionCorrespondent, ((int)AlarmSystemEventLogPlugCalledNumber.Correspondent1).ToString(CultureInfo.CurrentCulture)); break;
                case AlarmSystemEventLogPlugCalledNumber.Correspondent2: labelPlugCalledNumber = string.Format(EventLogResources.DescriptionCorrespondent, ((int)AlarmSystemEventLogPlugCalledNumber.Correspondent2).ToString(CultureInfo.CurrentCulture)); break;
                case AlarmSystemEventLogPlugCalledNumber.Correspondent3: labelPlugCalledNumber = string.Format(EventLogResources.DescriptionCorrespondent, ((int)AlarmSystemEventLogPlugCalledNumber.Correspondent3).ToString(CultureInfo.CurrentCulture)); break;
                // Each numbered case casts its own member. A copied line must have both
                // occurrences renamed, or the case would show another correspondent's number.
                case AlarmSystemEventLogPlugCalledNumber.Correspondent4: labelPlugCalledNumber = string.Format(EventLogResources.DescriptionCorrespondent, ((int)AlarmSystemEventLogPlugCalledNumber.Correspondent4).ToString(CultureInfo.CurrentCulture)); break;
                case AlarmSystemEventLogPlugCalledNumber.Correspondent5: labelPlugCalledNumber = string.Format(EventLogResources.DescriptionCorrespondent, ((int)AlarmSystemEventLogPlugCalledNumber.Correspondent5).ToString(CultureInfo.CurrentCulture)); break;
                case AlarmSystemEventLogPlugCalledNumber.Correspondent6: labelPlugCalledNumber = string.Format(EventLogResources.DescriptionCorrespondent, ((int)AlarmSystemEventLogPlugCalledNumber.Correspondent6).ToString(CultureInfo.CurrentCulture)); break;
                case AlarmSystemEventLogPlugCalledNumber.Correspondent7: labelPlugCalledNumber = string.Format(EventLogResources.DescriptionCorrespondent, ((int)AlarmSystemEventLogPlugCalledNumber.Correspondent7).ToString(CultureInfo.CurrentCulture)); break;
                case AlarmSystemEventLogPlugCalledNumber.Correspondent8: labelPlugCalledNumber = string.Format(EventLogResources.DescriptionCorrespondent, ((int)AlarmSystemEventLogPlugCalledNumber.Correspondent8).ToString(CultureInfo.CurrentCulture)); break;
                // The system and service correspondents are not passed through string.Format;
                // their resource texts are used whole, so any placeholder in them would appear
                // literally.
                case AlarmSystemEventLogPlugCalledNumber.CorrespondentSystem: labelPlugCalledNumber = EventLogResources.DescriptionCorrespondentSystem; break;
                case AlarmSystemEventLogPlugCalledNumber.CorrespondentService: labelPlugCalledNumber = EventLogResources.DescriptionCorrespondentService; break;
                // Values without a case give an empty string, as in the event-type conversion.
                default: labelPlugCalledNumber = string.Empty; break;
            }

            return labelPlugCalledNumber;
        }

        /// <summary>
        /// Converts the log event plug call protocol.
        /// </summary>
        /// <param name="plugCallProtocol">The plug call protocol.</param>
        /// <returns></returns>
        private static string ConvertLogEventPlugCallProtocol(AlarmSystemEventLogPlugCallProtocol plugCallProtocol)
        {
            // Assigned on every path below, including default, so the return always has a value.
            string labelPlugCallProtocol;

            // Every listed protocol goes through the same DescriptionPlugCallProtocol format, with
            // the protocol's own resource text inserted as its argument. Only the default branch
            // bypasses the format.
            switch (plugCallProtocol)
            {
                // string.Format uses the resource text as the composite format and the protocol
                // name as argument {0}. A format with no placeholder silently drops the name, and
                // malformed braces in the format throw FormatException at run time.
                case AlarmSystemEventLogPlugCallProtocol.parPROTOC_TT_VOCAL_PARTIC: labelPlugCallProtocol = string.Format(EventLogResources.DescriptionPlugCallProtocol, EventLogResources.PlugCallProtocolPROTOC_TT_VOCAL_PARTIC); break;
                case AlarmSystemEventLogPlugCallProtocol.parPROTOC_TT_VOCAL_SS_TAPER_ETOILE: labelPlugCallProtocol = string.Format(EventLogResources.DescriptionPlugCallProtocol, EventLogResources.PlugCallProtocolPROTOC_TT_VOCAL_SS_TAPER_ETOILE); break;
                case AlarmSystemEventLogPlugCallProtocol.parPROTOC_TT_SMS: labelPlugCallProtocol = string.Format(EventLogResources.DescriptionPlugCallProtocol, EventLogResources.PlugCallProtocolPROTOC_TT_SMS); break;
                case AlarmSystemEventLogPlugCallProtocol.parPROTOC_TT_FSK200: labelPlugCallProtocol = string.Format(EventLogResources.DescriptionPlugCallProtocol, EventLogResources.PlugCallProtocolPROTOC_TT_FSK200); break;
                case AlarmSystemEventLogPlugCallProtocol.parPROTOC_TT_CONTACT_ID: labelPlugCallProtocol = string.Format(EventLogResources.DescriptionPlugCallProtocol, EventLogResources.PlugCallProtocolPROTOC_TT_CONTACT_ID); break;
                case AlarmSystemEventLogPlugCallProtocol.parPROTOC_TT_VIEWCOM_IP: labelPlugCallProtocol = string.Format(EventLogResources.DescriptionPlugCallProtocol, EventLogResources.PlugCallProtocolPROTOC_TT_VIEWCOM_IP); break;
                case AlarmSystemEventLogPlugCallProtocol.parPROTOC_TT_VDS2465: labelPlugCallProtocol = string.Format(EventLogResources.DescriptionPlugCallProtocol, EventLogResources.PlugCallProtocolPROTOC_TT_VDS2465); break;
                case AlarmSystemEventLogPlugCallProtocol.parPROTOC_TT_MMS: labelPlugCallProtocol = string.Format(EventLogResources.DescriptionPlugCallProtocol, EventLogResources.PlugCallProtocolPROTOC_TT_MMS); break;
                // VDS2465, VDS2465_IP and VDS2465_GPRS each have their own case and resource, so
                // variants of one protocol are labelled separately rather than folded into one
                // text.
                case AlarmSystemEventLogPlugCallProtocol.parPROTOC_TT_VDS2465_IP: labelPlugCallProtocol = string.Format(EventLogResources.DescriptionPlugCallProtocol, EventLogResources.PlugCallProtocolPROTOC_TT_VDS2465_IP); break;
                case AlarmSystemEventLogPlugCallProtocol.parPROTOC_TT_VDS2465_GPRS: labelPlugCallProtocol = string.Format(EventLogResources.DescriptionPlugCallProtocol, EventLogResources.PlugCallProtocolPROTOC_TT_VDS2465_GPRS); break;
                case AlarmSystemEventLogPlugCallProtocol.parPROTOC_TT_VDS_SECURIP_IP: labelPlugCallProtocol = string.Format(EventLogResources.DescriptionPlugCallProtocol, EventLogResources.PlugCallProtocolPROTOC_TT_VDS_SECURIP_IP); break;
                case AlarmSystemEventLogPlugCallProtocol.parPROTOC_TT_VDS_SECURIP_GPRS: labelPlugCallProtocol = string.Format(EventLogResources.DescriptionPlugCallProtocol, EventLogResources.PlugCallProtocolPROTOC_TT_VDS_SECURIP_GPRS); break;
                // Unlisted protocol values give string.Empty, not a formatted sentence with an
                // empty protocol name.
                default: labelPlugCallProtocol = string.Empty; break;
            }

            return labelPlugCallProtocol;
        }

        /// <summary>
        /// Converts the log event plug communication result.
        /// </summary>
        /// <param name="plugCommunicationResult">The plug communication result.</param>
        /// <returns></returns>
        private static string ConvertLogEventPlugCommunicationResult(AlarmSystemEventLogPlugCommunicationResult plugCommunicationResult)
        {
            // Assigned on every path below, including default, as in the other converters.
            string labelResultCommunication;
            // Unlike the correspondent and protocol converters, results map straight to resource
            // texts with no format string. Nothing from the enum value reaches the label except
            // the choice of resource.
            switch (plugCommunicationResult)
            {
                // Resource names follow the member names with the app prefix replaced by
                // PlugCommunicationResult. For example, appRESULT_COM_APPEL_ACQUITTE reads
                // PlugCommunicationResultRESULT_COM_APPEL_ACQUITTE.
                case AlarmSystemEventLogPlugCommunicationResult.appRESULT_COM_APPEL_ACQUITTE: labelResultCommunication = EventLogResources.PlugCommunicationResultRESULT_COM_APPEL_ACQUITTE; break;
                case AlarmSystemEventLogPlugCommunicationResult.appRESULT_COM_APPEL_NON_ACQUITTE_CONNEXION_OK: labelResultCommunication = EventLogResources.PlugCommunicationResultRESULT_COM_APPEL_NON_ACQUITTE_CONNEXION_OK; break;
                case AlarmSystemEventLogPlugCommunicationResult.appRESULT_COM_CONNEXION_OCCUPPE: labelResultCommunication = EventLogResources.PlugCommunicationResultRESULT_COM_CONNEXION_OCCUPPE; break;
                case AlarmSystemEventLogPlugCommunicationResult.appRESULT_COM_CONNEXION_SS_REPONSE: labelResultCommunication = EventLogResources.PlugCommunicationResultRESULT_COM_CONNEXION_SS_REPONSE; break;
                case AlarmSystemEventLogPlugCommunicationResult.appRESULT_COM_PB_MEDIA: labelResultCommunication = EventLogResources.PlugCommunicationResultRESULT_COM_PB_MEDIA; break;
                case AlarmSystemEventLogPlugCommunicationResult.appRESULT_COM_APPEL_ANNULE: labelResultCommunication = EventLogResources.PlugCommunicationResultRESULT_COM_APPEL_ANNULE; break;
                // Any other result value, whether a defined member without a case or an undefined
                // integer cast to the enum, gives string.Empty.
                default: labelResultCommunication = string.Empty; break;
            }

            // Returned as the resource text itself, with no trimming or culture-specific
            // formatting applied here.
            return labelResultCommunication;
        }
    }
}
