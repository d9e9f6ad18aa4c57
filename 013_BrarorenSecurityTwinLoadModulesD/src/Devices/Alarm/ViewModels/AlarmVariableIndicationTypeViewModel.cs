/*
 * Offers the indication types allowed for a device and keeps a chosen AlarmVariableIndicationType
 * in step with SelectedIndex through m_ItemsIndex, which maps list positions to enum values. The
 * constructor builds the map from availableItems and stores the starting value and the
 * interior-device flag. SetValues then writes one localized label per entry, and ApplySelection
 * selects the key that holds the starting value. SetSelectedEnum reads the map at SelectedIndex to
 * update the value SelectedItem returns. The interior flag changes only the labels of
 * VocalMessage2 to VocalMessage5.
 */
using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.ViewModels
{
    public class AlarmVariableIndicationTypeViewModel : EnumChooserViewModel
    {
        private AlarmVariableIndicationType m_Selecteditem;
        private readonly IDictionary<int, AlarmVariableIndicationType> m_ItemsIndex;
        private readonly IList<AlarmVariableIndicationType> m_AvailableItems;
        /// <summary>
        /// When true, VocalMessage2 to VocalMessage5 use plain message labels, and when false they
        /// use the labels that add flash.
        /// </summary>
        private readonly bool m_IsInteriorAlarmDevice;

        ///<summary>
        /// Doit être le retour pour correspondre à la valeur sélectionnée par l'utilisateur
        ///</summary>
        public AlarmVariableIndicationType SelectedItem
        {
            get
            {
                return this.m_Selecteditem;
            }
        }

        ///<summary>
        /// Doit prédéfinir la valeur sélectionnée par l'utilisateur
        ///</summary>
        public AlarmVariableIndicationTypeViewModel(
            string title,
            string description,
            AlarmVariableIndicationType selectedItem,
            IList<AlarmVariableIndicationType> availableItems,
            bool isInteriorAlarmDevice)
            : base(title, description)
        {
            // The map and the available list must be set before CreateItemsIndexWithAvailableItems
            // runs, and a null availableItems throws at the first Contains call.
            this.m_ItemsIndex = new Dictionary<int, AlarmVariableIndicationType>();
            this.m_AvailableItems = availableItems;
            this.CreateItemsIndexWithAvailableItems();
            this.m_Selecteditem = selectedItem;
            // Must be assigned before SetValues, which reads it to choose the vocal message
            // labels, whereas building the map does not need it.
            this.m_IsInteriorAlarmDevice = isInteriorAlarmDevice;
            this.SetValues();
        }

        private void CreateItemsIndexWithAvailableItems()
        {
            // Only the enum type is read here, while m_Selecteditem still holds its default value.
            Type type = this.SelectedItem.GetType();
            Array values = Enum.GetValues(type);

            // Inactive takes position 0 whether or not availableItems contains it. Example:
            // available {Flash} gives 0 Inactive and 1 Flash.
            this.m_ItemsIndex.Add(0, AlarmVariableIndicationType.Inactive);

            int index = 1;
            // Members are visited in Enum.GetValues order, so positions after 0 follow that order
            // rather than the order of availableItems, and Inactive is skipped because it is
            // already at 0.
            foreach (object availableItem in values)
            {
                var availableStatus = (AlarmVariableIndicationType)Enum.Parse(type, 
                    availableItem.ToString());

                if (m_AvailableItems.Contains(availableStatus)
                    && availableStatus != AlarmVariableIndicationType.Inactive)
                {
                    this.m_ItemsIndex.Add(index, availableStatus);
                    index++;
                }
            }
        }

        protected override void SetSelectedEnum()
        {
            // An index with no entry falls back to Inactive at position 0.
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

            // Labels are added in the order the map yields its entries, which is how position i in
            // Values is meant to match key i.
            foreach (var item in this.m_ItemsIndex)
            {
                string value;
                switch (item.Value)
                {
                    case AlarmVariableIndicationType.Inactive:
                        value = LocalizationStrings.Inactive;
                        break;

                    case AlarmVariableIndicationType.Audible:
                        value = LocalizationStrings.Audible;
                        break;

                    case AlarmVariableIndicationType.AudibleAndFlash:
                        value = LocalizationStrings.AudibleAndFlash;
                        break;

                    case AlarmVariableIndicationType.Flash:
                        value = LocalizationStrings.Flash;
                        break;
                    
                    // VocalMessage1 gets the same label whatever the interior flag says.
                    case AlarmVariableIndicationType.VocalMessage1:
                        value = LocalizationStrings.AlarmVariableIndicationTypeVocalMessage1;
                        break;

                    case AlarmVariableIndicationType.VocalMessage2:
                        // Example: for an exterior device (flag false), VocalMessage2 is shown
                        // with the message-and-flash label, and VocalMessage3 to VocalMessage5
                        // follow the same rule.
                        if (this.m_IsInteriorAlarmDevice)
                        {
                            value = LocalizationStrings.AlarmVariableIndicationTypeVocalMessage2;
                        }
                        else
                        {
                            value =
                                LocalizationStrings.AlarmVariableIndicationTypeVocalMessage2AndFlash;
                        }
                        break;

                    case AlarmVariableIndicationType.VocalMessage3:
                        if (this.m_IsInteriorAlarmDevice)
                        {
                            value = LocalizationStrings.AlarmVariableIndicationTypeVocalMessage3;
                        }
                        else
                        {
                            value =
                                LocalizationStrings.AlarmVariableIndicationTypeVocalMessage3AndFlash;
                        }
                        break;

                    case AlarmVariableIndicationType.VocalMessage4:
                        if (this.m_IsInteriorAlarmDevice)
                        {
                            value = LocalizationStrings.AlarmVariableIndicationTypeVocalMessage4;
                        }
                        else
                        {
                            value =
                                LocalizationStrings.AlarmVariableIndicationTypeVocalMessage4AndFlash;
                        }
                        break;

                    case AlarmVariableIndicationType.VocalMessage5:
                        if (this.m_IsInteriorAlarmDevice)
                        {
                            value = LocalizationStrings.AlarmVariableIndicationTypeVocalMessage5;
                        }
                        else
                        {
                            value =
                                LocalizationStrings.AlarmVariableIndicationTypeVocalMessage5AndFlash;
                        }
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
