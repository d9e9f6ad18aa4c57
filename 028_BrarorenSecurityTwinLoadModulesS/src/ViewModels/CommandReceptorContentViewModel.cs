/*
 * Backs the receptor commands part of the system command page: it lists the command tags of one
 * installation and command device type, and lets the user add, edit, delete and fire them.
 * Navigation supplies the installation id and device type. Initialize then reads the connection
 * state, and InitializeTags rebuilds ReceptorCommands from two sources: command devices stored for
 * the matching channels, and tags generated from the relay configuration of each learned
 * transceiver of the current alarm system. The merged list is sorted by channel, then command
 * group, then tag name. Add and edit open a module dialog whose Ok result reloads the tags, delete
 * asks for confirmation first, and a culture change also reloads the tags.
 */
using Braroren.Security.TwinLoad.Localization;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Inorec;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.Inorec;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Inorec;
using Braroren.Security.TwinLoad.Modules.SystemCommand.Models;
using Braroren.Security.TwinLoad.Modules.SystemCommand.Services;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Microsoft.Practices.Unity;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using System.Globalization;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.ViewModels
{
    /// <summary>
    /// The view model for the part of the page CommandReceptorContent.
    /// </summary>
    public class CommandReceptorContentViewModel : EditableBrarorenViewModelBase
    {
        #region Constants
        #endregion

        #region Fields
        /// <summary>
        /// Command device type taken from the navigation parameters; it selects which channels
        /// InitializeTags loads.
        /// </summary>
        private TypeCommandDevice m_TypeCommandDevice;
        private TypeCommandChannel m_TypeCommandChannel;

        private DelegateCommand m_AddReceptorCommandsTagsCommand;
        private DelegateCommand<CommandTagViewModel> m_RemoveReceptorCommandsTagsCommand;
        /// <summary>
        /// Installation id taken from the navigation parameters; it stays Guid.Empty until
        /// OnNavigatedTo parses one, and it is reused in every navigation string built for the
        /// dialogs.
        /// </summary>
        private Guid m_InstallationId;
        private ICommandChannelService m_CommandChannelService;
        private ICommandDeviceService m_CommandDeviceService;
        private CommandChannelBo m_CommandChannel;
        private ICommunicationService m_CommunicationService;
        private IConfigurationService m_ConfigurationService;
        /// <summary>
        /// Cached result of CheckIfIsConnectedMode; it is refreshed only in Initialize, so
        /// CanAddReceptorCommandsTagCommand reports the state seen at the last navigation.
        /// </summary>
        private bool m_IsConnectedMode;
        private ILaunchingCommandService m_LaunchingCommandService;
        private DelegateCommand<CommandTagViewModel> m_LaunchRunCommand;
        private DelegateCommand<CommandTagViewModel> m_LaunchStopCommand;
        private DelegateCommand<CommandTagViewModel> m_LaunchPulseCommand;
        private DelegateCommand<CommandTagViewModel> m_LaunchSteppingSwitchCommand;
        private DelegateCommand<CommandTagViewModel> m_LaunchTimerCommand;
        /// <summary>
        /// Alarm system read once in the constructor; InitializeInorecTags uses this captured
        /// reference and generates no transceiver tags when it is null or not an
        /// IAlarmSystemDeviceBo.
        /// </summary>
        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;
        private DelegateCommand<CommandTagViewModel> m_EditReceptorCommandsTagsCommand;
        /// <summary>
        /// Kept so Cleanup can unsubscribe the culture handler registered in the constructor.
        /// </summary>
        private SubscriptionToken m_LanguageChangedToken;
        #endregion

        #region Properties
        /// <summary>
        /// The collection of tags for commands receptor.
        /// </summary>
        public ObservableCollection<CommandTagViewModel> ReceptorCommands
        {
            // InitializeTags clears and refills this same instance rather than assigning a new
            // one, so a view bound to it sees the changes through the collection's notifications.
            get;
            set;
        }
        #endregion

        #region Commands

        /// <summary>
        /// Command to add a new command instance.
        /// </summary>
        public DelegateCommand AddReceptorCommandsTagsCommand
        {
            // Created lazily on first access and then reused. Its CanExecute follows
            // m_IsConnectedMode, which is why Initialize raises CanExecuteChanged after updating
            // that field.
            get
            {
                if (m_AddReceptorCommandsTagsCommand == null)
                {
                    m_AddReceptorCommandsTagsCommand = new DelegateCommand(OnAddReceptorCommandsTagsCommand, CanAddReceptorCommandsTagCommand);
                }
                return m_AddReceptorCommandsTagsCommand;
            }
        }

        /// <summary>
        /// Command to delete a commands tags command multi state.
        /// </summary>
        public DelegateCommand<CommandTagViewModel> RemoveReceptorCommandsTagsCommand
        {
            get
            {
                // Its CanExecute only checks that ReceptorCommands is not empty; the handler then
                // checks that the given tag is actually in the list.
                if (m_RemoveReceptorCommandsTagsCommand == null)
                {
                    m_RemoveReceptorCommandsTagsCommand = new DelegateCommand<CommandTagViewModel>(OnRemoveReceptorCommandsTagsCommand, CanRemoveReceptorCommandsTagsCommand);
                }
                return m_RemoveReceptorCommandsTagsCommand;
            }
        }


        /// <summary>
        /// Command to launch a command run.
        /// </summary>
        public DelegateCommand<CommandTagViewModel> LaunchRunCommand
        {
            get
            {
                // The launch commands are built without a CanExecute delegate, so they stay
                // enabled; each handler ignores a null tag or a tag without a channel.
                if (m_LaunchRunCommand == null)
                {
                    m_LaunchRunCommand = new DelegateCommand<CommandTagViewModel>(OnLaunchRunCommand);
                }
                return m_LaunchRunCommand;
            }
        }


        /// <summary>
        /// Command to launch a command stop.
        /// </summary>
        public DelegateCommand<CommandTagViewModel> LaunchStopCommand
        {
            get
            {
                if (m_LaunchStopCommand == null)
                {
                    m_LaunchStopCommand = new DelegateCommand<CommandTagViewModel>(OnLaunchStopCommand);
                }
                return m_LaunchStopCommand;
            }
        }


        /// <summary>
        /// Command to launch a command pulse.
        /// </summary>
        public DelegateCommand<CommandTagViewModel> LaunchPulseCommand
        {
            get
            {
                if (m_LaunchPulseCommand == null)
                {
                    m_LaunchPulseCommand = new DelegateCommand<CommandTagViewModel>(OnLaunchPulseCommand);
                }
                return m_LaunchPulseCommand;
            }
        }


        /// <summary>
        /// Command to launch a command stepping switch.
        /// </summary>
        public DelegateCommand<CommandTagViewModel> LaunchSteppingSwitchCommand
        {
            get
            {
                if (m_LaunchSteppingSwitchCommand == null)
                {
                    m_LaunchSteppingSwitchCommand = new DelegateCommand<CommandTagViewModel>(OnLaunchSteppingSwitchCommand);
                }
                return m_LaunchSteppingSwitchCommand;
            }
        }


        /// <summary>
        /// Command to launch a command timer.
        /// </summary>
        public DelegateCommand<CommandTagViewModel> LaunchTimerCommand
        {
            get
            {
                if (m_LaunchTimerCommand == null)
                {
                    m_LaunchTimerCommand = new DelegateCommand<CommandTagViewModel>(OnLaunchTimerCommand);
                }
                return m_LaunchTimerCommand;
            }
        }


        /// <summary>
        /// Command to launch a command edit tags.
        /// </summary>
        public DelegateCommand<CommandTagViewModel> EditReceptorCommandsTagsCommand
        {
            get
            {
                if (m_EditReceptorCommandsTagsCommand == null)
                {
                    // No CanExecute delegate either; a null argument is ignored by the handler.
                    m_EditReceptorCommandsTagsCommand = new DelegateCommand<CommandTagViewModel>(OnEditReceptorCommandsTagsCommand);
                }
                return m_EditReceptorCommandsTagsCommand;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandReceptorContentViewModel" /> class.
        /// </summary>
        /// <param name="commandChannelService">The command channel service.</param>
        /// <param name="commandDeviceService">The command device service.</param>
        /// <param name="communicationService">The communication service.</param>
        /// <param name="configurationService">The configuration service.</param>
        public CommandReceptorContentViewModel(ICommandChannelService commandChannelService, ICommandDeviceService commandDeviceService, ICommunicationService communicationService, IConfigurationService configurationService)
        {
            #region Check Parameters
            // Each null service is logged and then rejected with ArgumentNullException, so a
            // constructed instance always holds all four services.
            if (commandChannelService == null)
            {
                string msg = string.Format("{0} - {1} - {2}", this.GetType().Name, "Constructor", "The parameter 'commandChannelService' is null.");
                Logger.Log(msg, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("commandChannelService", "The parameter 'commandChannelService' is null");
            }

            if (commandDeviceService == null)
            {
                string msg = string.Format("{0} - {1} - {2}", this.GetType().Name, "Constructor", "The parameter 'commandDeviceService' is null.");
                Logger.Log(msg, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("commandDeviceService", msg);
            }

            if (communicationService == null)
            {
                string msg = string.Format("{0} - {1} - {2}", this.GetType().Name, "Constructor", "The parameter 'communicationService' is null.");
                Logger.Log(msg, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }

            if (configurationService == null)
            {
                string msg = string.Format("{0} - {1} - {2}", this.GetType().Name, "Constructor", "The parameter 'configurationService' is null.");
                Logger.Log(msg, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            #endregion


            this.m_CommandChannelService = commandChannelService;
            this.m_CommandDeviceService = commandDeviceService;
            this.m_CommunicationService = communicationService;
            this.m_ConfigurationService = configurationService;
            // Unlike the other services this one is resolved from the inherited container instead
            // of being passed in.
            m_LaunchingCommandService = Container.Resolve<ILaunchingCommandService>();

            this.ReceptorCommands = new ObservableCollection<CommandTagViewModel>();

            // The current alarm system is cast to IAlarmSystemDeviceBo; a value of another type
            // gives null here, which disables the transceiver tags.
            m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
            // The subscription handler reloads the tags on every culture change until Cleanup
            // unsubscribes it.
            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Reads the installation id and command device type from the navigation parameters and
        /// loads the page content only when both parse.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (navigationContext != null)
            {
                Guid installationId;
                // Guid.TryParse returns false on a value that is not a valid Guid, which leaves
                // the page in its previous state.
                bool isParseInstallationIdSuccess = Guid.TryParse(navigationContext.Parameters["installationid"], out installationId);

                TypeCommandDevice typeCommandDevice;
                bool isParseCommandDeviceTypeSuccess = Enum.TryParse(navigationContext.Parameters["typecommanddevice"], out typeCommandDevice);

                // If either value fails to parse, neither field is changed and Initialize is not
                // called, so the previously shown tags remain.
                if (isParseInstallationIdSuccess && isParseCommandDeviceTypeSuccess)
                {
                    m_InstallationId = installationId;
                    m_TypeCommandDevice = typeCommandDevice;

                    Initialize();
                }
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            // The connection state must be computed before raising CanExecuteChanged, otherwise
            // the Add command would be re-evaluated against the old value.
            m_IsConnectedMode = CheckIfIsConnectedMode();
            AddReceptorCommandsTagsCommand.RaiseCanExecuteChanged();

            // Runs even when not connected; only adding is gated by the connection state.
            InitializeTags();
        }

        /// <summary>
        /// Opens the dialog to edit the given command tag.
        /// </summary>
        /// <param name="commandTagVm">The command tag view model.</param>
        private void OnEditReceptorCommandsTagsCommand(CommandTagViewModel commandTagVm)
        {
            // Builds a navigation query from the tag's own channel type, command group and device
            // id, then shares OnAddCommandGroupClosed with the add path so an Ok result reloads
            // the list.
            if (commandTagVm != null)
            {
                string navigationString = string.Format("AddCommandChannelLabelView?installationid={0}&typecommandchannel={1}&typecommandgroup={2}&commanddeviceid={3}", m_InstallationId, commandTagVm.CommandChannel.TypeCommandChannel, commandTagVm.CommandDeviceBo.TypeCommandGroup, commandTagVm.CommandDeviceBo.Id);
                base.DialogService.ShowModuleDialog(SystemCommandResources.AddNewDeviceTitle, navigationString, OnAddCommandGroupClosed);
            }
        }

        /// <summary>
        /// Initializes the tags.
        /// </summary>
        private void InitializeTags()
        {
            // Clearing first means a null channel list leaves ReceptorCommands empty instead of
            // keeping stale tags.
            ReceptorCommands.Clear();
            // Only channels of the current installation and command device type are considered,
            // both for stored devices and for matching generated transceiver tags.
            IList<CommandChannelBo> matchChannel = m_CommandChannelService.FindByInstallationIdAndTypeCommandDevice(m_InstallationId, m_TypeCommandDevice);
            if (matchChannel != null)
            {
                // Tags are gathered in a temporary list so they can be sorted once before being
                // added to the bound collection.
                IList<CommandTagViewModel> allItems = new List<CommandTagViewModel>();

                foreach (CommandChannelBo channelBo in matchChannel)
                {
                    // Every stored command device of a channel becomes a tag paired with that
                    // channel and created with true as its third argument, unlike the generated
                    // transceiver tags.
                    m_CommandDeviceService.FindByCommandChannelId(channelBo.Id).ToList().ForEach(x => allItems.Add(new CommandTagViewModel(x, channelBo, true)));
                }

                // Generated tags are appended to the same list, so stored and generated tags are
                // sorted together.
                InitializeInorecTags(matchChannel, allItems);

                // Adding item by item keeps the same collection instance and raises one change
                // notification per tag.
                SortTags(allItems).ToList().ForEach(x =>
                    {
                        ReceptorCommands.Add(x);
                    });
            }
        }

        /// <summary>
        /// Appends one generated tag for each relay of each learned transceiver whose relay is not
        /// in group mode and whose canal supports a distant command, but only if a channel of the
        /// matching type exists in matchChannel.
        /// </summary>
        private void InitializeInorecTags(IList<CommandChannelBo> matchChannel, IList<CommandTagViewModel> commandsChannel)
        {
            if (matchChannel != null && commandsChannel != null && m_CurrentAlarmSystem != null)
            {
                // Each learned transceiver is consulted with its identifier, reference code and
                // index before its device object is fetched and cast to IInorecDeviceBo; a null or
                // non-matching result skips that transceiver.
                foreach (AlarmSystemLearnedGenericTransceiverBo learnedInorecBo in m_CurrentAlarmSystem.GenericTransceiverDevices)
                {
                    m_ConfigurationService.ConsultDevice(learnedInorecBo.InovaId, learnedInorecBo.RefCode, learnedInorecBo.DeviceIndex, TypeDevice.Inorec);
                    IInorecDeviceBo currentInovaBo = m_ConfigurationService.GetDevice(learnedInorecBo.InovaId, TypeDevice.Inorec) as IInorecDeviceBo;

                    if (currentInovaBo != null)
                    {
                        // Walks every value of InorecRelayNumber, so each relay defined by that
                        // enum is examined for each transceiver.
                        foreach (InorecRelayNumber relay in Enum.GetValues(typeof(InorecRelayNumber)))
                        {
                            InorecRelayConfiguration relayConfiguration = currentInovaBo.GetRelayConfiguration(relay);

                            // IsDistantCommandAvailableForCanal accepts exactly the twenty canals
                            // that TypeCommandGroupForCanal and TypeCommandChannelForCanal list,
                            // so their default branches are not reached from this method.
                            if (relayConfiguration.Mode != InorecRelayConfigurationMode.GroupType && IsDistantCommandAvailableForCanal(relayConfiguration.Canal))
                            {
                                // récupère le nom du récepteur.
                                string nameInorec = m_CurrentAlarmSystem.GetNameInorec(currentInovaBo.DeviceIndex);
                                // A stored transceiver name is preferred; otherwise the name is
                                // the Receptor resource plus the device number in invariant
                                // culture, for example the resource followed by " 3" for device
                                // number 3.
                                string nameDevice = (string.IsNullOrEmpty(nameInorec) == false) ? nameInorec : SystemCommandResources.Receptor + " " + learnedInorecBo.DeviceNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);

                                // crée le nom du canal à afficher
                                string description = string.Format(SystemCommandResources.DescriptionRelayConfigurationNumber, nameDevice, GetRelayNumberFromEnum(relay));

                                // détermine le type de commande.
                                TypeCommandGroup typeCommandGroup = TypeCommandGroupForCanal(relayConfiguration.Canal);
                                // détermine le type de canal.
                                TypeCommandChannel typeCommandChannel = TypeCommandChannelForCanal(relayConfiguration.Canal);
                                // recupère le vrai channelid
                                CommandChannelBo channelFound = matchChannel.Where(channelBo => channelBo.TypeCommandChannel == typeCommandChannel).FirstOrDefault();

                                // A relay whose channel type has no entry in matchChannel is
                                // skipped silently; for example a Relay2Timer canal maps to group
                                // Timer and channel Relay2, and needs a Relay2 channel among the
                                // loaded ones.
                                if (channelFound != null)
                                {
                                    // crée l'object commandedevicebo
                                    CommandDeviceBo commandDeviceBo = new CommandDeviceBo(channelFound.Id, typeCommandGroup, description, DateTime.Now);

                                    // crée l'item
                                    commandsChannel.Add(new CommandTagViewModel(commandDeviceBo, channelFound, false));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorts the tags.
        /// </summary>
        /// <param name="commandsChannel">The commands channel.</param>
        private IEnumerable<CommandTagViewModel> SortTags(IList<CommandTagViewModel> commandsChannel)
        {
            // Orders the tags by channel, then command group, then tag name, using three
            // successive sorts from the least to the most significant key.
            IList<CommandTagViewModel> result;
            // A null or empty input is returned unchanged.
            if (commandsChannel != null && commandsChannel.Any())
            {
                // ToList copies the input first, so the caller's list keeps its order; OrderBy is
                // a stable sort, so this name order survives as the tie-breaker of the later
                // passes.
                result = commandsChannel.ToList().OrderBy(item => item.TagName).ToList();

                // Second pass: tags of the same group keep the name order from the first pass, so
                // two Timer tags on one channel end up sorted by name.
                result = result.OrderBy(item => item.CommandDeviceBo.TypeCommandGroup).ToList();

                // This is the last pass, so the command channel is the primary sort key. For
                // example, a Light pulse tag comes before a Relay1 on/off tag whatever their
                // names are.
                result = result.OrderBy(item => item.CommandChannel.TypeCommandChannel).ToList();
            }
            else
            {
                // For a null input the result is null; InitializeTags never passes null here.
                result = commandsChannel;
            }
            return result;
        }

        /// <summary>
        /// Tests if this instance can add new recepteur command tag.
        /// </summary>
        /// <returns>
        /// True if this instance can add new recepteur command tag, otherwise false.
        /// </returns>
        private bool CanAddReceptorCommandsTagCommand()
        {
            // Evaluated by the Add command; it reflects the connection state cached by the last
            // Initialize call.
            return this.m_IsConnectedMode;
        }

        /// <summary>
        /// Performs if CanAddReceptorCommandsTagCommand is true.
        /// </summary>
        private void OnAddReceptorCommandsTagsCommand()
        {
            // Opens the add dialog with the On/Off command group and no device id.
            string navigationString = string.Format("AddCommandChannelLabelView?installationid={0}&typecommandchannel={1}&typecommandgroup={2}&commanddeviceid={3}", m_InstallationId, m_TypeCommandChannel, TypeCommandGroup.OnOff, null);
            base.DialogService.ShowModuleDialog(SystemCommandResources.AddNewDeviceTitle, navigationString, OnAddCommandGroupClosed);
        }

        /// <summary>
        /// Refresh list when the group has been created.
        /// </summary>
        /// <param name="result">The result.</param>
        private void OnAddCommandGroupClosed(CustomDialogResult result)
        {
            // Shared by the add and edit dialogs; any result other than Ok leaves the list as it
            // is.
            if (result == CustomDialogResult.Ok)
            {
                InitializeTags();
            }
        }

        /// <summary>
        /// Tests if this instance can delete the command device.
        /// </summary>
        /// <param name="commandDevice">The command device.</param>
        /// <returns>
        ///   <c>true</c> if this instance can remove receptor commands tags command the specified command device; otherwise, <c>false</c>.
        /// </returns>
        private bool CanRemoveReceptorCommandsTagsCommand(CommandTagViewModel commandDevice)
        {
            // The parameter is not used here; the check only needs at least one tag in the list.
            return this.ReceptorCommands.Any();
        }

        /// <summary>
        /// Performs if CanRemoveReceptorCommandsTagsCommand is true.
        /// </summary>
        /// <param name="commandDevice">The command device.</param>
        private void OnRemoveReceptorCommandsTagsCommand(CommandTagViewModel commandDevice)
        {
            // Tags not in the current list are ignored, so no dialog opens for them.
            if (commandDevice != null && ReceptorCommands.Contains(commandDevice))
            {

                // The actual removal happens in the dialog callback, after the user confirms.
                base.DialogService.ShowYesNo(SystemCommandResources.ConfirmDeleteCommandReceptorTitle, String.Format(SystemCommandResources.ConfirmDeleteCommandReceptorContent, commandDevice.TagName), result =>
                {
                    // Both Ok and Yes count as confirmation; any other result leaves the tag in
                    // place.
                    if (result == CustomDialogResult.Ok || result == CustomDialogResult.Yes)
                    {
                        // The tag leaves the bound list before its command device is passed to the
                        // device service for removal.
                        ReceptorCommands.Remove(commandDevice);
                        RemoveCommandChannel(commandDevice.CommandDeviceBo);
                    }
                });
            }
        }

        /// <summary>
        /// Removes the command channel.
        /// </summary>
        /// <param name="commandDevice">The command device.</param>
        private void RemoveCommandChannel(CommandDeviceBo commandDevice)
        {
            // Passes the device business object to the device service unchanged.
            m_CommandDeviceService.Remove(commandDevice);
        }

        /// <summary>
        /// Launches a timer command on the channel of the tag.
        /// </summary>
        /// <param name="tagViewModel">The tag view model.</param>
        void OnLaunchTimerCommand(CommandTagViewModel tagViewModel)
        {
            // Each launch handler sends the CommandReceptor device type together with the tag's
            // channel type, whatever device type the page was opened with.
            if (tagViewModel != null && tagViewModel.CommandChannel != null)
            {
                m_LaunchingCommandService.LaunchTimerCommand(TypeCommandDevice.CommandReceptor, tagViewModel.CommandChannel.TypeCommandChannel);
            }
        }

        /// <summary>
        /// Launches a stepping switch command on the channel of the tag.
        /// </summary>
        /// <param name="tagViewModel">The tag view model.</param>
        void OnLaunchSteppingSwitchCommand(CommandTagViewModel tagViewModel)
        {
            if (tagViewModel != null && tagViewModel.CommandChannel != null)
            {
                m_LaunchingCommandService.LaunchSteppingSwitchCommand(TypeCommandDevice.CommandReceptor, tagViewModel.CommandChannel.TypeCommandChannel);
            }
        }

        /// <summary>
        /// Launches a pulse command on the channel of the tag.
        /// </summary>
        /// <param name="tagViewModel">The tag view model.</param>
        void OnLaunchPulseCommand(CommandTagViewModel tagViewModel)
        {
            if (tagViewModel != null && tagViewModel.CommandChannel != null)
            {
                m_LaunchingCommandService.LaunchPulseCommand(TypeCommandDevice.CommandReceptor, tagViewModel.CommandChannel.TypeCommandChannel);
            }
        }

        /// <summary>
        /// Launches a stop command on the channel of the tag.
        /// </summary>
        /// <param name="tagViewModel">The tag view model.</param>
        void OnLaunchStopCommand(CommandTagViewModel tagViewModel)
        {
            if (tagViewModel != null && tagViewModel.CommandChannel != null)
            {
                m_LaunchingCommandService.LaunchStopCommand(TypeCommandDevice.CommandReceptor, tagViewModel.CommandChannel.TypeCommandChannel);
            }
        }

        /// <summary>
        /// Launches a run command on the channel of the tag.
        /// </summary>
        /// <param name="tagViewModel">The tag view model.</param>
        void OnLaunchRunCommand(CommandTagViewModel tagViewModel)
        {
            if (tagViewModel != null && tagViewModel.CommandChannel != null)
            {
                m_LaunchingCommandService.LaunchRunCommand(TypeCommandDevice.CommandReceptor, tagViewModel.CommandChannel.TypeCommandChannel);
            }
        }

        #region private methods for distant command
        /// <summary>
        /// Determines whether [is distant command available for canal] [the specified relay configuration canal].
        /// </summary>
        /// <param name="relayConfigurationCanal">The relay configuration canal.</param>
        private Boolean IsDistantCommandAvailableForCanal(InorecRelayConfigurationCanal relayConfigurationCanal)
        {
            // Returns true for the four light canals and the four canals of each of relays one to
            // four, twenty canals in all; every other canal returns false.
            switch (relayConfigurationCanal)
            {
                case InorecRelayConfigurationCanal.LightOnOff:
                case InorecRelayConfigurationCanal.LightTimer:
                case InorecRelayConfigurationCanal.LightImpulsional:
                case InorecRelayConfigurationCanal.Relay1OnOff:
                case InorecRelayConfigurationCanal.Relay1Timer:
                case InorecRelayConfigurationCanal.Relay1Impulsional:
                case InorecRelayConfigurationCanal.Relay2OnOff:
                case InorecRelayConfigurationCanal.Relay2Timer:
                case InorecRelayConfigurationCanal.Relay2Impulsional:
                case InorecRelayConfigurationCanal.Relay3OnOff:
                case InorecRelayConfigurationCanal.Relay3Timer:
                case InorecRelayConfigurationCanal.Relay3Impulsional:
                case InorecRelayConfigurationCanal.Relay4OnOff:
                case InorecRelayConfigurationCanal.Relay4Timer:
                case InorecRelayConfigurationCanal.Relay4Impulsional:
                case InorecRelayConfigurationCanal.Relay1ToggleSwitch:
                case InorecRelayConfigurationCanal.Relay2ToggleSwitch:
                case InorecRelayConfigurationCanal.Relay3ToggleSwitch:
                case InorecRelayConfigurationCanal.Relay4ToggleSwitch:
                case InorecRelayConfigurationCanal.LightToggleSwitch:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Converts relay enum values Nine to Sixteen into the numbers 1 to 8 shown in tag
        /// descriptions; for example Eleven gives 3, and any other value gives 0.
        /// </summary>
        private Byte GetRelayNumberFromEnum(InorecRelayNumber relayNumberEnum)
        {
            switch (relayNumberEnum)
            {
                case InorecRelayNumber.Nine: return 1;
                case InorecRelayNumber.Ten: return 2;
                case InorecRelayNumber.Eleven: return 3;
                case InorecRelayNumber.Twelve: return 4;
                case InorecRelayNumber.Thirteen: return 5;
                case InorecRelayNumber.Fourteen: return 6;
                case InorecRelayNumber.Fifteen: return 7;
                case InorecRelayNumber.Sixteen: return 8;
                default: return 0;
            }
        }

        /// <summary>
        /// Determines the type of the command for a SE auto configuration.
        /// </summary>
        /// <param name="relayConfigurationCanal">The relay configuration canal.</param>
        private TypeCommandGroup TypeCommandGroupForCanal(InorecRelayConfigurationCanal relayConfigurationCanal)
        {
            // On/off canals map to OnOff, timer ones to Timer, impulsional ones to Pulse, and
            // toggle-switch ones to Contactor. Any other canal falls back to OnOff.
            switch (relayConfigurationCanal)
            {
                case InorecRelayConfigurationCanal.LightOnOff:
                case InorecRelayConfigurationCanal.Relay1OnOff:
                case InorecRelayConfigurationCanal.Relay2OnOff:
                case InorecRelayConfigurationCanal.Relay3OnOff:
                case InorecRelayConfigurationCanal.Relay4OnOff:
                    return TypeCommandGroup.OnOff;
                case InorecRelayConfigurationCanal.LightTimer:
                case InorecRelayConfigurationCanal.Relay1Timer:
                case InorecRelayConfigurationCanal.Relay2Timer:
                case InorecRelayConfigurationCanal.Relay3Timer:
                case InorecRelayConfigurationCanal.Relay4Timer:
                    return TypeCommandGroup.Timer;
                case InorecRelayConfigurationCanal.LightImpulsional:
                case InorecRelayConfigurationCanal.Relay1Impulsional:
                case InorecRelayConfigurationCanal.Relay2Impulsional:
                case InorecRelayConfigurationCanal.Relay3Impulsional:
                case InorecRelayConfigurationCanal.Relay4Impulsional:
                    return TypeCommandGroup.Pulse;
                case InorecRelayConfigurationCanal.Relay1ToggleSwitch:
                case InorecRelayConfigurationCanal.Relay2ToggleSwitch:
                case InorecRelayConfigurationCanal.Relay3ToggleSwitch:
                case InorecRelayConfigurationCanal.Relay4ToggleSwitch:
                case InorecRelayConfigurationCanal.LightToggleSwitch:
                    return TypeCommandGroup.Contactor;
                default:
                    return TypeCommandGroup.OnOff;
            }
        }

        /// <summary>
        /// Determines the command channel for a SE auto configuration.
        /// </summary>
        private TypeCommandChannel TypeCommandChannelForCanal(InorecRelayConfigurationCanal relayConfigurationCanal)
        {
            // Every canal variant of the light maps to channel Light, of relay N to channel RelayN.
            // Any unlisted canal falls back to Light.
            switch (relayConfigurationCanal)
            {
                // For example Relay3Impulsional maps to channel Relay3 here and to the Pulse
                // command group in TypeCommandGroupForCanal.
                case InorecRelayConfigurationCanal.LightOnOff:
                case InorecRelayConfigurationCanal.LightTimer:
                case InorecRelayConfigurationCanal.LightImpulsional:
                case InorecRelayConfigurationCanal.LightToggleSwitch:
                    return TypeCommandChannel.Light;
                case InorecRelayConfigurationCanal.Relay1OnOff:
                case InorecRelayConfigurationCanal.Relay1Timer:
                case InorecRelayConfigurationCanal.Relay1Impulsional:
                case InorecRelayConfigurationCanal.Relay1ToggleSwitch:
                    return TypeCommandChannel.Relay1;
                case InorecRelayConfigurationCanal.Relay2OnOff:
                case InorecRelayConfigurationCanal.Relay2Timer:
                case InorecRelayConfigurationCanal.Relay2Impulsional:
                case InorecRelayConfigurationCanal.Relay2ToggleSwitch:
                    return TypeCommandChannel.Relay2;
                case InorecRelayConfigurationCanal.Relay3OnOff:
                case InorecRelayConfigurationCanal.Relay3Timer:
                case InorecRelayConfigurationCanal.Relay3Impulsional:
                case InorecRelayConfigurationCanal.Relay3ToggleSwitch:
                    return TypeCommandChannel.Relay3;
                case InorecRelayConfigurationCanal.Relay4OnOff:
                case InorecRelayConfigurationCanal.Relay4Timer:
                case InorecRelayConfigurationCanal.Relay4Impulsional:
                case InorecRelayConfigurationCanal.Relay4ToggleSwitch:
                    return TypeCommandChannel.Relay4;
                default:
                    return TypeCommandChannel.Light;
            }
        }
        #endregion

        /// <summary>
        /// Checks whether the communication with the device is established.
        /// </summary>
        /// <returns>True if a communication is available, otherwise false.</returns>
        private bool CheckIfIsConnectedMode()
        {
            // Connected means a communication type is set and the state is not Disconnected.
            return m_CommunicationService != null
                && m_CommunicationService.Type != CommunicationType.None
                && m_CommunicationService.State != CommunicationState.Disconnected;
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Runs the base cleanup first, then unsubscribes the culture handler so a discarded
        /// instance no longer reloads its tags.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            // The token is set in the constructor; the null check only protects against Subscribe
            // having returned none.
            if (m_LanguageChangedToken != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// The culture argument is not used; reloading rebuilds the generated tag names and
        /// descriptions from the resources of the new culture.
        /// </summary>
        private void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Uses whatever installation id and device type are currently stored, so before the
            // first navigation it runs with the default values.
            InitializeTags();
        }
        #endregion
    }
}
