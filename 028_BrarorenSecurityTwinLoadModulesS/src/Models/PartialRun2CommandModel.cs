/*
 * Models the partial run 2 command. Its check boxes start from the groupsState given to the
 * constructor. The command turns on when the user's ticks differ from that start, or, if they
 * match, when the panel is connected and the system is neither ArmedPartial2 nor
 * PartialRun2Silent. Launching passes no group list to the service.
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
    /// Class PartialRun2CommandModel
    /// </summary>
    public class PartialRun2CommandModel : ACommandModel
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configurationService"></param>
        /// <param name="communicationService"></param>
        /// <param name="launchingCommandService"></param>
        public PartialRun2CommandModel(IConfigurationService configurationService,
                    ICommunicationService communicationService,
                    ILaunchingCommandService launchingCommandService,
                    BinaryZoneContainer groupsState)
            : base(configurationService, communicationService, launchingCommandService)
        {
            GroupsCheck = new ObservableCollection<GroupCheckItemModel>();
            // The selection returned for groupsState is kept in m_InitialGroupsSelection, which
            // CanExecuteCommand later compares each check box against.
            m_InitialGroupsSelection = GroupsInitialize(groupsState);

            InitializeGroupsWithOriginValues();
            CommandName = SystemCommandResources.SystemStatePartialRun2;
        }
        #endregion


        #region Methods

        /// <summary>
        /// Defined if the command can be execute
        /// </summary>
        /// <returns></returns>
        protected override bool CanExecuteCommand()
        {
            bool canMakePartialRun = false;

            for (int x = 1; x <= GroupsCheck.Count; x++)
            {
                // Entry x of the starting selection is matched with box x - 1; for example, with
                // two groups starting false and true and both boxes ticked, x = 1 differs and the
                // result is true.
                if (GroupsCheck[x - 1].IsChecked != m_InitialGroupsSelection[x])
                {
                    canMakePartialRun = true;
                    break;
                }
            }
            // This is reached only when every box matches the start; a differing box has already
            // set true regardless of m_IsConnectedMode.
            if (!canMakePartialRun)
            {
                switch (m_CurrentAlarmSystem.SystemMode)
                {
                    // With no change, being in ArmedPartial2 or PartialRun2Silent already keeps
                    // the command off.
                    case AlarmSystemSystemMode.ArmedPartial2:
                    case AlarmSystemSystemMode.PartialRun2Silent:
                        break;

                    default:
                        if (m_IsConnectedMode)
                        {
                            canMakePartialRun = true;
                        }
                        break;
                }
            }
            return canMakePartialRun;
        }

        /// <summary>
        /// CultureInfo event Handler
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo obj)
        {
            CommandName = SystemCommandResources.SystemStatePartialRun2;
        }

        /// <summary>
        /// Launch the command
        /// </summary>
        protected override void OnLaunchActionCommand()
        {
            // This call has no arguments, so the ticked groups do not travel with it.
            m_LaunchingCommandService.LaunchPartialRun2Command();
        }
        #endregion
    }
}
