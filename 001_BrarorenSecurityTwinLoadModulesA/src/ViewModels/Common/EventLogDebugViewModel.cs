/*
 * Shows an event log memory area as a list of synthesis items grouped by day, and exports it on
 * request. Initialize stores the device selection and asks the event log information service to
 * convert the memory area. It then maps the result's validity to a loading state, copies its items
 * into Items and assigns group indices. ExportCommand later passes the stored selection and memory
 * area to the export service. Leaving the view cleans the model up and sets Items to null, which
 * Initialize handles by creating a new collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.Services.EventLog;
using Braroren.Security.TwinLoad.Core.ViewModels.EventLog;
using Braroren.Security.TwinLoad.Helpers.DateTime;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Common
{
    /// <summary>
    /// Event log debug view model
    /// </summary>
    public class EventLogDebugViewModel : CommonMemoryAreaViewModel
    {
        #region Attributes

        private readonly IExportEventLogService m_ExportEventLogService;
        private readonly IEventLogInformationService m_EventLogInformationService;

        private MemoryAreaBo m_MemoryArea;
        private ObservableCollection<EventLogSynthesisItem> m_Items;
        private EventLogSynthesisViewModel m_CurrentEventLogSynthesisViewModel;
        private ICommand m_ExportCommand;

        #region Call Export Parameter
        /// <summary>
        /// These three values are set only in Initialize and are used only by Export. Before
        /// Initialize they hold their default values.
        /// </summary>
        private string m_AddressInovaSelected;
        private int m_RefcodeDeviceSelected;
        private TypeDevice m_TypeDeviceSelected;
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Items init
        /// </summary>
        public ObservableCollection<EventLogSynthesisItem> Items
        {
            get { return m_Items; }
            private set
            {
                // ObservableCollection does not override Equals, so this compares references.
                // Notification is raised only when a different collection, or null, is assigned.
                if (!Equals(value, m_Items))
                {
                    m_Items = value;
                    RaisePropertyChanged(() => Items);
                }
            }
        }

        /// <summary>
        /// Export command
        /// </summary>
        public ICommand ExportCommand
        {
            // The command is created on first read and then reused. It has no can-execute check.
            get { return m_ExportCommand ?? (m_ExportCommand = new DelegateCommand(Export)); }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventLogInformationService">event log information service</param>
        /// <param name="communicationService">communication service</param>
        /// <param name="exportEventLogService">export event log service</param>
        /// <exception cref="System.ArgumentNullException">If parameter eventLogInformationService or exportEventLogService is null</exception>
        public EventLogDebugViewModel(
            IEventLogInformationService eventLogInformationService,
            ICommunicationService communicationService,
            IExportEventLogService exportEventLogService)
            : base(communicationService)
        {
            // Each missing service is logged before the ArgumentNullException is thrown, so
            // construction fails early. communicationService is not checked here.
            if (eventLogInformationService == null)
            {
                // Log
                string message = GetType().Name + " - Constructor - The parameter 'eventLogInformationService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

                throw new ArgumentNullException("eventLogInformationService", "The parameter 'eventLogInformationService' is null");
            }
            m_EventLogInformationService = eventLogInformationService;

            if (exportEventLogService == null)
            {
                // Log
                string message = GetType().Name + " - Constructor - The parameter 'exportEventLogService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);

                throw new ArgumentNullException("exportEventLogService", "The parameter 'exportEventLogService' is null");
            }
            m_ExportEventLogService = exportEventLogService;

            // Instantiates new observable Collection
            Items = new ObservableCollection<EventLogSynthesisItem>();
        }
        #endregion

        #region Public Methodes


        /// <summary>
        /// Initialize view model using memory area
        /// </summary>
        public void Initialize(MemoryAreaBo memoryArea, TypeDevice type, string addressInova, int refCode)
        {
            m_MemoryArea = memoryArea;
            m_AddressInovaSelected = addressInova;
            m_TypeDeviceSelected = type;
            m_RefcodeDeviceSelected = refCode;
            // The converted result drives everything below. If it is null, no validity is applied,
            // and the block at the end may set CardNoSet.
            m_CurrentEventLogSynthesisViewModel = m_EventLogInformationService != null ? m_EventLogInformationService.ConvertToEventLogSynthesisViewModel(m_MemoryArea, type, addressInova, true) : null;

            if (m_CurrentEventLogSynthesisViewModel != null)
            {
                // A validity value other than these three leaves the loading state as it was.
                switch (m_CurrentEventLogSynthesisViewModel.Validity)
                {
                    case ValidityEventLog.Valid:
                        // Existing items are cleared even if the new result has no items, so a
                        // reload never shows stale rows.
                        LoadingMemoryArea = m_CurrentEventLogSynthesisViewModel.Loaded ? LoadingDevice.Loaded : LoadingDevice.NotLoaded;
                        if (Items != null)
                        {
                            Items.Clear();
                        }
                        if (m_CurrentEventLogSynthesisViewModel.Items != null)
                        {
                            // Items is null after Cleanup, which runs on navigation away, so a
                            // later Initialize creates a new collection here.
                            if (Items == null)
                            {
                                Items = new ObservableCollection<EventLogSynthesisItem>();
                            }
                            // Items are added one at a time into the existing collection, so each
                            // add raises a change notification. Grouping runs afterwards, over the
                            // final order.
                            m_CurrentEventLogSynthesisViewModel.Items.ToList().ForEach(x => Items.Add(x));

                            // Update grouping Index on items
                            UpdateGroupIndexOnItems();
                        }
                        break;
                    case ValidityEventLog.Failed:
                        LoadingMemoryArea = LoadingDevice.Error;
                        break;
                    case ValidityEventLog.CardNoSet:
                        LoadingMemoryArea = LoadingDevice.CardNoSet;
                        break;
                }
            }

            // If no result found
            if (m_CurrentEventLogSynthesisViewModel == null || !m_CurrentEventLogSynthesisViewModel.Loaded)
            {
                // Only a state still at None is replaced; a state set above, such as
                // Error, is kept.
                if (LoadingMemoryArea == LoadingDevice.None)
                {
                    // Trace: a Valid but unloaded result has already set NotLoaded and keeps it. A
                    // null conversion result leaves None, which becomes CardNoSet.
                    LoadingMemoryArea = LoadingDevice.CardNoSet;
                }
            }
        }

        /// <summary>
        /// Cleanup method
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (Items != null)
            {
                // Each item is cleaned up from a snapshot, null items are skipped, and then the
                // collection is dropped.
                Items.ToList().ForEach(x =>
                {
                    if (x != null)
                    {
                        x.Cleanup();
                    }
                });
                Items = null;
            }

            m_MemoryArea = null;
        }

        /// <summary>
        /// Update grouping index on items
        /// </summary>
        private void UpdateGroupIndexOnItems()
        {
            int index = 0;
            foreach (EventLogSynthesisItem item in Items)
            {
                // Only neighbours are compared. Each item either takes the previous item's group
                // or starts a group at its own position. For items dated D1, D1, D2, D2, D1 the
                // group indices are 0, 0, 2, 2, 4. Missing dates are compared as
                // default(DateTime).
                if ((index > 0) && DateTimeHelper.IsTheSameDay(item.Date.GetValueOrDefault(), Items[index - 1].Date.GetValueOrDefault()))
                {
                    item.GroupIndex = Items[index - 1].GroupIndex;
                }
                else
                {
                    item.GroupIndex = index;
                }
                index++;
            }
        }

        /// <summary>
        /// Export event log method
        /// </summary>
        private void Export()
        {
            if (m_ExportEventLogService != null)
            {
                // Uses the selection stored in Initialize, so exporting before Initialize passes
                // default values and a null memory area.
                m_ExportEventLogService.Export(m_AddressInovaSelected, m_TypeDeviceSelected, m_RefcodeDeviceSelected, m_MemoryArea, true);
            }
        }
        #endregion

        #region Protected

        /// <summary>
        /// Culture info change method
        /// </summary>
        /// <param name="cultureInfo"></param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Each item relocalizes itself. The collection itself is not replaced.
            Items.ToList().ForEach(x => x.UpdateLocalization(true));
        }
        #endregion

        /// <summary>
        /// Call when navigated from
        /// </summary>
        /// <param name="navigationContext"></param>
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);
            // Cleanup runs on every navigation away, so a return to this view needs a new
            // Initialize call.
            Cleanup();
        }
    }
}
