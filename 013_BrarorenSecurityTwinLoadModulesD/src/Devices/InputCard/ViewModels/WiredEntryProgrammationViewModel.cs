/*
 * Maps an input card wired entry programming value to and from a position in a list of ten
 * localized labels shown by an enum chooser. The constructor stores the initial value before
 * calling SetValues, which fills the labels and then selects the matching index through
 * ApplySelection. SetSelectedEnum does the reverse, turning the chosen index back into the enum
 * value exposed by SelectedItem. Both switches and the label order must stay aligned index by
 * index, or a label would select the wrong value.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.InputCard.ViewModels {

    public class WiredEntryProgrammationViewModel : EnumChooserViewModel {

        /// <summary>
        /// Holds the current value; it changes only through the constructor and SetSelectedEnum.
        /// </summary>
        private InputCardWiredEntryProgrammation m_Selecteditem;

        public InputCardWiredEntryProgrammation SelectedItem { get => m_Selecteditem; }

        public WiredEntryProgrammationViewModel(string title, string description, InputCardWiredEntryProgrammation selectedItem) : base(title, description) {
            // This must be assigned before SetValues, because ApplySelection reads it to pick the
            // starting index.
            m_Selecteditem = selectedItem;
            SetValues();
        }

        protected override void SetSelectedEnum() {
            // Index 5, for example, is the sixth label added in SetValues and becomes Fire. Any
            // index outside 0 to 9, including -1, falls back to Inactive.
            switch(SelectedIndex) {
                case 0:
                    m_Selecteditem = InputCardWiredEntryProgrammation.Inactive;
                    break;
                case 1:
                    m_Selecteditem = InputCardWiredEntryProgrammation.Issue;
                    break;
                case 2:
                    m_Selecteditem = InputCardWiredEntryProgrammation.Intrusion;
                    break;
                case 3:
                    m_Selecteditem = InputCardWiredEntryProgrammation.PreAlarmWeak;
                    break;
                case 4:
                    m_Selecteditem = InputCardWiredEntryProgrammation.PreAlarmStrong;
                    break;
                case 5:
                    m_Selecteditem = InputCardWiredEntryProgrammation.Fire;
                    break;
                case 6:
                    m_Selecteditem = InputCardWiredEntryProgrammation.Technical;
                    break;
                case 7:
                    m_Selecteditem = InputCardWiredEntryProgrammation.Warning;
                    break;
                case 8:
                    m_Selecteditem = InputCardWiredEntryProgrammation.WarningSilent;
                    break;
                case 9:
                    m_Selecteditem = InputCardWiredEntryProgrammation.Doorbell;
                    break;
                default:
                    m_Selecteditem = InputCardWiredEntryProgrammation.Inactive;
                    break;
            }
        }

        protected override void SetValues() {
            // Clearing first stops repeated calls from appending a second set of labels.
            Values.Clear();
            // The add order sets each label's index, which must match both switches in this class.
            Values.Add(LocalizationStrings.Inactive);
            Values.Add(LocalizationStrings.Exit);
            Values.Add(LocalizationStrings.Intrusion);
            Values.Add(LocalizationStrings.PrealarmWeak);
            Values.Add(LocalizationStrings.PrealarmStrong);
            Values.Add(LocalizationStrings.Fire);
            Values.Add(LocalizationStrings.Technical);
            Values.Add(LocalizationStrings.Alert);
            Values.Add(LocalizationStrings.SilentAlert);
            Values.Add(LocalizationStrings.Doorbell);
            // Selection is applied after the list is filled, so every index from 0 to 9 already
            // exists.
            ApplySelection();
        }

        private void ApplySelection() {
            // This is the inverse of SetSelectedEnum: Fire selects index 5, and any value not
            // listed selects index 0, which is Inactive.
            switch(m_Selecteditem) {
                case InputCardWiredEntryProgrammation.Inactive:
                    SelectedIndex = 0;
                    break;
                case InputCardWiredEntryProgrammation.Issue:
                    SelectedIndex = 1;
                    break;
                case InputCardWiredEntryProgrammation.Intrusion:
                    SelectedIndex = 2;
                    break;
                case InputCardWiredEntryProgrammation.PreAlarmWeak:
                    SelectedIndex = 3;
                    break;
                case InputCardWiredEntryProgrammation.PreAlarmStrong:
                    SelectedIndex = 4;
                    break;
                case InputCardWiredEntryProgrammation.Fire:
                    SelectedIndex = 5;
                    break;
                case InputCardWiredEntryProgrammation.Technical:
                    SelectedIndex = 6;
                    break;
                case InputCardWiredEntryProgrammation.Warning:
                    SelectedIndex = 7;
                    break;
                case InputCardWiredEntryProgrammation.WarningSilent:
                    SelectedIndex = 8;
                    break;
                case InputCardWiredEntryProgrammation.Doorbell:
                    SelectedIndex = 9;
                    break;
                default:
                    SelectedIndex = 0;
                    break;
            }
        }
    }
}
