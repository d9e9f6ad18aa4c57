/*
 * Builds the reminder note warning view's XAML, then sets the given view model as DataContext so
 * its bindings resolve against that object.
 */
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.Installations.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.Installations.Views
{
    public partial class InstallationReminderNoteWarningView : ModuleViewBase
    {
        public InstallationReminderNoteWarningView(InstallationReminderNoteWarningViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
