using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Telerik.Windows.Controls;

using Braroren.Security.TwinLoad.Controls.Collections;

namespace Braroren.Security.TwinLoad.Behaviors
{
    /// <summary>
    /// Grid that pages an event log and sorts it itself, as the after-sales stack and hand-badge grids do.
    /// The event log items belong to Core, so they are handled as objects and sorted by reflection on the
    /// column's SortMemberPath.
    /// </summary>
    public class EventLogPaginatedRadGridView : RadGridView
    {
        #region Public properties

        public IEnumerable<object> Source
        {
            get { return (IEnumerable<object>)(GetValue(SourceProperty)); }
            set { SetValue(SourceProperty, value); }
        }

        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(IEnumerable<object>), typeof(EventLogPaginatedRadGridView), new PropertyMetadata(OnSourceChanged));

        #endregion

        #region Private methods

        private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A null value leaves ItemsSource unchanged.
            if (e.NewValue is IEnumerable<object> newCollection)
            {
                if (d is EventLogPaginatedRadGridView paginatedRadGridView)
                {
                    paginatedRadGridView.ItemsSource = new PagingBeforeGroupingQueryableCollectionView(newCollection);
                }
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            Sorting += OnSorting;
        }

        private void OnSorting(object sender, GridViewSortingEventArgs e)
        {
            // After a sort or a Source change, ItemsSource is the paging view, so the items are read from
            // its SourceCollection.
            var sourceCollection = e.DataControl.ItemsSource is PagingBeforeGroupingQueryableCollectionView pagingBeforeGroupingQueryableCollectionView
                ? pagingBeforeGroupingQueryableCollectionView.SourceCollection as IEnumerable<object>
                : e.DataControl.ItemsSource as IEnumerable<object>;

            if (sourceCollection == null)
            {
                e.Cancel = true;

                return;
            }

            // Ascending, then descending, then ascending again.
            var gridViewDataColumn = e.Column as GridViewDataColumn;
            if (e.OldSortingState == SortingState.Ascending)
            {
                e.NewSortingState = SortingState.Descending;

                sourceCollection = sourceCollection.OrderByDescending(item => gridViewDataColumn != null ? item.GetType().GetProperty(gridViewDataColumn.SortMemberPath).GetValue(item, null) : null);
            }
            else
            {
                e.NewSortingState = SortingState.Ascending;

                sourceCollection = sourceCollection.OrderBy(item => gridViewDataColumn != null ? item.GetType().GetProperty(gridViewDataColumn.SortMemberPath).GetValue(item, null) : null);
            }

            e.DataControl.ItemsSource = new PagingBeforeGroupingQueryableCollectionView(sourceCollection.ToList());

            // The grid is sorted; the grid's own sort is not wanted on top.
            e.Cancel = true;
        }

        #endregion
    }
}
