/*
 * Drives the configuration view for one command device of an alarm system, and also a printable
 * copy of that view. Navigation or SetAsPrintableViewModel stores the device's address, reference
 * code and index. Initialize then fetches the device from the configuration service, works out the
 * Loading state and builds the child view models, adding parameter tabs only for a
 * CommandDevice601Bo. Children report edits through ValueChanged into OnValueChanged, which marks
 * the view edited and publishes a device-updated event. An inhibition-state change for the same
 * command tears the children down and rebuilds them on the UI thread, and Cleanup releases the
 * children and the alarm system subscription.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Command.ViewModels
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Collections;

    using Microsoft.Practices.Unity;

    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Command;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Infrastructure.Delegates;
    using Braroren.Security.TwinLoad.Infrastructure.Enums;
    using Braroren.Security.TwinLoad.Infrastructure.EventArgs;
    using Braroren.Security.TwinLoad.Infrastructure.EventArgs.HandBadge;
    using Braroren.Security.TwinLoad.Infrastructure.Events;
    using Braroren.Security.TwinLoad.Infrastructure.Events.HandBadge;
    using Braroren.Security.TwinLoad.Localization;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels.Report.InstallationSummary;

    #endregion

    /// <summary>
    /// Works as a view in two modes: normal navigation, which loads the device asynchronously
    /// through the loading service, and printing, which fetches or consults the device directly. In
    /// printing mode the hand badge summaries are also filled.
    /// </summary>
    public class CommandViewModel : CommonDeviceGenericViewModel
    {
        #region Fields

        /// <summary>
        /// Takes the device load in OnNavigatedTo and calls back into Initialize when the load
        /// completes.
        /// </summary>
        private ILoadingService m_LoadingService;

        /// <summary>
        /// Gives the device and the current alarm system. Initialize, the print path and the
        /// inhibition rebuild all read from it.
        /// </summary>
        private IConfigurationService m_ConfigurationService;
        /// <summary>
        /// Is null until Initialize finds a command device. OnValueChanged and the inhibition
        /// handlers compare against it, so they do nothing for other devices before it is set.
        /// </summary>
        private ICommandDeviceBo m_CurrentCommand;
        /// <summary>
        /// Is kept so that Cleanup can unsubscribe from the same instance that OnNavigatedTo
        /// subscribed to.
        /// </summary>
        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;
        private LoadingDevice m_Loading;

        private CommandInformationsViewModel m_CommandInformations;
        private CommandStatusViewModel m_CommandStatus;
        private CommandMainGeneralViewModel m_CommandMainGeneral;
        private CommandCodesViewModel m_CommandCodes;
        private CommandFunctionKeysViewModel m_CommandFunctionKeys;

        private string m_DeviceNumber;
        private bool m_DisplayParameterTabs;
        private bool m_CommandFunctionKeysIsVisible;
        private bool m_HasHandBadges;

        #endregion

        #region Properties

        public CommandInformationsViewModel CommandInformations
        {
            get
            {
                return m_CommandInformations;
            }

            set
            {
                if (m_CommandInformations != value)
                {
                    m_CommandInformations = value;
                    RaisePropertyChanged(() => CommandInformations);
                }
            }
        }

        public CommandStatusViewModel CommandStatus
        {
            get
            {
                return m_CommandStatus;
            }

            set
            {
                if (m_CommandStatus != value)
                {
                    m_CommandStatus = value;
                    RaisePropertyChanged(() => CommandStatus);
                }
            }
        }

        public CommandMainGeneralViewModel CommandMainGeneral
        {
            get
            {
                return m_CommandMainGeneral;
            }

            set
            {
                if (m_CommandMainGeneral != value)
                {
                    m_CommandMainGeneral = value;
                    RaisePropertyChanged(() => CommandMainGeneral);
                }
            }
        }

        public CommandCodesViewModel CommandCodes
        {
            get
            {
                return m_CommandCodes;
            }

            set
            {
                if (m_CommandCodes != value)
                {
                    m_CommandCodes = value;
                    RaisePropertyChanged(() => CommandCodes);
                }
            }
        }

        public CommandFunctionKeysViewModel CommandFunctionKeys
        {
            get
            {
                return m_CommandFunctionKeys;
            }

            set
            {
                if (m_CommandFunctionKeys != value)
                {
                    m_CommandFunctionKeys = value;
                    RaisePropertyChanged(() => CommandFunctionKeys);
                }
            }
        }

        /// <summary>
        /// Is set by Initialize from two facts: whether the command is loaded, and whether it is
        /// the old CommandDevice000Bo model. Error means the device was found but could not be cast
        /// to the expected types.
        /// </summary>
        public LoadingDevice Loading
        {
            get
            {
                return m_Loading;
            }

            set
            {
                if (m_Loading != value)
                {
                    m_Loading = value;
                    RaisePropertyChanged(() => Loading);
                }
            }
        }

        /// <summary>
        /// Is filled only on the print path, as the one-based device index in text form.
        /// </summary>
        public string DeviceNumber
        {
            get
            {
                return m_DeviceNumber;
            }

            set
            {
                if (m_DeviceNumber != value)
                {
                    m_DeviceNumber = value;
                    RaisePropertyChanged(() => DeviceNumber);
                }
            }
        }

        /// <summary>
        /// Becomes true only for a CommandDevice601Bo. It is never reset to false in this class.
        /// </summary>
        public bool DisplayParameterTabs
        {
            get
            {
                return m_DisplayParameterTabs;
            }

            set
            {
                if (m_DisplayParameterTabs != value)
                {
                    m_DisplayParameterTabs = value;
                    RaisePropertyChanged(() => DisplayParameterTabs);
                }
            }
        }

        /// <summary>
        /// Is true when at least one of the eight function-key parameters is not NotVisible. It
        /// decides whether the function-key tab is created.
        /// </summary>
        public bool CommandFunctionKeysIsVisible
        {
            get
            {
                return m_CommandFunctionKeysIsVisible;
            }

            set
            {
                if (m_CommandFunctionKeysIsVisible != value)
                {
                    m_CommandFunctionKeysIsVisible = value;
                    RaisePropertyChanged(() => CommandFunctionKeysIsVisible);
                }
            }
        }

        /// <summary>
        /// Is set to true only when printing finds at least one hand badge service code. Initialize
        /// never sets it back to false.
        /// </summary>
        public bool HasHandBadges
        {
            get
            {
                return m_HasHandBadges;
            }

            set
            {
                if (m_HasHandBadges != value)
                {
                    m_HasHandBadges = value;
                    RaisePropertyChanged(() => HasHandBadges);
                }
            }
        }

        /// <summary>
        /// Starts as an empty ObservableCollection, so bindings can see the additions. It is
        /// cleared and refilled only on the print path.
        /// </summary>
        public IList<HandBadgeSummaryViewModel> HandBadgeSummaryContexts { get; private set; }

        #endregion

        #region Constructors

        public CommandViewModel(ILoadingService loadingService, IConfigurationService configurationService)
        {
            // Each dependency is logged before the exception is thrown, so a failed container
            // resolution still leaves a trace in the log.
            if (loadingService == null)
            {
                string message = string.Concat(GetType().Name, " - Constructor - The parameter 'loadingService' is null.");
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("loadingService", "The parameter 'loadingService' is null");
            }

            m_LoadingService = loadingService;

            if (configurationService == null)
            {
                string message = string.Concat(GetType().Name, " - Constructor - The parameter 'configurationService' is null.");
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }

            m_ConfigurationService = configurationService;

            // Starts at None, which lets the end of Initialize tell "no state decided yet" apart
            // from a decided state and map the former to NotLoaded.
            Loading = LoadingDevice.None;
            HandBadgeSummaryContexts = new ObservableCollection<HandBadgeSummaryViewModel>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The base navigation runs first. The device is then identified from the query parameters
        /// that ReloadInformationDevice writes. Convert.ToInt32 returns 0 for a missing (null)
        /// parameter and throws FormatException for non-numeric text.
        /// </summary>
        public override void OnNavigatedTo(Microsoft.Practices.Prism.Regions.NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            if (navigationContext != null)
            {
                m_AddressInovaSelected = navigationContext.Parameters["addressinova"];
                string codeRef = navigationContext.Parameters["devicerefcode"];
                string deviceIndex = navigationContext.Parameters["deviceindex"];

                m_DeviceRefCodeSelected = Convert.ToInt32(codeRef);
                m_DeviceIndexSelected = Convert.ToInt32(deviceIndex);

                // Subscribes before starting the load, so inhibition changes that arrive while the
                // device loads still reach OnDeviceInhibitionStateChanged.
                m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

                if (m_CurrentAlarmSystem != null)
                {
                    m_CurrentAlarmSystem.DeviceInhibitionStateChanged += OnDeviceInhibitionStateChanged;
                }

                if (m_LoadingService != null)
                {
                    // The load is asynchronous; Initialize runs only in the completion callback,
                    // and never in print mode from here.
                    m_LoadingService.LoadDevice(TypeDevice.Command, m_AddressInovaSelected, m_DeviceRefCodeSelected, m_DeviceIndexSelected, () => { Initialize(isPrinting: false); });
                }
            }
        }

        /// <summary>
        /// Responds only to requests for this command: same device type and same index as the
        /// loaded device. With unsaved edits, ManageModifications runs first and the inhibition
        /// command is re-published from its callback. Without edits it is re-published at once. The
        /// callback publishes the same arguments whatever value saveBeforeInhibiting carries.
        /// </summary>
        protected override void OnDeviceRequestInhibitionEvent(SendInhibitionCommandEventArgs args)
        {
            if (args.DeviceType == TypeDevice.Command && m_CurrentCommand != null && m_CurrentCommand.DeviceIndex == args.DeviceIndex)
            {
                if (IsEdited)
                {
                    ManageModifications((saveBeforeInhibiting) =>
                    {
                        this.EventAggregator.GetEvent<SendInhibitionCommandEvent>().Publish(new SendInhibitionCommandEventArgs(args.DeviceType, args.DeviceNumber, args.DeviceIndex, args.InhibitionState));
                    });
                }
                else
                {
                    this.EventAggregator.GetEvent<SendInhibitionCommandEvent>().Publish(new SendInhibitionCommandEventArgs(args.DeviceType, args.DeviceNumber, args.DeviceIndex, args.InhibitionState));
                }
            }
        }

        /// <summary>
        /// Can be raised off the UI thread, so the rebuild is marshalled to it. The children are
        /// cleaned first so that their ValueChanged handlers and tabs are removed before Initialize
        /// adds new ones.
        /// </summary>
        private void OnDeviceInhibitionStateChanged(TypeDevice deviceType, int deviceIndex)
        {
            if (m_CurrentCommand != null && m_CurrentCommand.DeviceIndex == deviceIndex && deviceType == TypeDevice.Command)
            {
                Braroren.Security.TwinLoad.Helpers.Threading.ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    CleanupViewModelChilds();
                    Initialize(isPrinting: false);
                });
            }
        }

        /// <summary>
        /// Runs after an asynchronous load, after an inhibition change, or once for printing.
        /// Loading is derived from two flags. For example, Loaded true on a CommandDevice000Bo
        /// gives DeviceOldLoaded, and Loaded false on any other command gives NotLoaded. If no
        /// device is found, Loading stays unchanged here and the final block maps None to
        /// NotLoaded.
        /// </summary>
        private void Initialize(bool isPrinting)
        {
            var command = m_ConfigurationService != null ?
                            m_ConfigurationService.GetDevice(m_AddressInovaSelected, TypeDevice.Command) : null;

            if (command != null)
            {
                m_CurrentCommand = command as ICommandDeviceBo;
                m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

                if (m_CurrentCommand != null && m_CurrentAlarmSystem != null)
                {
                    // The old 000 model gets its own Loading values, and the tabs below need the
                    // 601 type.
                    bool isNotCommand000 = !(m_CurrentCommand is CommandDevice000Bo);

                    if (m_CurrentCommand.Loaded && isNotCommand000)
                    {
                        Loading = LoadingDevice.Loaded;
                    }
                    else if (m_CurrentCommand.Loaded && isNotCommand000 == false)
                    {
                        Loading = LoadingDevice.DeviceOldLoaded;
                    }
                    else if (m_CurrentCommand.Loaded == false && isNotCommand000)
                    {
                        Loading = LoadingDevice.NotLoaded;
                    }
                    else if (m_CurrentCommand.Loaded == false && isNotCommand000 == false)
                    {
                        Loading = LoadingDevice.DeviceOldNotLoaded;
                    }

                    DeviceName = m_CurrentCommand.Name;

                    // Each child is resolved fresh from the container on every call, so a rebuild
                    // replaces the previous instances through the property setters.
                    CommandInformations = BrarorenViewModelBase.Container.Resolve<CommandInformationsViewModel>();
                    CommandInformations.Initialize(m_CurrentCommand, m_AddressInovaSelected);
                    CommandInformations.ValueChanged += OnValueChanged;

                    CommandStatus = BrarorenViewModelBase.Container.Resolve<CommandStatusViewModel>();
                    // The status child receives isPrinting and has no ValueChanged subscription,
                    // so it never marks the view as edited.
                    CommandStatus.Initialize(m_CurrentAlarmSystem, m_CurrentCommand, isPrinting);

                    CommandDevice601Bo command601 = m_CurrentCommand as CommandDevice601Bo;

                    if (command601 != null && m_CurrentAlarmSystem != null)
                    {
                        DisplayParameterTabs = true;

                        // The || operator stops at the first visible key. Key1 being visible skips
                        // the other seven checks.
                        CommandFunctionKeysIsVisible = GetIsFunctionKeyConfigurationVisible(NumberFunctionKeyExtended.Key1, command601) ||
                                                       GetIsFunctionKeyConfigurationVisible(NumberFunctionKeyExtended.Key2, command601) ||
                                                       GetIsFunctionKeyConfigurationVisible(NumberFunctionKeyExtended.Key3, command601) ||
                                                       GetIsFunctionKeyConfigurationVisible(NumberFunctionKeyExtended.Key4, command601) ||
                                                       GetIsFunctionKeyConfigurationVisible(NumberFunctionKeyExtended.Key5, command601) ||
                                                       GetIsFunctionKeyConfigurationVisible(NumberFunctionKeyExtended.Key6, command601) ||
                                                       GetIsFunctionKeyConfigurationVisible(NumberFunctionKeyExtended.Key7, command601) ||
                                                       GetIsFunctionKeyConfigurationVisible(NumberFunctionKeyExtended.Key8, command601);

                        // The hand badge loaded event is published only for the interactive view.
                        // A printable copy stays silent so that listeners are not triggered by a
                        // report.
                        if (!isPrinting)
                        {
                            EventAggregator.GetEvent<HandBadgeDeviceLoadedEvent>()
                                           .Publish(new HandBadgeDeviceLoadedEventArgs(command601.AddressInova, TypeDevice.Command));
                        }

                        CommandMainGeneral = BrarorenViewModelBase.Container.Resolve<CommandMainGeneralViewModel>();
                        CommandMainGeneral.Initialize(m_CurrentAlarmSystem, command601);
                        CommandMainGeneral.ValueChanged += OnValueChanged;
                        // The tab order is fixed: general, codes, then function keys when visible.
                        Tabs.Add(CommandMainGeneral);

                        CommandCodes = BrarorenViewModelBase.Container.Resolve<CommandCodesViewModel>();
                        CommandCodes.Initialize(m_CurrentAlarmSystem, command601);
                        CommandCodes.ValueChanged += OnValueChanged;
                        Tabs.Add(CommandCodes);

                        if (CommandFunctionKeysIsVisible)
                        {
                            CommandFunctionKeys = BrarorenViewModelBase.Container.Resolve<CommandFunctionKeysViewModel>();
                            CommandFunctionKeys.Initialize(m_CurrentAlarmSystem, command601);
                            CommandFunctionKeys.ValueChanged += OnValueChanged;
                            Tabs.Add(CommandFunctionKeys);
                        }

                        // Only in print mode, hand badge summaries are built from service codes
                        // flagged HandBadge that have a non-empty code. Clearing first means a
                        // second build does not duplicate entries.
                        if (command601 != null && isPrinting)
                        {
                            HandBadgeSummaryContexts.Clear();

                            var deviceServiceCodes = command601 as IDeviceWithServiceCodes;

                            // ToList fixes the filtered set, so Any and the loop below read the
                            // same codes.
                            var handBadgeServiceCodes = deviceServiceCodes.GetServiceCodes().Where(x => x.HandBadge && !string.IsNullOrEmpty(x.Code)).ToList();

                            if (handBadgeServiceCodes.Any())
                            {
                                HasHandBadges = true;
                            }

                            foreach (var serviceCode in handBadgeServiceCodes)
                            {
                                var handBadgeSummary = BrarorenViewModelBase.Container.Resolve<HandBadgeSummaryViewModel>();
                                handBadgeSummary.Initialize(deviceServiceCodes, serviceCode);
                                HandBadgeSummaryContexts.Add(handBadgeSummary);
                            }
                        }
                    }
                }
                else
                {
                    // A device was returned but is not an ICommandDeviceBo, or there is no current
                    // alarm system.
                    Loading = LoadingDevice.Error;
                }
            }

            // Runs for a missing device as well as an unloaded one. It makes sure Loading leaves
            // None and refreshes the "information not updated" text. A decided state such as Error
            // or DeviceOldNotLoaded is kept.
            if (command == null || command.Loaded == false)
            {
                if (Loading == LoadingDevice.None)
                {
                    Loading = LoadingDevice.NotLoaded;
                }

                OnCultureInfoChangedEvent(CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Returns false when the command is null. Any visibility other than NotVisible counts as
        /// visible. An enum value outside Key1 to Key8 leaves isNotVisible true, so the result is
        /// false.
        /// </summary>
        private bool GetIsFunctionKeyConfigurationVisible(NumberFunctionKeyExtended functionKey, CommandDevice601Bo command)
        {
            bool isVisible = false;

            if (command != null)
            {
                bool isNotVisible = true;

                switch (functionKey)
                {
                    case NumberFunctionKeyExtended.Key1:
                        isNotVisible = command.GetParameterVisibility(x => x.FunctionKeyConfiguration1) == ParameterVisibility.NotVisible;
                        break;
                    case NumberFunctionKeyExtended.Key2:
                        isNotVisible = command.GetParameterVisibility(x => x.FunctionKeyConfiguration2) == ParameterVisibility.NotVisible;
                        break;
                    case NumberFunctionKeyExtended.Key3:
                        isNotVisible = command.GetParameterVisibility(x => x.FunctionKeyConfiguration3) == ParameterVisibility.NotVisible;
                        break;
                    case NumberFunctionKeyExtended.Key4:
                        isNotVisible = command.GetParameterVisibility(x => x.FunctionKeyConfiguration4) == ParameterVisibility.NotVisible;
                        break;
                    case NumberFunctionKeyExtended.Key5:
                        isNotVisible = command.GetParameterVisibility(x => x.FunctionKeyConfiguration5) == ParameterVisibility.NotVisible;
                        break;
                    case NumberFunctionKeyExtended.Key6:
                        isNotVisible = command.GetParameterVisibility(x => x.FunctionKeyConfiguration6) == ParameterVisibility.NotVisible;
                        break;
                    case NumberFunctionKeyExtended.Key7:
                        isNotVisible = command.GetParameterVisibility(x => x.FunctionKeyConfiguration7) == ParameterVisibility.NotVisible;
                        break;
                    case NumberFunctionKeyExtended.Key8:
                        isNotVisible = command.GetParameterVisibility(x => x.FunctionKeyConfiguration8) == ParameterVisibility.NotVisible;
                        break;
                }

                isVisible = !isNotVisible;
            }

            return isVisible;
        }

        /// <summary>
        /// Is subscribed only after m_CurrentCommand is set in Initialize. The published tuple
        /// holds the device type as an int together with its address, which identifies the device
        /// to listeners. Any child edit also sets IsEdited, which OnDeviceRequestInhibitionEvent
        /// checks.
        /// </summary>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            this.EventAggregator.GetEvent<DeviceUpdatedEvent>().Publish(Tuple.Create((int)m_CurrentCommand.Type, m_CurrentCommand.AddressInova));

            IsEdited = true;
        }

        /// <summary>
        /// Formats the last login with the "F" pattern (full date and time) in the current culture
        /// rather than the passed cultureInfo. When no command has been loaded, a localized
        /// not-loaded text is used instead. The result is put into the localized
        /// InformationNotUpdated template.
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            string informationUpdated =
                m_CurrentCommand != null
                    ? string.Format(CultureInfo.CurrentCulture, "{0:F}", m_CurrentCommand.DateLastLogin)
                    : LocalizationStrings.CommandNotLoaded;

            InformationNotUpdated = string.Format(LocalizationStrings.InformationNotUpdated, informationUpdated);
        }

        /// <summary>
        /// Builds the same query that OnNavigatedTo reads and re-navigates, so the device is loaded
        /// again. For example, address "12", reference code 5 and index 0 give
        /// CommandView?addressinova=12&amp;devicerefcode=5&amp;deviceindex=0.
        /// </summary>
        protected override void ReloadInformationDevice()
        {
            var navigationUri =
                string.Format(
                    CultureInfo.CurrentCulture,
                    "CommandView?addressinova={0}&devicerefcode={1}&deviceindex={2}",
                    m_AddressInovaSelected,
                    m_DeviceRefCodeSelected,
                    m_DeviceIndexSelected);

            SendRelativeNavigationRequest("MainConfigurationRegion", navigationUri);
        }

        /// <summary>
        /// The inhibition handler is detached from the stored alarm system instance. Without this,
        /// the alarm system would keep this view model alive and rebuild it after the view is gone.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            CleanupViewModelChilds();

            if (m_CurrentAlarmSystem != null)
            {
                m_CurrentAlarmSystem.DeviceInhibitionStateChanged -= OnDeviceInhibitionStateChanged;
            }
        }

        /// <summary>
        /// Removing ValueChanged handlers and tabs before each child's Cleanup keeps a dead child
        /// from marking the view edited. CommandCodes and CommandFunctionKeys are nulled. The other
        /// three keep their references until Initialize replaces them. Handler removal is harmless
        /// when no handler was attached.
        /// </summary>
        private void CleanupViewModelChilds()
        {
            if (CommandInformations != null)
            {
                CommandInformations.ValueChanged -= OnValueChanged;
                CommandInformations.Cleanup();
            }

            if (CommandStatus != null)
            {
                CommandStatus.Cleanup();
            }

            if (CommandMainGeneral != null)
            {
                CommandMainGeneral.ValueChanged -= OnValueChanged;
                Tabs.Remove(CommandMainGeneral);
                CommandMainGeneral.Cleanup();
            }

            if (CommandCodes != null)
            {
                CommandCodes.ValueChanged -= OnValueChanged;
                Tabs.Remove(CommandCodes);
                CommandCodes.Cleanup();
                CommandCodes = null;
            }

            if (CommandFunctionKeys != null)
            {
                CommandFunctionKeys.ValueChanged -= OnValueChanged;
                Tabs.Remove(CommandFunctionKeys);
                CommandFunctionKeys.Cleanup();
                CommandFunctionKeys = null;
            }
        }

        /// <summary>
        /// Runs once per instance; later calls do nothing because IsPrinting is set at the end. The
        /// dictionary must contain all three keys, or the indexer throws KeyNotFoundException.
        /// </summary>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            if (this.IsPrinting == false)
            {
                m_AddressInovaSelected = parameters["addressinova"];
                string codeRef = parameters["devicerefcode"];
                string deviceIndex = parameters["deviceindex"];

                m_DeviceRefCodeSelected = Convert.ToInt32(codeRef);
                m_DeviceIndexSelected = Convert.ToInt32(deviceIndex);

                m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

                var command = m_ConfigurationService != null ? m_ConfigurationService.GetDevice(m_AddressInovaSelected, TypeDevice.Command) : null;

                // The printable path cannot wait for the asynchronous loading service, so a device
                // that is not yet known is requested directly before Initialize reads it.
                if (command == null && m_ConfigurationService != null)
                {
                    m_ConfigurationService.ConsultDevice(m_AddressInovaSelected, m_DeviceRefCodeSelected, m_DeviceIndexSelected, TypeDevice.Command);
                }

                Initialize(isPrinting: true);

                // The index is zero-based and the displayed number is one-based: index 0 is shown
                // as "1".
                this.DeviceNumber = (m_DeviceIndexSelected + 1).ToString(CultureInfo.InvariantCulture);

                if (m_CurrentAlarmSystem != null)
                {
                    // Overrides the name set by Initialize with the alarm system's name for this
                    // index. When that name is empty, it falls back to the localized word for
                    // command followed by the number, for example "Command 1".
                    this.DeviceName = m_CurrentAlarmSystem.GetNameCommand(m_DeviceIndexSelected);

                    if (string.IsNullOrEmpty(this.DeviceName))
                    {
                        this.DeviceName = LocalizationStrings.Command + " " + this.DeviceNumber.ToString(CultureInfo.InvariantCulture);
                    }
                }

                this.IsPrinting = true;
            }
        }

        #endregion
    }
}
