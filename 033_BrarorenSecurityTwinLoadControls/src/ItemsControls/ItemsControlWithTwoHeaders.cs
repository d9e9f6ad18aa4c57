using System.Windows;
using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Controls.ItemsControls
{
    /// <summary>
    /// Items control whose rows are laid out in two columns under two headers.
    /// </summary>
    public class ItemsControlWithTwoHeaders : ItemsControl
    {
        #region Properties

        /// <summary>
        /// Width given to a column until it is resized.
        /// </summary>
        protected const string DEFAULT_WIDTH = "*";

        public static readonly DependencyProperty Width1Property = DependencyProperty.Register("Width1", typeof(string), typeof(ItemsControlWithTwoHeaders),
            new PropertyMetadata(DEFAULT_WIDTH));

        public static readonly DependencyProperty ExpectedWidth1Property = DependencyProperty.Register("ExpectedWidth1", typeof(GridLength), typeof(ItemsControlWithTwoHeaders),
            new PropertyMetadata(new GridLength(1, GridUnitType.Star)));

        public static readonly DependencyProperty IsColumn1VisibleProperty = DependencyProperty.Register("IsColumn1Visible", typeof(bool), typeof(ItemsControlWithTwoHeaders),
            new PropertyMetadata(true));

        public static readonly DependencyProperty Width2Property = DependencyProperty.Register("Width2", typeof(string), typeof(ItemsControlWithTwoHeaders),
            new PropertyMetadata(DEFAULT_WIDTH));

        public static readonly DependencyProperty ExpectedWidth2Property = DependencyProperty.Register("ExpectedWidth2", typeof(GridLength), typeof(ItemsControlWithTwoHeaders),
            new PropertyMetadata(new GridLength(1, GridUnitType.Star)));

        public static readonly DependencyProperty IsColumn2VisibleProperty = DependencyProperty.Register("IsColumn2Visible", typeof(bool), typeof(ItemsControlWithTwoHeaders),
            new PropertyMetadata(true));

        /// <summary>
        /// Gets/sets the star width of column 1, as a string such as "2.5*".
        /// </summary>
        public string Width1
        {
            get { return (string)GetValue(Width1Property); }
            set { SetValue(Width1Property, value); }
        }

        /// <summary>
        /// Gets/sets the width column 1 is laid out with, in the headers and in the rows.
        /// </summary>
        public GridLength ExpectedWidth1
        {
            get { return (GridLength)GetValue(ExpectedWidth1Property); }
            set { SetValue(ExpectedWidth1Property, value); }
        }

        /// <summary>
        /// Gets/sets whether column 1 is shown; a hidden column is laid out with a zero width.
        /// </summary>
        public bool IsColumn1Visible
        {
            get { return (bool)GetValue(IsColumn1VisibleProperty); }
            set { SetValue(IsColumn1VisibleProperty, value); }
        }

        /// <summary>
        /// Gets/sets the star width of column 2, as a string such as "2.5*".
        /// </summary>
        public string Width2
        {
            get { return (string)GetValue(Width2Property); }
            set { SetValue(Width2Property, value); }
        }

        /// <summary>
        /// Gets/sets the width column 2 is laid out with, in the headers and in the rows.
        /// </summary>
        public GridLength ExpectedWidth2
        {
            get { return (GridLength)GetValue(ExpectedWidth2Property); }
            set { SetValue(ExpectedWidth2Property, value); }
        }

        /// <summary>
        /// Gets/sets whether column 2 is shown; a hidden column is laid out with a zero width.
        /// </summary>
        public bool IsColumn2Visible
        {
            get { return (bool)GetValue(IsColumn2VisibleProperty); }
            set { SetValue(IsColumn2VisibleProperty, value); }
        }

        #endregion
    }
}
