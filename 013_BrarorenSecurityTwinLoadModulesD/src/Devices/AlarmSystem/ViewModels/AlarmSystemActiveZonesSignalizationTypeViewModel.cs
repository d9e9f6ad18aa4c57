using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels
{
    /// <summary>
    /// Alarm system active zones signalization type parameter view model
    /// </summary>
    public class AlarmSystemActiveZonesSignalizationTypeViewModel : EnumChooserViewModel
    {
        #region Attributes
        /// <summary>
        /// the selected signalization type
        /// </summary>
        private AlarmSystemActiveZonesSignalizationType m_Selecteditem;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the selected signalization type.
        /// </summary>
        /// <value>The selected signalization type.</value>
        public AlarmSystemActiveZonesSignalizationType SelectedItem
        {
            get
            {
                return m_Selecteditem;
            }
        }   
        #endregion
        #region Methods
        /// <summary>
        ///   Initializes a new instance of the AlarmSystemActiveZonesSignalizationTypeViewModel class.
        /// </summary>
        /// <param name = "title">The title.</param>
        /// <param name = "description">The description.</param>
        /// <param name = "selectedItem">The selected signalization type.</param>
        public AlarmSystemActiveZonesSignalizationTypeViewModel(string title, string description, AlarmSystemActiveZonesSignalizationType selectedItem) : 
            base(title, description)
        {
            // The stored selection must be set before SetValues, because SetValues ends by
            // deriving the index from it.
            m_Selecteditem = selectedItem;
            SetValues();
        }

        /// <summary>
        /// Sets the selected signalization type.
        /// </summary>
        protected override void SetSelectedEnum()
        {
            // The index order must match the order of Values in SetValues: 0 is only edited zones,
            // 1 is all zones.
            switch (SelectedIndex)
            {
                case 0:
                    m_Selecteditem = AlarmSystemActiveZonesSignalizationType.OnlyEditedZones;
                    break;
                case 1:
                    m_Selecteditem = AlarmSystemActiveZonesSignalizationType.AllZones;
                    break;
                default:
                    // Any index outside the list, including -1 for no selection, falls back to
                    // only edited zones.
                    m_Selecteditem = AlarmSystemActiveZonesSignalizationType.OnlyEditedZones;
                    break;
            }
        }

        /// <summary>
        ///   Sets the values.
        /// </summary>
        protected override void SetValues()
        {
            // Clearing first lets this run again, for example after a language change, without
            // duplicating entries.
            Values.Clear();
            Values.Add(LocalizationStrings.AlarmSystemActiveZonesSignalizationTypeOnlyEditedZones);
            Values.Add(LocalizationStrings.AlarmSystemActiveZonesSignalizationTypeAllZones);
            // Reapplying the selection after rebuilding the list restores the index that Clear
            // would otherwise lose.
            ApplySelection();
        }

        /// <summary>
        ///   Applies the selection.
        /// </summary>
        private void ApplySelection()
        {
            switch (m_Selecteditem)
            {
                case AlarmSystemActiveZonesSignalizationType.OnlyEditedZones:
                    SelectedIndex = 0;
                    break;
                case AlarmSystemActiveZonesSignalizationType.AllZones:
                    SelectedIndex = 1;
                    break;
                default:
                    // Enum values without a matching entry show as the first choice, only edited
                    // zones.
                    SelectedIndex = 0;
                    break;
            }
        }
        #endregion
    }
}
