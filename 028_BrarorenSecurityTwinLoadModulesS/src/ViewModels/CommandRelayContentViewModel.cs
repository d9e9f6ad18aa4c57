/*
 * Lists the current alarm system's relay channels, at most two, and offers run, stop, pulse and
 * timer commands for them. On navigation it reads a device-type parameter, takes the relay
 * configurations from the configuration service, rebuilds RelayCommands and caches whether
 * communication is connected. Each command passes the chosen row's channel to the launching
 * service with device type Relay. All four commands share one enablement check. Both the list and
 * the connected flag start empty or false, so nothing can run until OnNavigatedTo has called
 * Initialize.
 */
namespace Braroren.Security.TwinLoad.Modules.SystemCommand.ViewModels
{
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Unity;

    using System;
    using System.Collections.ObjectModel;
    using System.Linq;

    using Core.ViewModels.Common;
    using Business.CompositeServices.CompositeServicesContract;
    using Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Business.Services.ServicesContract;
    using Business.Services.ServicesContract.BusinessObject.MemoryArea.InputCard;
    using Business.Services.ServicesContract.Enumeration;
    using Services;

    using Models;

    public class CommandRelayContentViewModel : EditableBrarorenViewModelBase
    {
        private TypeCommandDevice m_TypeCommandDevice;
        private readonly ICommunicationService m_CommunicationService;
        /// <summary>
        /// Set only in Initialize, so a later connect or disconnect is not seen by
        /// CanLaunchCommands until the next navigation.
        /// </summary>
        private bool m_IsConnectedMode;
        private readonly ILaunchingCommandService m_LaunchingCommandService;
        private DelegateCommand<RelayCommandModel> m_LaunchRunCommand;
        private DelegateCommand<RelayCommandModel> m_LaunchStopCommand;
        private DelegateCommand<RelayCommandModel> m_LaunchPulseCommand;
        private DelegateCommand<RelayCommandModel> m_LaunchTimerCommand;
        private readonly IConfigurationService m_ConfigurationService;
        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;
        /// <summary>
        /// Stays null when no alarm system was found. InitializeTags then adds no row for it.
        /// </summary>
        private InputCardRelayConfiguration m_Relay1;
        private InputCardRelayConfiguration m_Relay2;

        /// <summary>
        ///  Relay commands;
        /// </summary>
        public ObservableCollection<RelayCommandModel> RelayCommands { get; set; }
         
        /// <summary>
        /// Command to launch relay run.
        /// </summary>
        public DelegateCommand<RelayCommandModel> LaunchRunCommand
        {
            get
            {
                // Built on first read and cached, so bindings always get the same instance.
                // CanLaunchCommands gives its enabled state.
                return m_LaunchRunCommand ??
                       ( m_LaunchRunCommand = new DelegateCommand<RelayCommandModel>( OnLaunchRunCommand, CanLaunchCommands ) );
            }
        }

        /// <summary>
        /// Command to launch relay.
        /// </summary>
        public DelegateCommand<RelayCommandModel> LaunchStopCommand
        {
            get
            {
                return m_LaunchStopCommand ??
                       ( m_LaunchStopCommand = new DelegateCommand<RelayCommandModel>( OnLaunchStopCommand, CanLaunchCommands ) );
            }
        }

        /// <summary>
        /// Command to launch relay.
        /// </summary>
        public DelegateCommand<RelayCommandModel> LaunchPulseCommand
        {
            get
            {
                return m_LaunchPulseCommand ??
                       ( m_LaunchPulseCommand = new DelegateCommand<RelayCommandModel>( OnLaunchPulseCommand, CanLaunchCommands ) );
            }
        }

        /// <summary>
        /// Command to launch relay.
        /// </summary>
        public DelegateCommand<RelayCommandModel> LaunchTimerCommand
        {
            get
            {
                return m_LaunchTimerCommand ??
                       ( m_LaunchTimerCommand = new DelegateCommand<RelayCommandModel>( OnLaunchTimerCommand, CanLaunchCommands ) );
            }
        }

        /// <summary>
        /// Both services are required. A null one is logged at Medium priority before the
        /// ArgumentNullException is thrown.
        /// </summary>
        public CommandRelayContentViewModel(ICommunicationService communicationService, IConfigurationService configurationService)
        {
            if (communicationService == null)
            {
                var errorMessage = GetType().Name + " - Constructor - The parameter 'communicationService' is null.";
                Logger.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }

            if (configurationService == null)
            {
                var errorMessage = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log( errorMessage, Category.Exception, Priority.Medium );
                throw new ArgumentNullException( "configurationService", "The parameter 'configurationService' is null" );
            }

            m_ConfigurationService = configurationService;
            m_CommunicationService = communicationService;

            // The launching service is not a constructor parameter. It is resolved from the base
            // class's Container when the view model is built.
            m_LaunchingCommandService = Container.Resolve<ILaunchingCommandService>();
            // Starts empty, so CanLaunchCommands returns false until navigation fills it.
            RelayCommands = new ObservableCollection<RelayCommandModel>();
        }

        /// <summary>
        /// Called when this view is navigated to.
        /// </summary>
        /// <param name="navigationContext">The Navigation paramters</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            TypeCommandDevice typeCommanDevide;
            // The alarm system and relays are only read when the context exists and its
            // "typecommanddevice" value parses as a TypeCommandDevice name. Otherwise the values
            // from an earlier navigation are kept.
            if (navigationContext != null && Enum.TryParse(
                                                            navigationContext.Parameters["typecommanddevice"],
                                                            out typeCommanDevide)
                )
            {
                // The as cast gives null when the current system is not an IAlarmSystemDeviceBo.
                // In that case m_Relay1 and m_Relay2 keep their earlier values rather than being
                // cleared.
                m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                if (m_CurrentAlarmSystem != null)
                {
                    m_Relay1 = m_CurrentAlarmSystem.GetRelayConfiguration1();
                    m_Relay2 = m_CurrentAlarmSystem.GetRelayConfiguration2();
                }
                m_TypeCommandDevice = typeCommanDevide;
            }
            // Runs even when the parameter did not parse, so the list and connection flag are
            // refreshed on every navigation.
            Initialize();
        }

        private void Initialize()
        {
            m_IsConnectedMode = CheckIfIsConnectedMode();
            InitializeTags();
        }

        private void InitializeTags()
        {
            // Clearing first stops rows from doubling on repeated navigation. For example, with
            // only relay 2 configured, the list ends with one row for Relay2.
            RelayCommands.Clear();
            if (m_Relay1 != null)
            {
                RelayCommands.Add(new RelayCommandModel(TypeCommandChannel.Relay1, m_Relay1));
            }

            if (m_Relay2 != null)
            {
                RelayCommands.Add(new RelayCommandModel(TypeCommandChannel.Relay2,m_Relay2));
            }
        }

        private void OnLaunchStopCommand(RelayCommandModel relayModel)
        {
           // The row bound to the command supplies the channel, so a null parameter would fail on
           // ChannelItem. The device type is fixed to Relay, whatever was parsed during
           // navigation.
           m_LaunchingCommandService.LaunchStopCommand( TypeCommandDevice.Relay, relayModel.ChannelItem );
        }

        private void OnLaunchRunCommand(RelayCommandModel relayModel)
        {
            m_LaunchingCommandService.LaunchRunCommand(TypeCommandDevice.Relay, relayModel.ChannelItem);
        }

        private void OnLaunchPulseCommand(RelayCommandModel relayModel)
        {
            m_LaunchingCommandService.LaunchPulseCommand(TypeCommandDevice.Relay, relayModel.ChannelItem);
        }

        private void OnLaunchTimerCommand(RelayCommandModel relayModel)
        {
            m_LaunchingCommandService.LaunchTimerCommand(TypeCommandDevice.Relay, relayModel.ChannelItem);
        }

        /// <summary>
        /// The row argument is ignored, so every row is enabled or disabled together. A row needs
        /// connected mode at its last check and at least one relay in the list.
        /// </summary>
        private bool CanLaunchCommands( RelayCommandModel relayModel)
        {
            return m_IsConnectedMode && RelayCommands.Any();
        }

        private bool CheckIfIsConnectedMode()
        {
            // Connected means a communication type other than None and a state other than
            // Disconnected.
            return m_CommunicationService != null &&
                m_CommunicationService.Type != CommunicationType.None &&
                m_CommunicationService.State != CommunicationState.Disconnected;
        }
    }
}
