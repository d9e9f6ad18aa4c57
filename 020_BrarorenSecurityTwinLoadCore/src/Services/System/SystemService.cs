/*
 * Turns the current alarm system's mode into a localized text for display. It reads the device
 * from the configuration service, and if that is not an IAlarmSystemDeviceBo it returns an empty
 * string. Most modes map to one fixed localized string. The three zone-based modes instead compare
 * a bit mask of active zones with a mask covering every working zone. No zones gives the stopped
 * text, every zone gives the full-mode text, and any other set of zones is formatted by
 * MemoryAreaUtils from a singular and a plural string. The parameterless overload passes true for
 * groups management.
 */
using System;
using Microsoft.Practices.Prism.Logging;
using System.Text;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Core.Services.System
{
    public class SystemService : ISystemService
    {
        #region Private

        private ILoggerFacade m_LoggerService;
        private IConfigurationService m_ConfigurationService;

        #endregion

        #region Constructor

        public SystemService(ILoggerFacade loggerService, IConfigurationService configurationService)
        {
            // Log and  validate parameters
            if (loggerService == null)
            {
                throw new ArgumentNullException("loggerService", "The parameter 'loggerService' is null");
            }

            m_LoggerService = loggerService;
            if (configurationService == null)
            {
                string message = this.GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                m_LoggerService.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            m_ConfigurationService = configurationService;
        }

        #endregion


        #region ISystemService

        /// <summary>
        /// Shorthand for the display with groups management enabled.
        /// </summary>
        public string GetSystemState()
        {
            // By default global displaying (with groups)
            return GetSystemState(true);
        }

        public string GetSystemState(bool withGroupsManagement)
        {
            // Starts empty and stays empty when there is no usable alarm system or the mode
            // matches no case below.
            StringBuilder strAlarmSystemState = new StringBuilder(string.Empty);

            // The "as" cast turns both a null current system and a device of another type into
            // null, so either case returns an empty string instead of throwing.
            IAlarmSystemDeviceBo alarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
            if (alarmSystem != null)
            {
                AlarmSystemSystemMode systemMode = alarmSystem.SystemMode;
                int workingZonesNumber = alarmSystem.WorkingZonesNumber;
                BinaryZoneContainer activeZones = alarmSystem.ActiveZones;
                BinaryZoneContainer activeZonesDelayed = alarmSystem.ActiveZonesDelayed;

                // all zones
                int noZone = (int) Math.Pow(2, workingZonesNumber) - 1;

                // The mask noZone, computed just above, has the low workingZonesNumber bits set:
                // with 4 working zones it is 2^4 - 1 = 15, binary 1111. The zone cases below
                // compare a zone container's Content with it to tell whether every zone is set.
                switch (systemMode)
                {
                    // The plain modes each append exactly one localized string and ignore the zone
                    // containers.
                    case AlarmSystemSystemMode.Installation:
                        strAlarmSystemState.Append(LocalizationStrings.AlarmSystemSystemStateInstallation);
                        break;
                    case AlarmSystemSystemMode.Test:
                        strAlarmSystemState.Append(LocalizationStrings.AlarmSystemSystemStateTest);
                        break;
                    case AlarmSystemSystemMode.Normal:
                        strAlarmSystemState.Append(LocalizationStrings.AlarmSystemSystemStateNormal);
                        break;
                    case AlarmSystemSystemMode.Signalization:
                        strAlarmSystemState.Append(LocalizationStrings.AlarmSystemSystemStateSignalization);
                        break;
                    case AlarmSystemSystemMode.Stopped:
                        strAlarmSystemState.Append(LocalizationStrings.AlarmSystemSystemStateStopped);
                        break;
                    case AlarmSystemSystemMode.ArmedPresence:
                        strAlarmSystemState.Append(LocalizationStrings.AlarmSystemSystemStateArmedPresence);
                        break;
                    case AlarmSystemSystemMode.StoppedPartialZone:
                    {
                        // Worked case with 4 zones (mask 15): Content 15 means every zone is
                        // stopped and gives the plain stopped text. Content 0 also gives the
                        // stopped text. Content 5 (zones 1 and 3) is passed to MemoryAreaUtils
                        // with the singular and plural partial-stop strings.
                        if (activeZones.Content != noZone)
                        {
                            strAlarmSystemState.Append(activeZones.Content == 0
                                                           ? LocalizationStrings.AlarmSystemSystemStateStopped
                                                           : MemoryAreaUtils.ConvertBinaryZoneContainerToGroups(
                                                               LocalizationStrings.AlarmSystemSystemStateStoppedPartialZone,
                                                               LocalizationStrings.AlarmSystemSystemStateStoppedPartialZones,
                                                               workingZonesNumber, activeZones, withGroupsManagement));
                        }
                        else
                        {
                            // all zones
                            strAlarmSystemState.Append(LocalizationStrings.AlarmSystemSystemStateStopped);
                        }
                    }
                        break;
                    case AlarmSystemSystemMode.AnomalyDetected:
                        strAlarmSystemState.Append(LocalizationStrings.AlarmSystemSystemStateAnomalyDetected);
                        break;
                    case AlarmSystemSystemMode.ArmedDelayedExit:
                        strAlarmSystemState.Append(LocalizationStrings.AlarmSystemSystemStateArmedDelayedExit);
                        break;
                    case AlarmSystemSystemMode.Armed:
                        strAlarmSystemState.Append(LocalizationStrings.AlarmSystemSystemStateArmed);
                        break;
                    case AlarmSystemSystemMode.ArmedPartial1DelayedExit:
                        strAlarmSystemState.Append(LocalizationStrings.AlarmSystemSystemStateArmedPartial1DelayedExit);
                        break;
                    case AlarmSystemSystemMode.ArmedPartial1:
                        strAlarmSystemState.Append(LocalizationStrings.AlarmSystemSystemStateArmedPartial1);
                        break;
                    case AlarmSystemSystemMode.ArmedPartial2DelayedExit:
                        strAlarmSystemState.Append(LocalizationStrings.AlarmSystemSystemStateArmedPartial2DelayedExit);
                        break;
                    case AlarmSystemSystemMode.ArmedPartial2:
                        strAlarmSystemState.Append(LocalizationStrings.AlarmSystemSystemStateArmedPartial2);
                        break;
                    case AlarmSystemSystemMode.ArmedZoneDelayedExit:
                    {
                        // The delayed zones are combined into activeZones before the test, so a
                        // zone counts as armed whether or not its exit is delayed.
                        activeZones.Merge(activeZonesDelayed);

                        // Same three-way test as the partial stop: 0 gives the stopped text, and
                        // the full mask gives the non-zoned delayed-exit text.
                        if (activeZones.Content != noZone)
                        {
                            strAlarmSystemState.Append(activeZones.Content == 0
                                                           ? LocalizationStrings.AlarmSystemSystemStateStopped
                                                           : MemoryAreaUtils.ConvertBinaryZoneContainerToGroups(
                                                               LocalizationStrings.AlarmSystemSystemStateArmedZoneDelayedExit,
                                                               LocalizationStrings.AlarmSystemSystemStateArmedZonesDelayedExit,
                                                               workingZonesNumber, activeZones, withGroupsManagement));
                        }
                        else
                        {
                            // all zones
                            strAlarmSystemState.Append(LocalizationStrings.AlarmSystemSystemStateArmedDelayedExit);
                        }
                    }
                        break;
                    case AlarmSystemSystemMode.ArmedZone:
                    {
                        // Same three-way test without delayed zones. When every zone is set, the
                        // text is the plain armed text rather than a zone list.
                        if (activeZones.Content != noZone)
                        {
                            strAlarmSystemState.Append(activeZones.Content == 0
                                                           ? LocalizationStrings.AlarmSystemSystemStateStopped
                                                           : MemoryAreaUtils.ConvertBinaryZoneContainerToGroups(
                                                               LocalizationStrings.AlarmSystemSystemStateArmedZone,
                                                               LocalizationStrings.AlarmSystemSystemStateArmedZones,
                                                               workingZonesNumber, activeZones, withGroupsManagement));
                        }
                        else
                        {
                            // all zones
                            strAlarmSystemState.Append(LocalizationStrings.AlarmSystemSystemStateArmed);
                        }
                    }
                        break;
                }
            }

            // Returns one mode description, or an empty string when nothing was appended.
            return strAlarmSystemState.ToString();
        }

        #endregion
    }
}
