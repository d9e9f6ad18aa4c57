namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators;

    /// <summary>
    /// Implementa el modelo para cualquier entrada con unidades (Milisegundos, meses, etc.
    /// </summary>
    public class RingbellsNumberDoubleCallViewModel : TextBoxValidatorViewModel
    {
        /// <summary>
        /// Crea una nueva instancia de la clase <see cref="RingbellsNumberDoubleCallViewModel"/>.
        /// </summary>
        /// <param name="title">Contiene el título de la entrada.</param>
        /// <param name="description">Contiene la descripción de entrada.</param>
        /// <param name="value">Contiene el valor de entrada.</param>
        /// <param name="unitValue">Contiene el valor de la unidad.</param>
        /// <param name="length">Contiene la longitud de entrada.</param>
        public RingbellsNumberDoubleCallViewModel(string title, string description, string value, string unitValue, int length)
            : base(title, description, value, unitValue, length)
        {
            // Replaces the validator set by the base constructor with the double call rules, which
            // also require a non empty value.
            this.Validator = new InputManagerValidator().NotEmpty().SetRingbellsNumberDoubleCallValidator();
        }
        
        /// <summary>
        /// Crea una nueva instancia de la clase <see cref="RingbellsNumberDoubleCallViewModel"/>.
        /// </summary>
        /// <param name="title">Contiene el título de la entrada.</param>
        /// <param name="description">Contiene la descripción de entrada.</param>
        /// <param name="value">Contiene el valor de entrada.</param>
        /// <param name="length">Contiene la longitud de entrada.</param>
        public RingbellsNumberDoubleCallViewModel(string title, string description, string value, int length)
            : this(title, description, value, string.Empty, length)
        {
            // The chained constructor has already set the same validator, so this assignment
            // repeats it.
            this.Validator = new InputManagerValidator().NotEmpty().SetRingbellsNumberDoubleCallValidator();
        }
    }
}
