/*
 * Turns a hand badge memory area into a sorted list of display rows for the view. Initialize
 * stores the area and sets the loading state. It then rebuilds Items in RelativeIndex order,
 * converting each record's raw date fields with GetItemDateTime. After that,
 * UpdateGroupIndexOnItems groups consecutive rows that fall on the same day. A culture change
 * re-raises each row's formatted text. Navigating away runs Cleanup, which sets Items to null and
 * drops the area, so Initialize must run again before the view model is reused.
 */
namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.AlarmSystem
{
    #region Using Directives

    #region Microsoft

    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Unity;
    using Microsoft.Practices.Prism.Regions;

    #endregion

    #region Telerik

    #endregion

    #region System

    using System.Collections.ObjectModel;
    using System;
    using System.Globalization;
    using System.Linq;

    #endregion

    #region Braroren

    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.MemoryArea.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Common;
    using Braroren.Security.TwinLoad.Infrastructure.Enums;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
    using Braroren.Security.TwinLoad.Helpers.DateTime;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Infrastructure;
    using Braroren.Security.TwinLoad.Core.ViewModels.Dialog;

    #endregion

    #endregion

    public class HandBadgeAlarmSystemViewModel : CommonMemoryAreaViewModel
    {
        #region Constants

        /// <summary>
        /// Added to the stored year, which holds only the years after 2000: a raw year of 15
        /// becomes 2015.
        /// </summary>
        private const int DEFAULT_MILLENIUM = 2000;

        /// <summary>
        /// Set by Initialize and cleared by Cleanup.
        /// </summary>
        private MemoryAreaAlarmSystemHandBadge000Bo m_MemoryArea;

        #endregion

        #region Properties

        private ObservableCollection<HandBadgeSynthesisItem> m_Items;
        public ObservableCollection<HandBadgeSynthesisItem> Items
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

        public HandBadgeAlarmSystemViewModel(ICommunicationService communicationService) : base(communicationService)
        {
            Items = new ObservableCollection<HandBadgeSynthesisItem>();
        }

        #endregion

        #region Initialize methods

        /// <summary>
        /// A null memory area is reported as CardNoSet and leaves Items untouched. An area that
        /// failed to load is reported as Error, but its items are still listed.
        /// </summary>
        public void Initialize(MemoryAreaAlarmSystemHandBadge000Bo memoryArea)
        {
            m_MemoryArea = memoryArea;

            if (m_MemoryArea != null)
            {
                LoadingMemoryArea = m_MemoryArea.Loaded ? LoadingDevice.Loaded : LoadingDevice.Error;

                // Clearing first makes a second Initialize replace the rows rather than append to
                // them.
                if (Items != null)
                    Items.Clear();

                if ((m_MemoryArea.Items != null))
                {
                    // Items is null after Cleanup, so it is recreated here. If the area has no
                    // item list, Items stays cleared, or null.
                    if (Items == null)
                        Items = new ObservableCollection<HandBadgeSynthesisItem>();

                    // ToList copies the sorted sequence so that ForEach can walk it. Rows are
                    // added in ascending RelativeIndex, and the same-day grouping below relies on
                    // that order.
                    m_MemoryArea.Items.OrderBy(x => x.RelativeIndex).ToList().ForEach(i =>
                        {
                            Items.Add(new HandBadgeSynthesisItem(i.RelativeIndex,
                                                                GetItemDateTime(i),
                                                                i.Command,
                                                                i.NumberHandBadge,
                                                                i.RssiLevel));
                        });

                    // Must run after every row has been added, because it compares each row with
                    // the row before it.
                    UpdateGroupIndexOnItems();
                }
            }
            else
                LoadingMemoryArea = LoadingDevice.CardNoSet;
        }

        /// <summary>
        /// Builds one date from the item's separate fields. Out-of-range parts, such as month 13 or
        /// 31 April, make the DateTime constructor throw. The exception is logged and the method
        /// returns null, and the row then shows the invalid-date text.
        /// </summary>
        private DateTime? GetItemDateTime(HandBadgeItem item)
        {
            DateTime? dateTime = null;

            try
            {
                dateTime = new DateTime(item.Year + DEFAULT_MILLENIUM,
                                        item.Month,
                                        item.Day,
                                        item.Hour,
                                        item.Minute,
                                        item.Second);
            }
            catch (ArgumentOutOfRangeException)
            {
                String logMessage = this.GetType().Name + " - Method GetEventDateTime - The event date and time are outside the allowable range of values.";
                Logger.Log(logMessage, Category.Exception, Priority.Medium);
            }
            catch (ArgumentException)
            {
                String logMessage = this.GetType().Name + " - Method GetEventDateTime - An argument exception happened.";
                Logger.Log(logMessage, Category.Exception, Priority.Medium);
            }
            
            return dateTime;
        }

        #endregion

        #region ViewModelBase methods

        public override void Cleanup()
        {
            base.Cleanup();

            if (Items != null)
            {
                // Runs each row's own Cleanup over a copy of the list before Items is dropped.
                Items.ToList().ForEach(x => { if (x != null) x.Cleanup(); });
                Items = null;
            }

            m_MemoryArea = null;
        }

        #endregion

        #region Utility methods

        /// <summary>
        /// Gives each row the position of the first row in its run of consecutive same-day rows.
        /// For dates on days A, A, B, A the indexes are 0, 0, 2, 3. The last row starts a new group
        /// because its neighbour is on day B, even though row 0 is also on day A.
        /// </summary>
        private void UpdateGroupIndexOnItems()
        {
            Int32 i = 0;

            foreach (HandBadgeSynthesisItem item in Items)
            {
                if (i > 0)
                {
                    // GetValueOrDefault turns a null date into DateTime's default value, so two
                    // adjacent undated rows are compared as if they had the same date.
                    if (DateTimeHelper.IsTheSameDay(item.Date.GetValueOrDefault(), Items[i-1].Date.GetValueOrDefault()))
                        item.GroupIndex = Items[i-1].GroupIndex;
                    else
                        item.GroupIndex = i;
                }
                else
                    item.GroupIndex = i;

                i++;
            }
        }

        #endregion

        #region Base Overrides

        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Rows format their dates and commands with the current culture each time they are
            // read, so re-raising those properties lets bindings pick up the new language.
            Items.ToList().ForEach(x => { x.UpdateLocalization(); });
        }

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);

            // Leaves Items null, so Initialize has to run again if this view model is shown again.
            Cleanup();
        }

        #endregion
    }
}
