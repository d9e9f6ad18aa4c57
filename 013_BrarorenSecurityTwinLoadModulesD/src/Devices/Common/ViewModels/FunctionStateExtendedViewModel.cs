/*
 * Offers a three-way choice for an alarm system function's extended state and keeps an enum value
 * and a list index in step. The constructor and the SelectedItem setter store the state. SetValues
 * then refills Values with three localized labels, and ApplySelection moves SelectedIndex to the
 * matching position. SetSelectedEnum maps the other way, from index to state. The order in which
 * SetValues adds labels must match the index numbers in both switches, because positions 0, 1 and
 * 2 stand for Inactive, ActiveAlways and ActiveArmed.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;

    /// <summary>
    /// Representa un estado extendido de una función.
    /// </summary>
    public class FunctionStateExtendedViewModel : EnumChooserViewModel
    {
        #region Fields

        /// <summary>
        /// Contiene el estado seleccionado.
        /// </summary>
        private AlarmSystemFunctionStateExtended m_SelectedState;

        #endregion

        #region Prperties

        /// <summary>
        /// Contiene el elemento que se ha seleccionado.
        /// </summary>
        /// <value>El elemento seleccionado.</value>
        public AlarmSystemFunctionStateExtended SelectedItem
        {
            get
            {
                return m_SelectedState;
            }

            set
            {
                m_SelectedState = value;
                // Each assignment rebuilds the whole label list, not just the index, so the labels
                // are refreshed before ApplySelection sets SelectedIndex.
                this.SetValues();
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Crea una nueva instancia de la clase <see cref="FunctionStateExtendedViewModel"/>.
        /// </summary>
        /// <param name="title">Contiene el título.</param>
        /// <param name="description">Contiene la descripción.</param>
        /// <param name="selectedState">Contiene el estado seleccionado.</param>
        public FunctionStateExtendedViewModel(string title, string description, AlarmSystemFunctionStateExtended selectedState)
            : base(title, description)
        {
            // The field is set before SetValues so that ApplySelection reads the state passed in,
            // not the field's default.
            this.m_SelectedState = selectedState;
            this.SetValues();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Establece la selección del estado de la función.
        /// </summary>
        protected override void SetSelectedEnum()
        {
            // Index 2, for example, yields ActiveArmed. Any index outside 0 to 2, such as -1 for
            // no selection, falls back to Inactive.
            switch (this.SelectedIndex)
            {
                case 0:
                {
                    this.m_SelectedState = AlarmSystemFunctionStateExtended.Inactive;
                    break;
                }

                case 1:
                {
                    this.m_SelectedState = AlarmSystemFunctionStateExtended.ActiveAlways;
                    break;
                }

                case 2:
                {
                    this.m_SelectedState = AlarmSystemFunctionStateExtended.ActiveArmed;
                    break;
                }

                default:
                {
                    this.m_SelectedState = AlarmSystemFunctionStateExtended.Inactive;
                    break;
                }
            }
        }

        /// <summary>
        /// Asigna textos a los estados de la función.
        /// </summary>
        protected override void SetValues()
        {
            // Clearing first keeps the list at exactly three entries, however often this runs.
            this.Values.Clear();
            this.Values.Add(Localization.LocalizationStrings.Inactive);
            this.Values.Add(Localization.LocalizationStrings.TriggeringAlways);
            this.Values.Add(Localization.LocalizationStrings.TriggeringIfArmed);
            // ApplySelection comes after the labels are added, so the index it sets already has an
            // entry.
            this.ApplySelection();
        }

        /// <summary>
        /// This is the inverse of SetSelectedEnum. An enum value with no case here shows as index 0
        /// (Inactive), while m_SelectedState itself keeps that value.
        /// </summary>
        protected void ApplySelection()
        {
            switch (this.m_SelectedState)
            {
                case AlarmSystemFunctionStateExtended.Inactive:
                {
                    this.SelectedIndex = 0;
                    break;
                }

                case AlarmSystemFunctionStateExtended.ActiveAlways:
                {
                    this.SelectedIndex = 1;
                    break;
                }

                case AlarmSystemFunctionStateExtended.ActiveArmed:
                {
                    this.SelectedIndex = 2;
                    break;
                }

                default:
                {
                    this.SelectedIndex = 0;
                    break;
                }
            }
        }
        #endregion
    }
}
