/*
 * Code-behind for a WPF view that takes a DetectorSnapshotCodeTestViewModel as its data context.
 * It focuses the access-code password box once the view has loaded, and copies that box's password
 * into the view model's AccessCode whenever it changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Media;
using System.Diagnostics.CodeAnalysis;

using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.Views
{
    /// <summary>
    /// Interaction logic for DetectorSnapshotCodeTestView.xaml
    /// </summary>
    public partial class DetectorSnapshotCodeTestView : ModuleViewBase
    {
        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public DetectorSnapshotCodeTestView() : base()
        {
            // Builds the XAML-declared controls, including accessCodePasswordBox, which the
            // handlers below use.
            InitializeComponent();

            Loaded += OnViewLoaded;
            Unloaded += OnViewUnloaded;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewModel">view model</param>
        public DetectorSnapshotCodeTestView(DetectorSnapshotCodeTestViewModel viewModel) : this()
        {
            // The call to this() runs first, so the controls and the Loaded/Unloaded handlers
            // exist before the view model is set.
            DataContext = viewModel;
         }
        #endregion

        #region Private members

        private void OnViewLoaded(object sender, RoutedEventArgs e)
        {
            // Focus is requested on Loaded rather than in the constructor, because a control not
            // yet in the visual tree cannot take keyboard focus.
            accessCodePasswordBox.Focus();
        }

        private void OnAccessCodePasswordChanged(object sender, RoutedEventArgs e)
        {
            // PasswordBox.Password cannot be bound, so the typed code is handed to the view model here.
            var viewModel = DataContext as DetectorSnapshotCodeTestViewModel;
            // The cast yields null when there is no data context or it is of another type, and the
            // typed code is then not passed on.
            if (viewModel != null)
            {
                viewModel.AccessCode = accessCodePasswordBox.Password;
            }
        }

        private void OnViewUnloaded(object sender, RoutedEventArgs e)
        {
            // Removes both handlers attached in the constructor, so this instance no longer reacts
            // to later Loaded or Unloaded events.
            Loaded -= OnViewLoaded;
            Unloaded -= OnViewUnloaded;
        }
         #endregion
    }
}
