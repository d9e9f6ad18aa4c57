/*
 * Lets a user pick one of three intrusion localization modes from a localized list and keeps the
 * choice as an enum. The constructor stores the starting mode, then fills the list and moves the
 * selection to that mode's position. The overridden SetSelectedEnum turns a list position back
 * into the enum, which callers read through SelectedItem.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.ViewModels
{
    public class IntrusionLocalizationViewModel : EnumChooserViewModel
    {
        /// <summary>
        /// Holds the current mode; only the constructor and SetSelectedEnum write it.
        /// </summary>
        private AlarmIntrusionLocalization m_Selecteditem;
        public AlarmIntrusionLocalization SelectedItem
        {
            get { return m_Selecteditem; }
        }

        public IntrusionLocalizationViewModel(string title, string description, AlarmIntrusionLocalization selectedItem): base(title, description)
        {
            // Must be set before SetValues, because ApplySelection reads it to place the initial
            // selection.
            m_Selecteditem = selectedItem;
            SetValues();
        }

        /// <summary>
        /// Maps list position to mode; any index outside 0 to 2, such as -1, falls back to
        /// Inactive.
        /// </summary>
        protected override void SetSelectedEnum()
        {
            switch (this.SelectedIndex)
            {
                case 0:
                    m_Selecteditem = AlarmIntrusionLocalization.Inactive;
                    break;

                case 1:
                    m_Selecteditem = AlarmIntrusionLocalization.Active2h;
                    break;

                case 2:
                    m_Selecteditem = AlarmIntrusionLocalization.ActiveAlways;
                    break;

                default:
                    m_Selecteditem = AlarmIntrusionLocalization.Inactive;
                    break;
            }
        }

        protected override void SetValues()
        {
            // Clearing first stops a repeated call from adding the three entries twice; their
            // order must match the indexes used in both switches.
            Values.Clear();
            Values.Add(LocalizationStrings.Inactive);
            Values.Add(LocalizationStrings.Active2h);
            Values.Add(LocalizationStrings.AlarmIntrusionLocalizationAlwaysActive);
            this.ApplySelection();
        }

        void ApplySelection()
        {
            // An enum value outside the three known ones selects index 0, Inactive.
            switch (m_Selecteditem)
            {
                case AlarmIntrusionLocalization.Inactive:
                    SelectedIndex = 0;
                    break;

                case AlarmIntrusionLocalization.Active2h:
                    SelectedIndex = 1;
                    break;

                case AlarmIntrusionLocalization.ActiveAlways:
                    SelectedIndex = 2;
                    break;

                default:
                    SelectedIndex = 0;
                    break;
            }
        }
    }
}
