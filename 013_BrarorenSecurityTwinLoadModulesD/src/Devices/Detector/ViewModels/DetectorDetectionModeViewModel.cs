using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    /// <summary>
    /// Two-entry chooser. List position 0 maps to NotCounting and position 1 maps to Counting, and
    /// SetValues, SetSelectedEnum and ApplySelection must keep this order.
    /// </summary>
    public class DetectorDetectionModeViewModel : EnumChooserViewModel
    {
        private CarirFunctionState m_SelectedState;

        /// <summary>
        /// Access to the selected item.
        /// </summary>
        public CarirFunctionState SelectedItem
        {
            get
            {
                return m_SelectedState;
            }

            set
            {
                // There is no equality check, so every assignment rebuilds Values and resets
                // SelectedIndex.
                m_SelectedState = value;
                SetValues();
            }
        }

		/// <summary>
		/// Gets the value of list according to the selected index
		/// </summary>
		public string SelectedItemValue
		{
			get
			{
				if (Values == null)
				{
					return string.Empty;
				}

				// This assumes SelectedIndex is within Values; an index outside the list throws.
				return Values[SelectedIndex];
			}
        }

        /// <summary>
        /// Gets a value indicating whether this instance is inactive.
        /// </summary>
        public bool IsInactive
        {
            get { return (m_SelectedState == CarirFunctionState.Inactive); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectorDetectionModeViewModel"/> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="description">The description.</param>
        /// <param name="selectedState">State of the selected.</param>
        public DetectorDetectionModeViewModel(
            string title,
            string description,
            CarirFunctionState selectedState)
            : base(title, description)
        {
            m_SelectedState = selectedState;
            SetValues();
        }

        /// <summary>
        /// Sets the selected enum.
        /// </summary>
        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                case 0:
                    m_SelectedState = CarirFunctionState.Inactive;
                    break;
                case 1:
                    m_SelectedState = CarirFunctionState.Active;
                    break;
                // An index outside 0-1 falls back to NotCounting, the same state as position 0.
                default:
                    m_SelectedState = CarirFunctionState.Inactive;
                    break;
            }
        }

        /// <summary>
        /// Sets the values.
        /// </summary>
        protected override void SetValues()
        {
            // The list is rebuilt from the localized strings each time, and then the selection is
            // reapplied, because clearing the list can disturb the selected index.
            Values.Clear();

            Values.Add(LocalizationStrings.DetectorDetectionModeNotCounting);
            Values.Add(LocalizationStrings.DetectorDetectionModeCounting);

            ApplySelection();
        }

        private void ApplySelection()
        {
            switch (m_SelectedState)
            {
                case CarirFunctionState.Inactive:
                    SelectedIndex = 0;
                    break;
                case CarirFunctionState.Active:
                    SelectedIndex = 1;
                    break;
                // A state value that is not mapped shows as the first entry, NotCounting.
                default:
                    SelectedIndex = 0;
                    break;
            }
        }
    }
}
