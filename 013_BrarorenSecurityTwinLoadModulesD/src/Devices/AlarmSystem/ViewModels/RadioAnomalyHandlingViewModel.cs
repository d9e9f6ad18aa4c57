/*
 * Lets the user choose how the alarm system handles a radio anomaly from three localized entries:
 * inactive, signalization and transmission, or signalization only. The constructor's starting
 * value is mapped to a row when the list is built, and SetSelectedEnum turns the selected row back
 * into the enum that SelectedItem reports. Row positions are the only link between the list and
 * the enum, so the order in SetValues and in both switches must match.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    public class RadioAnomalyHandlingViewModel : EnumChooserViewModel
    {
        private AlarmSystemRadioAnomalyHandling m_SelectedAnomaly;

        public AlarmSystemRadioAnomalyHandling SelectedItem
        {
            get { return m_SelectedAnomaly; }
        }

        public RadioAnomalyHandlingViewModel(string title, string description, AlarmSystemRadioAnomalyHandling selectedAnomaly)
            : base(title, description)
        {
            // Assigned before SetValues so that the initial row reflects the caller's value.
            m_SelectedAnomaly = selectedAnomaly;
            SetValues();
        }

        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                case 0:
                    m_SelectedAnomaly = AlarmSystemRadioAnomalyHandling.Inactive;
                    break;
                case 1:
                    m_SelectedAnomaly = AlarmSystemRadioAnomalyHandling.SignalizationAndTransmission;
                    break;
                case 2:
                    m_SelectedAnomaly = AlarmSystemRadioAnomalyHandling.Signalization;
                    break;
                // An index outside 0 to 2, such as -1, falls back to Inactive, the value that row
                // 0 stands for.
                default:
                    m_SelectedAnomaly = AlarmSystemRadioAnomalyHandling.Inactive;
                    break;
            }
        }

        protected override void SetValues()
        {
            Values.Clear();
            Values.Add(LocalizationStrings.Inactive);
            Values.Add(LocalizationStrings.SignalizationAndTransmission);
            Values.Add(LocalizationStrings.Signalization);
            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_SelectedAnomaly)
            {
                case AlarmSystemRadioAnomalyHandling.Inactive:
                    SelectedIndex = 0;
                    break;
                case AlarmSystemRadioAnomalyHandling.SignalizationAndTransmission:
                    SelectedIndex = 1;
                    break;
                case AlarmSystemRadioAnomalyHandling.Signalization:
                    SelectedIndex = 2;
                    break;
                // An unrecognized enum value selects row 0, so the list always starts on a valid
                // entry.
                default:
                    SelectedIndex = 0;
                    break;
            }
        }
    }
}
