/*
 * Keeps an AlarmSystemTypeOfSoundIndicationForIntrusionProtectionCommands value and a two-row
 * localized list in step. The constructor stores the value, SetValues builds the rows and
 * ApplySelection picks the row. SetSelectedEnum maps the chosen row back to the value SelectedItem
 * returns.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    /// <summary>
    /// Picks the sound indication of the intrusion protection on/off commands: 0 inactive, 1 vocal. The row order in SetValues and both switches must stay in step.
    /// </summary>
    public class SoundNotificationOnOffOnViewModel : EnumChooserViewModel
    {
        /// <summary>
        /// Current choice, written by the constructor and SetSelectedEnum and read by
        /// ApplySelection and SelectedItem.
        /// </summary>
        private AlarmSystemTypeOfSoundIndicationForIntrusionProtectionCommands m_SelectedIndication;

        public AlarmSystemTypeOfSoundIndicationForIntrusionProtectionCommands SelectedItem
        {
            get { return m_SelectedIndication; }
        }

        public SoundNotificationOnOffOnViewModel(string title, string description, AlarmSystemTypeOfSoundIndicationForIntrusionProtectionCommands selectedIndication)
            : base(title, description)
        {
            // Set before SetValues, since ApplySelection reads it to choose the starting row.
            m_SelectedIndication = selectedIndication;
            SetValues();
        }

        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                case 0:
                    m_SelectedIndication = AlarmSystemTypeOfSoundIndicationForIntrusionProtectionCommands.Inactive;
                    break;
                case 1:
                    m_SelectedIndication = AlarmSystemTypeOfSoundIndicationForIntrusionProtectionCommands.Vocale;
                    break;
                // Any index other than 0 or 1, for example -1, maps to Inactive.
                default:
                    m_SelectedIndication = AlarmSystemTypeOfSoundIndicationForIntrusionProtectionCommands.Inactive;
                    break;
            }
        }

        protected override void SetValues()
        {
            // Clearing first keeps the list at two rows when SetValues runs again.
            Values.Clear();
            Values.Add(LocalizationStrings.Inactive);
            Values.Add(LocalizationStrings.Vocale);
            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_SelectedIndication)
            {
                case AlarmSystemTypeOfSoundIndicationForIntrusionProtectionCommands.Inactive:
                    SelectedIndex = 0;
                    break;
                case AlarmSystemTypeOfSoundIndicationForIntrusionProtectionCommands.Vocale:
                    SelectedIndex = 1;
                    break;
                // An unlisted value shows row 0 but stays in the field, so SelectedItem returns it
                // until SetSelectedEnum runs.
                default:
                    SelectedIndex = 0;
                    break;
            }
        }
    }
}
