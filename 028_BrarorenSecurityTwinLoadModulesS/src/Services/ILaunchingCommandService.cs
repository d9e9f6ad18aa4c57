using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Modules.SystemCommand.Models;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.InputCard;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.Services
{
    /// <summary>
    /// Interface ILaunchingCommandService
    /// </summary>
    public interface ILaunchingCommandService : System.IDisposable
    {
        /// <summary>
        /// Checks if all local networks of the two devices (installation and gateway) are the same.
        /// </summary>
        void GetIsSameLocalNetworkAsIgdEnabledModem(string gatewayIpAddress, int upnpPort, int upnpIgdProfile, string upnpUrl);

        /// <summary>
        /// Get the installation with the parameters of the camera (local address and rtsp port)
        /// </summary>
        void GetInstallationDeviceWithUserParametersVideoLocalNetworkAddress();

        /// <summary>
        /// Launch the group run command
        /// </summary>
        void LaunchGroupsRunCommand(IList<string> groups);

        /// <summary>
        /// Launch the group stop command
        /// </summary>
        void LaunchGroupsStopCommand(IList<string> groups);

        /// <summary>
        /// Launch the group stop command and the group run command
        /// Launch first the stop command
        /// </summary>
        void LaunchGroupsStopAndRunCommands(IList<string> groupsToStop, IList<string> groupsToRun);

        /// <summary>
        /// Launch the group partial run 1 command
        /// </summary>
        void LaunchPartialRun1Command();

        /// <summary>
        /// Launch the partial run 2 command
        /// </summary>
        void LaunchPartialRun2Command();

        /// <summary>
        /// Launch the presence run command
        /// </summary>
        void LaunchPresenceRunCommand();

        /// <summary>
        /// Launch the stop command
        /// </summary>
        void LaunchStopCommand();

        /// <summary>
        /// Launch the run command
        /// </summary>
        void LaunchRunCommand();

        /// <summary>
        /// Launch the timer command
        /// </summary>
        /// <param name="typeCommandDevice">deviceis the relay command over</param>
        /// <param name="typeCommandChannel">Channel type</param>
        void LaunchTimerCommand(TypeCommandDevice typeCommandDevice, TypeCommandChannel typeCommandChannel);

        /// <summary>
        /// Launch the stepping switch command
        /// </summary>
        /// <param name="typeCommandDevice"> the device that can provoke this action </param>
        /// <param name="typeCommandChannel">Channel type</param>
        void LaunchSteppingSwitchCommand(TypeCommandDevice typeCommandDevice, TypeCommandChannel typeCommandChannel);

        /// <summary>
        /// Launch the pulse command
        /// </summary>
        /// <param name="typeCommandDevice">deviceis the relay command over</param>
        /// <param name="typeCommandChannel">Channel type</param>
        void LaunchPulseCommand(TypeCommandDevice typeCommandDevice, TypeCommandChannel typeCommandChannel);

        /// <summary>
        /// Launch the run command
        /// </summary>
        /// <param name="typeCommandDevice">deviceis the relay command over</param>
        /// <param name="typeCommandChannel">Channel type</param>
        void LaunchRunCommand(TypeCommandDevice typeCommandDevice, TypeCommandChannel typeCommandChannel);

        /// <summary>
        /// Launch the stop command
        /// </summary>
        /// <param name="typeCommandDevice">deviceis the relay command over</param>
        /// <param name="typeCommandChannel">Channel type</param>
        void LaunchStopCommand(TypeCommandDevice typeCommandDevice, TypeCommandChannel typeCommandChannel);

        /// <summary>
        /// Event when the system mode change
        /// </summary>
        event System.Action<SendCommandActionCommunicationBo> SystemModeChanged;

        /// <summary>
        /// Event when result of the IGD over modem verification
        /// </summary>
        event System.Action<bool, string[]> IsSameLocalNetworkAsIgdEnabledModemResult;

        /// <summary>
        /// Event for result when calling GetInstallationDeviceWithUserParametersVideoLocalNetworkAddress methode
        /// </summary>
        event System.Action<string> InstallationDeviceWithUserParametersVideoLocalNetworkAddressResult;
    }
}
