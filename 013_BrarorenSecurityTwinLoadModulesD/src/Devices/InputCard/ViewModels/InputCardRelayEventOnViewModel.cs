/*
 * Presents the relay switch-on event as a list of fifteen localized choices and keeps the selected
 * list index and the InputCardRelayConfigurationOnEvent value in step. SetValues fills the list
 * and then ApplySelection turns the stored enum into an index; SetSelectedEnum does the reverse
 * when the index changes. The three mappings rely on one shared order, from Manual at index 0 to
 * All at index 14, so adding or moving an event means changing all three together.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.InputCard.ViewModels
{
    public class InputCardRelayEventOnViewModel : EnumChooserViewModel
    {
        #region Fields
        /// <summary>
        /// The current enum choice; ApplySelection reads it, and only the constructor and
        /// SetSelectedEnum write it.
        /// </summary>
        private InputCardRelayConfigurationOnEvent m_Selecteditem;
        #endregion

        #region Proprietes
        /// <summary>
        /// Read-only here; the relay configuration view model reads it to build its Value, and it
        /// changes only through the chooser index.
        /// </summary>
        public InputCardRelayConfigurationOnEvent SelectedItem
        {
            get
            {
                return m_Selecteditem;
            }
        }
        #endregion Proprietes

        #region Constructeur
        /// <summary>
        /// Constructeur de la classe InputCardRelayEventOnViewModel.
        /// </summary>
        /// <param name="title">Le titre du paramètre.</param>
        /// <param name="description">La description du paramètre.</param>
        /// <param name="selectedState">L'événement d'activation sélectionné.</param>
        public InputCardRelayEventOnViewModel(string title, string description, InputCardRelayConfigurationOnEvent selectedState)
            : base(title, description)
        {
            // Stored before SetValues because ApplySelection reads it to pick the first index.
            m_Selecteditem = selectedState;
            SetValues();
        }
        #endregion

        protected override void SetSelectedEnum()
        {
            // Maps the chooser index to the enum. Example: index 6 gives Fire, matching the
            // seventh entry, LocalizationStrings.Fire, added in SetValues.
            switch (SelectedIndex)
            {
                case 0:
                    m_Selecteditem = InputCardRelayConfigurationOnEvent.Manual;
                    break;

                case 1:
                    m_Selecteditem = InputCardRelayConfigurationOnEvent.IntrusionSimple;
                    break;
                case 2:
                    m_Selecteditem = InputCardRelayConfigurationOnEvent.IntrusionConfirmed;
                    break;
                case 3:
                    m_Selecteditem = InputCardRelayConfigurationOnEvent.IntrusionConfirmedAPAlert;
                    break;
                case 4:
                    m_Selecteditem = InputCardRelayConfigurationOnEvent.PreAlarmWeak;
                    break;
                case 5:
                    m_Selecteditem = InputCardRelayConfigurationOnEvent.PreAlarmStrong;
                    break;
                case 6:
                    m_Selecteditem = InputCardRelayConfigurationOnEvent.Fire;
                    break;
                case 7:
                    m_Selecteditem = InputCardRelayConfigurationOnEvent.Household;
                    break;
                case 8:
                    m_Selecteditem = InputCardRelayConfigurationOnEvent.Off;
                    break;
                case 9:
                    m_Selecteditem = InputCardRelayConfigurationOnEvent.On;
                    break;
                case 10:
                    m_Selecteditem = InputCardRelayConfigurationOnEvent.LineSwitchingTel;
                    break;
                case 11:
                    m_Selecteditem = InputCardRelayConfigurationOnEvent.LineSwitchingGSM;
                    break;
                case 12:
                    m_Selecteditem = InputCardRelayConfigurationOnEvent.LineSwitchingIP;
                    break;
                case 13:
                    m_Selecteditem = InputCardRelayConfigurationOnEvent.MainTTLoss;
                    break;
                case 14:
                    m_Selecteditem = InputCardRelayConfigurationOnEvent.All;
                    break;
                // Any index outside 0 to 14, such as a negative one, falls back to Manual.
                default:
                    m_Selecteditem = InputCardRelayConfigurationOnEvent.Manual;
                    break;
            }
        }
        protected override void SetValues()
        {
            // Cleared first so a repeated call rebuilds the list instead of adding a second copy;
            // the position of each Add is the index both switches use.
            Values.Clear();
            Values.Add(LocalizationStrings.InputCardRelayEventManual);  
            Values.Add(LocalizationStrings.IntrusionSimple);
            Values.Add(LocalizationStrings.IntrusionConfirmed);
            Values.Add(LocalizationStrings.IntrusionConfirmedAPAlert);
            Values.Add(LocalizationStrings.PrealarmWeak);
            Values.Add(LocalizationStrings.PrealarmStrong);
            Values.Add(LocalizationStrings.Fire);
            Values.Add(LocalizationStrings.Household);
            Values.Add(LocalizationStrings.SystemOff);
            Values.Add(LocalizationStrings.SystemOn);
            Values.Add(LocalizationStrings.LineSwitchingTel);
            Values.Add(LocalizationStrings.LineSwitchingGSM);
            Values.Add(LocalizationStrings.LineSwitchingIP);
            Values.Add(LocalizationStrings.MainTTLoss);
            Values.Add(LocalizationStrings.InputCardRelayConfigurationEventAll);

            // Runs after the list is filled so the chosen index points at an existing entry.
            ApplySelection();
        }

        /// <summary>
        /// Inverse of SetSelectedEnum. Example: All gives index 14, the last entry added, and
        /// PreAlarmWeak gives index 4.
        /// </summary>
        private void ApplySelection()
        {
            //On sélectionne la valeur appropriée.
            switch (m_Selecteditem)
            {
                case InputCardRelayConfigurationOnEvent.Manual:
                    SelectedIndex = 0;
                    break;
                case InputCardRelayConfigurationOnEvent.IntrusionSimple:
                    SelectedIndex = 1;
                    break;

                case InputCardRelayConfigurationOnEvent.IntrusionConfirmed:
                    SelectedIndex = 2;
                    break;
                case InputCardRelayConfigurationOnEvent.IntrusionConfirmedAPAlert:
                    SelectedIndex = 3;
                    break;
                case InputCardRelayConfigurationOnEvent.PreAlarmWeak:
                    SelectedIndex = 4;
                    break;
                case InputCardRelayConfigurationOnEvent.PreAlarmStrong:
                    SelectedIndex = 5;
                    break;
                case InputCardRelayConfigurationOnEvent.Fire:
                    SelectedIndex = 6;
                    break;
                case InputCardRelayConfigurationOnEvent.Household:
                    SelectedIndex = 7;
                    break;
                case InputCardRelayConfigurationOnEvent.Off:
                    SelectedIndex = 8;
                    break;
                case InputCardRelayConfigurationOnEvent.On:
                    SelectedIndex = 9;
                    break;
                case InputCardRelayConfigurationOnEvent.LineSwitchingTel:
                    SelectedIndex = 10;
                    break;
                case InputCardRelayConfigurationOnEvent.LineSwitchingGSM:
                    SelectedIndex = 11;
                    break;
                case InputCardRelayConfigurationOnEvent.LineSwitchingIP:
                    SelectedIndex = 12;
                    break;
                case InputCardRelayConfigurationOnEvent.MainTTLoss:
                    SelectedIndex = 13;
                    break;
                case InputCardRelayConfigurationOnEvent.All:
                    SelectedIndex = 14;
                    break;
                // An enum value outside the fifteen listed selects index 0, the Manual entry,
                // matching the default in SetSelectedEnum.
                default:
                    SelectedIndex = 0;
                    break;
            }
        }
    }
}
