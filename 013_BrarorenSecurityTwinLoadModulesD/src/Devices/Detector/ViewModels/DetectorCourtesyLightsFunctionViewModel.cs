/*
 * Lets the user pick between two courtesy-light behaviours shown as localized labels, mapping list
 * position to a DetectorCourtesyLightsFunction and back. Construction stores the given value,
 * fills Values and sets SelectedIndex from it. SetSelectedEnum converts SelectedIndex into the
 * value exposed by SelectedItem.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    public class DetectorCourtesyLightsFunctionViewModel : EnumChooserViewModel
    {
        DetectorCourtesyLightsFunction m_SelectedState;
        public DetectorCourtesyLightsFunction SelectedItem { get { return m_SelectedState; } }

        public DetectorCourtesyLightsFunctionViewModel(string title, string description, DetectorCourtesyLightsFunction selectedState)
            : base(title, description)
        {
            m_SelectedState = selectedState;
            SetValues();
        }

        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                // Indexes here, in SetValues and in ApplySelection must agree: 0 is Never and 1 is
                // HandBadgeDetection. Any other index, such as -1, falls back to Never.
                case 0: m_SelectedState = DetectorCourtesyLightsFunction.Never; break;
                case 1: m_SelectedState = DetectorCourtesyLightsFunction.HandBadgeDetection; break;
                default: m_SelectedState = DetectorCourtesyLightsFunction.Never; break;
            }
        }

        protected override void SetValues()
        {
            Values.Clear();
            Values.Add(LocalizationStrings.DetectorNever);
            Values.Add(LocalizationStrings.DetectorHandBadgeDetection);

            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_SelectedState)
            {
                case DetectorCourtesyLightsFunction.Never: SelectedIndex = 0; break;
                case DetectorCourtesyLightsFunction.HandBadgeDetection: SelectedIndex = 1; break;
                // An unlisted enum value selects index 0 in the list but leaves the stored field
                // unchanged.
                default:
                    SelectedIndex = 0; break;
            }
        }
    }
}
