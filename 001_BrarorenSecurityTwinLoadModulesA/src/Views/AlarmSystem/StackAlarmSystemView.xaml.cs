/*
 * Code-behind for a WPF user control showing stack alarm data in a Telerik RadGridView; like the
 * hand badge view, it sets the view model as DataContext after InitializeComponent and hides each
 * loaded row's "Background_Current" border.
 */
#region Using Directives.

using System.Linq;
using System.Windows.Controls;

using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.AlarmSystem;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

#endregion

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.Views.AlarmSystem
{
  /// <summary>
  /// Interaction logic for StackAlarmSystemView.
  /// </summary>
  public partial class StackAlarmSystemView : UserControl
  {
    public StackAlarmSystemView()
    {
      InitializeComponent();
    }

    #region Constructor.

    public StackAlarmSystemView(StackAlarmSystemViewModel viewModel)
      : this()
    {
      this.DataContext = viewModel;
    }

    #endregion Constructor.

    private void RadGridView_OnRowLoaded(object sender, RowLoadedEventArgs e)
    {
      var row = e.Row as GridViewRow;
      if (row != null)
      {
        // The matches are copied to a list before being changed, and every border with that name
        // in the row's visual tree is hidden.
        row.ChildrenOfType<Border>().Where(r => r.Name == "Background_Current").ToList().ForEach(r =>
        {
          r.Opacity = 0;
          r.IsManipulationEnabled = false;
          r.Visibility = System.Windows.Visibility.Collapsed;
        });
      }
    }
  }
}
