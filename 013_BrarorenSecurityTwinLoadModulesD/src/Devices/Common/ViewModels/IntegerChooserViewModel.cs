namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    using System.Globalization;

    /// <summary>
    /// Representa un selector de valores enteros.
    /// </summary>
    public class IntegerChooserViewModel : EnumChooserViewModel
    {
        #region Fields
        /// <summary>
        /// Contiene el valor seleccionado.
        /// </summary>
        private int m_SelectedValue;

        /// <summary>
        /// Contiene el valor máximo.
        /// </summary>
        private int m_MaxValue;
        #endregion Fields

        #region Prperties
        /// <summary>
        /// Contiene el elemento que se ha seleccionado.
        /// </summary>
        /// <value>El elemento seleccionado.</value>
        public int SelectedItem
        {
            get
            {
                return this.m_SelectedValue;
            }
        }
        #endregion Prperties

        #region Constructors
        /// <summary>
        /// Crea una nueva instancia de la clase <see cref="IntegerChooserViewModel"/>.
        /// </summary>
        /// <param name="title">Contiene el título.</param>
        /// <param name="description">Contiene la descripción.</param>
        /// <param name="selectedValue">Contiene el valor seleccionado.</param>
        /// <param name="maxValue">Contiene el valor máximo.</param>
        public IntegerChooserViewModel(string title, string description, int selectedValue, int maxValue)
            : base(title, description)
        {
            this.m_SelectedValue = selectedValue;
            this.m_MaxValue = maxValue;

            this.SetValues();
           
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Establece el valor seleccionado.
        /// </summary>
        protected override void SetSelectedEnum()
        {
            // The index is the value itself: index 0 means 0, shown as Inactive, and index n means
            // n.
            this.m_SelectedValue = this.SelectedIndex;
        }

        /// <summary>
        /// Asigna textos a los valores disponibles.
        /// </summary>
        protected override void SetValues()
        {
            this.Values.Clear(); 
            
            // Builds maxValue + 1 entries; with maxValue 3 the list is Inactive, 1, 2, 3.
            for (int i = 0; i <= this.m_MaxValue; i++)
			{
			   if (i == 0)
               {
                   this.Values.Add(Localization.LocalizationStrings.Inactive);
               }
               else
               {
                   // Invariant culture keeps numbers free of culture specific formatting.
                   this.Values.Add(i.ToString(CultureInfo.InvariantCulture));
               }
			}

            this.ApplySelection();
        }

        private void ApplySelection()
        {
            // A selected value outside 0 to maxValue gives an index with no matching entry.
            this.SelectedIndex = this.m_SelectedValue;
        }

        #endregion Methods
    }
}
