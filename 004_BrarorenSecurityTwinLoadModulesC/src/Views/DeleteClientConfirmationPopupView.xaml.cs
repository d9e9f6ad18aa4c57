/*
 * Code-behind of the delete-client confirmation popup, which only loads its XAML content.
 */
using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.Clients.Views
{
    /// <summary>
    /// Shown through DialogService.ShowModuleDialog with its DeleteClientConfirmationPopupViewModel.
    /// </summary>
    public partial class DeleteClientConfirmationPopupView : ModuleViewBase
    {
        #region Constructors

        /// <summary>
        /// Unlike the other client views, it takes no view model and sets no DataContext.
        /// </summary>
        public DeleteClientConfirmationPopupView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
