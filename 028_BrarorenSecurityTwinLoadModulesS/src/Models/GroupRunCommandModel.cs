/*
 * Models the command that runs a chosen set of groups. The user ticks GroupCheckItemModel entries
 * in GroupsCheck, and the command is enabled while at least one is ticked, the panel is connected
 * and the system mode is allowed. Launching sends the names of the ticked groups to the launching
 * service. Its starting selection is built from a container made with 0x00 rather than from a
 * state passed in. ResetValues brings the check boxes back through the same base helper the
 * constructor calls.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.SystemCommand.Services;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.Models
{
    public class GroupRunCommandModel : ACommandModel
    {
        #region Constructor

        public GroupRunCommandModel(IConfigurationService configurationService, ICommunicationService communicationService,
            ILaunchingCommandService launchingCommandService)
            : base(configurationService, communicationService, launchingCommandService)
        {
            GroupsCheck = new ObservableCollection<GroupCheckItemModel>();
            m_InitialGroupsSelection = GroupsInitialize(new BinaryZoneContainer(0x00));

            IsGroupEditing = true;

            InitializeGroupsWithOriginValues();
            CommandName = SystemCommandResources.SystemStateRunGroup;
        }
        #endregion


        #region Methods

        protected override void OnLaunchActionCommand()
        {
            // ToList takes a snapshot of the ticked groups at launch time, so ticks made
            // afterwards do not change what is sent.
            var groupsToRun = GroupsCheck.Where(group => group.IsChecked).ToList();
            LaunchGroupsRunCommand(groupsToRun);
        }

        public override void ResetValues()
        {
            InitializeGroupsWithOriginValues();
        }

        /// <summary>
        /// Define if the command can be launch method
        /// </summary>
        /// <returns></returns>
        protected override bool CanExecuteCommand()
        {
            bool canRunGroups = false;

            if (m_IsConnectedMode && !IsSystemModeForbiddenForGroup())
            {
                // The loop counts from 1 but reads GroupsCheck[x - 1], so it checks each item from
                // 0 to Count - 1 until one is ticked; with three groups and only the second
                // ticked, it stops at x = 2 and returns true.
                for (int x = 1; x <= GroupsCheck.Count; x++)
                {
                    if (GroupsCheck[x - 1].IsChecked)
                    {
                        canRunGroups = true;
                        break;
                    }
                }
            }
            return canRunGroups;

        }

        /// <summary>
        /// CultureInfo event Handler
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo obj)
        {
            CommandName = SystemCommandResources.SystemStateRunGroup;
        }
        #endregion


        #region Private Methods

        /// <summary>
        /// Launch a groups run command to the alarmSystem, launch the command service
        /// </summary>
        private void LaunchGroupsRunCommand(IEnumerable<GroupCheckItemModel> groupsToRun)
        {
            // With an empty selection nothing is sent, so the service does not receive an empty
            // group list from this path.
            if (groupsToRun != null && groupsToRun.Any())
            {
                m_LaunchingCommandService.LaunchGroupsRunCommand(groupsToRun.Select(x => x.GroupName).ToList());
            }
        }
        #endregion
    }
}
