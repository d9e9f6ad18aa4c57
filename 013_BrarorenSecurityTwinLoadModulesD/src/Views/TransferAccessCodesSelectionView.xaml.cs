using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Views
{
    /// <summary>
    /// Interaction logic for TransferAccessCodesSelectionView.xaml
    /// </summary>
    public partial class TransferAccessCodesSelectionView : ModuleViewBase
    {
        /// <summary>
        /// The popup gives the view its TransferAccessCodesSelectionViewModel as DataContext.
        /// </summary>
        public TransferAccessCodesSelectionView()
        {
            InitializeComponent();
        }
    }
}
