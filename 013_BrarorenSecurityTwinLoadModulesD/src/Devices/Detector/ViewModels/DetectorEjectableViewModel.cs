/*
 * Lets the user choose whether a detector is ejectable, using two localized labels mapped to
 * DetectorEjectableState. The constructor keeps the starting state and calls SetValues, which
 * lists the labels and then selects the matching index through ApplySelection. SetSelectedEnum
 * maps the chosen index back to the state. Unejectable sits at index 0 and is the fallback in both
 * directions.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    public class DetectorEjectableViewModel : EnumChooserViewModel
    {
        #region Fields
        /// <summary>
        /// State shown by the chooser. It is updated from SelectedIndex by SetSelectedEnum and
        /// exposed through SelectedItem.
        /// </summary>
        private Business.Services.ServicesContract.Enumeration.Detector.DetectorEjectableState m_SelectedState;

        #endregion Fields

        #region Methods

        public DetectorEjectableViewModel(string title, string description, Business.Services.ServicesContract.Enumeration.Detector.DetectorEjectableState selectedState)
            : base(title, description)
        {
            // Assigned before SetValues, because ApplySelection reads it to set the initial index.
            m_SelectedState = selectedState;
            SetValues();
        }

        /// <summary>
        /// Index 1 gives Ejectable. Index 0 and every other index, including -1, give Unejectable.
        /// </summary>
        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                case 0:
                    {
                        m_SelectedState = DetectorEjectableState.Unejectable;
                        break;
                    }
                case 1:
                    {
                        m_SelectedState = DetectorEjectableState.Ejectable;
                        break;
                    }
                default:
                    {
                        m_SelectedState = DetectorEjectableState.Unejectable;
                        break;
                    }
            }
        }

        protected override void SetValues()
        {
            // Label positions must match the switch cases: Unejectable at 0, Ejectable at 1.
            Values.Clear();
            Values.Add(LocalizationStrings.Unejectable);
            Values.Add(LocalizationStrings.Ejectable);
            ApplySelection();
        }

        /// <summary>
        /// Sets SelectedIndex from the stored state. An unlisted state selects 0.
        /// </summary>
        private void ApplySelection()
        {
            switch (m_SelectedState)
            {
                case DetectorEjectableState.Unejectable:
                    {
                        SelectedIndex = 0;
                        break;
                    }
                case DetectorEjectableState.Ejectable:
                    {
                        SelectedIndex = 1;
                        break;
                    }
                default:
                    {
                        SelectedIndex = 0;
                        break;
                    }
            }
        }

        #endregion Methods

        #region Properties

        public DetectorEjectableState SelectedItem
        {
            get
            {
                return m_SelectedState;
            }
        }

        #endregion Properties
    }
}
