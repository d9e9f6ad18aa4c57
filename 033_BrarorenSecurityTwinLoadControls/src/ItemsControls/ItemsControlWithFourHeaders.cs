using System.Windows;

namespace Braroren.Security.TwinLoad.Controls.ItemsControls
{
    /// <summary>
    /// Items control whose rows are laid out in four columns under four headers. It adds the members of
    /// column 4 to the three-header control, so the column-size behaviors can read it as any narrower one.
    /// </summary>
    public class ItemsControlWithFourHeaders : ItemsControlWithThreeHeaders
    {
        #region Properties

        public static readonly DependencyProperty Width4Property = DependencyProperty.Register("Width4", typeof(string), typeof(ItemsControlWithFourHeaders),
            new PropertyMetadata(DEFAULT_WIDTH));

        public static readonly DependencyProperty ExpectedWidth4Property = DependencyProperty.Register("ExpectedWidth4", typeof(GridLength), typeof(ItemsControlWithFourHeaders),
            new PropertyMetadata(new GridLength(1, GridUnitType.Star)));

        public static readonly DependencyProperty IsColumn4VisibleProperty = DependencyProperty.Register("IsColumn4Visible", typeof(bool), typeof(ItemsControlWithFourHeaders),
            new PropertyMetadata(true));

        /// <summary>
        /// Gets/sets the star width of column 4, as a string such as "2.5*".
        /// </summary>
        public string Width4
        {
            get { return (string)GetValue(Width4Property); }
            set { SetValue(Width4Property, value); }
        }

        /// <summary>
        /// Gets/sets the width column 4 is laid out with, in the headers and in the rows.
        /// </summary>
        public GridLength ExpectedWidth4
        {
            get { return (GridLength)GetValue(ExpectedWidth4Property); }
            set { SetValue(ExpectedWidth4Property, value); }
        }

        /// <summary>
        /// Gets/sets whether column 4 is shown; a hidden column is laid out with a zero width.
        /// </summary>
        public bool IsColumn4Visible
        {
            get { return (bool)GetValue(IsColumn4VisibleProperty); }
            set { SetValue(IsColumn4VisibleProperty, value); }
        }

        #endregion
    }
}
