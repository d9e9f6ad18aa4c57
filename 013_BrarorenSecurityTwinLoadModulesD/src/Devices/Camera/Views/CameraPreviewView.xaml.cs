using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.Views
{
  /// <summary>
  /// Interaction logic for CameraPreviewView.xaml
  /// </summary>
  public partial class CameraPreviewView : ModuleViewBase
  {
    /// <summary>
    /// The dialog is opened without a view model, so the view brings its own; its OnNavigatedTo
    /// reads the camera address, image URL and credentials from the dialog query.
    /// </summary>
    public CameraPreviewView(CameraPreviewViewModel viewModel)
    {
      DataContext = viewModel;
      InitializeComponent();
    }
  }
}
