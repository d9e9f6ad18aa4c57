#region File Comment
//// <summary>Service class to generate event log information based on event log memory items.</summary>
#endregion

namespace Braroren.Security.TwinLoad.Core.Services.EventLog
{
    using global::System.Text;

    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystemEventLog;

    /// <summary>
    /// Service class to generate event log information based on event log memory items.
    /// </summary>
    public partial class EventLogInformationService : IEventLogInformationService
    {
        #region -   Methods   -

        #region Event Device Label 

        /// <summary>
        /// Builds the event device label.
        /// </summary>
        /// <param name="memoryArea">The memory area.</param>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="modeDebug">If set to <c>true</c> [mode debug].</param>
        /// <returns>First column to describe event based on device</returns>
        private string BuildEventDeviceLabel(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType, bool modeDebug)
        {
            // The label is built in a StringBuilder and returned as a string at the end. Each
            // branch appends at most one piece, so the result is either one converted fragment or
            // an empty string.
            StringBuilder label = new StringBuilder();

            // A null memory area skips the switch and yields an empty string instead of throwing,
            // so the caller gets a blank device column. The event index is not checked here; it
            // goes straight to the memory area getters along with the event type.
            if (memoryArea != null)
            {
                // The event type alone chooses which converter builds the device column. The same
                // index and type pair is passed to the memory area getters, so what they read for
                // an index can depend on the type given.
                switch (eventType)
                {
                    // Every case from here through LogEventTypeInstallment shares one body. The
                    // event's device type and device number are read from the memory area and
                    // joined by one converter. Example: a LogEventTypeLocked event at index 5
                    // causes GetEventDeviceType(5, LogEventTypeLocked) and GetEventDeviceNumber(5,
                    // LogEventTypeLocked) to be evaluated, in that order, before
                    // ConvertLogEventVariableDeviceTypeAndDeviceNumber receives both results. Any
                    // type added to this group has both values read for it.
                    case AlarmSystemEventLogEventType.LogEventTypeNone:                     // No Event
                    case AlarmSystemEventLogEventType.LogEventTypeUnlocked:                 // Unlocked
                    case AlarmSystemEventLogEventType.LogEventTypeAppearance:
                    case AlarmSystemEventLogEventType.LogEventTypeDistortion:
                    case AlarmSystemEventLogEventType.LogEventTypeNoiseDistortion:
                    case AlarmSystemEventLogEventType.LogEventTypeNoiseFaultReset:
                    case AlarmSystemEventLogEventType.LogEventTypeFireAlarm:                // Fire Alarm -> Variable Device
                    case AlarmSystemEventLogEventType.LogEventTypeOSDEmergencyCall:         // OSD Emergency alarm - Auxiliary emergency alarm
                    case AlarmSystemEventLogEventType.LogEventTypeManualActivation:
                    case AlarmSystemEventLogEventType.LogEventTypeRepeatedVibrationAlarm:   // Repeated vibration alarm
                    case AlarmSystemEventLogEventType.LogEventTypeAtonyAlarm:               // Alarm stupor - Decubitus alarm
                    case AlarmSystemEventLogEventType.LogEventTypeNightLockBreak:           // Night Lock Break
                    case AlarmSystemEventLogEventType.LogEventTypeLocked:
                    case AlarmSystemEventLogEventType.LogEventTypeGroupArmed:
                    case AlarmSystemEventLogEventType.LogEventTypeGroupDisarmed:
                    case AlarmSystemEventLogEventType.LogEventTypeZoneAlarmTriggered:
                    case AlarmSystemEventLogEventType.LogEventTypeZoneAlarmReset:
                    case AlarmSystemEventLogEventType.LogEventTypeWarning:
                    case AlarmSystemEventLogEventType.LogEventTypeDisarmed:
                    case AlarmSystemEventLogEventType.LogEventTypeRestart:
                    case AlarmSystemEventLogEventType.LogEventTypeCommunicationError:
                    case AlarmSystemEventLogEventType.LogEventTypeCommunicationFaultReset:
                    case AlarmSystemEventLogEventType.LogEventTypeForcedArming:             // Forced Arming
                    case AlarmSystemEventLogEventType.LogEventTypeProximityAlarm:
                    case AlarmSystemEventLogEventType.LogEventTypeAppearanceAndAccessCodeNumber:
                    case AlarmSystemEventLogEventType.LogEventTypeCityLocked:               // stadtgesperrt
                    case AlarmSystemEventLogEventType.LogEventTypeCityUnlocked:             // stadtgesperrt aufgehoben
                    case AlarmSystemEventLogEventType.LogEventTypeTamperAlarmTriggered:     // Tamper-alarm ausgelöst
                    case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadVariableStart:
                    case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadVariableWriteU:
                    case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadVariableWriteO:
                    case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadVariableEnd:
                    case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadGlobalStart:
                    case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadGlobalFlash:
                    case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadGlobalEnd:
                    case AlarmSystemEventLogEventType.LogEventTypeStartupFromFlash:
                    case AlarmSystemEventLogEventType.LogEventTypeAppearanceAndDetectorEnvelopeNumber:
                    case AlarmSystemEventLogEventType.LogEventTypeWarningStrategy:
                    case AlarmSystemEventLogEventType.LogEventTypeIdOrAccessImpossible:
                    case AlarmSystemEventLogEventType.LogEventTypeAlarmTriggered:
                    case AlarmSystemEventLogEventType.LogEventTypeAlarmStrategy:
                    case AlarmSystemEventLogEventType.LogEventTypeAccessModification:
                    case AlarmSystemEventLogEventType.LogEventTypeInstallment:
                        // Arguments are evaluated left to right, so the device type is fetched
                        // before the device number. Both fetches finish before the converter runs.
                        label.Append(this.ConvertLogEventVariableDeviceTypeAndDeviceNumber(memoryArea.GetEventDeviceType(eventIndex, eventType), memoryArea.GetEventDeviceNumber(eventIndex, eventType)));
                        break;
                    case AlarmSystemEventLogEventType.LogEventTypeFirmwareSoftwareUpdate:
                        // Firmware and software update events only read the device type. The
                        // device number argument is fixed at 0 and GetEventDeviceNumber is never
                        // called for this type. The text therefore comes from
                        // ConvertLogEventDeviceType, not from the converter the group above uses.
                        label.Append(this.ConvertLogEventDeviceType(memoryArea.GetEventDeviceType(eventIndex, eventType), 0));
                        break;
                    case AlarmSystemEventLogEventType.jdbINFO_DEBUG:
                        // The debug event type gets a device label only when modeDebug is true;
                        // otherwise an empty string is appended and the column stays blank. In
                        // debug mode the whole memory area, index and type go to the debug
                        // converter, which does its own reading instead of receiving values
                        // fetched here.
                        label.Append(modeDebug ? this.ConvertLogEventDeviceTypeDebug(memoryArea, eventIndex, eventType) : string.Empty);
                        break;
                    // These named types share the default branch and get no device label. Types
                    // that appear nowhere in this switch, such as LogEventTypeModeSwitching,
                    // LogEventTypeNewDate and LogEventTypeNewHour, land here as well. Those three
                    // still get a description from the description builder below.
                    case AlarmSystemEventLogEventType.LogEventTypeCameraPicture:
                    case AlarmSystemEventLogEventType.LogEventTypeManagementAccess:
                    case AlarmSystemEventLogEventType.LogEventTypeBackupCyclicUploadStart:
                    case AlarmSystemEventLogEventType.LogEventTypeRepeaterOpeningAttempt:
                    case AlarmSystemEventLogEventType.LogEventTypeBackupCyclicUploadReport:
                    case AlarmSystemEventLogEventType.LogEventTypeBppMisuse:
                    case AlarmSystemEventLogEventType.LogEventTypeFrequencyJamming:
                    case AlarmSystemEventLogEventType.LogEventTypeShortMessageReceived:
                    default:
                        // Appending an empty string leaves the builder unchanged, so the method
                        // returns "" for every type that reaches this branch.
                        label.Append(string.Empty);
                        break;
                }
            }

            // The result is the single fragment appended in the switch. It is "" when the memory
            // area was null, the type reached the default branch, or debug mode was off for a
            // debug event.
            return label.ToString();
        }

        #endregion

        #region Event Description Label 

        /// <summary>
        /// Builds the event description label.
        /// </summary>
        /// <param name="memoryArea">The memory area.</param>
        /// <param name="eventIndex">Index of the event.</param>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="modeDebug">If set to <c>true</c> [mode debug].</param>
        /// <returns>Second column to describe event log item by infos of memory area</returns>
        private string BuildEventDescriptionLabel(IMemoryAreaEventLog memoryArea, int eventIndex, AlarmSystemEventLogEventType eventType, bool modeDebug)
        {
            // Only the debug branch and the fallback branch use this builder. Every other type
            // handled here returns a specialised builder's string directly from inside the switch,
            // and the builder stays empty and unused.
            StringBuilder label = new StringBuilder(string.Empty);

            // A null memory area delegates nothing and returns an empty string. That matches the
            // device label builder, so both columns are blank for a missing area.
            if (memoryArea != null)
            {
                // Each specialised builder gets the same memory area, index and type and decodes
                // the event's fields itself. The grouping here is independent of the device label
                // switch. Example: LogEventTypeWarning at index 3 gets its device column from the
                // variable device converter and its description from
                // BuildEventDescriptionGroup(memoryArea, 3, LogEventTypeWarning).
                switch (eventType)
                {
                    // Lock state, group arming and disarming, zone alarms and their reset,
                    // warnings and plain alarms all go through the group builder, so these ten
                    // types share one description format. The type is still passed on, so that
                    // builder receives which of the ten it is rendering.
                    case AlarmSystemEventLogEventType.LogEventTypeNone:                 // No Event
                    case AlarmSystemEventLogEventType.LogEventTypeUnlocked:             // Unlocked
                    case AlarmSystemEventLogEventType.LogEventTypeLocked:               // Locked
                    case AlarmSystemEventLogEventType.LogEventTypeGroupArmed:           // Group Armed (all)
                    case AlarmSystemEventLogEventType.LogEventTypeGroupDisarmed:        // Group Disarmed (all)
                    case AlarmSystemEventLogEventType.LogEventTypeZoneAlarmTriggered:   // Alarm: Gruppen-Alarm Geräte
                    case AlarmSystemEventLogEventType.LogEventTypeZoneAlarmReset:       // Alarm aufgehoben: Gruppen-Alarm Geräte
                    case AlarmSystemEventLogEventType.LogEventTypeWarning:              // Warning (War group armed condition)
                    case AlarmSystemEventLogEventType.LogEventTypeDisarmed:             // Disarmed
                    case AlarmSystemEventLogEventType.LogEventTypeAlarmTriggered:       // Alarm
                        // Returning here bypasses the StringBuilder and the final ToString, so the
                        // group builder's string reaches the caller unchanged.
                        return this.BuildEventDescriptionGroup(memoryArea, eventIndex, eventType);
                    // Component appearance, falsification, faults, restart, transmission errors,
                    // proximity, the seven upload and download stages, startup from flash and
                    // installation all share the appearance builder. Several types that do get a
                    // device label, such as LogEventTypeFireAlarm,
                    // LogEventTypeTamperAlarmTriggered, LogEventTypeCityLocked and
                    // LogEventTypeForcedArming, appear nowhere in this switch. They reach the
                    // default branch and get an empty description.
                    case AlarmSystemEventLogEventType.LogEventTypeAppearance:                   // Komponenten-Erscheinung (Überwachungsmeldung)
                    case AlarmSystemEventLogEventType.LogEventTypeDistortion:                   // Verfälschung
                    case AlarmSystemEventLogEventType.LogEventTypeNoiseDistortion:              // Meldung Störungsverfälschung
                    case AlarmSystemEventLogEventType.LogEventTypeNoiseFaultReset:              // Störungsaufhebung
                    case AlarmSystemEventLogEventType.LogEventTypeManualActivation:             // manuelle Auslösung
                    case AlarmSystemEventLogEventType.LogEventTypeRestart:                      // Neustart
                    case AlarmSystemEventLogEventType.LogEventTypeCommunicationError:           // Übetragungsfehler
                    case AlarmSystemEventLogEventType.LogEventTypeCommunicationFaultReset:      // Übetragungsfehler zurücksetzen
                    case AlarmSystemEventLogEventType.LogEventTypeProximityAlarm:               // Näherungsauslösung
                    case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadVariableStart:  // up-/download variable-gruppen start
                    case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadVariableWriteU: // up-/download variable-gruppen ungleich
                    case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadVariableWriteO: // up-/download variable-gruppen gleich
                    case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadVariableEnd:    // up-/download variable-gruppen ende
                    case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadGlobalStart:    // up-/download globalteil start
                    case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadGlobalFlash:    // up-/download globalteil flash aktualisiert
                    case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadGlobalEnd:      // up-/download globalteil ende
                    case AlarmSystemEventLogEventType.LogEventTypeStartupFromFlash:             // start programm von flash
                    case AlarmSystemEventLogEventType.LogEventTypeInstallment:                  // Installation erfolgreich
                        return BuildEventDescriptionAppearance(memoryArea, eventIndex, eventType);
                    // From here down, most types have a builder of their own. Only the two
                    // strategy types and the two report types share a builder in pairs.
                    case AlarmSystemEventLogEventType.LogEventTypeManagementAccess:             // Verwaltung
                        return BuildEventDescriptionManagementAccess(memoryArea, eventIndex, eventType);
                    // Appearance events that carry an extra number, either a detector envelope
                    // number or an access code number, use their own builders instead of the plain
                    // appearance builder above.
                    case AlarmSystemEventLogEventType.LogEventTypeAppearanceAndDetectorEnvelopeNumber:  // Komponenten-Erscheinung (Überwachungsmeldung) und Detektorumhüllungsnummer
                        return BuildEventDescriptionAppearanceAndDetectorEnvelopeNumber(memoryArea, eventIndex, eventType);
                    case AlarmSystemEventLogEventType.LogEventTypeAppearanceAndAccessCodeNumber:    // Komponenten-Erscheinung (Überwachungsmeldung) Zugangscodenummer
                        return BuildEventDescriptionAppearanceAndAccessCodeNumber(memoryArea, eventIndex, eventType);
                    // Mode switching, new date and new hour events get descriptions here, but the
                    // device label builder sends all three to its default branch, so their device
                    // column is empty.
                    case AlarmSystemEventLogEventType.LogEventTypeModeSwitching:                // Modus umschalten
                        return this.BuildEventDescriptionModeSwitching(memoryArea, eventIndex, eventType);
                    case AlarmSystemEventLogEventType.LogEventTypeNewDate:                      // neues Datum
                        return this.BuildEventDescriptionNewDate(memoryArea, eventIndex, eventType);
                    case AlarmSystemEventLogEventType.LogEventTypeNewHour:                      // neue Uhrzeit
                        return this.BuildEventDescriptionNewHour(memoryArea, eventIndex, eventType);
                    // An identification or access refusal is the one type FilterEventLogItem
                    // accepts. It gets a device label and a description from the access ident and
                    // badge builder.
                    case AlarmSystemEventLogEventType.LogEventTypeIdOrAccessImpossible:         // Identifikation oder Schließfolge Unmöglich
                        return BuildEventDescriptionAccessIdentAndBadge(memoryArea, eventIndex, eventType);
                    // Warning strategy and alarm strategy share
                    // BuildEventDescriptionArmedForcedCondition. LogEventTypeForcedArming itself
                    // is not routed there.
                    case AlarmSystemEventLogEventType.LogEventTypeWarningStrategy:              // Warning strategy
                    case AlarmSystemEventLogEventType.LogEventTypeAlarmStrategy:                // Alarm strategy
                        return BuildEventDescriptionArmedForcedCondition(memoryArea, eventIndex, eventType);
                    // A saved parameter event is described by its parameter number. It is absent
                    // from the device label switch, so its device column is empty.
                    case AlarmSystemEventLogEventType.LogEventTypeParameterSaved:               // Sicherung von Parameter
                        return BuildEventDescriptionParameterNumber(memoryArea, eventIndex, eventType);
                    case AlarmSystemEventLogEventType.LogEventTypeAccessModification:           // Changes in schedule configuration
                        return BuildEventDescriptionAccessModification(memoryArea, eventIndex, eventType);
                    case AlarmSystemEventLogEventType.LogEventTypeActivationWithAuthorisationCode: // Activation with authorisation code
                        return BuildEventDescriptionAccessCodeEdited(memoryArea, eventIndex, eventType);
                    case AlarmSystemEventLogEventType.LogEventTypeIncomingCall:                 // incoming call out of an encrypted connection
                        return BuildEventDescriptionIncomingCall(memoryArea, eventIndex, eventType);
                    case AlarmSystemEventLogEventType.LogEventTypeFirmwareSoftwareUpdate:       // Firmware/ Software update
                        return BuildEventDescriptionFirmwareUpdate(memoryArea, eventIndex, eventType);
                    case AlarmSystemEventLogEventType.LogEventTypeSimAnomaly:                   // SIM anomaly
                        return BuildEventDescriptionSIMAnomaly(memoryArea, eventIndex, eventType);
                    // The communication module report and the backup cyclic upload report share
                    // one builder. The backup cyclic upload start and the programmed cyclic upload
                    // each have their own, so a backup start and its report are described by
                    // different builders.
                    case AlarmSystemEventLogEventType.LogEventTypeCommunicationModuleReport:    // Meldung Kommunikationsbaustein
                    case AlarmSystemEventLogEventType.LogEventTypeBackupCyclicUploadReport:     // Backup cyclic upload report
                        return this.BuildEventDescriptionCommunicationReport(memoryArea, eventIndex, eventType);
                    case AlarmSystemEventLogEventType.LogEventTypeProgrammedCyclicUpload:       // (report) programmed cyclic upload
                        return BuildEventDescriptionCyclicCall(memoryArea, eventIndex, eventType);
                    case AlarmSystemEventLogEventType.LogEventTypeBackupCyclicUploadStart:      // Backup cyclic upload start
                        return BuildEventDescriptionBackupCyclicCall(memoryArea, eventIndex, eventType);
                    // Camera picture events are described with the appearance and camera id
                    // builder, even though the device label builder gives them an empty device
                    // column.
                    case AlarmSystemEventLogEventType.LogEventTypeCameraPicture:                // Camera picture
                        return BuildEventDescriptionAppearanceAndCameraID(memoryArea, eventIndex, eventType);
                        #region Exclusion

                    // Debug events are described only when modeDebug is true. This and the default
                    // are the only branches that leave the switch through break, so their text
                    // passes through the builder before it is returned.
                    case AlarmSystemEventLogEventType.jdbINFO_DEBUG:
                        label.Append(modeDebug ? BuildEventDescriptionDebug(memoryArea, eventIndex, eventType) : string.Empty);
                        break;
                    // These three types are named but have no builder. They share the default
                    // branch and give an empty description. So do
                    // LogEventTypeRepeaterOpeningAttempt, LogEventTypeDatelineParameterReceived
                    // and LogEventTypeMission, which are not listed in this switch at all.
                    case AlarmSystemEventLogEventType.LogEventTypeBppMisuse:
                    case AlarmSystemEventLogEventType.LogEventTypeFrequencyJamming:
                    case AlarmSystemEventLogEventType.LogEventTypeShortMessageReceived:

                    default:
                        // The builder was created from string.Empty, so this append keeps it empty
                        // and the method returns "".
                        label.Append(string.Empty);
                        break;
                        #endregion
                }
            }

            // Reached only for debug events, the excluded and unlisted types, and a null memory
            // area. Every one of these paths returns "" except a debug event with modeDebug set.
            return label.ToString();
        }
        #endregion

        /// <summary>
        /// Filters the type of the event log item.
        /// </summary>
        /// <param name="eventType">Type of the event.</param>
        /// <returns>True if event shall be added to list</returns>
        private bool FilterEventLogItem(AlarmSystemEventLogEventType eventType)
        {
            // The flag starts false, so any value that no case matches is rejected before the
            // switch even runs.
            bool readItem = false;

            // Only one event type leads to true. The long case list below ends in the same false
            // as the default, so adding or removing a name in that list does not change the
            // result.
            switch (eventType)
            {
                // Example: FilterEventLogItem(LogEventTypeIdOrAccessImpossible) returns true,
                // while FilterEventLogItem(LogEventTypeAlarmTriggered) returns false. To accept
                // another type, move it into this case.
                case AlarmSystemEventLogEventType.LogEventTypeIdOrAccessImpossible:         // Identifikation oder Schließfolge Unmöglich
                    readItem = true;
                    break;
                // Every type listed from here on is rejected along with the default. That includes
                // jdbINFO_DEBUG, whatever the debug mode, because this method takes no modeDebug
                // flag.
                case AlarmSystemEventLogEventType.LogEventTypeNone:
                case AlarmSystemEventLogEventType.LogEventTypeAppearance:                   // Erscheinung
                case AlarmSystemEventLogEventType.LogEventTypeDistortion:                   // Verfälschung
                case AlarmSystemEventLogEventType.LogEventTypeNoiseDistortion:              // Störung
                case AlarmSystemEventLogEventType.LogEventTypeNoiseFaultReset:
                case AlarmSystemEventLogEventType.LogEventTypeFireAlarm:                    // Feueralarm
                case AlarmSystemEventLogEventType.LogEventTypeOSDEmergencyCall:             // OSD Anhilfe
                case AlarmSystemEventLogEventType.LogEventTypeManualActivation:             // Manuelle Auslösung
                case AlarmSystemEventLogEventType.LogEventTypeRepeatedVibrationAlarm:       // Wiederholungsalarm
                case AlarmSystemEventLogEventType.LogEventTypeAtonyAlarm:                   // atony alarm
                case AlarmSystemEventLogEventType.LogEventTypeNightLockBreak:               // Nachverriegelung
                case AlarmSystemEventLogEventType.LogEventTypeLocked:
                case AlarmSystemEventLogEventType.LogEventTypeGroupArmed:
                case AlarmSystemEventLogEventType.LogEventTypeGroupDisarmed:
                case AlarmSystemEventLogEventType.LogEventTypeZoneAlarmTriggered:
                case AlarmSystemEventLogEventType.LogEventTypeZoneAlarmReset:
                case AlarmSystemEventLogEventType.LogEventTypeWarning:
                case AlarmSystemEventLogEventType.LogEventTypeDisarmed:
                case AlarmSystemEventLogEventType.LogEventTypeRestart:                      // Neustart
                case AlarmSystemEventLogEventType.LogEventTypeCommunicationError:           // Kommunikationsfehler
                case AlarmSystemEventLogEventType.LogEventTypeCommunicationFaultReset:      // Kommunikationsfehler zurueckgesetzt
                case AlarmSystemEventLogEventType.LogEventTypeForcedArming:
                case AlarmSystemEventLogEventType.LogEventTypeProximityAlarm:               // Näherungsauslösung
                case AlarmSystemEventLogEventType.LogEventTypeAppearanceAndAccessCodeNumber:
                case AlarmSystemEventLogEventType.LogEventTypeCityLocked:                   // Stadtverriegelung
                case AlarmSystemEventLogEventType.LogEventTypeCityUnlocked:                 // Stadtaufhebung
                case AlarmSystemEventLogEventType.LogEventTypeTamperAlarmTriggered:         // Tamper-alarm triggered
                case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadVariableStart:  // Upload-/Download Variablegruppen start
                case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadVariableWriteU: // Upload-/Download Variablegruppen ungleich
                case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadVariableWriteO: // Upload-/Download Variablegruppen gleich
                case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadVariableEnd:
                case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadGlobalStart:    // Upload-/Download Globalteil Start
                case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadGlobalFlash:    // Upload-/Download Globalteil Flash
                case AlarmSystemEventLogEventType.LogEventTypeUploadDownloadGlobalEnd:      // Upload-/Download Globalteil Ende
                case AlarmSystemEventLogEventType.LogEventTypeStartupFromFlash:             // Start von Flash
                case AlarmSystemEventLogEventType.LogEventTypeModeSwitching:                // Modus umschalten
                case AlarmSystemEventLogEventType.LogEventTypeAppearanceAndDetectorEnvelopeNumber:
                case AlarmSystemEventLogEventType.LogEventTypeActivationWithAuthorisationCode:
                case AlarmSystemEventLogEventType.LogEventTypeNewHour:                      // Neue Uhrzeit
                case AlarmSystemEventLogEventType.LogEventTypeNewDate:                      // Neues Datum
                case AlarmSystemEventLogEventType.LogEventTypeDatelineParameterReceived:    // Fristparameter empfangen
                case AlarmSystemEventLogEventType.LogEventTypeWarningStrategy:              // Warnungstrategie
                case AlarmSystemEventLogEventType.LogEventTypeCommunicationModuleReport:    // Meldung Kommunikationsbaustein
                case AlarmSystemEventLogEventType.LogEventTypeAlarmTriggered:
                case AlarmSystemEventLogEventType.LogEventTypeAlarmStrategy:                // Alarmstrategie
                case AlarmSystemEventLogEventType.LogEventTypeParameterSaved:               // Parameter gesichert
                case AlarmSystemEventLogEventType.LogEventTypeAccessModification:
                case AlarmSystemEventLogEventType.LogEventTypeIncomingCall:                 // Eingehender Anruf
                case AlarmSystemEventLogEventType.LogEventTypeFirmwareSoftwareUpdate:       // Aktualisierung der Firmware
                case AlarmSystemEventLogEventType.LogEventTypeProgrammedCyclicUpload:       // (report) programmed cyclic upload
                case AlarmSystemEventLogEventType.LogEventTypeMission:                      // Einsatz
                case AlarmSystemEventLogEventType.LogEventTypeSimAnomaly:                   // SIM-Abweichung
                case AlarmSystemEventLogEventType.jdbINFO_DEBUG:
                case AlarmSystemEventLogEventType.LogEventTypeInstallment:                  // Installation
                case AlarmSystemEventLogEventType.LogEventTypeCameraPicture:                // Camera picture
                case AlarmSystemEventLogEventType.LogEventTypeManagementAccess:             // Zugang Verwaltungsebene
                case AlarmSystemEventLogEventType.LogEventTypeBackupCyclicUploadStart:      // Backup cyclic upload start
                case AlarmSystemEventLogEventType.LogEventTypeRepeaterOpeningAttempt:
                case AlarmSystemEventLogEventType.LogEventTypeBackupCyclicUploadReport:
                case AlarmSystemEventLogEventType.LogEventTypeBppMisuse:
                case AlarmSystemEventLogEventType.LogEventTypeFrequencyJamming:
                case AlarmSystemEventLogEventType.LogEventTypeShortMessageReceived:
                default:
                    // The assignment repeats the initial value, so the listed types and every
                    // unmatched value share one outcome.
                    readItem = false;
                    break;
            }

            // The decision rests on the event type alone and reads nothing from a memory area. It
            // can therefore be made before either label builder runs.
            return readItem;
        }

        #endregion
    }
}
