/*
 * Keeps a two-column header grid and a second grid in step while a Thumb in the header grid is
 * dragged, and restores their widths when either the grid or the headers control changes size. The
 * Thumb's parent grid keeps, in each column Tag, the last star width string for that column. A
 * drag scales that string to the new pixel width, stores the result in the headers control's
 * Width1/Width2, and writes the pixel width into the associated grid and into
 * ExpectedWidth1/ExpectedWidth2. On resize, the stored star strings are parsed back into
 * GridLengths and applied, so proportions set by dragging survive a width change. Tags are filled
 * on Loaded, which has to come before any drag because the resize methods read them.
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
    /// Handle the resize on the first and second -column of the grid composed of two columns
    /// </summary>
    public class FirstAndSecondColumnSizeBehavior : Behavior<Thumb>
    {
        #region Properties

        /// <summary>
        /// Registered as attached, but read and written through GetValue/SetValue on the behavior
        /// itself; it holds the control whose Width1/Width2 star strings and
        /// ExpectedWidth1/ExpectedWidth2 lengths this behavior keeps up to date.
        /// </summary>
        public static readonly DependencyProperty HeadersControlProperty = DependencyProperty.RegisterAttached("HeadersControl", typeof(ItemsControlWithTwoHeaders), typeof(FirstAndSecondColumnSizeBehavior),
             new UIPropertyMetadata(null));

        /// <summary>
        /// The grid whose column widths follow the drag; it may differ from the Thumb's parent
        /// grid, whose columns carry the Tag strings and whose actual widths drive the arithmetic.
        /// </summary>
        public static readonly DependencyProperty AssociatedGridProperty = DependencyProperty.RegisterAttached("AssociatedGrid", typeof(Grid), typeof(FirstAndSecondColumnSizeBehavior),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Smallest actual width, in pixels, a column must have before it is resized; the same
        /// check keeps CalculateRelativeWidth from dividing by zero for a collapsed column.
        /// </summary>
        protected const double DELTA = 0.00001;
        /// <summary>
        /// The column constants are private, so a derived class that declares its own does not
        /// change the methods in this class, which keep working on columns 0 and 1.
        /// </summary>
        private const int MINIMUM_COLUMN_NUMBER = 2;
        private const int LEFT_COLUMN_INDEX = 0;
        private const int RIGHT_COLUMN_INDEX = 1;

        /// <summary>
        /// Set once the SizeChanged handlers are attached, so repeated Loaded events add them only
        /// once and OnDetaching removes them only if they were added.
        /// </summary>
        private bool m_IsGridSizeChangedSubsribed;

        /// <summary>
        /// Gets/sets the headers control which are used to preserve a proportional width.
        /// </summary>
        public ItemsControlWithTwoHeaders HeadersControl
        {
            get { return (ItemsControlWithTwoHeaders)GetValue(HeadersControlProperty); }
            set { SetValue(HeadersControlProperty, value); }
        }

        public Grid AssociatedGrid
        {
            get { return (Grid)GetValue(AssociatedGridProperty); }
            set { SetValue(AssociatedGridProperty, value); }
        }
        #endregion

        /// <summary>
        /// Drag handling is hooked up at once; the size handlers are attached later in
        /// OnInitialized, when Loaded fires.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.DragDelta += OnDragDelta;
            AssociatedObject.Loaded += OnInitialized;
        }

        /// <summary>
        /// Runs on every Loaded of the Thumb. It copies the current star strings into the Tags of
        /// the parent grid's first two columns, which later serve as the previous value in
        /// CalculateRelativeWidth, then attaches the size handlers a single time.
        /// </summary>
        protected virtual void OnInitialized(object sender, EventArgs e)
        {
            var grid = AssociatedObject.Parent as Grid;
            if (grid != null && grid.ColumnDefinitions.Count >= MINIMUM_COLUMN_NUMBER && HeadersControl != null)
            {
                // Tag stores the last width string, such as "2*", from which the next drag
                // computes a scaled star value.
                grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Tag = HeadersControl.Width1;
                grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Tag = HeadersControl.Width2;
            }

            // Subscribe to the size change events only once, even if the thumb is loaded several times.
            if (!m_IsGridSizeChangedSubsribed && AssociatedGrid != null && HeadersControl != null)
            {
                AssociatedGrid.SizeChanged += OnSizeGridChanged;
                m_IsGridSizeChangedSubsribed = true;

                HeadersControl.SizeChanged += OnHeaderControlSizeChanged;
            }
        }

        /// <summary>
        /// Reapplies the stored proportions to the associated grid when the headers control becomes
        /// narrower than that grid, but not during a drag, so the pixel widths set by the drag are
        /// not replaced mid-gesture.
        /// </summary>
        protected virtual void OnHeaderControlSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.NewSize.Width < AssociatedGrid.ActualWidth && HeadersControl != null && AssociatedGrid.ColumnDefinitions.Count >= MINIMUM_COLUMN_NUMBER
                && e.WidthChanged && !AssociatedObject.IsDragging)
            {
                if (HeadersControl.IsColumn1Visible)
                {
                    // Width1 is a GridLength string parsed with the invariant culture, so "1.5*"
                    // becomes a star length of 1.5 whatever the user's decimal separator; a hidden
                    // column gets a zero width instead.
                    HeadersControl.ExpectedWidth1 = (GridLength)new GridLengthConverter().ConvertFrom(null, CultureInfo.InvariantCulture, HeadersControl.Width1);
                }
                else
                {
                    HeadersControl.ExpectedWidth1 = new GridLength(0);
                }

                if (HeadersControl.IsColumn2Visible)
                {
                    HeadersControl.ExpectedWidth2 = (GridLength)new GridLengthConverter().ConvertFrom(null, CultureInfo.InvariantCulture, HeadersControl.Width2);
                }
                else
                {
                    HeadersControl.ExpectedWidth2 = new GridLength(0);
                }

                AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].Width = HeadersControl.ExpectedWidth1;
                AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Width = HeadersControl.ExpectedWidth2;
            }
        }

        /// <summary>
        /// Same reapplication as OnHeaderControlSizeChanged, triggered by a width change of the
        /// associated grid and applied to the sender, which is that grid.
        /// </summary>
        protected virtual void OnSizeGridChanged(object sender, SizeChangedEventArgs e)
        {
            var grid = sender as Grid;
            if (grid != null && HeadersControl != null && grid.ColumnDefinitions.Count >= MINIMUM_COLUMN_NUMBER && e.WidthChanged && !AssociatedObject.IsDragging)
            {
                if (HeadersControl.IsColumn1Visible)
                {
                    HeadersControl.ExpectedWidth1 = (GridLength)new GridLengthConverter().ConvertFrom(null, CultureInfo.InvariantCulture, HeadersControl.Width1);
                }
                else
                {
                    HeadersControl.ExpectedWidth1 = new GridLength(0);
                }

                if (HeadersControl.IsColumn2Visible)
                {
                    HeadersControl.ExpectedWidth2 = (GridLength)new GridLengthConverter().ConvertFrom(null, CultureInfo.InvariantCulture, HeadersControl.Width2);
                }
                else
                {
                    HeadersControl.ExpectedWidth2 = new GridLength(0);
                }

                grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Width = HeadersControl.ExpectedWidth1;
                grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Width = HeadersControl.ExpectedWidth2;
            }
        }

        /// <summary>
        /// A positive HorizontalChange moves the Thumb right, widening the left column and
        /// narrowing the right one by the same amount. If either column would drop below its
        /// MinWidth, both are reset from their current actual widths instead of moving.
        /// </summary>
        protected virtual void OnDragDelta(object sender, DragDeltaEventArgs e)
        {
            if (HeadersControl != null && AssociatedObject.Parent != null && AssociatedObject.Parent is Grid && (AssociatedObject.Parent as Grid).ColumnDefinitions.Count >= MINIMUM_COLUMN_NUMBER)
            {
                // Example: left 200 px, right 300 px, right MinWidth 50, change +260 would leave
                // 40 px on the right, so the move is refused and the last valid values are set.
                if (CanResizeLeftValueWithDelta(e.HorizontalChange) && CanResizeRightValueWithDelta(e.HorizontalChange))
                {
                    ResizeLeftValue(e.HorizontalChange);
                    ResizeRightValue(e.HorizontalChange);
                }
                else // Force the columns' size to be exactly the size before the drag occurred.
                {
                    SetLastLeftValidValue();
                    SetLastRightValidValue();
                }
            }
        }

        /// <summary>
        /// Reset the width of the associated grid each time the thumb is dragged because
        /// the value must be updated if a min/max width was not respected for example.
        /// </summary>
        protected virtual void SetLastRightValidValue()
        {
            // The new width is read from the associated grid, but the previous star string and the
            // divisor come from the parent grid's column, so the star value is rescaled by the
            // ratio of the two grids' widths for that column.
            var grid = AssociatedObject.Parent as Grid;
            if (grid != null && grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth >= DELTA)
            {
                HeadersControl.Width2 = CalculateRelativeWidth(AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth, grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Tag.ToString(), grid.ColumnDefinitions[RIGHT_COLUMN_INDEX]).ToString();
                HeadersControl.ExpectedWidth2 = new GridLength(AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth);

                AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Width = HeadersControl.ExpectedWidth2;
                // The new star string becomes the Tag, the basis for the next scaling.
                grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Tag = HeadersControl.Width2;
            }
        }

        /// <summary>
        /// Same as <see cref="SetLastRightValidValue"/> but for the left value.
        /// </summary>
        protected virtual void SetLastLeftValidValue()
        {
            // Mirror of SetLastRightValidValue for column 0 and Width1.
            var grid = AssociatedObject.Parent as Grid;
            if (grid != null && grid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth >= DELTA)
            {
                HeadersControl.Width1 = CalculateRelativeWidth(AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth, grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Tag.ToString(), grid.ColumnDefinitions[LEFT_COLUMN_INDEX]).ToString();
                HeadersControl.ExpectedWidth1 = new GridLength(AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth);

                AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].Width = HeadersControl.ExpectedWidth1;
                grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Tag = HeadersControl.Width1;
            }
        }

        protected virtual void ResizeRightValue(double rightValueDelta)
        {
            var grid = AssociatedObject.Parent as Grid;
            if (grid != null && grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth >= DELTA)
            {
                // The right column loses what the left one gains: 300 px with a change of +20
                // becomes 280 px.
                double newWidth = grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth - rightValueDelta;

                // Scaled from the parent grid's current width: with Tag "3*" at 300 px, 280 px
                // gives 2.8*.
                HeadersControl.Width2 = CalculateRelativeWidth(newWidth, grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Tag.ToString(), grid.ColumnDefinitions[RIGHT_COLUMN_INDEX]).ToString();
                // The pixel width goes to ExpectedWidth2 and to the associated grid, while the
                // star string kept in Width2 is what later size changes reapply.
                HeadersControl.ExpectedWidth2 = new GridLength(newWidth);

                AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Width = HeadersControl.ExpectedWidth2;
                grid.ColumnDefinitions[RIGHT_COLUMN_INDEX].Tag = HeadersControl.Width2;
            }
        }

        protected virtual void ResizeLeftValue(double leftValueDelta)
        {
            var grid = AssociatedObject.Parent as Grid;
            if (grid != null && grid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth >= DELTA)
            {
                // The left column grows by the change: 200 px with +20 becomes 220 px.
                double newWidth = grid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth + leftValueDelta;

                HeadersControl.Width1 = CalculateRelativeWidth(newWidth, grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Tag.ToString(), grid.ColumnDefinitions[LEFT_COLUMN_INDEX]).ToString();
                HeadersControl.ExpectedWidth1 = new GridLength(newWidth);

                AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].Width = HeadersControl.ExpectedWidth1;
                grid.ColumnDefinitions[LEFT_COLUMN_INDEX].Tag = HeadersControl.Width1;
            }
        }

        /// <summary>
        /// Checks the associated grid's right column, not the parent grid's, against its MinWidth
        /// after subtracting the change.
        /// </summary>
        protected virtual bool CanResizeRightValueWithDelta(double delta)
        {
            return AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].ActualWidth - delta >= AssociatedGrid.ColumnDefinitions[RIGHT_COLUMN_INDEX].MinWidth;
        }

        /// <summary>
        /// Same check for the left column, which gains the change, so here it is a negative change
        /// that MinWidth limits.
        /// </summary>
        protected virtual bool CanResizeLeftValueWithDelta(double delta)
        {
            return AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].ActualWidth + delta >= AssociatedGrid.ColumnDefinitions[LEFT_COLUMN_INDEX].MinWidth;
        }

        /// <summary>
        /// Calculate the relative size of a column according to the size of the column before the resizing operation.
        /// </summary>
        /// <param name="newValue">The new width of the column</param>
        /// <param name="lastValue">The width of the column before breing resized</param>
        /// <param name="columnDefinition">The column which is resized</param>
        protected GridLength CalculateRelativeWidth(double newValue, string lastValue, ColumnDefinition columnDefinition)
        {
            var lastSize = (GridLength)new GridLengthConverter().ConvertFrom(null, CultureInfo.InvariantCulture, lastValue);
            double lastValueWithoutStar = lastSize.Value;

            return new GridLength(newValue * lastValueWithoutStar / columnDefinition.ActualWidth, GridUnitType.Star);
        }

        /// <summary>
        /// Removes the handlers added in OnAttached and, if OnInitialized attached them, the two
        /// SizeChanged handlers; the flag is reset so a later attach and Loaded subscribe again.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.DragDelta -= OnDragDelta;
            AssociatedObject.Loaded -= OnInitialized;

            if (m_IsGridSizeChangedSubsribed)
            {
                AssociatedGrid.SizeChanged -= OnSizeGridChanged;
                HeadersControl.SizeChanged -= OnHeaderControlSizeChanged;
                m_IsGridSizeChangedSubsribed = false;
            }
        }
    }
}
