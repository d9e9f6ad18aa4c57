/*
 * Maps the plug's IP media type enum onto a two-entry list of localized labels for a chooser,
 * keeping an enum field and the base class's SelectedIndex in step. The constructor stores the
 * incoming value and fills the list, and filling the list also sets SelectedIndex from that value.
 * SetSelectedEnum goes the other way, turning the current index back into the enum that
 * SelectedItem returns. Both directions depend on list order: index 0 is Ethernet and index 1 is
 * GPRS.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

    public class IpMediaTypeViewModel : EnumChooserViewModel
    {
        #region Fields

        private PlugIPMediaType m_Selecteditem;

        #endregion Fields

        #region Properties

        public PlugIPMediaType SelectedItem
        {
            get
            {
                return m_Selecteditem;
            }
        }

        #endregion Properties

        #region Constructors

        public IpMediaTypeViewModel(string title, string description, PlugIPMediaType selectedItem)
            : base(title, description)
        {
            // This must be assigned before SetValues runs, because ApplySelection reads it to pick
            // the index.
            m_Selecteditem = selectedItem;

            SetValues();
        }

        #endregion Constructors

        #region Methods

        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                case 0:
                    m_Selecteditem = PlugIPMediaType.Ethernet;
                    break;

                case 1:
                    m_Selecteditem = PlugIPMediaType.GPRS;
                    break;

                // Any index other than 0 or 1 falls back to Ethernet, the same value as index 0.
                default:
                    m_Selecteditem = PlugIPMediaType.Ethernet;
                    break;
            }
        }

        protected override void SetValues()
        {
            // Clearing first means a repeated call rebuilds the two labels instead of appending
            // duplicates.
            Values.Clear();
            Values.Add(LocalizationStrings.Ethernet);
            Values.Add(LocalizationStrings.GPRS);

            // Runs after the labels are added, so that index 0 or 1 points at an existing entry.
            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_Selecteditem)
            {
                case PlugIPMediaType.Ethernet:
                    SelectedIndex = 0;
                    break;

                case PlugIPMediaType.GPRS:
                    SelectedIndex = 1;
                    break;

                default:
                    SelectedIndex = 0;
                    break;
            }
        }

        #endregion Methods
    }
}
