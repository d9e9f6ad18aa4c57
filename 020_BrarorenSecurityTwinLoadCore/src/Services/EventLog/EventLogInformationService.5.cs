using System;
using System.Text;
using Microsoft.Practices.Prism;
using Braroren.Security.TwinLoad.Infrastructure.Constants;
using Braroren.Security.TwinLoad.Infrastructure.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.SystemEventLog;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.CentralUnitLog;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Plug;
using Braroren.Security.TwinLoad.Business.DeviceServices.Impl;
using Braroren.Security.TwinLoad.Localization;
using System.Globalization;
using System.Windows;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Core.Services.EventLog
{
    /// <summary>
	/// Défini les méthodes du service information sur la journée des événements.
	/// </summary>
    public partial class EventLogInformationService : IEventLogInformationService
    {
        /// <summary>
        /// Construit un type d'événment "Accès Gestion"
        /// </summary>
        /// <param name="memoryArea">Emplacement mémoire où est démandé le libellé</param>
        /// <param name="eventIndex">Index de l'événement</param>
        /// <param name="eventType">Le type d'événement.</param>
        /// <returns>Le type d'événment</returns>
        private static string BuildEventTypeForManagementAccess(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            // A null memory area gives an empty string rather than an exception, so callers can
            // concatenate the result without checking it first.
            StringBuilder eventTypeBuilder = new StringBuilder(string.Empty);
            if (memoryArea != null)
            {
                // The device type is read for this exact event index and event type, so the same
                // index can yield a different device when asked under another event type. The text
                // itself comes from the conversion helper.
                eventTypeBuilder.Append(ConvertLogEventTypeForManagementAccess(eventType, memoryArea.GetEventDeviceType(eventIndex, eventType)));
            }
            return eventTypeBuilder.ToString();
        }

        /// <summary>
        /// Construit un type d'événment "Commutation Mode"
        /// </summary>
        /// <param name="memoryArea">Emplacement mémoire où est démandé le libellé</param>
        /// <param name="eventIndex">Index de l'événement</param>
        /// <param name="eventType">Le type d'événement.</param>
        /// <returns>Le type d'événment</returns>
        private static string BuildEventTypeForModeSwitching(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            // As for management access, a null memory area yields an empty label instead of
            // throwing.
            StringBuilder eventTypeBuilder = new StringBuilder(string.Empty);

            if (memoryArea != null)
            {
                // The label depends on the system state stored with the event, read for this index
                // and event type. Changing either argument changes which state the memory area
                // returns.
                eventTypeBuilder.Append(ConvertLogEventTypeForModeSwitching(eventType, memoryArea.GetEventSystemState(eventIndex, eventType)));
            }

            return eventTypeBuilder.ToString();
        }

        /// <summary>
        /// Construit un type d'événment "Résultat communication"
        /// </summary>
        /// <param name="memoryArea">Emplacement mémoire où est démandé le libellé</param>
        /// <param name="eventIndex">Index de l'événement</param>
        /// <param name="eventType">Le type d'événement.</param>
        /// <returns>Le type d'événment</returns>
        private static string BuildEventTypeForCommunicationResult(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            // As in the other builders, a null memory area yields an empty label instead of
            // throwing.
            StringBuilder eventTypeBuilder = new StringBuilder(string.Empty);
            if (memoryArea != null)
            {
                // The plug communication result is read for this index and event type and turned
                // into text by the conversion helper, so the label reflects the stored result
                // rather than the event type alone.
                eventTypeBuilder.Append(ConvertLogEventTypeForCommunicationResult(eventType, memoryArea.GetEventPlugCommunicationResult(eventIndex, eventType)));
            }

            return eventTypeBuilder.ToString();
        }

        /// <summary>
        /// Converti le code de la personne qui a demandé l'événement en texte
        /// </summary>
        /// <param name="accessCodeNumber">Le code numéto de la personne</param>
        /// <returns>Le code de la personne en texte</returns>
        private static string ConvertLogEventAccessCodeNumber(AlarmSystemEventLogAccessCodeNumber accessCodeNumber)
        {
            string eventAccessCodeNumber;
            // Maps the originator recorded with the event to a localized label. Fixed roles and
            // automatic actions map directly to a resource string. Service codes 1 to 32 and
            // badges 1 to 32 format their number into a shared resource.
            switch (accessCodeNumber)
            {
                // Master, installer, monitoring and video codes each have a dedicated resource and
                // carry no number, unlike the service codes and badges.
                case AlarmSystemEventLogAccessCodeNumber.CODE_MAITRE:
                    eventAccessCodeNumber = EventLogResources.AccessCodeNumberCODE_MAITRE;
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_INSTALLATEUR:
                    eventAccessCodeNumber = EventLogResources.AccessCodeNumberCODE_INSTALLATEUR;
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_TELESURVEILLEUR:
                    eventAccessCodeNumber = EventLogResources.AccessCodeNumberCODE_TELESURVEILLEUR;
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_VIDEO:
                    eventAccessCodeNumber = EventLogResources.AccessCodeNumberCODE_VIDEO;
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_1:
                    // Numbered service codes share a single resource format, and the number fills
                    // its first placeholder. For example, CODE_SERVICE_1 gives the service format
                    // with "1" inserted. Each case passes the literal number matching its
                    // enumeration name, so a translation must keep a {0} placeholder or the number
                    // is lost.
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 1.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_2:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 2.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_3:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 3.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_4:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 4.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_5:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 5.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_6:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 6.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_7:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 7.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_8:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 8.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_9:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 9.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_10:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 10.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_11:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 11.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_12:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 12.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_13:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 13.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_14:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 14.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_15:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 15.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_16:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 16.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_17:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 17.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_18:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 18.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_19:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 19.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_20:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 20.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_21:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 21.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_22:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 22.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_23:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 23.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_24:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 24.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_25:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 25.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_26:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 26.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_27:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 27.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_28:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 28.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_29:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 29.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_30:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 30.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_31:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 31.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.CODE_SERVICE_32:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 32.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_1:
                    // Badges reuse one shared format in the same way, with the badge number as its
                    // argument. BADGE_7 gives the badge format with "7". The numbers run from 1 to
                    // 32, split between this block and the later one.
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 1.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_2:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 2.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_3:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 3.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_4:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 4.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_5:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 5.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_6:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 6.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_7:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 7.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_8:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 8.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_9:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 9.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_10:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 10.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_11:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 11.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_12:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 12.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_13:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 13.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_14:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 14.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_15:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 15.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_16:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 16.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_17:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 17.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_18:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 18.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_19:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 19.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_20:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 20.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_21:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 21.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_22:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 22.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_23:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 23.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_24:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 24.ToString(CultureInfo.CurrentCulture));
                    break;
                // The explicit "unknown code" value has its own resource text, so it stays
                // distinguishable from the blank produced by the default branch.
                case AlarmSystemEventLogAccessCodeNumber.CODE_INCONNU:
                    eventAccessCodeNumber = EventLogResources.AccessCodeNumberCODE_INCONNU;
                    break;
                // Remote control, automatic central action and automatic arming each use a fixed
                // resource with no number attached.
                case AlarmSystemEventLogAccessCodeNumber.COMMANDE_RADIO:
                    eventAccessCodeNumber = EventLogResources.AccessCodeNumberCODE_COMMANDE_RADIO;
                    break;
                case AlarmSystemEventLogAccessCodeNumber.AUTO_CENTRALE:
                    eventAccessCodeNumber = EventLogResources.AccessCodeNumberCODE_AUTO_CENTRALE;
                    break;
                case AlarmSystemEventLogAccessCodeNumber.M_A_AUTO:
                    eventAccessCodeNumber = EventLogResources.AccessCodeNumberCODE_M_A_AUTO;
                    break;
                // Badges 25 to 32 are handled after the automatic originators. A switch matches by
                // value, so the order of the cases has no effect on the result; they only need to
                // stay unique.
                case AlarmSystemEventLogAccessCodeNumber.BADGE_25:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 25.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_26:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 26.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_27:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 27.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_28:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 28.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_29:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 29.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_30:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 30.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_31:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 31.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.BADGE_32:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 32.ToString(CultureInfo.CurrentCulture));
                    break;
                default:
                    // Any value not listed above gives an empty string, not an exception. This
                    // includes a raw number cast to the enumeration that matches no named member.
                    // An event whose originator is not recognised therefore shows a blank author,
                    // while CODE_INCONNU shows its own localized text. Add a case here whenever
                    // the enumeration gains a member, or that member will display as blank.
                    eventAccessCodeNumber = string.Empty;
                    break;
            }

            // The result is never null, since every branch assigns either a resource string, a
            // formatted string or an empty string.
            return eventAccessCodeNumber;
        }
    }
}
