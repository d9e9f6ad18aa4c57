/*
 * Links an AlarmIntrusionTriggerType value to a three-entry list of localized labels, so a chooser
 * can show and edit it by position. The constructor stores the starting value, then SetValues
 * fills the labels and turns that value into SelectedIndex through ApplySelection. SetSelectedEnum
 * goes the other way, from SelectedIndex back to the stored value that SelectedItem returns. Both
 * switches depend on the label order in SetValues.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.ViewModels
{
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

    /// <summary>
    /// AlarmIntrusionTriggerType viewmodels
    /// </summary>
    public class AlarmIntrusionTriggerTypeViewModel : EnumChooserViewModel
    {
        /// <summary>
        /// The selected item
        /// </summary>
        private AlarmIntrusionTriggerType m_Selecteditem;

        /// <summary>
        /// Gets the selected item.
        /// </summary>
        /// <value>
        /// The selected item.
        /// </value>
        public AlarmIntrusionTriggerType SelectedItem
        {
            get
            {
                return this.m_Selecteditem;
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmIntrusionTriggerTypeViewModel" /> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="description">The description.</param>
        /// <param name="selectedItem">The selected item.</param>
        public AlarmIntrusionTriggerTypeViewModel(string title, string description, AlarmIntrusionTriggerType selectedItem)
            : base(title, description)
        {
            // The field must be assigned before SetValues, because ApplySelection reads it to
            // choose the starting index. In the other order, the index would come from the field's
            // default value instead of the caller's.
            this.m_Selecteditem = selectedItem;
            this.SetValues();
        }
        
        /// <summary>
        /// Sets the selected enum value.
        /// </summary>
        protected override void SetSelectedEnum()
        {
            // The indexes match the order of labels in SetValues: 0 Inactive, 1
            // SimpleOrConfirmedIntrusion, 2 ConfirmedIntrusion. Any other index, for example -1,
            // falls back to Inactive.
            switch (this.SelectedIndex)
            {
                case 0:
                    this.m_Selecteditem = AlarmIntrusionTriggerType.Inactive;
                    break;
                case 1:
                    this.m_Selecteditem = AlarmIntrusionTriggerType.SimpleOrConfirmedIntrusion;
                    break;
                case 2:
                    this.m_Selecteditem = AlarmIntrusionTriggerType.ConfirmedIntrusion;
                    break;
                default:
                    this.m_Selecteditem = AlarmIntrusionTriggerType.Inactive;
                    break;
            }
        }

        /// <summary>
        /// Sets the values.
        /// </summary>
        protected override void SetValues()
        {
            // Clearing first keeps the list at exactly three entries when SetValues runs again, so
            // the indexes still line up with the labels.
            this.Values.Clear();

            this.Values.Add(LocalizationStrings.Inactive);
            this.Values.Add(LocalizationStrings.SimpleOrConfirmedIntrusion);
            this.Values.Add(LocalizationStrings.ConfirmedIntrusion);
            
            // The selection is applied again after rebuilding, so SelectedIndex points into the
            // new entries.
            this.ApplySelection();
        }

        /// <summary>
        /// Applies the selection.
        /// </summary>
        private void ApplySelection()
        {
            // This is the reverse of SetSelectedEnum. A value outside the three named cases
            // selects index 0, Inactive.
            switch (this.m_Selecteditem)
            {
                case AlarmIntrusionTriggerType.Inactive:
                this.SelectedIndex = 0;
                    break;
                case AlarmIntrusionTriggerType.SimpleOrConfirmedIntrusion:
                    this.SelectedIndex = 1;
                    break;
                case AlarmIntrusionTriggerType.ConfirmedIntrusion:
                    this.SelectedIndex = 2;
                    break;
                default:
                    this.SelectedIndex = 0;
                    break;
            }
        }
    }
}
