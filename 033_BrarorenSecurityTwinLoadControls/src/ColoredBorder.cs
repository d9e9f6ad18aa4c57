using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Controls
{
    /// <summary>
    /// Border whose brush is given by a color name through BorderColorBehavior or by the dynamic style.
    /// </summary>
    public class ColoredBorder : Border
    {
    }
}
