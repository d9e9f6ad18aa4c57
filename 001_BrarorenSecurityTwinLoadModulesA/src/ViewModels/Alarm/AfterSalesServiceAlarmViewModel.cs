/*
 * Builds the read-only rows of the after-sales screen for an alarm device from a
 * MemoryAreaAlarmAfterSalesService302Bo. Initialize reads the area's counters, software version
 * and writing index into Parameters and turns each event into an AlarmEventViewModel in Events. It
 * then enables or disables every row from the connection state and the area's Loaded flag. The six
 * counter fields point at the same rows, so a culture change can relabel them in place through
 * UpdateTitlesAndDescriptions. Cleanup releases the child rows and sets both lists and the memory
 * area to null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.Alarm;
using System.Globalization;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Common;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Alarm;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Alarm
{
    public class AfterSalesServiceAlarmViewModel : CommonMemoryAreaViewModel
    {
        #region Properties
        /// <summary>
        /// Fixed rows in this order: the four counters, the software version and the writing index;
        /// filled only by Initialize.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }
        /// <summary>
        /// One row per non-null event of the memory area, in RelativeIndex order.
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Events { get; private set; }
        
        #region private Members
        /// <summary>
        /// These fields reference the same objects held in Parameters, so
        /// UpdateTitlesAndDescriptions can reach each row by name; they stay null until Initialize
        /// runs with a non-null area.
        /// </summary>
        private BaseConfigurationParameterViewModel m_CounterOperationDaysDataContext;
        private BaseConfigurationParameterViewModel m_CounterPowerDataContext;
        private BaseConfigurationParameterViewModel m_CounterResetWatchdogDataContext;
        private BaseConfigurationParameterViewModel m_CounterTriggeringPowerDataContext;
        private BaseConfigurationParameterViewModel m_SoftwareVersionDataContext;
        private BaseConfigurationParameterViewModel m_EventsIndexDataContext;

        /// <summary>
        /// Read by Initialize and SetConnectionMode; its Loaded flag decides both the loading state
        /// and whether rows are enabled.
        /// </summary>
        private MemoryAreaAlarmAfterSalesService302Bo m_MemoryArea;
        
        #endregion
        #endregion // Properties

        #region Methods

        #region Public Methods
        public AfterSalesServiceAlarmViewModel(ICommunicationService communicationService) : base (communicationService)
        {
            // ObservableCollection lets the view see the rows that Initialize adds later, while
            // the properties are exposed as IList.
            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
            Events = new ObservableCollection<BaseConfigurationParameterViewModel>();
        }


        /// <summary>
        /// A null memory area sets the state to Error and adds no rows. Initialize only appends,
        /// so each call on the same instance adds another full set of rows.
        /// </summary>
        public void Initialize(MemoryAreaAlarmAfterSalesService302Bo memoryArea)
        {
            m_MemoryArea = memoryArea;
            if (m_MemoryArea != null)
            {
                // An area that is present but not loaded still produces all rows and shows
                // NotLoaded instead of Error; SetConnectionMode then disables those rows.
                LoadingMemoryArea = m_MemoryArea.Loaded ? LoadingDevice.Loaded : LoadingDevice.NotLoaded;
                //Init  counterOperationDays                
                var title = AfterSalesServiceResources.CounterOperationDays;
                // The value text is formatted with the invariant culture, so it does not follow
                // the UI culture; on a culture change only the title is relabeled.
                m_CounterOperationDaysDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(title, string.Empty, m_MemoryArea.CounterOperationDays.ToString(CultureInfo.InvariantCulture)));
                Parameters.Add(m_CounterOperationDaysDataContext);

                //Init  counterPower                
                title = AfterSalesServiceResources.CounterPower;
                m_CounterPowerDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(title, string.Empty, m_MemoryArea.CounterPower.ToString(CultureInfo.InvariantCulture)));
                Parameters.Add(m_CounterPowerDataContext);

                //Init CounterResetWatchdog
                title = AfterSalesServiceResources.CounterResetWatchdog;
                m_CounterResetWatchdogDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(title, string.Empty, m_MemoryArea.CounterResetWatchdog.ToString(CultureInfo.InvariantCulture)));
                Parameters.Add(m_CounterResetWatchdogDataContext);

                //Init counterTriggeringPower
                title = AfterSalesServiceResources.CounterTriggeringPower;
                m_CounterTriggeringPowerDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(title, string.Empty, m_MemoryArea.CounterTriggeringPower.ToString(CultureInfo.InvariantCulture)));
                Parameters.Add(m_CounterTriggeringPowerDataContext);

                //Init SoftwareVersion
               title = AfterSalesServiceResources.SoftwareVersion;
               // Unlike the counters, the version is converted with the parameterless ToString, so
               // its text depends on the type of SoftwareVersion.
               m_SoftwareVersionDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(title, string.Empty, m_MemoryArea.SoftwareVersion.ToString()));
               Parameters.Add(m_SoftwareVersionDataContext);

               //Init EventsIndex
               title = AfterSalesServiceResources.EventsIndex;
               // The row titled EventsIndex shows the area's WritingIndex.
               m_EventsIndexDataContext = InstantiateParameter(title, string.Empty, () => new TextBlockViewModel(title, string.Empty, m_MemoryArea.WritingIndex.ToString(CultureInfo.InvariantCulture)));
               Parameters.Add(m_EventsIndexDataContext);

               if (m_MemoryArea.Events != null)
               {
                   // Rows are ordered by RelativeIndex but numbered from Index: an event with
                   // Index 4 is titled with 5, whatever its position in the sorted list.
                   foreach (var eventItem in m_MemoryArea.Events.OrderBy(x => x.RelativeIndex))
                   {
                       // Null events are skipped, so Events can hold fewer rows than the area has
                       // entries.
                       if (eventItem != null)
                       {
                           title = String.Format(AfterSalesServiceResources.EventNumber, eventItem.Index + 1);
                           // The one-based number is also passed to the row;
                           // UpdateTitlesAndDescriptions later rebuilds the title from the row's
                           // Index, not from eventItem.
                           var parameter = InstantiateParameter(title, string.Empty, () => new AlarmEventViewModel(title, string.Empty, eventItem.Index + 1, eventItem.DayOccurrence, eventItem.EventType));
                           Events.Add(parameter);
                       }   
                   }
               }
               // Runs only on the success path and only after all rows exist, so every new row
               // gets its IsEnabled state; the Error path adds no rows.
               SetConnectionMode();
            }
            else
            {
                LoadingMemoryArea = LoadingDevice.Error;
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Rows are enabled only when the view is in connected mode and the area is loaded; for
        /// example, a connected view with Loaded false leaves every row disabled. ToList is used
        /// because IList has no ForEach.
        /// </summary>
        private void SetConnectionMode()
        {
            var isConnectionMode = IsConnectedMode;
            var isLoaded = m_MemoryArea != null && m_MemoryArea.Loaded;
            Parameters.ToList().ForEach(x => x.IsEnabled = isConnectionMode && isLoaded);
            Events.ToList().ForEach(x => x.IsEnabled = isConnectionMode && isLoaded);
        }

        /// <summary>
        /// Entry point for culture changes; all of the relabeling is done in
        /// UpdateTitlesAndDescriptions.
        /// </summary>
        private void UpdateLocalization()
        {
            UpdateTitlesAndDescriptions();
        }

        /// <summary>
        /// Resets each fixed row's title from the resources, then rebuilds each event title from
        /// the row's Index; event rows that are not GenericEventViewModel keep their old title.
        /// </summary>
        private void UpdateTitlesAndDescriptions()
        {
            //AfterSales Parameters
            UpdateDefaultsLabels(m_CounterOperationDaysDataContext, AfterSalesServiceResources.CounterOperationDays, string.Empty);
            UpdateDefaultsLabels(m_CounterPowerDataContext, AfterSalesServiceResources.CounterPower, string.Empty);
            UpdateDefaultsLabels(m_CounterResetWatchdogDataContext, AfterSalesServiceResources.CounterResetWatchdog, string.Empty);
            UpdateDefaultsLabels(m_CounterTriggeringPowerDataContext, AfterSalesServiceResources.CounterTriggeringPower, string.Empty);
            UpdateDefaultsLabels(m_SoftwareVersionDataContext, AfterSalesServiceResources.SoftwareVersion, string.Empty);
            UpdateDefaultsLabels(m_EventsIndexDataContext, AfterSalesServiceResources.EventsIndex, string.Empty);

            if (Events != null)
            {
                foreach (var item in Events)
                {
                    var alarmEventViewModel = item as GenericEventViewModel;
                    if (alarmEventViewModel != null)
                    {
                        var title = String.Format(AfterSalesServiceResources.EventNumber, alarmEventViewModel.Index);
                        UpdateDefaultsLabels(item, title, string.Empty);
                    }
                }
                
            }
        }



        /// <summary>
        /// Base cleanup runs first. Each non-null row is then cleaned through a ToList copy, and
        /// both lists are set to null, so Parameters and Events are null after this call.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            if (Parameters != null)
            {
                Parameters.ToList().ForEach(x => { if (x!=null) x.Cleanup(); });
                Parameters = null;
            }
            if (Events!=null)
            {
                
                Events.ToList().ForEach(x => { if (x != null) x.Cleanup(); });
                Events = null;
            }
            m_CounterOperationDaysDataContext = null;
            m_CounterPowerDataContext = null;
            m_CounterResetWatchdogDataContext = null;
            m_CounterTriggeringPowerDataContext = null;
            m_SoftwareVersionDataContext = null;
            m_EventsIndexDataContext = null;
            m_MemoryArea = null;
        }

        /// <summary>
        /// Relabels the existing rows for the new culture; the cultureInfo argument is unused
        /// because the resource properties are read directly.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            UpdateLocalization();
        }
        #endregion

        #endregion // Methods

    }
}
