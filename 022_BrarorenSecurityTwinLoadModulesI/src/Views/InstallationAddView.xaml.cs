using System.Windows;
using System.Windows.Threading;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.Installations.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.Installations.Views
{
    public partial class InstallationAddView : ModuleViewBase
    {
        public InstallationAddView()
        {
            InitializeComponent();
            Loaded += OnViewLoaded;
            Unloaded += OnViewUnloaded;
        }

        public InstallationAddView(InstallationAddViewModel viewModel)
            : this()
        {
            DataContext = viewModel;
        }

        /// <summary>
        /// Puts the caret in the serial number box when it is shown, otherwise in the access code
        /// box, so the user can type immediately.
        /// </summary>
        private void OnViewLoaded(object sender, RoutedEventArgs e)
        {
            if (partialSerialNumberTextBox.Visibility == Visibility.Visible)
            {
                partialSerialNumberTextBox.Focus();
            }
            else
            {
                accessCodePasswordBox.Focus();
            }
        }

        /// <summary>
        /// The password box has no bindable password: each change is handed to the view model.
        /// </summary>
        private void OnAccessCodePasswordChanged(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as InstallationAddViewModel;
            if (viewModel != null)
            {
                viewModel.AccessCode = accessCodePasswordBox.Password;
            }
        }

        /// <summary>
        /// ValidationCommand turns the view model busy; once the busy indicator shows, its LoadingCommand
        /// creates the installation, connects to it and downloads its configuration.
        /// </summary>
        private void OnBusyIndicatorIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = DataContext as InstallationAddViewModel;
            if ((bool)e.NewValue && viewModel != null)
            {
                viewModel.LoadingCommand.Execute();
            }
        }

        /// <summary>
        /// Both handlers are detached on the first unload, so a view instance loaded again later
        /// gets no initial focus.
        /// </summary>
        private void OnViewUnloaded(object sender, RoutedEventArgs e)
        {
            Loaded -= OnViewLoaded;
            Unloaded -= OnViewUnloaded;
        }
    }
}
