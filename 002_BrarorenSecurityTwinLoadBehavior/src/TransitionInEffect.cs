/*
 * Attached property that fades an element in each time it becomes visible: setting TransitionIn
 * hooks the element's IsVisibleChanged, and every change to visible checks the value and, for
 * "Fade", animates Opacity from 0 to 1.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace Braroren.Security.TwinLoad.Behaviors
{
    /// <summary>
    /// Plays a transition each time an element becomes visible. "Fade" brings its opacity from 0 to 1.
    /// </summary>
    public static class TransitionInEffect
    {
        #region Properties

        /// <summary>
        /// The transition that fades the element in.
        /// </summary>
        private const string FADE = "Fade";

        /// <summary>
        /// Each fade lasts 300 ms; the DoubleAnimation has no easing, so it is linear and opacity
        /// is about 0.5 after 150 ms.
        /// </summary>
        private static readonly Duration m_FadeDuration = new Duration(TimeSpan.FromMilliseconds(300));

        public static readonly DependencyProperty TransitionInProperty = DependencyProperty.RegisterAttached("TransitionIn", typeof(string), typeof(TransitionInEffect),
            new UIPropertyMetadata(null, OnTransitionInChanged));

        public static string GetTransitionIn(DependencyObject element)
        {
            return (string)element.GetValue(TransitionInProperty);
        }

        public static void SetTransitionIn(DependencyObject element, string value)
        {
            element.SetValue(TransitionInProperty, value);
        }

        #endregion

        #region Private methods

        private static void OnTransitionInChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as UIElement;
            if (element == null)
            {
                return;
            }

            // Unhooking first keeps one handler per element when the value is set again; setting
            // null leaves the element unhooked.
            element.IsVisibleChanged -= OnIsVisibleChanged;
            if (e.NewValue != null)
            {
                element.IsVisibleChanged += OnIsVisibleChanged;
            }
        }

        private static void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var element = (UIElement)sender;
            // Any value other than "Fade" keeps the handler but plays nothing; after a fade the
            // animation holds Opacity at 1 over local values.
            if ((bool)e.NewValue && GetTransitionIn(element) == FADE)
            {
                element.BeginAnimation(UIElement.OpacityProperty, new DoubleAnimation(0.0, 1.0, m_FadeDuration));
            }
        }

        #endregion
    }
}
