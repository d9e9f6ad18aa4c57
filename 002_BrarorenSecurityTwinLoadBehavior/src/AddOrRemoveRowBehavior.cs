using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Behaviors
{
    /// <summary>
    /// Lets a grid stack its columns when it gets narrow. Below MinControlWidthToHide, rows are added under
    /// the grid's rows and the children of the columns after the first are moved into them, in the first
    /// column; at that width or more, the children go back to their cells and the added rows are removed.
    /// </summary>
    public static class AddOrRemoveRowBehavior
    {
        #region Properties

        public static readonly DependencyProperty MinControlWidthToHideProperty = DependencyProperty.RegisterAttached("MinControlWidthToHide", typeof(double), typeof(AddOrRemoveRowBehavior),
            new UIPropertyMetadata(0.0, OnMinControlWidthToHideChanged));

        /// <summary>
        /// The children moved while the grid is stacked, with their own cell, and the number of rows added.
        /// Null while the grid is not stacked.
        /// </summary>
        private static readonly DependencyProperty StackedCellsProperty = DependencyProperty.RegisterAttached("StackedCells", typeof(StackedCells), typeof(AddOrRemoveRowBehavior),
            new UIPropertyMetadata(null));

        public static double GetMinControlWidthToHide(DependencyObject element)
        {
            return (double)element.GetValue(MinControlWidthToHideProperty);
        }

        public static void SetMinControlWidthToHide(DependencyObject element, double value)
        {
            element.SetValue(MinControlWidthToHideProperty, value);
        }

        #endregion

        #region Private methods

        private static void OnMinControlWidthToHideChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = d as Grid;
            if (grid == null)
            {
                return;
            }

            grid.SizeChanged -= OnGridSizeChanged;
            grid.SizeChanged += OnGridSizeChanged;
            UpdateRows(grid);
        }

        private static void OnGridSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.WidthChanged)
            {
                UpdateRows((Grid)sender);
            }
        }

        private static void UpdateRows(Grid grid)
        {
            // A grid not laid out yet, or collapsed, has no width to judge by.
            if (grid.ActualWidth <= 0)
            {
                return;
            }

            bool isNarrow = grid.ActualWidth < GetMinControlWidthToHide(grid);
            var stackedCells = (StackedCells)grid.GetValue(StackedCellsProperty);

            if (isNarrow && stackedCells == null)
            {
                AddRows(grid);
            }
            else if (!isNarrow && stackedCells != null)
            {
                RemoveRows(grid, stackedCells);
            }
        }

        private static void AddRows(Grid grid)
        {
            List<UIElement> movedChildren = grid.Children.OfType<UIElement>().Where(child => Grid.GetColumn(child) > 0).ToList();
            if (movedChildren.Count == 0)
            {
                return;
            }

            // One added row for each row of the grid; a grid without row definitions has one row, which
            // is given a definition so that the added rows come under it.
            var stackedCells = new StackedCells { HadNoRowDefinition = grid.RowDefinitions.Count == 0 };
            if (stackedCells.HadNoRowDefinition)
            {
                grid.RowDefinitions.Add(new RowDefinition());
            }

            int rowCount = grid.RowDefinitions.Count;
            stackedCells.AddedRowCount = rowCount;
            for (int i = 0; i < rowCount; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            foreach (UIElement child in movedChildren)
            {
                stackedCells.Cells.Add(Tuple.Create(child, Grid.GetRow(child), Grid.GetColumn(child)));
                Grid.SetRow(child, rowCount + Grid.GetRow(child));
                Grid.SetColumn(child, 0);
            }

            grid.SetValue(StackedCellsProperty, stackedCells);
        }

        private static void RemoveRows(Grid grid, StackedCells stackedCells)
        {
            foreach (Tuple<UIElement, int, int> cell in stackedCells.Cells)
            {
                Grid.SetRow(cell.Item1, cell.Item2);
                Grid.SetColumn(cell.Item1, cell.Item3);
            }

            for (int i = 0; i < stackedCells.AddedRowCount; i++)
            {
                grid.RowDefinitions.RemoveAt(grid.RowDefinitions.Count - 1);
            }

            if (stackedCells.HadNoRowDefinition)
            {
                grid.RowDefinitions.Clear();
            }

            grid.ClearValue(StackedCellsProperty);
        }

        #endregion

        /// <summary>
        /// What AddRows changed on a grid, for RemoveRows to undo.
        /// </summary>
        private sealed class StackedCells
        {
            public StackedCells()
            {
                Cells = new List<Tuple<UIElement, int, int>>();
            }

            /// <summary>
            /// Each moved child with its row and column before the move.
            /// </summary>
            public List<Tuple<UIElement, int, int>> Cells { get; private set; }

            public int AddedRowCount { get; set; }

            /// <summary>
            /// Whether the grid had no row definition of its own before AddRows gave it one.
            /// </summary>
            public bool HadNoRowDefinition { get; set; }
        }
    }
}
