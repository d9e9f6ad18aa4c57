/*
 * Alarm screen of the after-sales service: the constructor builds the XAML content, then sets the
 * given AlarmViewModel as its data context.
 */
using System.Windows.Controls;

using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Alarm;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.Views.Alarm
{
    /// <summary>
    /// Interaction logic for AlarmView.
    /// </summary>
    public partial class AlarmView : UserControl
    {
        public AlarmView(AlarmViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }
    }
}
