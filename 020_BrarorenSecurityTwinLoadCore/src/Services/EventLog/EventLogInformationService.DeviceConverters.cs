/*
 * Turns raw alarm-system event-log fields into localized display strings. The inputs are an event
 * type, a logical device type and a device number byte, plus, for debug events, an info byte read
 * from the event-log memory area. Each helper is a pure lookup that maps known codes to resource
 * strings. Codes it does not recognize come back as an empty string, except in the debug
 * conversion, which falls back to printing the raw number.
 */
namespace Braroren.Security.TwinLoad.Core.Services.EventLog
{
    using global::System;

    using Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
    using Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog;

    using Braroren.Security.TwinLoad.Localization;

    public partial class EventLogInformationService
    {
        /// <summary>
        /// Converts the device number for log event for mode switching.
        /// </summary>
        /// <example>For example if device number is 0 and event type is mode then 'Alarm System' string will get returned.</example>
        /// <param name="eventType">Logical device type of event.</param>
        /// <param name="deviceNumber">Device number of event.</param>
        /// <returns>Converted string according to device number</returns>
        private static string ConvertLogEventDeviceNumberForModeSwitching(
            AlarmSystemEventLogEventType eventType,
            byte deviceNumber)
        {
            // Every branch below assigns deviceName exactly once, which the compiler's
            // definite-assignment rule requires before the final return.
            string deviceName;

            // event type is a switching
            if (eventType == AlarmSystemEventLogEventType.MiseEnOuDesasectBoutonCommande)
            {
                // event for whole alarm system - no device
                if (0 == deviceNumber)
                {
                    deviceName = EventLogResources.DescriptionAlarmSystem;
                }
                else if (deviceNumber <= 16)
                {
                    deviceName = string.Format(EventLogResources.DescriptionDeviceTypeNumber, EventLogResources.DescriptionCommand, deviceNumber);
                }
                else if (deviceNumber >= 101 && deviceNumber <= 103)
                {
                    deviceName = string.Format(EventLogResources.DescriptionDeviceTypeNumber, EventLogResources.DescriptionTransmittor, (deviceNumber - 100));
                }
                else
                {
                    deviceName = string.Empty;
                }
            }
            else
            {
                deviceName = string.Format(EventLogResources.DescriptionDeviceNumber, deviceNumber);
            }

            return deviceName;
        }

        /// <summary>
        /// Converts the log event device type for output in excel.
        /// </summary>
        /// <param name="deviceType">Logical device type of event.</param>
        /// <param name="deviceNumber">Device number or memory address of message.</param>
        /// <returns>Converted device type to string resource.</returns>
        private string ConvertLogEventDeviceType(
            AlarmSystemEventLogDeviceType deviceType,
            byte deviceNumber)
        {
            string logicDevice;

            // Nearly every case is a one-to-one mapping from enum member to resource string, and
            // deviceNumber is ignored by all of them except the generic transceiver case.
            switch (deviceType)
            {
                case AlarmSystemEventLogDeviceType.appAPPAREIL_INDEFINI:
                    logicDevice = EventLogResources.DeviceTypeAPPAREIL_INDEFINI;
                    break;
                case AlarmSystemEventLogDeviceType.appAPPAREIL_CENTRALE_TT:
                    logicDevice = EventLogResources.DeviceTypeAPPAREIL_CENTRALE_TT;
                    break;
                case AlarmSystemEventLogDeviceType.appAPPAREIL_DETECTEUR:
                    logicDevice = EventLogResources.DeviceTypeAPPAREIL_DETECTEUR;
                    break;
                case AlarmSystemEventLogDeviceType.appAPPAREIL_COMMANDE:
                    logicDevice = EventLogResources.DeviceTypeAPPAREIL_COMMANDE;
                    break;
                case AlarmSystemEventLogDeviceType.appAPPAREIL_DISPOSITIF_ALARME:
                    logicDevice = EventLogResources.DeviceTypeAPPAREIL_DISPOSITIF_ALARME;
                    break;
                case AlarmSystemEventLogDeviceType.appAPPAREIL_TRANSMETTEUR:
                    logicDevice = EventLogResources.DeviceTypeAPPAREIL_TRANSMETTEUR;
                    break;
                case AlarmSystemEventLogDeviceType.appAPPAREIL_CENTRALE:
                    logicDevice = EventLogResources.DeviceTypeAPPAREIL_CENTRALE;
                    break;
                case AlarmSystemEventLogDeviceType.appAPPAREIL_E_R_GENERIQUE:
                    // The generic transceiver label depends on the device number, so this case
                    // alone delegates to a separate lookup that receives deviceNumber.
                    logicDevice = ReadLogEventGenericTransceiverDeviceType(deviceNumber);
                    break;
                case AlarmSystemEventLogDeviceType.appAPPAREIL_BADGE_MAIN_LIBRE:
                    logicDevice = EventLogResources.DeviceTypeAPPAREIL_BADGE_MAIN_LIBRE;
                    break;
                case AlarmSystemEventLogDeviceType.appAPPAREIL_PLUG:
                    logicDevice = EventLogResources.DeviceTypeAPPAREIL_PLUG;
                    break;
                case AlarmSystemEventLogDeviceType.appAPPAREIL_FIN_LISTE:
                    logicDevice = EventLogResources.DeviceTypeAPPAREIL_FIN_LISTE;
                    break;
                case AlarmSystemEventLogDeviceType.appAPPAREIL_SIRENE:
                    logicDevice = EventLogResources.DeviceTypeAPPAREIL_SIRENE;
                    break;
                case AlarmSystemEventLogDeviceType.appAPPAREIL_IUF:
                    logicDevice = EventLogResources.DeviceTypeAPPAREIL_IUF;
                    break;
                case AlarmSystemEventLogDeviceType.appAPPAREIL_RELAIS_RADIO:
                    logicDevice = EventLogResources.DeviceTypeAPPAREIL_RELAIS_RADIO;
                    break;
                case AlarmSystemEventLogDeviceType.appAPPAREIL_RECINT_RADIO:
                    logicDevice = EventLogResources.DeviceTypeAPPAREIL_RECINT_RADIO;
                    break;
                case AlarmSystemEventLogDeviceType.appAPPAREIL_TTGSM_RADIO:
                    logicDevice = EventLogResources.DeviceTypeAPPAREIL_TTGSM_RADIO;
                    break;
                case AlarmSystemEventLogDeviceType.appAPPAREIL_TT_RADIO:
                    logicDevice = EventLogResources.DeviceTypeAPPAREIL_TT_RADIO;
                    break;
                case AlarmSystemEventLogDeviceType.appAPPAREIL_NOAPP:
                    logicDevice = EventLogResources.DeviceTypeAPPAREIL_NOAPP;
                    break;
                case AlarmSystemEventLogDeviceType.appAPPAREIL_TRANSCAP:
                    logicDevice = EventLogResources.DeviceTypeAPPAREIL_TRANSCAP;
                    break;
                // Enum values not listed above, including integers cast to the enum that match no
                // member, produce an empty string instead of throwing.
                default:
                    logicDevice = string.Empty;
                    break;
            }

            return logicDevice;
        }

        /// <summary>
        /// Converts the log event device type debug for output in excel.
        /// </summary>
        /// <param name="memoryArea">Memory Ara Event Log.</param>
        /// <param name="eventIndex">Index of event.</param>
        /// <param name="eventType">Type of event.</param>
        /// <returns>Converted device type to string resource</returns>
        private string ConvertLogEventDeviceTypeDebug(
            IMemoryAreaEventLog memoryArea,
            int eventIndex,
            AlarmSystemEventLogEventType eventType)
        {
            string eventTypeDebug;

            // Only DEVICE_INFO events carry a debug sub-code. Every other event type yields an
            // empty string without touching the memory area.
            if (eventType == AlarmSystemEventLogEventType.DEVICE_INFO)
            {
                // A null memory area substitutes 0xFF. That value matches no case below, so the
                // default branch prints "255".
                byte deviceType = memoryArea != null ? memoryArea.GetEventInfo1(eventIndex, eventType) : (byte)0xFF;

                // Info values 0 to 11 each select a fixed after-sales debug resource. Any other
                // value is shown numerically.
                switch (deviceType)
                {
                    case 0:
                        eventTypeDebug = AfterSalesServiceResources.EvtDebug_EVT_RESET;
                        break;
                    case 1:
                        eventTypeDebug = AfterSalesServiceResources.EvtDebug_EVT_BUFFER_MANAGER;
                        break;
                    case 2:
                        eventTypeDebug = AfterSalesServiceResources.EvtDebug_EVT_TRANSFERT_ZONE;
                        break;
                    case 3:
                        eventTypeDebug = AfterSalesServiceResources.EvtDebug_EVT_ECHEC_TRANSFERT_ZONE;
                        break;
                    case 4:
                        eventTypeDebug = AfterSalesServiceResources.EvtDebug_EVT_MODIF_PARAMETRE;
                        break;
                    case 5:
                        eventTypeDebug = AfterSalesServiceResources.EvtDebug_EVT_FLASH_ERREUR_PARAMETRE_LECTURE;
                        break;
                    case 6:
                        eventTypeDebug = AfterSalesServiceResources.EvtDebug_EVT_FLASH_ERREUR_PARAMETRE_ECRITURE;
                        break;
                    case 7:
                        eventTypeDebug = AfterSalesServiceResources.EvtDebug_EVT_BATTERIE;
                        break;
                    case 8:
                        eventTypeDebug = AfterSalesServiceResources.EvtDebug_EVT_RESERVATION_SLOT;
                        break;
                    case 9:
                        eventTypeDebug = AfterSalesServiceResources.EvtDebug_EVT_LIBERATION_SLOT;
                        break;
                    case 10:
                        eventTypeDebug = AfterSalesServiceResources.EvtDebug_EVT_TIME_OUT_GSM;
                        break;
                    case 11:
                        eventTypeDebug = AfterSalesServiceResources.EvtDebug_EVT_TRANSFERT_CSITE;
                        break;
                    default:
                        // InvariantCulture keeps the digits identical regardless of the current UI
                        // culture. For example, an info byte of 12 renders as "12".
                        eventTypeDebug = deviceType.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
                        break;
                }
            }
            else
            {
                eventTypeDebug = string.Empty;
            }

            return eventTypeDebug;
        }
    }
}
