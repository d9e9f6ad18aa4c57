using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Controls.Data
{
    /// <summary>
    /// Pop-up content that only shows a message while work runs.
    /// </summary>
    public partial class DefaultLoadingView : UserControl
    {
        public DefaultLoadingView()
        {
            InitializeComponent();
        }
    }
}
