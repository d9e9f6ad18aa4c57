/*
 * Offers a localized choice of correspondent call protocols, limited to those in the supplied
 * available list, and keeps the chosen PlugVariableCorrespondentCallProtocol and the base
 * SelectedIndex in step. At construction the available values are numbered 0, 1, 2 and so on, in a
 * fixed protocol order, into m_ItemsIndex. SetValues then fills Values from that map, and
 * ApplySelection turns the starting value into an index. SelectedIndex serves both as a list
 * position and as a map key, and SetSelectedEnum and SelectedItem translate it back through the
 * map.
 */
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    public class PlugCorrespondentCallProtocolViewModel : EnumChooserViewModel
    {
        private PlugVariableCorrespondentCallProtocol m_Selecteditem;

        /// <summary>
        /// Maps each shown list position to its protocol. Keys are contiguous from 0 because a key
        /// is used up only when a protocol is added.
        /// </summary>
        private readonly IDictionary<int, PlugVariableCorrespondentCallProtocol> m_ItemsIndex;
        private readonly IList<PlugVariableCorrespondentCallProtocol> m_AvailableItems;

        public PlugVariableCorrespondentCallProtocol SelectedItem
        {
            get
            {
                // An index that is not a key, such as -1 or one past the last entry, returns the
                // last stored value instead.
                if (m_ItemsIndex.ContainsKey(SelectedIndex))
                {
                    return m_ItemsIndex[SelectedIndex];
                }
                return m_Selecteditem;
            }
        }

        public PlugCorrespondentCallProtocolViewModel(string title, string description, 
            PlugVariableCorrespondentCallProtocol selectedItem, IList<PlugVariableCorrespondentCallProtocol> availableItems)  : 
            base(title, description)
        {
            // The map and the available list must be ready before SetValues runs, since both
            // SetValues and ApplySelection read the map.
            m_ItemsIndex = new Dictionary<int, PlugVariableCorrespondentCallProtocol>();
            m_AvailableItems = availableItems;

            CreateItemsIndexWithAvailableItems();

            m_Selecteditem = selectedItem;
            SetValues();
        }

        /// <summary>
        /// The order of these calls, not the order in availableItems, fixes the order of the
        /// choices. For example, with SMS, ContactID and Vds2465 available, SMS gets key 0,
        /// ContactID key 1 and Vds2465 key 2. Duplicates in availableItems still yield one entry
        /// each.
        /// </summary>
        private void CreateItemsIndexWithAvailableItems()
        {
            var itemsIndex = 0;
            itemsIndex = AddCorrespondentCallProtocolToDictionary(itemsIndex, PlugVariableCorrespondentCallProtocol.Inactive);
            itemsIndex = AddCorrespondentCallProtocolToDictionary(itemsIndex, PlugVariableCorrespondentCallProtocol.Vocal);
            itemsIndex = AddCorrespondentCallProtocolToDictionary(itemsIndex, PlugVariableCorrespondentCallProtocol.VocalWithoutStar);
            itemsIndex = AddCorrespondentCallProtocolToDictionary(itemsIndex, PlugVariableCorrespondentCallProtocol.SMS);
            itemsIndex = AddCorrespondentCallProtocolToDictionary(itemsIndex, PlugVariableCorrespondentCallProtocol.FSK200);
            itemsIndex = AddCorrespondentCallProtocolToDictionary(itemsIndex, PlugVariableCorrespondentCallProtocol.ContactID);
            itemsIndex = AddCorrespondentCallProtocolToDictionary(itemsIndex, PlugVariableCorrespondentCallProtocol.ViewComIP);
            itemsIndex = AddCorrespondentCallProtocolToDictionary(itemsIndex, PlugVariableCorrespondentCallProtocol.VdsSecurIpAdsl);
            itemsIndex = AddCorrespondentCallProtocolToDictionary(itemsIndex, PlugVariableCorrespondentCallProtocol.VdsSecurIpGprs);
            itemsIndex = AddCorrespondentCallProtocolToDictionary(itemsIndex, PlugVariableCorrespondentCallProtocol.Vds2465);
            itemsIndex = AddCorrespondentCallProtocolToDictionary(itemsIndex, PlugVariableCorrespondentCallProtocol.Vds2465IP);
            AddCorrespondentCallProtocolToDictionary(itemsIndex, PlugVariableCorrespondentCallProtocol.Vds2465GPRS);
        }

        private int AddCorrespondentCallProtocolToDictionary(int i, PlugVariableCorrespondentCallProtocol val)
        {
            // An unavailable value leaves the counter unchanged, so the next available value takes
            // the same position.
            if (m_AvailableItems.Contains(val))
            {
                m_ItemsIndex.Add(i, val);
                i++;
            }
            return i;
        }

        protected override void SetSelectedEnum()
        {
            if (m_ItemsIndex.ContainsKey(SelectedIndex))
            {
                m_Selecteditem = m_ItemsIndex[SelectedIndex];
            }
            else
            {
                // Falls back to the first listed protocol. With no available items the map has no
                // key 0, and this lookup throws.
                m_Selecteditem = m_ItemsIndex[0];
            }
        }

        protected sealed override void SetValues()
        {
            Values.Clear();
            foreach (var item in m_ItemsIndex)
            {
                // A protocol with no case below keeps the empty string, so the list still gains
                // one entry per map key and the positions stay aligned.
                var name = string.Empty;
                switch (item.Value)
                {
                    case PlugVariableCorrespondentCallProtocol.Inactive:
                        name = LocalizationStrings.Inactive;
                        break;
                    case PlugVariableCorrespondentCallProtocol.Vocal:
                        name = LocalizationStrings.Vocal;
                        break;
                    case PlugVariableCorrespondentCallProtocol.VocalWithoutStar:
                        name = LocalizationStrings.VocalWithoutStar;
                        break;
                    case PlugVariableCorrespondentCallProtocol.SMS:
                        name = LocalizationStrings.SMS;
                        break;
                    case PlugVariableCorrespondentCallProtocol.FSK200:
                        name = LocalizationStrings.FSK200;
                        break;
                    case PlugVariableCorrespondentCallProtocol.ContactID:
                        name = LocalizationStrings.ContactID;
                        break;
                    case PlugVariableCorrespondentCallProtocol.ViewComIP:
                        name = LocalizationStrings.ViewComIP;
                        break;
                    case PlugVariableCorrespondentCallProtocol.Vds2465:
                        name = LocalizationStrings.Vds2465;
                        break;
                    case PlugVariableCorrespondentCallProtocol.Vds2465IP:
                        name = LocalizationStrings.Vds2465IP;
                        break;
                    case PlugVariableCorrespondentCallProtocol.Vds2465GPRS:
                        name = LocalizationStrings.Vds2465GPRS;
                        break;
                    case PlugVariableCorrespondentCallProtocol.VdsSecurIpAdsl:
                        name = LocalizationStrings.VdsSecurIpAdsl;
                        break;
                    case PlugVariableCorrespondentCallProtocol.VdsSecurIpGprs:
                        name = LocalizationStrings.VdsSecurIpGprs;
                        break;  
                }
                Values.Add(name);
            }

            // Applied after the list is rebuilt, so the index that is set refers to the new Values
            // contents.
            ApplySelection();
        }

        private void ApplySelection()
        {
            bool found = false;
            foreach (var item in m_ItemsIndex)
            {
                if (item.Value == m_Selecteditem)
                {
                    SelectedIndex = item.Key;
                    found = true;
                    break;
                }             
            }

            // A starting value that is not among the available protocols selects position 0, the
            // first available one.
            if (!found)
            {
                SelectedIndex = 0;
            }
        }
    }
}
