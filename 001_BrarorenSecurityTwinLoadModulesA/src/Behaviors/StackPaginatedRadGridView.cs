/*
 * Pages StackSynthesisItem rows in a RadGridView and replaces its column sorting. Assigning an
 * observable collection to Source installs a PagingBeforeGroupingQueryableCollectionView. Each
 * sort click gets the items back from that view, orders them by the clicked column through
 * reflection, and wraps the ordered list in a new paging view before cancelling the grid's own
 * sort. No group index is computed here.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

using Telerik.Windows.Controls;
using Telerik.Windows.Data;

using Braroren.Security.TwinLoad.Controls.Collections;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.AlarmSystem;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.Behaviors
{

    public class StackPaginatedRadGridView : RadGridView
    {
        #region Public properties

        public IEnumerable<object> Source
        {
            get { return (IEnumerable<object>)(GetValue(SourceProperty)); }
            set { SetValue(SourceProperty, value); }
        }

        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(IEnumerable<object>), typeof(StackPaginatedRadGridView), new PropertyMetadata(OnSourceChanged));

        #endregion

        #region Private methods

        private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A value of any other type, null included, leaves ItemsSource unchanged.
            if (e.NewValue is ObservableCollection<StackSynthesisItem> newCollection)
            {
                if (d is StackPaginatedRadGridView paginatedRadGridView)
                {
                    paginatedRadGridView.ItemsSource = new PagingBeforeGroupingQueryableCollectionView(newCollection);
                }
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // The handler takes over sorting entirely: it swaps ItemsSource and cancels the event.
            Sorting += OnSorting;
        }

        private void OnSorting(object sender, GridViewSortingEventArgs e)
        {
            // Get the collection
            var sourceCollection = e.DataControl.ItemsSource as IEnumerable<StackSynthesisItem>;
            // Once the paging view is in place the direct cast fails, so the items come from its
            // SourceCollection, which after a sort is the list built below.
            if (sourceCollection == null)
            {
                // Not found
                if (e.DataControl.ItemsSource is PagingBeforeGroupingQueryableCollectionView agingBeforeGroupingQueryableCollectionView)
                {
                    // On a trouvé la source de donnée avec les éléments paginés
                    sourceCollection = agingBeforeGroupingQueryableCollectionView.SourceCollection as IEnumerable<StackSynthesisItem>;
                }
            }

            // If the source is null ...
            if (sourceCollection == null)
            {
                // Stop event treatment
                e.Cancel = true;

                return;
            }

            // Sorting order
            if (e.OldSortingState == SortingState.Ascending)
            {
                // After Ascending the state goes to None while the rows are ordered descending;
                // any other previous state gives Ascending.
                e.NewSortingState = SortingState.None;

                var gridViewDataColumn = e.Column as GridViewDataColumn;

                // For a column that is not a GridViewDataColumn every key is null, and because
                // LINQ ordering is stable the current order is kept; the query is deferred until
                // ToList below.
                sourceCollection = sourceCollection.OrderByDescending(item => gridViewDataColumn != null ? item.GetType().GetProperty(gridViewDataColumn.SortMemberPath).GetValue(item, null) : null);
            }
            else
            {
                e.NewSortingState = SortingState.Ascending;

                var gridViewDataColumn = e.Column as GridViewDataColumn;

                // The same key rule applies here as in the descending branch.
                sourceCollection = sourceCollection.OrderBy(item => gridViewDataColumn != null ? item.GetType().GetProperty(gridViewDataColumn.SortMemberPath).GetValue(item, null) : null);
            }

            // Get the paginated list
            var list = new PagingBeforeGroupingQueryableCollectionView(sourceCollection.ToList());

            // Set
            e.DataControl.ItemsSource = list;

            // We handled this event, so prevent other handlers from handling this event
            e.Cancel = true;
        }

        #endregion
    }
}
