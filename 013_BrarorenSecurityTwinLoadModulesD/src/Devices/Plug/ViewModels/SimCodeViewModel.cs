/*
 * Builds a text box view model for a SIM code whose input must be non-empty, numeric and exactly
 * the given length, with the checks chained on one InputManagerValidator.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

    public class SimCodeViewModel : TextBoxValidatorViewModel
    {
        #region Constructors

        public SimCodeViewModel(string title, string description, string value, string unitValue, int length) :
            base(title, description, value, unitValue, length)
        {
            Validator =
                new InputManagerValidator().NotEmpty().SetLength(length).IsNumeric();
        }

        /// <summary>
        /// Chains to the first constructor with an empty unit value, then assigns an equivalent
        /// validator again, replacing the one already set.
        /// </summary>
        public SimCodeViewModel(string title, string description, string value, int length) : this(title, description, value, string.Empty, length)
        {
            Validator =
                new InputManagerValidator().NotEmpty().SetLength(length).IsNumeric();
        }

        #endregion Constructors
    }
}
