/*
 * Declares a WPF control without code of its own for drawing: six dependency properties hold a
 * header, a subtitle and the brush and margin of each, and the default style found by the type
 * draws them. The CLR properties only wrap GetValue and SetValue, so bindings, styles and
 * animations reach the values through the dependency properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Braroren.Security.TwinLoad.Controls
{
    /// <summary>
    /// Title of a chart or of a dashboard tile: a header and a subtitle under it. A header or subtitle brush
    /// left null draws that text with the control's Foreground.
    /// </summary>
    public class ChartHeader : Control
    {
        #region Properties

        /// <summary>
        /// The registered name must match the CLR property name, or bindings and XAML setters reach
        /// different storage.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(string), typeof(ChartHeader),
            new PropertyMetadata(null));

        public static readonly DependencyProperty HeaderForegroundProperty = DependencyProperty.Register("HeaderForeground", typeof(Brush), typeof(ChartHeader),
            new PropertyMetadata(null));

        /// <summary>
        /// The default is a zero Thickness, so the header has no margin until one is set.
        /// </summary>
        public static readonly DependencyProperty HeaderMarginProperty = DependencyProperty.Register("HeaderMargin", typeof(Thickness), typeof(ChartHeader),
            new PropertyMetadata(new Thickness()));

        public static readonly DependencyProperty SubtitleProperty = DependencyProperty.Register("Subtitle", typeof(string), typeof(ChartHeader),
            new PropertyMetadata(null));

        public static readonly DependencyProperty SubtitleForegroundProperty = DependencyProperty.Register("SubtitleForeground", typeof(Brush), typeof(ChartHeader),
            new PropertyMetadata(null));

        /// <summary>
        /// Nullable, because the views set it to null to mean no margin.
        /// </summary>
        public static readonly DependencyProperty SubtitleMarginProperty = DependencyProperty.Register("SubtitleMargin", typeof(Thickness?), typeof(ChartHeader),
            new PropertyMetadata(null));

        static ChartHeader()
        {
            // Points DefaultStyleKey at this type so WPF takes the template from the theme style
            // keyed by ChartHeader; without it the control keeps Control's default style, which
            // has no template, and draws nothing.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ChartHeader), new FrameworkPropertyMetadata(typeof(ChartHeader)));
        }

        public string Header
        {
            // XAML and bindings call SetValue directly and skip these accessors, so no logic may
            // be added to them.
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public Brush HeaderForeground
        {
            get { return (Brush)GetValue(HeaderForegroundProperty); }
            set { SetValue(HeaderForegroundProperty, value); }
        }

        public Thickness HeaderMargin
        {
            get { return (Thickness)GetValue(HeaderMarginProperty); }
            set { SetValue(HeaderMarginProperty, value); }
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
            // Casting to Thickness? lets the null default through; a cast to Thickness would throw
            // on it.
            get { return (Thickness?)GetValue(SubtitleMarginProperty); }
            set { SetValue(SubtitleMarginProperty, value); }
        }

        #endregion
    }
}
