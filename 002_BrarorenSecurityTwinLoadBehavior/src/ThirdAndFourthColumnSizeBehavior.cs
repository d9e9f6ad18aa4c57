/*
 * Keeps grid columns at indexes 2 and 3 matched to the third and fourth width settings of a
 * four-header items control, and serves as the base of the fourth-and-fifth pair. Column Tags are
 * seeded with the control's width strings when initialized. Resizes of the grid or the header
 * control parse those strings again into ExpectedWidth GridLengths, zero for hidden columns, and
 * apply them to the columns. A drag moves width from one column of the pair to the other. Several
 * drag methods defer to the base class when their column is hidden or narrower than DELTA, so the
 * handling falls back down the chain of column pairs.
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
    /// Defines the behavior applied to the third and fourth columns of the methods grid in parameters view.
    /// </summary>
    public class ThirdAndFourthColumnSizeBehavior : SecondAndThirdColumnSizeBehavior
    {
        /// <summary>
        /// The authorized minimum sum of columns number of the grid. If not, we'll cast in wrong type.
        /// </summary>
        private const int MINIMUM_COLUMN_NUMBER = 4;

        /// <summary>
        /// The left column of two concerned ones, corresponding to the associated item of the behavior.
        /// </summary>
        private const int LEFT_COLUMN_INDEX = 2;

        /// <summary>
        /// The right column of two concerned ones, corresponding to the parent item of the associated item of the behavior.
        /// </summary>
        private const int RIGHT_COLUMN_INDEX = 3;

        /// <summary>
        /// Gets the four headers items control associated to grid concerned by this behavior.
        /// </summary>
        private ItemsControlWithFourHeaders m_HeadersControl
        {
            // The only link to the headers control is this dependency property declared on the
            // first pair's behavior. It is cast here to the four-header type, and a value of an
            // unrelated type makes the cast throw.
            get { return (ItemsControlWithFourHeaders)GetValue(FirstAndSecondColumnSizeBehavior.HeadersControlProperty); }
            set { SetValue(FirstAndSecondColumnSizeBehavior.HeadersControlProperty, value); }
        }

        /// <summary>
        /// Base seeding runs first. This then puts the Width3 and Width4 strings into the Tags of
        /// columns 2 and 3, which the restore and resize methods later read with Tag.ToString().
        /// </summary>
        protected override void OnInitialized(object sender, EventArgs e)
        {
            base.OnInitialized(sender, e);
            Grid grid = AssociatedObject.Parent as Grid;

            // Four columns are enough here, since the highest index used is 3.
            if (grid != null && grid.ColumnDefinitions.Count >= MINIMUM_COLUMN_NUMBER && m_HeadersControl != null)
            {

                grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Tag = m_HeadersControl.Width3;
                grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Tag = m_HeadersControl.Width4;
            }
        }

        /// <summary>
        /// Acts only when the header control has become narrower than AssociatedGrid, its width
        /// really changed and no drag is in progress, so a drag keeps the widths it set itself.
        /// </summary>
        protected override void OnHeaderControlSizeChanged(object sender, SizeChangedEventArgs e)
        {
            base.OnHeaderControlSizeChanged(sender, e);

            if (e.NewSize.Width < AssociatedGrid.ActualWidth && m_HeadersControl != null
                                                             && AssociatedGrid.ColumnDefinitions.Count >= MINIMUM_COLUMN_NUMBER
                                                             && e.WidthChanged && !AssociatedObject.IsDragging)
            {
                if (m_HeadersControl.IsColumn3Visible)
                {
                    // GridLengthConverter accepts pixel numbers, "Auto" and star values. The
                    // invariant culture keeps the decimal separator a dot whatever the user's
                    // locale.
                    m_HeadersControl.ExpectedWidth3 =
                        (GridLength) new GridLengthConverter().ConvertFrom(null, CultureInfo.InvariantCulture, m_HeadersControl.Width3);
                }
                else
                {
                    // Hidden columns are sized to zero, while their stored width string is kept
                    // unchanged.
                    m_HeadersControl.ExpectedWidth3 = new GridLength(0);
                }
                if (m_HeadersControl.IsColumn4Visible)
                {
                    m_HeadersControl.ExpectedWidth4 =
                        (GridLength) new GridLengthConverter().ConvertFrom(null, CultureInfo.InvariantCulture, m_HeadersControl.Width4);
                }
                else
                {
                    m_HeadersControl.ExpectedWidth4 = new GridLength(0);
                }

                // Both columns of the pair are assigned even when hidden, which turns a zero
                // GridLength into a collapsed column.
                AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth3;
                AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth4;
            }
        }

        protected override void OnSizeGridChanged(object sender, SizeChangedEventArgs e)
        {
            base.OnSizeGridChanged(sender, e);
            // The grid is taken from the event sender rather than AssociatedGrid, so the widths go
            // to whichever grid raised SizeChanged.
            Grid grid = sender as Grid;

            if (grid != null && m_HeadersControl != null && grid.ColumnDefinitions.Count >= MINIMUM_COLUMN_NUMBER
                && e.WidthChanged && !AssociatedObject.IsDragging)
            {
                if (m_HeadersControl.IsColumn3Visible)
                {
                    m_HeadersControl.ExpectedWidth3 =
                        (GridLength) new GridLengthConverter().ConvertFrom(null, CultureInfo.InvariantCulture, m_HeadersControl.Width3);
                }
                else
                {
                    m_HeadersControl.ExpectedWidth3 = new GridLength(0);
                }
                if (m_HeadersControl.IsColumn4Visible)
                {
                    m_HeadersControl.ExpectedWidth4 =
                        (GridLength) new GridLengthConverter().ConvertFrom(null, CultureInfo.InvariantCulture, m_HeadersControl.Width4);
                }
                else
                {
                    m_HeadersControl.ExpectedWidth4 = new GridLength(0);
                }

                grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth3;
                grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth4;
            }
        }

        /// <summary>
        /// Handles a drag step for this pair without calling the base handler. With left and right
        /// widths 150 and 90, a right MinWidth of 40 and a change of +60, the right column would
        /// drop to 30. The step is then refused, and both columns are re-pinned to their current
        /// widths.
        /// </summary>
        protected override void OnDragDelta(object sender, DragDeltaEventArgs e)
        {
            // Needs a Grid parent with at least four columns before any column index is touched.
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
                    SetLastLeftValidValue();
                    SetLastRightValidValue();
                }
            }
        }

        /// <summary>
        /// Re-pins the right column to its rendered width. The pixel width is passed through
        /// CalculateRelativeWidth together with the previous string from the Tag, and the result
        /// becomes Width4 and the new Tag. ExpectedWidth4 and the column Width take the plain pixel
        /// width.
        /// </summary>
        protected override void SetLastRightValidValue()
        {
            Grid grid = AssociatedObject.Parent as Grid;

            // Columns narrower than DELTA are left to the base class's restore.
            if (grid != null && (grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth >= DELTA))
            {
                m_HeadersControl.Width4 = CalculateRelativeWidth(AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth,
                    grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Tag.ToString(), grid.ColumnDefinitions[RIGHT_COLUMN_INDEX]).ToString();
                m_HeadersControl.ExpectedWidth4 = new GridLength(AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth);
                AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth4;
                grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Tag = m_HeadersControl.Width4;
            }
            else
            {
                base.SetLastRightValidValue();
            }
        }

        protected override void SetLastLeftValidValue()
        {
            Grid grid = AssociatedObject.Parent as Grid;

            if (grid != null && grid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth >= DELTA)
            {
                m_HeadersControl.Width3 = CalculateRelativeWidth(AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth,
                    grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Tag.ToString(), grid.ColumnDefinitions[LEFT_COLUMN_INDEX]).ToString();
                m_HeadersControl.ExpectedWidth3 = new GridLength(AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth);
                AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth3;
                grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Tag = m_HeadersControl.Width3;
            }
            else
            {
                base.SetLastLeftValidValue();
            }
        }

        /// <summary>
        /// Narrows the fourth column by the drag change when it is visible and at least DELTA wide.
        /// Otherwise it changes nothing and does not call the base class.
        /// </summary>
        protected override void ResizeRightValue(double rightValueDelta)
        {
            if (m_HeadersControl.IsColumn4Visible)
            {
                Grid grid = AssociatedObject.Parent as Grid;

                if (grid != null && grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth >= DELTA)
                {
                    // Subtracting the change mirrors the left side: 90 minus 25 gives 65 when the
                    // splitter moves 25 to the right.
                    double valueToSet = grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth - rightValueDelta;
                    m_HeadersControl.Width4 = CalculateRelativeWidth(valueToSet,
                        grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Tag.ToString(), grid.ColumnDefinitions[RIGHT_COLUMN_INDEX]).ToString();
                    m_HeadersControl.ExpectedWidth4 = new GridLength(valueToSet);
                    AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth4;
                    grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Tag = m_HeadersControl.Width4;
                }
            }
        }

        /// <summary>
        /// Widens the third column by the drag change. When column 3 is hidden, the change is
        /// passed to the base pair instead.
        /// </summary>
        protected override void ResizeLeftValue(double leftValueDelta)
        {
            if (m_HeadersControl.IsColumn3Visible)
            {
                Grid grid = AssociatedObject.Parent as Grid;

                if (grid != null && grid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth >= DELTA)
                {
                    // A drag to the left gives a negative change: 150 plus -20 gives 130.
                    double valueToSet = grid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth + leftValueDelta;
                    m_HeadersControl.Width3 = CalculateRelativeWidth(valueToSet, grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Tag.ToString(),
                        grid.ColumnDefinitions[LEFT_COLUMN_INDEX]).ToString();
                    m_HeadersControl.ExpectedWidth3 = new GridLength(valueToSet);
                    AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].Width = m_HeadersControl.ExpectedWidth3;
                    grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Tag = m_HeadersControl.Width3;
                }
            }
            else
            {
                base.ResizeLeftValue(leftValueDelta);
            }
        }

        /// <summary>
        /// Refuses a step that would narrow AssociatedGrid's right column below its MinWidth. A
        /// hidden column defers to the base check.
        /// </summary>
        protected override bool CanResizeRightValueWithDelta(double delta)
        {
            if (m_HeadersControl.IsColumn4Visible)
            {
                return AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth - delta >=
                       AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].MinWidth;
            }
            return base.CanResizeRightValueWithDelta(delta);
        }

        /// <summary>
        /// A step is allowed when width plus delta stays at or above MinWidth: width 60, MinWidth
        /// 40 and delta -30 give 30, so the step is refused.
        /// </summary>
        protected override bool CanResizeLeftValueWithDelta(double delta)
        {
            if (m_HeadersControl.IsColumn3Visible)
            {
                return AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth + delta >=
                       AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].MinWidth;
            }
            return base.CanResizeLeftValueWithDelta(delta);
        }
    }
}
