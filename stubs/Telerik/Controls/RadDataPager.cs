// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls.RadDataPager): the pager the paginated views place
// under their grid. The views only name it, so the stand-in is a plain WPF control with no member of its own.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadDataPager : Control
    {
    }
}
