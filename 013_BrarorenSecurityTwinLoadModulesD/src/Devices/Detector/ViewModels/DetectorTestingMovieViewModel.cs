/*
 * Picks when a testing movie is taken, always or only in installation and test mode, using two
 * localized labels bound to a DetectorTestingMovie. The stored value selects the starting list
 * index through ApplySelection. SetSelectedEnum maps SelectedIndex back into the value exposed by
 * SelectedItem.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    public class DetectorTestingMovieViewModel : EnumChooserViewModel
    {
        DetectorTestingMovie m_SelectedState;
        public DetectorTestingMovie SelectedItem { get { return m_SelectedState; } }

        public DetectorTestingMovieViewModel(string title, string description, DetectorTestingMovie selectedState)
            : base(title, description)
        {
            // Set first because ApplySelection, called from SetValues, reads it.
            m_SelectedState = selectedState;
            SetValues();
        }

        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                // Index 0 is Always and 1 is OnlyInstallationAndTestMode, in step with SetValues;
                // any other index becomes Always.
                case 0: m_SelectedState = DetectorTestingMovie.Always; break;
                case 1: m_SelectedState = DetectorTestingMovie.OnlyInstallationAndTestMode; break;
                default: m_SelectedState = DetectorTestingMovie.Always; break;
            }
        }

        protected override void SetValues()
        {
            Values.Clear();
            Values.Add(LocalizationStrings.DetectorAlways);
            Values.Add(LocalizationStrings.DetectorOnlyInstallationAndTestMode);

            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_SelectedState)
            {
                case DetectorTestingMovie.Always: SelectedIndex = 0; break;
                case DetectorTestingMovie.OnlyInstallationAndTestMode: SelectedIndex = 1; break;
                // Unknown values show the Always label, but the field keeps whatever was passed
                // in.
                default:
                    SelectedIndex = 0; break;
            }
        }
    }
}
