/*
 * Presents four localized labels and keeps a CarirEnvelopeNumber in step with the chosen position.
 * The constructor stores the starting value and builds the list, and ApplySelection then turns
 * that value into the base's SelectedIndex. The SetSelectedEnum override goes the other way,
 * turning SelectedIndex back into the enum that SelectedItem returns.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    public class CarirEnvelopeNumberViewModel : EnumChooserViewModel
    {
        /// <summary>
        /// Holds the starting value until SetSelectedEnum overwrites it. A value outside the four
        /// handled members is kept as given, so SelectedItem returns it even though the list shows
        /// index 0.
        /// </summary>
        CarirEnvelopeNumber m_SelectedState;
        public CarirEnvelopeNumber SelectedItem { get { return m_SelectedState; } }

        public CarirEnvelopeNumberViewModel(string title, string description, CarirEnvelopeNumber selectedState)
            : base(title, description)
        {
            // Must be assigned before SetValues, because ApplySelection reads this field to pick
            // the index; for example Dissuasion selects index 2.
            m_SelectedState = selectedState;
            SetValues();
        }

        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                case 0: m_SelectedState = CarirEnvelopeNumber.Intrusion; break;
                case 1: m_SelectedState = CarirEnvelopeNumber.Prealarm; break;
                case 2: m_SelectedState = CarirEnvelopeNumber.Dissuasion; break;
                case 3: m_SelectedState = CarirEnvelopeNumber.Warning; break;
                default: m_SelectedState = CarirEnvelopeNumber.Intrusion; break;
            }
        }

        protected override void SetValues()
        {
            Values.Clear();
            Values.Add(LocalizationStrings.Intrusion);
            Values.Add(LocalizationStrings.Prealarm);
            Values.Add(LocalizationStrings.Dissuasion);
            Values.Add(LocalizationStrings.Warning);

            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_SelectedState)
            {
                case CarirEnvelopeNumber.Intrusion: SelectedIndex = 0; break;
                case CarirEnvelopeNumber.Prealarm: SelectedIndex = 1; break;
                case CarirEnvelopeNumber.Dissuasion: SelectedIndex = 2; break;
                case CarirEnvelopeNumber.Warning: SelectedIndex = 3; break;
                default: SelectedIndex = 0; break;
            }
        }
    }
}
