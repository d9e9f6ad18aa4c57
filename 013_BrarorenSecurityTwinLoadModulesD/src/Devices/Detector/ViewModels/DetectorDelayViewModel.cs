/*
 * Lets the user pick a detector delay from three localized choices and keeps the chosen
 * DetectorDelay in step with the base chooser's SelectedIndex. The constructor stores the starting
 * value, then SetValues fills Values and ApplySelection turns the value into an index.
 * SetSelectedEnum does the reverse, mapping the index back to the enum. The order of the labels in
 * SetValues must match the index numbers used in both switches, or the shown label and the stored
 * value will disagree.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Detector;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    public class DetectorDelayViewModel : EnumChooserViewModel
    {
        #region Fields
        /// <summary>
        /// Current delay value. It is written by the constructor and by SetSelectedEnum, and read
        /// by ApplySelection and SelectedItem.
        /// </summary>
        private Business.Services.ServicesContract.Enumeration.Detector.DetectorDelay m_Selecteditem;

        #endregion Fields

        #region Methods

        public DetectorDelayViewModel(string title, string description, Business.Services.ServicesContract.Enumeration.Detector.DetectorDelay selectedItem)
            : base(title, description)
        {
            // Must be stored before SetValues runs, because ApplySelection reads it to choose the
            // starting index.
            m_Selecteditem = selectedItem;
            SetValues();
        }

        /// <summary>
        /// Maps the index to a delay: 0 is Immediate, 1 is Delayed and 2 is Combined. Any other
        /// index, such as -1, falls back to Immediate.
        /// </summary>
        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                case 0:
                    {
                        m_Selecteditem = DetectorDelay.Immediate;
                        break;
                    }
                case 1:
                    {
                        m_Selecteditem = DetectorDelay.Delayed;
                        break;
                    }
                case 2:
                    {
                        m_Selecteditem = DetectorDelay.Combined;
                        break;
                    }
                default:
                    {
                        m_Selecteditem = DetectorDelay.Immediate;
                        break;
                    }
            }
        }

        protected override void SetValues()
        {
            // Clearing first means a repeated call replaces the three labels instead of appending
            // a second copy.
            Values.Clear();
            Values.Add(LocalizationStrings.Immediate);
            Values.Add(LocalizationStrings.Delayed);
            Values.Add(LocalizationStrings.Combined);
            ApplySelection();
        }

        /// <summary>
        /// Inverse of SetSelectedEnum. A delay value without a case here selects index 0, the
        /// Immediate label.
        /// </summary>
        private void ApplySelection()
        {
            switch (m_Selecteditem)
            {
                case DetectorDelay.Immediate:
                    {
                        SelectedIndex = 0;
                        break;
                    }
                case DetectorDelay.Delayed:
                    {
                        SelectedIndex = 1;
                        break;
                    }
                case DetectorDelay.Combined:
                    {
                        SelectedIndex = 2;
                        break;
                    }
                default:
                    {
                        SelectedIndex = 0;
                        break;
                    }
            }
        }

        #endregion

        #region Properties

        public DetectorDelay SelectedItem
        {
            get
            {
                return m_Selecteditem;
            }
        }

        /// <summary>
        /// Label for the current index; for example, index 2 gives the Combined string. It returns
        /// an empty string only when Values is null.
        /// </summary>
        public string SelectedItemValue
        {
            get
            {
                if (Values == null)
                {
                    return string.Empty;
                }
                else
                {
                    return Values[SelectedIndex];
                }
            }
        }
        #endregion Properties
    }
}
