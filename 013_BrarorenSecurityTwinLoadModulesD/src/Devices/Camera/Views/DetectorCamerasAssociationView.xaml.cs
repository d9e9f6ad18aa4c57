/*
 * As each row of the association grid loads, this view hides that row's descendant borders named
 * Background_Current, so they are neither drawn nor take part in touch manipulation.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.Views
{
  public partial class DetectorCamerasAssociationView : ModuleViewBase
  {
    public DetectorCamerasAssociationView()
    {
      InitializeComponent();
    }

    private void RadGridView_OnRowLoaded(object sender, RowLoadedEventArgs e)
    {
      if (e.Row is GridViewRow)
      {
        e.Row.ChildrenOfType<Border>()
          .Where(r => r.Name == "Background_Current")
          .ToList()
          .ForEach(r =>
          {
            r.Opacity = 0;
            r.IsManipulationEnabled = false;
            // Collapsed also takes the border out of layout, which zero opacity alone does not.
            r.Visibility = Visibility.Collapsed;
          });
      }
    }
  }
}
