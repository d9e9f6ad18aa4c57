/*
 * Backs a popup that lets the user pick which channel drives an Inorec relay, using two
 * index-bound lists: a main channel list and a five-entry command-output list that is filled only
 * while the main index is 0. The constructor stores the device, mode and starting channel. It
 * fills the command-output list, builds the mode's channel labels, then turns the starting channel
 * into an index pair through SetSelectedItem. Reading SelectedChannelItem runs the reverse path:
 * the mode chooses a reader, which turns the current index pair back into an enumeration member.
 * Validate is enabled only while that member differs from the starting channel, and both commands
 * just close the dialog with a result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Inorec;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Inorec;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Commands;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Inorec.ViewModels
{
    /// <summary>
    /// ViewModel of the inorec configuration popup
    /// </summary>
    public class ChangeChannelItemPopupViewModel : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>
        /// inorec device
        /// </summary>
        private IInorecDeviceBo m_InorecDevice;

        /// <summary>
        /// the current mode
        /// </summary>
        private InorecRelayConfigurationMode m_CurrentMode;

        /// <summary>
        /// the original channel
        /// </summary>
        private InorecRelayConfigurationCanal m_OriginalChannel;

        /// <summary>
        /// the selected channel
        /// </summary>
        private InorecRelayConfigurationCanal m_SelectedChannel;

        /// <summary>
        /// selected index for channel
        /// </summary>
        private int m_SelectedChannelIndex;

        /// <summary>
        /// selected index for associated command channel
        /// </summary>
        private int m_SelectedAssociatedCommandChannelIndex;

        /// <summary>
        /// class fiel for commande channel visibility
        /// </summary>
        private bool m_AssociatedCommandChannelVisible;

        #endregion Fields

        #region Command

        /// <summary>
        /// Validate channel command.
        /// </summary>
        private DelegateCommand m_ValidateCommand;

        /// <summary>
        /// Cancel channel command.
        /// </summary>
        private DelegateCommand m_CancelCommand;

        #endregion Command

        #region Public Properties

        /// <summary>
        /// the selected channel
        /// </summary>
        public InorecRelayConfigurationCanal SelectedChannelItem
        {
            // Nothing caches this value: each read recomputes it from the current mode and the two
            // indices, so it always matches what the combo boxes show.
            get
            {
                // GetSelectedItem dispatches on m_CurrentMode, which never changes after
                // construction, so only the two indices can change the result between reads.
                return GetSelectedItem();
            }
        }

        /// <summary>
        /// a list of available channels
        /// </summary>
        public IList<string> AvailableChannels
        {
            // Holds the display labels of the main combo box. The Set*Collection methods clear and
            // refill the same instance in place, and this property raises no change notification,
            // so a replaced instance would not reach a bound view.
            get;
            set;
        }

        /// <summary>
        /// a list of available associatedCommandChannel
        /// </summary>
        public IList<string> AssociatedCommandChannel
        {
            // Holds the display labels of the command-output combo box: five entries while
            // SelectedChannelIndex is 0, otherwise empty. RefreshAssociatedCommandChannels
            // rebuilds it in place each time the channel index changes.
            get;
            set;
        }

        /// <summary>
        /// index of the selected channel
        /// </summary>
        public int SelectedChannelIndex
        {
            // Position in AvailableChannels; the readers turn this position, not the label text,
            // into an enumeration member.
            get
            {
                return m_SelectedChannelIndex;
            }
            set
            {
                // The incoming value is compared with the stored index before it is clamped. So an
                // out-of-range request still counts as a change: with 13 labels and a stored 0, a
                // request for 13 passes this test, is clamped to 0, and still raises the
                // notifications and the refresh below.
                if (value != m_SelectedChannelIndex)
                {
                    // Any value at or past the label count falls back to 0, the first entry.
                    // Values below the count, including negative ones, are stored as given.
                    if (value >= AvailableChannels.Count)
                    {
                        m_SelectedChannelIndex = 0;
                    }
                    else
                    {
                        m_SelectedChannelIndex = value;
                    }

                    // The Validate button depends on SelectedChannelItem, which is derived from
                    // this index, so its enabled state has to be re-evaluated after every change.
                    ValidateCommand.RaiseCanExecuteChanged();
                    RaisePropertyChanged(() => SelectedChannelIndex);
                    // The refresh rebuilds the command-output list for the new channel index and
                    // resets SelectedAssociatedCommandChannelIndex to 0. Any code that sets both
                    // indices must set this one first, or the command-output choice is
                    // overwritten.
                    RefreshAssociatedCommandChannels();
                }
            }
        }

        /// <summary>
        /// index of the selected associatedCommandChannel
        /// </summary>
        public int SelectedAssociatedCommandChannelIndex
        {
            // Only the nested switch of each reader uses this index, and only while
            // SelectedChannelIndex is 0; at any other channel index it is ignored.
            get
            {
                return m_SelectedAssociatedCommandChannelIndex;
            }
            set
            {
                // As with the channel index, the comparison uses the raw value, so a clamped
                // request can still notify even though it stores 0.
                if (value != m_SelectedAssociatedCommandChannelIndex)
                {
                    // While the list is empty (main index not 0), every non-negative value lands
                    // here and is stored as 0. With the five-entry list, indices 0 to 4 are kept
                    // as given.
                    if (value >= AssociatedCommandChannel.Count)
                    {
                        m_SelectedAssociatedCommandChannelIndex = 0;
                    }
                    else
                    {
                        m_SelectedAssociatedCommandChannelIndex = value;
                    }

                    // A change of command output can change SelectedChannelItem while the main
                    // index stays at 0, so Validate is re-evaluated here as well.
                    ValidateCommand.RaiseCanExecuteChanged();
                    RaisePropertyChanged(() => SelectedAssociatedCommandChannelIndex);
                }
            }
        }

        /// <summary>
        /// gets or sets the visibility of the associated channel command box
        /// </summary>
        public bool AssociatedCommandChannelVisible
        {
            // Only RefreshAssociatedCommandChannels writes this flag: true when the five entries
            // are present, false otherwise.
            get { return m_AssociatedCommandChannelVisible; }
            set
            {
                // Notifies only on a real change, so the repeated writes made by
                // RefreshAssociatedCommandChannels do not re-raise PropertyChanged.
                if (!value.Equals(m_AssociatedCommandChannelVisible))
                {
                    m_AssociatedCommandChannelVisible = value;
                    RaisePropertyChanged(() => AssociatedCommandChannelVisible);
                }
            }
        }

        /// <summary>
        /// Gets the Validate channel command.
        /// </summary>
        public DelegateCommand ValidateCommand
        {
            get
            {
                // Created on first use. The first read usually happens during construction, when
                // SelectedChannelIndex or SelectedAssociatedCommandChannelIndex first changes and
                // calls RaiseCanExecuteChanged.
                if (m_ValidateCommand == null)
                {
                    // CanValidateCommand is queried again each time RaiseCanExecuteChanged is
                    // called from the two index setters.
                    m_ValidateCommand = new DelegateCommand(OnValidateCommand, CanValidateCommand);
                }
                return m_ValidateCommand;
            }
        }

        /// <summary>
        /// Gets the Cancel channel command
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get
            {
                // Created lazily like ValidateCommand. It has no can-execute predicate, so cancel
                // stays available in every state.
                if (m_CancelCommand == null)
                {
                    m_CancelCommand = new DelegateCommand(OnCancelCommand);
                }
                return m_CancelCommand;
            }
        }

        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Default back end constructor.
        /// </summary>
        /// <param name="selectedChannel">the initial selected channel</param>
        /// <param name="currentMode">the currrent mode for inorec</param>
        /// <param name="inorecDevice">device inorec</param>
        public ChangeChannelItemPopupViewModel(InorecRelayConfigurationCanal selectedChannel,
                                            InorecRelayConfigurationMode currentMode, IInorecDeviceBo inorecDevice)
        {
            // Both lists are ObservableCollection instances, so the in-place Clear and Add calls
            // made later reach a bound view without a PropertyChanged on the list properties.
            AvailableChannels = new ObservableCollection<string>();
            AssociatedCommandChannel = new ObservableCollection<string>();
            // The original channel is kept separately for CanValidateCommand to compare against.
            // m_SelectedChannel is read only by SetSelectedItem and is not updated afterwards,
            // because the current choice lives in the two indices.
            m_OriginalChannel = selectedChannel;
            m_SelectedChannel = selectedChannel;
            // The mode is fixed for the life of this view model. It selects the label list, the
            // reader used by SelectedChannelItem, and whether the command-output list can be
            // shown.
            m_CurrentMode = currentMode;
            // The device is used only for its runtime type check in GetPulseSelectedItem.
            m_InorecDevice = inorecDevice;
            // The channel index setter only refreshes the command-output list when the index
            // actually changes. A channel left at index 0, its starting value, would otherwise
            // leave the list empty and the combo hidden. Filled before the selection is set, so
            // that the command-output index of a channel at index 0 is not clamped against an
            // empty list.
            RefreshAssociatedCommandChannels();
            // Fills AvailableChannels for the mode and then maps the starting channel onto
            // indices. This is where construction throws for modes that have no channel list.
            UpdateCollectionWithSelectedMode();
        }

        #endregion Constructor

        #region Private Methods

        /// <summary>
        /// updates the collections
        /// </summary>
        private void UpdateCollectionWithSelectedMode()
        {
            // Pulse and timer modes share one label list here, but GetSelectedItem reads them with
            // two different readers. Pulse3s and Pulse5s go to GetPulseSelectedItem and the rest
            // go to GetTimerSelectedItem.
            switch (m_CurrentMode)
            {
                case InorecRelayConfigurationMode.RelayOnOff:
                    // 13 labels, so SetSelectedItem indices of 13 and above are clamped to 0 in
                    // this mode.
                    SetOnOffCollection();
                    break;
                case InorecRelayConfigurationMode.RelayToggleSwitch:
                    // Builds the same 13 labels as on/off mode, so the same clamping applies.
                    SetToggleSwitchCollection();
                    break;
                case InorecRelayConfigurationMode.Pulse3s:
                case InorecRelayConfigurationMode.Pulse5s:
                case InorecRelayConfigurationMode.RelayMin10S:
                case InorecRelayConfigurationMode.Pulse30s:
                case InorecRelayConfigurationMode.Pulse1m:
                case InorecRelayConfigurationMode.RelayMin3Min:
                case InorecRelayConfigurationMode.Pulse5m:
                    // 38 labels, covering every index from 0 to 37 that SetSelectedItem can
                    // produce, so nothing is clamped in these modes.
                    SetTimerAndPulseCollection();
                    break;
                // RelayNo, RelayInactive and any unlisted mode throw NotImplementedException, so
                // the view model cannot be constructed for them.
                case InorecRelayConfigurationMode.RelayNo:
                case InorecRelayConfigurationMode.RelayInactive:
                default:
                    throw new NotImplementedException();
            }

            // This must run after the label list is filled, so that the channel-index clamp tests
            // against the mode's real label count and not an empty list.
            SetSelectedItem();
        }

        /// <summary>
        /// sets the selected index in the comboboxes
        /// </summary>
        private void SetSelectedItem()
        {
            // Turns the stored channel into an index pair. The first 20 cases fall into five
            // groups of four, and each group maps to command-output index 0 to 4 with main index
            // 0. Within a group, the members are the ones the on/off, toggle-switch, timer and
            // 1502 pulse readers return for that command-output index. For example, the group
            // ArmedZone1OnOff, ArmedZone2OnOff, ArmedZone3OnOff, ArmedZone4OnOff gives (0, 1).
            switch(m_SelectedChannel)
            {
                case InorecRelayConfigurationCanal.NoCanal:
                case InorecRelayConfigurationCanal.ArmedOnOff:
                case InorecRelayConfigurationCanal.ArmedPartial1OnOff:
                case InorecRelayConfigurationCanal.ArmedPartial2OnOff:
                    // In every case the channel index is set before the command-output index,
                    // because the channel setter's refresh resets the command-output index to 0.
                    SelectedChannelIndex = 0;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                // If the channel index is already 0, its setter does nothing. The command-output
                // list then stays as the constructor filled it (five entries), so index 1 is kept
                // and not clamped.
                case InorecRelayConfigurationCanal.ArmedZone1OnOff:
                case InorecRelayConfigurationCanal.ArmedZone2OnOff:
                case InorecRelayConfigurationCanal.ArmedZone3OnOff:
                case InorecRelayConfigurationCanal.ArmedZone4OnOff:
                    SelectedChannelIndex = 0;
                    SelectedAssociatedCommandChannelIndex = 1;
                    break;
                case InorecRelayConfigurationCanal.ArmedZone5OnOff:
                case InorecRelayConfigurationCanal.ArmedZone6OnOff:
                case InorecRelayConfigurationCanal.ArmedZone7OnOff:
                case InorecRelayConfigurationCanal.ArmedZone8OnOff:
                    SelectedChannelIndex = 0;
                    SelectedAssociatedCommandChannelIndex = 2;
                    break;
                // ArmedAllZonesOnOff belongs to the on/off column here, and IntrusionGroup1 and
                // IntrusionGroup2 to the timer and 1502 pulse columns, matching the nested
                // switches of the readers.
                case InorecRelayConfigurationCanal.ArmedAllZonesOnOff:
                case InorecRelayConfigurationCanal.IntrusionAllGroups:
                case InorecRelayConfigurationCanal.IntrusionGroup1:
                case InorecRelayConfigurationCanal.IntrusionGroup2:
                    SelectedChannelIndex = 0;
                    SelectedAssociatedCommandChannelIndex = 3;
                    break;
                // The fourth member of this group is Alarm, which only the 1502 branch of
                // GetPulseSelectedItem returns.
                case InorecRelayConfigurationCanal.IntrusionGroup3:
                case InorecRelayConfigurationCanal.IntrusionGroup4:
                case InorecRelayConfigurationCanal.IntrusionGroup5:
                case InorecRelayConfigurationCanal.Alarm:
                    SelectedChannelIndex = 0;
                    SelectedAssociatedCommandChannelIndex = 4;
                    break;

                // From here each channel has its own main index, from 1 up to 37, with command
                // output 0. In on/off or toggle-switch mode only 13 labels exist. For example,
                // AnomalyPowerSupply asks for 13, the setter clamps it to 0, the refresh refills
                // the five outputs, and the reader then returns the output-0 member for that mode.
                case InorecRelayConfigurationCanal.IntrusionGroup6:
                    // Any non-zero index takes the setter's refresh branch that empties the
                    // command-output list and hides it, so the following write of 0 is stored as
                    // 0.
                    SelectedChannelIndex = 1;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.IntrusionGroup7:
                    SelectedChannelIndex = 2;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;

                case InorecRelayConfigurationCanal.IntrusionGroup8:
                    SelectedChannelIndex = 3;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.PanicAlarm:
                    SelectedChannelIndex = 4;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.PanicAlarmSilent:
                    SelectedChannelIndex = 5;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.FireAlarmAllZones:
                    SelectedChannelIndex = 6;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.SelfProtectionPhone:
                    SelectedChannelIndex = 7;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.ActiveSelfProtectionAlarm:
                    SelectedChannelIndex = 8;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.AlarmsAll:
                    SelectedChannelIndex = 9;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.TechnicalAlarm:
                    SelectedChannelIndex = 10;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.ProtectionToPersons:
                    SelectedChannelIndex = 11;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.SelfMonitoring:
                    SelectedChannelIndex = 12;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.AnomalyPowerSupply:
                    SelectedChannelIndex = 13;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.SelfProtection:
                    SelectedChannelIndex = 14;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.Warning:
                    SelectedChannelIndex = 15;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.RetransmissionPlatform:
                    SelectedChannelIndex = 16;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.AutomaticConfirmed:
                    SelectedChannelIndex = 17;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.Dissuasion:
                    SelectedChannelIndex = 18;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.Prealarm:
                    SelectedChannelIndex = 19;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.Perimeter:
                    SelectedChannelIndex = 20;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.IntrusionAllZones:
                    SelectedChannelIndex = 21;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.IntrusionConfirmedAllZones:
                    SelectedChannelIndex = 22;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.IntrusionConfirmedZone1:
                    SelectedChannelIndex = 23;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.IntrusionConfirmedZone2:
                    SelectedChannelIndex = 24;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.IntrusionConfirmedZone3:
                    SelectedChannelIndex = 25;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.IntrusionConfirmedZone4:
                    SelectedChannelIndex = 26;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.IntrusionConfirmedZone5:
                    SelectedChannelIndex = 27;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.IntrusionConfirmedZone6:
                    SelectedChannelIndex = 28;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.IntrusionConfirmedZone7:
                    SelectedChannelIndex = 29;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.IntrusionConfirmedZone8:
                    SelectedChannelIndex = 30;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.SecurityProtectionActiveAlarm:
                    SelectedChannelIndex = 31;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.PersonalRestrictionAlarm:
                    SelectedChannelIndex = 32;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.Act_43ManAndMachine:
                    SelectedChannelIndex = 33;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.Act_44MessageIntegrityLoss:
                    SelectedChannelIndex = 34;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.Act_45PersonalRestrictionAlarmControl:
                    SelectedChannelIndex = 35;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.Act_46CommunicationInterfaceLoss:
                    SelectedChannelIndex = 36;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
                case InorecRelayConfigurationCanal.Act_47ManAndMachineAndControl:
                    SelectedChannelIndex = 37;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
               // Channels with no case start on the first entry of both lists, as NoCanal and the
               // other group-0 members do.
               default:
                    SelectedChannelIndex = 0;
                    SelectedAssociatedCommandChannelIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// gets the selected item from actuel comboboxes
        /// </summary>
        /// <returns>the selected item</returns>
        private InorecRelayConfigurationCanal GetSelectedItem()
        {
            // Chooses the reader for the current mode. The pulse/timer split here does not follow
            // the list grouping in UpdateCollectionWithSelectedMode: RelayMin10S through Pulse5m
            // use the timer reader.
            switch (m_CurrentMode)
            {
                case InorecRelayConfigurationMode.RelayOnOff:
                    return GetOnOffSelectedItem();
                case InorecRelayConfigurationMode.RelayToggleSwitch:
                    return GetToggleSwitchSelectedItem();
                case InorecRelayConfigurationMode.Pulse3s:
                case InorecRelayConfigurationMode.Pulse5s:
                    return GetPulseSelectedItem();
                case InorecRelayConfigurationMode.RelayMin10S:
                case InorecRelayConfigurationMode.Pulse30s:
                case InorecRelayConfigurationMode.Pulse1m:
                case InorecRelayConfigurationMode.RelayMin3Min:
                case InorecRelayConfigurationMode.Pulse5m:
                    return GetTimerSelectedItem();
                case InorecRelayConfigurationMode.RelayNo:
                case InorecRelayConfigurationMode.RelayInactive:
                default:
                    // The constructor throws for these modes, so this branch only returns a value
                    // if the mode enumeration has members that are neither built nor read.
                    return InorecRelayConfigurationCanal.NoCanal;   
            }
        }

        /// <summary>
        /// gets the selected item for toggleswitch mode(as canal and associatedCommandModeChanel have not the same number of items, will decide which one to chose)
        /// </summary>
        private InorecRelayConfigurationCanal GetToggleSwitchSelectedItem()
        {
            // For a main index of 1 to 12, this returns the same member as the on/off and timer
            // readers. Only main index 0 has values of its own, taken from the command-output
            // index.
            switch(SelectedChannelIndex)
            {
                    // Main index 0 is the only position where the command-output list is
                    // populated, so only here does the second index select the result.
                    case 0:
                    switch (SelectedAssociatedCommandChannelIndex)
                    {
                        case 0:
                            return InorecRelayConfigurationCanal.ArmedOnOff;
                        case 1:
                            return InorecRelayConfigurationCanal.ArmedZone2OnOff;
                        case 2:
                            return InorecRelayConfigurationCanal.ArmedZone6OnOff;
                        case 3:
                            return InorecRelayConfigurationCanal.IntrusionAllGroups;
                        case 4:
                            return InorecRelayConfigurationCanal.IntrusionGroup4;
                        default:
                            // Command-output indices outside 0 to 4, for example a negative value,
                            // fall back to the output-0 member.
                            return InorecRelayConfigurationCanal.ArmedOnOff;
                    }
                    case 1:
                        return InorecRelayConfigurationCanal.IntrusionGroup6;
                    case 2:
                        return InorecRelayConfigurationCanal.IntrusionGroup7;
                    case 3:
                        return InorecRelayConfigurationCanal.IntrusionGroup8;
                    case 4:
                        return InorecRelayConfigurationCanal.PanicAlarm;
                    case 5:
                        return InorecRelayConfigurationCanal.PanicAlarmSilent;
                    case 6:
                        return InorecRelayConfigurationCanal.FireAlarmAllZones;
                    case 7:
                        return InorecRelayConfigurationCanal.SelfProtectionPhone;
                    case 8:
                        return InorecRelayConfigurationCanal.ActiveSelfProtectionAlarm;
                    case 9:
                        return InorecRelayConfigurationCanal.AlarmsAll;
                    case 10:
                        return InorecRelayConfigurationCanal.TechnicalAlarm;
                    case 11:
                        return InorecRelayConfigurationCanal.ProtectionToPersons;
                    case 12:
                        return InorecRelayConfigurationCanal.SelfMonitoring;
                // Indices without a case, such as a negative index, read as IntrusionGroup6, the
                // same member as index 1.
                default:
                        return InorecRelayConfigurationCanal.IntrusionGroup6;
            }
        }

        /// <summary>
        /// gets the selected item for Onoff mode(as canal and associatedCommandModeChanel have not the same number of items, will decide which one to chose)
        /// </summary>
        private InorecRelayConfigurationCanal GetOnOffSelectedItem()
        {
            // The channel is chosen by position alone; the label text in AvailableChannels is
            // never consulted. In on/off mode, starting with ArmedOnOff gives (0, 0) in
            // SetSelectedItem, and this reader returns NoCanal for (0, 0), so the read-back
            // differs from the start.
            switch (SelectedChannelIndex)
            {
                case 0:
                    switch (SelectedAssociatedCommandChannelIndex)
                    {
                        // NoCanal is the on/off member of group 0, so a relay that starts with
                        // NoCanal reads back unchanged and Validate stays disabled.
                        case 0:
                            return InorecRelayConfigurationCanal.NoCanal;
                        case 1:
                            return InorecRelayConfigurationCanal.ArmedZone1OnOff;
                        case 2:
                            return InorecRelayConfigurationCanal.ArmedZone5OnOff;
                        case 3:
                            return InorecRelayConfigurationCanal.ArmedAllZonesOnOff;
                        case 4:
                            return InorecRelayConfigurationCanal.IntrusionGroup3;
                        default:
                            return InorecRelayConfigurationCanal.NoCanal;
                    }
                case 1:
                    return InorecRelayConfigurationCanal.IntrusionGroup6;
                case 2:
                    return InorecRelayConfigurationCanal.IntrusionGroup7;
                case 3:
                    return InorecRelayConfigurationCanal.IntrusionGroup8;
                case 4:
                    return InorecRelayConfigurationCanal.PanicAlarm;
                case 5:
                    return InorecRelayConfigurationCanal.PanicAlarmSilent;
                case 6:
                    return InorecRelayConfigurationCanal.FireAlarmAllZones;
                case 7:
                    return InorecRelayConfigurationCanal.SelfProtectionPhone;
                case 8:
                    return InorecRelayConfigurationCanal.ActiveSelfProtectionAlarm;
                case 9:
                    return InorecRelayConfigurationCanal.AlarmsAll;
                case 10:
                    return InorecRelayConfigurationCanal.TechnicalAlarm;
                case 11:
                    return InorecRelayConfigurationCanal.ProtectionToPersons;
                case 12:
                    return InorecRelayConfigurationCanal.SelfMonitoring;
                // Main indices 13 and above cannot reach this point with the 13-label list,
                // because the setter clamps them to 0; negative indices can.
                default:
                    return InorecRelayConfigurationCanal.IntrusionGroup6;
            }
        }

        /// <summary>
        /// gets the selected item for Timer mode(as canal and associatedCommandModeChanel have not the same number of items, will decide which one to chose)
        /// </summary>
        private InorecRelayConfigurationCanal GetTimerSelectedItem()
        {
            // Covers all 38 positions of the timer/pulse label list. At main index 0 it returns
            // the timer member of each SetSelectedItem group, for example IntrusionGroup1 for
            // command output 3.
            switch (SelectedChannelIndex)
            {
                case 0:
                    switch (SelectedAssociatedCommandChannelIndex)
                    {
                        case 0:
                            return InorecRelayConfigurationCanal.ArmedPartial1OnOff;
                        case 1:
                            return InorecRelayConfigurationCanal.ArmedZone3OnOff;
                        case 2:
                            return InorecRelayConfigurationCanal.ArmedZone7OnOff;
                        case 3:
                            return InorecRelayConfigurationCanal.IntrusionGroup1;
                        case 4:
                            return InorecRelayConfigurationCanal.IntrusionGroup5;
                        default:
                            // Same fallback as output 0, the ArmedPartial1OnOff member.
                            return InorecRelayConfigurationCanal.ArmedPartial1OnOff;
                    }
                case 1:
                    return InorecRelayConfigurationCanal.IntrusionGroup6;
                case 2:
                    return InorecRelayConfigurationCanal.IntrusionGroup7;
                case 3:
                    return InorecRelayConfigurationCanal.IntrusionGroup8;
                case 4:
                    return InorecRelayConfigurationCanal.PanicAlarm;
                case 5:
                    return InorecRelayConfigurationCanal.PanicAlarmSilent;
                case 6:
                    return InorecRelayConfigurationCanal.FireAlarmAllZones;
                case 7:
                    return InorecRelayConfigurationCanal.SelfProtectionPhone;
                case 8:
                    return InorecRelayConfigurationCanal.ActiveSelfProtectionAlarm;
                case 9:
                    return InorecRelayConfigurationCanal.AlarmsAll;
                case 10:
                    return InorecRelayConfigurationCanal.TechnicalAlarm;
                case 11:
                    return InorecRelayConfigurationCanal.ProtectionToPersons;
                case 12:
                    return InorecRelayConfigurationCanal.SelfMonitoring;
                // Positions 13 to 37 exist only in this reader and the pulse reader, matching the
                // 38-label list built for these modes.
                case 13:
                    return InorecRelayConfigurationCanal.AnomalyPowerSupply;
                case 14:
                    return InorecRelayConfigurationCanal.SelfProtection;
                case 15:
                    return InorecRelayConfigurationCanal.Warning;
                case 16:
                    return InorecRelayConfigurationCanal.RetransmissionPlatform;
                case 17:
                    return InorecRelayConfigurationCanal.AutomaticConfirmed;
                case 18:
                    return InorecRelayConfigurationCanal.Dissuasion;
                case 19:
                    return InorecRelayConfigurationCanal.Prealarm;
                case 20:
                    return InorecRelayConfigurationCanal.Perimeter;
                case 21:
                    return InorecRelayConfigurationCanal.IntrusionAllZones;
                case 22:
                    return InorecRelayConfigurationCanal.IntrusionConfirmedAllZones;
                case 23:
                    return InorecRelayConfigurationCanal.IntrusionConfirmedZone1;
                case 24:
                    return InorecRelayConfigurationCanal.IntrusionConfirmedZone2;
                case 25:
                    return InorecRelayConfigurationCanal.IntrusionConfirmedZone3;
                case 26:
                    return InorecRelayConfigurationCanal.IntrusionConfirmedZone4;
                case 27:
                    return InorecRelayConfigurationCanal.IntrusionConfirmedZone5;
                case 28:
                    return InorecRelayConfigurationCanal.IntrusionConfirmedZone6;
                case 29:
                    return InorecRelayConfigurationCanal.IntrusionConfirmedZone7;
                case 30:
                    return InorecRelayConfigurationCanal.IntrusionConfirmedZone8;
                case 31:
                    return InorecRelayConfigurationCanal.SecurityProtectionActiveAlarm;
                case 32:
                    return InorecRelayConfigurationCanal.PersonalRestrictionAlarm;
                case 33:
                    return InorecRelayConfigurationCanal.Act_43ManAndMachine;
                case 34:
                    return InorecRelayConfigurationCanal.Act_44MessageIntegrityLoss;
                case 35:
                    return InorecRelayConfigurationCanal.Act_45PersonalRestrictionAlarmControl;
                case 36:
                    return InorecRelayConfigurationCanal.Act_46CommunicationInterfaceLoss;
                case 37:
                    return InorecRelayConfigurationCanal.Act_47ManAndMachineAndControl;
                // The default is the same IntrusionGroup6 member used by the other readers for an
                // index with no case.
                default:
                    return InorecRelayConfigurationCanal.IntrusionGroup6;
            }
        }


        /// <summary>
        /// gets the selected item for Pulse mode(as canal and associatedCommandModeChanel have not the same number of items, will decide which one to chose)
        /// (also need to take care of the device in Inorec 1502 we need to allow the new command channels)
        /// </summary>
        private InorecRelayConfigurationCanal GetPulseSelectedItem()
        {
            // An 'is' test on a null device yields false, so a missing device reads like a
            // non-1502 device. The flag only affects main index 0.
            bool isInorec1502 = m_InorecDevice is InorecDevice1502Bo;

            switch (SelectedChannelIndex)
            {
                // Non-1502 devices get the same members as GetTimerSelectedItem; 1502 devices get
                // the fourth member of each SetSelectedItem group instead.
                case 0:
                    switch (SelectedAssociatedCommandChannelIndex)
                    {
                        case 0:
                                if (!isInorec1502)
                                {
                                    return InorecRelayConfigurationCanal.ArmedPartial1OnOff;
                                }
                                return InorecRelayConfigurationCanal.ArmedPartial2OnOff;
                        case 1:
                                if (!isInorec1502)
                                {
                                    return InorecRelayConfigurationCanal.ArmedZone3OnOff;
                                }
                                return InorecRelayConfigurationCanal.ArmedZone4OnOff;
                        case 2:
                                if (!isInorec1502)
                                {
                                    return InorecRelayConfigurationCanal.ArmedZone7OnOff;
                                }
                                return InorecRelayConfigurationCanal.ArmedZone8OnOff;
                        case 3:
                                if (!isInorec1502)
                                {
                                    return InorecRelayConfigurationCanal.IntrusionGroup1;
                                }
                                return InorecRelayConfigurationCanal.IntrusionGroup2;
                        // With command output 4, a 1502 device yields Alarm, and other devices
                        // yield IntrusionGroup5.
                        case 4:
                                if (!isInorec1502)
                                {
                                    return InorecRelayConfigurationCanal.IntrusionGroup5;
                                }
                                return InorecRelayConfigurationCanal.Alarm;
                        // Out-of-range command-output indices fall back to the output-0 member for
                        // the device type.
                        default:
                                if (!isInorec1502)
                                {
                                    return InorecRelayConfigurationCanal.ArmedPartial1OnOff;
                                }
                                return InorecRelayConfigurationCanal.ArmedPartial2OnOff;
                    }
                // From main index 1 upward the device type makes no difference, and the mapping is
                // the same as in GetTimerSelectedItem.
                case 1:
                    return InorecRelayConfigurationCanal.IntrusionGroup6;
                case 2:
                    return InorecRelayConfigurationCanal.IntrusionGroup7;
                case 3:
                    return InorecRelayConfigurationCanal.IntrusionGroup8;
                case 4:
                    return InorecRelayConfigurationCanal.PanicAlarm;
                case 5:
                    return InorecRelayConfigurationCanal.PanicAlarmSilent;
                case 6:
                    return InorecRelayConfigurationCanal.FireAlarmAllZones;
                case 7:
                    return InorecRelayConfigurationCanal.SelfProtectionPhone;
                case 8:
                    return InorecRelayConfigurationCanal.ActiveSelfProtectionAlarm;
                case 9:
                    return InorecRelayConfigurationCanal.AlarmsAll;
                case 10:
                    return InorecRelayConfigurationCanal.TechnicalAlarm;
                case 11:
                    return InorecRelayConfigurationCanal.ProtectionToPersons;
                case 12:
                    return InorecRelayConfigurationCanal.SelfMonitoring;
                case 13:
                    return InorecRelayConfigurationCanal.AnomalyPowerSupply;
                case 14:
                    return InorecRelayConfigurationCanal.SelfProtection;
                case 15:
                    return InorecRelayConfigurationCanal.Warning;
                case 16:
                    return InorecRelayConfigurationCanal.RetransmissionPlatform;
                case 17:
                    return InorecRelayConfigurationCanal.AutomaticConfirmed;
                case 18:
                    return InorecRelayConfigurationCanal.Dissuasion;
                case 19:
                    return InorecRelayConfigurationCanal.Prealarm;
                case 20:
                    return InorecRelayConfigurationCanal.Perimeter;
                case 21:
                    return InorecRelayConfigurationCanal.IntrusionAllZones;
                case 22:
                    return InorecRelayConfigurationCanal.IntrusionConfirmedAllZones;
                case 23:
                    return InorecRelayConfigurationCanal.IntrusionConfirmedZone1;
                case 24:
                    return InorecRelayConfigurationCanal.IntrusionConfirmedZone2;
                case 25:
                    return InorecRelayConfigurationCanal.IntrusionConfirmedZone3;
                case 26:
                    return InorecRelayConfigurationCanal.IntrusionConfirmedZone4;
                case 27:
                    return InorecRelayConfigurationCanal.IntrusionConfirmedZone5;
                case 28:
                    return InorecRelayConfigurationCanal.IntrusionConfirmedZone6;
                case 29:
                    return InorecRelayConfigurationCanal.IntrusionConfirmedZone7;
                case 30:
                    return InorecRelayConfigurationCanal.IntrusionConfirmedZone8;
                case 31:
                    return InorecRelayConfigurationCanal.SecurityProtectionActiveAlarm;
                case 32:
                    return InorecRelayConfigurationCanal.PersonalRestrictionAlarm;
                case 33:
                    return InorecRelayConfigurationCanal.Act_43ManAndMachine;
                case 34:
                    return InorecRelayConfigurationCanal.Act_44MessageIntegrityLoss;
                case 35:
                    return InorecRelayConfigurationCanal.Act_45PersonalRestrictionAlarmControl;
                case 36:
                    return InorecRelayConfigurationCanal.Act_46CommunicationInterfaceLoss;
                case 37:
                    return InorecRelayConfigurationCanal.Act_47ManAndMachineAndControl;
                // Negative indices land here and read as IntrusionGroup6.
                default:
                    return InorecRelayConfigurationCanal.IntrusionGroup6;
            }
        }

        /// <summary>
        /// copies all the relevant combobox items into the associatedCommandItemsources lists (to use in the view)
        /// </summary>
        private void SetTimerAndPulseCollection()
        {
            // Always rebuilds from empty, so this list has 38 labels at positions 0 to 37, the
            // same range that SetSelectedItem and the timer and pulse readers use.
            AvailableChannels.Clear();
            AvailableChannels.Add(LocalizationStrings.Manual);
            AvailableChannels.Add(LocalizationStrings.ArmedOnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedPartial1OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedPartial2OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone1OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone2OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone3OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone4OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone5OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone6OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone7OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone8OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedAllZonesOnOff);
            AvailableChannels.Add(LocalizationStrings.Warning);
            AvailableChannels.Add(LocalizationStrings.Dissuasion);
            AvailableChannels.Add(LocalizationStrings.Prealarm);
            AvailableChannels.Add(LocalizationStrings.IntrusionAllGroups);
            AvailableChannels.Add(LocalizationStrings.IntrusionGroup1);
            AvailableChannels.Add(LocalizationStrings.IntrusionGroup2);
            AvailableChannels.Add(LocalizationStrings.IntrusionGroup3);
            AvailableChannels.Add(LocalizationStrings.IntrusionGroup4);
            AvailableChannels.Add(LocalizationStrings.IntrusionGroup5);
            AvailableChannels.Add(LocalizationStrings.IntrusionGroup6);
            AvailableChannels.Add(LocalizationStrings.IntrusionGroup7);
            AvailableChannels.Add(LocalizationStrings.IntrusionGroup8);
            AvailableChannels.Add(LocalizationStrings.PanicAlarm);
            AvailableChannels.Add(LocalizationStrings.PanicAlarmSilent);
            AvailableChannels.Add(LocalizationStrings.FireAlarmAllZones);
            AvailableChannels.Add(LocalizationStrings.SelfProtectionPhone);
            AvailableChannels.Add(LocalizationStrings.ActiveProtectionWarningCanal);
            AvailableChannels.Add(LocalizationStrings.AlarmsAll);
            AvailableChannels.Add(LocalizationStrings.TechnicalAlarm);
            AvailableChannels.Add(LocalizationStrings.ProtectionToPersons);
            AvailableChannels.Add(LocalizationStrings.SelfMonitoringDetails);
            AvailableChannels.Add(LocalizationStrings.AnomalyPowerSupply);
            AvailableChannels.Add(LocalizationStrings.SelfProtectionDetails);
            AvailableChannels.Add(LocalizationStrings.IntrusionAllZones);
            AvailableChannels.Add(LocalizationStrings.IntrusionConfirmedAllZones);
        }

        /// <summary>
        /// copies all the relevant combobox items into the associatedCommandItemsources lists (to use in the view)
        /// </summary>
        private void SetToggleSwitchCollection()
        {
            // Builds the first 13 labels of the timer/pulse list, so positions 0 to 12 line up
            // with the toggle-switch reader's cases.
            AvailableChannels.Clear();
            AvailableChannels.Add(LocalizationStrings.Manual);
            AvailableChannels.Add(LocalizationStrings.ArmedOnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedPartial1OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedPartial2OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone1OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone2OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone3OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone4OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone5OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone6OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone7OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone8OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedAllZonesOnOff);
        }

        /// <summary>
        /// copies all the relevant combobox items into the associatedCommandItemsources lists (to use in the view)
        /// </summary>
        private void SetOnOffCollection()
        {
            // Has the same 13 labels as the toggle-switch list. The two modes differ only in which
            // members GetOnOffSelectedItem and GetToggleSwitchSelectedItem return.
            AvailableChannels.Clear();
            AvailableChannels.Add(LocalizationStrings.Manual);
            AvailableChannels.Add(LocalizationStrings.ArmedOnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedPartial1OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedPartial2OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone1OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone2OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone3OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone4OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone5OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone6OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone7OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedZone8OnOff);
            AvailableChannels.Add(LocalizationStrings.ArmedAllZonesOnOff);
        }

        /// <summary>
        /// enables/disables the associated channel according to selected channel index
        /// </summary>
        private void RefreshAssociatedCommandChannels()
        {
            // The list is emptied first, so a non-zero main index, or a mode without outputs,
            // leaves it empty.
            AssociatedCommandChannel.Clear();

            switch (m_CurrentMode)
            {
                case InorecRelayConfigurationMode.RelayOnOff:
                case InorecRelayConfigurationMode.RelayToggleSwitch:
                case InorecRelayConfigurationMode.Pulse3s:
                case InorecRelayConfigurationMode.Pulse5s:
                case InorecRelayConfigurationMode.RelayMin10S:
                case InorecRelayConfigurationMode.Pulse30s:
                case InorecRelayConfigurationMode.Pulse1m:
                case InorecRelayConfigurationMode.RelayMin3Min:
                case InorecRelayConfigurationMode.Pulse5m:
                    // Reads the field directly. When called from the SelectedChannelIndex setter,
                    // the field already holds the new, clamped index.
                    if (m_SelectedChannelIndex == 0)
                    {
                        // The entries come from SystemCommandResources in a fixed order of five,
                        // which gives the command-output indices 0 to 4 read by the nested
                        // switches.
                        AssociatedCommandChannel.Add(SystemCommandResources.LightReceptorCommandNode);
                        AssociatedCommandChannel.Add(SystemCommandResources.Relay1ReceptorCommandNode);
                        AssociatedCommandChannel.Add(SystemCommandResources.Relay2ReceptorCommandNode);
                        AssociatedCommandChannel.Add(SystemCommandResources.Relay3ReceptorCommandNode);
                        AssociatedCommandChannel.Add(SystemCommandResources.Relay4ReceptorCommandNode);
                        // The combo box is shown exactly when it has entries, so its visibility
                        // and its contents stay in step.
                        AssociatedCommandChannelVisible = true;
                    }
                    else
                    {
                        // Hides the combo box when the main index is not 0. The readers ignore the
                        // command-output index in that case anyway.
                        AssociatedCommandChannelVisible = false;
                    }
                    break;
                case InorecRelayConfigurationMode.RelayNo:
                case InorecRelayConfigurationMode.RelayInactive:
                default:
                    // The constructor calls this before UpdateCollectionWithSelectedMode throws
                    // for these modes, so this branch only runs during that construction.
                    AssociatedCommandChannelVisible = false;
                    break;
            }

            // Goes through the setter, so with a non-zero previous value it notifies and
            // re-evaluates Validate; with 0 already stored nothing is raised.
            SelectedAssociatedCommandChannelIndex = 0;
        }

        #endregion Private Methods

        #region Command Methods

        /// <summary>
        /// Cancel command
        /// </summary>
        private void OnCancelCommand()
        {
            // Closes the dialog with a Cancel result, using the base class's DialogService and
            // this view model's UniqueId. The indices are left as they are.
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Cancel);
        }

        /// <summary>
        /// Method to check whether the Validate command may be invoked
        /// </summary>
        private bool CanValidateCommand()
        {
            // Validate is enabled while the recomputed channel differs from the one passed to the
            // constructor. Moving back to the original pair of indices disables it again.
            return !(SelectedChannelItem == m_OriginalChannel);
        }

        /// <summary>
        /// method to invoke when the Validate button is clicked.
        /// </summary>
        private void OnValidateCommand()
        {
            // Closes the dialog with an Ok result. The choice itself is not written anywhere here;
            // it stays in the two indices and is read through SelectedChannelItem.
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Ok);
        }

        #endregion Command Methods
    }
}
