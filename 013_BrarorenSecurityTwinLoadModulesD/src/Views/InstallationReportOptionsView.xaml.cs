using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Views
{
    /// <summary>
    /// Interaction logic for InstallationReportOptionsView.xaml
    /// </summary>
    public partial class InstallationReportOptionsView : ModuleViewBase
    {
        public InstallationReportOptionsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The report options popup is shown without a view model: the view gets its own.
        /// </summary>
        public InstallationReportOptionsView(InstallationReportOptionsViewModel viewModel)
            : this()
        {
            DataContext = viewModel;
        }
    }
}
