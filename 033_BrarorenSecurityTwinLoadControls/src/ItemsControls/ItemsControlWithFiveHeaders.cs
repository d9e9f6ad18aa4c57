using System.Windows;

namespace Braroren.Security.TwinLoad.Controls.ItemsControls
{
    /// <summary>
    /// Items control whose rows are laid out in five columns under five headers. It adds the members of
    /// column 5 to the four-header control, so the column-size behaviors can read it as any narrower one.
    /// </summary>
    public class ItemsControlWithFiveHeaders : ItemsControlWithFourHeaders
    {
        #region Properties

        public static readonly DependencyProperty Width5Property = DependencyProperty.Register("Width5", typeof(string), typeof(ItemsControlWithFiveHeaders),
            new PropertyMetadata(DEFAULT_WIDTH));

        public static readonly DependencyProperty ExpectedWidth5Property = DependencyProperty.Register("ExpectedWidth5", typeof(GridLength), typeof(ItemsControlWithFiveHeaders),
            new PropertyMetadata(new GridLength(1, GridUnitType.Star)));

        public static readonly DependencyProperty IsColumn5VisibleProperty = DependencyProperty.Register("IsColumn5Visible", typeof(bool), typeof(ItemsControlWithFiveHeaders),
            new PropertyMetadata(true));

        /// <summary>
        /// Gets/sets the star width of column 5, as a string such as "2.5*".
        /// </summary>
        public string Width5
        {
            get { return (string)GetValue(Width5Property); }
            set { SetValue(Width5Property, value); }
        }

        /// <summary>
        /// Gets/sets the width column 5 is laid out with, in the headers and in the rows.
        /// </summary>
        public GridLength ExpectedWidth5
        {
            get { return (GridLength)GetValue(ExpectedWidth5Property); }
            set { SetValue(ExpectedWidth5Property, value); }
        }

        /// <summary>
        /// Gets/sets whether column 5 is shown; a hidden column is laid out with a zero width.
        /// </summary>
        public bool IsColumn5Visible
        {
            get { return (bool)GetValue(IsColumn5VisibleProperty); }
            set { SetValue(IsColumn5VisibleProperty, value); }
        }

        #endregion
    }
}
