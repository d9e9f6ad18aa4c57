using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Themes
{
    /// <summary>
    /// Code-behind of Themes/Generic.xaml: PasswordBox.Password cannot be bound, so the rows of
    /// <see cref="PasswordBoxValidatorViewModel"/> hand the typed text to their view model here.
    /// </summary>
    public partial class Generic : ResourceDictionary
    {
        public Generic()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the value the view model holds when the row appears.
        /// </summary>
        private void OnPasswordBoxLoaded(object sender, RoutedEventArgs e)
        {
            PasswordBox passwordBox = sender as PasswordBox;
            PasswordBoxValidatorViewModel viewModel = passwordBox == null ? null : passwordBox.DataContext as PasswordBoxValidatorViewModel;
            if (viewModel != null && passwordBox.Password != (viewModel.Value ?? string.Empty))
            {
                passwordBox.Password = viewModel.Value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gives the typed text to the view model (which validates it).
        /// </summary>
        private void OnPasswordBoxPasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox passwordBox = sender as PasswordBox;
            PasswordBoxValidatorViewModel viewModel = passwordBox == null ? null : passwordBox.DataContext as PasswordBoxValidatorViewModel;
            if (viewModel != null && viewModel.Value != passwordBox.Password)
            {
                viewModel.Value = passwordBox.Password;
            }
        }
    }
}
