/*
 * Loads the markup, then makes the view model passed to the constructor the source for the system
 * state and command bindings.
 */
using System.Windows.Controls;

using Braroren.Security.TwinLoad.Modules.SystemCommand.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.Views
{
    /// <summary>
    /// System state and system commands (CommandSystemContentViewModel).
    /// </summary>
    public partial class CommandSystemContentView : UserControl
    {
        public CommandSystemContentView(CommandSystemContentViewModel viewModel)
        {
            InitializeComponent();
            // Done last, after InitializeComponent has built the markup's elements.
            this.DataContext = viewModel;
        }
    }
}
