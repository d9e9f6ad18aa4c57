/*
 * Loads the markup, then makes the view model passed to the constructor the data context that its
 * relay command bindings read from.
 */
using System.Windows.Controls;

using Braroren.Security.TwinLoad.Modules.SystemCommand.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.Views
{
    /// <summary>
    /// Commands of the control unit's relays (CommandRelayContentViewModel).
    /// </summary>
    public partial class CommandRelayContentView : UserControl
    {
        public CommandRelayContentView(CommandRelayContentViewModel viewModel)
        {
            InitializeComponent();
            // Set after InitializeComponent, once the markup's elements exist.
            this.DataContext = viewModel;
        }
    }
}
