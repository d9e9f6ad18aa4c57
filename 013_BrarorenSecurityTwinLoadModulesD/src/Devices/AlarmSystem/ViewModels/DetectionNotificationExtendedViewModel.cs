/*
 * Presents a four-choice list for the extended anti-tamper detection notification setting and
 * keeps it in step with an AlarmSystemAntiTamperDetectionSystemExtended value. The constructor
 * stores the initial value and then fills Values, and the last step of that fill calls
 * ApplySelection, which turns the value into a SelectedIndex. SetSelectedEnum turns an index back
 * into the enum. Both switches and the order of the strings added in SetValues share one
 * index-to-value mapping, so they must change together.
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
    /// View model to represent the alarm system detection notification with extended values (Alarm line call only)
    /// </summary>
    public class DetectionNotificationExtendedViewModel : EnumChooserViewModel
    {
        /// <summary>
        /// Current choice as an enum, set from the constructor argument and overwritten whenever
        /// SetSelectedEnum converts an index back.
        /// </summary>
        private AlarmSystemAntiTamperDetectionSystemExtended m_SelectedDetectionNotification;

        /// <summary>
        /// Select extended detection notification
        /// </summary>
        public AlarmSystemAntiTamperDetectionSystemExtended SelectedItem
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
        public DetectionNotificationExtendedViewModel(string title, string description, AlarmSystemAntiTamperDetectionSystemExtended selectedState)
            : base(title, description)
        {
            // Stored before SetValues runs, because SetValues ends in ApplySelection, which reads
            // this field to pick the initial index.
            m_SelectedDetectionNotification = selectedState;
            SetValues();
        }

        /// <summary>
        /// Converts from SelectedIndex to global Enum
        /// </summary>
        protected override void SetSelectedEnum()
        {
            // Indexes 0 to 3 match the order of the strings added in SetValues; any other index,
            // such as -1, falls back to Inactive.
            switch (SelectedIndex)
            {
                case 0:
                    m_SelectedDetectionNotification = AlarmSystemAntiTamperDetectionSystemExtended.Inactive;
                    break;
                case 1:
                    m_SelectedDetectionNotification = AlarmSystemAntiTamperDetectionSystemExtended.TwentyFourSignalEventLogAndAlarm;
                    break;
                case 2:
                    m_SelectedDetectionNotification = AlarmSystemAntiTamperDetectionSystemExtended.TwentyFourSignalEventLog;
                    break;
                case 3:
                    m_SelectedDetectionNotification = AlarmSystemAntiTamperDetectionSystemExtended.TwentyFourSignalEventLogAndAlarmIfArmed;
                    break;
                default:
                    m_SelectedDetectionNotification = AlarmSystemAntiTamperDetectionSystemExtended.Inactive;
                    break;
            }
        }

        /// <summary>
        /// Set the values
        /// </summary>
        protected override void SetValues()
        {
            // Clearing first makes a repeated call rebuild the list rather than append a second
            // set of four entries.
            Values.Clear();
            Values.Add(LocalizationStrings.Inactive);
            Values.Add(LocalizationStrings.TransmissionAndSignalisationAndStoringAlarmInJdBAndDetectionAlarm);
            Values.Add(LocalizationStrings.TransmissionAndSignalisationAndStoringAlarmInJdB);
            Values.Add(LocalizationStrings.TransmissionAndSignalisationAndStoringAlarmInJdBAndDetectionAlarmIfArmed);
            // The index is applied only after all four entries exist, so it always points at an
            // item in Values.
            ApplySelection();
        }

        /// <summary>
        /// Converts from global Enum to SelectedIndex
        /// </summary>
        private void ApplySelection()
        {
            // Inverse of SetSelectedEnum; an enum value without a case here selects index 0, the
            // same entry as Inactive.
            switch (m_SelectedDetectionNotification)
            {
                case AlarmSystemAntiTamperDetectionSystemExtended.Inactive:
                    SelectedIndex = 0;
                    break;
                case AlarmSystemAntiTamperDetectionSystemExtended.TwentyFourSignalEventLogAndAlarm:
                    SelectedIndex = 1;
                    break;
                case AlarmSystemAntiTamperDetectionSystemExtended.TwentyFourSignalEventLog:
                    SelectedIndex = 2;
                    break;
                case AlarmSystemAntiTamperDetectionSystemExtended.TwentyFourSignalEventLogAndAlarmIfArmed:
                    SelectedIndex = 3;
                    break;
                default:
                    SelectedIndex = 0;
                    break;
            }
        }
    }
}
