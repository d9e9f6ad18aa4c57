/*
 * Code-behind for the discovered alarm systems grid: it takes its view model as DataContext and
 * removes the highlight from each data row as the row loads.
 */
using System.Linq;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.Installations.ViewModels;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls;
using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.Installations.Views
{
    public partial class AlarmSystemsDiscoveredView : ModuleViewBase
    {
        public AlarmSystemsDiscoveredView(AlarmSystemsDiscoveredViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        /// <summary>
        /// Only GridViewRow rows are changed. In each, borders named "Background_Current" are made
        /// transparent, take no touch input and are Hidden, which keeps their layout space.
        /// </summary>
        private void RadGridView_OnRowLoaded(object sender, RowLoadedEventArgs e)
        {
            if (e.Row is GridViewRow)
            {
                (e.Row).ChildrenOfType<Border>().Where(r => r.Name == "Background_Current").ToList().ForEach(r =>
                {
                    r.Opacity = 0.0;
                    r.IsManipulationEnabled = false;
                    r.Visibility = System.Windows.Visibility.Hidden;
                });
            }
        }
    }
}
