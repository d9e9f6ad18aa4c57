using System.Windows;

using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.SystemCommand.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.Views
{
    /// <summary>
    /// Shown through DialogService.ShowModuleDialog("AddCommandChannelLabelView?...") with no view
    /// model: the container builds its AddCommandChannelLabelViewModel.
    /// </summary>
    public partial class AddCommandChannelLabelView : ModuleViewBase
    {
        public AddCommandChannelLabelView(AddCommandChannelLabelViewModel viewModel)
        {
            InitializeComponent();
            Loaded += OnViewLoaded;
            Unloaded += OnViewUnloaded;
            DataContext = viewModel;
        }

        /// <summary>
        /// Puts the caret in the label box so the user can type immediately.
        /// </summary>
        private void OnViewLoaded(object sender, RoutedEventArgs e)
        {
            nameTextBox.Focus();
        }

        private void OnViewUnloaded(object sender, RoutedEventArgs e)
        {
            Loaded -= OnViewLoaded;
            Unloaded -= OnViewUnloaded;
        }
    }
}
