/*
 * Loads the markup, then makes the view model passed to the constructor the source that the
 * channel tree binds to.
 */
using System.Windows.Controls;

using Braroren.Security.TwinLoad.Modules.SystemCommand.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.Views
{
    /// <summary>
    /// Tree of the installation's command channels (SystemCommandMenuViewModel).
    /// </summary>
    public partial class SystemCommandMenuView : UserControl
    {
        public SystemCommandMenuView(SystemCommandMenuViewModel viewModel)
        {
            InitializeComponent();
            // Set after InitializeComponent, once the markup's elements exist.
            this.DataContext = viewModel;
        }
    }
}
