/*
 * Command that stops the chosen groups. It starts with one check item per working group. Its
 * launch command is enabled only in connected mode, outside the pause system modes, and with at
 * least one group checked. On launch it sends the names of the checked groups to the launching
 * service.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Modules.SystemCommand.Services;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.Models
{
    public class GroupStopCommandModel : ACommandModel
    {
        #region Constructors
        public GroupStopCommandModel(IConfigurationService configurationService, ICommunicationService communicationService, ILaunchingCommandService launchingCommandService)
            : base(configurationService, communicationService, launchingCommandService)
        {
            GroupsCheck = new System.Collections.ObjectModel.ObservableCollection<GroupCheckItemModel>();

            // Initialize GroupStop with all groups to 0
            m_InitialGroupsSelection = GroupsInitialize(new BinaryZoneContainer(0));

            // Switching editing on makes IsGroupManagerActivated true as soon as this command is
            // selected; InitializeGroupsWithOriginValues has to follow the assignment of
            // m_InitialGroupsSelection above.
            IsGroupEditing = true;
            InitializeGroupsWithOriginValues();
            CommandName = SystemCommandResources.SystemStateStopGroup;
        }
        #endregion
        #region Methods
        protected override void OnLaunchActionCommand()
        {
            // ToList takes a snapshot of the checked items at the moment of launch.
            IEnumerable<GroupCheckItemModel> groupsToStop = GroupsCheck.Where(group => group.IsChecked).ToList();
            LaunchGroupsStopCommand(groupsToStop);
        }

        /// <summary>
        /// Reset values to origin
        /// </summary>
        public override void ResetValues()
        {
            // Rebuilds the check items from the initial selection and discards the user's checks.
            InitializeGroupsWithOriginValues();
        }

        /// <summary>
        /// Example: connected, the system mode is not a pause mode, and of four groups only group 3
        /// is checked, so the loop finds it at index 3 and returns true. If no group is checked, or
        /// the instance was built while disconnected, the result is false.
        /// </summary>
        protected override bool CanExecuteCommand()
        {
            bool isGroupSelected = false;
            if (m_IsConnectedMode && !IsSystemModeForbiddenForGroup())
            {
                for (int groupIndex = 1; groupIndex <= GroupsCheck.Count; groupIndex++)
                {
                    if (GroupsCheck[groupIndex - 1].IsChecked)
                    {
                        isGroupSelected = true;
                        break;
                    }
                }
            }

            return isGroupSelected;
        }

        protected override void OnCultureInfoChangedEvent(CultureInfo obj)
        {
            CommandName = SystemCommandResources.SystemStateStopGroup;
        }

        private void LaunchGroupsStopCommand(IEnumerable<GroupCheckItemModel> groupsToStop)
        {
            // An empty selection sends nothing.
            if (groupsToStop != null && groupsToStop.Any())
            {
                m_LaunchingCommandService.LaunchGroupsStopCommand(groupsToStop.Select(x => x.GroupName).ToList());
            }
        }
        #endregion
    }
}
