/*
 * Backs an editable row that shows which channel a relay is bound to, driven by a separate mode
 * chooser view model. The constructor subscribes to the chooser's ValueChanged event. Each mode
 * change goes through OnConfigurationModeChanged, which decides whether the mode left its group;
 * if so it calls UpdateCollectionWithSelectedMode to pick a default channel, set IsEnabled and
 * rebuild the display lists through UpdateAvailableChannels. A popup opened by
 * ChangeChannelItemCommand lets the user choose another channel, which is applied on Ok and
 * announced through ValueChanged. BeginEdit, EndEdit and CancelEdit snapshot or restore mode,
 * channel and IsEnabled, and Cleanup detaches from the chooser.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;

using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Inorec;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Inorec;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;

using Microsoft.Practices.Prism.Commands;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Inorec.ViewModels
{
    /// <summary>
    /// Editable configuration parameter for one relay channel. Its mode comes from the linked
    /// ConfigurationModeItemViewModel, while the channel is chosen through a popup rather than by
    /// picking from AvailableChannels, which holds at most one entry after any rebuild.
    /// </summary>
    public class ChannelItemViewModel : BaseConfigurationParameterViewModel
    {
        /// <summary>
        /// The current inorec mode should in a list of supported mode depending on actual inorec firmeware.
        /// </summary>
        private InorecRelayConfigurationMode m_CurrentMode;

        /// <summary>
        /// The channel the relay is bound to; it decides what UpdateAvailableChannels puts in the
        /// lists. It is replaced by a group default when the mode group changes, by the popup
        /// result on Ok, and by the snapshot on CancelEdit.
        /// </summary>
        private InorecRelayConfigurationCanal m_SelectedChannel;

        /// <summary>
        /// Read-only view of the bound channel; changing the index properties never changes it.
        /// </summary>
        public InorecRelayConfigurationCanal SelectedItem
        {
            get { return this.m_SelectedChannel; }
        }

        /// <summary>
        /// Various Realy channel available.
        /// </summary>
        public IList<string> AvailableChannels { get; set; }

        /// <summary>
        /// The relay receptor command depending on inorec firmware version.
        /// </summary>
        public IList<string> AssociatedCommandChannel { get; set; }

        /// <summary>
        /// Snapshots written by BeginEdit and EndEdit and read back by CancelEdit; like
        /// m_IsEnabledCopy they hold the type defaults until BeginEdit or EndEdit first runs.
        /// </summary>
        private InorecRelayConfigurationMode m_CurrentModeCopy;
        private InorecRelayConfigurationCanal m_SelectedChannelCopy;

        private int m_SelectedChannelIndex;
        /// <summary>
        /// Get - Set the selected channel index.
        /// </summary>
        public int SelectedChannelIndex
        {
            get { return this.m_SelectedChannelIndex; }
            set
            {
                // The early return means no PropertyChanged is raised when the index is unchanged.
                if (value == this.m_SelectedChannelIndex) return;
                // Any value at or past the end of AvailableChannels becomes 0, so with the single
                // entry a rebuild leaves, setting 3 stores 0; values below Count are stored as
                // given.
                this.m_SelectedChannelIndex = value >= this.AvailableChannels.Count ? 0 : value;
                RaisePropertyChanged(() => this.SelectedChannelIndex);
            }
        }

        private int m_SelectedAssociatedCommandChannelIndex;
        /// <summary>
        /// Get - Set the selected associated command channel index.
        /// </summary>
        public int SelectedAssociatedCommandChannelIndex
        {
            get { return this.m_SelectedAssociatedCommandChannelIndex; }
            set
            {
                // Same clamp as SelectedChannelIndex, but against AssociatedCommandChannel, which
                // is empty for label-only channels; there Count is 0, so 0 fails the bound check
                // and is stored as 0 anyway.
                if (value == this.m_SelectedAssociatedCommandChannelIndex) return;
                this.m_SelectedAssociatedCommandChannelIndex = value >= this.AssociatedCommandChannel.Count ? 0 : value;
                RaisePropertyChanged(() => this.SelectedAssociatedCommandChannelIndex);
            }
        }

        private bool m_AssociatedCommandChannelVisible;
        /// <summary>
        /// Tells the view whether to show the receptor command list; UpdateAvailableChannels turns
        /// it on only for command-type channels, and the inactive mode turns it off.
        /// </summary>
        public bool AssociatedCommandChannelVisible
        {
            get { return this.m_AssociatedCommandChannelVisible; }
            set
            {
                // The equality check keeps repeated rebuilds that set the same value from raising
                // PropertyChanged.
                if ( value.Equals(this.m_AssociatedCommandChannelVisible) ) return;

                this.m_AssociatedCommandChannelVisible = value;
                RaisePropertyChanged(() => this.AssociatedCommandChannelVisible);
            }
        }

        /// <summary>
        /// This property allow to access configurationModeItemViewModel associated to this channel item.
        /// </summary>
        private ConfigurationModeItemViewModel m_LinkedModeViewModel;

        private DelegateCommand m_ChangeChannelItemCommand;
        /// <summary>
        /// Get the command to change the channel item.
        /// </summary>
        public DelegateCommand ChangeChannelItemCommand
        {
            get
            {
                // Created on first read and reused, so every binding that reads the property gets
                // the same command instance.
                if (this.m_ChangeChannelItemCommand == null)
                {
                    this.m_ChangeChannelItemCommand = new DelegateCommand(OnChangeChannelItemCommand);
                }
                return this.m_ChangeChannelItemCommand;
            }
        }

        /// <summary>
        /// Holds the popup between opening and its close callback so OnChannelItemChangedFinished
        /// can read the chosen channel; it is cleared after every close.
        /// </summary>
        private ChangeChannelItemPopupViewModel m_ChangeChannelItemPopup;
        /// <summary>
        /// Whether the user works with a connected device; every active mode copies it into
        /// IsEnabled, so offline the channel row is disabled.
        /// </summary>
        private bool m_IsConnectedMode;
        private bool m_IsEnabledCopy;

        /// <summary>
        /// Only its runtime type is inspected here, to detect InorecDevice1502Bo; it is also handed
        /// to the popup.
        /// </summary>
        private IInorecDeviceBo m_InorecDevice;

        /// <summary>
        /// Initialize a new instance of <see cref="ChannelItemViewModel"/>.
        /// </summary>
        /// <param name="title"></param>
        /// <param name="description"></param>
        /// <param name="isConnectedMode">True if the uses work with a connected device.</param>
        /// <param name="selectedItem"></param>
        /// <param name="confModeChooser"></param>
        /// <param name="inorecDevice">We give the device to configure the channel.</param>
        public ChannelItemViewModel(string title, string description, bool isConnectedMode, InorecRelayConfigurationCanal selectedItem, ConfigurationModeItemViewModel confModeChooser, IInorecDeviceBo inorecDevice)
            : base(title, description)
        {
            // The lists are created before anything else because the index setters read their
            // Count. Observable collections let Clear and Add in the rebuild methods notify bound
            // controls without replacing the instances.
            this.AvailableChannels = new ObservableCollection<string>();
            this.AssociatedCommandChannel = new ObservableCollection<string>();

            this.m_IsConnectedMode = isConnectedMode;
            this.m_SelectedChannel = selectedItem;
            this.m_LinkedModeViewModel = confModeChooser;
            this.m_InorecDevice = inorecDevice;

            // Without a chooser, m_CurrentMode keeps its default and
            // UpdateCollectionWithSelectedMode does nothing, so both lists stay empty.
            if (this.m_LinkedModeViewModel != null)
            {
                // Subscribes before the current mode is read; Cleanup removes this handler.
                this.m_LinkedModeViewModel.ValueChanged += OnConfigurationModeChanged;
                this.m_CurrentMode = this.m_LinkedModeViewModel.SelectedItem;
            }

            // false keeps the channel passed in instead of replacing it with a mode default.
            UpdateCollectionWithSelectedMode(false);
        }

        /// <summary>
        /// Applies the current mode. The inactive mode shows a single inactive entry and disables
        /// the row. Each active mode group can reset the channel to that group's default, copies
        /// the connection flag into IsEnabled, and rebuilds the lists. isChangingMode is true only
        /// when called from OnConfigurationModeChanged; other callers pass false to keep the bound
        /// channel. Modes not listed in the switch leave the lists and IsEnabled untouched.
        /// </summary>
        private void UpdateCollectionWithSelectedMode(bool isChangingMode)
        {
            // True only when the device's runtime type is InorecDevice1502Bo; a null device gives
            // false.
            bool has5Channel = (this.m_InorecDevice is InorecDevice1502Bo) ;

            // UpdateAvailableChannels relies on this guard, since its NoCanal case writes to the
            // linked chooser.
            if ( this.m_LinkedModeViewModel != null )
            {
                switch (this.m_CurrentMode)
                {
                    // Inactive does not go through UpdateAvailableChannels: the bound channel is
                    // kept, the receptor command list is hidden rather than cleared, and the row
                    // is disabled whatever the connection state.
                    case InorecRelayConfigurationMode.RelayInactive:
                        {
                            this.AvailableChannels.Clear();
                            this.AvailableChannels.Add(LocalizationStrings.Inactive);
                            this.AssociatedCommandChannelVisible = false;
                            // Points the selection at the single inactive entry.
                            this.SelectedChannelIndex = 0;
                            this.SelectedAssociatedCommandChannelIndex = 0;
                            IsEnabled = false;
                        }
                        break;
                    case InorecRelayConfigurationMode.RelayOnOff:
                        {
                            // Only a real mode change replaces the channel; on construction,
                            // culture change and edit transitions the stored channel is shown as
                            // is.
                            if (isChangingMode)
                            {
                                this.m_SelectedChannel = InorecRelayConfigurationCanal.IfenPerimCmd;
                            }
                            // Every active mode ties IsEnabled to the connection flag.
                            this.IsEnabled = this.m_IsConnectedMode;
                            UpdateAvailableChannels();
                        }
                        break;
                    case InorecRelayConfigurationMode.RelayToggleSwitch:
                        {
                            if (isChangingMode)
                            {
                                this.m_SelectedChannel = InorecRelayConfigurationCanal.IfenOpeningCmd;
                            }
                            this.IsEnabled = this.m_IsConnectedMode;
                            UpdateAvailableChannels();
                        }
                        break;
                    case InorecRelayConfigurationMode.Impulsional1S3:
                    case InorecRelayConfigurationMode.Impulsional2S5:
                        {
                            if (isChangingMode)
                            {
                                // Example: switching a 1502 device into Impulsional1S3 from
                                // RelayOnOff binds AlarmR1; any other device gets IfenAutoProtCmd,
                                // the same default as the RelayMin group.
                                this.m_SelectedChannel = (has5Channel) ? InorecRelayConfigurationCanal.AlarmR1 : InorecRelayConfigurationCanal.IfenAutoProtCmd;
                            }
                            this.IsEnabled = this.m_IsConnectedMode;
                            UpdateAvailableChannels();
                        }
                        break;
                    // The five RelayMin durations share one default channel;
                    // OnConfigurationModeChanged skips the rebuild when moving between them.
                    case InorecRelayConfigurationMode.RelayMin10S:
                    case InorecRelayConfigurationMode.RelayMin90S:
                    case InorecRelayConfigurationMode.RelayMin3Min:
                    case InorecRelayConfigurationMode.RelayMin15Min:
                    case InorecRelayConfigurationMode.RelayMin30Min:
                        {
                            if (isChangingMode)
                            {
                                this.m_SelectedChannel = InorecRelayConfigurationCanal.IfenAutoProtCmd;
                            }
                            this.IsEnabled = this.m_IsConnectedMode;
                            UpdateAvailableChannels();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Fill the collection of available channel from selected conf mode.
        /// </summary>
        private void UpdateAvailableChannels()
        {
            // Both lists are cleared first, so each rebuild leaves exactly one channel entry and
            // at most one receptor command entry.
            this.AvailableChannels.Clear();
            this.AssociatedCommandChannel.Clear();
            // Command-type channels (the Ifen, Cmd and Alarm groups) show a Manual entry plus the
            // receptor command node for their relay and make that list visible. Every other named
            // channel shows only its own label and hides the command list.
            switch (this.m_SelectedChannel)
            {
                case InorecRelayConfigurationCanal.IfenPerimCmd:
                case InorecRelayConfigurationCanal.IfenOpeningCmd:
                case InorecRelayConfigurationCanal.IfenAutoProtCmd:
                case InorecRelayConfigurationCanal.AlarmR5:
                    this.AvailableChannels.Add(LocalizationStrings.Manual);
                    this.AssociatedCommandChannel.Add(SystemCommandResources.LightReceptorCommandNode);
                    this.AssociatedCommandChannelVisible = true;
                    break;
                // Example: CmdR2_NP falls in the relay 2 group, so the lists become Manual and
                // Relay2ReceptorCommandNode.
                case InorecRelayConfigurationCanal.CmdR1_P:
                case InorecRelayConfigurationCanal.CmdR1_NP:
                case InorecRelayConfigurationCanal.CmdR1_C:
                case InorecRelayConfigurationCanal.AlarmR1:
                    this.AvailableChannels.Add(LocalizationStrings.Manual);
                    this.AssociatedCommandChannel.Add(SystemCommandResources.Relay1ReceptorCommandNode);
                    this.AssociatedCommandChannelVisible = true;
                    break;
                case InorecRelayConfigurationCanal.CmdR2_P:
                case InorecRelayConfigurationCanal.CmdR2_NP:
                case InorecRelayConfigurationCanal.CmdR2_C:
                case InorecRelayConfigurationCanal.AlarmR2:
                    this.AvailableChannels.Add(LocalizationStrings.Manual);
                    this.AssociatedCommandChannel.Add(SystemCommandResources.Relay2ReceptorCommandNode);
                    this.AssociatedCommandChannelVisible = true;
                    break;
                case InorecRelayConfigurationCanal.CmdR3_P:
                case InorecRelayConfigurationCanal.CmdR3_NP:
                case InorecRelayConfigurationCanal.CmdR3_C:
                case InorecRelayConfigurationCanal.AlarmR3:
                    this.AvailableChannels.Add(LocalizationStrings.Manual);
                    this.AssociatedCommandChannel.Add(SystemCommandResources.Relay3ReceptorCommandNode);
                    this.AssociatedCommandChannelVisible = true;
                    break;
                case InorecRelayConfigurationCanal.CmdR4_P:
                case InorecRelayConfigurationCanal.CmdR4_NP:
                case InorecRelayConfigurationCanal.CmdR4_C:
                case InorecRelayConfigurationCanal.AlarmR4:
                    this.AvailableChannels.Add(LocalizationStrings.Manual);
                    this.AssociatedCommandChannel.Add(SystemCommandResources.Relay4ReceptorCommandNode);
                    this.AssociatedCommandChannelVisible = true;
                    break;
                // From here on each channel maps one-to-one to a localized label, with no receptor
                // command.
                case InorecRelayConfigurationCanal.ArmedOnOff:
                    this.AvailableChannels.Add(LocalizationStrings.ArmedOnOff);
                    this.AssociatedCommandChannelVisible = false ;
                    break;
                case InorecRelayConfigurationCanal.ArmedPartial1OnOff:
                    this.AvailableChannels.Add(LocalizationStrings.ArmedPartial1OnOff);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.ArmedPartial2OnOff:
                    this.AvailableChannels.Add(LocalizationStrings.ArmedPartial2OnOff);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.ArmedZone1OnOff:
                    this.AvailableChannels.Add(LocalizationStrings.ArmedZone1OnOff);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.ArmedZone2OnOff:
                    this.AvailableChannels.Add(LocalizationStrings.ArmedZone2OnOff);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.ArmedZone3OnOff:
                    this.AvailableChannels.Add(LocalizationStrings.ArmedZone3OnOff);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.ArmedZone4OnOff:
                    this.AvailableChannels.Add(LocalizationStrings.ArmedZone4OnOff);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.ArmedZone5OnOff:
                    this.AvailableChannels.Add(LocalizationStrings.ArmedZone5OnOff);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.ArmedZone6OnOff:
                    this.AvailableChannels.Add(LocalizationStrings.ArmedZone6OnOff);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.ArmedZone7OnOff:
                    this.AvailableChannels.Add(LocalizationStrings.ArmedZone7OnOff);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.ArmedZone8OnOff:
                    this.AvailableChannels.Add(LocalizationStrings.ArmedZone8OnOff);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.ArmedAllZonesOnOff:
                    this.AvailableChannels.Add(LocalizationStrings.ArmedAllZonesOnOff);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.Warning:
                    this.AvailableChannels.Add(LocalizationStrings.Warning);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.Dissuasion:
                    this.AvailableChannels.Add(LocalizationStrings.Dissuasion);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.Prealarm:
                    this.AvailableChannels.Add(LocalizationStrings.Prealarm);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.IntrusionAllGroups:
                    this.AvailableChannels.Add(LocalizationStrings.IntrusionAllGroups);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.IntrusionGroup1:
                    this.AvailableChannels.Add(LocalizationStrings.IntrusionGroup1);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.IntrusionGroup2:
                    this.AvailableChannels.Add(LocalizationStrings.IntrusionGroup2);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.IntrusionGroup3:
                    this.AvailableChannels.Add(LocalizationStrings.IntrusionGroup3);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.IntrusionGroup4:
                    this.AvailableChannels.Add(LocalizationStrings.IntrusionGroup4);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.IntrusionGroup5:
                    this.AvailableChannels.Add(LocalizationStrings.IntrusionGroup5);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.IntrusionGroup6:
                    this.AvailableChannels.Add(LocalizationStrings.IntrusionGroup6);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.IntrusionGroup7:
                    this.AvailableChannels.Add(LocalizationStrings.IntrusionGroup7);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.IntrusionGroup8:
                    this.AvailableChannels.Add(LocalizationStrings.IntrusionGroup8);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.PanicAlarm:
                    this.AvailableChannels.Add(LocalizationStrings.PanicAlarm);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.PanicAlarmSilent:
                    this.AvailableChannels.Add(LocalizationStrings.PanicAlarmSilent);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.FireAlarmAllZones:
                    this.AvailableChannels.Add(LocalizationStrings.FireAlarmAllZones);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.SelfProtectionPhone:
                    this.AvailableChannels.Add(LocalizationStrings.SelfProtectionPhone);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.ActiveProtectionWarning:
                    this.AvailableChannels.Add(LocalizationStrings.ActiveProtectionWarningCanal);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.AlarmsAll:
                    this.AvailableChannels.Add(LocalizationStrings.AlarmsAll);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.TechnicalAlarm:
                    this.AvailableChannels.Add(LocalizationStrings.TechnicalAlarm);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.ProtectionToPersons:
                    this.AvailableChannels.Add(LocalizationStrings.ProtectionToPersons);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.SelfMonitoring:
                    this.AvailableChannels.Add(LocalizationStrings.SelfMonitoringDetails);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.AnomalyPowerSupply:
                    this.AvailableChannels.Add(LocalizationStrings.AnomalyPowerSupply);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.SelfProtection:
                    this.AvailableChannels.Add(LocalizationStrings.SelfProtectionDetails);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.IntrusionAllZones:
                    this.AvailableChannels.Add(LocalizationStrings.IntrusionAllZones);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                case InorecRelayConfigurationCanal.IntrusionConfirmedAllZones:
                    this.AvailableChannels.Add(LocalizationStrings.IntrusionConfirmedAllZones);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                // NoCanal disables both this row and the linked mode chooser. The dereference is
                // reached only through UpdateCollectionWithSelectedMode, after its non-null check
                // on the chooser.
                case InorecRelayConfigurationCanal.NoCanal:
                    this.IsEnabled = false;
                    this.m_LinkedModeViewModel.IsEnabled = false;

                    this.AvailableChannels.Add(LocalizationStrings.NoCanal);
                    this.AssociatedCommandChannelVisible = false;
                    break;
                // Any channel not listed falls back to the same entries as the Ifen group.
                default:
                    this.AvailableChannels.Add(LocalizationStrings.Manual);
                    this.AssociatedCommandChannel.Add(SystemCommandResources.LightReceptorCommandNode);
                    this.AssociatedCommandChannelVisible = true;
                    break;
            }

            // Both indexes go back to the first entry after the rebuild. Because the setters
            // return early on equal values, no change notification is raised when they were
            // already 0.
            this.SelectedChannelIndex = 0;
            this.SelectedAssociatedCommandChannelIndex = 0;
        }

        /// <summary>
        /// Handler for the chooser's ValueChanged. It always stores the new mode, but rebuilds only
        /// when the mode leaves its group, so moving within a group keeps the channel the user
        /// picked.
        /// </summary>
        private void OnConfigurationModeChanged(object source, object lastvalue, object newvalue)
        {
            bool has5Channel = (this.m_InorecDevice is InorecDevice1502Bo);
            bool b_ChangeMode = false;

            InorecRelayConfigurationMode previousMode = this.m_CurrentMode;
            // newvalue is turned into a string and parsed as a mode name or number. A null
            // newvalue, or a string that matches neither, throws here before m_CurrentMode
            // changes.
            this.m_CurrentMode = (InorecRelayConfigurationMode)System.Enum.Parse(typeof(InorecRelayConfigurationMode), newvalue.ToString());

            switch (this.m_CurrentMode)
            {
                case InorecRelayConfigurationMode.Impulsional1S3:
                case InorecRelayConfigurationMode.Impulsional2S5:
                    {
                        // On a 1502 device the impulse modes form their own group, so entering
                        // them from a RelayMin mode resets the channel to AlarmR1.
                        if (has5Channel)
                        {
                            if ( (previousMode != InorecRelayConfigurationMode.Impulsional1S3)
                              && (previousMode != InorecRelayConfigurationMode.Impulsional2S5) )
                            {
                                b_ChangeMode = true;
                            }
                        }
                        else
                        {
                            // On other devices the impulse and RelayMin modes form one group. For
                            // example, RelayMin10S to Impulsional1S3 keeps the channel, while
                            // RelayOnOff to Impulsional1S3 rebinds IfenAutoProtCmd.
                            if ( (previousMode != InorecRelayConfigurationMode.Impulsional1S3)
                              && (previousMode != InorecRelayConfigurationMode.Impulsional2S5)
                              && (previousMode != InorecRelayConfigurationMode.RelayMin10S)
                              && (previousMode != InorecRelayConfigurationMode.RelayMin15Min)
                              && (previousMode != InorecRelayConfigurationMode.RelayMin30Min)
                              && (previousMode != InorecRelayConfigurationMode.RelayMin3Min)
                              && (previousMode != InorecRelayConfigurationMode.RelayMin90S) )
                            {
                                b_ChangeMode = true;
                            }
                        }
                    }
                    break;
                case InorecRelayConfigurationMode.RelayMin10S:
                case InorecRelayConfigurationMode.RelayMin90S:
                case InorecRelayConfigurationMode.RelayMin3Min:
                case InorecRelayConfigurationMode.RelayMin15Min:
                case InorecRelayConfigurationMode.RelayMin30Min:
                    {
                        // Mirror of the impulse case: a 1502 device rebuilds when entering from an
                        // impulse mode, and other devices rebuild only when coming from outside
                        // both groups.
                        if (has5Channel)
                        {
                            if ( (previousMode != InorecRelayConfigurationMode.RelayMin10S)
                              && (previousMode != InorecRelayConfigurationMode.RelayMin15Min)
                              && (previousMode != InorecRelayConfigurationMode.RelayMin30Min)
                              && (previousMode != InorecRelayConfigurationMode.RelayMin3Min)
                              && (previousMode != InorecRelayConfigurationMode.RelayMin90S) )
                            {
                                b_ChangeMode = true;
                            }
                        }
                        else
                        {
                            if ( (previousMode != InorecRelayConfigurationMode.Impulsional1S3)
                              && (previousMode != InorecRelayConfigurationMode.Impulsional2S5)
                              && (previousMode != InorecRelayConfigurationMode.RelayMin10S)
                              && (previousMode != InorecRelayConfigurationMode.RelayMin15Min)
                              && (previousMode != InorecRelayConfigurationMode.RelayMin30Min)
                              && (previousMode != InorecRelayConfigurationMode.RelayMin3Min)
                              && (previousMode != InorecRelayConfigurationMode.RelayMin90S) )
                            {
                                b_ChangeMode = true;
                            }
                        }
                    }
                    break;
                // Every other mode, including inactive, on/off and toggle switch, always rebuilds,
                // even when the event reports the same mode again.
                default:
                    b_ChangeMode = true;
                    break;
            }

            // When no rebuild happens, IsEnabled and the lists keep their previous state while
            // m_CurrentMode already holds the new mode.
            if (b_ChangeMode)
            {
                UpdateCollectionWithSelectedMode(true);
            }
        }

        public void OnChangeChannelItemCommand()
        {
            // The popup is seeded with the current channel, mode and device; the dialog outcome is
            // handled by OnChannelItemChangedFinished.
            this.m_ChangeChannelItemPopup = new ChangeChannelItemPopupViewModel(m_SelectedChannel, m_CurrentMode, this.m_InorecDevice);
            base.DialogService.ShowModuleDialog(LocalizationStrings.InorecChannelItemChange, "ChangeChannelItemPopupView", OnChannelItemChangedFinished, this.m_ChangeChannelItemPopup);
        }

        private void OnChannelItemChangedFinished(CustomDialogResult result)
        {
            // Applies the popup result only on Ok and only when the channel differs; a cancelled
            // or unchanged choice leaves everything as is.
            if ( result == CustomDialogResult.Ok )
            {
                InorecRelayConfigurationCanal lastChannel = this.m_SelectedChannel;
                InorecRelayConfigurationCanal newChannel  = this.m_ChangeChannelItemPopup.SelectedChannelItem;

                if ( lastChannel != newChannel )
                {
                    m_SelectedChannel = newChannel;
                    // false keeps the channel just chosen instead of the mode default, and the
                    // lists are rebuilt to show it.
                    UpdateCollectionWithSelectedMode(false);

                    // Listeners get the old and new channel after the lists are rebuilt; the null
                    // check skips the call when nothing is subscribed.
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, lastChannel, newChannel);
                    }
                }
            }

            // Runs for every result, so the popup is never held after it closes.
            this.m_ChangeChannelItemPopup = null;
        }

        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            base.OnCultureInfoChangedEvent(cultureInfo);
            // Rebuilding re-reads the LocalizationStrings entries, so the displayed labels switch
            // to the new culture.
            UpdateCollectionWithSelectedMode(false);
        }

        /// <summary>
        /// Save the current value.
        /// </summary>
        public override void BeginEdit()
        {
            base.BeginEdit();
            // Records mode, channel and IsEnabled so CancelEdit can restore them; the rebuild then
            // refreshes the lists without changing the channel.
            this.m_CurrentModeCopy = this.m_CurrentMode;
            this.m_SelectedChannelCopy = this.m_SelectedChannel;
            this.m_IsEnabledCopy = base.IsEnabled;

            UpdateCollectionWithSelectedMode(false);
        }

        /// <summary>
        /// Confirm the data has been saved on the device.
        /// The values will be the default value until the next look.
        /// </summary>
        public override void EndEdit()
        {
            base.EndEdit();
            // Takes the current values as the new baseline, so a later CancelEdit returns to what
            // was just confirmed.
            this.m_SelectedChannelCopy = this.m_SelectedChannel;
            this.m_CurrentModeCopy = this.m_CurrentMode;
            this.m_IsEnabledCopy = base.IsEnabled;

            UpdateCollectionWithSelectedMode(false);
        }

        /// <summary>
        /// Reset the sanved data to the current value.
        /// </summary>
        public override void CancelEdit()
        {
            base.CancelEdit();
            // Restores mode, channel and IsEnabled from the last snapshot. The rebuild that
            // follows reapplies the mode, so for listed modes IsEnabled ends up as that mode sets
            // it (connection flag, or disabled for inactive and NoCanal) whatever was restored.
            this.m_CurrentMode = this.m_CurrentModeCopy;
            this.m_SelectedChannel = this.m_SelectedChannelCopy;
            base.IsEnabled = this.m_IsEnabledCopy;

            UpdateCollectionWithSelectedMode(false);
        }

        public override void Cleanup()
        {
            base.Cleanup();
            if (this.m_LinkedModeViewModel != null && this.m_LinkedModeViewModel.ValueChanged != null)
            {
                // Removes the handler added in the constructor so the chooser no longer calls into
                // this row after cleanup.
                this.m_LinkedModeViewModel.ValueChanged -= OnConfigurationModeChanged;
            }
        }
    }
}
