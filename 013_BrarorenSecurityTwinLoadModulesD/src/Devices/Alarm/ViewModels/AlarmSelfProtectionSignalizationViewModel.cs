/*
 * Shows two localized choices for self-protection signalization and keeps a chosen
 * AlarmSelfProtectionSignalization value in step with SelectedIndex, where index 0 means Always
 * and index 1 means Armed. The constructor stores the starting value before SetValues fills the
 * list and ApplySelection picks the matching index. SetSelectedEnum maps an index back to the
 * value that SelectedItem returns.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.ViewModels
{
    public class AlarmSelfProtectionSignalizationViewModel : EnumChooserViewModel
    {
        private AlarmSelfProtectionSignalization m_Selecteditem;

        ///<summary>
        /// Doit être le retour pour correspondre à la valeur sélectionnée par l'utilisateur
        ///</summary>
        public AlarmSelfProtectionSignalization SelectedItem
        {
            get
            {
                return this.m_Selecteditem;
            }
        }

        ///<summary>
        /// Doit prédéfinir la valeur sélectionnée par l'utilisateur
        ///</summary>
        public AlarmSelfProtectionSignalizationViewModel(
            string title, 
            string description,
            AlarmSelfProtectionSignalization selectedItem)
            : base(title, description)
        {
            // Stored first because ApplySelection, which SetValues reaches, reads it.
            this.m_Selecteditem = selectedItem;
            this.SetValues();
        }

        protected override void SetSelectedEnum()
        {

            // Any index other than 1, including a negative or out-of-range one, stores Always.
            switch (this.SelectedIndex)
            {
                case 0:
                    this.m_Selecteditem = AlarmSelfProtectionSignalization.Always;
                    break;

                case 1:
                    this.m_Selecteditem = AlarmSelfProtectionSignalization.Armed;
                    break;

                default:
                    this.m_Selecteditem = AlarmSelfProtectionSignalization.Always;
                    break;
            }
        }

        protected override void SetValues()
        {
            this.Values.Clear();

            // Always is shown with the AllDay string, and the order of entries here must match the
            // index pairs used in both switch statements.
            this.Values.Add(LocalizationStrings.AllDay);
            this.Values.Add(LocalizationStrings.Armed); 

            this.ApplySelection();
        }

        private void ApplySelection()
        {
            // A value with no case here selects index 0, the AllDay entry.
            switch (this.m_Selecteditem)
            {
                case AlarmSelfProtectionSignalization.Always:
                    this.SelectedIndex = 0;
                    break;

                case AlarmSelfProtectionSignalization.Armed:
                    this.SelectedIndex = 1;
                    break;

                default:
                    this.SelectedIndex = 0;
                    break;

            }
        }
    }
}
