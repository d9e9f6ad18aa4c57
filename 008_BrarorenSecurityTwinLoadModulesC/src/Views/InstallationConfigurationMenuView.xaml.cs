/*
 * Code-behind of the installation configuration menu, a plain UserControl bound to the view model
 * that Unity injects.
 */
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Modules.ConfigurationInstallation.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.ConfigurationInstallation.Views
{
    public partial class InstallationConfigurationMenuView : UserControl
    {
        public InstallationConfigurationMenuView(InstallationConfigurationMenuViewModel viewModel)
        {
            InitializeComponent();
            // Set after InitializeComponent so the loaded tree inherits the view model.
            DataContext = viewModel;
        }
    }
}
