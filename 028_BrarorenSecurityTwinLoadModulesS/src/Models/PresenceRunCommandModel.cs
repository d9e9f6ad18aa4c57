/*
 * Models the presence run command, with group check boxes seeded from the groupsState passed in.
 * It can run when the ticks differ from that starting selection. With no difference, it can run
 * only when the panel is connected and the system is not already ArmedPresence. Launching calls
 * the service with no group list.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.SystemCommand.Services;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.Models
{
    /// <summary>
    /// Class PresenceRunCommandModel
    /// </summary>
    public class PresenceRunCommandModel : ACommandModel
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configurationService"></param>
        /// <param name="communicationService"></param>
        /// <param name="launchingCommandService"></param>
        public PresenceRunCommandModel(IConfigurationService configurationService,
                    ICommunicationService communicationService,
                    ILaunchingCommandService launchingCommandService,
                    BinaryZoneContainer groupsState)
            : base(configurationService, communicationService, launchingCommandService)
        {
            GroupsCheck = new ObservableCollection<GroupCheckItemModel>();
            // The selection built for groupsState is kept so that CanExecuteCommand can detect
            // user edits against it.
            m_InitialGroupsSelection = GroupsInitialize(groupsState);

            InitializeGroupsWithOriginValues();
            CommandName = SystemCommandResources.SystemStatePresenceRun;
        }
        #endregion


        #region Methods

        /// <summary>
        /// CultureInfo event Handler
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo obj)
        {
            // obj is not used; the label is read again from the resources.
            CommandName = SystemCommandResources.SystemStatePresenceRun;
        }

        /// <summary>
        /// Defined if the command can be execute
        /// </summary>
        /// <returns></returns>
        protected override bool CanExecuteCommand()
        {
            bool canMakePresenceRun = false;

            for (int x = 1; x <= GroupsCheck.Count; x++)
            {
                // The starting selection is read at the 1-based x and the boxes at x - 1; with
                // three groups where only the third differs, the loop ends at x = 3 with true.
                if (GroupsCheck[x - 1].IsChecked != m_InitialGroupsSelection[x])
                {
                    canMakePresenceRun = true;
                    break;
                }
            }
            // A differing box has already set true without any check of m_IsConnectedMode; this
            // branch handles the unchanged case.
            if (!canMakePresenceRun)
            {
                // Only ArmedPresence is excluded here, so every other mode enables the command
                // once the panel is connected.
                if (m_CurrentAlarmSystem.SystemMode != AlarmSystemSystemMode.ArmedPresence
                    && m_IsConnectedMode)
                {
                    canMakePresenceRun = true;
                }
            }
            return canMakePresenceRun;
        }

        /// <summary>
        /// Launch the command
        /// </summary>
        protected override void OnLaunchActionCommand()
        {
            // The call takes no arguments; the ticked boxes are not sent.
            m_LaunchingCommandService.LaunchPresenceRunCommand();
        }
        #endregion
    }
}
