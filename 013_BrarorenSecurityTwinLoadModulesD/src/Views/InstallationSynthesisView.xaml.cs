/*
 * WPF control code-behind that loads its XAML layout and can bind to an
 * InstallationSynthesisViewModel.
 */
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Views
{
    /// <summary>
    /// Interaction logic for InstallationSynthesisView.xaml
    /// </summary>
    public partial class InstallationSynthesisView : UserControl
    {
        public InstallationSynthesisView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent runs before the view
        /// model is set as DataContext.
        /// </summary>
        public InstallationSynthesisView(InstallationSynthesisViewModel viewModel)
            : this()
        {
            DataContext = viewModel;
        }
    }
}
