/*
 * Text box that requires a non-empty phone number through an InputManagerValidator chain.
 */
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators;
using System.Linq.Expressions;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    public class TextBoxPhoneNumberValidatorViewModel : TextBoxValidatorViewModel
    {
        #region Constructors

        public TextBoxPhoneNumberValidatorViewModel(string title, string description, string value, string unitValue, int length) : base(title, description, value, unitValue, length)
        {
            this.Validator = new InputManagerValidator().NotEmpty().IsPhoneNumber();
        }

        public TextBoxPhoneNumberValidatorViewModel(string title, string description, string value, int length)
            : this(title, description, value, string.Empty, length)
        {
            // The chained constructor already assigned the same chain; this line replaces it with
            // a fresh, equivalent instance.
            this.Validator = new InputManagerValidator().NotEmpty().IsPhoneNumber();
        }

        #endregion
    }
}
