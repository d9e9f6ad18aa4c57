/*
 * Alarm system screen of the after-sales service: the constructor builds the XAML content first,
 * then binds it to the given AlarmSystemViewModel as data context.
 */
using System.Windows.Controls;

using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.AlarmSystem;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.Views.AlarmSystem
{
    /// <summary>
    /// Interaction logic for AlarmSystemView.
    /// </summary>
    public partial class AlarmSystemView : UserControl
    {
        public AlarmSystemView(AlarmSystemViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }
    }
}
