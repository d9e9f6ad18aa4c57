using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Views
{
    /// <summary>
    /// Interaction logic for ChangeAccessCodePopupView.xaml
    /// </summary>
    public partial class ChangeAccessCodePopupView : ModuleViewBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeAccessCodePopupView"/> class.
        /// </summary>
        public ChangeAccessCodePopupView()
        {
            InitializeComponent();
            // Handlers are unsubscribed in OnViewUnloaded so the global input hook does not
            // outlive the view.
            Loaded += OnViewLoaded;
            Unloaded += OnViewUnloaded;
        }

        #endregion

        #region Event handling
        private bool IsTextAllowed(string text)
        {
            // Every character must be a digit. Char.IsDigit also accepts Unicode decimal digits
            // from other scripts. An empty string passes.
            return System.Array.TrueForAll<char>(
                 text.ToCharArray(),
                 delegate(char c) { return System.Char.IsDigit(c) && !System.Char.IsWhiteSpace(c); }
                );
        }

        #region PreNotifyInput
        /// <summary>
        /// Handles the PreNotifyInput to suppress Space key if pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreNotifyInput(object sender, NotifyInputEventArgs e)
        {
            // Runs for all input in the application while the view is loaded. Only key-down events
            // are examined.
            if (e.StagingItem.Input.RoutedEvent != Keyboard.KeyDownEvent)
            {
                return;
            }

            KeyEventArgs keyEventArgs = e.StagingItem.Input as KeyEventArgs;
            if ((keyEventArgs == null) || (keyEventArgs.Key != Key.Space))
            {
                return;
            }
            
            // Space is suppressed globally here because PasswordBox does not report it through
            // PreviewTextInput.
            keyEventArgs.Handled = true;
        }
        #endregion

        /// <summary>
        /// Preview the text input handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.TextCompositionEventArgs"/> instance containing the event data.</param>
        private void PreviewTextInputHandler(object sender, TextCompositionEventArgs e)
        {
            // Marking the event handled drops the typed text, so non-digits never reach the boxes.
            e.Handled = !IsTextAllowed(e.Text);
        }

        /// <summary>
        /// PasswordBox.Password cannot be bound: each box hands its text to the view model.
        /// </summary>
        private void OnLastValueChanged(object sender, RoutedEventArgs e)
        {
            ChangeAccessCodePopupViewModel viewModel = DataContext as ChangeAccessCodePopupViewModel;
            if (viewModel != null)
            {
                viewModel.LastValue = ((PasswordBox)sender).Password;
            }
        }

        private void OnNewPasswordChanged(object sender, RoutedEventArgs e)
        {
            ChangeAccessCodePopupViewModel viewModel = DataContext as ChangeAccessCodePopupViewModel;
            if (viewModel != null)
            {
                viewModel.NewPassword = ((PasswordBox)sender).Password;
            }
        }

        private void OnNewPasswordConfirmationChanged(object sender, RoutedEventArgs e)
        {
            ChangeAccessCodePopupViewModel viewModel = DataContext as ChangeAccessCodePopupViewModel;
            if (viewModel != null)
            {
                viewModel.NewPasswordConfirmation = ((PasswordBox)sender).Password;
            }
        }

        /// <summary>
        /// Called when [view loaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OnViewLoaded(object sender, RoutedEventArgs e)
        {
            // Attach space key suppression
            InputManager.Current.PreNotifyInput += PreNotifyInput;
            // Focus goes to the first box so the user can type immediately.
            referencePasswordBox.Focus();
        }

        /// <summary>
        /// Called when [view unloaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OnViewUnloaded(object sender, RoutedEventArgs e)
        {
            // InputManager.Current is process-wide. Without this detach, the space suppression
            // would keep running and keep the view alive after it closes.
            Loaded -= OnViewLoaded;
            Unloaded -= OnViewUnloaded;

            // Detach space key suppression
            InputManager.Current.PreNotifyInput -= PreNotifyInput;
        }
        #endregion
    }
}
