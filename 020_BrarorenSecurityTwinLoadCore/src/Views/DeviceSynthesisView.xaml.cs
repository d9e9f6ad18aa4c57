/*
 * Sets a DeviceSynthesisViewModel as DataContext and, as grid rows load, hides their
 * Background_Current borders; the parameterized constructor chains to the parameterless one so
 * InitializeComponent runs first.
 */
using System.Linq;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Braroren.Security.TwinLoad.Core.Views
{
	public partial class DeviceSynthesisView : UserControl
	{
		public DeviceSynthesisView(DeviceSynthesisViewModel dataContext) : this()
		{
			DataContext = dataContext;
		}
		public DeviceSynthesisView()
		{
			InitializeComponent();
		}

		private void RadGridView_OnRowLoaded(object sender, RowLoadedEventArgs e)
		{
			// Only data rows are altered; other row kinds keep their Background_Current borders.
			if (e.Row is GridViewRow)
			{
				// Collapsed removes each matching border from layout as well as from view.
				e.Row.ChildrenOfType<Border>().Where(r => r.Name == "Background_Current").ToList().ForEach(r => { r.Opacity = 0.0; r.IsManipulationEnabled = false; r.Visibility = System.Windows.Visibility.Collapsed; });
			}
		}
	}
}
