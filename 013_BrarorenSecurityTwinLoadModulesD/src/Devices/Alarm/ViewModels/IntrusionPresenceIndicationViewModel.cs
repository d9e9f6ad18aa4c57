/*
 * Lets a user pick one of three intrusion presence indication modes from a localized list and
 * keeps the choice as an enum. The constructor stores the starting mode, fills the list and points
 * the selection at it. SetSelectedEnum converts a list position back to the enum exposed by
 * SelectedItem.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.ViewModels
{
    public class IntrusionPresenceIndicationViewModel : EnumChooserViewModel
    {
        private AlarmIntrusionPresenceIndication m_Selecteditem;
        public AlarmIntrusionPresenceIndication SelectedItem
        {
            get { return m_Selecteditem; }
        }

        public IntrusionPresenceIndicationViewModel(string title, string description, AlarmIntrusionPresenceIndication selectedItem): base(title, description)
        {
            // Assigned before SetValues so that ApplySelection sees the caller's mode rather than
            // the enum's default value.
            m_Selecteditem = selectedItem;
            SetValues();
        }

        /// <summary>
        /// Works as the inverse of ApplySelection: index 1 gives Active, and ApplySelection maps
        /// Active back to 1; unexpected indexes give Inactive.
        /// </summary>
        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                case 0:
                    m_Selecteditem = AlarmIntrusionPresenceIndication.Inactive;
                    break;

                case 1:
                    m_Selecteditem = AlarmIntrusionPresenceIndication.Active;
                    break;

                case 2:
                    m_Selecteditem = AlarmIntrusionPresenceIndication.ActiveAlways;
                    break;

                default:
                    m_Selecteditem = AlarmIntrusionPresenceIndication.Inactive;
                    break;
            }
        }

        protected override void SetValues()
        {
            // Entry order defines the indexes 0, 1 and 2 that both switches depend on, so adding
            // or reordering an entry means updating both switches.
            Values.Clear();
            Values.Add(LocalizationStrings.Inactive);
            Values.Add(LocalizationStrings.Active);
            Values.Add(LocalizationStrings.AlarmIntrusionPresenceIndicationAlwaysActive);
            ApplySelection();
        }

        private  void ApplySelection()
        {
            switch (m_Selecteditem)
            {
                case AlarmIntrusionPresenceIndication.Inactive:
                    SelectedIndex = 0;
                    break;

                case AlarmIntrusionPresenceIndication.Active:
                    SelectedIndex = 1;
                    break;

                case AlarmIntrusionPresenceIndication.ActiveAlways:
                    SelectedIndex = 2;
                    break;

                // An enum value outside the three handled cases shows as the first entry,
                // Inactive.
                default:
                    SelectedIndex = 0;
                    break;
            }
        }
    }
}
