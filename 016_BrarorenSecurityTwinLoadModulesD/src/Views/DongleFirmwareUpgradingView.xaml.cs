/*
 * Code-behind for the upgrading view; the container passes in the view model, which becomes the
 * data context.
 */
using System.Windows;
using Microsoft.Practices.Prism.Logging;

using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.DongleFirmware.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DongleFirmware.Views
{
    /// <summary>
    /// Logique d'interaction pour DongleFirmwareUpgradingView.xaml
    /// </summary>
    public partial class DongleFirmwareUpgradingView : ModuleViewBase
    {        
        #region Constructors
        public DongleFirmwareUpgradingView(DongleFirmwareUpgradingViewModel viewModel)
        {
            // Set before InitializeComponent so bindings declared in the XAML find the view model
            // while the markup loads.
            this.DataContext = viewModel;
            InitializeComponent();            
        }
        #endregion        
    }
}
