/*
 * Presents the detector sound level as a two-entry localized choice, with Weak at index 0 and
 * Strong at index 1. The constructor stores the starting level and calls SetValues, which fills
 * the list and then sets SelectedIndex through ApplySelection. SetSelectedEnum maps the index back
 * to the level that SelectedItem returns.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    public class DetectorSoundIndicationLevelViewModel : EnumChooserViewModel
    {
        private DetectorSoundIndicationLevel m_SelectedState;

        /// <summary>
        /// Access to the selected item.
        /// </summary>
        public DetectorSoundIndicationLevel SelectedItem
        {
            get
            {
                return m_SelectedState;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectorSoundIndicationLevelViewModel"/> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="description">The description.</param>
        /// <param name="selectedState">State of the selected.</param>
        public DetectorSoundIndicationLevelViewModel(
            string title,
            string description,
            DetectorSoundIndicationLevel selectedState)
            : base(title, description)
        {
            // Stored before SetValues, because ApplySelection reads it to choose the initial
            // index.
            m_SelectedState = selectedState;
            SetValues();
        }

        /// <summary>
        /// Sets the selected enum.
        /// </summary>
        protected override void SetSelectedEnum()
        {
            // Index positions mirror the order of the labels in SetValues. Any index other than 1,
            // such as -1 or 2, yields Weak.
            switch (SelectedIndex)
            {
                case 0:
                    m_SelectedState = DetectorSoundIndicationLevel.Weak;
                    break;
                case 1:
                    m_SelectedState = DetectorSoundIndicationLevel.Strong;
                    break;
                default:
                    m_SelectedState = DetectorSoundIndicationLevel.Weak;
                    break;
            }
        }

        /// <summary>
        /// Sets the values.
        /// </summary>
        protected override void SetValues()
        {
            // Cleared first so that calling SetValues again still leaves exactly two entries,
            // keeping indexes 0 and 1 valid.
            Values.Clear();

            Values.Add(LocalizationStrings.DetectorWeak);
            Values.Add(LocalizationStrings.DetectorStrong);

            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_SelectedState)
            {
                case DetectorSoundIndicationLevel.Weak:
                    SelectedIndex = 0;
                    break;
                case DetectorSoundIndicationLevel.Strong:
                    SelectedIndex = 1;
                    break;
                // Any level other than Weak and Strong selects index 0, the Weak label, while the
                // stored level itself is left unchanged.
                default:
                    SelectedIndex = 0;
                    break;
            }
        }
    }
}
