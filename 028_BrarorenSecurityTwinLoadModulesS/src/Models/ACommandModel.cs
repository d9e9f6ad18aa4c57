/*
 * Shared base for the system command view models. It holds the configuration, communication and
 * command-launching services, and exposes a launch command that is created on first use and whose
 * enablement each subclass decides through CanExecuteCommand. A subclass assigns
 * m_InitialGroupsSelection, usually from GroupsInitialize, and then calls
 * InitializeGroupsWithOriginValues, which rebuilds GroupsCheck and hooks each item so that a check
 * change re-evaluates the launch command. System mode changes from the launching service also
 * re-evaluate it, and culture changes go to the abstract OnCultureInfoChangedEvent. Cleanup must
 * be called to detach these subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Modules.SystemCommand.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.Models
{
    public abstract class ACommandModel : BrarorenViewModelBase
    {
        #region Fields
        protected readonly IConfigurationService m_ConfigurationService;
        /// <summary>
        /// Taken with an as-cast, so it is null when the configured current alarm system is not an
        /// IAlarmSystemDeviceBo; GroupsInitialize then returns an empty map.
        /// </summary>
        protected readonly IAlarmSystemDeviceBo m_CurrentAlarmSystem;
        private readonly ICommunicationService m_CommunicationService;
        protected readonly ILaunchingCommandService m_LaunchingCommandService;
        /// <summary>
        /// Maps a group number to its initial check state; a subclass must assign it before
        /// InitializeGroupsWithOriginValues runs, because that method enumerates it.
        /// </summary>
        protected IDictionary<int, bool> m_InitialGroupsSelection;
        /// <summary>
        /// Set once in the constructor and never refreshed, so a later change of connection state
        /// does not affect this instance.
        /// </summary>
        protected readonly bool m_IsConnectedMode;

        private string m_CommandName;

        private SubscriptionToken m_CultureInfoChangedEvent;
        private bool m_IsGroupEditing;
        private bool m_IsSelected;

        private DelegateCommand m_LaunchActionCommand;
        #endregion

        #region Properties
        /// <summary>
        /// True only while group editing is on and this command is selected; both setters raise its
        /// change so bindings stay in step.
        /// </summary>
        public bool IsGroupManagerActivated
        {
            get { return m_IsGroupEditing && m_IsSelected; }
        }

        public bool IsGroupEditing
        {
            get { return m_IsGroupEditing; }
            set
            {
                if (!value.Equals(m_IsGroupEditing))
                {
                    m_IsGroupEditing = value;
                    RaisePropertyChanged(() => IsGroupEditing);
                    RaisePropertyChanged(() => IsGroupManagerActivated);
                }
            }
        }

        public string CommandName
        {
            get { return m_CommandName; }
            protected set
            {
                if (m_CommandName != value)
                {
                    m_CommandName = value;
                    RaisePropertyChanged(() => CommandName);
                }
            }
        }

        /// <summary>
        /// Built on first access and then reused, so RaiseCanExecuteChanged calls from the event
        /// handlers reach the same instance the view is bound to; because CanExecuteCommand is
        /// virtual, subclasses decide when it is enabled.
        /// </summary>
        public DelegateCommand LaunchActionCommand
        {
            get
            {
                if (m_LaunchActionCommand == null)
                    m_LaunchActionCommand = new DelegateCommand(OnLaunchActionCommand, CanExecuteCommand);

                return m_LaunchActionCommand;
            }
        }

        public IList<GroupCheckItemModel> GroupsCheck
        {
            get;
            set;
        }

        public ValueChangedDelegate ValueChanged { get; set; }

        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                if (m_IsSelected != value)
                {
                    m_IsSelected = value;
                    RaisePropertyChanged(() => IsSelected);
                    RaisePropertyChanged(() => IsGroupManagerActivated);

                    // The old value is passed as !m_IsSelected because a changed bool can only
                    // have held the opposite; selecting an item reports (this, false, true).
                    if (ValueChanged != null)
                        ValueChanged(this, !m_IsSelected, value);
                }
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Each null service is logged and then rejected with ArgumentNullException before any
        /// field is set or any event is hooked.
        /// </summary>
        protected ACommandModel(IConfigurationService configurationService, ICommunicationService communicationService, ILaunchingCommandService launchingCommandService)
        {
            if (configurationService == null)
            {
                string exceptionMessage = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(exceptionMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            if (communicationService == null)
            {
                string exceptionMessage = GetType().Name + " - Constructor - The parameter 'communicationService' is null.";
                Logger.Log(exceptionMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }
            if (launchingCommandService == null)
            {
                string exceptionMessage = GetType().Name + " - Constructor - The parameter 'launchingCommandService' is null.";
                Logger.Log(exceptionMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("launchingCommandService", "The parameter 'launchingCommandService' is null");
            }

            m_ConfigurationService = configurationService;
            m_CommunicationService = communicationService;
            m_LaunchingCommandService = launchingCommandService;
            // Lets a system mode change re-query whether the launch command can run; Cleanup
            // removes this handler.
            m_LaunchingCommandService.SystemModeChanged += OnSystemModeChanged;
            m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;

            m_CultureInfoChangedEvent = EventAggregator.GetEvent<CultureInfoChangedEvent>()
                .Subscribe(OnCultureInfoChangedEvent);

            // Starts empty; subclasses fill it through InitializeGroupsWithOriginValues.
            GroupsCheck = new System.Collections.ObjectModel.ObservableCollection<GroupCheckItemModel>();
            m_IsConnectedMode = CheckIfIsConnectedMode();
        }

        /// <summary>
        /// The action argument is ignored; only the command's enablement is refreshed.
        /// </summary>
        private void OnSystemModeChanged(SendCommandActionCommunicationBo action)
        {
            LaunchActionCommand.RaiseCanExecuteChanged();
        }
        #endregion

        #region Methods
        protected abstract void OnCultureInfoChangedEvent(CultureInfo obj);
        protected abstract void OnLaunchActionCommand();

        /// <summary>
        /// Builds a map with keys 1 through WorkingZonesNumber, each holding the state read from
        /// groupsState; with four working zones the keys are 1, 2, 3 and 4. It returns an empty map
        /// when there is no current alarm system.
        /// </summary>
        protected Dictionary<int, bool> GroupsInitialize(BinaryZoneContainer groupsState)
        {
            Dictionary<int, bool> groups = new Dictionary<int, bool>();

            if (m_CurrentAlarmSystem != null)
            {
                IDictionary<int, bool> groupsValue = GetGroupsValue(groupsState);
                for (int groupIndex = 1, zoneNumber = m_CurrentAlarmSystem.WorkingZonesNumber; groupIndex <= zoneNumber; groupIndex++)
                {
                    groups.Add(groupIndex, groupsValue[groupIndex]);
                }
            }

            return groups;
        }

        /// <summary>
        /// Reads each working group's state from the container by mapping index 1 to
        /// NumberGroup.Group1, up through index 8 to Group8, and keys the result by that same
        /// index.
        /// </summary>
        private IDictionary<int, bool> GetGroupsValue(BinaryZoneContainer groupContainer)
        {
            Dictionary<int, bool> groupsValues = new Dictionary<int, bool>();

            // Fill the groups containers
            for (int groupIndex = 1; groupIndex <= m_CurrentAlarmSystem.WorkingZonesNumber; groupIndex++)
            {
                NumberGroup groupNumber = default(NumberGroup);
                switch (groupIndex)
                {
                    case 1:
                        groupNumber = NumberGroup.Group1;
                        break;
                    case 2:
                        groupNumber = NumberGroup.Group2;
                        break;
                    case 3:
                        groupNumber = NumberGroup.Group3;
                        break;
                    case 4:
                        groupNumber = NumberGroup.Group4;
                        break;
                    case 5:
                        groupNumber = NumberGroup.Group5;
                        break;
                    case 6:
                        groupNumber = NumberGroup.Group6;
                        break;
                    case 7:
                        groupNumber = NumberGroup.Group7;
                        break;
                    case 8:
                        groupNumber = NumberGroup.Group8;
                        break;
                }

                groupsValues.Add(groupIndex, groupContainer.GetValue(groupNumber));
            }

            return groupsValues;
        }

        /// <summary>
        /// True only when a communication type is configured and the link is either connected or
        /// still connecting.
        /// </summary>
        private bool CheckIfIsConnectedMode()
        {
            return m_CommunicationService != null && m_CommunicationService.Type != CommunicationType.None &&
                   (m_CommunicationService.State == Business.Services.ServicesContract.Enumeration.CommunicationState.Connected ||
                    m_CommunicationService.State == Business.Services.ServicesContract.Enumeration.CommunicationState.Connecting);
        }

        /// <summary>
        /// Detaches the culture subscription, the handler on each group item and the system mode
        /// handler, so that those publishers stop calling into this instance; each group item is
        /// also cleaned up.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            // Unregister from event aggregator
            if (m_CultureInfoChangedEvent != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>()
                    .Unsubscribe(m_CultureInfoChangedEvent);
            }

            if (GroupsCheck != null)
            {
                GroupsCheck.ToList().ForEach(x =>
                    {
                        x.Cleanup();
                        x.ValueChanged -= OnGroupSelectionChanged;
                    }
                );
            }

            if (m_LaunchingCommandService != null)
            {
                 m_LaunchingCommandService.SystemModeChanged -= OnSystemModeChanged;
            }
        }

        /// <summary>
        /// Reset values to origin
        /// </summary>
        public virtual void ResetValues()
        {

        }

        /// <summary>
        /// Handlers come off the old items before the list is cleared, so discarded items stop
        /// refreshing the launch command. New items are then built from m_InitialGroupsSelection,
        /// with the group number as an invariant-culture name (key 3 becomes "3"), and hooked.
        /// </summary>
        protected void InitializeGroupsWithOriginValues()
        {
            GroupsCheck.ToList().ForEach(x => x.ValueChanged -= OnGroupSelectionChanged);
            GroupsCheck.Clear();

            // Load command group indicators with values
            m_InitialGroupsSelection.ToList().ForEach(x => GroupsCheck.Add(new GroupCheckItemModel(x.Key.ToString(CultureInfo.InvariantCulture), x.Value)));
            GroupsCheck.ToList().ForEach(x => x.ValueChanged += OnGroupSelectionChanged);
        }

        /// <summary>
        /// The base rule allows launching at any time; subclasses override it.
        /// </summary>
        protected virtual bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// True for the five pause modes listed. GroupStopCommandModel uses it to keep its command
        /// disabled. It reads m_CurrentAlarmSystem, so a current alarm system is expected.
        /// </summary>
        protected bool IsSystemModeForbiddenForGroup()
        {
            AlarmSystemSystemMode systemMode = m_CurrentAlarmSystem.SystemMode;

            return systemMode ==  AlarmSystemSystemMode.AlarmPause ||
                   systemMode == AlarmSystemSystemMode.GroupOnPause ||
                   systemMode == AlarmSystemSystemMode.WorkingAlarmPause ||
                   systemMode == AlarmSystemSystemMode.WorkingGroupOnPause ||
                   systemMode == AlarmSystemSystemMode.DefectPause;
        }

        /// <summary>
        /// Raised by any group item whose value changes, so checking or unchecking a group
        /// re-evaluates the launch command.
        /// </summary>
        private void OnGroupSelectionChanged(object source, object lastvalue, object newvalue)
        {
            LaunchActionCommand.RaiseCanExecuteChanged();
        }
        #endregion
    }
}
