/*
 * Two-choice self-protection state selector. It passes the title, description and current state to
 * FunctionStateViewModel and supplies the inactive and active labels.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Inorec.ViewModels
{
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

    public class SelfProtectionStateViewModel : FunctionStateViewModel
    {
        #region Constructor

        public SelfProtectionStateViewModel(string title, string description, AlarmSystemFunctionState selectedState)
            : base(title, description, selectedState)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// The list is cleared first so repeated calls do not duplicate entries. Inactive is added
        /// before active, which fixes their positions, and ApplySelection runs only after both are
        /// present.
        /// </summary>
        protected override void SetValues()
        {
            this.Values.Clear();
            this.Values.Add(LocalizationStrings.SelfProtectionInactive);
            this.Values.Add(LocalizationStrings.SelfProtectionActive);
            this.ApplySelection();
        }
        #endregion
    }
}
