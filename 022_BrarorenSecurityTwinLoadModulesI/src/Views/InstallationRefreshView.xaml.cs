using System.Windows;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.Installations.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.Installations.Views
{
    public partial class InstallationRefreshView : ModuleViewBase
    {
        public InstallationRefreshView(InstallationRefreshViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        /// <summary>
        /// The view model turns busy when navigated to; once the busy indicator shows, its LoadingCommand
        /// starts the connection and the download.
        /// </summary>
        private void OnBusyIndicatorIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = DataContext as InstallationRefreshViewModel;
            if ((bool)e.NewValue && viewModel != null)
            {
                viewModel.LoadingCommand.Execute();
            }
        }
    }
}
