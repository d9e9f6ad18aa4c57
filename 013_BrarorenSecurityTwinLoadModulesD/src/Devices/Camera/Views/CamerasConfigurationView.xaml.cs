/*
 * Attaches the camera configuration view model as the data context, then hides every Border named
 * "Background_Current" inside each grid row as it loads.
 */
using System.Linq;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.ViewModels;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.Views
{
    /// <summary>
    /// Interaction logic for CamerasConfigurationView.xaml
    /// </summary>
    public partial class CamerasConfigurationView : ModuleViewBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CamerasConfigurationView" /> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public CamerasConfigurationView(CamerasConfigurationViewModel viewModel)
        {
            // Set before InitializeComponent so bindings created from the XAML resolve against the
            // view model immediately.
            DataContext = viewModel;
            InitializeComponent();
        }

        private void RadGridView_OnRowLoaded(object sender, RowLoadedEventArgs e)
        {
            // Other row item types are skipped.
            if (e.Row is GridViewRow)
            {
                // ChildrenOfType walks the row's visual tree, and ToList collects the matches
                // before they are changed.
                e.Row.ChildrenOfType<Border>().Where(r => r.Name == "Background_Current").ToList().ForEach(r =>
                    {
                        // With zero opacity, no manipulation and Collapsed visibility, the border
                        // neither draws, takes layout space nor handles touch input.
                        r.Opacity = 0;
                        r.IsManipulationEnabled = false;
                        r.Visibility = System.Windows.Visibility.Collapsed;
                    });
            }
        }


    }
}
