/*
 * Code-behind that only builds the XAML tree and binds it to the given view model; all behaviour
 * lives in that view model.
 */
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.Installations.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.Installations.Views
{
    public partial class InstallationEditReminderNoteView : ModuleViewBase
    {
        public InstallationEditReminderNoteView(InstallationEditReminderNoteViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
