/*
 * Wraps a HandBadgeSynthesisItem collection in a paging view for a RadGridView and takes over
 * column sorting. Assigning an observable collection to Source replaces ItemsSource with a
 * PagingBeforeGroupingQueryableCollectionView. On each sort click, the handler gets the underlying
 * items back and orders them by the clicked column through reflection. It then renumbers
 * GroupIndex so adjacent rows of one day share a value, puts a fresh paging view over the result
 * and cancels the grid's own sort.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

using Telerik.Windows.Controls;
using Telerik.Windows.Data;

using Braroren.Security.TwinLoad.Controls.Collections;
using Braroren.Security.TwinLoad.Helpers.DateTime;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.AlarmSystem;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.Behaviors
{

    public class HandBadgePaginatedRadGridView : RadGridView
    {
        #region Public properties

        /// <summary>
        /// This is the input collection for the grid; ItemsSource is derived from it rather than
        /// bound directly.
        /// </summary>
        public IEnumerable<object> Source
        {
            get { return (IEnumerable<object>)(GetValue(SourceProperty)); }
            set { SetValue(SourceProperty, value); }
        }

        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(IEnumerable<object>), typeof(HandBadgePaginatedRadGridView), new PropertyMetadata(OnSourceChanged));

        #endregion

        #region Private methods

        private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A value of any other type, null included, leaves ItemsSource as it was.
            if (e.NewValue is ObservableCollection<HandBadgeSynthesisItem> newCollection)
            {
                if (d is HandBadgePaginatedRadGridView paginatedRadGridView)
                {
                    paginatedRadGridView.ItemsSource = new PagingBeforeGroupingQueryableCollectionView(newCollection);
                }
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // The handler swaps ItemsSource itself and cancels the event, so it replaces the
            // grid's sorting logic.
            Sorting += OnSorting;
        }

        private void OnSorting(object sender, GridViewSortingEventArgs e)
        {
            // Get the collection
            var sourceCollection = e.DataControl.ItemsSource as IEnumerable<HandBadgeSynthesisItem>;
            // After OnSourceChanged or an earlier sort, ItemsSource is the paging view, so the
            // direct cast fails and the items are read from its SourceCollection.
            if (null == sourceCollection)
            {
                // Not found
                if (e.DataControl.ItemsSource is PagingBeforeGroupingQueryableCollectionView agingBeforeGroupingQueryableCollectionView)
                {
                    // On a trouvé la source de donnée avec les éléments paginés
                    sourceCollection = agingBeforeGroupingQueryableCollectionView.SourceCollection as IEnumerable<HandBadgeSynthesisItem>;
                }
            }

            // If the source is null ...
            if (null == sourceCollection)
            {
                // Stop event treatment
                e.Cancel = true;

                // A collection of any other item type stops here with no reordering.
                return;
            }

            // Sorting order
            if (e.Column is GridViewDataColumn)
            {
                // The click cycle sends None or Descending to Ascending, and Ascending to None; in
                // the None case the rows are still reordered descending by the column value.
                if (e.OldSortingState == SortingState.Ascending)
                {
                    e.NewSortingState = SortingState.None;

                    var gridViewDataColumn = e.Column as GridViewDataColumn;

                    // The key is read by reflection on each item's runtime type, with
                    // SortMemberPath used as a single property name; ToList fixes the order at
                    // this point.
                    sourceCollection = sourceCollection.OrderByDescending(item => item.GetType().GetProperty(gridViewDataColumn.SortMemberPath).GetValue(item, null)).ToList();
                }
                else
                {
                    e.NewSortingState = SortingState.Ascending;

                    var gridViewDataColumn = e.Column as GridViewDataColumn;

                    sourceCollection = sourceCollection.OrderBy(item => item.GetType().GetProperty(gridViewDataColumn.SortMemberPath).GetValue(item, null)).ToList();
                }
            }

            //get the list
            var handBadgeSynthesisItems = sourceCollection as List<HandBadgeSynthesisItem> ?? sourceCollection.ToList();
            // GroupIndex is written on the item objects themselves, so the list built after the
            // loop carries the new values.
            var handBadgeSynthesisItemsList = handBadgeSynthesisItems.ToList();

            // Set the group index
            var index = 0;
            foreach (var handBadgeSynthesisItem in handBadgeSynthesisItemsList)
            {
                // Calculate the next day
                if (index > 0)
                {
                    // Only neighbouring rows are compared, and a null Date is compared as
                    // default(DateTime). For example, days A, A, B, A give GroupIndex 0, 0, 2, 3,
                    // so each run of one day takes the position of its first row.
                    if (DateTimeHelper.IsTheSameDay(handBadgeSynthesisItem.Date.GetValueOrDefault(), handBadgeSynthesisItemsList[index-1].Date.GetValueOrDefault()))
                    {
                        // Same day, so same group
                        handBadgeSynthesisItem.GroupIndex = handBadgeSynthesisItemsList[index - 1].GroupIndex;
                    }
                    else
                    {
                        // Change the group index (to change the color of the row)
                        handBadgeSynthesisItem.GroupIndex = index;
                    }
                }
                else
                {
                    // First item, so set the index to zero
                    handBadgeSynthesisItem.GroupIndex = index;
                }

                // Increment the index
                index++;
            }

            // Get the paginated list
            var list = new PagingBeforeGroupingQueryableCollectionView(handBadgeSynthesisItems.ToList());
            
            // Set
            e.DataControl.ItemsSource = list;

            // We handled this event, so prevent other handlers from handling this event
            e.Cancel = true;
        }

        #endregion
    }
}
