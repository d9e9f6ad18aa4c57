using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.MyProfile.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.MyProfile.Views
{
    /// <summary>
    /// Code behind for PasswordView
    /// </summary>
    public partial class PasswordView : ModuleViewBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PasswordView()
        {
            InitializeComponent();
            Loaded += OnViewLoaded;
            Unloaded += OnViewUnloaded;
        }

        private bool IsTextAllowed(string text)
        {
            // An empty string passes, since TrueForAll is true on an empty array. Letters and
            // digits are never whitespace, so the second test never rejects anything the first
            // accepts.
            return Array.TrueForAll(text.ToCharArray(), c => char.IsLetterOrDigit(c) && !char.IsWhiteSpace(c));
        }

        /// <summary>
        /// Runs for every input event in the application while the view is loaded, and swallows
        /// a Space key-down only while keyboard focus is within this view.
        /// </summary>
        private void PreNotifyInput(object sender, NotifyInputEventArgs e)
        {
            // Space is blocked at key-down because a PasswordBox does not always raise
            // PreviewTextInput for it, so the text filter alone would let it through.
            if (e.StagingItem.Input.RoutedEvent != Keyboard.KeyDownEvent)
            {
                return;
            }

            var keyArgs = e.StagingItem.Input as KeyEventArgs;
            if (keyArgs == null)
            {
                return;
            }

            if (keyArgs.Key != Key.Space || !IsKeyboardFocusWithin)
            {
                return;
            }

            keyArgs.Handled = true;
        }

        private void PreviewTextInputHandler(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !IsTextAllowed(e.Text);
        }

        private void OnViewLoaded(object sender, RoutedEventArgs e)
        {
            // The global handler is attached only while the view is loaded, so Space is blocked
            // within this view only for that time.
            InputManager.Current.PreNotifyInput += PreNotifyInput;
            oldPasswordBox.Focus();
        }

        private void OnViewUnloaded(object sender, RoutedEventArgs e)
        {
            // The handlers are removed on unload, so a view that is unloaded and then loaded again
            // no longer runs OnViewLoaded.
            Loaded -= OnViewLoaded;
            Unloaded -= OnViewUnloaded;
            InputManager.Current.PreNotifyInput -= PreNotifyInput;
        }
    }
}
