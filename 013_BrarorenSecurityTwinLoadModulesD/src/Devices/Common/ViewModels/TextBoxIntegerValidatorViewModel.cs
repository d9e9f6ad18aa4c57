namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    #region References

    using System.Globalization;

    using Validators;

    #endregion

    /// <summary>
    /// The text box integer validator view model.
    /// </summary>
    public class TextBoxIntegerValidatorViewModel : TextBoxValidatorViewModel
    {
        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="TextBoxIntegerValidatorViewModel"/> class.
        /// </summary>
        /// <param name="title">
        /// The title.
        /// </param>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="unitValue">
        /// The unit value.
        /// </param>
        /// <param name="minValue">
        /// The min value.
        /// </param>
        /// <param name="maxValue">
        /// The max value.
        /// </param>
        public TextBoxIntegerValidatorViewModel(string title, string description, int value,string unitValue, int minValue, int maxValue) : base(title, description, value.ToString(CultureInfo.InvariantCulture), unitValue, maxValue.ToString(CultureInfo.InvariantCulture).Length)
        {
            // MaxLength counts only the characters of maxValue, sign included. Example: 9999 gives
            // 4 and -5 gives 2. A min with more digits, e.g. -1000 with max 50, is cut to 2
            // characters.
            this.InitializeValidator(minValue, maxValue);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextBoxIntegerValidatorViewModel"/> class.
        /// </summary>
        /// <param name="title">
        /// The title.
        /// </param>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="unitValue">
        /// The unit value.
        /// </param>
        /// <param name="minValue">
        /// The min value.
        /// </param>
        /// <param name="maxValue">
        /// The max value.
        /// </param>
        public TextBoxIntegerValidatorViewModel(string title, string description, string value, string unitValue, int minValue, int maxValue)
            : base(title, description, value, unitValue, maxValue.ToString(CultureInfo.InvariantCulture).Length)
        {
            this.InitializeValidator(minValue, maxValue);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextBoxIntegerValidatorViewModel"/> class.
        /// </summary>
        /// <param name="title">
        /// The title.
        /// </param>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="minValue">
        /// The min value.
        /// </param>
        /// <param name="maxValue">
        /// The max value.
        /// </param>
        public TextBoxIntegerValidatorViewModel(string title, string description, int value, int minValue, int maxValue) : base(title, description, value.ToString(CultureInfo.InvariantCulture), string.Empty, maxValue.ToString(CultureInfo.InvariantCulture).Length)
        {
            this.InitializeValidator(minValue, maxValue);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextBoxIntegerValidatorViewModel"/> class.
        /// </summary>
        /// <param name="title">
        /// The title.
        /// </param>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="minValue">
        /// The min value.
        /// </param>
        /// <param name="maxValue">
        /// The max value.
        /// </param>
        public TextBoxIntegerValidatorViewModel(string title, string description, string value, int minValue, int maxValue)
            : base(title, description, value, string.Empty, maxValue.ToString(CultureInfo.InvariantCulture).Length)
        {
            this.InitializeValidator(minValue, maxValue);
        }

        /// <summary>
        /// The initialize validator.
        /// </summary>
        /// <param name="minValue">
        /// The min value.
        /// </param>
        /// <param name="maxValue">
        /// The max value.
        /// </param>
        private void InitializeValidator(int minValue, int maxValue)
        {
            // The checks run as not empty, then numeric, then within range. This replaces the
            // empty validator set by the base constructor.
            this.Validator = new InputManagerValidator().NotEmpty().IsNumeric().MinMaxValue(minValue, maxValue);
        }

        /// <summary>
        /// The edit validator.
        /// </summary>
        /// <param name="newMinValue">
        /// The new min value.
        /// </param>
        /// <param name="newMaxValue">
        /// The new max value.
        /// </param>
        public void EditValidator(int newMinValue, int newMaxValue)
        {
            // MaxLength is set before the validator is swapped. The current Value is not
            // re-validated here; the guide text is rebuilt for the new bounds.
            this.MaxLength = newMaxValue.ToString(CultureInfo.InvariantCulture).Length;
            this.Validator = new InputManagerValidator().NotEmpty().IsNumeric().MinMaxValue(newMinValue, newMaxValue);
            this.UpdateGuide();
        }
        #endregion
    }
}
