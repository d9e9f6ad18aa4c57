/*
 * Offers the on/off signalization types allowed for a device and keeps a chosen
 * AlarmVariableOnOffSignalizationType in step with SelectedIndex through m_ItemsIndex, a map from
 * list position to enum value. The constructor builds the map from availableItems and stores the
 * starting value. SetValues then writes one localized label per entry, and ApplySelection selects
 * the key that holds the starting value. SetSelectedEnum reads the map at SelectedIndex to update
 * what SelectedItem returns.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.ViewModels
{
    public class AlarmVariableOnOffSignalizationTypeViewModel : EnumChooserViewModel
    {
        private AlarmVariableOnOffSignalizationType m_Selecteditem;
        private readonly IDictionary<int, AlarmVariableOnOffSignalizationType> m_ItemsIndex;
        private readonly IList<AlarmVariableOnOffSignalizationType> m_AvailableItems;

        ///<summary>
        /// Doit être le retour pour correspondre à la valeur sélectionnée par l'utilisateur
        ///</summary>
        public AlarmVariableOnOffSignalizationType SelectedItem
        {
            get
            {
                return this.m_Selecteditem;
            }
        }

        ///<summary>
        /// Doit prédéfinir la valeur sélectionnée par l'utilisateur
        ///</summary>
        public AlarmVariableOnOffSignalizationTypeViewModel(
            string title,
            string description,
            AlarmVariableOnOffSignalizationType selectedItem,
            IList<AlarmVariableOnOffSignalizationType> availableItems)
            : base(title, description)
        {
            // Both fields must be set before the map is built, and a null availableItems throws at
            // the first Contains call.
            this.m_ItemsIndex = new Dictionary<int, AlarmVariableOnOffSignalizationType>();
            this.m_AvailableItems = availableItems;
            this.CreateItemsIndexWithAvailableItems();
            this.m_Selecteditem = selectedItem;
            this.SetValues();
        }

        private void CreateItemsIndexWithAvailableItems()
        {
            // Only the enum type is needed, so reading SelectedItem before m_Selecteditem is
            // assigned below is enough.
            Type type = this.SelectedItem.GetType();
            Array values = Enum.GetValues(type);

            // Inactive takes position 0 even when availableItems lacks it. Example: available
            // {Audible, Inactive} gives 0 Inactive and 1 Audible.
            this.m_ItemsIndex.Add(0, AlarmVariableOnOffSignalizationType.Inactive);

            int index = 1;
            // Positions after 0 follow Enum.GetValues order, not the order of availableItems, and
            // Inactive is skipped so that it appears only once.
            foreach (object availableItem in values)
            {
                var availableStatus = (AlarmVariableOnOffSignalizationType)Enum.Parse(type,
                    availableItem.ToString());

                if (m_AvailableItems.Contains(availableStatus)
                    && availableStatus != AlarmVariableOnOffSignalizationType.Inactive)
                {
                    this.m_ItemsIndex.Add(index, availableStatus);
                    index++;
                }
            }
        }

        protected override void SetSelectedEnum()
        {
            // Indices with no entry, such as -1, fall back to Inactive at position 0.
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
            // is meant to show the value at key i.
            foreach (var item in this.m_ItemsIndex)
            {
                string value;
                switch (item.Value)
                {
                    case AlarmVariableOnOffSignalizationType.Inactive:
                        value = LocalizationStrings.Inactive;
                        break;

                    case AlarmVariableOnOffSignalizationType.Audible:
                        value = LocalizationStrings.Audible;
                        break;

                    case AlarmVariableOnOffSignalizationType.Vocal:
                        value = LocalizationStrings.Vocale;
                        break;

                    case AlarmVariableOnOffSignalizationType.AudibleAndFlash:
                        value = LocalizationStrings.AudibleAndFlash;
                        break;

                    case AlarmVariableOnOffSignalizationType.VocalAndFlash:
                        value = LocalizationStrings.VocalAndFlash;
                        break;

                    case AlarmVariableOnOffSignalizationType.Flash:
                        value = LocalizationStrings.Flash;
                        break;

                    // Members without a case here get an empty label.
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

            // If the starting value is not available, position 0 (Inactive) is selected, but
            // m_Selecteditem keeps the passed value until SetSelectedEnum runs.
            if (!found)
            {
                this.SelectedIndex = 0;
            }
        }
    }
}
