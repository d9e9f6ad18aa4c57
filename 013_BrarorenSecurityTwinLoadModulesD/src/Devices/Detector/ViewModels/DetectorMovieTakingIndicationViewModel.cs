/*
 * Switches the movie-taking indication between Inactive and Active through a two-entry list of
 * localized labels. The constructor stores the given DetectorMovieTakingIndication and builds the
 * list, which sets SelectedIndex from it. SetSelectedEnum maps SelectedIndex back into the value
 * SelectedItem returns.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;


namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    public class DetectorMovieTakingIndicationViewModel : EnumChooserViewModel
    {
        DetectorMovieTakingIndication m_SelectedState;
        public DetectorMovieTakingIndication SelectedItem { get { return m_SelectedState; } }

        public DetectorMovieTakingIndicationViewModel(string title, string description, DetectorMovieTakingIndication selectedState)
            : base(title, description)
        {
            // Assigned before SetValues so ApplySelection sees the starting value.
            m_SelectedState = selectedState;
            SetValues();
        }

        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                // 0 is Inactive and 1 is Active, the same order as the labels in SetValues; other
                // indexes resolve to Inactive.
                case 0: m_SelectedState = DetectorMovieTakingIndication.Inactive; break;
                case 1: m_SelectedState = DetectorMovieTakingIndication.Active; break;
                default: m_SelectedState = DetectorMovieTakingIndication.Inactive; break;
            }
        }

        protected override void SetValues()
        {
            Values.Clear();
            Values.Add(LocalizationStrings.Inactive);
            Values.Add(LocalizationStrings.Active);

            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_SelectedState)
            {
                case DetectorMovieTakingIndication.Inactive: SelectedIndex = 0; break;
                case DetectorMovieTakingIndication.Active: SelectedIndex = 1; break;
                // A value outside the two members selects Inactive's label without changing the
                // stored field.
                default:
                    SelectedIndex = 0; break;
            }
        }
    }
}
