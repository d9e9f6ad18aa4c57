/*
 * Builds the client view's XAML content and binds it to the client view model passed to its
 * constructor.
 */
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.Clients.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.Clients.Views
{
    public partial class ClientView : ModuleViewBase
    {
        #region Constructors

        public ClientView(ClientViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        #endregion
    }
}
