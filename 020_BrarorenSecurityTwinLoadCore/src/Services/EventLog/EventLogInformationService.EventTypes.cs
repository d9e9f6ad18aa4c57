/*
 * Turns raw alarm-system event-log records read from a memory area into display text for the event
 * journal. Three static builders share one shape: each takes a memory area, an event index and an
 * event type, and reads one detail of that event from the memory area. The detail is a device
 * type, a system state or a plug communication result. Each builder hands the event type and that
 * detail to a matching conversion method, and the converted text becomes its result. A null memory
 * area short-circuits to an empty string before anything is read. A separate converter maps each
 * access code number to a label from EventLogResources, filling the service or badge number into a
 * shared format string. No state is shared between the methods, so they can be called in any
 * order.
 */
using System;
using System.Text;
using Microsoft.Practices.Prism;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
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
            // The builder starts empty and at most one Append runs below, so it ends up holding
            // either the converted text or nothing at all.
            StringBuilder eventTypeBuilder = new StringBuilder(string.Empty);
            // A null memory area is treated as having no detail to show rather than as an error:
            // neither GetEventDeviceType nor the conversion runs, and the result is an empty
            // string. eventIndex is passed through unchecked; this method applies no range test of
            // its own.
            if (memoryArea != null)
            {
                // The event type is used twice: to read the device type stored for the event at
                // eventIndex, and as the first argument of the conversion. The text therefore
                // depends on both the type and the device detail. The memory area is read first,
                // because an argument is evaluated before the outer call runs.
                eventTypeBuilder.Append(ConvertLogEventTypeForManagementAccess(eventType, memoryArea.GetEventDeviceType(eventIndex, eventType)));
            }
            // StringBuilder.ToString never returns null, so the result is either the converted
            // text or an empty string when memoryArea was null.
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
            // Same pattern as the management-access builder, except that the detail read from the
            // memory area is the event's system state instead of its device type.
            StringBuilder eventTypeBuilder = new StringBuilder(string.Empty);

            // Without a memory area no state is read, and the method falls straight through to
            // returning the empty builder's text.
            if (memoryArea != null)
            {
                // GetEventSystemState reads the state of the event at eventIndex for the given
                // eventType, and ConvertLogEventTypeForModeSwitching turns the pair into the
                // appended text. Swapping the detail read here for another one changes what the
                // mode-switching conversion receives, so this line and that conversion have to
                // change together.
                eventTypeBuilder.Append(ConvertLogEventTypeForModeSwitching(eventType, memoryArea.GetEventSystemState(eventIndex, eventType)));
            }

            // Returns the mode-switching text, or an empty string when there was no memory area.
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
            // Third builder with the same shape; only the detail read (the plug communication
            // result) and the conversion method differ.
            StringBuilder eventTypeBuilder = new StringBuilder(string.Empty);
            // A null memory area again gives an empty string without reading any communication
            // result.
            if (memoryArea != null)
            {
                // The same eventType goes to both the read and the conversion, so the
                // communication result and the text built from it always refer to the same event
                // type at the same index.
                eventTypeBuilder.Append(ConvertLogEventTypeForCommunicationResult(eventType, memoryArea.GetEventPlugCommunicationResult(eventIndex, eventType)));
            }

            // Returns the communication-result text, or an empty string when memoryArea was null.
            return eventTypeBuilder.ToString();
        }

        /// <summary>
        /// Converti le code de la personne qui a demandé l'événement en texte
        /// </summary>
        /// <param name="accessCodeNumber">Le code numéto de la personne</param>
        /// <returns>Le code de la personne en texte</returns>
        private static string ConvertLogEventAccessCodeNumber(AlarmSystemEventLogAccessCodeNumber accessCodeNumber)
        {
            // Left unassigned here on purpose: every case below, default included, assigns it
            // before its break. Definite assignment is what lets the compiler accept the return
            // after the switch, so any new case must also assign it.
            string eventAccessCodeNumber;
            // Each enumeration value maps to one label. Fixed codes such as appCODE_MAITRE or
            // appCODE_INCONNU read their own resource string directly. Numbered service codes and
            // badges share one format string per family, and only the number passed in differs.
            switch (accessCodeNumber)
            {
                // Fixed codes take their label straight from EventLogResources with no formatting,
                // so the resource text is returned unchanged.
                case AlarmSystemEventLogAccessCodeNumber.appCODE_MAITRE:
                    eventAccessCodeNumber = EventLogResources.AccessCodeNumberCODE_MAITRE;
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_INSTALLATEUR:
                    eventAccessCodeNumber = EventLogResources.AccessCodeNumberCODE_INSTALLATEUR;
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_TELESURVEILLEUR:
                    eventAccessCodeNumber = EventLogResources.AccessCodeNumberCODE_TELESURVEILLEUR;
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_VIDEO:
                    eventAccessCodeNumber = EventLogResources.AccessCodeNumberCODE_VIDEO;
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE1:
                    // Worked example: appCODE_SERVICE1 formats AccessCodeNumberCODE_SERVICE with
                    // the single argument "1", so a resource text holding a {0} placeholder gets
                    // the digit 1 in its place. The resource may use only index 0, because
                    // string.Format throws FormatException for any placeholder beyond the one
                    // argument supplied.
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 1.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE2:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 2.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE3:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 3.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE4:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 4.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE5:
                    // The number written in each case is what appears in the label, not a value
                    // computed from the enumeration; appCODE_SERVICE5 shows 5 only because the
                    // literal here is 5.
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 5.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE6:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 6.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE7:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 7.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE8:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 8.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE9:
                    // The number is converted with CultureInfo.CurrentCulture, the same culture
                    // string.Format uses when given no provider, so the number and the surrounding
                    // text follow one culture.
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 9.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE10:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 10.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE11:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 11.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE12:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 12.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE13:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 13.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE14:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 14.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE15:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 15.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE16:
                    // Service codes continue one per case; editing a literal here would make that
                    // label disagree with its member's suffix without any compile error.
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 16.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE17:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 17.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE18:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 18.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE19:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 19.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE20:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 20.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE21:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 21.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE22:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 22.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE23:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 23.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE24:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 24.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE25:
                    // Each of these cases differs from its neighbours only in the member name and
                    // the literal, so the two must be changed together.
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 25.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE26:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 26.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE27:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 27.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE28:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 28.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE29:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 29.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE30:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 30.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE31:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 31.ToString(CultureInfo.CurrentCulture));
                    break;
                // The service codes run from 1 to 32 with no gap, so appCODE_SERVICE32 is the last
                // one and formats as "32".
                case AlarmSystemEventLogAccessCodeNumber.appCODE_SERVICE32:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberCODE_SERVICE, 32.ToString(CultureInfo.CurrentCulture));
                    break;
                // Badges work like service codes but use AccessCodeNumberBADGE; appBADGE1 yields
                // that format string filled with "1".
                case AlarmSystemEventLogAccessCodeNumber.appBADGE1:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 1.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE2:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 2.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE3:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 3.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE4:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 4.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE5:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 5.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE6:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 6.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE7:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 7.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE8:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 8.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE9:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 9.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE10:
                    // Badge literals track the member suffix exactly as the service cases do, so
                    // appBADGE10 shows 10.
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 10.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE11:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 11.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE12:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 12.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE13:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 13.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE14:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 14.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE15:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 15.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE16:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 16.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE17:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 17.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE18:
                    // The first block of badges stops at 24; the remaining badges follow after the
                    // fixed codes below.
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 18.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE19:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 19.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE20:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 20.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE21:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 21.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE22:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 22.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE23:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 23.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE24:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 24.ToString(CultureInfo.CurrentCulture));
                    break;
                // The fixed codes sit between badge 24 and badge 25. A switch matches by value, so
                // this placement in the list has no effect on which label is chosen.
                case AlarmSystemEventLogAccessCodeNumber.appCODE_INCONNU:
                    // An unknown code still gets a real label from the resources, unlike a value
                    // absent from this switch, which falls to default and gets an empty string.
                    eventAccessCodeNumber = EventLogResources.AccessCodeNumberCODE_INCONNU;
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_COMMANDE_RADIO:
                    // appCODE_COMMANDE_RADIO, appCODE_AUTO_CENTRALE and appCODE_M_A_AUTO each read
                    // their own fixed resource string, with nothing formatted in.
                    eventAccessCodeNumber = EventLogResources.AccessCodeNumberCODE_COMMANDE_RADIO;
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_AUTO_CENTRALE:
                    eventAccessCodeNumber = EventLogResources.AccessCodeNumberCODE_AUTO_CENTRALE;
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appCODE_M_A_AUTO:
                    eventAccessCodeNumber = EventLogResources.AccessCodeNumberCODE_M_A_AUTO;
                    break;
                // Badge numbering resumes at 25 and goes up to 32, so badges 1 to 32 all share the
                // same format string as the first twenty-four.
                case AlarmSystemEventLogAccessCodeNumber.appBADGE25:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 25.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE26:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 26.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE27:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 27.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE28:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 28.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE29:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 29.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE30:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 30.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE31:
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 31.ToString(CultureInfo.CurrentCulture));
                    break;
                case AlarmSystemEventLogAccessCodeNumber.appBADGE32:
                    // appBADGE32 is the last numbered badge handled; any badge beyond it has no
                    // case and would fall to default.
                    eventAccessCodeNumber = string.Format(EventLogResources.AccessCodeNumberBADGE, 32.ToString(CultureInfo.CurrentCulture));
                    break;
                // Any value not named above, such as an integer cast to the enumeration with no
                // matching member, yields an empty string rather than an exception, so an unmapped
                // code shows as blank text.
                default:
                    eventAccessCodeNumber = string.Empty;
                    break;
            }

            // The result is one of three things: a fixed resource string, a formatted service or
            // badge label, or the empty string from default.
            return eventAccessCodeNumber;
        }
    }
}
