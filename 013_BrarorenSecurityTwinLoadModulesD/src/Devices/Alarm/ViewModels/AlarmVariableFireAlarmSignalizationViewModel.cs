/*
 * Offers the fire alarm signalization values allowed for a device and keeps a chosen value in step
 * with SelectedIndex through m_ItemsIndex, a map from list position to enum value. The constructor
 * builds that map from availableItems and stores the starting value. SetValues then writes one
 * localized label per map entry, and ApplySelection finds the key that holds the starting value.
 * SetSelectedEnum reads the map at SelectedIndex to update the value returned by SelectedItem.
 * Position 0 holds Inactive when it is available and Audible otherwise, so the map always has an
 * entry at 0.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.ViewModels
{
    public class AlarmVariableFireAlarmSignalizationViewModel : EnumChooserViewModel
    {
        private AlarmVariableFireAlarmSignalization m_Selecteditem;
        private readonly IDictionary<int, AlarmVariableFireAlarmSignalization> m_ItemsIndex;
        private readonly IList<AlarmVariableFireAlarmSignalization> m_AvailableItems;

        ///<summary>
        /// Doit être le retour pour correspondre à la valeur sélectionnée par l'utilisateur
        ///</summary>
        public AlarmVariableFireAlarmSignalization SelectedItem
        {
            get
            {
                return this.m_Selecteditem;
            }
        }

        ///<summary>
        /// Doit prédéfinir la valeur sélectionnée par l'utilisateur
        ///</summary>
        public AlarmVariableFireAlarmSignalizationViewModel(
            string title, 
            string description,
            AlarmVariableFireAlarmSignalization selectedItem,
            IList<AlarmVariableFireAlarmSignalization> availableItems)
            : base(title, description)
        {
            // The map and availableItems must be set before CreateItemsIndexWithAvailableItems
            // fills the map, and a null availableItems throws there at the first Contains call.
            this.m_ItemsIndex = new Dictionary<int, AlarmVariableFireAlarmSignalization>();
            this.m_AvailableItems = availableItems;
            this.CreateItemsIndexWithAvailableItems();
            this.m_Selecteditem = selectedItem;
            this.SetValues();
        }

        private void CreateItemsIndexWithAvailableItems()
        {
            // Only the enum type is used here, so it does not matter that m_Selecteditem still
            // holds its default value.
            Type type = this.SelectedItem.GetType();
            Array values = Enum.GetValues(type);

            bool hasInactiveStatus;
            // Example: available {Inactive, Audible} gives 0 Inactive and 1 Audible, while
            // available {Audible} alone gives just 0 Audible. If neither is available, Audible
            // still takes position 0.
            if (m_AvailableItems.Contains(AlarmVariableFireAlarmSignalization.Inactive))
            {
                this.m_ItemsIndex.Add(0, AlarmVariableFireAlarmSignalization.Inactive);
                hasInactiveStatus = true;
            }
            else
            {
                this.m_ItemsIndex.Add(0, AlarmVariableFireAlarmSignalization.Audible);
                hasInactiveStatus = false;
            }

            int index = 1;
            // Members are visited in the order Enum.GetValues returns them, and the value already
            // placed at 0 is skipped so it is not listed twice.
            foreach (object availableItem in values)
            {
                var availableStatus = (AlarmVariableFireAlarmSignalization)Enum.Parse(type, 
                    availableItem.ToString());

                if (hasInactiveStatus && m_AvailableItems.Contains(availableStatus)
                    && availableStatus != AlarmVariableFireAlarmSignalization.Inactive)
                {
                    this.m_ItemsIndex.Add(index, availableStatus);
                    index++;
                }
                else if (!hasInactiveStatus && m_AvailableItems.Contains(availableStatus)
                    && availableStatus != AlarmVariableFireAlarmSignalization.Audible)
                {
                    this.m_ItemsIndex.Add(index, availableStatus);
                    index++;
                }
            }
        }

        protected override void SetSelectedEnum()
        {
            // An index with no entry, such as -1, falls back to the value at position 0.
            if (this.m_ItemsIndex.ContainsKey(this.SelectedIndex))
            {
                this.m_Selecteditem = this.m_ItemsIndex[this.SelectedIndex];
            }
            else
            {
                this.m_Selecteditem = this.m_ItemsIndex[0];
            }
        }

        protected override void SetValues()
        {
            this.Values.Clear();

            // Each label is added in the order the map yields its entries, so position i in Values
            // is meant to show the value stored at key i.
            foreach (var item in this.m_ItemsIndex)
            {
                string value;
                switch (item.Value)
                {
                    case AlarmVariableFireAlarmSignalization.Inactive:
                        value = LocalizationStrings.Inactive;
                        break;

                    case AlarmVariableFireAlarmSignalization.Audible:
                        value = LocalizationStrings.Audible;
                        break;

                    case AlarmVariableFireAlarmSignalization.AudibleAndVocale:
                        value = LocalizationStrings.AlarmFireAlarmSignalizationAudibleAndVocale;
                        break;

                    // A member without a case here is listed with an empty label.
                    default:
                        value = String.Empty;
                        break;
                }

                this.Values.Add(value);
            }

            this.ApplySelection();
        }

        private void ApplySelection()
        {
            bool found = false;
            foreach (var item in this.m_ItemsIndex)
            {
                if (item.Value == this.m_Selecteditem)
                {
                    this.SelectedIndex = item.Key;
                    found = true;
                    break;
                }
            }

            // When the starting value is not among the available items, position 0 is selected,
            // but m_Selecteditem keeps the value passed in until SetSelectedEnum runs.
            if (!found)
            {
                this.SelectedIndex = 0;
            }
        }
    }
}
