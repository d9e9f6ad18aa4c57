/*
 * Applies the same drag and resize scheme to the boundary between the second and third columns of
 * a three-column grid, using Width2/Width3 from a headers control with three headers. It
 * redeclares the column constants as 1 and 2; its overrides use those, while every base method it
 * calls still works on columns 0 and 1 with Width1 and Width2. The size-change handlers call the
 * base first, so all three columns are refreshed, and the inherited OnAttached and Loaded flow
 * drives it unchanged. When a column is hidden, several overrides fall back to the base method, so
 * the Thumb then acts on the first column.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Braroren.Security.TwinLoad.Controls.ItemsControls;

namespace Braroren.Security.TwinLoad.Behaviors
{
    /// <summary>
    /// Handle the resize on the second and third -column of the grid composed of three columns
    /// </summary>
    public class SecondAndThirdColumnSizeBehavior : FirstAndSecondColumnSizeBehavior
    {
        /// <summary>
        /// These hide the base constants only for code in this class; inherited methods and base
        /// calls keep using 2, 0 and 1.
        /// </summary>
        private const int MINIMUM_COLUMN_NUMBER = 3;
        private const int LEFT_COLUMN_INDEX = 1;
        private const int RIGHT_COLUMN_INDEX = 2;

        /// <summary>
        /// Gets/sets the headers control which is used to preserve a proportional aspect ratio of the column to the total grid.
        /// </summary>
        private ItemsControlWithThreeHeaders m_HeadersControl
        {
            get { return (ItemsControlWithThreeHeaders)GetValue(HeadersControlProperty); }
            set { SetValue(HeadersControlProperty, value); }
        }

        /// <summary>
        /// The base call tags columns 0 and 1; column 1 is then tagged again with Width2, the same
        /// string, and column 2 gets Width3.
        /// </summary>
        protected override void OnInitialized(object sender, EventArgs e)
        {
            base.OnInitialized(sender, e);

            var grid = AssociatedObject.Parent as Grid;
            if (grid != null && grid.ColumnDefinitions.Count >= MINIMUM_COLUMN_NUMBER && m_HeadersControl != null)
            {
                grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Tag = m_HeadersControl.Width2;
                grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Tag = m_HeadersControl.Width3;
            }
        }

        /// <summary>
        /// The base call reapplies columns 0 and 1, then this applies 1 and 2, so column 1 is set
        /// twice to the same parsed Width2.
        /// </summary>
        protected override void OnHeaderControlSizeChanged(object sender, SizeChangedEventArgs e)
        {
            base.OnHeaderControlSizeChanged(sender, e);

            if (e.NewSize.Width < AssociatedGrid.ActualWidth && m_HeadersControl != null && AssociatedGrid.ColumnDefinitions.Count >= MINIMUM_COLUMN_NUMBER
                && e.WidthChanged && !AssociatedObject.IsDragging)
            {
                if (m_HeadersControl.IsColumn2Visible)
                {
                    m_HeadersControl.ExpectedWidth2 = (GridLength) new GridLengthConverter().ConvertFrom(null, CultureInfo.InvariantCulture, m_HeadersControl.Width2);
                }
                else
                {
                    m_HeadersControl.ExpectedWidth2 = new GridLength(0);
                }

                if (m_HeadersControl.IsColumn3Visible)
                {
                    m_HeadersControl.ExpectedWidth3 = (GridLength)new GridLengthConverter().ConvertFrom(null, CultureInfo.InvariantCulture, m_HeadersControl.Width3);
                }
                else
                {
                    m_HeadersControl.ExpectedWidth3 = new GridLength(0);
                }

                AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth2;
                AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth3;
            }
        }

        protected override void OnSizeGridChanged(object sender, SizeChangedEventArgs e)
        {
            // Same order as OnHeaderControlSizeChanged: the base columns first, then the middle
            // and last ones.
            base.OnSizeGridChanged(sender, e);

            var grid = sender as Grid;
            if (grid != null && m_HeadersControl != null && grid.ColumnDefinitions.Count >= MINIMUM_COLUMN_NUMBER && e.WidthChanged && !AssociatedObject.IsDragging)
            {
                if (m_HeadersControl.IsColumn2Visible)
                {
                    m_HeadersControl.ExpectedWidth2 = (GridLength)new GridLengthConverter().ConvertFrom(null, CultureInfo.InvariantCulture, m_HeadersControl.Width2);
                }
                else
                {
                    m_HeadersControl.ExpectedWidth2 = new GridLength(0);
                }

                if (m_HeadersControl.IsColumn3Visible)
                {
                    m_HeadersControl.ExpectedWidth3 = (GridLength)new GridLengthConverter().ConvertFrom(null, CultureInfo.InvariantCulture, m_HeadersControl.Width3);
                }
                else
                {
                    m_HeadersControl.ExpectedWidth3 = new GridLength(0);
                }

                grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth2;
                grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth3;
            }
        }

        /// <summary>
        /// Replaces the base drag handling without calling it; the virtual checks and resizes below
        /// dispatch to this class's overrides, which use columns 1 and 2 unless a column is hidden.
        /// </summary>
        protected override void OnDragDelta(object sender, DragDeltaEventArgs e)
        {
            if (m_HeadersControl != null && AssociatedObject.Parent != null && AssociatedObject.Parent is Grid
                && (AssociatedObject.Parent as Grid).ColumnDefinitions.Count >= MINIMUM_COLUMN_NUMBER)
            {
                if (CanResizeLeftValueWithDelta(e.HorizontalChange) && CanResizeRightValueWithDelta(e.HorizontalChange))
                {
                    ResizeLeftValue(e.HorizontalChange);
                    ResizeRightValue(e.HorizontalChange);
                }
                else
                {
                    SetLastLeftValidValue();
                    SetLastRightValidValue();
                }
            }
        }

        /// <summary>
        /// When the last column's width is below DELTA or the parent is not a grid, the base
        /// restores column 1 from Width2 instead.
        /// </summary>
        protected override void SetLastRightValidValue()
        {
            var grid = AssociatedObject.Parent as Grid;
            if (grid != null && grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth >= DELTA)
            {
                m_HeadersControl.Width3 = CalculateRelativeWidth(AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth, grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Tag.ToString(), grid.ColumnDefinitions[RIGHT_COLUMN_INDEX]).ToString();
                m_HeadersControl.ExpectedWidth3 = new GridLength(AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth);

                AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth3;
                grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Tag = m_HeadersControl.Width3;
            }
            else
            {
                base.SetLastRightValidValue();
            }
        }

        /// <summary>
        /// Falls back to the base, which restores column 0 from Width1, when the middle column's
        /// width is below DELTA.
        /// </summary>
        protected override void SetLastLeftValidValue()
        {
            var grid = AssociatedObject.Parent as Grid;
            if (grid != null && grid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth >= DELTA)
            {
                m_HeadersControl.Width2 = CalculateRelativeWidth(AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth, grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Tag.ToString(), grid.ColumnDefinitions[LEFT_COLUMN_INDEX]).ToString();
                m_HeadersControl.ExpectedWidth2 = new GridLength(AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth);

                AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth2;
                grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Tag = m_HeadersControl.Width2;
            }
            else
            {
                base.SetLastLeftValidValue();
            }
        }

        /// <summary>
        /// Moves the last column only while it is visible; when it is hidden, the right side of the
        /// drag changes nothing.
        /// </summary>
        protected override void ResizeRightValue(double rightValueDelta)
        {
            if (m_HeadersControl.IsColumn3Visible)
            {
                var grid = AssociatedObject.Parent as Grid;
                if (grid != null && grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth >= DELTA)
                {
                    // Example: last column 150 px with Tag "1*" and a change of +30 gives 120 px
                    // and a star value of 0.8.
                    double newWidth = grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth - rightValueDelta;

                    m_HeadersControl.Width3 = CalculateRelativeWidth(newWidth, grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Tag.ToString(), grid.ColumnDefinitions[RIGHT_COLUMN_INDEX]).ToString();
                    m_HeadersControl.ExpectedWidth3 = new GridLength(newWidth);

                    AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth3;
                    grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Tag = m_HeadersControl.Width3;
                }
            }
        }

        /// <summary>
        /// When the middle column is hidden, the base widens column 0 instead, so the Thumb then
        /// moves the boundary between the first and last columns.
        /// </summary>
        protected override void ResizeLeftValue(double leftValueDelta)
        {
            if (m_HeadersControl.IsColumn2Visible)
            {
                var grid = AssociatedObject.Parent as Grid;
                if (grid != null && grid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth >= DELTA)
                {
                    double newWidth = grid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth + leftValueDelta;

                    m_HeadersControl.Width2 = CalculateRelativeWidth(newWidth, grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Tag.ToString(), grid.ColumnDefinitions[LEFT_COLUMN_INDEX]).ToString();
                    m_HeadersControl.ExpectedWidth2 = new GridLength(newWidth);

                    AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth2;
                    grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Tag = m_HeadersControl.Width2;
                }
            }
            else
            {
                base.ResizeLeftValue(leftValueDelta);
            }
        }

        /// <summary>
        /// Checks column 2 while the third column is visible; otherwise the base check of column 1
        /// against its MinWidth decides whether the drag may go ahead.
        /// </summary>
        protected override bool CanResizeRightValueWithDelta(double delta)
        {
            if (m_HeadersControl.IsColumn3Visible)
            {
                return AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth - delta >= AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].MinWidth;
            }

            return base.CanResizeRightValueWithDelta(delta);
        }

        /// <summary>
        /// Checks column 1 while the middle column is visible, else column 0 through the base, the
        /// same column that ResizeLeftValue then changes.
        /// </summary>
        protected override bool CanResizeLeftValueWithDelta(double delta)
        {
            if (m_HeadersControl.IsColumn2Visible)
            {
                return AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth + delta >= AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].MinWidth;
            }

            return base.CanResizeLeftValueWithDelta(delta);
        }
    }
}
