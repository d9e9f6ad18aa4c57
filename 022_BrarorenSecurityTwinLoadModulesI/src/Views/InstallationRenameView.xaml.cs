/*
 * Creates the rename view's XAML tree, then sets the given view model as DataContext for its
 * bindings to read.
 */
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.Installations.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.Installations.Views
{
    public partial class InstallationRenameView : ModuleViewBase
    {
        public InstallationRenameView(InstallationRenameViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
