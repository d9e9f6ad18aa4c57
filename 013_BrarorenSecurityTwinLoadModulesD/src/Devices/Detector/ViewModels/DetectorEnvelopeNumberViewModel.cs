/*
 * Lets the user choose a detector envelope number from five localized labels, converting between
 * DetectorEnvelopeNumber and the chooser's SelectedIndex. The constructor stores the starting
 * value and calls SetValues, which rebuilds the label list and then calls ApplySelection to select
 * the matching index. SetSelectedEnum converts the user's index back into the enum. The label
 * order in SetValues, the cases in SetSelectedEnum and the cases in ApplySelection share one
 * numbering from 0 to 4. Inactive at index 0 is the fallback for any value or index outside that
 * numbering.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    public class DetectorEnvelopeNumberViewModel : EnumChooserViewModel
    {
        #region Fields
        /// <summary>
        /// Selected envelope number, kept in step with SelectedIndex by the two switch methods.
        /// </summary>
        private Business.Services.ServicesContract.Enumeration.Detector.DetectorEnvelopeNumber m_SelectedState;

        #endregion Fields

        #region Methods

        public DetectorEnvelopeNumberViewModel(string title, string description, Business.Services.ServicesContract.Enumeration.Detector.DetectorEnvelopeNumber selectedState)
            : base(title, description)
        {
            // Needs to be set before SetValues, since ApplySelection reads this field to place the
            // selection.
            m_SelectedState = selectedState;
            SetValues();
        }

        /// <summary>
        /// Converts the index to the enum. For example, index 3 gives Dissuasion and index 4 gives
        /// Warning. An index outside 0 to 4, such as 5 or -1, gives Inactive.
        /// </summary>
        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                case 0:
                    {
                        m_SelectedState = DetectorEnvelopeNumber.Inactive;
                        break;
                    }
                case 1:
                    {
                        m_SelectedState = DetectorEnvelopeNumber.Intrusion;
                        break;
                    }
                case 2:
                    {
                        m_SelectedState = DetectorEnvelopeNumber.Prealarm;
                        break;
                    }
                case 3:
                    {
                        m_SelectedState = DetectorEnvelopeNumber.Dissuasion;
                        break;
                    }
                case 4:
                    {
                        m_SelectedState = DetectorEnvelopeNumber.Warning;
                        break;
                    }
                default:
                    {
                        m_SelectedState = DetectorEnvelopeNumber.Inactive;
                        break;
                    }
            }
        }

        protected override void SetValues()
        {
            // Cleared first so the list always holds exactly these five labels. Their positions 0
            // to 4 are the indexes used in both switches.
            Values.Clear();
            Values.Add(LocalizationStrings.Inactive);
            Values.Add(LocalizationStrings.Intrusion);
            Values.Add(LocalizationStrings.Prealarm);
            Values.Add(LocalizationStrings.Dissuasion);
            Values.Add(LocalizationStrings.Warning);
            ApplySelection();
        }

        /// <summary>
        /// Reverse of SetSelectedEnum. For example, Prealarm selects index 2, and an enum value not
        /// covered here selects index 0.
        /// </summary>
        private void ApplySelection()
        {
            switch (m_SelectedState)
            {
                case DetectorEnvelopeNumber.Inactive:
                    {
                        SelectedIndex = 0;
                        break;
                    }
                case DetectorEnvelopeNumber.Intrusion:
                    {
                        SelectedIndex = 1;
                        break;
                    }
                case DetectorEnvelopeNumber.Prealarm:
                    {
                        SelectedIndex = 2;
                        break;
                    }
                case DetectorEnvelopeNumber.Dissuasion:
                    {
                        SelectedIndex = 3;
                        break;
                    }
                case DetectorEnvelopeNumber.Warning:
                    {
                        SelectedIndex = 4;
                        break;
                    }
                default:
                    {
                        SelectedIndex = 0;
                        break;
                    }
            }
        }

        #endregion Methods

        #region Properties

        public DetectorEnvelopeNumber SelectedItem
        {
            get
            {
                return m_SelectedState;
            }
        }

        #endregion Properties
    }
}
