/*
 * Integer text box whose validator is an InputManagerValidator chain with IsNumeric and
 * MinMaxValue bounds taken from minValue and maxValue. The input length is capped at the digit
 * count of maxValue. All four constructors differ only in whether the initial value and unit are
 * given.
 */
using System.Globalization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    public class TextBoxEmptyOrIntegerValidatorViewModel : TextBoxValidatorViewModel
    {
        #region Constructors
        /// <summary>
        /// Max length is the invariant-culture text length of maxValue, so 255 gives 3 and 10000
        /// gives 5; the integer overloads also format the initial value with the invariant culture.
        /// </summary>
        public TextBoxEmptyOrIntegerValidatorViewModel(string title, string description, int value, string unitValue, int minValue, int maxValue)
            : base(title, description, value.ToString(CultureInfo.InvariantCulture), unitValue, maxValue.ToString(CultureInfo.InvariantCulture).Length) 
        {
            InitializeValidator(minValue, maxValue);
        }

        public TextBoxEmptyOrIntegerValidatorViewModel(string title, string description, string value, string unitValue, int minValue, int maxValue)
            : base(title, description, value, unitValue, maxValue.ToString(CultureInfo.InvariantCulture).Length)
        {
            InitializeValidator(minValue, maxValue);
        }

        public TextBoxEmptyOrIntegerValidatorViewModel(string title, string description, int value, int minValue, int maxValue)
            : base(title, description, value.ToString(CultureInfo.InvariantCulture), string.Empty, maxValue.ToString(CultureInfo.InvariantCulture).Length)
        {
            InitializeValidator(minValue, maxValue);
        }

        public TextBoxEmptyOrIntegerValidatorViewModel(string title, string description, string value, int minValue, int maxValue)
            : base(title, description, value, string.Empty, maxValue.ToString(CultureInfo.InvariantCulture).Length)
        {
            InitializeValidator(minValue, maxValue);
        }
        #endregion

        #region private function
        private void InitializeValidator(int minValue, int maxValue)
        {
            // Runs after the base constructor and replaces whatever Validator the base holds with
            // a new InputManagerValidator chain.
            this.Validator = new InputManagerValidator().IsNumeric().MinMaxValue(minValue, maxValue);
        }
        #endregion
    }
}
