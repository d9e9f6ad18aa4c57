/*
 * Keeps an AlarmSystemAudibleSoundIndication value and a two-row localized list in step. The
 * constructor stores the value and calls SetValues, which fills the rows and lets ApplySelection
 * choose SelectedIndex. SetSelectedEnum turns the chosen row back into the value SelectedItem
 * returns.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    /// <summary>
    /// Picks the sound indication of a notification (warning, deterrence, pre-alarm): 0 inactive, 1 audible. The row order in SetValues and both switches must stay in step.
    /// </summary>
    public class SoundNotificationViewModel : EnumChooserViewModel
    {
        /// <summary>
        /// Current choice; written by the constructor and SetSelectedEnum, read by ApplySelection
        /// and SelectedItem.
        /// </summary>
        private AlarmSystemAudibleSoundIndication m_SelectedIndication;

        public AlarmSystemAudibleSoundIndication SelectedItem
        {
            get { return m_SelectedIndication; }
        }

        public SoundNotificationViewModel(string title, string description, AlarmSystemAudibleSoundIndication selectedIndication)
            : base(title, description)
        {
            // Must come before SetValues so ApplySelection starts on the stored value's row.
            m_SelectedIndication = selectedIndication;
            SetValues();
        }

        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                case 0:
                    m_SelectedIndication = AlarmSystemAudibleSoundIndication.Inactive;
                    break;
                case 1:
                    m_SelectedIndication = AlarmSystemAudibleSoundIndication.Audible;
                    break;
                // Any other index, such as -1, maps to Inactive, like row 0.
                default:
                    m_SelectedIndication = AlarmSystemAudibleSoundIndication.Inactive;
                    break;
            }
        }

        protected override void SetValues()
        {
            // Clearing first keeps two rows if SetValues is called again.
            Values.Clear();
            Values.Add(LocalizationStrings.Inactive);
            Values.Add(LocalizationStrings.Audible);
            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_SelectedIndication)
            {
                case AlarmSystemAudibleSoundIndication.Inactive:
                    SelectedIndex = 0;
                    break;
                case AlarmSystemAudibleSoundIndication.Audible:
                    SelectedIndex = 1;
                    break;
                // An unlisted value selects row 0 without changing the field, so SelectedItem
                // keeps returning it until SetSelectedEnum runs.
                default:
                    SelectedIndex = 0;
                    break;
            }
        }
    }
}
