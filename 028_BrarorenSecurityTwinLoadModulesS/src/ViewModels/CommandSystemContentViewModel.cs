/*
 * Backs a page where the user picks one of seven alarm-system commands to launch, sees the system
 * state text and the armed groups, and is told about anomalies that come back after a mode change.
 * OnNavigatedTo takes the current alarm system from the configuration service, then builds the
 * command models and the group list. Each command model reports through ValueChanged, which drives
 * SelectedCommand and CanExecuteCommand. When the launching service raises SystemModeChanged, the
 * handler updates the delayed-mode flag and the state text and keeps the action. It then rebuilds
 * the groups on the UI thread, which also shows any anomaly once. OnNavigatedFrom runs Cleanup,
 * which drops the subscriptions that OnNavigatedTo sets again.
 */
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Core.Services.System;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.SystemCommand.Models;
using Braroren.Security.TwinLoad.Modules.SystemCommand.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.ViewModels
{
    public class CommandSystemContentViewModel : EditableBrarorenViewModelBase
    {
        #region Private Fields
        /// <summary>
        /// Anomaly string that means no flag is set; RefreshSelectedGroups compares against it with
        /// an exact, case-sensitive match before building an anomaly message.
        /// </summary>
        protected const string NO_SYSTEM_MODE_ANOMALY = "000000";

        /// <summary>
        /// Minimum anomaly length; OnSystemModeActionAnomaly reads characters 0, 1, 2, 4 and 5, so
        /// shorter strings produce no dialog.
        /// </summary>
        protected const int SYSTEM_MODE_ANOMALY_LENGTH = 6;

        /// <summary>
        /// Localized state text, fetched from ISystemService with the argument false and refetched
        /// on mode and culture changes.
        /// </summary>
        private string m_SystemState;

        /// <summary>
        /// This instance contains the ConfigurationService
        /// </summary>        
        private readonly IConfigurationService m_ConfigurationService;

        /// <summary>
        /// This instance contains the CommunicationService
        /// </summary>        
        private readonly ICommunicationService m_CommunicationService;

        /// <summary>
        /// Launching command service
        /// </summary>
        private ILaunchingCommandService m_LaunchingCommandService;

        /// <summary>
        /// This instance contains the SystemService
        /// </summary>        
        private readonly ISystemService m_SystemService;

        /// <summary>
        /// This instance contains the SystemCommandService
        /// </summary>        
        private readonly ISystemCommandService m_SystemCommandService;

        /// <summary>
        /// Set only in OnNavigatedTo; the mode-change handler, group refresh and command
        /// construction all read it, so they rely on a prior navigation.
        /// </summary>
        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;

        //Culture info changed event.
        private SubscriptionToken m_CultureInfoChangedEvent;

        /// <summary>
        /// Backing field for SelectedCommand, assigned from a command model's ValueChanged
        /// notification.
        /// </summary>
        private ACommandModel m_SelectedCommand;

        /// <summary>
        /// True exactly when a command is selected, as set by the SelectedCommand setter.
        /// </summary>
        private bool m_CanExecuteCommand;

        /// <summary>
        /// Recomputed in OnSystemModeChanged from the alarm system's current mode.
        /// </summary>
        private bool m_IsInDelayedMode;

        /// <summary>
        /// Last action reported by SystemModeChanged, held until RefreshSelectedGroups has checked
        /// its anomaly, then cleared so the dialog appears at most once per action.
        /// </summary>
        private SendCommandActionCommunicationBo m_SystemModeAction;
        #endregion

        #region Public Propreties
        /// <summary>
        /// Gets the SystemState.
        /// </summary>
        public string SystemState
        {
            get
            {
                return m_SystemState;
            }
            set
            {
                // Raising only on a real change avoids redundant binding updates when the same
                // text is refetched.
                if (value != m_SystemState)
                {
                    m_SystemState = value;
                    RaisePropertyChanged(() => SystemState);
                }
            }
        }

        /// <summary>
        /// Gets the System commands choice.
        /// </summary>
        public IList<ACommandModel> AvailableCommands
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the SelectedCommand.
        /// </summary>
        public ACommandModel SelectedCommand
        {
            get
            {
                return m_SelectedCommand;
            }
            set
            {
                // The reset and notification below run only for a different command, so
                // reselecting the current one keeps its entered values.
                if (!Equals(value, m_SelectedCommand))
                {
                    // Reset values.
                    if (value != null)
                    {
                        // The incoming command is reset before it becomes current, so it shows
                        // default values each time it is picked.
                        value.ResetValues();
                    }

                    m_SelectedCommand = value;
                    // Assigning null here disables execution; any non-null command enables it.
                    CanExecuteCommand = m_SelectedCommand != null;
                    RaisePropertyChanged(() => SelectedCommand);
                }
            }
        }

        /// <summary>
        /// Gets a bool that determinate if the selected command can be executed or not.
        /// </summary>
        public bool CanExecuteCommand
        {
            get
            {
                return m_CanExecuteCommand;
            }
            set
            {
                // Notification fires only on an actual change of the flag.
                if (!value.Equals(m_CanExecuteCommand))
                {
                    m_CanExecuteCommand = value;
                    RaisePropertyChanged(() => CanExecuteCommand);                    
                }
            }
        }

        /// <summary>
        /// Gets whether the system is in a delayed mode.
        /// </summary>
        public bool IsInDelayedMode
        {
            get
            {
                return m_IsInDelayedMode;
            }
            set
            {
                // Same change guard as CanExecuteCommand, so bindings update only when the delayed
                // state flips.
                if (!value.Equals(m_IsInDelayedMode))
                {
                    m_IsInDelayedMode = value;
                    RaisePropertyChanged(() => IsInDelayedMode);
                }
            }
        }

        /// <summary>
        /// Gets the Groups check.
        /// </summary>
        public IList<GroupCheckItemModel> GroupsCheck
        {
            get;
            set;
        }
        #endregion Public Propreties

        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="configurationService">Instance of ConfigurationService</param>
        /// <param name="communicationService">Instance of CommunicationService</param>
        /// <param name="systemService">Instance of SystemService</param>
        /// <param name="systemCommandService">Instance of SystemCommandService</param>        
        /// <param name="launchingCommandService">Instance of LaunchingCommandService</param>  
        public CommandSystemContentViewModel(IConfigurationService configurationService, ICommunicationService communicationService, ISystemService systemService, ISystemCommandService systemCommandService,
            ILaunchingCommandService launchingCommandService)
        {            
            // Each dependency is checked in turn; the first null one is logged and raises
            // ArgumentNullException, so later checks never run.
            if (configurationService == null)
            {
                var errorMsg = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(errorMsg, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("configurationService", errorMsg);
            }

            if (communicationService == null)
            {
                const string message = "The parameter 'communicationService' is null";
                Logger.Log(GetType().Name + " - Constructor - The parameter 'communicationService' is null.", Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("communicationService", message);
            }

            if (systemService == null)
            {
                var errorMsg = GetType().Name + " - Constructor - The parameter 'systemService' is null.";
                Logger.Log(errorMsg, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("systemService", errorMsg);
            }

            if (systemCommandService == null)
            {
                var errorMsg = GetType().Name + " - Constructor - The parameter 'systemCommandService' is null.";
                Logger.Log(errorMsg, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("systemCommandService", errorMsg);
            }

            if(launchingCommandService == null)
            {
                var message = GetType().Name + " - Constructor - The parameter 'launchingCommandService' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("launchingCommandService", message);
            }
            
            m_LaunchingCommandService = launchingCommandService;
            // The handler is attached at construction; OnNavigatedTo detaches and reattaches it so
            // only one copy stays subscribed.
            m_LaunchingCommandService.SystemModeChanged  += OnSystemModeChanged;

            m_ConfigurationService = configurationService;
            m_CommunicationService = communicationService;
            m_SystemService = systemService;
            m_SystemCommandService = systemCommandService;
            // Observable collections let the view follow the Clear and Add calls made during
            // initialization and refresh.
            AvailableCommands = new ObservableCollection<ACommandModel>();
            GroupsCheck = new ObservableCollection<GroupCheckItemModel>();
            // The token is kept so Cleanup can unsubscribe and OnNavigatedTo can tell, by a null
            // token, that it must subscribe again.
            m_CultureInfoChangedEvent = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
        }
                
        private void OnSystemModeChanged(SendCommandActionCommunicationBo action)
        {
            // The delayed flag comes from the alarm system object's mode, not from the action's
            // mode string; the four delayed-exit armed modes set it and every other mode clears
            // it.
            switch(m_CurrentAlarmSystem.SystemMode)
            {
                case AlarmSystemSystemMode.ArmedDelayedExit:
                case AlarmSystemSystemMode.ArmedZoneDelayedExit:
                case AlarmSystemSystemMode.ArmedPartial1DelayedExit:
                case AlarmSystemSystemMode.ArmedPartial2DelayedExit:
                    IsInDelayedMode = true;
                    break;
                default:
                    IsInDelayedMode = false;
                    break;
            }

            // The state text is refetched right away, while the group list is rebuilt later on the
            // UI thread.
            SystemState = m_SystemService.GetSystemState(false);
            // Stored before the UI-thread refresh is queued so RefreshSelectedGroups can find it
            // and report its anomaly.
            m_SystemModeAction = action;
            ExecuteOnUiThread(RefreshSelectedGroups);
        }

        /// <summary>
        /// Refreshes the selected groups.
        /// </summary>
        private void RefreshSelectedGroups()
        {
            // The list is rebuilt from scratch on each refresh instead of being updated in place.
            GroupsCheck.Clear();

            // Counts entries added so far, starting at 1, so at most WorkingZonesNumber items are
            // listed.
            int indexMax = 1;
            var zonesNumber = m_CurrentAlarmSystem.WorkingZonesNumber;

            // Get the active zones depending on mode.
            BinaryZoneContainer binaryZoneContainer;
            // Presence mode lists its own zone set; every other mode uses the general active
            // zones.
            if (m_CurrentAlarmSystem.SystemMode == AlarmSystemSystemMode.ArmedPresence)
            {
                binaryZoneContainer = m_CurrentAlarmSystem.PresenceActiveZones;
            }
            else
            {
                binaryZoneContainer = m_CurrentAlarmSystem.ActiveZones;
            }

            // Produces a group number to active flag map from the binary zone container, for the
            // working zone count.
            var dicData = MemoryAreaUtils.GetGroupsValue(binaryZoneContainer, m_CurrentAlarmSystem.WorkingZonesNumber);

            foreach (KeyValuePair<int, bool> keyValuePair in dicData)
            {
                // Example: with WorkingZonesNumber 4 and six map entries, entries one to four are
                // added and the loop stops before the fifth; with 0 zones nothing is added.
                if (indexMax > zonesNumber)
                {
                    break;
                }

                // The group number is formatted with the invariant culture so the label does not
                // change with the UI language.
                GroupsCheck.Add(new GroupCheckItemModel(keyValuePair.Key.ToString(CultureInfo.InvariantCulture), keyValuePair.Value));
                indexMax++;                
            }

            // A pending action exists only after a SystemModeChanged; a refresh started from
            // Initialize alone skips this block.
            if(m_SystemModeAction != null)
            {
                // A null Anomaly is not equal to the constant and is passed on, but
                // OnSystemModeActionAnomaly shows nothing for null or empty text.
                if(!string.Equals(m_SystemModeAction.Anomaly, NO_SYSTEM_MODE_ANOMALY))
                {
                    OnSystemModeActionAnomaly(m_SystemModeAction.Mode, m_SystemModeAction.Anomaly);
                }

                // Cleared after reporting so a later refresh does not show the same anomaly again.
                m_SystemModeAction = null;
            }
        }
        
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Subscriptions dropped by Cleanup on a previous navigation away are restored here.
            m_LaunchingCommandService.SystemModeChanged  -= OnSystemModeChanged;
            // Removing before adding keeps a single handler attached, since the constructor
            // already subscribed and repeated navigations would otherwise stack copies.
            m_LaunchingCommandService.SystemModeChanged  += OnSystemModeChanged;
            if (m_CultureInfoChangedEvent == null)
            {
                m_CultureInfoChangedEvent = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
            }

            // Without a current alarm system nothing is initialized, and the previous commands and
            // groups stay as they were.
            if (m_ConfigurationService != null && m_ConfigurationService.CurrentAlarmSystem != null)
            {
                // The `as` cast gives null if the configured device is not an
                // IAlarmSystemDeviceBo.
                m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                Initialize();
            }
        }

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);
            // The mode-change and culture subscriptions are dropped here. A later OnNavigatedTo on
            // this same instance subscribes them again.
            Cleanup();
        }

        /// <summary>
        /// Initializes the ViewModel.
        /// </summary>
        private void Initialize()
        {
            // State text is set synchronously, while the group list is filled through the UI
            // thread below.
            SystemState = m_SystemService.GetSystemState(false);
            ActionsInitialize();
            // The group rebuild is marshalled to the UI thread because it changes a bound
            // observable collection.
            ExecuteOnUiThread(RefreshSelectedGroups);
        }

        private void ActionsInitialize()
        {
            var stopCmdModel = new StopCommandModel(m_ConfigurationService, m_CommunicationService, m_LaunchingCommandService);
            var runCmdModel = new RunCommandModel(m_ConfigurationService, m_CommunicationService, m_LaunchingCommandService);
            // The partial and presence commands get the alarm system's zone containers as they are
            // when navigation happens.
            var partialRunCmdModel1 = new PartialRun1CommandModel(m_ConfigurationService, m_CommunicationService, m_LaunchingCommandService, m_CurrentAlarmSystem.PartiallyActiveZones1);
            var partialRunCmdModel2 = new PartialRun2CommandModel(m_ConfigurationService, m_CommunicationService, m_LaunchingCommandService, m_CurrentAlarmSystem.PartiallyActiveZones2);
            var presenceRunCmdModel = new PresenceRunCommandModel(m_ConfigurationService, m_CommunicationService, m_LaunchingCommandService, m_CurrentAlarmSystem.PresenceActiveZones);
            var groupRunCmdModel = new GroupRunCommandModel(m_ConfigurationService, m_CommunicationService, m_LaunchingCommandService);
            var groupStopCmdModel = new GroupStopCommandModel(m_ConfigurationService, m_CommunicationService, m_LaunchingCommandService);

            // Clearing first makes each navigation produce exactly these seven commands; Cleanup
            // has already detached handlers from the previous ones.
            AvailableCommands.Clear();
            AvailableCommands.Add(stopCmdModel);
            AvailableCommands.Add(runCmdModel);
            AvailableCommands.Add(partialRunCmdModel1);
            AvailableCommands.Add(partialRunCmdModel2);
            AvailableCommands.Add(presenceRunCmdModel);
            AvailableCommands.Add(groupRunCmdModel);
            AvailableCommands.Add(groupStopCmdModel);

            // Each command reports selection through ValueChanged, which OnSelectedCommandChanged
            // turns into SelectedCommand.
            AvailableCommands.ToList().ForEach(x => x.ValueChanged += OnSelectedCommandChanged);
            // Only the first command, the stop command, is asked to re-query whether its launch
            // action can run.
            AvailableCommands.First().LaunchActionCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Triggerred when CultureInfo is changed.
        /// </summary>
        /// <param name="obj"></param>
        private void OnCultureInfoChangedEvent(CultureInfo obj)
        {
            // Refetching regenerates the state text in the new culture; the group labels use the
            // invariant culture and are not refreshed.
            SystemState = m_SystemService.GetSystemState(false);
        }

        private void OnSelectedCommandChanged(object source, object lastValue, object newValue)
        {
            // Only a change to true selects the source command; a change to false leaves
            // SelectedCommand as it is.
            if((bool)newValue)
            {
                SelectedCommand = (ACommandModel)source;
            }
        }

        private void OnSystemModeActionAnomaly(string mode, string anomaly)
        {
            // The mode comes from the action's mode string, converted for the current alarm
            // system, and can differ from the mode used for IsInDelayedMode.
            var systemMode = m_SystemCommandService.ConvertToAlarmSystemSystemMode(mode, m_CurrentAlarmSystem);

            // Strings shorter than six characters, null or empty produce no dialog.
            if(!string.IsNullOrEmpty(anomaly) && anomaly.Length >= SYSTEM_MODE_ANOMALY_LENGTH)
            {
                // Each flag is a '1' at a fixed position; position 3 is not read here.
                var wrongProgram = anomaly[0] == '1';
                var somethingRemain = anomaly[1] == '1';
                var tamper = anomaly[2] == '1';
                var detectorPresenceRemain = anomaly[4] == '1';
                var booting = anomaly[5] == '1';

                var sb = new StringBuilder();

                // Booting overrides everything: for "000001" only the booting message is shown,
                // whatever the mode or other flags.
                if(booting)
                {
                    sb.Append(SystemCommandResources.OnSystemModeActionAnomalyBootingBlocking);
                }
                else
                {
                    // Each mode group shows its own introduction and a subset of the flags as
                    // bullet lines ending in a newline.
                    switch(systemMode)
                    {
                        // For delayed-exit modes, "110000" yields the delayed introduction, then
                        // the system bullet, then the open-issue bullet.
                        case AlarmSystemSystemMode.ArmedDelayedExit:
                        case AlarmSystemSystemMode.ArmedZoneDelayedExit:
                        case AlarmSystemSystemMode.ArmedPartial1DelayedExit:
                        case AlarmSystemSystemMode.ArmedPartial2DelayedExit:
                            sb.Append(SystemCommandResources.OnSystemModeActionAnomalyIntroductionArmedDelayed);
                            sb.Append(Environment.NewLine);

                            if(somethingRemain)
                            {
                                sb.Append(string.Format("• {0}", SystemCommandResources.OnSystemModeActionAnomalySystem));
                                sb.Append(Environment.NewLine);
                            }

                            if(wrongProgram)
                            {
                                sb.Append(string.Format("• {0}", SystemCommandResources.OnSystemModeActionAnomalyOpenIssue));
                                sb.Append(Environment.NewLine);
                            }
                            break;
                        // Armed modes also list the ejected-detector flag, which the other groups
                        // ignore.
                        case AlarmSystemSystemMode.Armed:
                        case AlarmSystemSystemMode.ArmedZone:
                        case AlarmSystemSystemMode.ArmedPartial1:
                        case AlarmSystemSystemMode.ArmedPartial2:
                        case AlarmSystemSystemMode.ArmedPresence:
                            sb.Append(SystemCommandResources.OnSystemModeActionAnomalyIntroductionArmed);
                            sb.Append(Environment.NewLine);

                            if(somethingRemain)
                            {
                                sb.Append(string.Format("• {0}", SystemCommandResources.OnSystemModeActionAnomalySystem));
                                sb.Append(Environment.NewLine);
                            }

                            if(wrongProgram)
                            {
                                sb.Append(string.Format("• {0}", SystemCommandResources.OnSystemModeActionAnomalyOpenIssue));
                                sb.Append(Environment.NewLine);
                            }

                            if(detectorPresenceRemain)
                            {
                                sb.Append(string.Format("• {0}", SystemCommandResources.OnSystemModeActionAnomalyEjectedDetector));
                                sb.Append(Environment.NewLine);
                            }
                            break;
                        // Stopped modes list the tamper flag and never the open-issue flag.
                        case AlarmSystemSystemMode.Stopped:
                        case AlarmSystemSystemMode.StoppedPartialZone:
                            sb.Append(SystemCommandResources.OnSystemModeActionAnomalyIntroductionStopped);
                            sb.Append(Environment.NewLine);

                            if(somethingRemain)
                            {
                                sb.Append(string.Format("• {0}", SystemCommandResources.OnSystemModeActionAnomalySystem));
                                sb.Append(Environment.NewLine);
                            }

                            if(tamper)
                            {
                                sb.Append(string.Format("• {0}", SystemCommandResources.OnSystemModeActionAnomalySystemAlarm));
                                sb.Append(Environment.NewLine);
                            }
                            break;
                        // These modes, and any unlisted value, get only the generic introduction
                        // with no bullet lines.
                        case AlarmSystemSystemMode.Unknown:
                        case AlarmSystemSystemMode.Test:
                        case AlarmSystemSystemMode.Partial:
                        default:
                            sb.Append(SystemCommandResources.OnSystemModeActionAnomalyIntroductionGeneric);                            
                            break;
                    }
                }

                // The dialog is shown even when no bullet applies, so it can hold only an
                // introduction.
                DialogService.ShowInformation(SystemCommandResources.OnSystemModeActionAnomalyTitle, sb.ToString(), null);
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();

            // The culture subscription is dropped only if one is held, so repeated Cleanup calls
            // do not fail.
            if (m_CultureInfoChangedEvent != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_CultureInfoChangedEvent);
                // Nulling the token is what makes OnNavigatedTo subscribe again on the next visit.
                m_CultureInfoChangedEvent = null;
            }

            // Each command model is cleaned up and unhooked from this view model before
            // ActionsInitialize replaces the list.
            if(AvailableCommands != null)
            {
                AvailableCommands.ToList().ForEach(x =>
                    {
                        x.Cleanup();
                        x.ValueChanged -= OnSelectedCommandChanged;
                    }
                );
            }

            if(m_LaunchingCommandService != null)
            {
                // Detaching here stops mode changes from reaching this instance while the page is
                // not shown.
                m_LaunchingCommandService.SystemModeChanged  -= OnSystemModeChanged;
            }

            // A pending action is discarded so an old anomaly is not reported after the page is
            // shown again.
            m_SystemModeAction = null;
        }
    }
}
