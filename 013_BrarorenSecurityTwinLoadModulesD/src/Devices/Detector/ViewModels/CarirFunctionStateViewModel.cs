using System;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;


namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    /// <summary>
    ///     class for the Detector View.
    ///     Represents a combobox for the Detector Inhibition Suppression and Antimask modes
    /// </summary>
    public class CarirFunctionStateViewModel : EnumChooserViewModel
    {
        #region Fields

        private CarirFunctionState m_SelectedState;

        #endregion Fields

        /// <summary>
        ///     Get the selected item in the combobox
        /// </summary>
        public CarirFunctionState SelectedItem
        {
            get { return m_SelectedState; }
            set
            {
                // Every assignment rebuilds the value list and moves SelectedIndex to match, so
                // the combobox and the stored state stay in step.
                m_SelectedState = value;
                SetValues();
            }
        }

        /// <summary>
        /// Gets the selected item for OnVif import
        /// </summary>
        public String SelectedItemValue
        {
            get
            {
                if (Values == null)
                {
                    return String.Empty;
                }
                else
                {
                    // SelectedIndex is used unchecked; it must point into Values, which SetValues
                    // keeps at exactly two entries.
                    return Values[SelectedIndex];
                }
            }
        }

        /// <summary>
        ///     Gets the true if the selected index is Inactive, False otherwise
        /// </summary>
        public bool IsInactive
        {
            get { return m_SelectedState == CarirFunctionState.Inactive; }
        }


        #region Constructors

        /// <summary>
        /// The default constructor
        /// </summary>
        public CarirFunctionStateViewModel(string title, string description, CarirFunctionState selectedState)
            : base(title, description)
        {
            m_SelectedState = selectedState;
            SetValues();
        }

        #endregion Constructors

        #region Method


        /// <summary>
        ///  Register value
        /// </summary>
        protected override void SetSelectedEnum()
        {
            // Index 0 maps to Inactive and 1 to Active, the order SetValues adds them in; any
            // other index falls back to Inactive.
            switch (SelectedIndex)
            {
                case 0:
                    m_SelectedState = CarirFunctionState.Inactive;
                    break;

                case 1:
                    m_SelectedState = CarirFunctionState.Active;
                    break;
                default:
                    m_SelectedState = CarirFunctionState.Inactive;
                    break;
            }
        }


        /// <summary>
        ///  Set available values if not already define on xaml 
        /// </summary>
        protected override void SetValues()
        {
            // The list is cleared before refilling so repeated calls, such as on each SelectedItem
            // set, always leave two entries and never duplicates.
            Values.Clear();
            Values.Add(LocalizationStrings.Inactive);
            Values.Add(LocalizationStrings.Active);

            // This must come after the values are added, or SelectedIndex would point at an empty
            // list.
            ApplySelection();
        }

        /// <summary>
        ///  Set available values if not already define on xaml 
        ///  set selectedIndex with current Value
        /// </summary>
        private void ApplySelection()
        {
            // This is the reverse of SetSelectedEnum: Inactive gives 0, Active gives 1, and any
            // other state shows as index 0.
            switch (m_SelectedState)
            {
                case CarirFunctionState.Inactive:
                    SelectedIndex = 0;
                    break;

                case CarirFunctionState.Active:
                    SelectedIndex = 1;
                    break;
                default:
                    SelectedIndex = 0;
                    break;
            }
        }
        #endregion Method
    }
}
