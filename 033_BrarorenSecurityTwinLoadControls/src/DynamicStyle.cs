using System.ComponentModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Braroren.Security.TwinLoad.Controls
{
    /// <summary>
    /// Attached properties that give an element its brushes from the dynamic style. Each Dynamic...Style
    /// property names a resource (a Brush or a Color); StateName is bound to
    /// ManageDynamicStyle.Instance.CurrentDynamicStyle, and each time it changes the resources are looked up
    /// again and set on the element. A name no resource answers leaves the element's own brush in place.
    /// </summary>
    public static class DynamicStyle
    {
        #region Attached properties

        public static readonly DependencyProperty StateNameProperty = DependencyProperty.RegisterAttached("StateName", typeof(string), typeof(DynamicStyle),
            new PropertyMetadata(null, OnDynamicStyleChanged));

        /// <summary>
        /// Resource for the Background of the element.
        /// </summary>
        public static readonly DependencyProperty DynamicBackgroundStyleProperty = DependencyProperty.RegisterAttached("DynamicBackgroundStyle", typeof(string), typeof(DynamicStyle),
            new PropertyMetadata(null, OnDynamicStyleChanged));

        /// <summary>
        /// Resource for the text of the element and of its children.
        /// </summary>
        public static readonly DependencyProperty DynamicTitleForegroundStyleProperty = DependencyProperty.RegisterAttached("DynamicTitleForegroundStyle", typeof(string), typeof(DynamicStyle),
            new PropertyMetadata(null, OnDynamicStyleChanged));

        /// <summary>
        /// Resource for the SubtitleForeground of a header, or for the text of any other element.
        /// </summary>
        public static readonly DependencyProperty DynamicSubtitleForegroundStyleProperty = DependencyProperty.RegisterAttached("DynamicSubtitleForegroundStyle", typeof(string), typeof(DynamicStyle),
            new PropertyMetadata(null, OnDynamicStyleChanged));

        /// <summary>
        /// Resource for the accent text of the element and of its children.
        /// </summary>
        public static readonly DependencyProperty DynamicAccentForegroundStyleProperty = DependencyProperty.RegisterAttached("DynamicAccentForegroundStyle", typeof(string), typeof(DynamicStyle),
            new PropertyMetadata(null, OnDynamicStyleChanged));

        /// <summary>
        /// Resource for the BorderBrush of the element.
        /// </summary>
        public static readonly DependencyProperty DynamicBorderBrushStyleProperty = DependencyProperty.RegisterAttached("DynamicBorderBrushStyle", typeof(string), typeof(DynamicStyle),
            new PropertyMetadata(null, OnDynamicStyleChanged));

        #endregion

        #region Accessors

        public static string GetStateName(DependencyObject element)
        {
            return (string)element.GetValue(StateNameProperty);
        }

        public static void SetStateName(DependencyObject element, string value)
        {
            element.SetValue(StateNameProperty, value);
        }

        public static string GetDynamicBackgroundStyle(DependencyObject element)
        {
            return (string)element.GetValue(DynamicBackgroundStyleProperty);
        }

        public static void SetDynamicBackgroundStyle(DependencyObject element, string value)
        {
            element.SetValue(DynamicBackgroundStyleProperty, value);
        }

        public static string GetDynamicTitleForegroundStyle(DependencyObject element)
        {
            return (string)element.GetValue(DynamicTitleForegroundStyleProperty);
        }

        public static void SetDynamicTitleForegroundStyle(DependencyObject element, string value)
        {
            element.SetValue(DynamicTitleForegroundStyleProperty, value);
        }

        public static string GetDynamicSubtitleForegroundStyle(DependencyObject element)
        {
            return (string)element.GetValue(DynamicSubtitleForegroundStyleProperty);
        }

        public static void SetDynamicSubtitleForegroundStyle(DependencyObject element, string value)
        {
            element.SetValue(DynamicSubtitleForegroundStyleProperty, value);
        }

        public static string GetDynamicAccentForegroundStyle(DependencyObject element)
        {
            return (string)element.GetValue(DynamicAccentForegroundStyleProperty);
        }

        public static void SetDynamicAccentForegroundStyle(DependencyObject element, string value)
        {
            element.SetValue(DynamicAccentForegroundStyleProperty, value);
        }

        public static string GetDynamicBorderBrushStyle(DependencyObject element)
        {
            return (string)element.GetValue(DynamicBorderBrushStyleProperty);
        }

        public static void SetDynamicBorderBrushStyle(DependencyObject element, string value)
        {
            element.SetValue(DynamicBorderBrushStyleProperty, value);
        }

        #endregion

        #region Private methods

        private static void OnDynamicStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as FrameworkElement;
            if (element == null)
            {
                return;
            }

            ApplyDynamicStyle(element);

            // Resources of the views and of the window are only reachable once the element is in the tree.
            if (!element.IsLoaded)
            {
                element.Loaded -= OnElementLoaded;
                element.Loaded += OnElementLoaded;
            }
        }

        private static void OnElementLoaded(object sender, RoutedEventArgs e)
        {
            var element = (FrameworkElement)sender;
            element.Loaded -= OnElementLoaded;
            ApplyDynamicStyle(element);
        }

        private static void ApplyDynamicStyle(FrameworkElement element)
        {
            if (GetStateName(element) == null)
            {
                return;
            }

            ApplyBrush(element, GetDynamicBackgroundStyle(element), FindProperty(element, "Background"));
            ApplyBrush(element, GetDynamicBorderBrushStyle(element), FindProperty(element, "BorderBrush"));
            ApplyBrush(element, GetDynamicTitleForegroundStyle(element), TextElement.ForegroundProperty);
            ApplyBrush(element, GetDynamicSubtitleForegroundStyle(element), FindProperty(element, "SubtitleForeground") ?? TextElement.ForegroundProperty);
            ApplyBrush(element, GetDynamicAccentForegroundStyle(element), TextElement.ForegroundProperty);
        }

        private static DependencyProperty FindProperty(FrameworkElement element, string name)
        {
            DependencyPropertyDescriptor descriptor = DependencyPropertyDescriptor.FromName(name, element.GetType(), element.GetType());
            return descriptor != null ? descriptor.DependencyProperty : null;
        }

        private static void ApplyBrush(FrameworkElement element, string resourceName, DependencyProperty property)
        {
            if (string.IsNullOrEmpty(resourceName) || property == null)
            {
                return;
            }

            object resource = element.TryFindResource(resourceName);
            Brush brush = resource as Brush;
            if (brush == null && resource is Color)
            {
                brush = new SolidColorBrush((Color)resource);
            }

            if (brush != null)
            {
                // SetCurrentValue keeps the element's bindings in place.
                element.SetCurrentValue(property, brush);
            }
        }

        #endregion
    }
}
