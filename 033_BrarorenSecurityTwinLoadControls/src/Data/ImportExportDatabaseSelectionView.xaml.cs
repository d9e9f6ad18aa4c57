using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Controls.Data
{
    /// <summary>
    /// Choice of the installations to import into or export from the database.
    /// </summary>
    public partial class ImportExportDatabaseSelectionView : UserControl
    {
        public ImportExportDatabaseSelectionView()
        {
            InitializeComponent();
        }
    }
}
