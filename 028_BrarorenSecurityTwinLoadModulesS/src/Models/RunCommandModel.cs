/*
 * Models the plain run command, which has no group selection. It is enabled when the panel is
 * connected and the system is not already Armed or RunSilent, and launching asks the service to
 * run with no arguments. CommandName is set at construction and set again on each culture change,
 * so the label follows the current language.
 */
using System.Globalization;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.SystemCommand.Services;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.Models
{
    /// <summary>
    /// Class RunCommandModel
    /// </summary>
    public class RunCommandModel : ACommandModel
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configurationService"></param>
        /// <param name="communicationService"></param>
        /// <param name="launchingCommandService"></param>
        public RunCommandModel(IConfigurationService configurationService,
            ICommunicationService communicationService,
            ILaunchingCommandService launchingCommandService)
            : base(configurationService, communicationService, launchingCommandService)
        {
            CommandName = SystemCommandResources.SystemStateRun;
        }
        #endregion


        #region Methods

        /// <summary>
        /// CultureInfo event Handler
        /// </summary>
        protected override void OnCultureInfoChangedEvent(CultureInfo obj)
        {
            // obj is not used; the resource is read again so the name follows the new culture.
            CommandName = SystemCommandResources.SystemStateRun;
        }

        /// <summary>
        /// Defined if the command can be execute
        /// </summary>
        /// <returns></returns>
        protected override bool CanExecuteCommand()
        {
            bool canMakeRun = false;

            // Armed and RunSilent fall through to break with canMakeRun still false; every other
            // mode, Stopped included, enables the command only in connected mode.
            switch (m_CurrentAlarmSystem.SystemMode)
            {
                case AlarmSystemSystemMode.Armed:
                case AlarmSystemSystemMode.RunSilent:
                    break;

                default:
                    if (m_IsConnectedMode)
                    {
                        canMakeRun = true;
                    }
                    break;
            }

            return canMakeRun;
        }

        protected override void OnLaunchActionCommand()
        {
            // This calls the parameterless overload of LaunchRunCommand, not the overload that
            // takes a device and channel.
            m_LaunchingCommandService.LaunchRunCommand();
        }
        #endregion
    }
}
