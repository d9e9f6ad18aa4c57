/*
 * Maps a three-level DetectorDetectionSensitivity onto a list of three localized labels and back.
 * After the base constructor runs, the given level is stored, the labels are loaded and
 * SelectedIndex is set to that level's position. SetSelectedEnum turns the current SelectedIndex
 * into the level returned by SelectedItem.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    public class DetectorDetectionSensitivityViewModel : EnumChooserViewModel
    {
        DetectorDetectionSensitivity m_SelectedState;
        public DetectorDetectionSensitivity SelectedItem { get { return m_SelectedState; } }

        public DetectorDetectionSensitivityViewModel(string title, string description, DetectorDetectionSensitivity selectedState)
            : base(title, description)
        {
            m_SelectedState = selectedState;
            SetValues();
        }

        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                // Weak, Medium and Strong sit at 0, 1 and 2, paired with the DetectorMin,
                // DetectorMiddle and DetectorMax labels added in SetValues. An unexpected index
                // resolves to Weak.
                case 0: m_SelectedState = DetectorDetectionSensitivity.Weak; break;
                case 1: m_SelectedState = DetectorDetectionSensitivity.Medium; break;
                case 2: m_SelectedState = DetectorDetectionSensitivity.Strong; break;
                default: m_SelectedState = DetectorDetectionSensitivity.Weak; break;
            }
        }

        protected override void SetValues()
        {
            Values.Clear();
            Values.Add(LocalizationStrings.DetectorMin);
            Values.Add(LocalizationStrings.DetectorMiddle);
            Values.Add(LocalizationStrings.DetectorMax);

            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_SelectedState)
            {
                case DetectorDetectionSensitivity.Weak: SelectedIndex = 0; break;
                case DetectorDetectionSensitivity.Medium: SelectedIndex = 1; break;
                case DetectorDetectionSensitivity.Strong: SelectedIndex = 2; break;
                // A level not listed above selects the first label but leaves the field as given.
                default:
                    SelectedIndex = 0; break;
            }
        }
    }
}
