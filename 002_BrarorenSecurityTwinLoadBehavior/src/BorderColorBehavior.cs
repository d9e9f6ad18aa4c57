/*
 * Setting either attached property on a Border resolves the brush at once and, if the border is
 * not loaded yet, resolves it again on its first Loaded event. Each lookup goes through
 * TryFindResource, so it searches up the element tree and then into the application resources. A
 * Color resource is wrapped in a new SolidColorBrush, and a Brush resource is used as it is.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Braroren.Security.TwinLoad.Behaviors
{
    /// <summary>
    /// Gives a border the brush of a named color resource (a Color or a Brush, such as "ErrorColor" or
    /// "WarningColor"). When ColorName finds no resource, DefaultColorName is used; when neither does, the
    /// border keeps its own BorderBrush.
    /// </summary>
    public static class BorderColorBehavior
    {
        #region Properties

        /// <summary>
        /// Both properties share OnColorNameChanged, so changing either one recomputes the brush
        /// from both names.
        /// </summary>
        public static readonly DependencyProperty ColorNameProperty = DependencyProperty.RegisterAttached("ColorName", typeof(string), typeof(BorderColorBehavior),
            new UIPropertyMetadata(null, OnColorNameChanged));

        public static readonly DependencyProperty DefaultColorNameProperty = DependencyProperty.RegisterAttached("DefaultColorName", typeof(string), typeof(BorderColorBehavior),
            new UIPropertyMetadata(null, OnColorNameChanged));

        public static string GetColorName(DependencyObject element)
        {
            return (string)element.GetValue(ColorNameProperty);
        }

        public static void SetColorName(DependencyObject element, string value)
        {
            element.SetValue(ColorNameProperty, value);
        }

        public static string GetDefaultColorName(DependencyObject element)
        {
            return (string)element.GetValue(DefaultColorNameProperty);
        }

        public static void SetDefaultColorName(DependencyObject element, string value)
        {
            element.SetValue(DefaultColorNameProperty, value);
        }

        #endregion

        #region Private methods

        private static void OnColorNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var border = d as Border;
            if (border == null)
            {
                return;
            }

            // Applied at once because the resource may already be reachable, for example from the
            // application resources.
            ApplyColor(border);

            // The resources of the views and of the window are only found once the border is in the tree.
            if (!border.IsLoaded)
            {
                // Removing before adding keeps one handler attached, even when the names change
                // several times before the border loads.
                border.Loaded -= OnBorderLoaded;
                border.Loaded += OnBorderLoaded;
            }
        }

        private static void OnBorderLoaded(object sender, RoutedEventArgs e)
        {
            var border = (Border)sender;
            // Unsubscribing makes the reapply happen only once; a later unload and reload of the
            // border does not apply the brush again.
            border.Loaded -= OnBorderLoaded;
            ApplyColor(border);
        }

        private static void ApplyColor(Border border)
        {
            // ColorName wins. With ColorName "ErrorColor" missing and DefaultColorName
            // "WarningColor" found, the WarningColor brush is used.
            Brush brush = FindBrush(border, GetColorName(border)) ?? FindBrush(border, GetDefaultColorName(border));
            if (brush != null)
            {
                // SetCurrentValue changes the shown brush without replacing a binding or style
                // setter on BorderBrush.
                border.SetCurrentValue(Border.BorderBrushProperty, brush);
            }
        }

        private static Brush FindBrush(FrameworkElement element, string colorName)
        {
            if (string.IsNullOrEmpty(colorName))
            {
                return null;
            }

            object resource = element.TryFindResource(colorName);
            if (resource is Color)
            {
                return new SolidColorBrush((Color)resource);
            }

            // A missing resource (null) or one of any other type gives null here.
            return resource as Brush;
        }

        #endregion
    }
}
