/*
 * Plug screen of the after-sales service: the constructor builds the XAML content, then sets the
 * given PlugViewModel as data context for its bindings.
 */
using System.Windows.Controls;

using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Plug;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.Views.Plug
{
    /// <summary>
    /// Interaction logic for PlugView.
    /// </summary>
    public partial class PlugView : UserControl
    {
        public PlugView(PlugViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }
    }
}
