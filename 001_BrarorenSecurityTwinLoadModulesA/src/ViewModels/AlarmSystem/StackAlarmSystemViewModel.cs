/*
 * Turns a stack memory area into a list of rows showing each record's maximum and minimum stack
 * and temperature measures. Initialize stores the area, sets the loading state and rebuilds Items
 * in the area's own order. Cleanup releases every row, sets Items to null and drops the area.
 * Unlike the hand badge view model, there are no dates to convert or group.
 */
namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.AlarmSystem
{
    #region Using Directives

    #region Microsoft

    using Microsoft.Practices.Unity;
    using Microsoft.Practices.Prism.Regions;

    #endregion

    #region Telerik

    #endregion

    #region System

    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;

    #endregion

    #region Braroren

    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Common;
    using Braroren.Security.TwinLoad.Infrastructure.Enums;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract;

    #endregion

    #endregion

    public class StackAlarmSystemViewModel : CommonMemoryAreaViewModel
    {
        #region Properties

        /// <summary>
        /// Set by Initialize and cleared by Cleanup.
        /// </summary>
        private MemoryAreaAlarmSystemStack000Bo m_MemoryArea;                                

        private ObservableCollection<StackSynthesisItem> m_Items;
        public ObservableCollection<StackSynthesisItem> Items
        {
            get { return m_Items; }
            private set
            {
                if (!Equals(value, m_Items))
                {
                    m_Items = value;
                    RaisePropertyChanged(() => Items);
                }
            }
        }

        #endregion

        #region Constructor

        public StackAlarmSystemViewModel(ICommunicationService communicationService) : base(communicationService)
        {
            Items = new ObservableCollection<StackSynthesisItem>();
        }

        #endregion

        #region Initialize methods

        /// <summary>
        /// A null area is reported as CardNoSet. An area that failed to load is reported as Error but
        /// still lists its items. Rows keep the order of the memory area's list, with no sorting
        /// and no grouping.
        /// </summary>
        public void Initialize(MemoryAreaAlarmSystemStack000Bo memoryArea)
        {
            m_MemoryArea = memoryArea;
            if (m_MemoryArea != null)
            {
                LoadingMemoryArea = m_MemoryArea.Loaded ? LoadingDevice.Loaded : LoadingDevice.Error;

                // Clearing first makes a repeated Initialize replace the rows rather than append
                // to them.
                if (Items != null)
                    Items.Clear();

                if ((m_MemoryArea.Items != null))
                {
                    // Items is null after Cleanup, so it is recreated here. If the area has no
                    // item list, Items stays cleared, or null.
                    if (Items == null)
                        Items = new ObservableCollection<StackSynthesisItem>();

                    m_MemoryArea.Items.ToList().ForEach(i =>
                        {
                            // StackSynthesisItem takes the maximum pair and then the minimum pair,
                            // stack before temperature. All are Int32, so swapping two arguments
                            // would compile and silently put values under the wrong heading.
                            Items.Add(new StackSynthesisItem(
                                i.RelativeIndex,
                                i.StackMeasureMax,
                                i.TemperatureMeasureMax,
                                i.StackMeasureMin,
                                i.TemperatureMeasureMin));
                        });
                }
            }
            else
                LoadingMemoryArea = LoadingDevice.CardNoSet;
        }
        
        #endregion

        #region Base Overrides

        /// <summary>
        /// Left empty: StackSynthesisItem has no culture-formatted text properties to re-raise.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
        }

        public override void Cleanup()
        {
            base.Cleanup();

            if (Items != null)
            {
                // Runs each row's Cleanup over a copy of the list before Items is set to null.
                // Nothing in this class calls Cleanup on navigation away, unlike the hand badge
                // view model.
                Items.ToList().ForEach(x => { if (x != null) x.Cleanup(); });
                Items = null;
            }

            m_MemoryArea = null;
        }

        #endregion
    }
}
