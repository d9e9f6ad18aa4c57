/*
 * Presents the after-sales counters and event log of a detector memory area as a list of read-only
 * text entries and a list of event entries for binding. Initialize takes the business object and
 * builds one TextBlockViewModel per counter, in a fixed order, into Parameters. It then builds one
 * DetectorEventViewModel per non-null event, sorted by RelativeIndex, into Events, and finally
 * sets every entry's enabled state from the connection and load state. The per-counter fields
 * point at the same entries, so a culture change can rewrite their titles without rebuilding the
 * lists. Cleanup releases every entry and sets both lists to null, so it must come last; a later
 * Initialize with a non-null area would fail on the null lists.
 */
namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Detector
{
    using Localization;
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Collections.Generic;

    using Infrastructure.Enums;
    using Core.ViewModels.Common;
    using CoreBusinessObject = Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Detector;
    using Business.Services.ServicesContract;

    public class AfterSalesServiceDetectorViewModel : CommonMemoryAreaViewModel
    {
        /// <summary>
        /// One field per counter entry, each pointing at the same object added to Parameters.
        /// UpdateTitlesAndDescriptions uses them to reach each entry by name. They stay null when
        /// Initialize receives a null area.
        /// </summary>
        private BaseConfigurationParameterViewModel m_CounterOperationDaysDataContext;
        private BaseConfigurationParameterViewModel m_CounterPowerDataContext;
        private BaseConfigurationParameterViewModel m_CounterResetWatchdogDataContext;
        private BaseConfigurationParameterViewModel m_CounterDetectionDataContext;
        private BaseConfigurationParameterViewModel m_CounterApparitionAutoProtectionDataContext;
        private BaseConfigurationParameterViewModel m_CounterDisparitionAutoProtectionDataContext;
        private BaseConfigurationParameterViewModel m_CounterApparitionAntiMaskDataContext;
        private BaseConfigurationParameterViewModel m_CounterDisparitionAntiMaskDataContext;
        private BaseConfigurationParameterViewModel m_CounterRadioTransmissionDataContext;
        private BaseConfigurationParameterViewModel m_CounterDayFilmDataContext;
        private BaseConfigurationParameterViewModel m_CounterNightFilmDataContext;
        private BaseConfigurationParameterViewModel m_CounterTimeOutDataContext;
        private BaseConfigurationParameterViewModel m_CounterDaysPresenceBattery1DataContext;
        private BaseConfigurationParameterViewModel m_CounterDaysAbsenceBattery1DataContext;
        private BaseConfigurationParameterViewModel m_CounterDaysPresenceBattery2DataContext;
        private BaseConfigurationParameterViewModel m_CounterDaysAbsenceBattery2DataContext;
        private BaseConfigurationParameterViewModel m_CounterHighSpeedTransferDataContext;
        private BaseConfigurationParameterViewModel m_CounterDemandFilmDataContext;
        private BaseConfigurationParameterViewModel m_CounterCourtesyLightingDataContext;
        private BaseConfigurationParameterViewModel m_CounterCourtesyNoiseDataContext;
        private BaseConfigurationParameterViewModel m_CounterRadioTransferDataContext;
       
        /// <summary>
        /// Business object given to Initialize; the counter factories read their values from it,
        /// and SetConnectionMode reads its Loaded flag.
        /// </summary>
        private CoreBusinessObject.MemoryAreaDetectorAfterSalesService705Bo m_MemoryArea;

        /// <summary>
        /// Created as observable collections in the constructor, so bound views see entries as they
        /// are added; the private setter lets Cleanup replace them with null.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }
        public IList<BaseConfigurationParameterViewModel> Events { get; private set; }

        /// <param name="communicationService">Communication service.</param>
        public AfterSalesServiceDetectorViewModel(ICommunicationService communicationService)
            : base(communicationService)
        {
            // Both lists exist from construction on, so a view can bind before Initialize runs;
            // they stay empty until Initialize gets a non-null area.
            this.Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
            this.Events = new ObservableCollection<BaseConfigurationParameterViewModel>();
        }

        /// <summary>
        /// Meant to run once per instance: each call appends to Parameters and Events without
        /// clearing them, so a second call would list every counter and event twice.
        /// </summary>
        public void Initialize(CoreBusinessObject.MemoryAreaDetectorAfterSalesService705Bo memoryArea)
        {
            this.m_MemoryArea = memoryArea;

            // A null area takes the else branch and creates no entries at all.
            if (this.m_MemoryArea != null)
            {
                // An area that exists but is not yet read from the device is shown as NotLoaded,
                // not Loaded. SetConnectionMode then keeps all entries disabled.
                this.LoadingMemoryArea = this.m_MemoryArea.Loaded ? LoadingDevice.Loaded : LoadingDevice.NotLoaded;
                
                // Each counter follows the same three steps: take the localized title, build the
                // entry through InstantiateParameter with an empty description and a factory that
                // formats the counter value, then append it to Parameters. The order of these
                // blocks is the display order.
                string titleAfter = AfterSalesServiceResources.CounterOperationDays;
                // The value is formatted with the invariant culture, so the number text does not
                // follow the UI culture, and a later culture change rewrites only titles, never
                // these values.
                this.m_CounterOperationDaysDataContext = InstantiateParameter(titleAfter, string.Empty,
                    () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterOperationDays.ToString(CultureInfo.InvariantCulture)));

                // Keeping the entry both in its field and in Parameters means the relabeling code
                // and the bound list always refer to the same object.
                this.Parameters.Add(this.m_CounterOperationDaysDataContext);

                titleAfter = AfterSalesServiceResources.CounterPower;
                this.m_CounterPowerDataContext = InstantiateParameter(titleAfter, string.Empty,
                    () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterPower.ToString(CultureInfo.InvariantCulture)));

                this.Parameters.Add(this.m_CounterPowerDataContext);

                titleAfter = AfterSalesServiceResources.CounterResetWatchdog;
                this.m_CounterResetWatchdogDataContext = InstantiateParameter(titleAfter, string.Empty,
                    () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterResetWatchdog.ToString(CultureInfo.InvariantCulture)));

                this.Parameters.Add(this.m_CounterResetWatchdogDataContext);

                titleAfter = AfterSalesServiceResources.CounterDetection;
                this.m_CounterDetectionDataContext = InstantiateParameter(titleAfter, string.Empty,
                    () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterDetection.ToString(CultureInfo.InvariantCulture)));

                this.Parameters.Add(this.m_CounterDetectionDataContext);

                titleAfter = AfterSalesServiceResources.CounterApparitionAutoProtection;
                this.m_CounterApparitionAutoProtectionDataContext = InstantiateParameter(titleAfter, string.Empty,
                    () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterApparitionAutoProtection.ToString(CultureInfo.InvariantCulture)));

                this.Parameters.Add(this.m_CounterApparitionAutoProtectionDataContext);

                titleAfter = AfterSalesServiceResources.CounterDisparitionAutoProtection;
                this.m_CounterDisparitionAutoProtectionDataContext = InstantiateParameter(titleAfter, string.Empty,
                    () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterDisparitionAutoProtection.ToString(CultureInfo.InvariantCulture)));

                this.Parameters.Add(this.m_CounterDisparitionAutoProtectionDataContext);

                titleAfter = AfterSalesServiceResources.CounterApparitionAntiMask;
                this.m_CounterApparitionAntiMaskDataContext = InstantiateParameter(titleAfter, string.Empty,
                    () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterApparitionAntiMask.ToString(CultureInfo.InvariantCulture)));

                this.Parameters.Add(this.m_CounterApparitionAntiMaskDataContext);

                titleAfter = AfterSalesServiceResources.CounterDisparitionAntiMask;
                this.m_CounterDisparitionAntiMaskDataContext = InstantiateParameter(titleAfter, string.Empty,
                    () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterDisparitionAntiMask.ToString(CultureInfo.InvariantCulture)));

                this.Parameters.Add(this.m_CounterDisparitionAntiMaskDataContext);

                titleAfter = AfterSalesServiceResources.CounterRadioTransmission;
                this.m_CounterRadioTransmissionDataContext = InstantiateParameter(titleAfter, string.Empty,
                    () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterRadioTransmission.ToString(CultureInfo.InvariantCulture)));

                this.Parameters.Add(this.m_CounterRadioTransmissionDataContext);

                titleAfter = AfterSalesServiceResources.CounterDayFilm;
                this.m_CounterDayFilmDataContext = InstantiateParameter(titleAfter, string.Empty,
                    () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterDayFilm.ToString(CultureInfo.InvariantCulture)));

                this.Parameters.Add(this.m_CounterDayFilmDataContext);

                titleAfter = AfterSalesServiceResources.CounterNightFilm;
                this.m_CounterNightFilmDataContext = InstantiateParameter(titleAfter, string.Empty,
                    () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterNightFilm.ToString(CultureInfo.InvariantCulture)));

                this.Parameters.Add(this.m_CounterNightFilmDataContext);

                titleAfter = AfterSalesServiceResources.CounterTimeOut;
                this.m_CounterTimeOutDataContext = InstantiateParameter(titleAfter, string.Empty,
                    () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterTimeOut.ToString(CultureInfo.InvariantCulture)));

                this.Parameters.Add(this.m_CounterTimeOutDataContext);

                titleAfter = AfterSalesServiceResources.CounterDaysPresenceBattery1;
                this.m_CounterDaysPresenceBattery1DataContext = InstantiateParameter(titleAfter, string.Empty,
                    () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterDaysPresenceBattery1.ToString(CultureInfo.InvariantCulture)));

                this.Parameters.Add(this.m_CounterDaysPresenceBattery1DataContext);

                titleAfter = AfterSalesServiceResources.CounterDaysAbsenceBattery1;
                this.m_CounterDaysAbsenceBattery1DataContext = InstantiateParameter(titleAfter, string.Empty,
                    () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterDaysAbsenceBattery1.ToString(CultureInfo.InvariantCulture)));

                this.Parameters.Add(this.m_CounterDaysAbsenceBattery1DataContext);

                titleAfter = AfterSalesServiceResources.CounterDaysPresenceBattery2;
                this.m_CounterDaysPresenceBattery2DataContext = InstantiateParameter(titleAfter, string.Empty,
                    () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterDaysPresenceBattery2.ToString(CultureInfo.InvariantCulture)));

                this.Parameters.Add(this.m_CounterDaysPresenceBattery2DataContext);

                titleAfter = AfterSalesServiceResources.CounterDaysAbsenceBattery2;
                this.m_CounterDaysAbsenceBattery2DataContext = InstantiateParameter(titleAfter, string.Empty,
                    () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterDaysAbsenceBattery2.ToString(CultureInfo.InvariantCulture)));

                this.Parameters.Add(this.m_CounterDaysAbsenceBattery2DataContext);

                titleAfter = AfterSalesServiceResources.CounterHighSpeedTransfer;
                this.m_CounterHighSpeedTransferDataContext = InstantiateParameter(titleAfter, string.Empty,
                    () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterHighSpeedTransfer.ToString(CultureInfo.InvariantCulture)));

                this.Parameters.Add(this.m_CounterHighSpeedTransferDataContext);

                titleAfter = AfterSalesServiceResources.CounterDemandFilm;
                this.m_CounterDemandFilmDataContext = InstantiateParameter(titleAfter, string.Empty,
                    () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterDemandFilm.ToString(CultureInfo.InvariantCulture)));

                this.Parameters.Add(this.m_CounterDemandFilmDataContext);

                titleAfter = AfterSalesServiceResources.CounterCourtesyLighting;
                this.m_CounterCourtesyLightingDataContext = InstantiateParameter(titleAfter, string.Empty,
                    () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterCourtesyLighting.ToString(CultureInfo.InvariantCulture)));

                this.Parameters.Add(this.m_CounterCourtesyLightingDataContext);

                titleAfter = AfterSalesServiceResources.CounterCourtesyNoise;
                this.m_CounterCourtesyNoiseDataContext = InstantiateParameter(titleAfter, string.Empty,
                    () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterCourtesyNoise.ToString(CultureInfo.InvariantCulture)));

                this.Parameters.Add(this.m_CounterCourtesyNoiseDataContext);

                // Last counter. Adding a new counter needs a field, a block here, a matching
                // UpdateDefaultsLabels call and a null assignment in Cleanup.
                titleAfter = AfterSalesServiceResources.CounterRadioTransfer;
                this.m_CounterRadioTransferDataContext = InstantiateParameter(titleAfter, string.Empty,
                  () => new TextBlockViewModel(titleAfter, string.Empty, this.m_MemoryArea.CounterRadioTransfer.ToString(CultureInfo.InvariantCulture)));

                this.Parameters.Add(this.m_CounterRadioTransferDataContext);

                #region DetectorEvent
                // A null event list is allowed; Events then stays empty while the counters are
                // still shown.
                if (this.m_MemoryArea.Events != null)
                {
                    // Sorting uses RelativeIndex, while titles and numbers use Index, so display
                    // order can differ from numbering. For example, events (Index 4, RelativeIndex
                    // 0) and (Index 1, RelativeIndex 1) appear as number 5 first, then number 2.
                    foreach (var item in from x in this.m_MemoryArea.Events
                                         orderby x.RelativeIndex
                                         select x)
                    {
                        // Null items in the source list are skipped, so no placeholder entry is
                        // shown for them.
                        if (item != null)
                        {
                            // Index is zero-based in the business item, so Index 0 fills the
                            // resource placeholder with 1.
                            titleAfter = string.Format(AfterSalesServiceResources.EventNumber, (item.Index + 1));
                            // The event entry receives that same one-based number together with
                            // the day of occurrence and the event type from the business item.
                            var eventViewModel = InstantiateParameter(titleAfter, string.Empty,
                                () => new DetectorEventViewModel(titleAfter, string.Empty, item.Index + 1, item.DayOccurrence, item.EventType));

                            this.Events.Add(eventViewModel);
                        }
                    }
                }
                #endregion

                // Runs after both lists are filled, so every entry created above gets its enabled
                // state in one pass.
                this.SetConnectionMode();
            }
            else
            {
                // No entries are created in this case, so both lists stay empty and the
                // per-counter fields stay null.
                this.LoadingMemoryArea = LoadingDevice.CardNoSet;
            }
        }

        /// <summary>
        /// Enables each entry only when the base reports connected mode and the area was read from
        /// the device. For example, connected with Loaded false, or loaded while disconnected, both
        /// give disabled entries. Within this class only Initialize calls it, so the state is taken
        /// once at that moment.
        /// </summary>
        private void SetConnectionMode()
        {
            // Store value 
            bool isConnectionMode = this.IsConnectedMode;

            // The null check makes a missing area count as not loaded.
            var isLoaded = this.m_MemoryArea != null && this.m_MemoryArea.Loaded;

            // ToList copies the list because IList has no ForEach; each original entry is still
            // the one updated.
            this.Parameters.ToList().ForEach(x => x.IsEnabled = isConnectionMode && isLoaded);
            this.Events.ToList().ForEach(x => x.IsEnabled = isConnectionMode && isLoaded);
        }

        /// <summary>
        /// Only titles are refreshed on a culture change; counter values and event details are left
        /// as they were built.
        /// </summary>
        private void UpdateLocalization()
        {
            this.UpdateTitlesAndDescriptions();
        }

        /// <summary>
        /// Rewrites each stored counter entry's title from the resources of the current culture,
        /// with an empty description, then renumbers the event entries.
        /// </summary>
        private void UpdateTitlesAndDescriptions()
        {
            // Each call pairs a field with the same resource key used for it in Initialize; a
            // mismatched pair would give an entry another counter's title.
            this.UpdateDefaultsLabels(this.m_CounterOperationDaysDataContext, AfterSalesServiceResources.CounterOperationDays, string.Empty);

            this.UpdateDefaultsLabels(this.m_CounterPowerDataContext, AfterSalesServiceResources.CounterPower, string.Empty);

            this.UpdateDefaultsLabels(this.m_CounterResetWatchdogDataContext, AfterSalesServiceResources.CounterResetWatchdog, string.Empty);

            this.UpdateDefaultsLabels(this.m_CounterDetectionDataContext, AfterSalesServiceResources.CounterDetection, string.Empty);

            this.UpdateDefaultsLabels(this.m_CounterApparitionAutoProtectionDataContext, AfterSalesServiceResources.CounterApparitionAutoProtection, string.Empty);

            this.UpdateDefaultsLabels(this.m_CounterDisparitionAutoProtectionDataContext, AfterSalesServiceResources.CounterDisparitionAutoProtection, string.Empty);

            this.UpdateDefaultsLabels(this.m_CounterApparitionAntiMaskDataContext, AfterSalesServiceResources.CounterApparitionAntiMask, string.Empty);

            this.UpdateDefaultsLabels(this.m_CounterDisparitionAntiMaskDataContext, AfterSalesServiceResources.CounterDisparitionAntiMask, string.Empty);

            this.UpdateDefaultsLabels(this.m_CounterRadioTransmissionDataContext, AfterSalesServiceResources.CounterRadioTransmission, string.Empty);

            this.UpdateDefaultsLabels(this.m_CounterDayFilmDataContext, AfterSalesServiceResources.CounterDayFilm, string.Empty);

            this.UpdateDefaultsLabels(this.m_CounterNightFilmDataContext, AfterSalesServiceResources.CounterNightFilm, string.Empty);

            this.UpdateDefaultsLabels(this.m_CounterTimeOutDataContext, AfterSalesServiceResources.CounterTimeOut, string.Empty);

            this.UpdateDefaultsLabels(this.m_CounterDaysPresenceBattery1DataContext, AfterSalesServiceResources.CounterDaysPresenceBattery1, string.Empty);

            this.UpdateDefaultsLabels(this.m_CounterDaysAbsenceBattery1DataContext, AfterSalesServiceResources.CounterDaysAbsenceBattery1, string.Empty);

            this.UpdateDefaultsLabels(this.m_CounterDaysPresenceBattery2DataContext, AfterSalesServiceResources.CounterDaysPresenceBattery2, string.Empty);

            this.UpdateDefaultsLabels(this.m_CounterDaysAbsenceBattery2DataContext, AfterSalesServiceResources.CounterDaysAbsenceBattery2, string.Empty);

            this.UpdateDefaultsLabels(this.m_CounterHighSpeedTransferDataContext, AfterSalesServiceResources.CounterHighSpeedTransfer, string.Empty);

            this.UpdateDefaultsLabels(this.m_CounterDemandFilmDataContext, AfterSalesServiceResources.CounterDemandFilm, string.Empty);

            this.UpdateDefaultsLabels(this.m_CounterCourtesyLightingDataContext, AfterSalesServiceResources.CounterCourtesyLighting, string.Empty);
            this.UpdateDefaultsLabels(this.m_CounterCourtesyNoiseDataContext, AfterSalesServiceResources.CounterCourtesyNoise, string.Empty);
            this.UpdateDefaultsLabels(this.m_CounterRadioTransferDataContext, AfterSalesServiceResources.CounterRadioTransfer, string.Empty);

            // Events is null after Cleanup, so this check stops a culture change that arrives
            // after Cleanup from failing on the event list.
            if (this.Events != null)
            {
                foreach (var item in this.Events)
                {
                    // Entries that are not GenericEventViewModel instances keep their current
                    // title.
                    var genericEvent = item as Modules.AfterSalesService.ViewModels.Common.GenericEventViewModel;
                    if (genericEvent != null)
                    {
                        // genericEvent.Index already holds the one-based number given at creation
                        // (item.Index + 1), so no further +1 is added here. Adding one would shift
                        // every event title by one.
                        var detectorEventTitle = string.Format(AfterSalesServiceResources.EventNumber, genericEvent.Index);

                        // The event description is reset to empty, as it was when the entries were
                        // created.
                        this.UpdateDefaultsLabels(item, detectorEventTitle, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Releases the base first, then each entry, then drops every reference held by this
        /// instance.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (this.Parameters != null)
            {
                // A snapshot is iterated, so Cleanup on an entry cannot disturb the loop; null
                // entries are passed over.
                this.Parameters.ToList().ForEach(x =>
                    {
                        if (x != null)
                        {
                            x.Cleanup();
                        }
                    });

                // Setting the list to null, rather than clearing it, is what the null checks here
                // and in UpdateTitlesAndDescriptions test for.
                this.Parameters = null;
            }

            if (this.Events != null)
            {
                this.Events.ToList().ForEach(x =>
                    {
                        if (x != null)
                        {
                            x.Cleanup();
                        }
                    });

                this.Events = null;
            }

            // The counter fields would still point at the released entries, so they are cleared
            // too, along with the business object.
            this.m_CounterOperationDaysDataContext = null;
            this.m_CounterPowerDataContext = null;
            this.m_CounterResetWatchdogDataContext = null;
            this.m_CounterDetectionDataContext = null;
            this.m_CounterApparitionAutoProtectionDataContext = null;
            this.m_CounterDisparitionAutoProtectionDataContext = null;
            this.m_CounterApparitionAntiMaskDataContext = null;
            this.m_CounterDisparitionAntiMaskDataContext = null;
            this.m_CounterRadioTransmissionDataContext = null;
            this.m_CounterDayFilmDataContext = null;
            this.m_CounterNightFilmDataContext = null;
            this.m_CounterTimeOutDataContext = null;
            this.m_CounterDaysPresenceBattery1DataContext = null;
            this.m_CounterDaysAbsenceBattery1DataContext = null;
            this.m_CounterDaysPresenceBattery2DataContext = null;
            this.m_CounterDaysAbsenceBattery2DataContext = null;
            this.m_CounterHighSpeedTransferDataContext = null;
            this.m_CounterDemandFilmDataContext = null;
            this.m_CounterCourtesyLightingDataContext = null;
            this.m_CounterCourtesyNoiseDataContext = null;
            this.m_CounterRadioTransferDataContext = null;
            this.m_MemoryArea = null;
        }

        /// <summary>
        /// A culture change reported through the base class only relabels entries; nothing is
        /// rebuilt or read again from the device.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            this.UpdateLocalization();
        }
    }
}
