using System.Windows;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.ViewModels;

namespace Braroren.Security.TwinLoad.Presentation.TwinLoad.Views
{
    public partial class PasswordCheckView : ModuleViewBase
    {
        public PasswordCheckView()
        {
            InitializeComponent();
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            // A password box does not bind: the text entered is handed to the view model as typed.
            var viewModel = DataContext as PasswordCheckViewModel;
            if (viewModel != null)
            {
                viewModel.Password = passwordBox.Password;
            }
        }
    }
}
