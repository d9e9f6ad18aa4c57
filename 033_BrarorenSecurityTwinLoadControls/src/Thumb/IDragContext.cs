using System.Windows;

namespace Braroren.Security.TwinLoad.Controls.Thumb
{
    /// <summary>
    /// Data context of an item that the user drags and resizes with thumbs, such as an exclusion zone drawn
    /// on a snapshot.
    /// </summary>
    public interface IDragContext
    {
        /// <summary>
        /// Shifts the item by the dragged distance, keeping its size.
        /// </summary>
        void Move(double horizontalChange, double verticalChange);

        /// <summary>
        /// Moves the edges named by the alignments by the dragged distance.
        /// </summary>
        void Resize(HorizontalAlignment horizontalAlignment, double horizontalChange, VerticalAlignment verticalAlignment, double verticalChange);
    }
}
