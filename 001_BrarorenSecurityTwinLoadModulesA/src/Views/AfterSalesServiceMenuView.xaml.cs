/*
 * Shows the after-sales service menu: the constructor builds the XAML content, then takes the
 * given view model as data context for every binding.
 */
using System.Windows.Controls;

using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.Views
{
    /// <summary>
    /// Interaction logic for AfterSalesServiceMenuView.
    /// </summary>
    public partial class AfterSalesServiceMenuView : UserControl
    {
        public AfterSalesServiceMenuView(AfterSalesServiceMenuViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }
    }
}
