/*
 * Declares the contract for sending commands to an alarm system and for turning a mode string into
 * zone and system-mode objects. Every command member returns a SendCommandActionCommunicationBo,
 * so callers read each command's outcome through one result type. The commands fall into several
 * groups: state queries, whole-system modes, group-scoped modes, per-device activation and
 * inhibition, and timer, pulse, stepping-switch, run and stop actions on single relays or the
 * light. The conversion members each also take the current alarm system device.
 */
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract
{
    public interface ISystemCommandService
    {
        SendCommandActionCommunicationBo GetCurrentModeSystem();
        /// <summary>
        /// This is the only query that takes parameters: the gateway IP address and the UPnP port,
        /// IGD profile and URL of the modem being checked.
        /// </summary>
        SendCommandActionCommunicationBo GetIsSameLocalNetworkAsIgdEnabledModem(string gatewayIpAddress, int upnpPort, int upnpIgdProfile, string upnpUrl);
        SendCommandActionCommunicationBo GetInstallationDeviceWithUserParametersVideoLocalNetworkAddress();
        SendCommandActionCommunicationBo GetStatusCameras();
        SendCommandActionCommunicationBo LaunchInstallationCommand();
        SendCommandActionCommunicationBo LaunchTestCommand();
        SendCommandActionCommunicationBo LaunchStopCommand();
        SendCommandActionCommunicationBo LaunchRunCommand();
        SendCommandActionCommunicationBo LaunchPartialRun1Command();
        SendCommandActionCommunicationBo LaunchPartialRun2Command();
        SendCommandActionCommunicationBo LaunchPresenceRunCommand();
        /// <summary>
        /// The group variants take group identifiers as strings, so several groups are stopped or
        /// run through one call that returns one result.
        /// </summary>
        SendCommandActionCommunicationBo LaunchGroupsStopCommand(IList<string> groups);
        SendCommandActionCommunicationBo LaunchGroupsRunCommand(IList<string> groups);
        SendCommandActionCommunicationBo LaunchTimerCommand();
        /// <summary>
        /// Activation and inhibition each target a single device, named by its TypeDevice kind plus
        /// its number.
        /// </summary>
        SendCommandActionCommunicationBo LaunchActivationCommand(TypeDevice command, int deviceNumber);
        SendCommandActionCommunicationBo LaunchInhibitionCommand(TypeDevice command, int deviceNumber);
        /// <summary>
        /// Receptor relay actions exist only for relays 1 to 4 and the light. Alarm system relay
        /// actions exist only for relays 1 and 2. No parameter selects any other relay, so adding
        /// one means adding members.
        /// </summary>
        SendCommandActionCommunicationBo LaunchTimerReceptorRelay1Command();
        SendCommandActionCommunicationBo LaunchTimerReceptorRelay2Command();
        SendCommandActionCommunicationBo LaunchTimerReceptorRelay3Command();
        SendCommandActionCommunicationBo LaunchTimerReceptorRelay4Command();
        SendCommandActionCommunicationBo LaunchTimerReceptorLightCommand();
        SendCommandActionCommunicationBo LaunchTimerAlarmSystemRelay1Command();
        SendCommandActionCommunicationBo LaunchTimerAlarmSystemRelay2Command();
        SendCommandActionCommunicationBo LaunchPulseReceptorRelay1Command();
        SendCommandActionCommunicationBo LaunchPulseReceptorRelay2Command();
        SendCommandActionCommunicationBo LaunchPulseReceptorRelay3Command();
        SendCommandActionCommunicationBo LaunchPulseReceptorRelay4Command();
        SendCommandActionCommunicationBo LaunchPulseReceptorLightCommand();
        SendCommandActionCommunicationBo LaunchPulseAlarmSystemRelay1Command();
        SendCommandActionCommunicationBo LaunchPulseAlarmSystemRelay2Command();
        SendCommandActionCommunicationBo LaunchSteppingSwitchReceptorRelay1Command();
        SendCommandActionCommunicationBo LaunchSteppingSwitchReceptorRelay2Command();
        SendCommandActionCommunicationBo LaunchSteppingSwitchReceptorRelay3Command();
        SendCommandActionCommunicationBo LaunchSteppingSwitchReceptorRelay4Command();
        SendCommandActionCommunicationBo LaunchSteppingSwitchReceptorLightCommand();
        SendCommandActionCommunicationBo LaunchSteppingSwitchAlarmSystemRelay1Command();
        SendCommandActionCommunicationBo LaunchSteppingSwitchAlarmSystemRelay2Command();
        SendCommandActionCommunicationBo LaunchRunReceptorRelay1Command();
        SendCommandActionCommunicationBo LaunchRunReceptorRelay2Command();
        SendCommandActionCommunicationBo LaunchRunReceptorRelay3Command();
        SendCommandActionCommunicationBo LaunchRunReceptorRelay4Command();
        SendCommandActionCommunicationBo LaunchRunReceptorLightCommand();
        SendCommandActionCommunicationBo LaunchRunAlarmSystemRelay1Command();
        SendCommandActionCommunicationBo LaunchRunAlarmSystemRelay2Command();
        SendCommandActionCommunicationBo LaunchStopReceptorRelay1Command();
        SendCommandActionCommunicationBo LaunchStopReceptorRelay2Command();
        SendCommandActionCommunicationBo LaunchStopReceptorRelay3Command();
        SendCommandActionCommunicationBo LaunchStopReceptorRelay4Command();
        SendCommandActionCommunicationBo LaunchStopReceptorLightCommand();
        SendCommandActionCommunicationBo LaunchStopAlarmSystemRelay1Command();
        SendCommandActionCommunicationBo LaunchStopAlarmSystemRelay2Command();

        #region methodes publiques

        /// <summary>
        /// The second ConvertToAlarmSystemSystemMode overload also takes a BinaryZoneContainer of
        /// active zones, which is the type ConvertToBinaryZoneContainer returns for a mode and
        /// device.
        /// </summary>
        BinaryZoneContainer ConvertToBinaryZoneContainer(string mode, IAlarmSystemDeviceBo currentAlarmSystem);
        AlarmSystemSystemMode ConvertToAlarmSystemSystemMode(string mode, IAlarmSystemDeviceBo currentAlarmSystem);
        AlarmSystemSystemMode ConvertToAlarmSystemSystemMode(string mode, BinaryZoneContainer activesZones, IAlarmSystemDeviceBo currentAlarmSystem);

        #endregion
    }
}
