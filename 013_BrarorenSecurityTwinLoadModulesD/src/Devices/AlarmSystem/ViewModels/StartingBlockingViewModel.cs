/*
 * Links an AlarmSystemStartingBlocking value to a five-row list. The constructor stores the
 * starting value and calls SetValues, which fills the rows and then calls ApplySelection to set
 * SelectedIndex. SetSelectedEnum maps the chosen row back to the value that SelectedItem returns.
 * Rows 0 to 2 are localized text and rows 3 and 4 are enum member names, so it is each row's
 * position in the list, not its text, that links it to a value.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    /// <summary>
    /// Picks when the alarm system refuses to start: 0 inactive, 1 if anomaly, 2 if open issue or self protection, 3 if no supervision for 15 min, 4 if no supervision and open issue at delay end. The row order in SetValues and both switches must stay in step.
    /// </summary>
    public class StartingBlockingViewModel : EnumChooserViewModel
    {
        /// <summary>
        /// Current choice; written by the constructor and SetSelectedEnum, read by ApplySelection
        /// and SelectedItem.
        /// </summary>
        private AlarmSystemStartingBlocking m_SelectedStartingBlocking;

        public AlarmSystemStartingBlocking SelectedItem
        {
            get { return m_SelectedStartingBlocking; }
        }

        public StartingBlockingViewModel(string title, string description, AlarmSystemStartingBlocking selectedStartingBlocking)
            : base(title, description)
        {
            // Stored before SetValues so ApplySelection can pick the starting row from it.
            m_SelectedStartingBlocking = selectedStartingBlocking;
            SetValues();
        }

        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                case 0:
                    m_SelectedStartingBlocking = AlarmSystemStartingBlocking.Inactive;
                    break;
                case 1:
                    m_SelectedStartingBlocking = AlarmSystemStartingBlocking.IfAnomaly;
                    break;
                case 2:
                    m_SelectedStartingBlocking = AlarmSystemStartingBlocking.IfOpenIssueOrSelfProtection;
                    break;
                case 3:
                    m_SelectedStartingBlocking = AlarmSystemStartingBlocking.IfNoSupervisionFor15Min;
                    break;
                case 4:
                    m_SelectedStartingBlocking = AlarmSystemStartingBlocking.IfNoSupervisionAndOpenIssueAtDelayEnd;
                    break;
                // Any index outside 0 to 4, such as -1, falls back to Inactive, the same as row 0.
                default:
                    m_SelectedStartingBlocking = AlarmSystemStartingBlocking.Inactive;
                    break;
            }
        }

        protected override void SetValues()
        {
            // Clearing first keeps exactly five rows if SetValues runs again.
            Values.Clear();
            Values.Add(LocalizationStrings.Inactive);
            Values.Add(LocalizationStrings.Anomaly);
            Values.Add(LocalizationStrings.OpenIssue);
            // The two supervision rows have no LocalizationStrings entry: the member name is shown.
            Values.Add(AlarmSystemStartingBlocking.IfNoSupervisionFor15Min.ToString());
            // ToString gives the member name, so renaming this member changes the text of row 4.
            Values.Add(AlarmSystemStartingBlocking.IfNoSupervisionAndOpenIssueAtDelayEnd.ToString());
            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_SelectedStartingBlocking)
            {
                case AlarmSystemStartingBlocking.Inactive:
                    SelectedIndex = 0;
                    break;
                case AlarmSystemStartingBlocking.IfAnomaly:
                    SelectedIndex = 1;
                    break;
                case AlarmSystemStartingBlocking.IfOpenIssueOrSelfProtection:
                    SelectedIndex = 2;
                    break;
                case AlarmSystemStartingBlocking.IfNoSupervisionFor15Min:
                    SelectedIndex = 3;
                    break;
                case AlarmSystemStartingBlocking.IfNoSupervisionAndOpenIssueAtDelayEnd:
                    SelectedIndex = 4;
                    break;
                // An unlisted value shows row 0 but is left in the field, so SelectedItem returns
                // it until SetSelectedEnum runs.
                default:
                    SelectedIndex = 0;
                    break;
            }
        }
    }
}
