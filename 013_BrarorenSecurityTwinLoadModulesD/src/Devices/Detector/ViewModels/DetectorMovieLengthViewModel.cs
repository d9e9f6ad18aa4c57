/*
 * Offers five movie durations from two to ten seconds as localized labels and translates between
 * the selected position and a DetectorMovieLength. The given duration is stored, the labels are
 * loaded and SelectedIndex is set to match. SetSelectedEnum converts SelectedIndex back into the
 * value read through SelectedItem.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    public class DetectorMovieLengthViewModel : EnumChooserViewModel
    {
        DetectorMovieLength m_SelectedState;
        public DetectorMovieLength SelectedItem { get { return m_SelectedState; } }

        public DetectorMovieLengthViewModel(string title, string description, DetectorMovieLength selectedState)
            : base(title, description)
        {
            m_SelectedState = selectedState;
            SetValues();
        }

        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                // Index n stands for 2·(n+1) seconds, so index 2 gives SixSeconds. Because this
                // list stops at ten seconds, index 5 or above, or a negative index, becomes
                // TwoSeconds.
                case 0: m_SelectedState = DetectorMovieLength.TwoSeconds; break;
                case 1: m_SelectedState = DetectorMovieLength.FourSeconds; break;
                case 2: m_SelectedState = DetectorMovieLength.SixSeconds; break;
                case 3: m_SelectedState = DetectorMovieLength.EightSeconds; break;
                case 4: m_SelectedState = DetectorMovieLength.TenSeconds; break;
                default: m_SelectedState = DetectorMovieLength.TwoSeconds; break;
            }
        }

        protected override void SetValues()
        {
            // Uses the same second labels as the courtesy-light length list but only the first
            // five, so the list holds indexes 0 to 4.
            Values.Clear();
            Values.Add(LocalizationStrings.DetectorTwoSeconds);
            Values.Add(LocalizationStrings.DetectorFourSeconds);
            Values.Add(LocalizationStrings.DetectorSixSeconds);
            Values.Add(LocalizationStrings.DetectorEightSeconds);
            Values.Add(LocalizationStrings.DetectorTenSeconds);

            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_SelectedState)
            {
                case DetectorMovieLength.TwoSeconds: SelectedIndex = 0; break;
                case DetectorMovieLength.FourSeconds: SelectedIndex = 1; break;
                case DetectorMovieLength.SixSeconds: SelectedIndex = 2; break;
                case DetectorMovieLength.EightSeconds: SelectedIndex = 3; break;
                case DetectorMovieLength.TenSeconds: SelectedIndex = 4; break;
                // Unhandled values select the two-second label while the field keeps its given
                // value.
                default:
                    SelectedIndex = 0; break;
            }
        }
    }
}
