/*
 * Offers three choices for how the alarm system reports an anti-tamper detection, and keeps the
 * chosen AlarmSystemAntiTamperDetectionSystem value in step with the list row. The constructor
 * stores the starting value, then SetValues fills the three localized rows and ApplySelection
 * turns that value into SelectedIndex. SetSelectedEnum goes the other way, from SelectedIndex back
 * to the value that SelectedItem returns. The row added at position n in SetValues must match case
 * n in both switches.
 */
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using System.Linq;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    /// <summary>
    /// View model to represent the alarm system detection notification
    /// </summary>
    public class DetectionNotificationViewModel : EnumChooserViewModel
    {
        /// <summary>
        /// Holds the current choice. The constructor and SetSelectedEnum write it; ApplySelection
        /// and SelectedItem read it.
        /// </summary>
        private AlarmSystemAntiTamperDetectionSystem m_SelectedDetectionNotification;

        /// <summary>
        /// Select detection notification
        /// </summary>
        public AlarmSystemAntiTamperDetectionSystem SelectedItem
        {
            get
            {
                return m_SelectedDetectionNotification;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="title">Title</param>
        /// <param name="description">Description</param>
        /// <param name="selectedState">Selected mode</param>
        public DetectionNotificationViewModel(string title, string description, AlarmSystemAntiTamperDetectionSystem selectedState)
            : base(title, description)
        {
            // Must be set before SetValues, since ApplySelection reads it to choose the starting
            // row.
            m_SelectedDetectionNotification = selectedState;
            SetValues();
        }

        /// <summary>
        /// Converts from SelectedIndex to global Enum
        /// </summary>
        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                case 0:
                    m_SelectedDetectionNotification = AlarmSystemAntiTamperDetectionSystem.Inactive;
                    break;
                case 1:
                    m_SelectedDetectionNotification = AlarmSystemAntiTamperDetectionSystem.TwentyFourSignalEventLogAndAlarm;
                    break;
                case 2:
                    m_SelectedDetectionNotification = AlarmSystemAntiTamperDetectionSystem.TwentyFourSignalEventLog;
                    break;
                // Any index outside 0 to 2, such as -1, falls back to Inactive, the same choice as
                // row 0.
                default:
                    m_SelectedDetectionNotification = AlarmSystemAntiTamperDetectionSystem.Inactive;
                    break;
            }
        }

        /// <summary>
        /// Set the values
        /// </summary>
        protected override void SetValues()
        {
            // Clearing first keeps the list at exactly three rows if SetValues runs again.
            Values.Clear();
            Values.Add(LocalizationStrings.Inactive);
            Values.Add(LocalizationStrings.TransmissionAndSignalisationAndStoringAlarmInJdBAndDetectionAlarm);
            Values.Add(LocalizationStrings.TransmissionAndSignalisationAndStoringAlarmInJdB);
            ApplySelection();
        }

        /// <summary>
        /// Converts from global Enum to SelectedIndex
        /// </summary>
        private void ApplySelection()
        {
            switch (m_SelectedDetectionNotification)
            {
                case AlarmSystemAntiTamperDetectionSystem.Inactive:
                    SelectedIndex = 0;
                    break;
                case AlarmSystemAntiTamperDetectionSystem.TwentyFourSignalEventLogAndAlarm:
                    SelectedIndex = 1;
                    break;
                case AlarmSystemAntiTamperDetectionSystem.TwentyFourSignalEventLog:
                    SelectedIndex = 2;
                    break;
                // An unlisted value shows row 0, but the field itself is not changed here, so
                // SelectedItem still returns that value until SetSelectedEnum runs.
                default:
                    SelectedIndex = 0;
                    break;
            }
        }
    }
}
