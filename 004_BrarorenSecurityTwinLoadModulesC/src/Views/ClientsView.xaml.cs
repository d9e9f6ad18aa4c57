/*
 * Code-behind for the clients grid. It binds the view to the shared ClientsViewModel, restores the
 * grid's sort direction and column from the settings service when built, and writes them back on
 * every user sort. The two keys ClientsSortingOrder and ClientsSortingColumn round-trip, so the
 * strings saved by the sorting handler are what the constructor parses on the next load. Each
 * loaded row also has its current-row highlight border hidden.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Braroren.Security.TwinLoad.Core.Services.Settings;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.Clients.ViewModels;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Braroren.Security.TwinLoad.Modules.Clients.Views
{
    public partial class ClientsView
    {
        #region Private fields

        private ISettingsService m_SettingsService;

        #endregion
        #region Constructors

        public ClientsView(ClientsViewModel viewModel, ISettingsService settingsService)
        {
            if (settingsService == null)
            {
                throw new ArgumentNullException("settingsService", "The parameter 'settingsService' is null");
            }

            m_SettingsService = settingsService;

            // InitializeComponent has to run before radGridView or its columns are used, since
            // they come from the XAML.
            InitializeComponent();
            DataContext = viewModel;

            string defaultSortingOrder = "Descending";
            // When nothing has been saved, the grid defaults to descending order on
            // DateLastConnectionFormatted.
            string sortingOrder = m_SettingsService.GetValue("ClientsSortingOrder", defaultSortingOrder);
            string defaultSortingColumn = "DateLastConnectionFormatted";
            string sortingColumn = m_SettingsService.GetValue("ClientsSortingColumn", defaultSortingColumn);

            bool hasSorting;

            ListSortDirection listSortDirection = ListSortDirection.Descending;

            // Only the exact strings "Ascending" and "Descending" apply a sort. Any other value,
            // such as "None" saved after the user clears sorting, leaves the grid unsorted.
            switch (sortingOrder)
            {
                case "Ascending":
                    hasSorting = true;
                    listSortDirection = ListSortDirection.Ascending;
                    break;
                case "Descending":
                    hasSorting = true;
                    listSortDirection = ListSortDirection.Descending;
                    break;
                default:
                    // No sorting
                    hasSorting = false;
                    break;
            }

            // Add the right sorting from settings
            if (hasSorting)
            {
                // The column is looked up by the same unique name that the sorting handler stores.
                radGridView.SortDescriptors.Add(new ColumnSortDescriptor
                {
                    SortDirection = listSortDirection,
                    Column = radGridView.Columns[sortingColumn]
                });
            }
        }

        #endregion

        #region Classe RadGridView Event's handler

        /*****************************************************************/
        /// <summary>
        /// RadGridView_OnRowLoaded Operation.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The args.</param>
        /// <remarks>Hide the current row background of each row</remarks>
        /*****************************************************************/
        private void RadGridView_OnRowLoaded(object sender, RowLoadedEventArgs e)
        {
            // Only GridViewRow instances are processed, and other row types reported by the event
            // are skipped.
            var gridViewRow = e.Row as GridViewRow;
            if (gridViewRow != null)
            {

                // Get the GridView Item : Border one
                gridViewRow.ChildrenOfType<System.Windows.Controls.Border>().Where(r => r.Name == "Background_Current").
                    ToList().ForEach(r =>
                    {
                        // Hide it
                        r.Opacity = 0;
                        // Opacity, manipulation and visibility are all switched off, so the border
                        // neither shows, reacts to touch nor takes layout space.
                        r.IsManipulationEnabled = false;
                        r.Visibility = System.Windows.Visibility.Collapsed;
                    });
            }
        }

        /*****************************************************************/
        /// <summary>
        /// RadGridView_OnSorting Operation.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The args.</param>
        /// <remarks>Save column and grid direction when sorting</remarks>
        /*****************************************************************/
        private void RadGridView_OnSorting(object sender, GridViewSortingEventArgs e)
        {
            // NewSortingState is the state after this click, so its string (Ascending, Descending
            // or None) is what the constructor's switch reads next time.
            SortingState newSortingState = e.NewSortingState;
            string sortedColumn = e.Column.UniqueName;

            // Save the new direction and column as setting variables
            m_SettingsService.SetValue("ClientsSortingOrder", newSortingState.ToString());
            // Saving straight away on each sort keeps the last choice even if the application
            // closes without any other save.
            m_SettingsService.SetValue("ClientsSortingColumn", sortedColumn);
            // Update settings
            m_SettingsService.Save();
        }

        #endregion
    }
}
