using System.Windows;

namespace Braroren.Security.TwinLoad.Controls.ItemsControls
{
    /// <summary>
    /// Items control whose rows are laid out in three columns under three headers. It adds the members of
    /// column 3 to the two-header control, so the column-size behaviors can read it as any narrower one.
    /// </summary>
    public class ItemsControlWithThreeHeaders : ItemsControlWithTwoHeaders
    {
        #region Properties

        public static readonly DependencyProperty Width3Property = DependencyProperty.Register("Width3", typeof(string), typeof(ItemsControlWithThreeHeaders),
            new PropertyMetadata(DEFAULT_WIDTH));

        public static readonly DependencyProperty ExpectedWidth3Property = DependencyProperty.Register("ExpectedWidth3", typeof(GridLength), typeof(ItemsControlWithThreeHeaders),
            new PropertyMetadata(new GridLength(1, GridUnitType.Star)));

        public static readonly DependencyProperty IsColumn3VisibleProperty = DependencyProperty.Register("IsColumn3Visible", typeof(bool), typeof(ItemsControlWithThreeHeaders),
            new PropertyMetadata(true));

        /// <summary>
        /// Gets/sets the star width of column 3, as a string such as "2.5*".
        /// </summary>
        public string Width3
        {
            get { return (string)GetValue(Width3Property); }
            set { SetValue(Width3Property, value); }
        }

        /// <summary>
        /// Gets/sets the width column 3 is laid out with, in the headers and in the rows.
        /// </summary>
        public GridLength ExpectedWidth3
        {
            get { return (GridLength)GetValue(ExpectedWidth3Property); }
            set { SetValue(ExpectedWidth3Property, value); }
        }

        /// <summary>
        /// Gets/sets whether column 3 is shown; a hidden column is laid out with a zero width.
        /// </summary>
        public bool IsColumn3Visible
        {
            get { return (bool)GetValue(IsColumn3VisibleProperty); }
            set { SetValue(IsColumn3VisibleProperty, value); }
        }

        #endregion
    }
}
