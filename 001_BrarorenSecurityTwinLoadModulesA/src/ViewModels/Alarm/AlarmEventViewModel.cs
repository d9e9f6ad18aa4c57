/*
 * Supplies the alarm-specific text for each event row of the after-sales alarm screen. All
 * construction is left to GenericEventViewModel; the only added behavior is the override that maps
 * an event-type code to a localized label, and codes it does not list are passed on to the base
 * mapping.
 */
using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Alarm
{
    /// <summary>
    /// Instances are built by AfterSalesServiceAlarmViewModel.Initialize, one for each non-null
    /// event of the 302 memory area.
    /// </summary>
    public class AlarmEventViewModel : GenericEventViewModel
    {
        /// <summary>
        /// The arguments go unchanged to GenericEventViewModel; AfterSalesServiceAlarmViewModel
        /// passes the one-based event number as alarmEventIndex.
        /// </summary>
        public AlarmEventViewModel(string title, string description, int alarmEventIndex, int dayOccurrenceEvent, int eventType)
            : base(title, description, alarmEventIndex, dayOccurrenceEvent, eventType)
        {
        }

        /// <summary>
        /// Compares the integer code against seventeen EventsTypes members cast to int and returns
        /// the matching resource string; the resource property is read on each call, so the label
        /// reflects the culture in effect at that moment.
        /// </summary>
        protected override string GetEventLocalization(int valueEvent)
        {
            var occurrenceOfEvent = string.Empty;
            switch (valueEvent)
            {
                // Each case compares against the enum member's integer value, so the mapping
                // follows whatever numbers EventsTypes assigns to its members.
                case (int)EventsTypes.PowerOn:
                    occurrenceOfEvent = AfterSalesServiceResources.PowerOn;
                    break;
                case (int)EventsTypes.Watchdog:
                    occurrenceOfEvent = AfterSalesServiceResources.Watchdog;
                    break;
                case (int)EventsTypes.VoltageFaultDetection:
                    occurrenceOfEvent = AfterSalesServiceResources.VoltageFaultDetection;
                    break;
                case (int)EventsTypes.ReadingMemoryBlock:
                    occurrenceOfEvent = AfterSalesServiceResources.ReadingMemoryBlock;
                    break;
                case (int)EventsTypes.WritingMemoryBlock:
                    occurrenceOfEvent = AfterSalesServiceResources.WritingMemoryBlock;
                    break;
                case (int)EventsTypes.ChangingParameter:
                    occurrenceOfEvent = AfterSalesServiceResources.ChangingParameter;
                    break;
                case (int)EventsTypes.ReturnToFactorySettings:
                    occurrenceOfEvent = AfterSalesServiceResources.ReturnToFactorySettings;
                    break;
                case (int)EventsTypes.InhibitionAlarm:
                    occurrenceOfEvent = AfterSalesServiceResources.InhibitionAlarm;
                    break;
                case (int)EventsTypes.EndAlarmInhibition:
                    occurrenceOfEvent = AfterSalesServiceResources.EndAlarmInhibition;
                    break;
                case (int)EventsTypes.SelfProtectionAlarm:
                    occurrenceOfEvent = AfterSalesServiceResources.SelfProtectionAlarm;
                    break;
                case (int)EventsTypes.IntrusionTrigger:
                    occurrenceOfEvent = AfterSalesServiceResources.IntrusionTrigger;
                    break;
                case (int)EventsTypes.PreAlarmTrigger:
                    occurrenceOfEvent = AfterSalesServiceResources.PreAlarmTrigger;
                    break;
                case (int)EventsTypes.DeterrenceTrigger:
                    occurrenceOfEvent = AfterSalesServiceResources.DeterrenceTrigger;
                    break;
                case (int)EventsTypes.WarningTrigger:
                    occurrenceOfEvent = AfterSalesServiceResources.WarningTrigger;
                    break;
                case (int)EventsTypes.ConfirmedIntrusionTrigger:
                    occurrenceOfEvent = AfterSalesServiceResources.ConfirmedIntrusionTrigger;
                    break;
                case (int)EventsTypes.FireTrigger:
                    occurrenceOfEvent = AfterSalesServiceResources.FireTrigger;
                    break;
                case (int)EventsTypes.AlertTrigger:
                    occurrenceOfEvent = AfterSalesServiceResources.AlertTrigger;
                    break;
                // Any code not listed above, including values outside EventsTypes, is handed to
                // the base class, and its result is returned unchanged.
                default:
                    occurrenceOfEvent = base.GetEventLocalization(valueEvent);
                    break;
            }

            return occurrenceOfEvent;
        }
    }
}
