/*
 * Offers a two-entry chooser for the radio anti-tamper system, translating between an
 * AlarmSystemFunctionState and a position in Values. SetValues refills the localized labels and
 * then calls ApplySelection to place SelectedIndex on the stored state, while SetSelectedEnum
 * turns the index back into a state. Index 0 must stay Inactive and index 1 Active in all three
 * methods.
 */
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.ViewModels
{
    public class RadioAntiTamperSystemViewModel : EnumChooserViewModel
    {
        #region Instance attributes
        /// <summary>
        /// Holds the current choice; SetSelectedEnum and ApplySelection keep it consistent with
        /// SelectedIndex.
        /// </summary>
        private AlarmSystemFunctionState m_SelectedState;
        #endregion

        #region Instance properties
        public AlarmSystemFunctionState SelectedItem
        {
            get { return m_SelectedState; }
            // Setting a state clears and refills Values, then reselects; for example, Inactive
            // selects index 0.
            set
            {
                m_SelectedState = value;
                SetValues();
            }
        }
        #endregion

        #region Constructors
        public RadioAntiTamperSystemViewModel(string title, string description,
            AlarmSystemFunctionState selectedState)
            : base(title, description)
        {
            m_SelectedState = selectedState;
            SetValues();
        }

        #endregion

        protected override void SetSelectedEnum()
        {
            // An index of 1 means Active; 0, -1 or any larger value becomes Inactive.
            switch (SelectedIndex)
            {
                case 0:
                    m_SelectedState = AlarmSystemFunctionState.Inactive; break;
                case 1:
                    m_SelectedState = AlarmSystemFunctionState.Active; break;
                default:
                    m_SelectedState = AlarmSystemFunctionState.Inactive; break;
            }
        }

        protected override void SetValues()
        {
            Values.Clear();
            Values.Add(LocalizationStrings.Inactive);
            Values.Add(LocalizationStrings.TransmittorTabGeneralRadioAntiTamperSystemActive);
            // Selection is applied only after the list is refilled, so index 1 exists when it is
            // chosen.
            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_SelectedState)
            {
                case AlarmSystemFunctionState.Inactive: SelectedIndex = 0; break;
                case AlarmSystemFunctionState.Active: SelectedIndex = 1; break;
                // Unlisted states are displayed as Inactive.
                default: SelectedIndex = 0; break;
            }
        }

    }
}
