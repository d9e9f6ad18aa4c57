/*
 * Code-behind of a popup view that only loads its XAML markup.
 */
namespace Braroren.Security.TwinLoad.Presentation.TwinLoad.Views
{
    public partial class MessagePopUpView
    {
        public MessagePopUpView()
        {
            this.InitializeComponent();
        }
    }
}
