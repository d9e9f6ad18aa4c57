/*
 * Turns one stored alarm-system event log entry into localized description text. Each builder
 * takes the memory area, the entry index and the event type, and passes all three unchanged to the
 * memory area's getters. It then maps the raw values to resource strings. The debug builder reads
 * the first info byte and hands off to a sub-builder chosen by it. The reset and buffer-manager
 * sub-builders split their output over several lines, with one small converter per info byte.
 * Every method returns an empty string when the memory area is null, so callers can append the
 * result without checking.
 */
using System;
using System.Globalization;
using System.Text;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Core.Services.EventLog
{
    public partial class EventLogInformationService: IEventLogInformationService
    {
        #region Methodes

        /// <summary>
        /// Produces the access-identification text for an entry. It reads the access ident and the
        /// service code number from the same entry and lets
        /// ConvertLogEventAccessIdentForServiceCodeNumber combine them, so the ident is always read
        /// together with the service code number that goes with it.
        /// </summary>
        private static String BuildEventDescriptionAccessIdentAndBadge(IMemoryAreaEventLog memoryArea, Int32 eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder builder = new StringBuilder(String.Empty);

            if (memoryArea != null)
            {
                AlarmSystemEventLogAccessIdent ident = memoryArea.GetEventAccessIdent(eventIndex, eventType);
                Byte serviceCodeNumber = memoryArea.GetEventServiceCodeNumber(eventIndex, eventType);

                // Both values come from the same eventIndex and eventType, so they describe one
                // entry; a null memory area skips this and the method returns an empty string.
                builder.Append(ConvertLogEventAccessIdentForServiceCodeNumber(ident, serviceCodeNumber));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Describes only the appearance field of the entry, converted by
        /// ConvertLogEventAppearance; nothing else is read.
        /// </summary>
        private static String BuildEventDescriptionAppearance(IMemoryAreaEventLog memoryArea, Int32 eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder builder = new StringBuilder(String.Empty);

            if (memoryArea != null)
            {
                builder.Append(ConvertLogEventAppearance(memoryArea.GetEventAppearance(eventIndex, eventType)));
            }
            
            return builder.ToString();
        }

        /// <summary>
        /// Appearance text comes first, then the converted access code number, which is passed
        /// through FormatSeparatorAndTextIfNotEmpty before being appended.
        /// </summary>
        private static String BuildEventDescriptionAppearanceAndAccessCodeNumber(IMemoryAreaEventLog memoryArea, Int32 eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder builder = new StringBuilder(String.Empty);

            if (memoryArea != null)
            {
                builder.Append(ConvertLogEventAppearance(memoryArea.GetEventAppearance(eventIndex, eventType)));
                // The access code number is converted to text first and that text is what
                // FormatSeparatorAndTextIfNotEmpty receives, not the raw number.
                builder.Append(FormatSeparatorAndTextIfNotEmpty(ConvertLogEventAccessCodeNumber(memoryArea.GetEventAccessCodeNumber(eventIndex, eventType))));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Same two-part layout as the access-code variant: appearance text first, then the
        /// detector envelope number converted by ConvertLogEventDetectorEnvelopeNumber and passed
        /// through FormatSeparatorAndTextIfNotEmpty.
        /// </summary>
        private static String BuildEventDescriptionAppearanceAndDetectorEnvelopeNumber(IMemoryAreaEventLog memoryArea, Int32 eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder builder = new StringBuilder(String.Empty);

            if (memoryArea != null)
            {
                builder.Append(ConvertLogEventAppearance(memoryArea.GetEventAppearance(eventIndex, eventType)));
                builder.Append(FormatSeparatorAndTextIfNotEmpty(ConvertLogEventDetectorEnvelopeNumber(memoryArea.GetEventDetectorEnvelopeNumber(eventIndex, eventType))));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Describes the armed-forced condition of the entry as the single text from
        /// ConvertLogEventArmedForcedCondition.
        /// </summary>
        private static String BuildEventDescriptionArmedForcedCondition(IMemoryAreaEventLog memoryArea, Int32 eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder builder = new StringBuilder(String.Empty);

            if (memoryArea != null)
            {
                builder.Append(ConvertLogEventArmedForcedCondition(memoryArea.GetEventArmedForcedCondition(eventIndex, eventType)));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Appearance text followed by the camera ID inserted into the DescriptionCameraID resource
        /// format, with the combined text passed through FormatSeparatorAndTextIfNotEmpty.
        /// </summary>
        private static String BuildEventDescriptionAppearanceAndCameraID(IMemoryAreaEventLog memoryArea, Int32 eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder builder = new StringBuilder(String.Empty);

            if (memoryArea != null)
            {
                builder.Append(ConvertLogEventAppearance(memoryArea.GetEventAppearance(eventIndex, eventType)));
                // The camera ID is formatted with the current culture, unlike the debug values
                // below, which use the invariant culture. String.Format with no provider also
                // formats with the current culture.
                builder.Append(FormatSeparatorAndTextIfNotEmpty(String.Format(EventLogResources.DescriptionCameraID, memoryArea.GetEventCameraID(eventIndex, eventType).ToString(CultureInfo.CurrentCulture))));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Debug entry description. The first info byte picks a sub-builder, and each sub-builder
        /// reads the remaining info bytes in its own way.
        /// </summary>
        private static String BuildEventDescriptionDebug(IMemoryAreaEventLog memoryArea, Int32 eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder builder = new StringBuilder(String.Empty);

            if (memoryArea != null)
            {
                // Only jdbINFO_DEBUG entries get debug text; any other event type falls to the
                // else branch and yields an empty string.
                if (eventType == AlarmSystemEventLogEventType.jdbINFO_DEBUG) 
                {
                    // Info1 values 0 to 11 each select one sub-builder; any other value falls to
                    // the default branch and the raw bytes are written out.
                    switch (memoryArea.GetEventInfo1(eventIndex, eventType)) 
                    {
                        case 0:
                            builder.Append(BuildEventDescriptionDebugReset(memoryArea, eventIndex, eventType));
                            break;
                        case 1:
                            builder.Append(BuildEventDescriptionDebugBufferManager(memoryArea, eventIndex, eventType));
                            break;
                        case 2:
                            builder.Append(BuildEventDescriptionDebugTransferArea(memoryArea, eventIndex, eventType));
                            break;
                        case 3:
                            builder.Append(BuildEventDescriptionDebugEchecTransferArea(memoryArea, eventIndex, eventType));
                            break;
                        case 4:
                            builder.Append(BuildEventDescriptionDebugModifiedParameter(memoryArea, eventIndex, eventType));
                            break;
                        case 5:
                            builder.Append(BuildEventDescriptionDebugEchecReadingParameter(memoryArea, eventIndex, eventType));
                            break;
                        case 6:
                            builder.Append(BuildEventDescriptionDebugEchecWritingParameter(memoryArea, eventIndex, eventType));
                            break;
                        case 7:
                            builder.Append(BuildEventDescriptionDebugBattery(memoryArea, eventIndex, eventType));
                            break;
                        case 8:
                            builder.Append(BuildEventDescriptionDebugSlotReservation(memoryArea, eventIndex, eventType));
                            break;
                        case 9:
                            builder.Append(BuildEventDescriptionDebugSlotLiberation(memoryArea, eventIndex, eventType));
                            break;
                        case 10:
                            builder.Append(BuildEventDescriptionDebugTimeoutGsm(memoryArea, eventIndex, eventType));
                            break;
                        case 11:
                            builder.Append(BuildEventDescriptionDebugCsiteTransfer(memoryArea, eventIndex, eventType));
                            break;
                        // An unknown Info1 value still shows its payload: Info2, Info3 and Info4
                        // in decimal, each on its own line with no trailing line break. For
                        // example, bytes 7, 0 and 255 give "7", "0" and "255" on three lines.
                        default:
                            builder.AppendLine(memoryArea.GetEventInfo2(eventIndex, eventType).ToString(CultureInfo.InvariantCulture));
                            builder.AppendLine(memoryArea.GetEventInfo3(eventIndex, eventType).ToString(CultureInfo.InvariantCulture));
                            builder.Append(memoryArea.GetEventInfo4(eventIndex, eventType).ToString(CultureInfo.InvariantCulture));
                            break;
                    }
                }
                else
                {
                    builder.Append(String.Empty);
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Reset debug entry. It builds four lines: an empty first line, then chip, reset source
        /// and reset command, each ending in a line break.
        /// </summary>
        private static String BuildEventDescriptionDebugReset(IMemoryAreaEventLog memoryArea, Int32 eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder builder = new StringBuilder(String.Empty);

            if (memoryArea != null)
            {
                // The empty AppendLine makes the text start with a line break, so the three
                // details begin on a fresh line below whatever the caller has already written.
                builder.AppendLine(string.Empty);
                builder.AppendLine(ConvertLogEventChip(memoryArea, eventIndex, eventType));
                builder.AppendLine(ConvertLogEventSourceReset(memoryArea, eventIndex, eventType));
                builder.AppendLine(ConvertLogEventCommandReset(memoryArea, eventIndex, eventType));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Maps Info2 of a reset entry to a chip resource string; the values are listed in the
        /// cases below.
        /// </summary>
        private static String ConvertLogEventChip(IMemoryAreaEventLog memoryArea, Int32 eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder builder = new StringBuilder(String.Empty);
            
            if (memoryArea != null)
            {
                Byte value = memoryArea.GetEventInfo2(eventIndex, eventType);
                // Values 0 to 4 each map to one EnumChip resource; any other value is shown as its
                // invariant decimal number, so 9 becomes "9".
                switch (value)
                {
                    case 0:
                        builder.Append(AfterSalesServiceResources.EnumChip_apatUC_NEC);
                        break;
                    case 1:
                        builder.Append(AfterSalesServiceResources.EnumChip_apatUC_ATMEL);
                        break;
                    case 2:
                        builder.Append(AfterSalesServiceResources.EnumChip_apatUC_PIC);
                        break;
                    case 3:
                        builder.Append(AfterSalesServiceResources.EnumChip_apatUC_TRANSCAP);
                        break;
                    case 4:
                        builder.Append(AfterSalesServiceResources.EnumChip_apatUC_STM32);
                        break;
                    default:
                        builder.Append(value.ToString(CultureInfo.InvariantCulture));
                        break;
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Reads Info3 of a reset entry as eight flags and lists the resource text for each flag
        /// that is set, joined by ", ".
        /// </summary>
        private static String ConvertLogEventSourceReset(IMemoryAreaEventLog memoryArea, Int32 eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder builder = new StringBuilder(String.Empty);

            if (memoryArea != null)
            {
                Byte value = memoryArea.GetEventInfo3(eventIndex, eventType);
                // Indexes 0 to 7 cover every bit of the byte. Which bit an index refers to depends
                // on MemoryAreaUtils.GetBit.
                for (Int32 i = 0; i < 8; i++)
                {
                    if (MemoryAreaUtils.GetBit(value, i))
                    {
                        // A separator goes in only when text is already present, so the first flag
                        // gets none. If indexes 0 and 3 are reported set, the result is the
                        // PowerOnReset text, then ", ", then the WatchDogReset text; if no flag is
                        // set, the result is empty.
                        if (builder.ToString().Length > 0)
                        {
                            builder.Append(", ");
                        }

                        switch (i)
                        {
                            case 0:
                                builder.Append(AfterSalesServiceResources.SourceReset_PowerOnReset);
                                break;
                            case 1:
                                builder.Append(AfterSalesServiceResources.SourceReset_ExternalReset);
                                break;
                            case 2:
                                builder.Append(AfterSalesServiceResources.SourceReset_BrownOutReset);
                                break;
                            case 3:
                                builder.Append(AfterSalesServiceResources.SourceReset_WatchDogReset);
                                break;
                            case 4:
                                builder.Append(AfterSalesServiceResources.SourceReset_PDIReset);
                                break;
                            case 5:
                                builder.Append(AfterSalesServiceResources.SourceReset_SoftwareReset);
                                break;
                            case 6:
                                builder.Append(AfterSalesServiceResources.SourceReset_IllegalInstruction);
                                break;
                            case 7:
                                builder.Append(AfterSalesServiceResources.SourceReset_HardwareReset);
                                break;
                        }
                    }
                }

                if (builder.ToString().EndsWith(", "))
                {
                    builder.Remove(builder.Length - ", ".Length, ", ".Length);
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Maps Info4 of a reset entry: 0 and 1 give the two CmdReset resources, and any other
        /// value is shown as its invariant decimal number.
        /// </summary>
        private static String ConvertLogEventCommandReset(IMemoryAreaEventLog memoryArea, Int32 eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder builder = new StringBuilder(String.Empty);

            if (memoryArea != null)
            {
                Byte value = memoryArea.GetEventInfo4(eventIndex, eventType);
                switch (value)
                {
                    case 0:
                        builder.Append(AfterSalesServiceResources.CmdReset_NoCommandReset);
                        break;
                    case 1:
                        builder.Append(AfterSalesServiceResources.CmdReset_CommandReset);
                        break;
                    default:
                        builder.Append(value.ToString(CultureInfo.InvariantCulture));
                        break;
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Buffer-manager debug entry, laid out like the reset entry: an empty first line, then the
        /// overflow source and the serial connection, each ending in a line break.
        /// </summary>
        private static String BuildEventDescriptionDebugBufferManager(IMemoryAreaEventLog memoryArea, Int32 eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder builder = new StringBuilder(String.Empty);

            if (memoryArea != null)
            {
                // Starts the text with a line break so the two detail lines sit below the caller's
                // text.
                builder.AppendLine(string.Empty);
                builder.AppendLine(ConvertLogEventSourceOverflow(memoryArea, eventIndex, eventType));
                builder.AppendLine(ConvertLogEventSerieConnection(memoryArea, eventIndex, eventType));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Maps Info2 of a buffer-manager entry: values 0 to 4 each name one EnumSourceOverflow
        /// resource, and any other value is shown in invariant decimal.
        /// </summary>
        private static String ConvertLogEventSourceOverflow(IMemoryAreaEventLog memoryArea, Int32 eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder builder = new StringBuilder(String.Empty);

            if (memoryArea != null)
            {
                Byte value = memoryArea.GetEventInfo2(eventIndex, eventType);
                switch (value)
                {
                    case 0:
                        builder.Append(AfterSalesServiceResources.EnumSourceOverflow_apatBUFF_DRIVERFLASH);
                        break;
                    case 1:
                        builder.Append(AfterSalesServiceResources.EnumSourceOverflow_apatBUFF_SERIALCOM);
                        break;
                    case 2:
                        builder.Append(AfterSalesServiceResources.EnumSourceOverflow_apatBUFF_INFO_CENTRALE);
                        break;
                    case 3:
                        builder.Append(AfterSalesServiceResources.EnumSourceOverflow_apatBUFF_SV);
                        break;
                    case 4:
                        builder.Append(AfterSalesServiceResources.EnumSourceOverflow_apat_BUFF_SERIALCOM_RX);
                        break;
                    default:
                        builder.Append(value.ToString(CultureInfo.InvariantCulture));
                        break;
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Maps Info3 of a buffer-manager entry: 0 and 1 give the two EnumLiaisonSerie resources,
        /// and any other value is shown in invariant decimal.
        /// </summary>
        private static String ConvertLogEventSerieConnection(IMemoryAreaEventLog memoryArea, Int32 eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder builder = new StringBuilder(String.Empty);

            if (memoryArea != null)
            {
                Byte value = memoryArea.GetEventInfo3(eventIndex, eventType);
                switch (value)
                {
                    case 0:
                        builder.Append(AfterSalesServiceResources.EnumLiaisonSerie_apatCOM_NEC_ATMEL);
                        break;
                    case 1:
                        builder.Append(AfterSalesServiceResources.EnumLiaisonSerie_apatCOM_NEC_PLUG);
                        break;
                    default:
                        builder.Append(value.ToString(CultureInfo.InvariantCulture));
                        break;
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Transfer-area debug entry: a single line naming the area from Info2, with no leading or
        /// trailing line break, unlike the reset and buffer-manager texts.
        /// </summary>
        private static String BuildEventDescriptionDebugTransferArea(IMemoryAreaEventLog memoryArea, Int32 eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder builder = new StringBuilder(String.Empty);

            if (memoryArea != null)
            {
                builder.Append(ConvertLogEventTypeArea(memoryArea, eventIndex, eventType));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Maps Info2 to a TypeZone resource name. Values 0 to 49 are all covered in order, then
        /// 253, 254 and 255 have their own resources.
        /// </summary>
        private static String ConvertLogEventTypeArea(IMemoryAreaEventLog memoryArea, Int32 eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder builder = new StringBuilder(String.Empty);
            
            if (memoryArea != null)
            {
                Byte value = memoryArea.GetEventInfo2(eventIndex, eventType);
                switch (value)
                {
                    case 0:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_INVALIDE);
                        break;
                    case 1:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_APPRENTISSAGEINFO);
                        break;
                    case 2:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_VOIES_SORTIES);
                        break;
                    case 3:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_VOIES_COMMANDES);
                        break;
                    case 4:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_PARAMETRE);
                        break;
                    case 5:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_SAV);
                        break;
                    case 6:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_PARAMETREUSINE);
                        break;
                    case 7:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_MENUS_DISTANTS);
                        break;
                    case 8:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_TEXTES_APPLICATION);
                        break;
                    case 9:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_TEXTES_MENUS_DISTANTS);
                        break;
                    case 10:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_PRODUCTION);
                        break;
                    case 11:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_LOGICIEL_MICROCONTROLEUR_COURANT);
                        break;
                    case 12:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_LOGICIEL_MICROCONTROLEUR_NOUVEAU);
                        break;
                    case 13:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_LOGICIEL_TRANSCAP_COURANT);
                        break;
                    case 14:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_LOGICIEL_TRANSCAP_NOUVEAU);
                        break;
                    case 15:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_SYNTHESE_VOCALE);
                        break;
                    case 16:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_JDB);
                        break;
                    case 17:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_CODEACCES);
                        break;
                    case 18:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_PERSO_TEXTES_PROFILS_CODES_BADGES);
                        break;
                    case 19:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_PERSO_VOCALE_PROFILS_CODES_BADGES);
                        break;
                    case 20:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_PERSO_TEXTES_PRODUIT_GROUPE);
                        break;
                    case 21:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_PERSONNALISATION_VOCALE);
                        break;
                    case 22:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_CODE_TOURNANT);
                        break;
                    case 23:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_TAMPON);
                        break;
                    case 24:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_ETAT_SYSTEME);
                        break;
                    case 25:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_CALIBRAGE);
                        break;
                    case 26:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_APPRENTISSAGESTATUT);
                        break;
                    case 27:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_VIDEO);
                        break;
                    case 28:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_SMS_PLUG);
                        break;
                    case 29:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_PARAMETRE_PLUG);
                        break;
                    case 30:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_PRODUCTION_PLUG);
                        break;
                    case 31:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_ASSOCIATIONMESSAGEPERSO);
                        break;
                    case 32:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_PRODUCTION_INOVA);
                        break;
                    case 33:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_APPRENTISSAGE_INOVA);
                        break;
                    case 34:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_JDB_DEBUG);
                        break;
                    case 35:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_OPTION_USINE);
                        break;
                    case 36:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_FILM_CARIR);
                        break;
                    case 37:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_MMS_CARIR);
                        break;
                    case 38:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_IMAGE_CARIR);
                        break;
                    case 39:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_PARAMETRE_USINE_PLUG);
                        break;
                    case 40:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_OPTION_USINE_PLUG);
                        break;
                    case 41:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_SAV_PLUG);
                        break;
                    case 42:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_MARCHE_ARRET_AUTO);
                        break;
                    case 43:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_PARAMETRE_VIDEO);
                        break;
                    case 44:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_LOGICIELLE_PLUG);
                        break;
                    case 45:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_JDB_LIGHT);
                        break;
                    case 46:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_BOOTLOADER_PLUG);
                        break;
                    case 47:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_APN_GPRS);
                        break;
                    case 48:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_PILE);
                        break;
                    case 49:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONE_EVT_BADGE_ML);
                        break;
                    // Values 253 to 255 sit apart from the contiguous 0 to 49 range, so values 50
                    // to 252 fall through to the default.
                    case 253:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONES_PLUG);
                        break;
                    case 254:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONES_SAV_JDB);
                        break;
                    case 255:
                        builder.Append(AfterSalesServiceResources.TypeZone_pdrvID_ZONES_PRODUITS);
                        break;
                    // Any value without a case, for example 120, is shown as its invariant decimal
                    // number "120".
                    default:
                        builder.Append(value.ToString(CultureInfo.InvariantCulture));
                        break;
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Produces exactly the same text as the transfer-area builder, the Info2 area name. Only
        /// the Info1 value that selected it differs, and that value itself is not written into the
        /// text.
        /// </summary>
        private static String BuildEventDescriptionDebugEchecTransferArea(IMemoryAreaEventLog memoryArea, Int32 eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder builder = new StringBuilder(String.Empty);

            if (memoryArea != null)
            {
                builder.Append(ConvertLogEventTypeArea(memoryArea, eventIndex, eventType));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Modified-parameter debug entry: Info2 and Info3 are combined into one number and shown
        /// in hexadecimal.
        /// </summary>
        private static String BuildEventDescriptionDebugModifiedParameter(IMemoryAreaEventLog memoryArea, Int32 eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder builder = new StringBuilder(String.Empty);

            if (memoryArea != null)
            {
                Byte byte0 = memoryArea.GetEventInfo2(eventIndex, eventType);
                Byte byte1 = memoryArea.GetEventInfo3(eventIndex, eventType);

                // The byte order in which the two bytes form the number is decided by
                // MemoryAreaUtils.GetNumberFromBytes; Info2 is passed first and Info3 second.
                Int32 value = MemoryAreaUtils.GetNumberFromBytes(new Byte[] { byte0, byte1 });
                // X2 gives uppercase hexadecimal with at least two digits: 5 becomes "05", 0x1A3
                // becomes "1A3", and 0 becomes "00".
                builder.Append(value.ToString("X2"));
            }

            return builder.ToString();
        }

        #endregion
    }
}
