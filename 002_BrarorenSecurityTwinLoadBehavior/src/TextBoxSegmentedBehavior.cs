using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Threading;

namespace Braroren.Security.TwinLoad.Behaviors
{
    /// <summary>
    /// Represents an behavior for the TextBox and NumericTextBox Field.
    /// </summary>
    public class TextBoxSegmentedBehavior : Behavior<TextBox>
    {
        #region Variables

        /// <summary>
        /// Identifies the TextBoxSegmentedBehavior.SelectOnFocus dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectOnFocusProperty = DependencyProperty.RegisterAttached("SelectOnFocus",
            typeof(Boolean), typeof(TextBoxSegmentedBehavior), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the TextBoxSegmentedBehavior.AutoTab dependency property.
        /// </summary>
        public static readonly DependencyProperty AutoTabProperty = DependencyProperty.RegisterAttached("AutoTab",
            typeof(Boolean), typeof(TextBoxSegmentedBehavior), new UIPropertyMetadata(false));

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether Select All on Focus.
        /// </summary>
        public Boolean SelectOnFocus
        {
            get
            {
                return (Boolean)GetValue(SelectOnFocusProperty);
            }

            set
            {
                SetValue(SelectOnFocusProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether auto tabbing for segmented textboxes.
        /// </summary>
        public Boolean AutoTab
        {
            get
            {
                return (Boolean)GetValue(AutoTabProperty);
            }

            set
            {
                SetValue(AutoTabProperty, value);
            }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        protected override void OnAttached()
        {
            // Both handlers are removed in OnDetaching, so a detached behavior keeps no handler on
            // the TextBox.
            AssociatedObject.PreviewGotKeyboardFocus += OnPreviewGotKeyboardFocus;
            AssociatedObject.TextChanged += OnTextChanged;

            base.OnAttached();
        }

        /// <summary>
        /// Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        /// </summary>
        protected override void OnDetaching()
        {
            AssociatedObject.PreviewGotKeyboardFocus -= OnPreviewGotKeyboardFocus;
            AssociatedObject.TextChanged -= OnTextChanged;

            base.OnDetaching();
        }

        /// <summary>
        /// Is called when the Keyboard has got focus from somewhere before the associatedObject.
        /// </summary>
        /// <param name="sender">The element to which the mouse input is directed.</param>
        /// <param name="e">The event data for the event.</param>
        private void OnPreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (SelectOnFocus)
            {
                // Selection is posted at ContextIdle because selecting during the preview event
                // would be undone by the focus change and the caret placement that follow it.
                Action action = () => AssociatedObject.SelectAll();

                AssociatedObject.Dispatcher.BeginInvoke(action, DispatcherPriority.ContextIdle);
            }
        }

        /// <summary>
        /// Called when Text Is changed.
        /// </summary>
        /// <param name="sender">The element to which the text change input is directed.</param>
        /// <param name="e">The event data for the event.</param>
        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Focus moves only when the text has reached MaxLength and the caret is at the end. A
            // MaxLength of 0 means no limit, so that field never auto-tabs unless it is empty with
            // the caret at 0.
            if (AutoTab && AssociatedObject.Text.Length == AssociatedObject.MaxLength && AssociatedObject.SelectionStart == AssociatedObject.MaxLength)
            {
                // Next follows the tab order, so the target field depends on TabIndex and on where
                // the control sits in the visual tree.
                AssociatedObject.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        #endregion
    }
}
