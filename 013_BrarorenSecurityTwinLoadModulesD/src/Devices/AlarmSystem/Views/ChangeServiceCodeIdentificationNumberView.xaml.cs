/*
 * Code-behind that only loads its XAML layout; it derives from ModuleViewBase and adds no printing
 * logic.
 */
using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.Views
{
    public partial class ChangeServiceCodeIdentificationNumberView : ModuleViewBase
    {
        // Constructor

        public ChangeServiceCodeIdentificationNumberView()
        {
            this.InitializeComponent();
        }
    }
}
