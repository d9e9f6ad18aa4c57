/*
 * Chooses how a detector indicates an alarm: inactive, audible, or one of five vocal messages,
 * shown as seven localized labels. The constructor stores the given DetectorIndicationTypeAlarm
 * and calls SetValues. SetValues fills the labels and lets ApplySelection position SelectedIndex
 * on the matching entry. SetSelectedEnum is the reverse step, reading SelectedIndex and updating
 * the value SelectedItem returns.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    public class DetectorIndicationTypeAlarmViewModel : EnumChooserViewModel
    {
        DetectorIndicationTypeAlarm m_SelectedState;
        public DetectorIndicationTypeAlarm SelectedItem { get { return m_SelectedState; } }

        public DetectorIndicationTypeAlarmViewModel(string title, string description, DetectorIndicationTypeAlarm selectedState)
            : base(title, description)
        {
            // Must be set before SetValues, whose ApplySelection call switches on this field.
            m_SelectedState = selectedState;
            SetValues();
        }

        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                // The vocal messages are offset by one: VocalMessage k sits at index k+1, so index
                // 4 yields VocalMessage3. Indexes outside 0 to 6 fall back to Inactive.
                case 0: m_SelectedState = DetectorIndicationTypeAlarm.Inactive; break;
                case 1: m_SelectedState = DetectorIndicationTypeAlarm.Audible; break;
                case 2: m_SelectedState = DetectorIndicationTypeAlarm.VocalMessage1; break;
                case 3: m_SelectedState = DetectorIndicationTypeAlarm.VocalMessage2; break;
                case 4: m_SelectedState = DetectorIndicationTypeAlarm.VocalMessage3; break;
                case 5: m_SelectedState = DetectorIndicationTypeAlarm.VocalMessage4; break;
                case 6: m_SelectedState = DetectorIndicationTypeAlarm.VocalMessage5; break;
                default: m_SelectedState = DetectorIndicationTypeAlarm.Inactive; break;
            }
        }

        protected override void SetValues()
        {
            // The Add order defines the index of each option and must stay aligned with both
            // switches. Clear keeps the count at seven.
            Values.Clear();
            Values.Add(LocalizationStrings.Inactive);
            Values.Add(LocalizationStrings.Audible);
            Values.Add(LocalizationStrings.AlarmVariableIndicationTypeVocalMessage1);
            Values.Add(LocalizationStrings.AlarmVariableIndicationTypeVocalMessage2);
            Values.Add(LocalizationStrings.AlarmVariableIndicationTypeVocalMessage3);
            Values.Add(LocalizationStrings.AlarmVariableIndicationTypeVocalMessage4);
            Values.Add(LocalizationStrings.AlarmVariableIndicationTypeVocalMessage5);

            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_SelectedState)
            {
                case DetectorIndicationTypeAlarm.Inactive: SelectedIndex = 0; break;
                case DetectorIndicationTypeAlarm.Audible: SelectedIndex = 1; break;
                case DetectorIndicationTypeAlarm.VocalMessage1: SelectedIndex = 2; break;
                case DetectorIndicationTypeAlarm.VocalMessage2: SelectedIndex = 3; break;
                case DetectorIndicationTypeAlarm.VocalMessage3: SelectedIndex = 4; break;
                case DetectorIndicationTypeAlarm.VocalMessage4: SelectedIndex = 5; break;
                case DetectorIndicationTypeAlarm.VocalMessage5: SelectedIndex = 6; break;
                // An unhandled value selects Inactive's label but keeps the stored field untouched
                // until SetSelectedEnum runs.
                default: SelectedIndex = 0; break;
            }
        }
    }
}
