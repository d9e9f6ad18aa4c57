using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Controls.Data
{
    /// <summary>
    /// Choice between an imported installation and the one of the same id already in the database.
    /// </summary>
    public partial class ImportDatabaseChoiceView : UserControl
    {
        public ImportDatabaseChoiceView()
        {
            InitializeComponent();
        }
    }
}
