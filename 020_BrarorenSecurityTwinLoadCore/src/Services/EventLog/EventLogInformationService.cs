/*
 * Turns an event-log memory area read from a device into a synthesis view model: one row per
 * logged event, each with a date, an event label, a device label and a description.
 * ConvertToEventLogSynthesisViewModel first sorts the memory area into valid, empty or
 * unprocessable. Only for a valid area does ConvertToListEventLogSynthesisItem turn each
 * EventLogItem into a typed event, drop filtered types, build a row through
 * ConvertToEventLogSynthesisItem and sort the rows by Index. UpdateLabels then builds each label
 * in its own guarded step, so one failing label falls back to a placeholder while the others
 * survive; in debug mode a hex dump of the event's bytes is added to the description. The public
 * conversion stores the device type, address and a cached current alarm system on the instance, so
 * that state is shared by every later call on the same object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Common;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Logging;

namespace Braroren.Security.TwinLoad.Core.Services.EventLog
{
    /// <summary>
    /// A service for the management of the event log.
    /// </summary>
    public partial class EventLogInformationService : IEventLogInformationService
    {
        #region Constants

        /// <summary>
        /// The default millenium.
        /// </summary>
        private const int DEFAULT_MILLENIUM = 2000;

        /// <summary>
        /// The default separator for a description.
        /// </summary>
        private const string DEFAULT_DESCRIPTION_SEPARATOR = " - ";

        #endregion

        #region Fields

        /// <summary>
        /// The logger facade.
        /// </summary>
        private ILoggerFacade m_Logger;

        /// <summary>
        /// The service providing CommonServices.
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// The service providing communication with the device (alarm system or transmitter).
        /// </summary>
        private Business.Services.ServicesContract.ICommunicationService m_CommunicationService; 

        /// <summary>
        /// The type of the device on the current event log.
        /// </summary>
        private TypeDevice m_Type;

        /// <summary>
        /// The inova address of the device on the current event log.
        /// </summary>
        private string m_AddressInova;

        /// <summary>
        /// The current alarm system device.
        /// </summary>
        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;

        /// <summary>
        /// Specifies whether this object is disposed.
        /// </summary>
        private bool m_Disposed;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of the class <see cref="EventLogInformationService"/>.
        /// </summary>
        /// <param name="logger">The logger facade.</param>
        /// <param name="configurationService">The service providing ConfigurationService.</param>
        /// <param name="communicationService">The service providing communication with the device.</param>
        public EventLogInformationService(ILoggerFacade logger, IConfigurationService configurationService, Business.Services.ServicesContract.ICommunicationService communicationService)
        {

            // Check if constructor parameters are not null 

            if (null == logger)
            {
                // The logger is checked and stored before the other arguments, because the two
                // checks below log through m_Logger before they throw; reordering them would leave
                // m_Logger null when those checks run.
                throw new ArgumentNullException("logger", "The parameter 'logger' is null");
            }
            m_Logger = logger;

            // A null configuration service is logged at high priority and then rejected, so
            // construction fails and no instance exists without this dependency.
            if (null == configurationService)
            {
                string logMessage = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                m_Logger.Log(logMessage, Category.Exception, Priority.High);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            m_ConfigurationService = configurationService;

            // The same pattern guards the communication service: it is logged and thrown before
            // the event subscription below could dereference it.
            if (null == communicationService)
            {
                string logMessage = GetType().Name + " - Constructor 'ConfigurationService' - The parameter 'communicationService' is null.";
                m_Logger.Log(logMessage, Category.Exception, Priority.High);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }
            m_CommunicationService = communicationService;
            // Subscribing makes the communication service hold a reference to this instance
            // through the delegate, so the instance stays reachable for as long as the service
            // does, unless the handler is removed.
            m_CommunicationService.Disconnecting += OnCommunicationServiceDisconnecting;
        }
        #endregion

        #region IEventLoqInformationService Membres

        /// <summary>
        /// Converts the memory area into an evenlog synthesis view model.
        /// </summary>
        /// <param name="memoryArea">The memory area.</param>
        /// <param name="type">The type of the device.</param>
        /// <param name="addressInova">The inova address of the device.</param>
        /// <param name="modeDebug">False if the event log is under normal working conditions, true otherwise.</param>
        /// <returns>The evenlog synthesis view model.</returns>
        public Core.ViewModels.EventLog.EventLogSynthesisViewModel ConvertToEventLogSynthesisViewModel(MemoryAreaBo memoryArea, TypeDevice type, string addressInova, bool modeDebug = false)
        {
            // These two values are overwritten on every call, so they always describe the log most
            // recently converted, not any earlier one.
            m_Type = type;
            m_AddressInova = addressInova;
            ViewModels.EventLog.EventLogSynthesisViewModel viewModel = null;

            // The current alarm system is looked up only while the cached value is null; once set,
            // later calls reuse it even if the configuration service's CurrentAlarmSystem changes.
            // Because of the "as" cast, a current device that is not an IAlarmSystemDeviceBo
            // leaves the cache null, and the lookup is tried again on the next call.
            if (null == m_CurrentAlarmSystem)
            {
                m_CurrentAlarmSystem = m_ConfigurationService != null ? m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo : null;
            }

            // A null memory area returns a null view model, not an empty one, so callers must
            // handle null.
            if (null != memoryArea)
            {
                // The classification order matters. Any area implementing IMemoryAreaEventLog is
                // treated as Valid and converted event by event. Otherwise, the four version-000
                // classes (alarm system or transmittor, normal or debug) count as Empty, and every
                // other type is Unprocessable. Because the interface test runs first, a class
                // matching both tests would be reported as Valid.
                IMemoryAreaEventLog memoryAreaEventLog = memoryArea as IMemoryAreaEventLog;
                if (null != memoryAreaEventLog)
                {
                    // The memory area contains events
                    viewModel = new ViewModels.EventLog.EventLogSynthesisViewModel(memoryArea.DateLastLogin, memoryArea.Loaded, Infrastructure.Enums.ValidityEventLog.Valid, ConvertToListEventLogSynthesisItem(memoryAreaEventLog, modeDebug));
                }
                else if ((memoryArea is Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem.MemoryAreaAlarmSystemEventLog000Bo) ||
                         (memoryArea is Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor.MemoryAreaTransmittorEventLog000Bo) ||
                         (memoryArea is Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem.MemoryAreaAlarmSystemEventLogDebug000Bo) ||
                         (memoryArea is Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Transmittor.MemoryAreaTransmittorEventLogDebug000Bo))
                {
                    // The event log has no device event
                    viewModel = new ViewModels.EventLog.EventLogSynthesisViewModel(memoryArea.DateLastLogin, memoryArea.Loaded, Infrastructure.Enums.ValidityEventLog.Empty, null);
                }
                else
                {
                    // The event log is out Of range regarding the size of the memory area version 000
                    viewModel = new ViewModels.EventLog.EventLogSynthesisViewModel(memoryArea.DateLastLogin, memoryArea.Loaded, Infrastructure.Enums.ValidityEventLog.Unprocessable, null);
                }
            }
            // Null only when memoryArea was null; every non-null area gets one of the three
            // validity states.
            return viewModel;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Converts the memory area into a collection of evenlog synthesis view items.
        /// </summary>
        /// <param name="memoryArea">The memory area</param>
        /// <returns>The collection of evenlog synthesis view items.</returns>
        private IList<ViewModels.EventLog.EventLogSynthesisItem> ConvertToListEventLogSynthesisItem(IMemoryAreaEventLog memoryArea, bool modeDebug)
        {
            // A null area yields null rather than an empty list; the public caller only reaches
            // this with a non-null IMemoryAreaEventLog.
            if (null != memoryArea)
            {
                IList<ViewModels.EventLog.EventLogSynthesisItem> eventLogs = new List<ViewModels.EventLog.EventLogSynthesisItem>();
                // Each event is converted inside its own try, so a MemoryAreaOutOfBoundsException
                // from one event is logged and that event is left out, while the loop goes on with
                // the rest. Other exception types are not caught here and leave the method.
                foreach (EventLogItem eventLog in memoryArea.Events)
                {
                    try
                    {
                        // The raw event type is turned into the enum before filtering, because
                        // FilterEventLogItem decides on the typed value. If either the conversion
                        // or the row building throws an out-of-bounds exception, the event is
                        // omitted from the list.
                        AlarmSystemEventLogEventType eventType = this.ConvertValueAsEnum<AlarmSystemEventLogEventType>(eventLog.EventType);

                        // FilterEventLogItem returns true for types that must be hidden, so only
                        // types for which it returns false produce a row.
                        if (!FilterEventLogItem(eventType))
                        {
                            // Only add the events which are not filtered out
                            eventLogs.Add(ConvertToEventLogSynthesisItem(memoryArea, eventLog, modeDebug));
                        }
                    }
                    catch (Business.Services.ServicesContract.Exception.MemoryAreaOutOfBoundsException)
                    {
                        string logMessage = GetType().Name + " - Method ConvertToListEventLogSynthesisItem - The device event values are outside the allowable range of values.";
                        m_Logger.Log(logMessage, Category.Exception, Priority.High);
                    }
                }

                // The rows are sorted after filtering. OrderBy is a stable sort, so rows with
                // equal Index values keep the order in which memoryArea.Events yielded them.
                eventLogs = eventLogs.OrderBy(x => x.Index).ToList();

                return eventLogs;
            }
            return null;
        }

        /// <summary>
        /// Converts a deviceEventLog into a evenlog synthesis view item.
        /// </summary>
        /// <param name="memoryArea">The current memory area.</param>
        /// <param name="item">The device event.</param>
        /// <returns>The evenlog synthesis view item.</returns>
        private ViewModels.EventLog.EventLogSynthesisItem ConvertToEventLogSynthesisItem(IMemoryAreaEventLog memoryArea, EventLogItem item, bool modeDebug)
        {
            // Both the area and the event are required; if either is null, null is returned and no
            // labels are built.
            if (null != memoryArea && null != item)
            {
                // The three text labels start empty and are filled by UpdateLabels just below; the
                // date passed here is computed again there from the same LogEvent and written back
                // to the row.
                ViewModels.EventLog.EventLogSynthesisItem synthesisItem = new ViewModels.EventLog.EventLogSynthesisItem(GetEventDateTime(item), item.RelativeIndex, string.Empty, string.Empty, string.Empty, memoryArea, item);
                // Update the others labels
                UpdateLabels(synthesisItem, modeDebug);
                return synthesisItem;
            }
            return null;
        }

        /// <summary>
        /// Updates the synthesis item labels.
        /// </summary>
        /// <param name="synthesisItem">The synthesis item.</param>
        public void UpdateLabels(ViewModels.EventLog.EventLogSynthesisItem synthesisItem, bool modeDebug = false)
        {
            // Being public, this can refresh the labels of an existing row in place, for example
            // with a different modeDebug; a null row is ignored and nothing is changed.
            if (null != synthesisItem)
            {
                // All three locals are assigned on every path through the try and catch blocks
                // below, which is what lets the final assignments compile.
                string eventLabel, deviceLabel, descriptionLabel;

                // Build the logged date
                DateTime? dateEvent = GetEventDateTime(synthesisItem.LogEvent);

                // Indicate if a formatted dump event in file is wantted during build of the description label
                bool withFormattedDumpEvent = false;

                // The outer try covers the enum conversion. If the conversion fails, no event type
                // exists to build any label, so all three labels fall back together in the outer
                // catches. Once the conversion succeeds, the inner try blocks isolate each label,
                // so one failure cannot blank the others.
                try
                {
                    // Convert the event value into an enum value
                    AlarmSystemEventLogEventType eventType = this.ConvertValueAsEnum<AlarmSystemEventLogEventType>(synthesisItem.LogEvent.EventType);

                    // Build the event label
                    try
                    {
                        // On failure the event label falls back to the raw EventType written with
                        // invariant culture, so an unknown value such as 42 is shown as "42"
                        // whatever the user's locale.
                        eventLabel = BuildEventTypeLabel(synthesisItem.MemoryArea, synthesisItem.LogEvent.Index, eventType);
                    }
                    catch (Business.Services.ServicesContract.Exception.MemoryAreaOutOfBoundsException)
                    {
                        string logMessage = GetType().Name + " - Method ConvertToEventLogSynthesisItem - The device event values are outside the allowable range of values.";
                        m_Logger.Log(logMessage, Category.Exception, Priority.High);
                        eventLabel = synthesisItem.LogEvent.EventType.ToString(CultureInfo.InvariantCulture);
                        // The dump flag follows modeDebug, so a failed label only causes the hex
                        // dump to be shown in debug mode; in normal mode the placeholder text
                        // stands alone.
                        withFormattedDumpEvent = modeDebug;
                    }
                    catch (Business.Services.ServicesContract.Exception.MemoryAreaException)
                    {
                        // This catch applies the same fallback as the out-of-bounds catch above
                        // and differs only in the logged message.
                        string logMessage = GetType().Name + " - Method ConvertToEventLogSynthesisItem - A memory area exception happened during the building of the device event.";
                        m_Logger.Log(logMessage, Category.Exception, Priority.High);
                        eventLabel = synthesisItem.LogEvent.EventType.ToString(CultureInfo.InvariantCulture);
                        withFormattedDumpEvent = modeDebug;
                    }

                    // Build the device label
                    try
                    {
                        // The device label needs modeDebug as well, and on failure it falls back
                        // to the localized DescriptionInvalidDeviceType text.
                        deviceLabel = BuildEventDeviceLabel(synthesisItem.MemoryArea, synthesisItem.LogEvent.Index, eventType, modeDebug);
                    }
                    catch (Business.Services.ServicesContract.Exception.MemoryAreaOutOfBoundsException)
                    {
                        string logMessage = GetType().Name + " - Method ConvertToEventLogSynthesisItem - The device event values are outside the allowable range of values.";
                        m_Logger.Log(logMessage, Category.Exception, Priority.High);
                        deviceLabel = EventLogResources.DescriptionInvalidDeviceType;
                        withFormattedDumpEvent = modeDebug;
                    }
                    catch (Business.Services.ServicesContract.Exception.MemoryAreaException)
                    {
                        string logMessage = GetType().Name + " - Method ConvertToEventLogSynthesisItem - A memory area exception happened during the building of the device event.";
                        m_Logger.Log(logMessage, Category.Exception, Priority.High);
                        deviceLabel = EventLogResources.DescriptionInvalidDeviceType;
                        withFormattedDumpEvent = modeDebug;
                    }

                    // Build the description label
                    try
                    {
                        // The description label is built last and on failure falls back to
                        // DescriptionInvalidEventDescription; it is the only label that the dump
                        // step below may extend.
                        descriptionLabel = BuildEventDescriptionLabel(synthesisItem.MemoryArea, synthesisItem.LogEvent.Index, eventType, modeDebug);
                    }
                    catch (Business.Services.ServicesContract.Exception.MemoryAreaOutOfBoundsException)
                    {
                        string logMessage = GetType().Name + " - Method ConvertToEventLogSynthesisItem - The device event values are outside the allowable range of values.";
                        m_Logger.Log(logMessage, Category.Exception, Priority.High);
                        descriptionLabel = EventLogResources.DescriptionInvalidEventDescription;
                        withFormattedDumpEvent = modeDebug;
                    }
                    catch (Business.Services.ServicesContract.Exception.MemoryAreaException)
                    {
                        string logMessage = GetType().Name + " - Method ConvertToEventLogSynthesisItem - A memory area exception happened during the building of the device event.";
                        m_Logger.Log(logMessage, Category.Exception, Priority.High);
                        descriptionLabel = EventLogResources.DescriptionInvalidEventDescription;
                        withFormattedDumpEvent = modeDebug;
                    }
                }
                catch (Business.Services.ServicesContract.Exception.MemoryAreaOutOfBoundsException)
                {
                    // Reached when the event type itself cannot be converted. All three labels
                    // take their placeholders at once, the event label again showing the raw
                    // numeric value.
                    string logMessage = GetType().Name + " - Method ConvertToEventLogSynthesisItem - The device event values are outside the allowable range of values.";
                    m_Logger.Log(logMessage, Category.Exception, Priority.High);
                    eventLabel = synthesisItem.LogEvent.EventType.ToString(CultureInfo.InvariantCulture);
                    deviceLabel = EventLogResources.DescriptionInvalidDeviceType;
                    descriptionLabel = EventLogResources.DescriptionInvalidEventDescription;
                    withFormattedDumpEvent = modeDebug;
                }
                catch (Business.Services.ServicesContract.Exception.MemoryAreaException)
                {
                    string logMessage = GetType().Name + " - Method ConvertToEventLogSynthesisItem - A memory area exception happened during the building of the device event.";
                    m_Logger.Log(logMessage, Category.Exception, Priority.High);
                    eventLabel = synthesisItem.LogEvent.EventType.ToString(CultureInfo.InvariantCulture);
                    deviceLabel = EventLogResources.DescriptionInvalidDeviceType;
                    descriptionLabel = EventLogResources.DescriptionInvalidEventDescription;
                    withFormattedDumpEvent = modeDebug;
                }

                // Build the formatted dump event with line jump (add the dump in the description label)

                try
                {
                    // The dump is added only when some label failed and modeDebug was true. It
                    // goes on a new line after the description, so a three-byte dump 0A 1B 2C
                    // gives the label text, Environment.NewLine, then "(0A 1B 2C)".
                    if (withFormattedDumpEvent && null != synthesisItem && null != synthesisItem.MemoryArea && null != synthesisItem.LogEvent)
                    {
                        string formattedDump = BuildFormattedDumpEvent(synthesisItem.MemoryArea, synthesisItem.LogEvent.Index);
                        if (!string.IsNullOrEmpty(formattedDump))
                        {
                            StringBuilder descriptionValue = new StringBuilder(string.Empty);
                            descriptionValue.AppendLine(descriptionLabel);
                            descriptionValue.Append(formattedDump);
                            descriptionLabel = descriptionValue.ToString();
                        }
                    }
                }
                catch (Business.Services.ServicesContract.Exception.MemoryAreaOutOfBoundsException)
                {
                    // If reading the dump fails, the error is logged and the description keeps its
                    // earlier text without the dump, so the row is still shown.
                    string logMessage = GetType().Name + " - Method ConvertToEventLogSynthesisItem - The device event values are outside the allowable range of values.";
                    m_Logger.Log(logMessage, Category.Exception, Priority.High);
                }
                catch (Business.Services.ServicesContract.Exception.MemoryAreaException)
                {
                    string logMessage = GetType().Name + " - Method ConvertToEventLogSynthesisItem - A memory area exception happened during the building of the device event.";
                    m_Logger.Log(logMessage, Category.Exception, Priority.High);
                }

                // update the evenlog synthesis view item
                synthesisItem.Device = deviceLabel;
                synthesisItem.Event = eventLabel;
                synthesisItem.Description = descriptionLabel;
                // The date is null when the stored fields do not form a valid date and time, so
                // the row carries no date rather than a wrong one.
                synthesisItem.Date = dateEvent;
            }

        }

        /// <summary>
        /// Builds the formatted dump event.
        /// </summary>
        /// <param name="memoryArea">The memory area.</param>
        /// <param name="eventIndex">The event index.</param>
        /// <returns>The formatted dump string representation.</returns>
        private string BuildFormattedDumpEvent(IMemoryAreaEventLog memoryArea, int eventIndex)
        {
            // Wraps the space-separated dump in parentheses. For a null area, the result is an
            // empty string and no parentheses are added.
            StringBuilder builder = new StringBuilder(string.Empty);
            if (null != memoryArea)
            {
                builder.Append("(");
                builder.Append(BuildDumpEvent(memoryArea, eventIndex));
                builder.Append(")");
            }
            return builder.ToString();
        }

        /// <summary>
        /// Builds the dump event.
        /// </summary>
        /// <param name="memoryArea">The memory area.</param>
        /// <param name="eventIndex">The event index.</param>
        /// <returns>The dump string representation.</returns>
        private string BuildDumpEvent(IMemoryAreaEventLog memoryArea, int eventIndex)
        {
            StringBuilder builder = new StringBuilder(string.Empty);
            if (null != memoryArea)
            {
                // The raw bytes of the event at eventIndex come from the memory area; any
                // memory-area exception raised here passes up to the catches around the dump step
                // in UpdateLabels.
                byte[] dump = memoryArea.GetDumpEvent(eventIndex);
                for (int index = 0; index < dump.Length; index++)
                {
                    // Each byte becomes two uppercase hex digits followed by a space; the final
                    // Trim removes the trailing space, so bytes 0x0A and 0xFF give "0A FF".
                    builder.Append(dump[index].ToString("X2", CultureInfo.InvariantCulture) + " ");
                }
            }
            return builder.ToString().Trim();
        }

        /// <summary>
        /// Retrieves the date of an event.
        /// </summary>
        /// <param name="logEvent">The log event.</param>
        /// <returns>The date of the event.</returns>
        private DateTime? GetEventDateTime(EventLogItem logEvent)
        {
            // The stored year is an offset from DEFAULT_MILLENIUM, so a Year field of 7 becomes
            // 2007, and seconds are always set to zero. Fields that form no valid date, such as
            // Month 13 or Day 31 in a 30-day month, make the DateTime constructor throw; the error
            // is logged and null is returned.
            DateTime? dateEvent = null;
            try
            {
                dateEvent = new DateTime(logEvent.Year + DEFAULT_MILLENIUM, (int)logEvent.Month, (int)logEvent.Day, (int)logEvent.Hour, (int)logEvent.Minute, 0);
            }
            catch (ArgumentOutOfRangeException)
            {
                string logMessage = GetType().Name + " - Method GetEventDateTime - The event date and time are outside the allowable range of values.";
                m_Logger.Log(logMessage, Category.Exception, Priority.High);
            }
            catch (ArgumentException)
            {
                // This catch must follow the one above, because ArgumentOutOfRangeException
                // derives from ArgumentException and would otherwise be caught here first.
                string logMessage = GetType().Name + " - Method GetEventDateTime - An argument exception happened.";
                m_Logger.Log(logMessage, Category.Exception, Priority.High);
            }

            return dateEvent;
        }

        /// <summary>
        /// Builds the event type label from an event type value .
        /// </summary>
        /// <param name="memoryArea">The current memory area.</param>
        /// <param name="eventIndex">The event index.</param>
        /// <param name="eventType">The event type.</param>
        /// <returns>The label of the event type.</returns>
        private string BuildEventTypeLabel(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType)
        {
            StringBuilder builder = new StringBuilder();

            // The event types fall into three groups: types shown with their dictionary label
            // only; types whose label adds data read from the memory area at eventIndex; and every
            // other type, which gets an empty label.
            switch (eventType)
            {
                // Event codes only represented by dictionary
                case AlarmSystemEventLogEventType.SESSION_OPENING_TAG_DEVICE_BROADCAST:
                case AlarmSystemEventLogEventType.SESSION_OPENING_MECHANICAL_CODE_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.SESSION_OPENING_MECHANICAL_CODE_TRANSMITTER:
                case AlarmSystemEventLogEventType.SESSION_CLOSING_TAG_DEVICE_BROADCAST:
                case AlarmSystemEventLogEventType.SESSION_CLOSING_TAG_DEVICE_EMISSION_NUMBER_TRANSMITTER:
                case AlarmSystemEventLogEventType.SESSION_CLOSING_INACTIVITY_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.SESSION_OPENING_DEVICE_CUSTOMER_CODE_IDENTIFICATION_TRANSMITTER:
                case AlarmSystemEventLogEventType.SESSION_OPENING_NUMBER_SERIAL_DEVICE_IDENTIFICATION_TRANSMITTER:
                case AlarmSystemEventLogEventType.SESSION_OPENING_NUMBER_SERIAL_NON_EXISTENT_TRANSMITTER:
                case AlarmSystemEventLogEventType.SESSION_CLOSING_WITH_TIMEOUT_TRANSMITTER:
                case AlarmSystemEventLogEventType.SESSION_OPENING_DEVICE_CUSTOMER_CODE_IDENTIFICATION_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.SESSION_OPENING_NUMBER_SERIAL_DEVICE_IDENTIFICATION_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.SESSION_CLOSING_WITH_TIMEOUT_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.SESSION_ALARM_SYSTEM_STATE_TRANSMITTER:
                case AlarmSystemEventLogEventType.SESSION_OPENING_TAG_DEVICE_BROADCAST_ALARM_SYSTEM_STATE:
                case AlarmSystemEventLogEventType.SESSION_FAILURE_OCCURENCE_SCENARIO_ONE_TRANSMITTER:
                case AlarmSystemEventLogEventType.SESSION_FAILURE_OCCURENCE_SCENARIO_TWO_TRANSMITTER:
                case AlarmSystemEventLogEventType.SESSION_FAILURE_OCCURENCE_SCENARIO_ONE_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.SESSION_FAILURE_OCCURENCE_SCENARIO_TWO_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.SESSION_TAG_DEVICE_EMISSION_NUMBER_NON_EXISTENT_TRANSMITTER:
                case AlarmSystemEventLogEventType.SESSION_OPENING_NUMBER_SERIAL_NON_EXISTENT_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.SESSION_OPENING_WITHOUT_COMMUNICATION_MODULE_IDENTIFICATION_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.SESSION_BATTERY_DEFECT_NON_CUMULATIVE_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.SESSION_BATTERY_DEFECT_CUMULATIVE_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.SESSION_INVALID_RISK_AWAY_REMOTE_TEST_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.SESSION_INVALID_RISK_AT_HOME_REMOTE_TEST_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.RECEPTION_AIR_ANALYSIS_ALARM_SYSTEM_STATE_TRANSMITTER:
                case AlarmSystemEventLogEventType.RECEPTION_DELETION_DEFECT_INDICATION_TRANSMITTER:
                case AlarmSystemEventLogEventType.RECEPTION_OPENING_TAG_DEVICE_EMISSION_NUMBER_TRANSMITTER:
                case AlarmSystemEventLogEventType.RECEPTION_OPENING_NUMBER_SERIAL_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.RECEPTION_NO_AIR_DELAY_MODE_CONSTRAINTS_TRANSMITTER:
                case AlarmSystemEventLogEventType.RECEPTION_NO_AIR_DELAY_MODE_CONSTRAINTS_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.RECEPTION_TAG_DEVICE_EMISSION_NUMBER_TRANSMITTER:
                case AlarmSystemEventLogEventType.RECEPTION_TAG_DEVICE_NUMBER_EMISSION_NON_EXISTENT_TRANSMITTER:
                case AlarmSystemEventLogEventType.RECEPTION_OPENING_INCOMPATIBILITY_VERSION_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.RECEPTION_OPENING_INCOMPATIBILITY_VERSION_TRANSMITTER:
                case AlarmSystemEventLogEventType.RECEPTION_OPENING_NUMBER_SERIAL_ALARM_SYSTEM_TRANSMITTER:
                case AlarmSystemEventLogEventType.RECEPTION_REQUEST_FIRMWARE_UPDATE_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.RECEPTION_REQUEST_FIRMWARE_UPDATE_TRANSMITTER:
                case AlarmSystemEventLogEventType.RECEPTION_OPENING_DEVICE_IDENTIFICATION_TRANSMITTER:
                case AlarmSystemEventLogEventType.RECEPTION_ALARM_SYSTEM_STATE_TRANSMITTER:
                case AlarmSystemEventLogEventType.RECEPTION_OPENING_TAG_DEVICE_BROADCAST_ALARM_SYSTEM_STATE:
                case AlarmSystemEventLogEventType.RECEPTION_OPENING_DEVICE_IDENTIFICATION_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.RECEPTION_OPENING_DEVICE_CUSTOMER_CODE_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.RECEPTION_OPENING_DEVICE_CUSTOMER_CODE_TRANSMITTER:
                case AlarmSystemEventLogEventType.RECEPTION_OPENING_TAG_DEVICE_BROADCAST:
                case AlarmSystemEventLogEventType.RECEPTION_TAG_DEVICE_NUMBER_EMISSION_NON_EXISTENT_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.RECEPTION_OPENING_WITHOUT_COMPATIBILITY_VERSION_MODULE_COMMUNICATION_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.RECEPTION_NO_IDENTIFICATION_MODULE_COMMUNICATION_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.RECEPTION_OPENING_WITHOUT_COMPATIBILITY_VERSION_MODULE_COMMUNICATION_TRANSMITTER:
                case AlarmSystemEventLogEventType.RECEPTION_VERSION_FIRMWARE_COMPATIBILITY_REQUIRED_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.RECEPTION_VERSION_FIRMWARE_COMPATIBILITY_REQUIRED_TRANSMITTER:
                case AlarmSystemEventLogEventType.RECEPTION_NO_IDENTIFICATION_MODULE_COMMUNICATION_TRANSMITTER:
                case AlarmSystemEventLogEventType.RECEPTION_OPENING_DEVICE_IDENTIFICATION_ALARM_SYSTEM_TRANSMITTER:
                case AlarmSystemEventLogEventType.RECEPTION_OPENING_TAG_DEVICE_BROADCAST_ALARM_SYSTEM_TRANSMITTER:
                case AlarmSystemEventLogEventType.RECEPTION_OPENING_INCOMPATIBILITY_VERSION_ALARM_SYSTEM_TRANSMITTER:
                case AlarmSystemEventLogEventType.RECEPTION_INVALID_AUTHENTICATION:
                case AlarmSystemEventLogEventType.RECEPTION_INVALID_FUNCTION_CODE:
                case AlarmSystemEventLogEventType.RECEPTION_INVALID_PROCESS_DEVICE_TYPE:
                case AlarmSystemEventLogEventType.RECEPTION_INVALID_STATE_ALARM_SYSTEM:
                    // For this group, ConvertLogEventType maps the enum value alone to its label,
                    // and the memory area is not read.
                    builder.Append(ConvertLogEventType(eventType));
                    break;
                // Event codes represented by dictionary plus exclusive data     
                case AlarmSystemEventLogEventType.RECEPTION_MODE_ALARM_SYSTEM_SWITCHING:
                    // A mode switch needs data stored with the event, so this helper reads the
                    // memory area at eventIndex; any memory-area exception it raises reaches the
                    // event-label catches in UpdateLabels.
                    builder.Append(BuildEventTypeForModeSwitching(memoryArea, eventIndex, eventType));
                    break;
                case AlarmSystemEventLogEventType.RECEPTION_ACCESS_MANAGEMENT_TICKET_ACCEPTED:
                    // An accepted access-management event is likewise built from the event's own
                    // stored data as well as its type.
                    builder.Append(BuildEventTypeForManagementAccess(memoryArea, eventIndex, eventType));
                    break;
                case AlarmSystemEventLogEventType.SESSION_RESULT_COMMUNICATION_ALARM_SYSTEM:
                case AlarmSystemEventLogEventType.SESSION_RESULT_COMMUNICATION_TRANSMITTER:
                    // The alarm-system and transmitter communication-result types share one
                    // helper, which receives the event type so it can tell the two apart.
                    builder.Append(BuildEventTypeForCommunicationResult(memoryArea, eventIndex, eventType));
                    break;
                default:
                    // An event type outside all the listed cases produces an empty event label
                    // rather than an exception, so no fallback or dump is triggered for it.
                    builder.Append(string.Empty);
                    break;
            }

            // The result is a single string, which is empty for any unlisted event type.
            return builder.ToString();
        }
        
        #endregion
    }
}
