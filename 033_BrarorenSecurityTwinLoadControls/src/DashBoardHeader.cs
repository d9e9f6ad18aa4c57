using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Braroren.Security.TwinLoad.Controls
{
    /// <summary>
    /// Header of a dashboard block: a title, a subtitle under it and, when the block is printable, a print
    /// button. The button raises ApplicationCommands.Print with PrintContainer as parameter; whoever handles
    /// the command on the header (SetViewToPrintBehavior) prints.
    /// </summary>
    public class DashBoardHeader : Control
    {
        #region Properties

        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(string), typeof(DashBoardHeader),
            new PropertyMetadata(null));

        public static readonly DependencyProperty MarginHeaderProperty = DependencyProperty.Register("MarginHeader", typeof(Thickness), typeof(DashBoardHeader),
            new PropertyMetadata(new Thickness()));

        public static readonly DependencyProperty SubtitleProperty = DependencyProperty.Register("Subtitle", typeof(string), typeof(DashBoardHeader),
            new PropertyMetadata(null));

        public static readonly DependencyProperty SubtitleForegroundProperty = DependencyProperty.Register("SubtitleForeground", typeof(Brush), typeof(DashBoardHeader),
            new PropertyMetadata(null));

        /// <summary>
        /// Nullable, because the views set it to null to mean no margin.
        /// </summary>
        public static readonly DependencyProperty SubtitleMarginProperty = DependencyProperty.Register("SubtitleMargin", typeof(Thickness?), typeof(DashBoardHeader),
            new PropertyMetadata(null));

        public static readonly DependencyProperty IsPrintableProperty = DependencyProperty.Register("IsPrintable", typeof(bool), typeof(DashBoardHeader),
            new PropertyMetadata(false));

        public static readonly DependencyProperty PrintContainerProperty = DependencyProperty.Register("PrintContainer", typeof(UIElement), typeof(DashBoardHeader),
            new PropertyMetadata(null));

        static DashBoardHeader()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DashBoardHeader), new FrameworkPropertyMetadata(typeof(DashBoardHeader)));
        }

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public Thickness MarginHeader
        {
            get { return (Thickness)GetValue(MarginHeaderProperty); }
            set { SetValue(MarginHeaderProperty, value); }
        }

        public string Subtitle
        {
            get { return (string)GetValue(SubtitleProperty); }
            set { SetValue(SubtitleProperty, value); }
        }

        public Brush SubtitleForeground
        {
            get { return (Brush)GetValue(SubtitleForegroundProperty); }
            set { SetValue(SubtitleForegroundProperty, value); }
        }

        public Thickness? SubtitleMargin
        {
            get { return (Thickness?)GetValue(SubtitleMarginProperty); }
            set { SetValue(SubtitleMarginProperty, value); }
        }

        /// <summary>
        /// Gets/sets whether the print button is shown.
        /// </summary>
        public bool IsPrintable
        {
            get { return (bool)GetValue(IsPrintableProperty); }
            set { SetValue(IsPrintableProperty, value); }
        }

        /// <summary>
        /// Gets/sets the element the print button asks to print.
        /// </summary>
        public UIElement PrintContainer
        {
            get { return (UIElement)GetValue(PrintContainerProperty); }
            set { SetValue(PrintContainerProperty, value); }
        }

        #endregion
    }
}
