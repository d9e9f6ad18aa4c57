using System;
using System.Globalization;
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Common
{
    /// <summary>
    /// Generic Event View Model
    /// </summary>
    public class GenericEventViewModel : BaseConfigurationParameterViewModel
    {
        /// <summary>
        /// One-based position of the event as built by the caller (stored index plus one).
        /// </summary>
        public int Index
        {
            get;
            private set;
        }

        public int DayOccurrenceEvent
        {
            get;
            private set;
        }

        public int EventType
        {
            get;
            private set;
        }

        public string EventTypeFormatted
        {
            // Recomputed on every read, so it follows the current culture once the change
            // notification is raised.
            get { return GetEventLocalization(EventType); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericEventViewModel"/> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="description">The description.</param>
        /// <param name="eventIndex"></param>
        /// <param name="dayOccurrenceEvent"></param>
        /// <param name="eventType"></param>
        protected GenericEventViewModel(
            string title,
            string description,
            int eventIndex,
            int dayOccurrenceEvent,
            int eventType)
            : base(title, description)
        {
            Index = eventIndex;
            DayOccurrenceEvent = dayOccurrenceEvent;
            EventType = eventType;
        }

        /// <summary>
        /// Culture info change method
        /// </summary>
        /// <param name="cultureInfo"></param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Only the formatted type depends on culture here; title and description are updated
            // by the owning view model.
            RaisePropertyChanged(() => EventTypeFormatted);
        }

        /// <summary>
        /// Get event localization
        /// </summary>
        /// <param name="valueEvent"></param>
        /// <returns></returns>
        protected virtual string GetEventLocalization(int valueEvent)
        {
            // Fallback for codes a subclass does not know: the raw number in invariant form, e.g.
            // 12 gives "12".
            var resultEvent = string.Empty;
            resultEvent = valueEvent.ToString(CultureInfo.InvariantCulture);
            return resultEvent;
        }
    }
}
