/*
 * Lets the user pick a call-cycle period of Day, Hour or Minute from a localized list, keeping a
 * PlugCallCyclePeriode value and the base class's SelectedIndex in step. The constructor stores
 * the starting value and then builds Values. Positions 0, 1 and 2 in Values match the switch cases
 * in both SetSelectedEnum and ApplySelection, so the three must change together.
 */
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Plug;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels
{
    public class PlugCallCyclePeriodeViewModel : EnumChooserViewModel
    {
        private PlugCallCyclePeriode m_Selecteditem;

        /// <summary>
        /// Returns the stored field rather than reading SelectedIndex, so it reflects a new index
        /// only once SetSelectedEnum has run.
        /// </summary>
        public PlugCallCyclePeriode SelectedItem
        {
            get { return m_Selecteditem; }
        }

        public PlugCallCyclePeriodeViewModel(string title, string description, PlugCallCyclePeriode selectedState) : 
            base(title, description)
        {
            // Must precede SetValues, because ApplySelection reads this field to choose the
            // initial index.
            m_Selecteditem = selectedState;
            SetValues();
        }

        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                case 0:
                    m_Selecteditem = PlugCallCyclePeriode.Day;
                    break;
                case 1:
                    m_Selecteditem = PlugCallCyclePeriode.Hour;
                    break;
                case 2:
                    m_Selecteditem = PlugCallCyclePeriode.Minute;
                    break;
                // Any index outside 0 to 2, such as -1, falls back to Day.
                default:
                    m_Selecteditem = PlugCallCyclePeriode.Day;
                    break;
            }
        }

        protected override void SetValues()
        {
            Values.Clear();
            Values.Add(LocalizationStrings.Day);
            Values.Add(LocalizationStrings.Hour);
            Values.Add(LocalizationStrings.Minute);

            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_Selecteditem)
            {
                case PlugCallCyclePeriode.Day:
                    SelectedIndex = 0;
                    break;
                case PlugCallCyclePeriode.Hour:
                    SelectedIndex = 1;
                    break;
                case PlugCallCyclePeriode.Minute:
                    SelectedIndex = 2;
                    break;
                // An enum value not listed above selects position 0, which is Day.
                default:
                    SelectedIndex = 0;
                    break;
            }
        }
    }
}
