/*
 * Code-behind of the save confirmation popup: it loads the XAML and binds it to the view model
 * that Unity injects.
 */
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.ConfigurationInstallation.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.ConfigurationInstallation.Views
{
    public partial class SaveConfirmationPopupView : ModuleViewBase
    {
        public SaveConfirmationPopupView(SaveConfirmationPopupViewModel viewModel)
        {
            InitializeComponent();
            // Set after InitializeComponent so the loaded tree inherits the view model.
            DataContext = viewModel;
        }
    }
}
