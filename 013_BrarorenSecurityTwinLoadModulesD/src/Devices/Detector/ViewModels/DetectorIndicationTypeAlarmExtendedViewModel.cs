/*
 * Offers the eight alarm indication types of a detector as a localized choice list and keeps the
 * chosen list position and the DetectorIndicationTypeAlarmExtended value in step. The constructor
 * stores the starting value and calls SetValues. SetValues fills Values, and ApplySelection then
 * turns the stored value into SelectedIndex. SetSelectedEnum does the reverse, turning
 * SelectedIndex back into the stored value that SelectedItem returns.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    public class DetectorIndicationTypeAlarmExtendedViewModel : EnumChooserViewModel
    {
        /// <summary>
        /// Holds the current choice. Only the constructor and SetSelectedEnum write it, and
        /// ApplySelection and SelectedItem read it.
        /// </summary>
        private DetectorIndicationTypeAlarmExtended m_SelectedState;

        /// <summary>
        /// Access to the selected item.
        /// </summary>
        public DetectorIndicationTypeAlarmExtended SelectedItem
        {
            // There is no setter, so outside code can change the choice only through SelectedIndex
            // and SetSelectedEnum.
            get
            {
                return m_SelectedState;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectorIndicationTypeAlarmExtendedViewModel"/> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="description">The description.</param>
        /// <param name="selectedState">State of the selected.</param>
        public DetectorIndicationTypeAlarmExtendedViewModel(
            string title,
            string description,
            DetectorIndicationTypeAlarmExtended selectedState)
            : base(title, description)
        {
            // Must be stored before SetValues, because ApplySelection inside it reads this field
            // to pick the starting index.
            m_SelectedState = selectedState;
            SetValues();
        }

        /// <summary>
        /// Sets the selected enum.
        /// </summary>
        protected override void SetSelectedEnum()
        {
            // Each index here must match the position of its label in SetValues. For example,
            // index 7 is the eighth label added and maps to Alarm, so reordering either list
            // breaks the round trip.
            switch (SelectedIndex)
            {
                case 0:
                    m_SelectedState = DetectorIndicationTypeAlarmExtended.Inactive;
                    break;
                case 1:
                    m_SelectedState = DetectorIndicationTypeAlarmExtended.Audible;
                    break;
                case 2:
                    m_SelectedState = DetectorIndicationTypeAlarmExtended.VocalMessage1;
                    break;
                case 3:
                    m_SelectedState = DetectorIndicationTypeAlarmExtended.VocalMessage2;
                    break;
                case 4:
                    m_SelectedState = DetectorIndicationTypeAlarmExtended.VocalMessage3;
                    break;
                case 5:
                    m_SelectedState = DetectorIndicationTypeAlarmExtended.VocalMessage4;
                    break;
                case 6:
                    m_SelectedState = DetectorIndicationTypeAlarmExtended.VocalMessage5;
                    break;
                case 7:
                    m_SelectedState = DetectorIndicationTypeAlarmExtended.Alarm;
                    break;
                // Any index outside 0 to 7, such as -1, falls back to Inactive.
                default:
                    m_SelectedState = DetectorIndicationTypeAlarmExtended.Inactive;
                    break;
            }
        }

        /// <summary>
        /// Sets the values.
        /// </summary>
        protected override void SetValues()
        {
            // Clearing first means a repeated call rebuilds the list rather than appending a
            // second set of eight labels.
            Values.Clear();

            Values.Add(LocalizationStrings.Inactive);
            Values.Add(LocalizationStrings.Audible);
            Values.Add(LocalizationStrings.AlarmVariableIndicationTypeVocalMessage1);
            Values.Add(LocalizationStrings.AlarmVariableIndicationTypeVocalMessage2);
            Values.Add(LocalizationStrings.AlarmVariableIndicationTypeVocalMessage3);
            Values.Add(LocalizationStrings.AlarmVariableIndicationTypeVocalMessage4);
            Values.Add(LocalizationStrings.AlarmVariableIndicationTypeVocalMessage5);
            // The eighth entry, at index 7, is the label shown for Alarm and comes from a
            // different resource class than the other seven.
            Values.Add(EventLogResources.DeviceTypeAPPAREIL_DISPOSITIF_ALARME);
            // Called after the list is filled, so the index it sets points at an existing entry.
            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_SelectedState)
            {
                case DetectorIndicationTypeAlarmExtended.Inactive:
                    SelectedIndex = 0;
                    break;
                case DetectorIndicationTypeAlarmExtended.Audible:
                    SelectedIndex = 1;
                    break;
                case DetectorIndicationTypeAlarmExtended.VocalMessage1:
                    SelectedIndex = 2;
                    break;
                case DetectorIndicationTypeAlarmExtended.VocalMessage2:
                    SelectedIndex = 3;
                    break;
                case DetectorIndicationTypeAlarmExtended.VocalMessage3:
                    SelectedIndex = 4;
                    break;
                case DetectorIndicationTypeAlarmExtended.VocalMessage4:
                    SelectedIndex = 5;
                    break;
                case DetectorIndicationTypeAlarmExtended.VocalMessage5:
                    SelectedIndex = 6;
                    break;
                case DetectorIndicationTypeAlarmExtended.Alarm:
                    SelectedIndex = 7;
                    break;
                // An enum value with no case here, for instance one cast from an out-of-range
                // number, shows the first entry, Inactive. m_SelectedState keeps that unlisted
                // value until SetSelectedEnum runs.
                default:
                    SelectedIndex = 0;
                    break;
            }
        }
    }
}
