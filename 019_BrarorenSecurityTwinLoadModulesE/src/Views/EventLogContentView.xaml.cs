/*
 * Code-behind for the event log content view. It can take a view model as its data context, and it
 * hides the current-row background border of each data row the grid loads.
 */
using System.Linq;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Modules.EventLog.ViewModels;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Braroren.Security.TwinLoad.Modules.EventLog.Views
{
    public partial class EventLogContentView : UserControl
    {
        public EventLogContentView()
        {
            InitializeComponent();
        }

        public EventLogContentView(EventLogContentViewModel viewModel)
            : this()
        {
            this.DataContext = viewModel;
        }

        private void RadGridView_OnRowLoaded(object sender, RowLoadedEventArgs e)
        {
            if (e.Row is GridViewRow)
            {
                // The GridViewRow check skips header and footer rows. Each border named
                // Background_Current is made transparent, collapsed and excluded from
                // manipulation, so no current-row highlight shows.
                e.Row.ChildrenOfType<Border>().Where(r => r.Name == "Background_Current").ToList().ForEach(r =>
                {
                    r.Opacity = 0;
                    r.IsManipulationEnabled = false;
                    r.Visibility = System.Windows.Visibility.Collapsed;
                });
            }
        }
    }
}
