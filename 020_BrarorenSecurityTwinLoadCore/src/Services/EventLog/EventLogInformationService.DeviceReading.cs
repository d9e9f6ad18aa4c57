/*
 * Turns raw values read from an alarm system's event-log memory area into localized description
 * text. The conversion methods build text from resource format strings and add an optional detail,
 * such as a device name or a correspondent's phone number, in parentheses through
 * FormatAdditionalInformationIfNotEmpty. The reading methods depend on shared per-connection
 * state: m_Type, m_AddressInova and m_CurrentAlarmSystem, along with m_ConfigurationService and
 * m_Logger. Cleanup resets the first three when the communication service disconnects or when the
 * instance is disposed. After that, lookups return empty or generic text. The called-number lookup
 * can query the configuration service and consult a device when none is available yet.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.Exception;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Logging;

namespace Braroren.Security.TwinLoad.Core.Services.EventLog
{
    /// <summary>
    /// Services to read information exchanged during a call.
    /// </summary>
    public partial class EventLogInformationService : IEventLogInformationService
    {
        #region Methods

        /// <summary>
        /// Convert the log event plug call type name.
        /// </summary>
        /// <param name="callTypeName">Type of the call type name.</param>
        /// <returns>Plug call type name.</returns>
        private static String ConvertLogEventPlugCallTypeName(AlarmSystemEventLogPlugCallType callTypeName)
        {
            // Starts empty, so an enum value with no matching case below yields an empty string
            // rather than null.
            var plugCallTypeName = String.Empty;

            // Each listed call type maps to exactly one localized resource string. There is no
            // default branch, so unlisted values fall through to the empty result.
            switch (callTypeName)
            {
                case AlarmSystemEventLogPlugCallType.unused:
                    {
                        plugCallTypeName = EventLogResources.PlugCallTypeunused;
                    }
                    break;

                case AlarmSystemEventLogPlugCallType.appelVideo:
                    {
                        plugCallTypeName = EventLogResources.PlugCallTypeappelVideo;
                    }
                    break;

                case AlarmSystemEventLogPlugCallType.appelAlarme:
                    {
                        plugCallTypeName = EventLogResources.PlugCallTypeappelAlarme;
                    }
                    break;

                case AlarmSystemEventLogPlugCallType.appelChangeConfig:
                    {
                        plugCallTypeName = EventLogResources.PlugCallTypeappelChangeConfig;
                    }
                    break;

                case AlarmSystemEventLogPlugCallType.appelCyclique:
                    {
                        plugCallTypeName = EventLogResources.PlugCallTypeappelCyclique;
                    }
                    break;

                case AlarmSystemEventLogPlugCallType.appelTest:
                    {
                        plugCallTypeName = EventLogResources.PlugCallTypeappelTest;
                    }
                    break;

                case AlarmSystemEventLogPlugCallType.appelMarcheArret:
                    {
                        plugCallTypeName = EventLogResources.PlugCallTypeappelMarcheArret;
                    }
                    break;

                case AlarmSystemEventLogPlugCallType.appelTelegestion:
                    {
                        plugCallTypeName = EventLogResources.PlugCallTypeappelTelegestion;
                    }
                    break;
            }

            return plugCallTypeName;
        }

        #region Information convert methods

        /// <summary>
        /// Convert the log event variable DeviceCalledNumber.
        /// </summary>
        /// <param name="memoryArea">Memory area.</param>
        /// <param name="eventIndex">Event index in memory area.</param>
        /// <param name="eventType">Type of the event.</param>
        /// <returns>Identifier of action called.</returns>
        private String ConvertLogEventVariableDeviceCalledNumber(IMemoryAreaEventLog memoryArea, Int32 eventIndex, AlarmSystemEventLogEventType eventType)
        {
            // A null memory area gives an empty string. Otherwise the result is the call label,
            // optionally followed by the configured number in parentheses.
            var textFormatter = new StringBuilder(String.Empty);

            if (memoryArea != null)
            {
                // Reads which correspondent slot the event at eventIndex refers to; the event type
                // is passed along with the index.
                var calledNumber = memoryArea.GetEventCalledNumber(eventIndex, eventType);
                // The called-number value is first converted to its label text and placed into the
                // DescriptionCalledNumber format string.
                textFormatter.Append(
                    String.Format(EventLogResources.DescriptionCalledNumber, ConvertLogEventPlugCalledNumber(calledNumber)));
                // Appends the actual number stored in the device configuration. For example, a
                // looked-up number "X" adds " (X)", while an empty lookup adds nothing.
                textFormatter.Append(FormatAdditionalInformationIfNotEmpty(ReadLogEventDevicePlugCalledNumber(calledNumber)));
            }

            return textFormatter.ToString();
        }

        /// <summary>
        /// Convert the log event variable DeviceTypeAndDeviceNumber.
        /// </summary>
        /// <param name="deviceType">Alarm system device type.</param>
        /// <param name="deviceNumber">Device number.</param>
        /// <returns>Description of the type of device and its number.</returns>
        private String ConvertLogEventVariableDeviceTypeAndDeviceNumber(AlarmSystemEventLogDeviceType deviceType, Byte deviceNumber)
        {
            var textFormatter = new StringBuilder(String.Empty);

            // By default, the number shown and used for the name lookup is the number written in
            // the log event.
            var number = deviceNumber;
            // In TT mode a logged device number of 0 is replaced by the DeviceNumber of the
            // transmittor whose InovaId equals the current address. LINQ First requires such a
            // transmittor to exist; with none it throws InvalidOperationException.
            if (deviceNumber == 0 && m_Type == TypeDevice.TT && m_CurrentAlarmSystem != null && m_AddressInova != null)
            {
                // Retrieve the device number
                number =
                    (Byte) m_CurrentAlarmSystem.TransmittorDevices.First(transmittor => transmittor != null
                        && String.Equals(transmittor.InovaId, m_AddressInova)).DeviceNumber;
            }

            // Three groups: numbered device types show type, number and name; the central unit
            // types show type and name; all others show the type text only.
            switch (deviceType)
            {
                // Numbered device types: the text is built from DescriptionDeviceTypeNumber with
                // the type label and the number formatted in the current culture.
                case AlarmSystemEventLogDeviceType.appAPPAREIL_DETECTEUR:
                case AlarmSystemEventLogDeviceType.appAPPAREIL_COMMANDE:
                case AlarmSystemEventLogDeviceType.appAPPAREIL_TRANSMETTEUR:
                case AlarmSystemEventLogDeviceType.emetteurSauvegarde:
                case AlarmSystemEventLogDeviceType.telecommande:
                case AlarmSystemEventLogDeviceType.prisecommande:
                case AlarmSystemEventLogDeviceType.magnetique:
                case AlarmSystemEventLogDeviceType.boitierSauvegarde:
                case AlarmSystemEventLogDeviceType.vibration:
                case AlarmSystemEventLogDeviceType.appAPPAREIL_SIRENE:
                case AlarmSystemEventLogDeviceType.alimentationAuxiliaire:
                {
                    // Example: a detector with number 3 puts the detector type label and "3" into
                    // the format string, then appends " (name)" when a name is configured.
                    textFormatter.Append(
                        String.Format(EventLogResources.DescriptionDeviceTypeNumber, ConvertLogEventDeviceType(deviceType, number),
                            number.ToString(CultureInfo.CurrentCulture)));
                    // alimentationAuxiliaire is in this group, but ReadLogEventDeviceName has no
                    // case for it, so its name part is always empty.
                    textFormatter.Append(FormatAdditionalInformationIfNotEmpty(ReadLogEventDeviceName(deviceType, number)));
                }
                    break;

                // The central unit and the backup alarm system carry no number in the text; only
                // the type label is shown, followed by the system name.
                case AlarmSystemEventLogDeviceType.appAPPAREIL_CENTRALE:
                case AlarmSystemEventLogDeviceType.systemeAlarmeSauvegarde:
                {
                    textFormatter.Append(ConvertLogEventDeviceType(deviceType, number));
                    textFormatter.Append(FormatAdditionalInformationIfNotEmpty(ReadLogEventDeviceName(deviceType, number)));
                }
                    break;

                default:
                {
                    // Any other device type gets only its type label, with no name lookup.
                    textFormatter.Append(ConvertLogEventDeviceType(deviceType, number));
                }
                    break;
            }

            return textFormatter.ToString();
        }

        #endregion

        #region Log element preformatters methods

        /// <summary>
        /// Format separator and text if the text is not empty.
        /// </summary>
        /// <param name="text">Text.</param>
        /// <returns>Formatted text if not empty.</returns>
        private static String FormatSeparatorAndTextIfNotEmpty(String text)
        {
            // Returns an empty string for null or empty input. Otherwise it returns
            // DEFAULT_DESCRIPTION_SEPARATOR followed by the text.
            var textFormatter = new StringBuilder(String.Empty);

            if (!String.IsNullOrEmpty(text))
            {
                textFormatter.Append(DEFAULT_DESCRIPTION_SEPARATOR);
                textFormatter.Append(text);
            }

            return textFormatter.ToString();
        }

        /// <summary>
        /// Format additional information if the text is not empty.
        /// </summary>
        /// <param name="text">Text.</param>
        /// <returns>Formatted additional information if not empty.</returns>
        private static String FormatAdditionalInformationIfNotEmpty(String text)
        {
            // For example, "Kitchen" becomes " (Kitchen)", while null or "" becomes "". Because of
            // the leading space, the result can be appended directly after a label.
            var textFormatter = new StringBuilder(String.Empty);

            if (!String.IsNullOrEmpty(text))
            {
                textFormatter.Append(" (");
                textFormatter.Append(text);
                textFormatter.Append(")");
            }

            return textFormatter.ToString();
        }

        #endregion

        #region Reading methods

        /// <summary>
        /// Read the log event device name (using INOVA address and the device type).
        /// </summary>
        /// <param name="deviceType">Device type.</param>
        /// <param name="deviceNumber">Device number.</param>
        /// <returns>Log event device name.</returns>
        private String ReadLogEventDeviceName(AlarmSystemEventLogDeviceType deviceType, Byte deviceNumber)
        {
            var textFormatter = new StringBuilder(String.Empty);
            // Logged device numbers are 1-based, but the name getters take 0-based indexes. Number
            // 3 becomes index 2, and number 0 becomes -1, which skips the lookup.
            var targetDevice = deviceNumber - 1;

            // With no current alarm system or a device number of 0, the result is empty. This also
            // applies to the central unit case, even though that case ignores the index.
            if (m_CurrentAlarmSystem != null && targetDevice >= 0)
            {
                // The device type selects which name table is queried. Types with no case here
                // return an empty name.
                switch (deviceType)
                {
                    case AlarmSystemEventLogDeviceType.appAPPAREIL_DETECTEUR:
                    {
                        textFormatter.Append(m_CurrentAlarmSystem.GetNameDetector(targetDevice));
                    }
                        break;

                    case AlarmSystemEventLogDeviceType.appAPPAREIL_COMMANDE:
                    {
                        textFormatter.Append(m_CurrentAlarmSystem.GetNameCommand(targetDevice));
                    }
                        break;

                    // Transmittors, backup boxes and sirens share the transmittor name table,
                    // indexed by the same 0-based position.
                    case AlarmSystemEventLogDeviceType.appAPPAREIL_TRANSMETTEUR:
                    case AlarmSystemEventLogDeviceType.boitierSauvegarde:
                    case AlarmSystemEventLogDeviceType.appAPPAREIL_SIRENE:
                    {
                        textFormatter.Append(m_CurrentAlarmSystem.GetNameTransmittor(targetDevice));
                    }
                        break;

                    // Backup emitters, remote controls and command plugs are all named from the
                    // generic transceiver table.
                    case AlarmSystemEventLogDeviceType.emetteurSauvegarde:
                    case AlarmSystemEventLogDeviceType.telecommande:
                    case AlarmSystemEventLogDeviceType.prisecommande:
                    {
                        textFormatter.Append(m_CurrentAlarmSystem.GetNameGenericTransceiver(targetDevice));
                    }
                        break;

                    // Magnetic and vibration detectors take their names from the alarm name table.
                    case AlarmSystemEventLogDeviceType.magnetique:
                    case AlarmSystemEventLogDeviceType.vibration:
                    {
                        textFormatter.Append(m_CurrentAlarmSystem.GetNameAlarm(targetDevice));
                    }
                        break;

                    case AlarmSystemEventLogDeviceType.appAPPAREIL_CENTRALE:
                    case AlarmSystemEventLogDeviceType.systemeAlarmeSauvegarde:
                    {
                        // The system-level types return the alarm system's own name, whatever the
                        // device number is.
                        textFormatter.Append(m_CurrentAlarmSystem.NameAlarmSystem);
                    }
                        break;
                }
            }

            return textFormatter.ToString();
        }

        /// <summary>
        /// Read the localized generic transceiver device type.
        /// </summary>
        /// <param name="deviceNumber">Device number.</param>
        /// <returns>Device type.</returns>
        private String ReadLogEventGenericTransceiverDeviceType(Byte deviceNumber)
        {
            var textFormatter = new StringBuilder(String.Empty);
            // Same 1-based to 0-based conversion as in ReadLogEventDeviceName.
            var targetDevice = deviceNumber - 1;

            // Every fallback path appends the generic transceiver label: no current system, device
            // number 0, or an index outside the list. So every path appends exactly one label.
            if (m_CurrentAlarmSystem != null && targetDevice >= 0)
            {
                // Bounds check: with 2 generic transceivers, number 2 gives index 1 and passes,
                // while number 3 gives index 2 and falls back to the generic label.
                if (m_CurrentAlarmSystem.GenericTransceiverDevices.Count > 0 &&
                    targetDevice < m_CurrentAlarmSystem.GenericTransceiverDevices.Count)
                {
                    // Only Relay and Inorec get specific labels. TransceiverGeneric, Unknow and
                    // any other value share the generic one.
                    switch (m_CurrentAlarmSystem.GenericTransceiverDevices[targetDevice].GenericTransceiverType)
                    {
                        case TypeGenericTransceiverDevice.Relay:
                        {
                            textFormatter.Append(EventLogResources.DeviceTypeAPPAREIL_RELAIS_RADIO);
                        }
                            break;

                        case TypeGenericTransceiverDevice.Inorec:
                        {
                            textFormatter.Append(EventLogResources.DeviceTypeAPPAREIL_RECINT_RADIO);
                        }
                            break;

                        case TypeGenericTransceiverDevice.TransceiverGeneric:
                        case TypeGenericTransceiverDevice.Unknow:
                        default:
                        {
                            textFormatter.Append(EventLogResources.DeviceTypeAPPAREIL_E_R_GENERIQUE);
                        }
                            break;
                    }
                }
                else
                {
                    textFormatter.Append(EventLogResources.DeviceTypeAPPAREIL_E_R_GENERIQUE);
                }
            }
            else
            {
                textFormatter.Append(EventLogResources.DeviceTypeAPPAREIL_E_R_GENERIQUE);
            }

            return textFormatter.ToString();
        }

        /// <summary>
        /// Read the log event plug called number as interger.
        /// </summary>
        /// <param name="calledNumber">Action of the called number.</param>
        /// <returns>Called number associated to action if the device is a plug.</returns>
        private String ReadLogEventDevicePlugCalledNumber(AlarmSystemEventLogPlugCalledNumber calledNumber)
        {
            // Returns empty unless the configuration service, the current alarm system and a
            // non-empty INOVA address are all set.
            var textFormatter = new StringBuilder(String.Empty);

            if (m_ConfigurationService != null && m_CurrentAlarmSystem != null && !String.IsNullOrEmpty(m_AddressInova))
            {
                // Plug mode needs at least one plug in the system, and TT mode needs at least one
                // transmittor. Any other mode returns empty.
                var isPlug = (m_Type == TypeDevice.Plug && m_CurrentAlarmSystem.PlugDevices.Count > 0);
                var isTransmittor = (m_Type == TypeDevice.TT && m_CurrentAlarmSystem.TransmittorDevices.Count > 0);

                if (isPlug || isTransmittor)
                {
                    // For a plug, the address comes from the first plug in the system rather than
                    // from m_AddressInova. For a TT, the current address is used directly.
                    var address = isPlug ? m_CurrentAlarmSystem.PlugDevices.First().InovaId : m_AddressInova;
                    var deviceType = isPlug ? TypeDevice.Plug : TypeDevice.TT;

                    // Only ConfigurationServiceException is caught here; any other exception
                    // propagates to the caller.
                    try
                    {
                        // First attempt: take the device the configuration service already holds
                        // for this address and type.
                        var device = m_ConfigurationService.GetDevice(address, deviceType);
                        if (device != null)
                        {
                            textFormatter.Append(ReadEventLogCorrespondentCalledNumberFromDevice(device, calledNumber));
                        }
                        else
                        {
                            // Retrieve device information
                            var firstPlug = m_CurrentAlarmSystem.PlugDevices.FirstOrDefault();
                            // The TT path picks the transmittor that matches the current address,
                            // the same rule used for the device-number lookup in
                            // ConvertLogEventVariableDeviceTypeAndDeviceNumber.
                            var firstTransmittor = m_CurrentAlarmSystem.TransmittorDevices.FirstOrDefault(transmittor =>
                                transmittor != null && String.Equals(transmittor.InovaId, m_AddressInova));

                            // The reference code and device index come from the first plug or from
                            // the matching transmittor, depending on the mode.
                            var deviceRef = isPlug ? firstPlug.RefCode : firstTransmittor.RefCode;
                            var deviceIndex = isPlug ? firstPlug.DeviceIndex : firstTransmittor.DeviceIndex;
                            // ConsultDevice must run before the second GetDevice so that the
                            // device can be returned. If it is still null afterwards, nothing is
                            // appended.
                            m_ConfigurationService.ConsultDevice(address, deviceRef, deviceIndex, deviceType);
                            
                            device = m_ConfigurationService.GetDevice(address, deviceType);
                            if (device != null)
                            {
                                textFormatter.Append(ReadEventLogCorrespondentCalledNumberFromDevice(device, calledNumber));
                            }
                        }
                    }
                    catch (ConfigurationServiceException)
                    {
                        // Log error => Don't stop the rest of extraction
                        var message = GetType().Name + " - Method ReadLogEventDevicePlugCalledNumber - A configuration service exception occurs.";
                        // The failure is logged at high priority, and any partial text is cleared
                        // so no number is shown. Extraction of the rest of the event log
                        // continues.
                        m_Logger.Log(message, Category.Exception, Priority.High);
                        // Don't return called number
                        textFormatter.Clear();
                    }
                }
            }

            return textFormatter.ToString();
        }

        /// <summary>
        /// Read the correspondent called number from device.
        /// </summary>
        /// <param name="device">Device.</param>
        /// <param name="calledNumber">Action of the called number.</param>
        /// <returns>Called number associated to action if the device is a NFC or INOVA240 plug.</returns>
        private String ReadEventLogCorrespondentCalledNumberFromDevice(DeviceBo device, AlarmSystemEventLogPlugCalledNumber calledNumber)
        {
            var textFormatter = new StringBuilder(String.Empty);

            // A null device gives an empty string.
            if (device != null)
            {
                // NFC plug only get the called number associated to video action
                var nfcPlug = device as IPluggableDevice003Bo;
                // Only a device implementing IPluggableDevice003Bo yields a number. Any other
                // device type returns an empty string.
                if (nfcPlug != null)
                {
                    // Correspondent slots 1 to 8 and the system slot each map to that
                    // correspondent's Number. Unknow appends an empty string, and unlisted values
                    // append nothing.
                    switch (calledNumber)
                    {
                        case AlarmSystemEventLogPlugCalledNumber.Correspondent1:
                        {
                            textFormatter.Append(nfcPlug.Correspondent1.Number);
                        }
                            break;

                        case AlarmSystemEventLogPlugCalledNumber.Correspondent2:
                        {
                            textFormatter.Append(nfcPlug.Correspondent2.Number);
                        }
                            break;

                        case AlarmSystemEventLogPlugCalledNumber.Correspondent3:
                        {
                            textFormatter.Append(nfcPlug.Correspondent3.Number);
                        }
                            break;

                        case AlarmSystemEventLogPlugCalledNumber.Correspondent4:
                        {
                            textFormatter.Append(nfcPlug.Correspondent4.Number);
                        }
                            break;

                        case AlarmSystemEventLogPlugCalledNumber.Correspondent5:
                        {
                            textFormatter.Append(nfcPlug.Correspondent5.Number);
                        }
                            break;

                        case AlarmSystemEventLogPlugCalledNumber.Correspondent6:
                        {
                            textFormatter.Append(nfcPlug.Correspondent6.Number);
                        }
                            break;

                        case AlarmSystemEventLogPlugCalledNumber.Correspondent7:
                        {
                            textFormatter.Append(nfcPlug.Correspondent7.Number);
                        }
                            break;

                        case AlarmSystemEventLogPlugCalledNumber.Correspondent8:
                        {
                            textFormatter.Append(nfcPlug.Correspondent8.Number);
                        }
                            break;

                        case AlarmSystemEventLogPlugCalledNumber.CorrespondentSystem:
                        {
                            textFormatter.Append(nfcPlug.CorrespondentSystem.Number);
                        }
                            break;

                        case AlarmSystemEventLogPlugCalledNumber.Unknow:
                        {
                            textFormatter.Append(String.Empty);
                        }
                            break;
                    }
                }
            }

            return textFormatter.ToString();
        }

        #endregion

        /// <summary>
        /// Convert the value as parameterized enum.
        /// </summary>
        /// <typeparam name="TEnum">Type of enum.</typeparam>
        /// <param name="value">Value read in memory and to convert.</param>
        /// <returns>Value as enum.</returns>
        private TEnum ConvertValueAsEnum<TEnum>(Byte value)
            where TEnum : struct
        {
            try
            {
                // Delegates the conversion of the memory byte to MemoryAreaUtils.
                return MemoryAreaUtils.ConvertValueAsEnum<TEnum>(value);
            }
            catch (global::System.Exception exc)
            {
                // The message combines the runtime type name with the exception text to make the
                // failing conversion traceable in the log.
                var message = string.Format("{0} - Method ConvertValueAsEnum - The value throws an exception: {1}", GetType().Name, exc.Message);
                m_Logger.Log(message, Category.Exception, Priority.High);
                // A bare throw rethrows the same exception with its stack trace intact, so callers
                // still have to handle the failure after it has been logged.
                throw;
            }
        }

        /// <summary>
        /// Resets the per-connection state. Until new values are set, reading methods see no alarm
        /// system or address and return empty or generic text.
        /// </summary>
        private void Cleanup()
        {
            m_Type = TypeDevice.Unknown;
            m_AddressInova = null;
            m_CurrentAlarmSystem = null;
        }

        /// <summary>
        /// Handler for the communication service's Disconnecting event, which Dispose detaches. It
        /// clears state so stale device data is not used after the connection drops.
        /// </summary>
        private void OnCommunicationServiceDisconnecting()
        {
            Cleanup();
        }

        #region Disposable

        /// <summary>
        /// Dispose the current instance.
        /// </summary>
        public void Dispose()
        {
            // Runs the managed cleanup path, then SuppressFinalize tells the runtime that no
            // finalization work is left for this instance.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the current instance.
        /// </summary>
        /// <param name="disposing">Indicates whether we are disposing or finalizing.</param>
        private void Dispose(bool disposing)
        {
            // The m_Disposed guard makes repeated Dispose calls do nothing after the first, so the
            // handler is detached only once.
            if (!m_Disposed)
            {
                if (disposing)
                {
                    // Detaching the handler stops the communication service from holding a
                    // reference to this instance and calling Cleanup after disposal.
                    if (m_CommunicationService != null)
                    {
                        m_CommunicationService.Disconnecting -= OnCommunicationServiceDisconnecting;
                    }

                    Cleanup();
                }
            }

            // Set even when disposing is false, so later calls skip all work.
            m_Disposed = true;
        }

        #endregion
        #endregion

    }
}
