using System.Windows.Controls;
using Braroren.Security.TwinLoad.Modules.ConfigurationManager.ViewModels;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Security.TwinLoad.Modules.ConfigurationManager.Views
{
    public partial class ConfigurationManagerView : UserControl
    {
        public ConfigurationManagerView(ConfigurationManagerViewModel viewModel, IRegionManager regionManager)
        {
            InitializeComponent();
            // The menu and main configuration regions are made now, before the view is shown: the
            // view model navigates them as soon as it is navigated to.
            RegionManager.SetRegionManager(this, regionManager);
            RegionManager.UpdateRegions();
            DataContext = viewModel;
        }
    }
}
