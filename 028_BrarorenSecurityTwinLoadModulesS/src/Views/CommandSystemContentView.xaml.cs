using System.Windows.Controls;

using Braroren.Security.TwinLoad.Modules.SystemCommand.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.Views
{
    /// <summary>
    /// System state and system commands (CommandSystemContentViewModel).
    /// </summary>
    public partial class CommandSystemContentView : UserControl
    {
        public CommandSystemContentView()
        {
            InitializeComponent();
        }

        public CommandSystemContentView(CommandSystemContentViewModel viewModel)
            : this()
        {
            this.DataContext = viewModel;
        }
    }
}
