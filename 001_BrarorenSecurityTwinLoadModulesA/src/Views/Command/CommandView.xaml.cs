/*
 * Command screen of the after-sales service: the constructor builds the XAML content, then sets
 * the given CommandViewModel as data context for its bindings.
 */
using System.Windows.Controls;

using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Command;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.Views.Command
{
    /// <summary>
    /// Interaction logic for CommandView.
    /// </summary>
    public partial class CommandView : UserControl
    {
        public CommandView(CommandViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }
    }
}
