/*
 * Shows one relay configuration enum value as two linked choices: a main mode index into
 * ConfigurationModes and, for the impulse and timer modes, a duration index into
 * AssociatedTempoMode. SetSelectedItem turns an enum value into the two indices, and
 * GetConfigurationModeValueAtIndex turns an index pair back into an enum value, so SelectedItem is
 * rebuilt from the indices on each read. Changing the main index refills the duration list and
 * resets the duration index to 0. When m_NotifyValueHasChanged is set, index changes raise
 * ValueChanged with the old and new enum values, while SelectedItem, CancelEdit and culture
 * changes clear it first.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Inorec.ViewModels
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Inorec;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Localization;

    using Microsoft.Practices.Prism.ViewModel;

    public class ConfigurationModeItemViewModel : BaseConfigurationParameterViewModel
    {
        #region Fields

        /// <summary>
        /// Enum value that SetSelectedItem turns into indices. It is written on construction, by
        /// the SelectedItem setter, by CancelEdit and on culture change, but user index changes do
        /// not update it, so it can lag behind the selection.
        /// </summary>
        private InorecRelayConfigurationMode m_SelectedConfigurationMode;
        private int m_SelectedConfigurationModeIndex;
        private int m_SelectedAssociatedTempoModeIndex;
        /// <summary>
        /// Duration index captured just before the main index last changed. It lets
        /// SelectedConfigurationModeIndexChanged rebuild the old value after
        /// RefreshAssociatedTempoModes has overwritten the live duration index.
        /// </summary>
        private int m_LastAssociatedTempoModeIndex;
        /// <summary>
        /// Gates only ValueChanged; PropertyChanged for the indices is raised whatever its value.
        /// It stays false until the constructor finishes, so the initial setup reports nothing.
        /// </summary>
        private bool m_NotifyValueHasChanged;
        private bool m_AssociatedTempoModeVisible;

        /// <summary>
        /// Value saved at BeginEdit and refreshed at EndEdit, which CancelEdit restores.
        /// </summary>
        private InorecRelayConfigurationMode m_SelectedConfigurationModeCopy;

        #endregion
        #region Properties

        /// <summary>
        /// Get or set the selected ID (index) within the
        /// ConfigurationModes collection.
        /// </summary>
        public int SelectedConfigurationModeIndex
        {
            get
            {
                return this.m_SelectedConfigurationModeIndex;
            }

            set
            {
                // Setting the index refreshes the duration list, which resets the duration index
                // to 0 without reporting it. The reported old value uses the previous duration
                // index with the old mode, and the new value uses the reset one with the new mode.
                if (value != this.m_SelectedConfigurationModeIndex)
                {
                    var lastValue = this.m_SelectedConfigurationModeIndex;
                    this.m_LastAssociatedTempoModeIndex = this.m_SelectedAssociatedTempoModeIndex;
                    this.m_SelectedConfigurationModeIndex = value;
                   this.RaisePropertyChanged(() => this.SelectedConfigurationModeIndex);
                   // Runs after the new index is stored, because the refresh switches on the field
                   // rather than on a parameter.
                   this.RefreshAssociatedTempoModes();

                    if (this.m_NotifyValueHasChanged)
                    {
                        // Example: from Timer (3) with duration 2 to Impulsional (2), the old
                        // value is GetConfigurationModeValueAtIndex(3, 2) = RelayMin3Min and the
                        // new one is (2, 0) = Impulsional1S3.
                        this.SelectedConfigurationModeIndexChanged(lastValue, this.m_SelectedConfigurationModeIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Get or set the selected ID (index) within the
        /// AssociatedTempoMode collection.
        /// </summary>
        public int SelectedAssociatedTempoModeIndex
        {
            get
            {
                return this.m_SelectedAssociatedTempoModeIndex;
            }

            set
            {
                if (value != this.m_SelectedAssociatedTempoModeIndex)
                {
                    var lastValue = this.m_SelectedAssociatedTempoModeIndex;
                    this.m_SelectedAssociatedTempoModeIndex = value;
                    this.RaisePropertyChanged(() => this.SelectedAssociatedTempoModeIndex);

                    // When this setter is reached through RefreshAssociatedTempoModes,
                    // notifications are off and nothing is reported here.
                    if (this.m_NotifyValueHasChanged)
                    {
                        this.SelectedAssociatedTempoModeIndexChanged(lastValue, this.m_SelectedAssociatedTempoModeIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Get or set collection of configuration mode.
        /// </summary>
        public IList<string> ConfigurationModes { get; set; }

        /// <summary>
        /// Get or set collection of associated tempo mode.
        /// </summary>
        public IList<string> AssociatedTempoMode { get; set; }

        /// <summary>
        /// get or set true if AssociatedTempoMode is visible
        /// otherwise false.
        /// </summary>
        public bool AssociatedTempoModeVisible
        {
            get
            {
                return this.m_AssociatedTempoModeVisible;
            }

            set
            {
                if (!value.Equals(this.m_AssociatedTempoModeVisible))
                {
                    this.m_AssociatedTempoModeVisible = value;
                    this.RaisePropertyChanged(() => this.AssociatedTempoModeVisible);
                }
            }
        }

        /// <summary>
        /// Get or set Selected item.
        /// </summary>
        public InorecRelayConfigurationMode SelectedItem
        {
            get
            {
                // Read from the two indices each time, so it follows user choices even though
                // m_SelectedConfigurationMode does not.
                return this.GetConfigurationModeValueAtIndex(this.m_SelectedConfigurationModeIndex, this.m_SelectedAssociatedTempoModeIndex);
            }

            set
            {
                // Notifications are off while the indices are driven from the new value, so
                // assigning SelectedItem never raises ValueChanged; PropertyChanged for each
                // changed index still fires.
                this.m_NotifyValueHasChanged = false;
                this.m_SelectedConfigurationMode = value;
                this.SetSelectedItem();
                this.m_NotifyValueHasChanged = true;
            }
        }

        #endregion
        #region constructor

        public ConfigurationModeItemViewModel(string title, string description, InorecRelayConfigurationMode selectedItem)
            :
           base(title, description)
        {
            // Both collections must exist before UpdateCollections, since the index setters
            // reached from SetSelectedItem clear and fill AssociatedTempoMode.
            this.ConfigurationModes = new ObservableCollection<string>();
            this.AssociatedTempoMode = new ObservableCollection<string>();
            this.m_SelectedConfigurationMode = selectedItem;

            // Runs while m_NotifyValueHasChanged still holds its default false, so setting the
            // first indices raises no ValueChanged.
            this.UpdateCollections();
            this.m_NotifyValueHasChanged = true;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Update collections.
        /// </summary>
        private void UpdateCollections()
        {
            // The mode list is filled before the indices are set; its order is the index order
            // that SetSelectedItem and GetConfigurationModeValueAtIndex both rely on.
            this.SetConfigurationModeCollection();
            this.SetSelectedItem();
        }

        /// <summary>
        /// Set configuration mode collection.
        /// </summary>
        private void SetConfigurationModeCollection()
        {
            // Positions 0 to 4 here must stay in step with cases 0 to 4 in
            // GetConfigurationModeValueAtIndex, SetSelectedItem and RefreshAssociatedTempoModes.
            this.ConfigurationModes.Clear();
            this.ConfigurationModes.Add(LocalizationStrings.RelayInactive);
            this.ConfigurationModes.Add(LocalizationStrings.RelayOnOff);
            this.ConfigurationModes.Add(LocalizationStrings.Impulsional);
            this.ConfigurationModes.Add(LocalizationStrings.Timer);
            this.ConfigurationModes.Add(LocalizationStrings.RelayToggleSwitch);
        }

        /// <summary>
        /// Raise a notification Event value changed at index.
        /// </summary>
        /// <param name="lastIndexValue">Last index value</param>
        /// <param name="selectedConfigurationModeIndex">selected event principal index.</param>
        private void SelectedConfigurationModeIndexChanged(int lastIndexValue, int selectedConfigurationModeIndex)
        {
            if (this.ValueChanged != null)
            {
                // The old value uses the duration index held before the reset in
                // RefreshAssociatedTempoModes; the new value uses the current one.
                this.ValueChanged(this, this.GetConfigurationModeValueAtIndex(lastIndexValue, this.m_LastAssociatedTempoModeIndex), this.GetConfigurationModeValueAtIndex(selectedConfigurationModeIndex, this.m_SelectedAssociatedTempoModeIndex));
            }
        }

        /// <summary>
        /// Raise a notification Event value changed at index.
        /// </summary>
        /// <param name="lastIndexValue">Last index value</param>
        /// <param name="selectedIndex">selected secondary index.</param>
        private void SelectedAssociatedTempoModeIndexChanged(int lastIndexValue, int selectedIndex)
        {
            if (this.ValueChanged != null)
            {
                // The main index is the same on both sides, so the two values differ only by
                // duration; with main index 3, moving from 1 to 4 reports RelayMin90S then
                // RelayMin30Min.
                this.ValueChanged(this, this.GetConfigurationModeValueAtIndex(this.m_SelectedConfigurationModeIndex, lastIndexValue), this.GetConfigurationModeValueAtIndex(this.m_SelectedConfigurationModeIndex, selectedIndex));
            }
        }

        /// <summary>
        /// The duration index matters only for main indices 2 and 3. A duration out of range falls
        /// back to the first entry of that group, so (3, 7) gives RelayMin10S, and (1, 4) gives
        /// RelayOnOff because that mode ignores the duration. An unknown main index gives
        /// RelayOnOff.
        /// </summary>
        private InorecRelayConfigurationMode GetConfigurationModeValueAtIndex(int configurationModeIndex, int timePrecisionIndex)
        {
            switch (configurationModeIndex)
            {
                case 0:
                    return InorecRelayConfigurationMode.RelayInactive;
                case 1:
                    return InorecRelayConfigurationMode.RelayOnOff;
                case 2:
                    switch (timePrecisionIndex)
                    {
                        case 0:
                            return InorecRelayConfigurationMode.Impulsional1S3;
                        case 1:
                            return InorecRelayConfigurationMode.Impulsional2S5;
                            default:
                            return InorecRelayConfigurationMode.Impulsional1S3;
                    }
                case 3:
                    switch (timePrecisionIndex)
                    {
                        case 0:
                            return InorecRelayConfigurationMode.RelayMin10S;
                        case 1:
                            return InorecRelayConfigurationMode.RelayMin90S;
                        case 2:
                            return InorecRelayConfigurationMode.RelayMin3Min;
                        case 3:
                            return InorecRelayConfigurationMode.RelayMin15Min;
                        case 4:
                            return InorecRelayConfigurationMode.RelayMin30Min;
                        default:
                            return InorecRelayConfigurationMode.RelayMin10S;
                    }
                case 4:
                    return InorecRelayConfigurationMode.RelayToggleSwitch;
                default:
                    return InorecRelayConfigurationMode.RelayOnOff;
            }
        }

        /// <summary>
        /// Set selected item index.
        /// </summary>
        private void SetSelectedItem()
        {
            // Reverse of GetConfigurationModeValueAtIndex. The main index is set first in each
            // case because its setter resets the duration index to 0; setting the duration second
            // keeps RelayMin15Min at (3, 3). If the main index is unchanged its setter does
            // nothing, and the duration list is not refilled.
            switch (this.m_SelectedConfigurationMode)
            {
                case InorecRelayConfigurationMode.RelayInactive:
                    this.SelectedConfigurationModeIndex = 0;
                    this.SelectedAssociatedTempoModeIndex = 0;
                    break;
                case InorecRelayConfigurationMode.RelayOnOff:
                    this.SelectedConfigurationModeIndex = 1;
                    this.SelectedAssociatedTempoModeIndex = 0;
                    break;
                case InorecRelayConfigurationMode.Impulsional1S3:
                    this.SelectedConfigurationModeIndex = 2;
                    this.SelectedAssociatedTempoModeIndex = 0;
                    break;
                case InorecRelayConfigurationMode.Impulsional2S5:
                    this.SelectedConfigurationModeIndex = 2;
                    this.SelectedAssociatedTempoModeIndex = 1;
                    break;
                case InorecRelayConfigurationMode.RelayMin10S:
                    this.SelectedConfigurationModeIndex = 3;
                    this.SelectedAssociatedTempoModeIndex = 0;
                    break;
                case InorecRelayConfigurationMode.RelayMin90S:
                    this.SelectedConfigurationModeIndex = 3;
                    this.SelectedAssociatedTempoModeIndex = 1;
                    break;
                case InorecRelayConfigurationMode.RelayMin3Min:
                    this.SelectedConfigurationModeIndex = 3;
                    this.SelectedAssociatedTempoModeIndex = 2;
                    break;
                case InorecRelayConfigurationMode.RelayMin15Min:
                    this.SelectedConfigurationModeIndex = 3;
                    this.SelectedAssociatedTempoModeIndex = 3;
                    break;
                case InorecRelayConfigurationMode.RelayMin30Min:
                    this.SelectedConfigurationModeIndex = 3;
                    this.SelectedAssociatedTempoModeIndex = 4;
                    break;
                case InorecRelayConfigurationMode.RelayToggleSwitch:
                    this.SelectedConfigurationModeIndex = 4;
                    this.SelectedAssociatedTempoModeIndex = 0;
                    break;
                default:
                    // Enum values not listed above select main index 0, the inactive mode.
                    this.SelectedConfigurationModeIndex = 0;
                    this.SelectedAssociatedTempoModeIndex = 0;
                    break;
            }
        }

        private void RefreshAssociatedTempoModes()
        {
            // Each list's entries and order must match the inner switches of
            // GetConfigurationModeValueAtIndex for the same main index.
            switch (this.m_SelectedConfigurationModeIndex)
            {
                case 2: // both secondary modes should be activated
                    this.AssociatedTempoMode.Clear();
                    this.AssociatedTempoMode.Add(LocalizationStrings.OneMinAndThreeSecs);
                    this.AssociatedTempoMode.Add(LocalizationStrings.TwoMinAndFiveSecs);
                    this.AssociatedTempoModeVisible = true;
                    break;
                case 3:
                    this.AssociatedTempoMode.Clear();
                    this.AssociatedTempoMode.Add(LocalizationStrings.TenSecs);
                    this.AssociatedTempoMode.Add(LocalizationStrings.NinetySecs);
                    this.AssociatedTempoMode.Add(LocalizationStrings.ThreeMins);
                    this.AssociatedTempoMode.Add(LocalizationStrings.FifteenMinsShort);
                    this.AssociatedTempoMode.Add(LocalizationStrings.ThirtyMin);
                    this.AssociatedTempoModeVisible = true;
                    break;
                default:
                    // mode with no secondary modes
                    // in such case we erase all secondary mode fillings.
                    this.AssociatedTempoMode.Clear();
                    this.AssociatedTempoModeVisible = false;
                    break;
            }

            // The caller's flag is saved and restored rather than set to true. A refresh inside a
            // silent update such as SelectedItem or CancelEdit therefore stays silent. A user
            // change still gets its one report from the main index setter, built with
            // m_LastAssociatedTempoModeIndex.
            var notify = this.m_NotifyValueHasChanged;
            this.m_NotifyValueHasChanged = false;
            this.SelectedAssociatedTempoModeIndex = 0;
            this.m_NotifyValueHasChanged = notify;
        }
       
        public override void BeginEdit()
        {
            base.BeginEdit();
            // Saves the value derived from the current indices, which reflect the latest choice.
            this.m_SelectedConfigurationModeCopy = this.GetConfigurationModeValueAtIndex(this.m_SelectedConfigurationModeIndex, this.m_SelectedAssociatedTempoModeIndex);
        }

        public override void CancelEdit()
        {
            base.CancelEdit();
            this.m_NotifyValueHasChanged = false;
            // Restores the value saved by BeginEdit or EndEdit and rebuilds both indices from it
            // with notifications off, as the SelectedItem setter does.
            this.m_SelectedConfigurationMode = this.m_SelectedConfigurationModeCopy;
            this.UpdateCollections();
            this.m_NotifyValueHasChanged = true;
        }

        public override void EndEdit()
        {
            base.EndEdit();
            // Makes the committed selection the value that a later CancelEdit returns to.
            this.m_SelectedConfigurationModeCopy = this.GetConfigurationModeValueAtIndex(this.m_SelectedConfigurationModeIndex, this.m_SelectedAssociatedTempoModeIndex);
        }

        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            base.OnCultureInfoChangedEvent(cultureInfo);
            this.m_NotifyValueHasChanged = false;
            // The enum field is first taken from the current indices; otherwise UpdateCollections
            // would re-apply an older value left in m_SelectedConfigurationMode. The mode list is
            // then refilled from LocalizationStrings and the indices are set again without
            // notifications.
            this.m_SelectedConfigurationMode = this.GetConfigurationModeValueAtIndex(this.m_SelectedConfigurationModeIndex, this.m_SelectedAssociatedTempoModeIndex);
            this.UpdateCollections();
            this.m_NotifyValueHasChanged = true;
        }
        #endregion
    }   
}
