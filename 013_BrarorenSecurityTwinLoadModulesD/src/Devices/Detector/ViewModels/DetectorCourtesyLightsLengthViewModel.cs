/*
 * Offers six courtesy-light durations, two to twelve seconds in two-second steps, as localized
 * labels and converts between the chosen list position and a DetectorCourtesyLightsLength. The
 * constructor records the incoming duration. SetValues then rebuilds the six labels, and
 * ApplySelection points SelectedIndex at the matching one. SetSelectedEnum reads SelectedIndex to
 * refresh the value returned by SelectedItem.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    public class DetectorCourtesyLightsLengthViewModel : EnumChooserViewModel
    {
        DetectorCourtesyLightsLength m_SelectedState;
        public DetectorCourtesyLightsLength SelectedItem { get { return m_SelectedState; } }

        public DetectorCourtesyLightsLengthViewModel(string title, string description, DetectorCourtesyLightsLength selectedState)
            : base(title, description)
        {
            // Set before SetValues runs, since ApplySelection switches on this field.
            m_SelectedState = selectedState;
            SetValues();
        }

        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                // Position n maps to 2·(n+1) seconds: index 3 gives EightSeconds and index 5 gives
                // TwelveSeconds. Anything outside 0 to 5 is treated as TwoSeconds.
                case 0: m_SelectedState = DetectorCourtesyLightsLength.TwoSeconds; break;
                case 1: m_SelectedState = DetectorCourtesyLightsLength.FourSeconds; break;
                case 2: m_SelectedState = DetectorCourtesyLightsLength.SixSeconds; break;
                case 3: m_SelectedState = DetectorCourtesyLightsLength.EightSeconds; break;
                case 4: m_SelectedState = DetectorCourtesyLightsLength.TenSeconds; break;
                case 5: m_SelectedState = DetectorCourtesyLightsLength.TwelveSeconds; break;
                default: m_SelectedState = DetectorCourtesyLightsLength.TwoSeconds; break;
            }
        }

        protected override void SetValues()
        {
            // Clearing first keeps the list at exactly six entries if this runs again. Each Add
            // position is the index that both switches rely on.
            Values.Clear();
            Values.Add(LocalizationStrings.DetectorTwoSeconds);
            Values.Add(LocalizationStrings.DetectorFourSeconds);
            Values.Add(LocalizationStrings.DetectorSixSeconds);
            Values.Add(LocalizationStrings.DetectorEightSeconds);
            Values.Add(LocalizationStrings.DetectorTenSeconds);
            Values.Add(LocalizationStrings.DetectorTwelveSeconds);

            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_SelectedState)
            {
                case DetectorCourtesyLightsLength.TwoSeconds: SelectedIndex = 0; break;
                case DetectorCourtesyLightsLength.FourSeconds: SelectedIndex = 1; break;
                case DetectorCourtesyLightsLength.SixSeconds: SelectedIndex = 2; break;
                case DetectorCourtesyLightsLength.EightSeconds: SelectedIndex = 3; break;
                case DetectorCourtesyLightsLength.TenSeconds: SelectedIndex = 4; break;
                case DetectorCourtesyLightsLength.TwelveSeconds: SelectedIndex = 5; break;
                // Unhandled durations show the first label without altering the stored field.
                default:
                    SelectedIndex = 0; break;
            }
        }
    }
}
