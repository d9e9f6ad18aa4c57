/*
 * Exposes a Source property on the two-header items control. When an ObservableCollection of
 * BaseConfigurationParameterViewModel is assigned, it sets ItemsSource to a new
 * PagingBeforeGroupingQueryableCollectionView over that collection. Unlike the grid controls, it
 * adds no sorting of its own.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

using Braroren.Security.TwinLoad.Controls.Collections;
using Braroren.Security.TwinLoad.Controls.ItemsControls;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.Behaviors
{
    public class ItemsPaginatedControlWithTwoHeaders : ItemsControlWithTwoHeaders
    {
        #region Public properties

        /// <summary>
        /// This holds the caller's collection; what the control displays is the paging view built
        /// from it.
        /// </summary>
        public IEnumerable<object> Source
        {
            get { return (IEnumerable<object>)(GetValue(SourceProperty)); }
            set { SetValue(SourceProperty, value); }
        }

        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(IEnumerable<object>), typeof(ItemsPaginatedControlWithTwoHeaders), new PropertyMetadata(OnSourceChanged));

        #endregion

        #region Private methods

        private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A new paging view is built on each change; any other value, null included, leaves
            // the previous ItemsSource in place.
            if (e.NewValue is ObservableCollection<BaseConfigurationParameterViewModel> newCollection)
            {
                if (d is ItemsPaginatedControlWithTwoHeaders paginatedItemsControl)
                {
                    paginatedItemsControl.ItemsSource = new PagingBeforeGroupingQueryableCollectionView(newCollection);
                }
            }
        }

        #endregion
    }
}
