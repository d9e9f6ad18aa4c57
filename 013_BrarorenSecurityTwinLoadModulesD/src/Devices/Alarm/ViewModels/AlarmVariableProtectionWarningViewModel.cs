/*
 * Offers a pick-list of AlarmVariableProtectionWarning values for a chooser whose base class keeps
 * a SelectedIndex and a Values list of labels. The constructor builds a dictionary from
 * consecutive integer positions to enum values, and SetValues turns it into localized labels and
 * selects the initial item. When the base calls SetSelectedEnum, the current position is mapped
 * back to an enum value through the same dictionary.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.ViewModels
{
    using System;
    using System.Collections.Generic;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

    /// <summary>
    /// The alarm variable protection warning view model.
    /// </summary>
    public class AlarmVariableProtectionWarningViewModel : EnumChooserViewModel
    {
        /// <summary>
        /// The selected item.
        /// </summary>
        private AlarmVariableProtectionWarning m_Selecteditem;

        /// <summary>
        /// The items index.
        /// </summary>
        private IDictionary<int, AlarmVariableProtectionWarning> m_ItemsIndex;

        /// <summary>
        /// The available items.
        /// </summary>
        private IList<AlarmVariableProtectionWarning> m_AvailableItems;

        /// <summary>
        /// Gets the selected value.
        /// </summary>
        /// <value>
        /// The selected value.
        /// </value>   
        public AlarmVariableProtectionWarning SelectedItem
        {
            get { return this.m_Selecteditem; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmVariableProtectionWarningViewModel" /> class.
        /// </summary>
        /// <param name="title">
        /// The title.
        /// </param>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="selectedItem">
        /// The selected item.
        /// </param>
        /// <param name="availableItems">
        /// The available Items.
        /// </param>
        public AlarmVariableProtectionWarningViewModel(string title, string description, AlarmVariableProtectionWarning selectedItem, IList<AlarmVariableProtectionWarning> availableItems)
            : base(title, description)
        {
            this.m_ItemsIndex = new Dictionary<int, AlarmVariableProtectionWarning>();
            this.m_AvailableItems = availableItems;
            // The index must be built before SetValues, since both the labels and the selection
            // search read it; availableItems must not be null because Contains is called on it for
            // each enum value.
            this.CreateItemsIndexWithAvailableItems();
            this.m_Selecteditem = selectedItem;
            this.SetValues();
        }

      
        /// <summary>
        /// Creates the items index with the available items.
        /// </summary>
        private void CreateItemsIndexWithAvailableItems()
        {
            // GetType on the enum-typed field yields the enum type even though m_Selecteditem has
            // not been assigned yet, so calling this before the selected item is stored still
            // works.
            var impulseDurations = SelectedItem.GetType();

            var values = Enum.GetValues(impulseDurations);

            // Inactive always takes key 0, whether or not the caller lists it, so every lookup has
            // a fallback; the loop skips Inactive so it is not added a second time.
            this.m_ItemsIndex.Add(0, AlarmVariableProtectionWarning.Inactive);

            int counter = 1;

            // Enum.GetValues returns values sorted by their numeric value, so keys 1, 2 and so on
            // follow that order, not the order of availableItems. For example, with availableItems
            // holding only Vocal, the index is 0 for Inactive and 1 for Vocal.
            foreach (var value in values)
            {
                AlarmVariableProtectionWarning item = (AlarmVariableProtectionWarning)Enum.Parse
                    (impulseDurations, value.ToString());

                if (this.m_AvailableItems.Contains(item) && item != AlarmVariableProtectionWarning.Inactive)
                {
                    this.m_ItemsIndex.Add(counter, item);
                    // counter only advances when an item is added, so the keys have no gaps.
                    counter++;
                }
            }
        }

        /// <summary>
        /// Sets the selected enum.
        /// </summary>
        protected override void SetSelectedEnum()
        {
            // A SelectedIndex that is not a key, such as -1 or a position past the last entry,
            // falls back to Inactive.
            if (this.m_ItemsIndex.ContainsKey(this.SelectedIndex))
            {
                this.m_Selecteditem = this.m_ItemsIndex[this.SelectedIndex];
            }
            else
            {
                this.m_Selecteditem = this.m_ItemsIndex[0];
            }
        }

        /// <summary>
        /// Sets the values.
        /// </summary>
        protected override void SetValues()
        {
            // The list is rebuilt from scratch, so repeated calls do not append duplicate labels.
            this.Values.Clear();

            // Labels are appended in the index's enumeration order, while SelectedIndex is used as
            // a dictionary key, so the two orders have to agree for the shown label to match the
            // stored value.
            foreach (KeyValuePair<int, AlarmVariableProtectionWarning> item in this.m_ItemsIndex)
            {
                string protocol;

                switch (item.Value)
                {
                    case AlarmVariableProtectionWarning.Inactive:
                        {
                            protocol = LocalizationStrings.Inactive;
                            break;
                        }                   
                    case AlarmVariableProtectionWarning.Audible:
                        {
                            protocol = LocalizationStrings.Audible;
                            break;
                        }
                    case AlarmVariableProtectionWarning.Vocal:
                        {
                            protocol = LocalizationStrings.Vocale;
                            break;
                        }
                    // An enum value with no case still takes a slot with an empty label, so later
                    // positions are not shifted.
                    default:
                        {
                            protocol = string.Empty;
                            break;
                        }
                }

                this.Values.Add(protocol);
            }

            this.ApplySelection();
        }

        /// <summary>
        /// Applies the selection.
        /// </summary>
        private void ApplySelection()
        {
            bool itemFound = false;

            // If the selected item is not in the index, no key matches and position 0 is shown.
            // SelectedItem still returns the constructor value until SetSelectedEnum runs.
            foreach (KeyValuePair<int, AlarmVariableProtectionWarning> item in this.m_ItemsIndex)
            {
                if (item.Value == this.m_Selecteditem)
                {
                    this.SelectedIndex = item.Key;
                    itemFound = true;
                    break;
                }
            }

            if (!itemFound)
            {
                this.SelectedIndex = 0;
            }
        }
    }
}
