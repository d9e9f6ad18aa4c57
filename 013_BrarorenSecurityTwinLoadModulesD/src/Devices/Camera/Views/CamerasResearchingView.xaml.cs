using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.Views
{
  /// <summary>
  /// Interaction logic for CamerasResearchingView.xaml. The view takes the view model the dialog
  /// was opened with.
  /// </summary>
  public partial class CamerasResearchingView : ModuleViewBase
  {
    public CamerasResearchingView()
    {
      InitializeComponent();
    }
  }
}
