/*
 * Offers the plug operation modes that are both declared in the enumeration and listed as
 * available, shown as a list of display strings. The constructor builds an index from consecutive
 * positions to modes, fills the display list and selects the position of the given mode.
 * SetSelectedEnum maps a chosen position back to a mode.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Microsoft.Practices.Prism.Commands;

using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    public class OperationModeViewModel : EnumChooserViewModel
    {
        #region EnumChooserViewModel OperationMode

        private PlugOperationMode m_Selecteditem;
        public PlugOperationMode SelectedItem
        {
            get
            {
                return m_Selecteditem;
            }
        }

        /// <summary>
        /// Positions 0 to n-1 mapped to the available modes, in enum declaration order.
        /// </summary>
        private IDictionary<Int32, PlugOperationMode> m_ItemsIndex;

        private IList<PlugOperationMode> m_AvailableItems;

        #endregion

        #region Constructor

        public OperationModeViewModel(String title, String description, PlugOperationMode selectedItem, IList<PlugOperationMode> availableItems)
            : base(title, description)
        {
            m_ItemsIndex = new Dictionary<Int32, PlugOperationMode>();

            m_AvailableItems = availableItems;
            CreateItemsIndexWithAvailableItems();

            m_Selecteditem = selectedItem;
            SetValues();
        }

        #endregion

        #region Construction Region

        private void CreateItemsIndexWithAvailableItems()
        {
            // GetType yields the enum type even though m_Selecteditem still holds its default
            // value at this point.
            Type enumType = SelectedItem.GetType();
            Array values = Enum.GetValues(enumType);
            Int32 i = 0;
            // Each declared value is visited once, so duplicates in m_AvailableItems add no extra
            // entries. Values not listed are skipped without using up a position; if only the
            // second declared mode is available, it gets position 0.
            foreach(Object value in values)
            {
                PlugOperationMode newvalue = (PlugOperationMode)Enum.Parse(enumType, value.ToString());
                if(m_AvailableItems.Contains(newvalue))
                {
                    m_ItemsIndex.Add(i, newvalue);
                    i++;
                }
            }
        }

        #endregion

        #region PlugOperationMode Methods

        protected override void SetSelectedEnum()
        {
            // A position with no entry falls back to the mode at position 0. With no available
            // modes, that lookup throws KeyNotFoundException.
            if (m_ItemsIndex.ContainsKey(SelectedIndex))
            {
                m_Selecteditem = m_ItemsIndex[SelectedIndex];
            }
            else
            {
                m_Selecteditem = m_ItemsIndex[0];
            }
        }

        protected override void SetValues()
        {
            // Cleared first so repeated calls do not append duplicates.
            Values.Clear();
            foreach (KeyValuePair<Int32, PlugOperationMode> item in m_ItemsIndex)
            {
                String displayString;
                switch (item.Value)
                {
                    case PlugOperationMode.Principal:
                        {
                            displayString = LocalizationStrings.Master;
                            break;
                        }
                    case PlugOperationMode.Backup:
                        {
                            displayString = LocalizationStrings.Backup;
                            break;
                        }
                    // Modes other than Principal and Backup are shown as an empty string.
                    default :
                        {
                            displayString = String.Empty;
                            break;
                        }
                }

                Values.Add(displayString);
            }

            ApplySelection();
        }

        /// <summary>
        /// apply selection with given plugOperationMode
        /// </summary>
        private void ApplySelection()
        {
            // If the selected mode is not among the available ones, position 0 is selected, and
            // m_Selecteditem keeps its value in this method.
            Boolean found = false;
            foreach (KeyValuePair<Int32, PlugOperationMode> item in m_ItemsIndex)
            {
                if (item.Value == m_Selecteditem)
                {
                    SelectedIndex = item.Key;
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                SelectedIndex = 0;
            }
        }

        #endregion
    }
}
