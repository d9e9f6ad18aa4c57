/*
 * Shows the three self-monitoring disconnection handling options as localized strings and keeps a
 * chosen AlarmSelfMonitoringDisconnectionHandling value in step with the list's SelectedIndex. The
 * constructor stores the starting value. SetValues then fills Values, and ApplySelection turns
 * that value into an index. SetSelectedEnum does the reverse mapping, and SelectedItem returns
 * whatever was last stored. Both mappings use the same fixed pairs: 0 is Inactive, 1 is
 * TriggeringIfArmed and 2 is TriggeringAlways.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.ViewModels
{
    public class AlarmSelfMonitoringDisconnectionHandlingViewModel : EnumChooserViewModel
    {
        private AlarmSelfMonitoringDisconnectionHandling m_Selecteditem;

        ///<summary>
        /// Doit être le retour pour correspondre à la valeur sélectionnée par l'utilisateur
        ///</summary>
        public AlarmSelfMonitoringDisconnectionHandling SelectedItem
        {
            get
            {
                return this.m_Selecteditem;
            }
        }

        ///<summary>
        /// Doit prédéfinir la valeur sélectionnée par l'utilisateur
        ///</summary>
        public AlarmSelfMonitoringDisconnectionHandlingViewModel(
            string title, 
            string description,
            AlarmSelfMonitoringDisconnectionHandling selectedItem)
            : base(title, description)
        {
            // Must be assigned before SetValues, because ApplySelection reads it to choose the
            // starting index.
            this.m_Selecteditem = selectedItem;
            this.SetValues();
        }

        protected override void SetSelectedEnum()
        {

            // Any index outside 0 to 2, for example -1, stores Inactive.
            switch (this.SelectedIndex)
            {
                case 0:
                    this.m_Selecteditem = AlarmSelfMonitoringDisconnectionHandling.Inactive;
                    break;

                case 1:
                    this.m_Selecteditem = AlarmSelfMonitoringDisconnectionHandling.TriggeringIfArmed;
                    break;

                case 2:
                    this.m_Selecteditem = AlarmSelfMonitoringDisconnectionHandling.TriggeringAlways;
                    break;

                default:
                    this.m_Selecteditem = AlarmSelfMonitoringDisconnectionHandling.Inactive;
                    break;
            }
        }

        protected override void SetValues()
        {
            // Clearing first keeps exactly three entries if SetValues runs more than once.
            this.Values.Clear();

            // The order of these three Add calls gives indices 0, 1 and 2 their meaning, so
            // reordering them means changing both switch statements to match.
            this.Values.Add(LocalizationStrings.Inactive);
            this.Values.Add(LocalizationStrings.TriggeringIfArmed);
            this.Values.Add(LocalizationStrings.TriggeringAlways); 

            this.ApplySelection();
        }

        private void ApplySelection()
        {
            // A value with no case here, such as an integer cast to the enum, selects index 0.
            switch (this.m_Selecteditem)
            {
                case AlarmSelfMonitoringDisconnectionHandling.Inactive:
                    this.SelectedIndex = 0;
                    break;

                case AlarmSelfMonitoringDisconnectionHandling.TriggeringIfArmed:
                    this.SelectedIndex = 1;
                    break;

                case AlarmSelfMonitoringDisconnectionHandling.TriggeringAlways:
                    this.SelectedIndex = 2;
                    break;

                default:
                    this.SelectedIndex = 0;
                    break;

            }
        }
    }
}
