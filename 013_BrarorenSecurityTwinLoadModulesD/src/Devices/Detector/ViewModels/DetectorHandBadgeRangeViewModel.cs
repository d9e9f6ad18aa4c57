/*
 * Binds a two-option DetectorHandBadgeRange to a list of two localized labels. The stored range
 * picks the initial SelectedIndex when the list is built. SetSelectedEnum converts SelectedIndex
 * back into the range exposed through SelectedItem.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    public class DetectorHandBadgeRangeViewModel : EnumChooserViewModel
    {
        DetectorHandBadgeRange m_SelectedState;
        public DetectorHandBadgeRange SelectedItem { get { return m_SelectedState; } }

        public DetectorHandBadgeRangeViewModel(string title, string description, DetectorHandBadgeRange selectedState)
            : base(title, description)
        {
            // Stored ahead of SetValues because ApplySelection derives SelectedIndex from it.
            m_SelectedState = selectedState;
            SetValues();
        }

        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                // Index 0 is Short and 1 is Long, matching the Add order in SetValues; other
                // indexes become Short.
                case 0: m_SelectedState = DetectorHandBadgeRange.Short; break;
                case 1: m_SelectedState = DetectorHandBadgeRange.Long; break;
                default: m_SelectedState = DetectorHandBadgeRange.Short; break;
            }
        }

        protected override void SetValues()
        {
            // Cleared before filling so repeated calls do not append duplicate labels and shift
            // the index mapping.
            Values.Clear();
            Values.Add(LocalizationStrings.DetectorShort);
            Values.Add(LocalizationStrings.DetectorLong);

            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_SelectedState)
            {
                case DetectorHandBadgeRange.Short: SelectedIndex = 0; break;
                case DetectorHandBadgeRange.Long: SelectedIndex = 1; break;
                default:
                    SelectedIndex = 0; break;
            }
        }
    }
}
