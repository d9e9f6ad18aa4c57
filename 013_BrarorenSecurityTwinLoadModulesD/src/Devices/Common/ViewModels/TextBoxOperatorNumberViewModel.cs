namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    #region References

    using Validators;
    
    #endregion

    /// <summary>
    /// The text box operator number view model.
    /// </summary>
    public class TextBoxOperatorNumberViewModel : TextBoxValidatorViewModel
    {
        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="TextBoxOperatorNumberViewModel"/> class.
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
        /// <param name="length">
        /// The length.
        /// </param>
        public TextBoxOperatorNumberViewModel(
            string title,
            string description,
            string value,
            string unitValue,
            int length) : base(title, description, value, unitValue, length)
        {
            // This replaces the default validator after the base constructor has already stored
            // the value, so the initial value is not checked. MaxLength comes straight from the
            // caller, not from a numeric bound. The guide stays empty until BeginEdit.
            this.Validator = new OperatorNumberValidator();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextBoxOperatorNumberViewModel"/> class.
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
        /// <param name="length">
        /// The length.
        /// </param>
        public TextBoxOperatorNumberViewModel(string title, string description, string value, int length) : this(title, description, value, string.Empty, length)
        {
        }
        #endregion
    }
}
