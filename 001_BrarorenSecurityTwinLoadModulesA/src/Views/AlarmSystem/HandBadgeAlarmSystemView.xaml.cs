/*
 * Code-behind for a WPF user control whose XAML holds a Telerik RadGridView of hand badge alarm
 * data. The view-model constructor chains to the parameterless one, so the XAML is built before
 * the DataContext is set, and the grid's row-loaded handler hides each row's "Background_Current"
 * border.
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
  /// Interaction logic for HandBadgeAlarmSystemView.
  /// </summary>
  public partial class HandBadgeAlarmSystemView : UserControl
  {
    public HandBadgeAlarmSystemView()
    {
      InitializeComponent();
    }

    #region Constructor.

    public HandBadgeAlarmSystemView(HandBadgeAlarmSystemViewModel viewModel)
      : this()
    {
      this.DataContext = viewModel;
    }

    #endregion Constructor.

    private void RadGridView_OnRowLoaded(object sender, RowLoadedEventArgs e)
    {
      // Rows that are not GridViewRow instances, such as header or footer rows, give null here and
      // are left unchanged.
      var row = e.Row as GridViewRow;
      if (row != null)
      {
        row.ChildrenOfType<Border>().Where(r => r.Name == "Background_Current").ToList().ForEach(r =>
                                                                                                 {
                                                                                                   r.Opacity = 0;
                                                                                                   r.IsManipulationEnabled = false;
                                                                                                   // Collapsed takes the border out of layout; the zero
                                                                                                   // opacity and disabled manipulation also keep it
                                                                                                   // unseen and inert.
                                                                                                   r.Visibility = System.Windows.Visibility.Collapsed;
                                                                                                 });
      }
    }
  }
}
