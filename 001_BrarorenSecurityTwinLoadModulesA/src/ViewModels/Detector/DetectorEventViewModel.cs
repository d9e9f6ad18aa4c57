namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Detector
{
    using Modules.AfterSalesService.ViewModels.Common;

    /// <summary>
    /// Detector Event View Model
    /// </summary>
    public class DetectorEventViewModel : GenericEventViewModel
    {
        #region Constructor(s)
        /// <summary>
        /// Initializes a new instance of the <see cref="DetectorEventViewModel" /> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="description">The description.</param>
        /// <param name="detectorEventIndex">Detector Event index</param>
        /// <param name="dayOccurrenceEvent">Day Occurrence Event</param>
        /// <param name="eventType">Event</param>
        public DetectorEventViewModel(
                                string title,
                                string description,
                                int detectorEventIndex,
                                int dayOccurrenceEvent,
                                int eventType) : base(title, description, detectorEventIndex, dayOccurrenceEvent, eventType)
        {

        }
        #endregion

        /// <summary>
        /// Get Event Localization
        /// </summary>
        /// <param name="valueEvent">Event value</param>
        /// <returns>Localized String</returns>
        protected override string GetEventLocalization(int valueEvent)
        {
            // Adds no detector-specific mapping. The text comes entirely from the base
            // implementation, so a detector-only event code shows whatever the base class returns
            // for it.
            var localizationEvent = string.Empty;

            localizationEvent = base.GetEventLocalization(valueEvent);
            
            return localizationEvent;
        }
    }
}
