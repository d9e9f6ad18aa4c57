using System.Windows.Controls;

using Braroren.Security.TwinLoad.Modules.SystemCommand.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.Views
{
    /// <summary>
    /// Commands of the receptor channels and their labels (CommandReceptorContentViewModel).
    /// </summary>
    public partial class CommandReceptorContentView : UserControl
    {
        public CommandReceptorContentView(CommandReceptorContentViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }
    }
}
