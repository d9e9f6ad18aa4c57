using System.ComponentModel;
using System.Windows;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.ViewModels;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Security.TwinLoad.Presentation.TwinLoad.Views
{
    /// <summary>
    /// The main window: the ribbon, the status bar, MainRegion where the modules show their screens and
    /// PopUpRegion where the dialog service shows its popups.
    /// </summary>
    public partial class Shell : Window
    {
        private readonly ShellViewModel m_ViewModel;
        private readonly IRegionManager m_RegionManager;

        public Shell(ShellViewModel viewModel, IRegionManager regionManager)
        {
            InitializeComponent();
            m_ViewModel = viewModel;
            m_RegionManager = regionManager;
            DataContext = viewModel;
            Loaded += OnLoaded;
            Closing += OnClosing;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The regions are made once the window has its region manager (after its creation by the
            // bootstrapper): back navigation follows MainRegion.
            m_ViewModel.NavigationService = m_RegionManager.Regions["MainRegion"].NavigationService;
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            // The open editor may refuse the close.
            e.Cancel = m_ViewModel.OnClosing();
        }

        private void OnAlarmSystemsDiscoveredClick(object sender, RoutedEventArgs e)
        {
            m_ViewModel.StatusBarManager.ShowDetectedInstallation();
        }
    }
}
