/*
 * Code-behind for a module view: builds the elements declared in its XAML, then makes the view
 * model handed in by the caller the DataContext that its bindings read.
 */
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.MyProfile.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.MyProfile.Views
{
    /// <summary>
    /// Code behind for MyProfileView
    /// </summary>
    public partial class MyProfileView : ModuleViewBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MyProfileView(MyProfileViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
