/*
 * Installations grid that keeps its sort order across sessions. The constructor applies the sort
 * order and column saved in the settings. Every sort change writes them back and saves at once. As
 * in the discovered systems grid, each row's current-row background is hidden as the row loads.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Braroren.Security.TwinLoad.Core.Services.Settings;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.Installations.ViewModels;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls;
using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.Installations.Views
{
    public partial class InstallationsView : ModuleViewBase
    {
        /// <summary>
        /// Shared by the constructor, which reads the two sort keys, and RadGridView_OnSorting,
        /// which writes them.
        /// </summary>
        private readonly ISettingsService m_SettingsService;

        public InstallationsView(InstallationsViewModel viewModel, ISettingsService settingsService)
        {
            // Only settingsService is checked; a null viewModel just leaves DataContext null.
            if (settingsService == null)
            {
                throw new ArgumentNullException("settingsService", "The parameter 'settingsService' is null");
            }
            m_SettingsService = settingsService;

            InitializeComponent();

            DataContext = viewModel;

            // Restore the last saved sorting info
            const string defaultSortingOrder = "Descending";
            // The defaults sort a first run by DateLastConnectionFormatted, newest first.
            string sortingOrder = m_SettingsService.GetValue("InstallationsSortingOrder", defaultSortingOrder);
            const string defaultSortingColumn = "DateLastConnectionFormatted";
            string sortingColumn = m_SettingsService.GetValue("InstallationsSortingColumn", defaultSortingColumn);
            // OnSorting stores the grid's sorting state as text, and that can be "None". Then no
            // descriptor is added, and the grid opens unsorted.
            if (sortingOrder == "Ascending" || sortingOrder == "Descending")
            {
                var sortDirection = sortingOrder.Equals("Ascending") ? ListSortDirection.Ascending : ListSortDirection.Descending;
                // Columns is indexed by the column's unique name, the same text OnSorting saves
                // from UniqueName.
                radGridView.SortDescriptors.Add(new ColumnSortDescriptor { Column = radGridView.Columns[sortingColumn], SortDirection = sortDirection });
            }
        }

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

        private void RadGridView_OnSorting(object sender, GridViewSortingEventArgs e)
        {
            // Save changed sorting info
            var newSorting = e.NewSortingState;
            var newSortingColumn = e.Column.UniqueName;
            // The new state is saved as soon as the sort is requested, and the settings are saved
            // on every click rather than when the view closes.
            m_SettingsService.SetValue("InstallationsSortingOrder", newSorting.ToString());
            m_SettingsService.SetValue("InstallationsSortingColumn", newSortingColumn);
            m_SettingsService.Save();
        }
    }
}
