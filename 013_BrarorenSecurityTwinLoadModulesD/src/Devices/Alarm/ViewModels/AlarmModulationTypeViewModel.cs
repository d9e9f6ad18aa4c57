namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.ViewModels
{
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Alarm;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

    /// <summary>
    /// AlarmModulationType viewmodels
    /// </summary>
    public class AlarmModulationTypeViewModel : EnumChooserViewModel
    {
        /// <summary>
        /// The selected item
        /// </summary>
        private AlarmModulationType m_Selecteditem;

        /// <summary>
        /// Gets the selected item.
        /// </summary>
        /// <value>
        /// The selected item.
        /// </value>
        public AlarmModulationType SelectedItem
        {
            get
            {
                return this.m_Selecteditem;
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmModulationTypeViewModel" /> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="description">The description.</param>
        /// <param name="selectedItem">The selected item.</param>
        public AlarmModulationTypeViewModel(string title, string description, AlarmModulationType selectedItem)
            : base(title, description)
        {
            this.m_Selecteditem = selectedItem;
            this.SetValues();
        }
        
        /// <summary>
        /// Sets the selected enum value.
        /// </summary>
        protected override void SetSelectedEnum()
        {
            // Index 0 is interior and 1 is exterior, matching the order in SetValues. Any other
            // index falls back to interior.
            switch (this.SelectedIndex)
            {
                case 0:
                    this.m_Selecteditem = AlarmModulationType.Interior;
                    break;
                case 1:
                    this.m_Selecteditem = AlarmModulationType.Exterior;
                    break;
                default:
                    this.m_Selecteditem = AlarmModulationType.Interior;
                    break;
            }
        }

        /// <summary>
        /// Sets the values.
        /// </summary>
        protected override void SetValues()
        {
            this.Values.Clear();

            this.Values.Add(LocalizationStrings.Interior);
            this.Values.Add(LocalizationStrings.Exterior);
            
            // Reapplies the stored selection after the list is rebuilt, so refreshing the
            // localized texts keeps the user's choice.
            this.ApplySelection();
        }

        /// <summary>
        /// Applies the selection.
        /// </summary>
        private void ApplySelection()
        {
            switch (m_Selecteditem)
            {
                case AlarmModulationType.Interior:
                this.SelectedIndex = 0;
                break;
                case AlarmModulationType.Exterior:
                    this.SelectedIndex = 1;
                    break;
                default:
                    this.SelectedIndex = 0;
                    break;
            }
        }
    }
}
