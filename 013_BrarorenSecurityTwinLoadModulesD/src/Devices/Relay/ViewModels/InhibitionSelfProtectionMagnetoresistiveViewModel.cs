/*
 * Supplies the fixed choice list for the magnetoresistive self-protection inhibition setting: the
 * inactive label, then the active label, both localized, after which the current selection is
 * applied over the refilled list.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Relay.ViewModels
{
    public class InhibitionSelfProtectionMagnetoresistiveViewModel : FunctionStateViewModel
    {
        public InhibitionSelfProtectionMagnetoresistiveViewModel(string title, string description, AlarmSystemFunctionState selectedState)
            : base(title, description, selectedState)
        {
        }

        protected override void SetValues()
        {
            // Clearing first keeps the list at exactly these two entries, however often SetValues
            // runs.
            Values.Clear();
            Values.Add(LocalizationStrings.InhibitionSelfProtectionMagnetoresistiveInactive);
            Values.Add(LocalizationStrings.InhibitionSelfProtectionMagnetoresistiveActive);

            ApplySelection();
        }
    }
}
