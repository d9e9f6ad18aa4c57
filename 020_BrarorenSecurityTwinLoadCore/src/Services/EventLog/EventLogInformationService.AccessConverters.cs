/*
 * Turns the enumerated fields of alarm-system event log entries into localized display text taken
 * from EventLogResources: access code numbers, access identifiers and their actions, access type,
 * appearance, forced-arming conditions, detector envelope and detector type. Each method is a
 * private static switch that picks one resource string per listed enum value and shares no state
 * with the others, so they can be called in any order. Most fall back to string.Empty for values
 * they don't list; the two access-code converters instead hand unlisted codes to
 * ConvertLogEventAccessCodeNumber. Several identifier variants insert a service code number into a
 * resource format string, rendering the number with the invariant culture.
 */
namespace Braroren.Security.TwinLoad.Core.Services.EventLog
{
    using global::System;
    using global::System.Globalization;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog;
    using Braroren.Security.TwinLoad.Localization;

    /// <summary>
    /// Provides information service for event.
    /// </summary>
    public partial class EventLogInformationService : IEventLogInformationService
    {
        /// <summary>
        /// Converts the argument event log access code number for management access.
        /// </summary>
        /// <param name="accessCodeNumber">The access code number.</param>
        /// <param name="appearance">The appearance.</param>
        /// <returns>Log event access code number as string.</returns>
        private static string ConvertLogEventAccessCodeNumberForManagementAccess(AlarmSystemEventLogAccessCodeNumber accessCodeNumber, AlarmSystemEventLogAppearance appearance)
        {
            // Every branch of the switch below assigns this variable, which is why it can be
            // declared without a value and still be read at the return.
            string accessCodeNumberDescriptionAsString;
            // Three codes get management-access wording, and the rest take the general path in the
            // default branch, so adding a code here changes only that code's text.
            switch (accessCodeNumber)
            {
                // These three cases share one template, DescriptionAccessCodeNumber, used as a
                // composite format string whose single argument is the management-access label for
                // that code.
                case AlarmSystemEventLogAccessCodeNumber.appCODE_MAITRE:
                    accessCodeNumberDescriptionAsString = string.Format(EventLogResources.DescriptionAccessCodeNumber, EventLogResources.appCODE_MAITRE_ForManagementAccess);
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_INSTALLATEUR:
                    accessCodeNumberDescriptionAsString = string.Format(EventLogResources.DescriptionAccessCodeNumber, EventLogResources.appCODE_INSTALLATEUR_ForManagementAccess);
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_TELESURVEILLEUR:
                    accessCodeNumberDescriptionAsString = string.Format(EventLogResources.DescriptionAccessCodeNumber, EventLogResources.appCODE_TELESURVEILLEUR_ForManagementAccess);
                    break;
                // Codes not listed above go to ConvertLogEventAccessCodeNumber, with one exception
                // checked first. Example: appCODE_INCONNU on an Appearance event is converted
                // normally, while appCODE_INCONNU on a Disappearance event yields an empty string.
                // A known code such as appCODE_MAITRE never reaches this branch, whatever its
                // appearance.
                default:
                    // Both parts of the condition must hold to produce the empty string, so any
                    // other code on a Disappearance event still gets the general text.
                    accessCodeNumberDescriptionAsString = (appearance == AlarmSystemEventLogAppearance.Disappearance) && (accessCodeNumber == AlarmSystemEventLogAccessCodeNumber.appCODE_INCONNU) ? string.Empty : ConvertLogEventAccessCodeNumber(accessCodeNumber);
                    break;
            }

            // An empty result here comes either from the unknown-code disappearance case or from
            // whatever the general converter returns.
            return accessCodeNumberDescriptionAsString;
        }

        /// <summary>
        /// Converts the argument event log access code number for new time.
        /// </summary>
        /// <param name="accessCodeNumber">The access code number.</param>
        /// <returns>Log event access code number as string.</returns>
        private static string ConvertLogEventAccessCodeNumberForNewTime(AlarmSystemEventLogAccessCodeNumber accessCodeNumber)
        {
            // Only the unknown code has wording specific to time changes. Every other code,
            // including the three given management wording above, goes through the general
            // converter unchanged.
            string accessCodeNumberDescriptionAsString;
            // The comparison is an exact enum match, so any other value, even one outside the
            // declared members, takes the else branch.
            if (accessCodeNumber == AlarmSystemEventLogAccessCodeNumber.appCODE_INCONNU)
            {
                accessCodeNumberDescriptionAsString = EventLogResources.AccessCodeNumberCODE_INCONNU_ForNewTime;
            }
            else
            {
                // Delegating keeps new-time text for known codes identical to the text used
                // elsewhere through ConvertLogEventAccessCodeNumber.
                accessCodeNumberDescriptionAsString = ConvertLogEventAccessCodeNumber(accessCodeNumber);
            }

            return accessCodeNumberDescriptionAsString;
        }

        /// <summary>
        /// Converts the argument event log access ident.
        /// </summary>
        /// <param name="accessIdent">The access identifier.</param>
        /// <returns>Log event access access ident as string.</returns>
        private static string ConvertLogEventAccessIdent(AlarmSystemEventLogAccessIdent accessIdent)
        {
            // This is the plain identifier mapping, used without a service code number. Service
            // and badge accesses get generic labels here instead of the numbered templates used by
            // the variants below.
            string accessIdentAsString;
            // Seven identifiers are listed, each mapped to the resource with the matching suffix.
            // Any other value falls to the default branch and yields an empty string rather than
            // an exception.
            switch (accessIdent)
            {
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_MAITRE:
                    accessIdentAsString = EventLogResources.AccessIdentACCES_MAITRE;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_INSTALLATEUR:
                    accessIdentAsString = EventLogResources.AccessIdentACCES_INSTALLATEUR;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_TELESURVEILLEUR1:
                    accessIdentAsString = EventLogResources.AccessIdentACCES_TELESURVEILLEUR1;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_SERVICE:
                    accessIdentAsString = EventLogResources.AccessIdentACCES_SERVICE;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_BADGE:
                    accessIdentAsString = EventLogResources.AccessIdentACCES_BADGE;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_VIDEOS:
                    accessIdentAsString = EventLogResources.AccessIdentACCES_VIDEOS;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_INCONNU:
                    accessIdentAsString = EventLogResources.AccessIdentACCES_INCONNU;
                    break;
                default:
                    // An empty string lets callers join this result into a larger description
                    // without a null check.
                    accessIdentAsString = string.Empty;
                    break;
            }

            return accessIdentAsString;
        }

        /// <summary>
        /// Converts the argument event log access ident for service code number.
        /// </summary>
        /// <param name="accessIdent">The access identifier.</param>
        /// <param name="serviceCodeNumber">The service code number.</param>
        /// <returns>Log event access access ident as string.</returns>
        private static string ConvertLogEventAccessIdentForServiceCodeNumber(AlarmSystemEventLogAccessIdent accessIdent, byte serviceCodeNumber)
        {
            // Identical to ConvertLogEventAccessIdent except for the service and badge cases,
            // which embed serviceCodeNumber. For the other identifiers the number is ignored.
            string accessIdentAsString;
            switch (accessIdent)
            {
                // Master, installer, remote-monitoring and video identifiers keep the same labels
                // as the plain mapping, so the service code number has no effect on them.
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_MAITRE:
                    accessIdentAsString = EventLogResources.AccessIdentACCES_MAITRE;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_INSTALLATEUR:
                    accessIdentAsString = EventLogResources.AccessIdentACCES_INSTALLATEUR;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_TELESURVEILLEUR1:
                    accessIdentAsString = EventLogResources.AccessIdentACCES_TELESURVEILLEUR1;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_VIDEOS:
                    accessIdentAsString = EventLogResources.AccessIdentACCES_VIDEOS;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_SERVICE:
                    // The byte is rendered with the invariant culture, giving plain digits
                    // whatever the thread culture. Example: serviceCodeNumber 12 becomes "12" and
                    // is passed as the single format argument of the service template. The whole
                    // byte range 0 to 255 is accepted and nothing validates it here.
                    accessIdentAsString = string.Format(EventLogResources.AccessIdentACCES_SERVICE_ServiceCodeNumber, serviceCodeNumber.ToString(CultureInfo.InvariantCulture));
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_BADGE:
                    // Badge accesses use their own template but receive the same number, formatted
                    // the same way as in the service case.
                    accessIdentAsString = string.Format(EventLogResources.AccessIdentACCES_BADGE_ServiceCodeNumber, serviceCodeNumber.ToString(CultureInfo.InvariantCulture));
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_INCONNU:
                    // The unknown identifier keeps its fixed label, and the number is not shown
                    // for it.
                    accessIdentAsString = EventLogResources.AccessIdentACCES_INCONNU;
                    break;
                default:
                    accessIdentAsString = string.Empty;
                    break;
            }

            return accessIdentAsString;
        }

        /// <summary>
        /// Converts the argument event log access ident for service code number for access modification.
        /// </summary>
        /// <param name="accessIdent">The access ident.</param>
        /// <param name="serviceCodeNumber">The service code number.</param>
        /// <returns>Log event access access ident as string.</returns>
        private static string ConvertLogEventAccessIdentForServiceCodeNumberForAccessModification(AlarmSystemEventLogAccessIdent accessIdent, byte serviceCodeNumber)
        {
            // Differs from ConvertLogEventAccessIdentForServiceCodeNumber only in the service
            // case, which uses the access-modification template. The badge case deliberately
            // reuses AccessIdentACCES_BADGE_ServiceCodeNumber, so editing that resource changes
            // both methods.
            string accessIdentAsString;
            switch (accessIdent)
            {
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_MAITRE:
                    accessIdentAsString = EventLogResources.AccessIdentACCES_MAITRE;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_INSTALLATEUR:
                    accessIdentAsString = EventLogResources.AccessIdentACCES_INSTALLATEUR;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_TELESURVEILLEUR1:
                    accessIdentAsString = EventLogResources.AccessIdentACCES_TELESURVEILLEUR1;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_VIDEOS:
                    accessIdentAsString = EventLogResources.AccessIdentACCES_VIDEOS;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_SERVICE:
                    // Only this case selects
                    // AccessIdentACCES_SERVICE_ServiceCodeNumberAccessModification. As above, the
                    // number is formatted with the invariant culture before insertion.
                    accessIdentAsString = string.Format(EventLogResources.AccessIdentACCES_SERVICE_ServiceCodeNumberAccessModification, serviceCodeNumber.ToString(CultureInfo.InvariantCulture));
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_BADGE:
                    // This shares its template with the non-modification variant, so badge text is
                    // the same whether or not the event is an access modification.
                    accessIdentAsString = string.Format(EventLogResources.AccessIdentACCES_BADGE_ServiceCodeNumber, serviceCodeNumber.ToString(CultureInfo.InvariantCulture));
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_INCONNU:
                    accessIdentAsString = EventLogResources.AccessIdentACCES_INCONNU;
                    break;
                default:
                    // Identifiers outside the seven listed cases give an empty string here as in
                    // the other identifier converters.
                    accessIdentAsString = string.Empty;
                    break;
            }

            return accessIdentAsString;
        }

        /// <summary>
        /// Converts the argument event log access ident for service code number edited.
        /// </summary>
        /// <param name="accessIdentEdited">The access ident edited.</param>
        /// <param name="serviceCodeNumber">The service code number.</param>
        /// <returns>Log event access access ident as string.</returns>
        private static string ConvertLogEventAccessIdentForServiceCodeNumberEdited(AlarmSystemEventLogAccessIdent accessIdentEdited, byte serviceCodeNumber)
        {
            // Produces the "edited" form of the identifier text. Unlike the two previous variants,
            // every listed identifier, including the unknown one, gets a distinct _Edited resource
            // rather than the plain label.
            string accessIdentEditedAsString;
            switch (accessIdentEdited)
            {
                // Fixed identifiers map directly to their _Edited resources and ignore
                // serviceCodeNumber.
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_MAITRE:
                    accessIdentEditedAsString = EventLogResources.AccessIdentACCES_MAITRE_Edited;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_INSTALLATEUR:
                    accessIdentEditedAsString = EventLogResources.AccessIdentACCES_INSTALLATEUR_Edited;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_TELESURVEILLEUR1:
                    accessIdentEditedAsString = EventLogResources.AccessIdentACCES_TELESURVEILLEUR1_Edited;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_VIDEOS:
                    accessIdentEditedAsString = EventLogResources.AccessIdentACCES_VIDEOS_Edited;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_SERVICE:
                    // Service and badge each use their own edited template with the number
                    // inserted. Example: a badge edit with serviceCodeNumber 3 formats
                    // AccessIdentACCES_BADGE_ServiceCodeNumberEdited with "3".
                    accessIdentEditedAsString = string.Format(EventLogResources.AccessIdentACCES_SERVICE_ServiceCodeNumberEdited, serviceCodeNumber.ToString(CultureInfo.InvariantCulture));
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_BADGE:
                    accessIdentEditedAsString = string.Format(EventLogResources.AccessIdentACCES_BADGE_ServiceCodeNumberEdited, serviceCodeNumber.ToString(CultureInfo.InvariantCulture));
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_INCONNU:
                    // The unknown identifier also has edited wording, where the plain mappings use
                    // AccessIdentACCES_INCONNU.
                    accessIdentEditedAsString = EventLogResources.AccessIdentACCES_INCONNU_Edited;
                    break;
                default:
                    // Values outside the listed cases give an empty string, matching the other
                    // converters.
                    accessIdentEditedAsString = string.Empty;
                    break;
            }

            return accessIdentEditedAsString;
        }

        /// <summary>
        /// Converts the argument event log access identifier action.
        /// </summary>
        /// <param name="accessIdentAction">The access identifier action.</param>
        /// <param name="accessIdent">The access ident.</param>
        /// <returns>Log event access Ident Action as string.</returns>
        private static string ConvertLogEventAccessIdentAction(AlarmSystemEventLogAccessIdentAction accessIdentAction, AlarmSystemEventLogAccessIdent accessIdent)
        {
            // Works in two stages: the first switch picks the reset label for the identifier, and
            // the second picks the text for the action. The identifier only matters when the
            // action is appIDENT_ACCES_RAZ.
            string accessIdentActionAsString;
            // The reset label is always computed, even when the action is not a reset. It is only
            // a resource lookup, so nothing else happens before the second switch.
            string razAccessIdentActionAsString;
            // Master, installer, service and badge identifiers have dedicated reset wording.
            // Remote monitoring, video, unknown and any other identifier share the generic
            // AccessIdentActionACCES_RAZ text.
            switch (accessIdent)
            {
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_MAITRE:
                    razAccessIdentActionAsString = EventLogResources.AccessIdentActionACCES_RAZ_MAITRE;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_INSTALLATEUR:
                    razAccessIdentActionAsString = EventLogResources.AccessIdentActionACCES_RAZ_INSTALLATEUR;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_SERVICE:
                    razAccessIdentActionAsString = EventLogResources.AccessIdentActionACCES_RAZ_SERVICE;
                    break;
                case AlarmSystemEventLogAccessIdent.appIDENT_ACCES_BADGE:
                    razAccessIdentActionAsString = EventLogResources.AccessIdentActionACCES_RAZ_BADGE;
                    break;
                default:
                    // The default here returns a real label, not an empty string, so a reset
                    // action always produces text whatever the identifier.
                    razAccessIdentActionAsString = EventLogResources.AccessIdentActionACCES_RAZ;
                    break;
            }

            // Example: action appIDENT_ACCES_RAZ with identifier appIDENT_ACCES_BADGE gives
            // AccessIdentActionACCES_RAZ_BADGE. Action appIDENT_ACCES_AJOUTER with the same
            // identifier gives AccessIdentActionACCES_AJOUTER, and the identifier is ignored.
            switch (accessIdentAction)
            {
                case AlarmSystemEventLogAccessIdentAction.appIDENT_ACCES_SUPPRIMER:
                    accessIdentActionAsString = EventLogResources.AccessIdentActionACCES_SUPPRIMER;
                    break;
                case AlarmSystemEventLogAccessIdentAction.appIDENT_ACCES_AJOUTER:
                    accessIdentActionAsString = EventLogResources.AccessIdentActionACCES_AJOUTER;
                    break;
                case AlarmSystemEventLogAccessIdentAction.appIDENT_ACCES_MODIFIER:
                    accessIdentActionAsString = EventLogResources.AccessIdentActionACCES_MODIFIER;
                    break;
                case AlarmSystemEventLogAccessIdentAction.appIDENT_ACCES_RAZ:
                    // This is the only place the result of the first switch is used.
                    accessIdentActionAsString = razAccessIdentActionAsString;
                    break;
                default:
                    // An unknown action yields an empty string even though a reset label was
                    // prepared for the identifier.
                    accessIdentActionAsString = string.Empty;
                    break;
            }

            return accessIdentActionAsString;
        }

        /// <summary>
        /// Converts the argument event log access type.
        /// </summary>
        /// <param name="accessType">Type of the access.</param>
        /// <returns>Log event access type as string.</returns>
        private static string ConvertLogEventAccessType(AlarmSystemEventLogAccessType accessType)
        {
            // Only Local and Distant are mapped, and any other value, including an undeclared
            // numeric value cast to the enum, yields an empty string.
            string accessTypeAsString;
            switch (accessType)
            {
                case AlarmSystemEventLogAccessType.Local:
                    accessTypeAsString = EventLogResources.AccessTypeLocal;
                    break;
                case AlarmSystemEventLogAccessType.Distant:
                    accessTypeAsString = EventLogResources.AccessTypeDistant;
                    break;
                default:
                    accessTypeAsString = string.Empty;
                    break;
            }

            return accessTypeAsString;
        }

        /// <summary>
        /// Converts the argument event log appearance.
        /// </summary>
        /// <param name="appearance">The appearance.</param>
        /// <returns>Log event appearance as string.</returns>
        private static string ConvertLogEventAppearance(AlarmSystemEventLogAppearance appearance)
        {
            // Gives the general appearance wording. ConvertLogEventAppearanceForManagementAccess
            // renders the same two values as timing words instead.
            string appearanceAsString;
            switch (appearance) 
            { 
                case AlarmSystemEventLogAppearance.Disappearance:
                    appearanceAsString = EventLogResources.AppearanceDisappearance;
                    break;
                case AlarmSystemEventLogAppearance.Appearance:
                    appearanceAsString = EventLogResources.AppearanceAppearance;
                    break;
                default:
                    // Values other than the two declared states produce an empty string, which
                    // callers can concatenate without special handling.
                    appearanceAsString = string.Empty;
                    break;
            }

            return appearanceAsString;
        }

        /// <summary>
        /// Converts the argument event log appearance for management access.
        /// </summary>
        /// <param name="appearance">The appearance.</param>
        /// <returns>Log event appearance as string.</returns>
        private static string ConvertLogEventAppearanceForManagementAccess(AlarmSystemEventLogAppearance appearance)
        {
            // For management-access events an appearance is shown as the start of a period and a
            // disappearance as its end. This pairs with
            // ConvertLogEventAccessCodeNumberForManagementAccess, which also depends on the
            // appearance.
            string appearanceAsString;
            switch (appearance)
            {
                case AlarmSystemEventLogAppearance.Disappearance:
                    // Disappearance is rendered as the end of the period, the same state that,
                    // with an unknown code, blanks the code text in the management-access
                    // converter.
                    appearanceAsString = EventLogResources.TimingEnd;
                    break;
                case AlarmSystemEventLogAppearance.Appearance:
                    appearanceAsString = EventLogResources.TimingBeginning;
                    break;
                default:
                    // Any undeclared appearance value yields an empty string rather than a default
                    // timing word.
                    appearanceAsString = string.Empty;
                    break;
            }

            return appearanceAsString;
        }

        /// <summary>
        /// Converts the argument event log armed forced condition.
        /// </summary>
        /// <param name="armedForcedCondition">The armed forced condition.</param>
        /// <returns>Log event armed forced condition as string.</returns>
        private static string ConvertLogEventArmedForcedCondition(AlarmSystemEventLogArmedForcedCondition armedForcedCondition)
        {
            // Each of the eight listed conditions selects one resource string as written in its
            // case, so changing a label means editing the resource named in that case. Unlisted
            // conditions give an empty string.
            string armedForcedConditionAsString;
            switch (armedForcedCondition)
            {
                case AlarmSystemEventLogArmedForcedCondition.appAnomalie_Autre:
                    armedForcedConditionAsString = EventLogResources.ArmedForcedConditionAnomalie_Autre;
                    break;
                case AlarmSystemEventLogArmedForcedCondition.appIssueOuverte:
                    armedForcedConditionAsString = EventLogResources.ArmedForcedConditionIssueOuverte;
                    break;
                case AlarmSystemEventLogArmedForcedCondition.appAnomalieTensionPrincipale:
                    armedForcedConditionAsString = EventLogResources.ArmedForcedConditionAnomalieTensionPrincipale;
                    break;
                case AlarmSystemEventLogArmedForcedCondition.appAnomalieTensionSecondaire:
                    armedForcedConditionAsString = EventLogResources.ArmedForcedConditionAnomalieTensionSecondaire;
                    break;
                case AlarmSystemEventLogArmedForcedCondition.appAnomalieDefautAutoprotection:
                    armedForcedConditionAsString = EventLogResources.ArmedForcedConditionAnomalieAutosurveillance;
                    break;
                case AlarmSystemEventLogArmedForcedCondition.appAnomalieDefautMedia:
                    armedForcedConditionAsString = EventLogResources.ArmedForcedConditionAnomalieDefautMedia;
                    break;
                case AlarmSystemEventLogArmedForcedCondition.appAnomalieAutosurveillance:
                    armedForcedConditionAsString = EventLogResources.ArmedForcedConditionAnomalieDefautAutoprotection;
                    break;
                case AlarmSystemEventLogArmedForcedCondition.appAnomalieDefautRadio:
                    armedForcedConditionAsString = EventLogResources.ArmedForcedConditionAnomalieDefautRadio;
                    break;
                default:
                    armedForcedConditionAsString = string.Empty;
                    break;
            }

            return armedForcedConditionAsString;
        }

        /// <summary>
        /// Converts the argument event log detector envelope number.
        /// </summary>
        /// <param name="detectorEnvelopeNumber">The detector envelope number.</param>
        /// <returns>Log event detector envelope number as string.</returns>
        private static string ConvertLogEventDetectorEnvelopeNumber(AlarmSystemEventLogDetectorEnvelopeNumber detectorEnvelopeNumber)
        {
            // Five envelope values are mapped. appENVELOPPE_INDEFINIE has its own displayed text,
            // which is distinct from the empty string returned for values not listed.
            string detectorEnvelopeNumberAsString;
            switch (detectorEnvelopeNumber)
            {
                case AlarmSystemEventLogDetectorEnvelopeNumber.appENVELOPPE_INDEFINIE:
                    detectorEnvelopeNumberAsString = EventLogResources.DetectorEnvelopeNumberENVELOPPE_INDEFINIE;
                    break;
                case AlarmSystemEventLogDetectorEnvelopeNumber.appENVELOPPE_DETECTION_PERIMETRIQUE:
                    detectorEnvelopeNumberAsString = EventLogResources.DetectorEnvelopeNumberENVELOPPE_DETECTION_PERIMETRIQUE;
                    break;
                case AlarmSystemEventLogDetectorEnvelopeNumber.appENVELOPPE_DETECTION_PERIPHERIQUE:
                    detectorEnvelopeNumberAsString = EventLogResources.DetectorEnvelopeNumberENVELOPPE_DETECTION_PERIPHERIQUE;
                    break;
                case AlarmSystemEventLogDetectorEnvelopeNumber.appENVELOPPE_DETECTION_PROCHE:
                    detectorEnvelopeNumberAsString = EventLogResources.DetectorEnvelopeNumberENVELOPPE_DETECTION_PROCHE;
                    break;
                case AlarmSystemEventLogDetectorEnvelopeNumber.appENVELOPPE_DETECTION_LOINTAINE:
                    // This case reads the resource exactly as it is named, so a rename in
                    // EventLogResources must be matched here or the build fails.
                    detectorEnvelopeNumberAsString = EventLogResources.DetectorEnvelopeNumberNVELOPPE_DETECTION_LOINTAINE;
                    break;
                default:
                    // The empty fallback means an unexpected envelope value drops out of the
                    // description instead of raising an error.
                    detectorEnvelopeNumberAsString = string.Empty;
                    break;
            }

            return detectorEnvelopeNumberAsString;
        }

        /// <summary>
        /// Converts the argument event log detector type.
        /// </summary>
        /// <param name="detectorType">Type of the detector.</param>
        /// <returns>Log event detector type as string.</returns>
        private static string ConvertLogEventDetectorType(AlarmSystemEventLogDetectorType detectorType)
        {
            // Twenty-one detector types are listed, each mapped to the resource with the same
            // suffix. These cover intrusion, fire, domestic and end-of-zone kinds. Any other value
            // yields an empty string.
            string detectorTypeAsString;
            switch (detectorType)
            {
                case AlarmSystemEventLogDetectorType.appDETECT_INTRUSION:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_INTRUSION;
                    break;
                case AlarmSystemEventLogDetectorType.appDETECT_ISSUE:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_ISSUE;
                    break;
                case AlarmSystemEventLogDetectorType.appDETECT_MOUVEMENT:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_MOUVEMENT;
                    break;
                case AlarmSystemEventLogDetectorType.appDETECT_CHOC:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_CHOC;
                    break;
                case AlarmSystemEventLogDetectorType.appDETECT_BRIS_DE_VITRE:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_BRIS_DE_VITRE;
                    break;
                case AlarmSystemEventLogDetectorType.appDETECT_VOLET:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_VOLET;
                    break;
                case AlarmSystemEventLogDetectorType.appDETECT_TAPIS_CONTACT:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_TAPIS_CONTACT;
                    break;
                case AlarmSystemEventLogDetectorType.appDETECT_CAMERA_CARIR:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_CAMERA_CARIR;
                    break;
                case AlarmSystemEventLogDetectorType.appDETECT_CAMERA_CALIR:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_CAMERA_CALIR;
                    break;
                case AlarmSystemEventLogDetectorType.appDETECT_GENERIQ_INCENDIE:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_GENERIQ_INCENDIE;
                    break;
                case AlarmSystemEventLogDetectorType.appDETECT_FUMEE:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_FUMEE;
                    break;
                case AlarmSystemEventLogDetectorType.appDETECT_CHALEUR:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_CHALEUR;
                    break;
                case AlarmSystemEventLogDetectorType.appDETECT_FLAMME:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_FLAMME;
                    break;
                case AlarmSystemEventLogDetectorType.appDETECT_GAZ:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_GAZ;
                    break;
                case AlarmSystemEventLogDetectorType.appDETECT_DECLENCH_MANU:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_DECLENCH_MANU;
                    break;
                case AlarmSystemEventLogDetectorType.appDETECT_GENERIQ_DOMESTIQ:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_GENERIQ_DOMESTIQ;
                    break;
                case AlarmSystemEventLogDetectorType.appDETECT_GEL:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_GEL;
                    break;
                case AlarmSystemEventLogDetectorType.appDETECT_SECTEUR:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_SECTEUR;
                    break;
                case AlarmSystemEventLogDetectorType.appDETECT_CONGELATEUR:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_CONGELATEUR;
                    break;
                case AlarmSystemEventLogDetectorType.appDETECT_INONDATION:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_INONDATION;
                    break;
                // appDETECT_FIN_ZONE is a listed type with its own text, so it is displayed rather
                // than falling through to the empty default.
                case AlarmSystemEventLogDetectorType.appDETECT_FIN_ZONE:
                    detectorTypeAsString = EventLogResources.DetectorTypeDETECT_FIN_ZONE;
                    break;
                default:
                    // Adding a detector type to the enum without adding a case here leaves its
                    // label empty, without an exception.
                    detectorTypeAsString = string.Empty;
                    break;
            }

            return detectorTypeAsString;
        }
    }
}
