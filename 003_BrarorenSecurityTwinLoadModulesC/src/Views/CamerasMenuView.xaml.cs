/*
 * Cameras menu view, a ModuleViewBase: the constructor builds the XAML content, then sets the
 * given CamerasMenuViewModel as data context.
 */
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.Cameras.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.Cameras.Views
{
    public partial class CamerasMenuView : ModuleViewBase
    {
        #region Constructors

        public CamerasMenuView(CamerasMenuViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        #endregion
    }
}
