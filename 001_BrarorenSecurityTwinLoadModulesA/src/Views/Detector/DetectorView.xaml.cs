/*
 * Detector screen of the after-sales service: the constructor builds the XAML content, then sets
 * the given DetectorViewModel as data context for its bindings.
 */
using System.Windows.Controls;

using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Detector;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.Views.Detector
{
    /// <summary>
    /// Interaction logic for DetectorView.
    /// </summary>
    public partial class DetectorView : UserControl
    {
        public DetectorView(DetectorViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }
    }
}
