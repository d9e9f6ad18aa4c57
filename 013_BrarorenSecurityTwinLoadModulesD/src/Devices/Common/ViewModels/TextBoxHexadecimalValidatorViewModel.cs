/*
 * Holds a hexadecimal text box value: the int constructors format the value as "X2", the string
 * constructors take it as given, and each allows as many characters as maxValue has in "X2" form.
 * For example, maxValue 255 gives "FF" and length 2, 4095 gives "FFF" and length 3, and value 10
 * shows as "0A". Every constructor then installs the same validator built from the given minimum
 * and maximum.
 */
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators;


namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    /// <summary>
    /// View model for a text box with a hexadecimal value
    /// </summary>
    public class TextBoxHexadecimalValidatorViewModel : TextBoxValidatorViewModel
    {
        #region Constructor

        public TextBoxHexadecimalValidatorViewModel(string title, string description, int value, string unitValue, int minValue, int maxValue)
            : base(title, description, value.ToString("X2"), unitValue, maxValue.ToString("X2").Length)
        {
            InitializeValidator(minValue, maxValue);
        }

        public TextBoxHexadecimalValidatorViewModel(string title, string description, string value, string unitValue, int minValue, int maxValue)
            : base(title, description, value, unitValue, maxValue.ToString("X2").Length)
        {
            InitializeValidator(minValue, maxValue);
        }

        public TextBoxHexadecimalValidatorViewModel(string title, string description, int value, int minValue, int maxValue)
            : base(title, description, value.ToString("X2"), string.Empty, maxValue.ToString("X2").Length)
        {
            InitializeValidator(minValue, maxValue);
        }

        public TextBoxHexadecimalValidatorViewModel(string title, string description, string value, int minValue, int maxValue)
            : base(title, description, value, string.Empty, maxValue.ToString("X2").Length)
        {
            InitializeValidator(minValue, maxValue);
        }

        private void InitializeValidator(int minValue, int maxValue)
        {
            // Chains the NotEmpty, IsHexadecimal and MinMaxHexadecimalValue checks, with the
            // bounds passed as plain ints.
            Validator = new InputManagerValidator().NotEmpty().IsHexadecimal().MinMaxHexadecimalValue(minValue, maxValue);
        }

        #endregion
    }
}
