using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.Views
{
    /// <summary>
    /// Shown through DialogService.ShowModuleDialog with its SystemCommandLaunchingViewModel.
    /// </summary>
    public partial class SystemCommandLaunchingView : ModuleViewBase
    {
        public SystemCommandLaunchingView()
        {
            InitializeComponent();
        }
    }
}
