namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    /// <summary>
    /// Implementa el modelo para cualquier entrada con unidades (Milisegundos, meses, etc.
    /// </summary>
    public class TextBoxLinkedValidatorViewModel : TextBoxSelectorValidatorViewModel
    {
        private bool m_MustValidateValue;

        public override string Value
        {
            get
            {
                return base.Value;
            }

            set
            {
                if (base.Value != value)
                {
                    // Any real change turns validation back on, even after
                    // SetMustNotValidateValue.
                    this.m_MustValidateValue = true;
                    base.Value = value;
                }
            }
        }

        /// <summary>
        /// Crea una nueva instancia de la clase <see cref="TextBoxLinkedValidatorViewModel"/>.
        /// </summary>
        /// <param name="title">Contiene el título de la entrada.</param>
        /// <param name="description">Contiene la descripción de entrada.</param>
        /// <param name="value">Contiene el valor de entrada.</param>
        /// <param name="unitValue">Contiene el valor de la unidad.</param>
        /// <param name="length">Contiene la longitud de entrada.</param>
        public TextBoxLinkedValidatorViewModel(string title, string description, string value, string unitValue, int length)
            : base(title, description, value, unitValue, length)
        {
            // Validation starts on, since the base constructor may already have set the value.
            this.m_MustValidateValue = true;
        }

        /// <summary>
        /// Crea una nueva instancia de la clase <see cref="TextBoxLinkedValidatorViewModel"/>.
        /// </summary>
        /// <param name="title">Contiene el título de la entrada.</param>
        /// <param name="description">Contiene la descripción de entrada.</param>
        /// <param name="value">Contiene el valor de entrada.</param>
        /// <param name="length">Contiene la longitud de entrada.</param>
        public TextBoxLinkedValidatorViewModel(string title, string description, string value, int length):this(title,description,value, string.Empty,length)
        {
            this.m_MustValidateValue = true;
        }
        
        protected override bool HasError(string inputValue)
        {
            // While validation is off, every input counts as valid.
            return (this.m_MustValidateValue && base.HasError(inputValue));
        }

        /// <summary>
        /// Turns validation off until the next value change or SetMustValidateValue.
        /// </summary>
        public void SetMustNotValidateValue()
        {
            this.m_MustValidateValue = false;
        }

        public void SetMustValidateValue()
        {
            this.m_MustValidateValue = true;
        }
    }
}
