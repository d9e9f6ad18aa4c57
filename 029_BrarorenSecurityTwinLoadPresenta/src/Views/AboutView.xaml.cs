/*
 * Shows the About window and gives it the AboutViewModel it receives, which the XAML bindings then
 * read as DataContext.
 */
using System.Windows;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.ViewModels;

namespace Braroren.Security.TwinLoad.Presentation.TwinLoad.Views
{
    public partial class AboutView : Window
    {
        public AboutView(AboutViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
