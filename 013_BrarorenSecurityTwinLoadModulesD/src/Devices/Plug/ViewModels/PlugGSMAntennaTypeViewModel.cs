/*
 * Lets the user choose between an internal and an external GSM antenna, shown as two fixed
 * localized labels. Position 0 is Internal and position 1 is External, and this mapping must stay
 * the same in SetValues, ApplySelection and SetSelectedEnum. Any position or value outside that
 * mapping falls back to Internal at position 0.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    using Business.Services.ServicesContract.Enumeration.Plug;

    using Common.ViewModels;

    using Localization;

    public class PlugGSMAntennaTypeViewModel : EnumChooserViewModel
    {
        #region Fields

        private PlugGSMAntennaType m_Selecteditem;

        #endregion

        #region Properties

        public PlugGSMAntennaType SelectedItem
        {
            get
            {
                return m_Selecteditem;
            }
        }
        #endregion

        #region Constructor

        public PlugGSMAntennaTypeViewModel(string title, string description, PlugGSMAntennaType selectedState)
            : base(title, description)
        {
            // The value is stored before SetValues, because SetValues ends by turning it into
            // SelectedIndex.
            m_Selecteditem = selectedState;
            SetValues();
        }

        #endregion

        #region Methods
                
        protected override void SetSelectedEnum()
        {
            switch (this.SelectedIndex)
            {
                case 0: m_Selecteditem = PlugGSMAntennaType.Internal; break;
                case 1: m_Selecteditem = PlugGSMAntennaType.External; break;
                default: m_Selecteditem = PlugGSMAntennaType.Internal; break;
            }
        }

        protected override void SetValues()
        {
            // The order of these additions defines the positions that the two switches depend on.
            Values.Clear();
            Values.Add(LocalizationStrings.InternalAntenna);
            Values.Add(LocalizationStrings.ExternalAntenna);

            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_Selecteditem)
            {
                case PlugGSMAntennaType.Internal: SelectedIndex = 0; break;
                case PlugGSMAntennaType.External: SelectedIndex = 1; break;
                default: SelectedIndex = 0; break;
            }
        }

        #endregion
    }
}
