/*
 * Lets the user pick an alarm system confirmation delay from a localized list of two entries,
 * fifteen or thirty minutes, and exposes the choice as an enum. The constructor stores the
 * starting value, fills the list and selects the matching row. SetSelectedEnum maps the current
 * row index back to the enum, and ApplySelection does the reverse, so both switches must keep the
 * same order as the entries added in SetValues.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    public class ConfirmationDelayDurationViewModel : EnumChooserViewModel
    {
        /// <summary>
        /// Holds the value that SelectedItem returns; it changes from the list row only when
        /// SetSelectedEnum runs.
        /// </summary>
        private AlarmSystemConfirmationDelayDuration m_SelectedDelay;

        public AlarmSystemConfirmationDelayDuration SelectedItem
        {
            get { return m_SelectedDelay; }
        }

        public ConfirmationDelayDurationViewModel(string title, string description, AlarmSystemConfirmationDelayDuration selectedDelay)
            : base(title, description)
        {
            // Set before SetValues, because ApplySelection reads this field to choose the initial
            // row.
            m_SelectedDelay = selectedDelay;
            SetValues();
        }

        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                case 0:
                    m_SelectedDelay = AlarmSystemConfirmationDelayDuration.FifteenMinutes;
                    break;
                case 1:
                    m_SelectedDelay = AlarmSystemConfirmationDelayDuration.ThirtyMinutes;
                    break;
                default:
                    m_SelectedDelay = AlarmSystemConfirmationDelayDuration.FifteenMinutes;
                    break;
            }
        }

        protected override void SetValues()
        {
            Values.Clear();
            Values.Add(LocalizationStrings.FifteenMinutes);
            Values.Add(LocalizationStrings.ThirtyMinutes);
            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_SelectedDelay)
            {
                case AlarmSystemConfirmationDelayDuration.FifteenMinutes:
                    SelectedIndex = 0;
                    break;
                case AlarmSystemConfirmationDelayDuration.ThirtyMinutes:
                    SelectedIndex = 1;
                    break;
                default:
                    SelectedIndex = 0;
                    break;
            }
        }
    }
}
