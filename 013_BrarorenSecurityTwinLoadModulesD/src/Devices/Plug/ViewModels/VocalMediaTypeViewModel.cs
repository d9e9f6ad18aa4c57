/*
 * Maps the plug's vocal media type enum onto a two-entry list of localized labels for a chooser,
 * keeping an enum field and the base class's SelectedIndex in step. The constructor stores the
 * incoming value and fills the list, and filling the list also sets SelectedIndex from that value.
 * SetSelectedEnum turns the current index back into the enum that SelectedItem returns. Both
 * directions depend on list order: index 0 is RTC and index 1 is GSM.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

    public class VocalMediaTypeViewModel : EnumChooserViewModel
    {
        #region Fields

        private PlugVocalMediaType m_Selecteditem;

        #endregion Fields

        #region Properties

        public PlugVocalMediaType SelectedItem
        {
            get
            {
                return m_Selecteditem;
            }
        }

        #endregion Properties

        #region Constructors

        public VocalMediaTypeViewModel(string title, string description, PlugVocalMediaType selectedItem)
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
                    m_Selecteditem = PlugVocalMediaType.RTC;
                    break;

                case 1:
                    m_Selecteditem = PlugVocalMediaType.GSM;
                    break;

                // Any index other than 0 or 1 falls back to RTC, the same value as index 0.
                default:
                    m_Selecteditem = PlugVocalMediaType.RTC;
                    break;
            }
        }

        protected override void SetValues()
        {
            // Clearing first means a repeated call rebuilds the two labels instead of appending
            // duplicates.
            Values.Clear();
            Values.Add(LocalizationStrings.RTC);
            Values.Add(LocalizationStrings.GSM);

            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_Selecteditem)
            {
                case PlugVocalMediaType.RTC:
                    SelectedIndex = 0;
                    break;

                case PlugVocalMediaType.GSM:
                    SelectedIndex = 1;
                    break;

                // An enum value without a label of its own selects index 0, so the chooser shows
                // RTC.
                default:
                    SelectedIndex = 0;
                    break;
            }
        }

        #endregion Methods
    }
}
