/*
 * Turns alarm-system event log values into localized display text taken from EventLogResources, as
 * private static helpers of the partial EventLogInformationService. Each converter switches on its
 * enum and returns one resource string, sometimes placed into a description template, and returns
 * String.Empty for any value it does not list. The three event-type converters choose a variant
 * text from a second value (call result, device type or system state) for certain event types. Two
 * of them hand other event types to ConvertLogEventType, while the communication-result converter
 * returns an empty string for event types it does not list. The call-type converter reads flags
 * from a BinaryZoneContainer and builds a comma-separated list of call-type names, clearing the
 * SMSDL flag on the given container before it reads the flags.
 */
using System;
using System.Text;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ServiceLocation;

namespace Braroren.Security.TwinLoad.Core.Services.EventLog
{
    /// <summary>
    /// Event log information service.
    /// </summary>
    public partial class EventLogInformationService : IEventLogInformationService
    {
        #region Convert

        /// <summary>
        /// Converts event log plug media to string value.
        /// </summary>
        /// <param name="plugMedia">The plug media.</param>
        /// <returns>
        /// A String value that represents the event log plug media.
        /// </returns>
        private static String ConvertLogEventPlugMedia(AlarmSystemEventLogPlugMedia plugMedia)
        {
            // Each listed media name is placed into the DescriptionPlugMedia template, so
            // parMEDIA_GSM gives that template with the GSM media text filled into its
            // placeholder.
            switch (plugMedia)
            {
                case AlarmSystemEventLogPlugMedia.parMEDIA_RTC:
                    return String.Format(EventLogResources.DescriptionPlugMedia, EventLogResources.PlugMediaMEDIA_RTC);

                case AlarmSystemEventLogPlugMedia.parMEDIA_GSM:
                    return String.Format(EventLogResources.DescriptionPlugMedia, EventLogResources.PlugMediaMEDIA_GSM);

                case AlarmSystemEventLogPlugMedia.parMEDIA_GPRS:
                    return String.Format(EventLogResources.DescriptionPlugMedia, EventLogResources.PlugMediaMEDIA_GPRS);

                case AlarmSystemEventLogPlugMedia.parMEDIA_ETHERNET:
                    return String.Format(EventLogResources.DescriptionPlugMedia, EventLogResources.PlugMediaMEDIA_ETHERNET);

                // Any other value, including an integer cast to the enum that matches no member,
                // yields an empty string rather than an exception.
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Converts event log plug SIM anomaly to string value.
        /// </summary>
        /// <param name="plugSIMAnomaly">The plug SIM anomaly.</param>
        /// <returns>
        /// A String value that represents the event log plug SIM anomaly.
        /// </returns>
        private static String ConvertLogEventPlugSIMAnomaly(AlarmSystemEventLogPlugSIMAnomaly plugSIMAnomaly)
        {
            // Unlike plug media, SIM anomaly texts are returned directly and not placed into a
            // description template.
            switch (plugSIMAnomaly)
            {
                case AlarmSystemEventLogPlugSIMAnomaly.parDEFAUT_SIM_LOCKED:
                    return EventLogResources.PlugSIMAnomalyDEFAUT_SIM_LOCKED;

                case AlarmSystemEventLogPlugSIMAnomaly.parDEFAUT_SIM_EPUISEE:
                    return EventLogResources.PlugSIMAnomalyDEFAUT_SIM_EPUISEE;

                case AlarmSystemEventLogPlugSIMAnomaly.parDEFAUT_SIM_ABSENTE:
                    return EventLogResources.PlugSIMAnomalyDEFAUT_SIM_ABSENTE;

                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Converts event log system state to string value.
        /// </summary>
        /// <param name="systemState">The system state.</param>
        /// <returns>
        /// A String value that represents the event log system state.
        /// </returns>
        private static String ConvertLogEventSystemState(AlarmSystemEventLogSystemState systemState)
        {
            // Each of the sixteen listed system states maps one to one to its own resource string,
            // with no template formatting.
            switch (systemState)
            {
                case AlarmSystemEventLogSystemState.appCDE_MODE_INSTALLATEUR:
                    return EventLogResources.SystemStateCDE_MODE_INSTALLATEUR;

                case AlarmSystemEventLogSystemState.appCDE_MODE_TEST:
                    return EventLogResources.SystemStateCDE_MODE_TEST;

                case AlarmSystemEventLogSystemState.appCDE_MODE_NORMAL:
                    return EventLogResources.SystemStateCDE_MODE_NORMAL;

                case AlarmSystemEventLogSystemState.appCDE_ARRET_SIGNALISATION:
                    return EventLogResources.SystemStateCDE_ARRET_SIGNALISATION;

                case AlarmSystemEventLogSystemState.appARRET_TOTAL:
                    return EventLogResources.SystemStateARRET_TOTAL;

                case AlarmSystemEventLogSystemState.appCDE_SURVEILLANCE:
                    return EventLogResources.SystemStateCDE_SURVEILLANCE;

                case AlarmSystemEventLogSystemState.appARRET_PARTIEL_ZONE:
                    return EventLogResources.SystemStateARRET_PARTIEL_ZONE;

                case AlarmSystemEventLogSystemState.appANOMALIE_DETECTEE:
                    return EventLogResources.SystemStateANOMALIE_DETECTEE;

                case AlarmSystemEventLogSystemState.appTPO_MTOTALE:
                    return EventLogResources.SystemStateTPO_MTOTALE;

                case AlarmSystemEventLogSystemState.appMARCHE_TOTALE:
                    return EventLogResources.SystemStateMARCHE_TOTALE;

                case AlarmSystemEventLogSystemState.appTPO_MPART1:
                    return EventLogResources.SystemStateTPO_MPART1;

                case AlarmSystemEventLogSystemState.appMARCHE_PARTIEL1:
                    return EventLogResources.SystemStateMARCHE_PARTIEL1;

                case AlarmSystemEventLogSystemState.appTPO_MPART2:
                    return EventLogResources.SystemStateTPO_MPART2;

                case AlarmSystemEventLogSystemState.appMARCHE_PARTIEL2:
                    return EventLogResources.SystemStateMARCHE_PARTIEL2;

                case AlarmSystemEventLogSystemState.appTPO_PARTZ:
                    return EventLogResources.SystemStateTPO_PARTZ;

                case AlarmSystemEventLogSystemState.appMARCHE_PARTIEL_ZONE:
                    return EventLogResources.SystemStateMARCHE_PARTIEL_ZONE;

                // States not listed above, such as values added to the enum later or undefined
                // casts, give an empty string.
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Converts event log timing to string value.
        /// </summary>
        /// <param name="timing">The timing.</param>
        /// <returns>
        /// A String value that represents the event log timing.
        /// </returns>
        private static String ConvertLogEventTiming(AlarmSystemEventLogTiming timing)
        {
            // Only Beginning and End have texts, and every other timing value yields an empty
            // string.
            switch (timing)
            {
                case AlarmSystemEventLogTiming.Beginning:
                    return EventLogResources.TimingBeginning;

                case AlarmSystemEventLogTiming.End:
                    return EventLogResources.TimingEnd;

                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Converts event log event type for communication result to string value.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="plugCommunicationResult">The communication result.</param>
        /// <returns>
        /// A String value that represents the event log event type for communication result.
        /// </returns>
        private static String ConvertLogEventTypeForCommunicationResult(AlarmSystemEventLogEventType eventType, AlarmSystemEventLogPlugCommunicationResult plugCommunicationResult)
        {
            // At most one string is appended in any branch, so the result is exactly that string,
            // or empty for event types that are not listed.
            StringBuilder stringBuilder = new StringBuilder();

            switch (eventType)
            {
                // All of these event types get the generic text from ConvertLogEventType, and the
                // communication result is ignored. This includes jdbINFO_CHANGEMENT_MODE and
                // jdbINFO_ACCES_TELEGESTION, which here do not get the mode or management variants
                // built by the sibling converters.
                case AlarmSystemEventLogEventType.MISE_EN_MODE_INSTALLATEUR:
                case AlarmSystemEventLogEventType.SORTIE_MODE_INSTALLATEUR:
                case AlarmSystemEventLogEventType.BASCULEMENT_PLATINE_CPU_DISPOSITIFS_PERIPHERIQUES:
                case AlarmSystemEventLogEventType.MISE_EN_MODE_TEST:
                case AlarmSystemEventLogEventType.SORTIE_MODE_TEST:
                case AlarmSystemEventLogEventType.TEST_TELESURVEILLANCE:
                case AlarmSystemEventLogEventType.TEST_TELESURVEILLANCE_OK:
                case AlarmSystemEventLogEventType.TEST_TELESURVEILLANCE_KO:
                case AlarmSystemEventLogEventType.TEST_TELEGESTION:
                case AlarmSystemEventLogEventType.INFO_TELEGESTION_REALISEE:
                case AlarmSystemEventLogEventType.CHARGEUR_EN_MARCHE:
                case AlarmSystemEventLogEventType.CHARGEUR_A_L_ARRET:
                case AlarmSystemEventLogEventType.SYNCHRONISATION_HEURE_SYSTEME:
                case AlarmSystemEventLogEventType.SORTIE_DE_PILE:
                case AlarmSystemEventLogEventType.RETOUR_DE_PILE:
                case AlarmSystemEventLogEventType.INFO_MAINTENANCE_A_FAIRE:
                case AlarmSystemEventLogEventType.REINITIALISATION_MOT_DE_PASSE_TOUS_PROFILS:
                case AlarmSystemEventLogEventType.DEBUT_FORCAGE_TRANSMISSION:
                case AlarmSystemEventLogEventType.FIN_FORCAGE_TRANSMISSION:
                case AlarmSystemEventLogEventType.REINITIALISATION_COMPTE_UTILISATEUR:
                case AlarmSystemEventLogEventType.TEST_ETHERNET:
                case AlarmSystemEventLogEventType.INFO_TELEGESTION_READY_FOR_RECEPTION:
                case AlarmSystemEventLogEventType.INFO_TELEGESTION_READY_FOR_TRANSMISSION:
                case AlarmSystemEventLogEventType.DEBUT_FORCAGE_DATE_HEURE:
                case AlarmSystemEventLogEventType.FIN_FORCAGE_DATE_HEURE:
                case AlarmSystemEventLogEventType.DEBUT_FORCAGE_TELEPHONE_RTC:
                case AlarmSystemEventLogEventType.FIN_FORCAGE_TELEPHONE_RTC:
                case AlarmSystemEventLogEventType.DEBUT_FORCAGE_TELEPHONE_GSM:
                case AlarmSystemEventLogEventType.FIN_FORCAGE_TELEPHONE_GSM:
                case AlarmSystemEventLogEventType.DEBUT_FORCAGE_APN_GPRS:
                case AlarmSystemEventLogEventType.FIN_FORCAGE_APN_GPRS:
                case AlarmSystemEventLogEventType.DEBUT_FORCAGE_ADRESSE_IP:
                case AlarmSystemEventLogEventType.FIN_FORCAGE_ADRESSE_IP:
                case AlarmSystemEventLogEventType.DEBUT_FORCAGE_URL:
                case AlarmSystemEventLogEventType.FIN_FORCAGE_URL:
                case AlarmSystemEventLogEventType.DEBUT_FORCAGE_TELEPHONE_TSEP:
                case AlarmSystemEventLogEventType.FIN_FORCAGE_TELEPHONE_TSEP:
                case AlarmSystemEventLogEventType.DEBUT_FORCAGE_ORDRE_TELEPHONE_RTC:
                case AlarmSystemEventLogEventType.FIN_FORCAGE_ORDRE_TELEPHONE_RTC:
                case AlarmSystemEventLogEventType.DEBUT_FORCAGE_ORDRE_TELEPHONE_GSM:
                case AlarmSystemEventLogEventType.FIN_FORCAGE_ORDRE_TELEPHONE_GSM:
                case AlarmSystemEventLogEventType.DEBUT_FORCAGE_ORDRE_TELEPHONE_TSEP:
                case AlarmSystemEventLogEventType.FIN_FORCAGE_ORDRE_TELEPHONE_TSEP:
                case AlarmSystemEventLogEventType.TEST_COMMUNICATION:
                case AlarmSystemEventLogEventType.TEST_CARTE_SIM:
                case AlarmSystemEventLogEventType.DEBUT_FORCAGE_PARAMETRE_DATE_HEURE:
                case AlarmSystemEventLogEventType.FIN_FORCAGE_PARAMETRE_DATE_HEURE:
                case AlarmSystemEventLogEventType.jdbINFO_CHANGEMENT_MODE:
                case AlarmSystemEventLogEventType.jdbINFO_ACCES_TELEGESTION:
                    stringBuilder.Append(ConvertLogEventType(eventType));
                    break;
                // Only appRESULT_COM_APPEL_ACQUITTE counts as success. Every other result value
                // gives the failure text, including values that describe other non-acknowledged
                // outcomes.
                case AlarmSystemEventLogEventType.jdbINFO_RAPPORT_COMMUNICATION:
                    stringBuilder.Append(plugCommunicationResult == AlarmSystemEventLogPlugCommunicationResult.appRESULT_COM_APPEL_ACQUITTE
                                         ? EventLogResources.EventTypeINFO_RAPPORT_COMMUNICATION_SuccessPlugCommunicationResult
                                         : EventLogResources.EventTypeINFO_RAPPORT_COMMUNICATION_FailurePlugCommunicationResult);
                    break;
                // This uses the same success rule as the plain communication report, but with the
                // TTSEP-specific success and failure texts.
                case AlarmSystemEventLogEventType.jdbINFO_RAPPORT_COMMUNICATION_TTSEP:
                    stringBuilder.Append(plugCommunicationResult == AlarmSystemEventLogPlugCommunicationResult.appRESULT_COM_APPEL_ACQUITTE
                                         ? EventLogResources.EventTypeINFO_RAPPORT_COMMUNICATION_TTSEP_SuccessPlugCommunicationResult
                                         : EventLogResources.EventTypeINFO_RAPPORT_COMMUNICATION_TTSEP_FailurePlugCommunicationResult);
                    break;
                // Event types missing from both lists give an empty string here. The
                // management-access and mode-switching converters instead fall back to
                // ConvertLogEventType for such types.
                default:
                    stringBuilder.Append(String.Empty);
                    break;
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Converts event log event type for management access to string value.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="deviceType">The device type.</param>
        /// <returns>
        /// A String value that represents the event log event type for management access.
        /// </returns>
        private static String ConvertLogEventTypeForManagementAccess(AlarmSystemEventLogEventType eventType, AlarmSystemEventLogDeviceType deviceType)
        {
            // Only the management-access event is treated specially, and every other event type is
            // handed to ConvertLogEventType unchanged.
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.jdbINFO_ACCES_TELEGESTION:
                    // The device type decides between local and remote access. Menu and USB
                    // interface devices count as local management, while RTC, GSM, Ethernet and
                    // TSEP_RTC count as telemanagement.
                    switch (deviceType)
                    {
                        case AlarmSystemEventLogDeviceType.MENU_DEFAUT:
                        case AlarmSystemEventLogDeviceType.USB_INTERFACE_HOMME_MACHINE:
                            return EventLogResources.EventTypeINFO_ACCES_TELEGESTION_LocalManagement;

                        case AlarmSystemEventLogDeviceType.RTC:
                        case AlarmSystemEventLogDeviceType.GSM:
                        case AlarmSystemEventLogDeviceType.ETHERNET:
                        case AlarmSystemEventLogDeviceType.TSEP_RTC:
                            return EventLogResources.EventTypeINFO_ACCES_TELEGESTION_Telemanagement;
                    }
                    // A device type outside both groups leaves the switch here and reaches the
                    // final return, so the management-access event then yields an empty string.
                    break;

                // Every event type except jdbINFO_ACCES_TELEGESTION returns the generic text,
                // whatever the device type.
                default:
                    return ConvertLogEventType(eventType);
            }

            return String.Empty;
        }

        /// <summary>
        /// Converts event log event type for mode switching to string value.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="systemState">The system state.</param>
        /// <returns>
        /// A String value that represents the event log event type for mode switching.
        /// </returns>
        private static String ConvertLogEventTypeForModeSwitching(AlarmSystemEventLogEventType eventType, AlarmSystemEventLogSystemState systemState)
        {
            // Only jdbINFO_CHANGEMENT_MODE depends on the system state, and every other event type
            // gets the generic ConvertLogEventType text.
            switch (eventType)
            {
                case AlarmSystemEventLogEventType.jdbINFO_CHANGEMENT_MODE:
                    switch (systemState)
                    {
                        // The three CDE_MODE states select the Mode text. Every other state,
                        // including values not defined in the enum, selects the State text, so
                        // this inner switch never yields an empty string.
                        case AlarmSystemEventLogSystemState.appCDE_MODE_INSTALLATEUR:
                        case AlarmSystemEventLogSystemState.appCDE_MODE_TEST:
                        case AlarmSystemEventLogSystemState.appCDE_MODE_NORMAL:
                            // changement mode posé/reset
                            return EventLogResources.EventTypeINFO_CHANGEMENT_MODE_Mode;

                        default:
                            // changement état système: le mode est inchangé
                            return EventLogResources.EventTypeINFO_CHANGEMENT_MODE_State;
                    }

                // Every other event type is delegated unchanged, so the system state has no effect
                // on its text.
                default:
                    return ConvertLogEventType(eventType);
            }
        }

        /// <summary>
        /// Converts event log plug call type to string value.
        /// </summary>
        /// <param name="plugCallType">The plug call type.</param>
        /// <returns>
        /// A String value that represents the event log plug call type.
        /// </returns>
        private static String ConvertLogEventPlugCallType(BinaryZoneContainer plugCallType)
        {
            // The builder starts empty, and isFirst is set to true only after the first name has
            // been written. Each later name is then prefixed with a comma instead of going through
            // the template.
            StringBuilder stringBuilder = new StringBuilder(String.Empty);
            Boolean isFirst = false;

            // A null container skips all work and yields an empty string.
            if (plugCallType != null)
            {
                // The SMSDL flag is cleared on the container passed in, before the loop, so SMSDL
                // is never listed. The cleared flag also stays cleared in that container after
                // this method returns.
                if (plugCallType.GetValue((Byte)AlarmSystemEventLogPlugCallType.SMSDL))
                {
                    plugCallType.SetValue((Byte)AlarmSystemEventLogPlugCallType.SMSDL, false);
                }

                // Enum.GetValues returns members in ascending order of their underlying value, so
                // names appear in that order. Each member is cast to Byte and used as the flag
                // index to read.
                foreach (AlarmSystemEventLogPlugCallType plugCallTypeEnum in Enum.GetValues(typeof(AlarmSystemEventLogPlugCallType)))
                {
                    // Only members whose flag is set add text, so a container with no set flags
                    // (or only SMSDL set) gives an empty string.
                    if (plugCallType.GetValue((Byte)plugCallTypeEnum))
                    {
                        // For example, with flags set for members A and B, the first pass writes
                        // DescriptionPlugCallType formatted with "a". The second pass appends ",
                        // b" after the whole formatted template, not inside it.
                        if (isFirst)
                        {
                            stringBuilder.Append(", ");
                            stringBuilder.Append(ConvertLogEventPlugCallTypeName(plugCallTypeEnum).ToLower());
                        }
                        else
                        {
                            // Only the first name passes through the DescriptionPlugCallType
                            // template, and every name is lowercased with the current culture.
                            stringBuilder.Append(String.Format(EventLogResources.DescriptionPlugCallType, ConvertLogEventPlugCallTypeName(plugCallTypeEnum).ToLower()));

                            isFirst = true;
                        }
                    }
                }
            }

            // The result is empty when the container is null or when no listed flag other than
            // SMSDL is set.
            return stringBuilder.ToString();
        }

        #endregion
    }
}
