/*
 * Wraps a single SelectedRibbonModule value so the ribbon choice can travel as an EventArgs
 * payload that receivers cannot reassign.
 */
using Braroren.Security.TwinLoad.Infrastructure.Enums;

namespace Braroren.Security.TwinLoad.Infrastructure.EventArgs
{
    /// <summary>
    /// Payload of SelectedRibbonModuleChangedEvent.
    /// </summary>
    public class SelectedRibbonModuleChangedEventArgs : System.EventArgs
    {
        public SelectedRibbonModuleChangedEventArgs(SelectedRibbonModule selectedRibbonModule)
        {
            SelectedRibbonModule = selectedRibbonModule;
        }

        public SelectedRibbonModule SelectedRibbonModule { get; private set; }
    }
}
