/*
 * Describes read access to an alarm system's event log stored in a memory area. It exposes a
 * settable last-login time, a loaded flag, the list of event items and a maximum event count.
 * Per-event accessors each take an event index and an event type and return one field of that
 * event, typed as an enumeration, a byte, an int or a zone container. A separate member returns an
 * event's raw bytes by index alone.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Common;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog;

namespace Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea
{
    public interface IMemoryAreaEventLog
    {
        /// <summary>
        /// The only settable member, so callers can write this value as well as read it.
        /// </summary>
        DateTime DateLastLogin { get; set; }

        /// <summary>
        /// Read-only here, so nothing in this contract can change it.
        /// </summary>
        bool Loaded { get; }

        /// <summary>
        /// Only a getter is declared, but IList itself allows adding and removing items; whether
        /// that works depends on the list an implementation returns.
        /// </summary>
        IList<EventLogItem> Events { get; }

        /// <summary>
        /// The contract does not tie this value to the current length of Events.
        /// </summary>
        int EventsMaxNumber { get; }

        /// <summary>
        /// Every GetEvent accessor below takes the same two parameters: a position in the log and
        /// an event type.
        /// </summary>
        AlarmSystemEventLogAccessCodeNumber GetEventAccessCodeNumber(int eventIndex, AlarmSystemEventLogEventType eventType);

        AlarmSystemEventLogAccessIdent GetEventAccessIdent(int eventIndex, AlarmSystemEventLogEventType eventType);

        /// <summary>
        /// Returns the same enumeration type as GetEventAccessIdent, so callers cannot tell the two
        /// results apart by type alone.
        /// </summary>
        AlarmSystemEventLogAccessIdent GetEventAccessIdentEdited(int eventIndex, AlarmSystemEventLogEventType eventType);

        AlarmSystemEventLogAccessIdentAction GetEventAccessIdentAction(int eventIndex, AlarmSystemEventLogEventType eventType);

        AlarmSystemEventLogAccessType GetEventAccessType(int eventIndex, AlarmSystemEventLogEventType eventType);

        /// <summary>
        /// GetEventGroups and GetEventPlugCallType also return a BinaryZoneContainer.
        /// </summary>
        BinaryZoneContainer GetEventActiveZones(int eventIndex, AlarmSystemEventLogEventType eventType);

        AlarmSystemEventLogAppearance GetEventAppearance(int eventIndex, AlarmSystemEventLogEventType eventType);
        AlarmSystemEventLogArmedForcedCondition GetEventArmedForcedCondition(int eventIndex, AlarmSystemEventLogEventType eventType);
        AlarmSystemEventLogPlugCalledNumber GetEventCalledNumber(int eventIndex, AlarmSystemEventLogEventType eventType);
        /// <summary>
        /// Camera, device and service code numbers are returned as single bytes, so each stays
        /// within 0 to 255.
        /// </summary>
        byte GetEventCameraID(int eventIndex, AlarmSystemEventLogEventType eventType);
        int GetEventCyclicCallsAcknowledgedNumber(int eventIndex, AlarmSystemEventLogEventType eventType);
        int GetEventCyclicCallsMadeNumber(int eventIndex, AlarmSystemEventLogEventType eventType);
        AlarmSystemEventLogDetectorEnvelopeNumber GetEventDetectorEnvelopeNumber(int eventIndex, AlarmSystemEventLogEventType eventType);
        AlarmSystemEventLogDetectorType GetEventDetectorType(int eventIndex, AlarmSystemEventLogEventType eventType);
        byte GetEventDeviceNumber(int eventIndex, AlarmSystemEventLogEventType eventType);
        AlarmSystemEventLogDeviceType GetEventDeviceType(int eventIndex, AlarmSystemEventLogEventType eventType);
        BinaryZoneContainer GetEventGroups(int eventIndex, AlarmSystemEventLogEventType eventType);
        /// <summary>
        /// Day, month, year, hour and minute come from five separate calls, each returning one
        /// byte; a caller wanting a full date combines them.
        /// </summary>
        byte GetEventNewDay(int eventIndex, AlarmSystemEventLogEventType eventType);
        byte GetEventNewMonth(int eventIndex, AlarmSystemEventLogEventType eventType);
        byte GetEventNewYear(int eventIndex, AlarmSystemEventLogEventType eventType);
        byte GetEventNewHour(int eventIndex, AlarmSystemEventLogEventType eventType);
        byte GetEventNewMinute(int eventIndex, AlarmSystemEventLogEventType eventType);
        int GetEventParameterNumber(int eventIndex, AlarmSystemEventLogEventType eventType);
        AlarmSystemEventLogPlugCallProtocol GetEventPlugCallProtocol(int eventIndex, AlarmSystemEventLogEventType eventType);
        BinaryZoneContainer GetEventPlugCallType(int eventIndex, AlarmSystemEventLogEventType eventType);
        AlarmSystemEventLogPlugCommunicationResult GetEventPlugCommunicationResult(int eventIndex, AlarmSystemEventLogEventType eventType);
        AlarmSystemEventLogPlugMedia GetEventPlugMedia(int eventIndex, AlarmSystemEventLogEventType eventType);
        AlarmSystemEventLogPlugSIMAnomaly GetEventPlugSIMAnomaly(int eventIndex, AlarmSystemEventLogEventType eventType);
        /// <summary>
        /// Returns the same enumeration type as GetEventSystemState.
        /// </summary>
        AlarmSystemEventLogSystemState GetEventReceivedCommand(int eventIndex, AlarmSystemEventLogEventType eventType);
        byte GetEventServiceCodeNumber(int eventIndex, AlarmSystemEventLogEventType eventType);
        AlarmSystemEventLogSystemState GetEventSystemState(int eventIndex, AlarmSystemEventLogEventType eventType);
        AlarmSystemEventLogTiming GetEventTiming(int eventIndex, AlarmSystemEventLogEventType eventType);
        /// <summary>
        /// Major, minor and revision come back as three separate bytes.
        /// </summary>
        byte GetEventVersionMajor(int eventIndex, AlarmSystemEventLogEventType eventType);
        byte GetEventVersionMinor(int eventIndex, AlarmSystemEventLogEventType eventType);
        byte GetEventVersionRevision(int eventIndex, AlarmSystemEventLogEventType eventType);
        /// <summary>
        /// Info1 to Info4 return plain bytes with no named type.
        /// </summary>
        byte GetEventInfo1(int eventIndex, AlarmSystemEventLogEventType eventType);
        byte GetEventInfo2(int eventIndex, AlarmSystemEventLogEventType eventType);
        byte GetEventInfo3(int eventIndex, AlarmSystemEventLogEventType eventType);
        byte GetEventInfo4(int eventIndex, AlarmSystemEventLogEventType eventType);
        /// <summary>
        /// The only per-event member without an event type argument; it returns a byte array.
        /// </summary>
        byte[] GetDumpEvent(int eventIndex);
    }
}
