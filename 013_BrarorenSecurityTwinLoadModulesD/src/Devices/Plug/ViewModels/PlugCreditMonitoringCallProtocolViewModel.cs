/*
 * Lets the user pick a credit-monitoring call protocol from a list limited to the allowed values
 * passed in, and maps between list positions and enum values. The constructor builds an index from
 * consecutive positions to the allowed enum values, then SetValues fills the localized labels and
 * moves SelectedIndex to the current value. SetSelectedEnum turns a chosen position back into the
 * enum value through that same index.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;

    using Business.Services.ServicesContract.Enumeration.Plug;

    using Common.ViewModels;

    using Localization;

    public class PlugCreditMonitoringCallProtocolViewModel : EnumChooserViewModel
    {
        #region Fields

        private PlugCreditMonitoringCallProtocol m_Selecteditem;
        /// <summary>
        /// Keys run 0, 1, 2… with no gaps, so each key equals the position of its label in Values.
        /// </summary>
        private IDictionary<int, PlugCreditMonitoringCallProtocol> m_ItemsIndex;
        private IList<PlugCreditMonitoringCallProtocol> m_AvailableItems;
        
        #endregion

        #region Properties

        public PlugCreditMonitoringCallProtocol SelectedItem
        {
            get
            {
                return m_Selecteditem;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// The selected value must be stored before the index is built, because building it reads
        /// that value's type, and the index must exist before SetValues reads it.
        /// </summary>
        public PlugCreditMonitoringCallProtocolViewModel(string title, string description, PlugCreditMonitoringCallProtocol selectedState, IList<PlugCreditMonitoringCallProtocol> availableItems)
            : base(title, description)
        {
            m_ItemsIndex = new Dictionary<int, PlugCreditMonitoringCallProtocol>();
            m_Selecteditem = selectedState;
            m_AvailableItems = availableItems;
            CreateItemsIndexWithAvailableItems();
            SetValues();
        }

        /// <summary>
        /// Walks the enum values in the order Enum.GetValues returns them and keeps only the
        /// allowed ones. For example, if SMS comes before Vocal and only those two are allowed, the
        /// result is 0 → SMS and 1 → Vocal.
        /// </summary>
        private void CreateItemsIndexWithAvailableItems()
        {
            var enumType = SelectedItem.GetType();
            var enumValues = System.Enum.GetValues(enumType);
            var index = 0;
            foreach (var enumValue in enumValues)
            {
                var item = (PlugCreditMonitoringCallProtocol)System.Enum.Parse(enumType, enumValue.ToString());

                if (m_AvailableItems.Contains(item))
                {
                    m_ItemsIndex.Add(index, item);
                    index++;
                }
            }
        }

        #endregion

        #region Methods
                
        /// <summary>
        /// A position that is not a key falls back to the last allowed value.
        /// </summary>
        protected override void SetSelectedEnum()
        {
            if (m_ItemsIndex.ContainsKey(this.SelectedIndex))
            {
                m_Selecteditem = m_ItemsIndex[this.SelectedIndex];
            }
            else
            {
                m_Selecteditem = m_ItemsIndex[m_ItemsIndex.Count-1];
            }
        }

        protected override void SetValues()
        {
            Values.Clear();
            foreach (KeyValuePair<int, PlugCreditMonitoringCallProtocol> item in m_ItemsIndex)
            {
                string value;
                switch (item.Value)
	            {
                    case PlugCreditMonitoringCallProtocol.SMS: value = LocalizationStrings.SMS; break;
                    case PlugCreditMonitoringCallProtocol.USSD: value = LocalizationStrings.USSD; break;
                    // USSD_old shares the USSD label, so both appear as "USSD" when both are
                    // allowed.
                    case PlugCreditMonitoringCallProtocol.USSD_old: value = LocalizationStrings.USSD; break;
                    case PlugCreditMonitoringCallProtocol.Vocal: value = LocalizationStrings.Vocale; break;
                    default: value = LocalizationStrings.Vocale; break;
	            }
                Values.Add(value);
            }
            ApplySelection();
        }

        /// <summary>
        /// Sets SelectedIndex to the key of the stored value, or to 0 when that value is not among
        /// the allowed items.
        /// </summary>
        private void ApplySelection()
        {
            bool test = false;
            foreach (KeyValuePair<int, PlugCreditMonitoringCallProtocol> item in m_ItemsIndex)
            {
                if (item.Value == m_Selecteditem )
                {
                    this.SelectedIndex = item.Key;
                    test = true;
                    break;
                }
            }

            if (!test)
            {
                this.SelectedIndex = 0;
            }
        }

        #endregion
    }
}
