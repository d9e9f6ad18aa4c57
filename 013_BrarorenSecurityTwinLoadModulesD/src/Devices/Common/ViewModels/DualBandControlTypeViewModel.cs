namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;

    /// <summary>
    /// Representa tipos soportados de dual band control, para una entrada.
    /// </summary>
    public class DualBandControlTypeViewModel : EnumChooserViewModel
    {
        #region Fields
        /// <summary>
        /// Contiene el estado seleccionado.
        /// </summary>
        private DualBandControlType m_SelectedState;
        #endregion Fields

        #region Prperties
        /// <summary>
        /// Contiene el elemento que se ha seleccionado.
        /// </summary>
        /// <value>El elemento seleccionado.</value>
        public DualBandControlType SelectedItem
        {
            get
            {
                return this.m_SelectedState;
            }

            set
            {
                this.m_SelectedState = value;
                this.SetValues();
            }
        }
        #endregion Prperties

        #region Constructors
        /// <summary>
        /// Crea una nueva instancia de la clase <see cref="DualBandControlTypeViewModel"/>.
        /// </summary>
        /// <param name="title">Contiene el título.</param>
        /// <param name="description">Contiene la descripción.</param>
        /// <param name="selectedState">Contiene el estado seleccionado.</param>
        public DualBandControlTypeViewModel(string title, string description, DualBandControlType selectedState)
            : base(title, description)
        {
            // Assigns the field directly so SetValues is called only once during construction.
            this.m_SelectedState = selectedState;
            this.SetValues();
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Establece la selección de dual band control para una entrada.
        /// </summary>
        protected override void SetSelectedEnum()
        {
            // Index 0 is SingleBand and 1 is DualBand, matching the order of texts in SetValues.
            switch (this.SelectedIndex)
            {
                case 0:
                    {
                        this.m_SelectedState = DualBandControlType.SingleBandControl;
                        break;
                    }

                case 1:
                    {
                        this.m_SelectedState = DualBandControlType.DualBandControl;
                        break;
                    }

                // An out of range index, including -1, maps to SingleBand.
                default:
                    {
                        this.m_SelectedState = DualBandControlType.SingleBandControl;
                        break;
                    }
            }
        }

        /// <summary>
        /// Asigna textos a dual band control para una entrada.
        /// </summary>
        protected override void SetValues()
        {
            // Clearing keeps the list at two entries when SetValues is called again from
            // SelectedItem.
            this.Values.Clear();
            this.Values.Add(Localization.LocalizationStrings.DualBandControlTypeSingleBand);
            this.Values.Add(Localization.LocalizationStrings.DualBandControlTypeDualBand);
            // Selection is applied after the texts exist so the index is valid.
            this.ApplySelection();
        }

        /// <summary>
        /// Inverse of SetSelectedEnum; keep both mappings in step.
        /// </summary>
        private void ApplySelection()
        {
            switch (this.m_SelectedState)
            {
                case DualBandControlType.SingleBandControl:
                    {
                        this.SelectedIndex = 0;
                        break;
                    }

                case DualBandControlType.DualBandControl:
                    {
                        this.SelectedIndex = 1;
                        break;
                    }

                // Any unmapped value shows as SingleBand.
                default:
                    {
                        this.SelectedIndex = 0;
                        break;
                    }
            }
        }
        #endregion Methods
    }
}
