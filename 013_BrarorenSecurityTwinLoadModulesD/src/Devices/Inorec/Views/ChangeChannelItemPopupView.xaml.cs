using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Inorec.Views
{
	/// <summary>
	/// Logique d'interaction pour ChangeChannelItemPopupView.xaml. The view takes the view model
	/// the dialog was opened with.
	/// </summary>
	public partial class ChangeChannelItemPopupView : ModuleViewBase
	{
		public ChangeChannelItemPopupView()
		{
			this.InitializeComponent();
		}
	}
}
