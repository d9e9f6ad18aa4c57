/*
 * Models the stop command: it is enabled when the panel is connected and the system is in any mode
 * other than Stopped, and launching calls the parameterless stop on the launching service.
 */
using System.Globalization;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.SystemCommand.Services;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.Models
{
    public class StopCommandModel : ACommandModel
    {

        public StopCommandModel(IConfigurationService configurationService, ICommunicationService communicationService,
            ILaunchingCommandService launchingCommandService)
            : base(configurationService, communicationService, launchingCommandService)
        {
            CommandName = SystemCommandResources.SystemStateStop;
        }

        /// <summary>
        /// CultureInfo event Handler
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo obj)
        {
            // obj is unused; the resource is read again in the new culture.
            CommandName = SystemCommandResources.SystemStateStop;
        }

        protected override bool CanExecuteCommand()
        {
            bool canStop = false;

            // Both conditions must hold: a Stopped system or a disconnected panel leaves canStop
            // false.
            if (m_CurrentAlarmSystem.SystemMode != AlarmSystemSystemMode.Stopped
                && m_IsConnectedMode)
            {
                canStop = true;
            }

            return canStop;
        }

        protected override void OnLaunchActionCommand()
        {
            // The parameterless overload is used here, not the one taking a device and channel.
            m_LaunchingCommandService.LaunchStopCommand();
        }
    }
}
