/*
 * Hosts the configuration screen. The constructor that takes a ConfigurationViewModel runs the
 * parameterless one first, so the XAML content exists before DataContext is set.
 */
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Views
{
    /// <summary>
    /// Interaction logic for ConfigurationView.xaml
    /// </summary>
    public partial class ConfigurationView : UserControl
    {
        public ConfigurationView()
        {
            InitializeComponent();
        }

        public ConfigurationView(ConfigurationViewModel viewModel)
            : this()
        {
            DataContext = viewModel;
        }
    }
}
