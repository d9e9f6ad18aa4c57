/*
 * Turns a numeric command event type into localized text for a GenericEventViewModel row. Codes 1
 * to 8 map to fixed AfterSalesServiceResources entries. Any other code goes to the base class,
 * which returns the number itself. EventTypeFormatted reads this method on every access, so a
 * culture change yields text in the new language.
 */
using System;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Common;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Command
{
    /// <summary>
    /// Command EventViewModel
    /// </summary>
    public class CommandEventViewModel : GenericEventViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandEventViewModel"/> class
        /// </summary>
        /// <param name="title"></param>
        /// <param name="description"></param>
        /// <param name="commandEventIndex"></param>
        /// <param name="dayOccurrenceEvent"></param>
        /// <param name="eventType"></param>
        public CommandEventViewModel(
            string title,
            string description,
            int commandEventIndex,
            int dayOccurrenceEvent,
            int eventType)
            : base(title, description, commandEventIndex, dayOccurrenceEvent, eventType)
        {
        }

        /// <summary>
        /// Get Event Localization
        /// </summary>
        /// <param name="valueEvent"></param>
        /// <returns></returns>
        protected override string GetEventLocalization(int valueEvent)
        {
            string resultEvent = string.Empty;

            // The mapping is fixed: 1 PowerOn, 2 Reset, 3 VoltageFaultDetection, 4
            // ChangingParameter, 5 ReturnToFactorySettings, 6 SelfProtectionAlarm, 7 CommandSent,
            // 8 IndicationState.
            switch (valueEvent)
            {
                // Enum PowerOn
                case 1:
                    resultEvent = AfterSalesServiceResources.PowerOn;
                    break;

                // Enum Reset
                case 2:
                    resultEvent = AfterSalesServiceResources.Reset;
                    break;

                // Enum VoltageFaultDetection
                case 3:
                    resultEvent = AfterSalesServiceResources.VoltageFaultDetection;
                    break;

                // Enum ChangingParameter
                case 4:
                    resultEvent = AfterSalesServiceResources.ChangingParameter;
                    break;

                // Enum ReturnToFactorySettings
                case 5:
                    resultEvent = AfterSalesServiceResources.ReturnToFactorySettings;
                    break;

                // Enum SelfProtectionAlarm
                case 6:
                    resultEvent = AfterSalesServiceResources.SelfProtectionAlarm;
                    break;

                // Enum CommandSent
                case 7:
                    resultEvent = AfterSalesServiceResources.CommandSent;
                    break;

                // Enum IndicationState
                case 8:
                    resultEvent = AfterSalesServiceResources.IndicationState;
                    break;

                // Unknown codes, including 0 and negatives, fall back to the base class, which
                // formats the number with the invariant culture. For example, 9 yields "9".
                default:
                    resultEvent = base.GetEventLocalization(valueEvent);
                    break;
            }

            return resultEvent;
        }
    }
}
