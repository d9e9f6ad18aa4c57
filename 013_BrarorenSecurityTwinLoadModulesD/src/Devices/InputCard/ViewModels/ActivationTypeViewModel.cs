/*
 * Two enum choosers turn a relay's activation type and its off event into ordered lists of
 * localized labels, and map between a chosen list index and the enum value. Each class keeps its
 * current enum value in a private field and fills Values in its SetValues override. It then moves
 * SelectedIndex to the label that matches that field, and its SetSelectedEnum override reads
 * SelectedIndex back into the field. The position of each label in Values, the index set for each
 * value and the value read for each index must stay in step, because list order is the only link
 * between a label and its enum value.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.InputCard.ViewModels
{
    /// <summary>
    /// Chooser with four entries for a relay's activation type: Inactive, Bistable, Impulsional and
    /// Timer, at indexes 0 to 3.
    /// </summary>
    public class ActivationTypeViewModel : EnumChooserViewModel
    {
        #region Properties

        #region SelectedItem

        /// <summary>
        /// Current activation type. It is set from the constructor argument, replaced from
        /// SelectedIndex by SetSelectedEnum, and exposed read-only through SelectedItem.
        /// </summary>
        private InputCardRelayActivationType m_Selecteditem;
        public InputCardRelayActivationType SelectedItem
        {
            get { return m_Selecteditem; }
        }

        #endregion

        #endregion

        #region Ctor

        public ActivationTypeViewModel(string title, string description, InputCardRelayActivationType selectedState)
            : base(title, description)
        {
            // The field is assigned before SetValues because ApplySelection reads it to pick the
            // starting index. Swapping these two lines would select from the field's default value
            // instead of selectedState.
            m_Selecteditem = selectedState;
            SetValues();
        }

        #endregion

        #region Methods


        /// <summary>
        /// Reads the chooser's current index back into the field through
        /// GetActivationTypeByEnumChooserIndex, so both use the same table; for example, index 2
        /// stores Impulsional.
        /// </summary>
        protected override void SetSelectedEnum()
        {
            m_Selecteditem = GetActivationTypeByEnumChooserIndex(SelectedIndex);
        }

        /// <summary>
        /// Rebuilds the label list from scratch, so calling it again does not duplicate entries,
        /// then reapplies the stored selection. The label order here defines the indexes used by
        /// ApplySelection and GetActivationTypeByEnumChooserIndex.
        /// </summary>
        protected override void SetValues()
        {
            Values.Clear();
            Values.Add(LocalizationStrings.Inactive);
            Values.Add(LocalizationStrings.Bistable);
            Values.Add(LocalizationStrings.Impulsional);
            Values.Add(LocalizationStrings.Timer);

            // Selection is applied after the list is filled, so SelectedIndex refers to an entry
            // already present in Values.
            ApplySelection();
        }

        /// <summary>
        /// Maps the stored activation type to its position in Values; for example, Timer gives
        /// index 3, the fourth label added by SetValues.
        /// </summary>
        private void ApplySelection()
        {
            switch (m_Selecteditem)
            {
                case InputCardRelayActivationType.Inactive:
                    SelectedIndex = 0;
                    break;
                case InputCardRelayActivationType.Bistable:
                    SelectedIndex = 1;
                    break;
                case InputCardRelayActivationType.Impulsional:
                    SelectedIndex = 2;
                    break;
                case InputCardRelayActivationType.Timer:
                    SelectedIndex = 3;
                    break;
                // Any value outside the four named members, such as an integer cast to the enum,
                // falls back to index 0, the Inactive label.
                default:
                    SelectedIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Inverse of ApplySelection. It only translates an index and leaves m_Selecteditem
        /// unchanged.
        /// </summary>
        public InputCardRelayActivationType GetActivationTypeByEnumChooserIndex(int index)
        {
            switch (index)
            {
                case 0:
                    return InputCardRelayActivationType.Inactive;
                case 1:
                    return InputCardRelayActivationType.Bistable;
                case 2:
                    return InputCardRelayActivationType.Impulsional;
                case 3:
                    return InputCardRelayActivationType.Timer;
                // Indexes outside 0 to 3, such as -1 or 4, return Inactive rather than failing, so
                // an unknown value that goes through ApplySelection and back ends as Inactive.
                default:
                    return InputCardRelayActivationType.Inactive;
            }
        }

        #endregion
    }

    /// <summary>
    /// Chooser with fifteen entries for the event that switches a relay off, at indexes 0 to 14 in
    /// the order of SetValues. It follows the same field, SetValues and ApplySelection pattern as
    /// ActivationTypeViewModel, but writes its index-to-value table directly inside
    /// SetSelectedEnum.
    /// </summary>
    public class InputCardRelayEventOffViewModel : EnumChooserViewModel
    {
        #region Properties

        #region SelectedItem
        /// <summary>
        /// Current off event. It is set from the constructor and updated by SetSelectedEnum, and
        /// SelectedItem exposes it read-only.
        /// </summary>
        private Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent m_Selecteditem;
        public Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent SelectedItem
        {
            get { return m_Selecteditem; }
        }
        #endregion

        #endregion

        #region Ctor

        public InputCardRelayEventOffViewModel(string title, string description, Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent selectedState)
            : base(title, description)
        {
            // Assigned before SetValues, so ApplySelection positions the chooser on selectedState
            // rather than on the field's default.
            m_Selecteditem = selectedState;
            SetValues();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Translates SelectedIndex into the stored off event. Each case must mirror the index
        /// given to the same member in ApplySelection; for example, 8 maps to Off and 9 maps to On.
        /// </summary>
        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                case 0:
                    m_Selecteditem = TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.Manual;
                    break;
                case 1:
                    m_Selecteditem = TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.IntrusionSimple;
                    break;
                case 2:
                    m_Selecteditem = TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.IntrusionConfirmed;
                    break;
                case 3:
                    m_Selecteditem = TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.IntrusionConfirmedAPAlert;
                    break;
                case 4:
                    m_Selecteditem = TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.PreAlarmWeak;
                    break;
                case 5:
                    m_Selecteditem = TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.PreAlarmStrong;
                    break;
                case 6:
                    m_Selecteditem = TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.Fire;
                    break;
                case 7:
                    m_Selecteditem = TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.Household;
                    break;
                case 8:
                    m_Selecteditem = TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.Off;
                    break;
                case 9:
                    m_Selecteditem = TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.On;
                    break;
                case 10:
                    m_Selecteditem = TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.LineSwitchingTel;
                    break;
                case 11:
                    m_Selecteditem = TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.LineSwitchingGSM;
                    break;
                case 12:
                    m_Selecteditem = TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.LineSwitchingIP;
                    break;
                case 13:
                    m_Selecteditem = TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.MainTTLoss;
                    break;
                case 14:
                    m_Selecteditem = TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.All;
                    break;
                // Any index outside 0 to 14 stores Manual.
                default:
                    m_Selecteditem = TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.Manual;
                    break;
            }
        }

        /// <summary>
        /// Clears and refills the fifteen labels, then reselects. Label names do not always match
        /// enum member names: SystemOff sits at index 8 for Off and SystemOn at index 9 for On.
        /// Inserting or reordering a label therefore requires shifting both switch tables to match.
        /// </summary>
        protected override void SetValues()
        {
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

            // Runs after the list is complete, so the chosen index refers to an existing label.
            ApplySelection();
        }

        /// <summary>
        /// Maps the stored off event to its list position; for example, MainTTLoss gives 13, which
        /// matches the fourteenth label added in SetValues.
        /// </summary>
        private void ApplySelection()
        {
            switch (m_Selecteditem)
            {
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.Manual:
                    SelectedIndex = 0;
                    break;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.IntrusionSimple:
                    SelectedIndex = 1;
                    break;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.IntrusionConfirmed:
                    SelectedIndex = 2;
                    break;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.IntrusionConfirmedAPAlert:
                    SelectedIndex = 3;
                    break;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.PreAlarmWeak:
                    SelectedIndex = 4;
                    break;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.PreAlarmStrong:
                    SelectedIndex = 5;
                    break;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.Fire:
                    SelectedIndex = 6;
                    break;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.Household:
                    SelectedIndex = 7;
                    break;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.Off:
                    SelectedIndex = 8;
                    break;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.On:
                    SelectedIndex = 9;
                    break;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.LineSwitchingTel:
                    SelectedIndex = 10;
                    break;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.LineSwitchingGSM:
                    SelectedIndex = 11;
                    break;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.LineSwitchingIP:
                    SelectedIndex = 12;
                    break;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.MainTTLoss:
                    SelectedIndex = 13;
                    break;
                case Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.InputCard.InputCardRelayConfigurationOffEvent.All:
                    SelectedIndex = 14;
                    break;
                // Unknown enum values select index 0, the Manual label, and a later
                // SetSelectedEnum at that index would then store Manual.
                default:
                    SelectedIndex = 0;
                    break;
            }
        }

        #endregion
    }
}
