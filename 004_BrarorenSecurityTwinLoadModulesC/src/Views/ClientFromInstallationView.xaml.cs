/*
 * Builds the view's XAML content, then binds it to the view model handed to the constructor.
 */
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.Clients.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.Clients.Views
{
    public partial class ClientFromInstallationView : ModuleViewBase
    {
        #region Constructors

        /// <summary>
        /// The view model comes from the caller; the view does not create one.
        /// </summary>
        public ClientFromInstallationView(ClientFromInstallationViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        #endregion
    }
}
