/*
 * Transmittor screen of the after-sales service: the constructor builds the XAML content, then
 * sets the given TransmittorViewModel as data context so its bindings resolve.
 */
using System.Windows.Controls;

using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Transmittor;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.Views.Transmittor
{
    /// <summary>
    /// Interaction logic for TransmittorView.
    /// </summary>
    public partial class TransmittorView : UserControl
    {
        public TransmittorView(TransmittorViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }
    }
}
