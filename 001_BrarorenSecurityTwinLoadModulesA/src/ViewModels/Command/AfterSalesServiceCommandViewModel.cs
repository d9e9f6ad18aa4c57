/*
 * Shows an after-sales command memory area as read-only rows: three counters plus the event
 * writing index go in Parameters, and one row per event goes in Events. Initialize must run first.
 * It fills both lists from the memory area, sets the loading state and then enables the rows.
 * After a culture change the rows are relabelled through the kept field references. Cleanup
 * releases every row, nulls both lists and drops the memory area, so the instance is not reused
 * after it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Command;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Common;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Common;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Command
{
    /// <summary>
    /// Command View Model AfterSalesService
    /// </summary>
    public class AfterSalesServiceCommandViewModel : CommonMemoryAreaViewModel
    {
        #region Attributes
        /// <summary>
        /// Each field keeps one fixed row so that relabelling can reach it directly without
        /// searching Parameters.
        /// </summary>
        private BaseConfigurationParameterViewModel m_CounterOperationDaysDataContext;
        private BaseConfigurationParameterViewModel m_CounterPowerDataContext;
        private BaseConfigurationParameterViewModel m_CounterResetWatchdogDataContext;
        private BaseConfigurationParameterViewModel m_EventsIndexDataContext;
        
        /// <summary>
        /// The source of every displayed value. SetConnectionMode reads its Loaded flag, and
        /// Cleanup drops it.
        /// </summary>
        private MemoryAreaCommandAfterSalesService604Bo m_MemoryArea;
        #endregion

        #region Properties
        /// <summary>
        /// Parameters
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters
        {
            get;
            private set;
        }

        /// <summary>
        /// Events
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Events
        {
            get;
            private set;
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AfterSalesServiceCommandViewModel"/> class
        /// </summary>
        /// <param name="communicationService"></param>
        public AfterSalesServiceCommandViewModel(ICommunicationService communicationService) 
            : base(communicationService)
        {
            // Initialize List
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
            // Both lists are observable, so rows added in Initialize reach any bound view. Cleanup
            // sets both to null.
            Events = new ObservableCollection<BaseConfigurationParameterViewModel>();
        }
        #endregion

        #region Public Methodes

        /// <summary>
        /// Initialize ViewModel with dta
        /// </summary>
        /// <param name="memoryArea">memory area infos</param>
        public void Initialize(MemoryAreaCommandAfterSalesService604Bo memoryArea)
        {
            m_MemoryArea = memoryArea;
            // A null memory area adds no rows and skips SetConnectionMode. Only the loading state
            // changes, to CardNoSet.
            if (m_MemoryArea != null)
            {
                // Loaded is mapped straight to Loaded or NotLoaded. SetConnectionMode uses the
                // same flag to decide whether rows are enabled.
                LoadingMemoryArea = m_MemoryArea.Loaded ? Infrastructure.Enums.LoadingDevice.Loaded : Infrastructure.Enums.LoadingDevice.NotLoaded;

                #region Create Parameters Counter Operation Days
                // Create counter operation days parameter
                var title = AfterSalesServiceResources.CounterOperationDays;
                // Each counter row is built by InstantiateParameter from a factory that returns a
                // TextBlockViewModel. The factory shows the counter as invariant-culture text, so
                // 1234 shows as "1234" whatever the UI culture. The next two rows follow the same
                // pattern.
                m_CounterOperationDaysDataContext = InstantiateParameter(
                     title,
                     string.Empty,
                     () => new TextBlockViewModel(
                         title,
                         string.Empty,
                         m_MemoryArea.CounterOperationDays.ToString(CultureInfo.InvariantCulture)));
                Parameters.Add(m_CounterOperationDaysDataContext);
                #endregion

                #region Create Parameters Counter Power
                // Create counter power parameter
                title = AfterSalesServiceResources.CounterPower;
                m_CounterPowerDataContext = InstantiateParameter(
                     title,
                     string.Empty,
                     () => new TextBlockViewModel(
                         title,
                         string.Empty,
                         m_MemoryArea.CounterPower.ToString(CultureInfo.InvariantCulture)));
                Parameters.Add(m_CounterPowerDataContext);
                #endregion

                #region Create Parameters Counter Reset Watchdog
                // Create counter reset watchdog parameter
                title = AfterSalesServiceResources.CounterResetWatchdog;
                m_CounterResetWatchdogDataContext = InstantiateParameter(
                     title,
                     string.Empty,
                     () => new TextBlockViewModel(
                         title,
                         string.Empty,
                         m_MemoryArea.CounterResetWatchdog.ToString(CultureInfo.InvariantCulture)));
                Parameters.Add(m_CounterResetWatchdogDataContext);
                #endregion

                #region Events
                title = AfterSalesServiceResources.EventsIndex;
                // This row shows WritingIndex and is relabelled with the EventsIndex resource.
                m_EventsIndexDataContext = InstantiateParameter(
                     title,
                     string.Empty,
                     () => new TextBlockViewModel(
                         title,
                         string.Empty,
                         m_MemoryArea.WritingIndex.ToString(CultureInfo.InvariantCulture)));
                Parameters.Add(m_EventsIndexDataContext);

                // A null event collection leaves Events empty, but the four counter rows are still
                // added.
                if (m_MemoryArea.Events != null)
                {
                    // Create ALL event view models
                    foreach (EventItem item in m_MemoryArea.Events.OrderBy(x => x.RelativeIndex))
                    {
                        if (item != null)
                        {
                            // The number shown is one-based. For an item with Index 0, the
                            // EventNumber format gets 1, and the view model below is given 1 as
                            // its index too.
                            title = string.Format(AfterSalesServiceResources.EventNumber, item.Index + 1);
                            var parameter = InstantiateParameter(
                                 title,
                                 string.Empty,
                                 () => new CommandEventViewModel(
                                     title,
                                     string.Empty,
                                     item.Index + 1,
                                     item.DayOccurrence,
                                     item.EventType));

                            // Event rows go in Events and not in Parameters, which is where
                            // UpdateTitlesAndDescriptions looks for GenericEventViewModel rows.
                            Events.Add(parameter);
                        }
                    }
                }
                #endregion

                // Runs only after every row has been added, so each row gets its enabled state.
                SetConnectionMode();
            }
            else
            {
                // No rows are created in this branch.
                LoadingMemoryArea = Infrastructure.Enums.LoadingDevice.CardNoSet;
            }

        }

        /// <summary>
        /// Set connection mode
        /// </summary>
        private void SetConnectionMode()
        {
            bool isConnectionMode = IsConnectedMode;
            bool isLoaded = m_MemoryArea != null && m_MemoryArea.Loaded;
            // A row is enabled only when the view model is in connected mode and the memory area
            // is loaded. ToList iterates over a snapshot of each collection.
            Parameters.ToList().ForEach(x => x.IsEnabled = isConnectionMode && isLoaded);
            Events.ToList().ForEach(x => x.IsEnabled = isConnectionMode && isLoaded);
        }

        /// <summary>
        /// Update localization
        /// </summary>
        private void UpdateLocalization()
        {
            // Update title and description
            UpdateTitlesAndDescriptions();
        }

        /// <summary>
        /// Update titles and descriptions
        /// </summary>
        void UpdateTitlesAndDescriptions()
        {
            var title = AfterSalesServiceResources.CounterOperationDays;
            // Uses the same resource keys as Initialize, so each row gets the current culture's
            // text with an empty description.
            UpdateDefaultsLabels(m_CounterOperationDaysDataContext, title, string.Empty);

            title = AfterSalesServiceResources.CounterPower;
            UpdateDefaultsLabels(m_CounterPowerDataContext, title, string.Empty);

            title = AfterSalesServiceResources.CounterResetWatchdog;
            UpdateDefaultsLabels(m_CounterResetWatchdogDataContext, title, string.Empty);

            title = AfterSalesServiceResources.EventsIndex;
            UpdateDefaultsLabels(m_EventsIndexDataContext, title, string.Empty);

            if (Events != null)
            {
                foreach (BaseConfigurationParameterViewModel viewModel in Events)
                {
                    // Get item
                    var item = viewModel as GenericEventViewModel;

                    if (item != null)
                    {
                        // Format and update
                        title = string.Format(AfterSalesServiceResources.EventNumber, item.Index);
                        // Index was stored already one-based by the constructor call in
                        // Initialize, so no +1 is added here. An event created with Index 0 is
                        // relabelled with 1, the same as at creation.
                        UpdateDefaultsLabels(viewModel, title, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Cleanup method
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            // Clean parameters
            if (Parameters != null)
            {
                // Rows are cleaned up from a snapshot, and null entries are skipped.
                Parameters.ToList().ForEach(x =>
                {
                    if (x != null)
                    {
                        x.Cleanup();
                    }
                });
                // After this, UpdateTitlesAndDescriptions skips events because of its null check.
                Parameters = null;
            }

            // Clean events
            if (Events != null)
            {
                Events.ToList().ForEach(x =>
                {
                    if (x != null)
                    {
                        x.Cleanup();
                    }
                });
                Events = null;
            }

            // Drops the row references so that a later relabel no longer reaches released rows.
            m_CounterOperationDaysDataContext = null;
            m_CounterPowerDataContext = null;
            m_CounterResetWatchdogDataContext = null;
            m_EventsIndexDataContext = null;

            m_MemoryArea = null;
        }

        /// <summary>
        /// Culture info change method
        /// </summary>
        /// <param name="cultureInfo"></param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Update localization
            UpdateLocalization();
        }
        #endregion
    }
}
