/*
 * Maps a line-switching behaviour of the alarm system to a row of a four-row localized list and
 * back. The constructor stores the starting AlarmSystemLineSwitching value and calls SetValues,
 * which fills the rows and then calls ApplySelection to set SelectedIndex. SetSelectedEnum turns a
 * SelectedIndex back into the value SelectedItem returns.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    /// <summary>
    /// Picks what the alarm system does on a line switching: event log and vocal message, then each row adds vocal transmission if backup, confirmation and pre-alarms if total, or pre-alarms. The row order in SetValues and both switches must stay in step.
    /// </summary>
    public class LineSwitchingViewModel : EnumChooserViewModel
    {
        /// <summary>
        /// Current choice: set by the constructor and SetSelectedEnum, read by ApplySelection and
        /// SelectedItem.
        /// </summary>
        private AlarmSystemLineSwitching m_SelectedLineSwitching;

        /// <summary>
        /// Returns the value last stored, not one recomputed from SelectedIndex.
        /// </summary>
        public AlarmSystemLineSwitching SelectedItem
        {
            get { return m_SelectedLineSwitching; }
        }

        public LineSwitchingViewModel(string title, string description, AlarmSystemLineSwitching selectedLineSwitching)
            : base(title, description)
        {
            // Stored before SetValues because ApplySelection reads it to pick the starting row.
            m_SelectedLineSwitching = selectedLineSwitching;
            SetValues();
        }

        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                case 0:
                    m_SelectedLineSwitching = AlarmSystemLineSwitching.EventLogAndVocalMessage;
                    break;
                case 1:
                    m_SelectedLineSwitching = AlarmSystemLineSwitching.EventLogAndVocalMessageAndVocalTransmissionIfBackup;
                    break;
                case 2:
                    m_SelectedLineSwitching = AlarmSystemLineSwitching.EventLogAndVocalMessageAndVocalTransmissionIfBackupAndConfirmationAndPreAlarmsIfTotal;
                    break;
                case 3:
                    m_SelectedLineSwitching = AlarmSystemLineSwitching.EventLogAndVocalMessageAndVocalTransmissionIfBackupAndAndPreAlarms;
                    break;
                // An index outside 0 to 3, such as -1 for no row, gives EventLogAndVocalMessage,
                // the same as row 0.
                default:
                    m_SelectedLineSwitching = AlarmSystemLineSwitching.EventLogAndVocalMessage;
                    break;
            }
        }

        protected override void SetValues()
        {
            // Clearing first keeps exactly four rows if SetValues is called again.
            Values.Clear();
            Values.Add(LocalizationStrings.JDBAndVocal);
            Values.Add(LocalizationStrings.JDBAndVocalAndVocalTransmission);
            Values.Add(LocalizationStrings.JDBAndVocalAndVocalTransmissionAndConfirmationAndPreAlarmsIfTotal);
            Values.Add(LocalizationStrings.JDBAndVocalAndVocalTransmissionAndPreAlarms);
            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_SelectedLineSwitching)
            {
                case AlarmSystemLineSwitching.EventLogAndVocalMessage:
                    SelectedIndex = 0;
                    break;
                case AlarmSystemLineSwitching.EventLogAndVocalMessageAndVocalTransmissionIfBackup:
                    SelectedIndex = 1;
                    break;
                case AlarmSystemLineSwitching.EventLogAndVocalMessageAndVocalTransmissionIfBackupAndConfirmationAndPreAlarmsIfTotal:
                    SelectedIndex = 2;
                    break;
                case AlarmSystemLineSwitching.EventLogAndVocalMessageAndVocalTransmissionIfBackupAndAndPreAlarms:
                    SelectedIndex = 3;
                    break;
                // An unlisted value shows row 0 while the field keeps that value, so SelectedItem
                // and the row disagree until SetSelectedEnum runs.
                default:
                    SelectedIndex = 0;
                    break;
            }
        }
    }
}
