/*
 * Keeps the grid columns at indexes 3 and 4 in step with the fourth and fifth width settings of a
 * five-header items control, extending the chain of column-pair behaviors. At initialization each
 * column's Tag is seeded with the control's width string. When the grid or the header control is
 * resized, the stored strings are parsed again into GridLength values, and hidden columns are
 * forced to zero width. During a drag the horizontal change widens one column and narrows the
 * other by the same amount. Each drag step writes the width string, its ExpectedWidth GridLength
 * and the column Width together, then copies the string into the column Tag for the next
 * relative-width calculation.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;
using Braroren.Security.TwinLoad.Controls.ItemsControls;

namespace Braroren.Security.TwinLoad.Behaviors
{
    /// <summary>
    /// Defines the behavior applied to the fourth and fifth columns of the methods grid in parameters view.
    /// </summary>
    public class FourthAndFifthColumnSizeBehavior : ThirdAndFourthColumnSizeBehavior
    {
        /// <summary>
        /// The authorized minimum sum of columns number of the grid. If not, we'll cast in wrong type.
        /// </summary>
        private const int MINIMUM_COLUMN_NUMBER = 5;

        /// <summary>
        /// The left column of two concerned ones, corresponding to the associated item of the behavior.
        /// </summary>
        private const int LEFT_COLUMN_INDEX = 3;

        /// <summary>
        /// The right column of two concerned ones, corresponding to the parent item of the associated item of the behavior.
        /// </summary>
        private const int RIGHT_COLUMN_INDEX = 4;

        /// <summary>
        /// Gets the five headers items control associated to grid concerned by this behavior.
        /// </summary>
        private ItemsControlWithFiveHeaders m_HeadersControl
        {
            // Reads the value shared through the first pair's HeadersControlProperty and casts it
            // to the five-header type, so a value of another type throws InvalidCastException when
            // this is read.
            get { return (ItemsControlWithFiveHeaders)GetValue(FirstAndSecondColumnSizeBehavior.HeadersControlProperty); }
            set { SetValue(FirstAndSecondColumnSizeBehavior.HeadersControlProperty, value); }
        }

        /// <summary>
        /// Runs the base pair's seeding first, then stores the raw Width4 and Width5 strings in the
        /// Tags of both columns. The restore and resize methods below call Tag.ToString(), so these
        /// Tags must be set before any drag.
        /// </summary>
        protected override void OnInitialized(object sender, EventArgs e)
        {
            base.OnInitialized(sender, e);
            Grid grid = AssociatedObject.Parent as Grid;

            // With fewer than five columns, index 4 would be out of range, so nothing is seeded.
            if (grid != null && grid.ColumnDefinitions.Count >= MINIMUM_COLUMN_NUMBER && m_HeadersControl != null)
            {

                grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Tag = m_HeadersControl.Width4;
                grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Tag = m_HeadersControl.Width5;
            }
        }

        /// <summary>
        /// The base pair is reapplied first. Column index 3 is also set by the base pair, so for
        /// that column the value written here is the final one.
        /// </summary>
        protected override void OnHeaderControlSizeChanged(object sender, SizeChangedEventArgs e)
        {
            base.OnHeaderControlSizeChanged(sender, e);

            // Acts only when the header control is narrower than AssociatedGrid and its width
            // really changed. It is skipped while AssociatedObject is dragging, so drag handling
            // alone sets widths during a drag.
            if (e.NewSize.Width < AssociatedGrid.ActualWidth && m_HeadersControl != null
                                                             && AssociatedGrid.ColumnDefinitions.Count >= MINIMUM_COLUMN_NUMBER
                                                             && e.WidthChanged && !AssociatedObject.IsDragging)
            {
                if (m_HeadersControl.IsColumn4Visible)
                {
                    // Parsing with the invariant culture makes a stored string such as "120.5" or
                    // "2*" read the same under any UI culture.
                    m_HeadersControl.ExpectedWidth4 =
                        (GridLength) new GridLengthConverter().ConvertFrom(null, CultureInfo.InvariantCulture, m_HeadersControl.Width4);
                }
                else
                {
                    // A hidden column gets a zero width, while the stored Width4 string is left as
                    // it is.
                    m_HeadersControl.ExpectedWidth4 = new GridLength(0);
                }
                if (m_HeadersControl.IsColumn5Visible)
                {
                    m_HeadersControl.ExpectedWidth5 =
                        (GridLength) new GridLengthConverter().ConvertFrom(null, CultureInfo.InvariantCulture, m_HeadersControl.Width5);
                }
                else
                {
                    m_HeadersControl.ExpectedWidth5 = new GridLength(0);
                }

                // Both columns are assigned even when hidden, which is what collapses a hidden
                // column to zero.
                AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth4;
                AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth5;
            }
        }

        /// <summary>
        /// Applies the same parsing as a header resize, but to the grid that raised SizeChanged,
        /// and without comparing it to the header width.
        /// </summary>
        protected override void OnSizeGridChanged(object sender, SizeChangedEventArgs e)
        {
            base.OnSizeGridChanged(sender, e);
            Grid grid = sender as Grid;

            if (grid != null && m_HeadersControl != null && grid.ColumnDefinitions.Count >= MINIMUM_COLUMN_NUMBER
                && e.WidthChanged && !AssociatedObject.IsDragging)
            {
                if (m_HeadersControl.IsColumn4Visible)
                {
                    m_HeadersControl.ExpectedWidth4 =
                        (GridLength) new GridLengthConverter().ConvertFrom(null, CultureInfo.InvariantCulture, m_HeadersControl.Width4);
                }
                else
                {
                    m_HeadersControl.ExpectedWidth4 = new GridLength(0);
                }
                if (m_HeadersControl.IsColumn5Visible)
                {
                    m_HeadersControl.ExpectedWidth5 =
                        (GridLength) new GridLengthConverter().ConvertFrom(null, CultureInfo.InvariantCulture, m_HeadersControl.Width5);
                }
                else
                {
                    m_HeadersControl.ExpectedWidth5 = new GridLength(0);
                }

                grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth4;
                grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth5;
            }
        }

        /// <summary>
        /// Replaces the base drag handling without calling it, and applies a step to this pair only
        /// when both columns accept it. A positive HorizontalChange widens the left column and
        /// narrows the right one: with widths 100 and 80 and a change of 15, they become 115 and
        /// 65.
        /// </summary>
        protected override void OnDragDelta(object sender, DragDeltaEventArgs e)
        {
            // Requires a Grid parent with at least five columns, which the Tag-based methods below
            // assume.
            if (m_HeadersControl != null && AssociatedObject.Parent != null && AssociatedObject.Parent is Grid
                && (AssociatedObject.Parent as Grid).ColumnDefinitions.Count >= MINIMUM_COLUMN_NUMBER)
            {
                // Ok : Final state
                if (CanResizeLeftValueWithDelta(e.HorizontalChange) && CanResizeRightValueWithDelta(e.HorizontalChange))
                {
                    ResizeLeftValue(e.HorizontalChange);
                    ResizeRightValue(e.HorizontalChange);
                }
                else
                {
                    // A refused step re-pins both columns to their current rendered widths instead
                    // of moving them.
                    SetLastLeftValidValue();
                    SetLastRightValidValue();
                }
            }
        }

        /// <summary>
        /// Re-pins the right column to its present rendered width. CalculateRelativeWidth turns
        /// that pixel width into a string, using the previous string held in the Tag, and the
        /// result becomes the new Width5 and Tag. ExpectedWidth5 and the column Width become that
        /// pixel width.
        /// </summary>
        protected override void SetLastRightValidValue()
        {
            Grid grid = AssociatedObject.Parent as Grid;

            // A column narrower than DELTA is handed to the base class's restore instead.
            if (grid != null && (grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth >= DELTA))
            {
                m_HeadersControl.Width5 = CalculateRelativeWidth(AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth,
                    grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Tag.ToString(), grid.ColumnDefinitions[RIGHT_COLUMN_INDEX]).ToString();
                m_HeadersControl.ExpectedWidth5 = new GridLength(AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth);
                AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth5;
                grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Tag = m_HeadersControl.Width5;
            }
            else
            {
                base.SetLastRightValidValue();
            }
        }

        protected override void SetLastLeftValidValue()
        {
            Grid grid = AssociatedObject.Parent as Grid;

            if (grid != null && (grid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth >= DELTA))
            {
                m_HeadersControl.Width4 = CalculateRelativeWidth(AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth,
                    grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Tag.ToString(), grid.ColumnDefinitions[LEFT_COLUMN_INDEX]).ToString();
                m_HeadersControl.ExpectedWidth4 = new GridLength(AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth);
                AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth4;
                grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Tag = m_HeadersControl.Width4;
            }
            else
            {
                base.SetLastLeftValidValue();
            }
        }

        /// <summary>
        /// Narrows the fifth column by the drag change. When column 5 is hidden, or is narrower
        /// than DELTA, nothing is changed, and there is no base fallback.
        /// </summary>
        protected override void ResizeRightValue(double rightValueDelta)
        {
            if (m_HeadersControl.IsColumn5Visible)
            {
                Grid grid = AssociatedObject.Parent as Grid;

                if (grid != null && grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth >= DELTA)
                {
                    // The right column gives up what the left gains: an actual width of 80 with a
                    // change of 15 gives 65.
                    double valueToSet = grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth - rightValueDelta;
                    m_HeadersControl.Width5 = CalculateRelativeWidth(valueToSet,
                        grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Tag.ToString(), grid.ColumnDefinitions[RIGHT_COLUMN_INDEX]).ToString();
                    m_HeadersControl.ExpectedWidth5 = new GridLength(valueToSet);
                    AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth5;
                    grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Tag = m_HeadersControl.Width5;
                }
            }
        }

        /// <summary>
        /// Widens the fourth column by the drag change when it is visible; when it is hidden, the
        /// change goes to the base class's pair instead.
        /// </summary>
        protected override void ResizeLeftValue(double leftValueDelta)
        {
            if (m_HeadersControl.IsColumn4Visible)
            {
                Grid grid = AssociatedObject.Parent as Grid;

                if (grid != null && grid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth >= DELTA)
                {
                    double valueToSet = grid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth + leftValueDelta;
                    m_HeadersControl.Width4 = CalculateRelativeWidth(valueToSet, grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Tag.ToString(),
                        grid.ColumnDefinitions[LEFT_COLUMN_INDEX]).ToString();
                    m_HeadersControl.ExpectedWidth4 = new GridLength(valueToSet);
                    AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth4;
                    grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Tag = m_HeadersControl.Width4;
                }
            }
            else
            {
                base.ResizeLeftValue(leftValueDelta);
            }
        }

        /// <summary>
        /// Checks that narrowing AssociatedGrid's column by delta keeps it at or above MinWidth:
        /// width 80, MinWidth 40 and delta 50 give 30, so the step is refused. A hidden column
        /// defers to the base check.
        /// </summary>
        protected override bool CanResizeRightValueWithDelta(double delta)
        {
            if (m_HeadersControl.IsColumn5Visible)
            {
                return AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth - delta >=
                       AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].MinWidth;
            }
            return base.CanResizeRightValueWithDelta(delta);
        }

        /// <summary>
        /// Same check for the left column with the sign reversed, so a negative delta (a drag to
        /// the left) is what can push it below MinWidth.
        /// </summary>
        protected override bool CanResizeLeftValueWithDelta(double delta)
        {
            if (m_HeadersControl.IsColumn4Visible)
            {
                return AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth + delta >=
                       AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].MinWidth;
            }
            return base.CanResizeLeftValueWithDelta(delta);
        }
    }
}
