/*
 * Two-entry chooser for an alarm function state: position 0 is Inactive and position 1 is Active,
 * and any other state or position falls back to Inactive. SetValues refills the localized texts,
 * and ApplySelection then moves SelectedIndex to the state's position. SetSelectedEnum maps the
 * other way when the base class dispatches it.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels
{
    public class FunctionStateViewModel : EnumChooserViewModel
    {
        #region Privates
        

        private AlarmSystemFunctionState m_SelectedState;

        #endregion

        #region Properties

        /// <summary>
        /// Setting a state rebuilds the list and moves the index to match; no property notification
        /// is raised for SelectedItem itself. Because the index change queues SetSelectedEnum, the
        /// field is later rewritten from the position.
        /// </summary>
        public AlarmSystemFunctionState SelectedItem
        {
            get 
            {
                return m_SelectedState;
            }
            set 
            {
                m_SelectedState = value;
                SetValues();
            }
        }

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
                    // SelectedIndex must lie between 0 and Count - 1, otherwise the indexer
                    // throws.
                    return Values[SelectedIndex];
                }
            }
        }

        public bool IsInactive
        {
            get
            {
                // Reads the field, which follows a new SelectedIndex only after the dispatcher has
                // run SetSelectedEnum.
                return m_SelectedState == AlarmSystemFunctionState.Inactive;
            }
        }
        #endregion

        #region Constructors

        public FunctionStateViewModel(string title, string description, AlarmSystemFunctionState selectedState)
            : base(title, description)
        {
            m_SelectedState = selectedState;
            // The state is assigned first because ApplySelection reads it.
            SetValues();
        }

        #endregion

        #region Methods

        #region Protected/Private Methods

        protected override void SetSelectedEnum()
        {
            switch (SelectedIndex)
            {
                case 0:
                    m_SelectedState = AlarmSystemFunctionState.Inactive;
                    break;
                case 1:
                    m_SelectedState = AlarmSystemFunctionState.Active;
                    break;
                default:
                    m_SelectedState = AlarmSystemFunctionState.Inactive;
                    break;
            }
        }

        protected override void SetValues()
        {
            // Clearing and refilling keeps the order 0 = Inactive and 1 = Active that both switch
            // statements assume.
            Values.Clear();

            Values.Add(LocalizationStrings.Inactive);
            Values.Add(LocalizationStrings.Active);
            
            ApplySelection();
        }

        protected void ApplySelection()
        {
            switch (m_SelectedState)
            {
                case AlarmSystemFunctionState.Inactive:
                    SelectedIndex = 0;
                    break;
                case AlarmSystemFunctionState.Active:
                    SelectedIndex = 1;
                    break;
                default:
                    SelectedIndex = 0;
                    break;
            }
        }

        #endregion

        #endregion

        
    }
}
