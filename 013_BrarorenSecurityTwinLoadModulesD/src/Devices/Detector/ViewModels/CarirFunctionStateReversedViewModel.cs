/*
 * Presents a two-state enum as a chooser whose localized labels are indexed 0 for Inactive and 1
 * for Active, kept in step with the stored state. SetValues rebuilds the label list and then
 * derives SelectedIndex from the stored state. SetSelectedEnum maps the index back to the state.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    public class CarirFunctionStateReversedViewModel : EnumChooserViewModel
    {
        private CarirFunctionStateReversed m_SelectedState;
        public CarirFunctionStateReversed SelectedItem
        {
            get { return m_SelectedState; }
            // Rebuilds the labels and reapplies the index so the chooser reflects the newly
            // assigned state.
            set { m_SelectedState = value; SetValues(); }
        }

        public string SelectedItemValue
        {
            // Returns the label at the current index, or an empty string while Values is null.
            get { return Values == null ? string.Empty : Values[SelectedIndex]; }
        }

        public bool IsInactive
        {
            get { return m_SelectedState == CarirFunctionStateReversed.Inactive; }
        }

        public CarirFunctionStateReversedViewModel(string title, string description, CarirFunctionStateReversed selectedState)
            : base(title, description)
        {
            m_SelectedState = selectedState;
            SetValues();
        }

        /// <summary>
        /// Index 0 maps to Inactive and 1 to Active; any other index, for example -1, falls back to
        /// Inactive.
        /// </summary>
        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                case 0:
                    m_SelectedState = CarirFunctionStateReversed.Inactive;
                    break;
                case 1:
                    m_SelectedState = CarirFunctionStateReversed.Active;
                    break;
                default:
                    m_SelectedState = CarirFunctionStateReversed.Inactive;
                    break;
            }
        }

        /// <summary>
        /// The order of the two Add calls must match the index mapping in both switches.
        /// ApplySelection runs last so that the index points into the filled list.
        /// </summary>
        protected override void SetValues()
        {
            Values.Clear();
            Values.Add(LocalizationStrings.Inactive);
            Values.Add(LocalizationStrings.Active);
            ApplySelection();
        }
        /// <summary>
        /// Any enum value other than Active selects index 0, the Inactive label.
        /// </summary>
        private void ApplySelection()
        {
            switch (m_SelectedState)
            {
                case CarirFunctionStateReversed.Active:
                    SelectedIndex = 1;
                    break;
                case CarirFunctionStateReversed.Inactive:
                    SelectedIndex = 0;
                    break;
                default:
                    SelectedIndex = 0;
                    break;
            }
        }
    }
}
