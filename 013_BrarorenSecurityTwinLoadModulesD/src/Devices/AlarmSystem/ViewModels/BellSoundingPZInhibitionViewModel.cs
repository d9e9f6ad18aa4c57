/*
 * A function-state selector with exactly two choices, labelled as bell sounding inhibition
 * inactive and active instead of the base labels.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    public class BellSoundingPZInhibitionViewModel : FunctionStateViewModel
    {
        public BellSoundingPZInhibitionViewModel(string title, string description, AlarmSystemFunctionState selectedState)
            : base(title, description, selectedState)
        {

        }

        /// <summary>
        /// Index 0 is the inactive label and index 1 the active one; ApplySelection then re-maps
        /// the held state onto these entries.
        /// </summary>
        protected override void SetValues()
        {
            Values.Clear();
            Values.Add(LocalizationStrings.BellSoundingInhibitionInactive);
            Values.Add(LocalizationStrings.BellSoundingInhibitionActive);
            ApplySelection();
        }
    }
}
