namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl
{
    //UsingSection
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    
    using log4net;

    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;

    /// <summary>
    /// Class <c>SystemCommandService</c> manage all SystemCommand.
    /// </summary>
    public class SystemCommandService : ISystemCommandService
    {
        #region SystemCommand TYPE BASE
        
        /// <summary>
        /// Const of base layout of System mode 
        /// </summary>
        private const int BASE_HEXA = 16;

        #endregion

        #region Attributes SYSTEM MODE

        /// <summary>
        /// Test mode attributes char.
        /// </summary>
        private const string MODE_TEST = "000";

        /// <summary>
        /// INSTALLATION mode attributes char.
        /// </summary>
        private const string MODE_INSTALLATION = "100";

        /// <summary>
        /// Presence mode attributes char.
        /// </summary>
        private const string START_MODE_ARMED_PRESENCE = "6";

        /// <summary>
        /// Partial run 1 mode attributes char.
        /// </summary>
        private const string START_MODE_ARMED_PARTIAL_1 = "7";

        /// <summary>
        /// Partial run 2 mode attributes char.
        /// </summary>
        private const string START_MODE_ARMED_PARTIAL_2 = "8";

        /// <summary>
        /// Groups mode attributes char.
        /// </summary>
        private const string START_MODE_ARMED_GROUPS = "9";

        /// <summary>
        /// Stopped total mode attributes hexa.
        /// </summary>
        private const string MODE_STOPPED_TOTAL = "900";

        /// <summary>
        /// Armed total mode attributes hexa.
        /// </summary>
        private const string MODE_ARMED_TOTAL = "9FF";

        /// <summary>
        /// Timed partial run 1 mode attributes char.
        /// </summary>
        private const string START_MODE_ARMED_PARTIAL_1_TIMED = "A";

        /// <summary>
        /// Timed partial run 2 mode attributes char.
        /// </summary>
        private const string START_MODE_ARMED_PARTIAL_2_TIMED = "B";

        /// <summary>
        /// Timed groups mode attributes char.
        /// </summary>
        private const string START_MODE_ARMED_GROUPS_TIMED = "C";

        #endregion
        
        #region Constructore

        /// <summary>
        /// Constructor of <c>SystemCommandService</c> class
        /// </summary>
        /// <param name="communicationService"></param>
        public SystemCommandService(ICommunicationService communicationService)
        {
            // The communication service is required because every command goes through it. A null
            // service is logged and rejected here rather than failing later, on the first send.
            if (communicationService == null)
            {
                string errorMessage = this.GetType().Name + " - Constructor 'SystemCommandService' - The parameter 'communicationService' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("communicationService", "The parameter 'communicationService' is null");
            }

            m_CommunicationService = communicationService;
        }

        #endregion

        #region ISystemMode implementation

        /// <summary>
        /// Get the current Mode system 
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo GetCurrentModeSystem()
        {
            // The reply to this query carries the mode code that is parsed by
            // ConvertToAlarmSystemSystemMode and ConvertToBinaryZoneContainer.
            return SendCommand(CURRENT_MODE_SYSTEM_COMMAND);
        }

        /// <summary>
        /// Get the is IsSameLocalNetworkAsIgdEnabledModem 
        /// </summary>
        /// <param name="gatewayIpAddress"></param>
        /// <param name="upnpPort"></param>
        /// <param name="upnpIgdProfile"></param>
        /// <param name="upnpUrl"></param>
        /// <returns></returns>
        public SendCommandActionCommunicationBo GetIsSameLocalNetworkAsIgdEnabledModem(System.String gatewayIpAddress,
                                                                                       System.Int32 upnpPort,
                                                                                       System.Int32 upnpIgdProfile,
                                                                                       System.String upnpUrl)
        {
            // Both string fields are written directly into the command, so null is rejected up
            // front. Empty strings are still accepted and produce empty fields.
            if (gatewayIpAddress == null)
            {
                string errorMessage = this.GetType().Name + " - Method GetIsSameLocalNetworkAsIgdEnabledModem - The parameter 'gatewayIpAddress' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("gatewayIpAddress", "the parameter gatewayIpAddress is null");
            }

            if (upnpUrl == null)
            {
                string errorMessage = this.GetType().Name + " - Method GetIsSameLocalNetworkAsIgdEnabledModem - The parameter 'upnpUrl' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("upnpUrl", "the parameter upnpUrl is null");
            }

            StringBuilder commandBuilder = new StringBuilder();

            //TypeCommande IGD enabled
            commandBuilder.Append(IGDENABLEDMODEM_COMMAND);

            // Each field is preceded by "#", which gives
            // "#665#<gatewayIp>#<port>#<profile>#<url>##" once the "##" terminator is added. The
            // integers are formatted with the current culture.
            commandBuilder.Append(string.Format("{0}{1}", CHAR_IGDENABLEDMODEM_SEPARATOR, gatewayIpAddress));
            commandBuilder.Append(string.Format("{0}{1}", CHAR_IGDENABLEDMODEM_SEPARATOR, upnpPort));
            commandBuilder.Append(string.Format("{0}{1}", CHAR_IGDENABLEDMODEM_SEPARATOR, upnpIgdProfile));
            commandBuilder.Append(string.Format("{0}{1}", CHAR_IGDENABLEDMODEM_SEPARATOR, upnpUrl)); 
            commandBuilder.Append("##");   //struture : #665#<GatewayIpAddress>#<UpnpPort>#<UpnpIgdProfile>#<UpnpUrl>##

            return SendCommand(commandBuilder.ToString());
        }

        /// <summary>
        /// Get the modem local network address 
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo GetInstallationDeviceWithUserParametersVideoLocalNetworkAddress()
        {
            return SendCommand(LOCALNETWORKADDRESS_COMMAND);
        }

        /// <summary>
        /// Get the cameras status 
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo GetStatusCameras()
        {
            return SendCommand(STATUSCAMERAS_COMMAND);
        }

        /// <summary>
        /// Set armed mode INSTALLATION for the system
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchInstallationCommand()
        {
            return SendCommand(INSTALLATION_COMMAND);
        }

        /// <summary>
        /// Set armed mode TEST for the system
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchTestCommand()
        {
            return SendCommand(TEST_COMMAND);
        }

        /// <summary>
        /// Set armed mode STOP for the system
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchStopCommand()
        {
            return SendCommand(STOP_COMMAND);
        }

        /// <summary>
        /// Set armed mode RUN for the system
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchRunCommand()
        {
            return SendCommand(RUN_COMMAND);
        }

        /// <summary>
        /// Set armed mode PARTIAL RUN 1 for the system
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchPartialRun1Command()
        {
            return SendCommand(PARTIAL_RUN_1_COMMAND);
        }

        /// <summary>
        /// Set armed mode PARTIAL RUN 2 for the system
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchPartialRun2Command()
        {
            return SendCommand(PARTIAL_RUN_2_COMMAND);
        }

        /// <summary>
        /// Set armed mode PRESENCE RUN for the system
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchPresenceRunCommand()
        {
            return SendCommand(PRESENCE_RUN_COMMAND);
        }

        /// <summary>
        /// Set armed mode GROUP STOP for the system
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchGroupsStopCommand(IList<string> groups)
        {
            string concateneGroups = GetGroups(groups);
            // Group identifiers are joined with no separator between them, so each one must
            // already be in the exact form the unit expects. An empty list produces "#121###".
            string command = string.Concat(GROUPS_STOP_COMMAND, concateneGroups, "##");
            return SendCommand(command);
        }

        /// <summary>
        /// Set armed mode GROUP RUN for the system
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchGroupsRunCommand(IList<string> groups)
        {
            string concateneGroups = GetGroups(groups);
            // Same layout as the stop command: "#123#" followed by the concatenated groups and the
            // "##" terminator.
            string command = string.Concat(GROUPS_RUN_COMMAND, concateneGroups, "##");
            return SendCommand(command);
        }

        /// <summary>
        /// Set automation command for detector 
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchTimerCommand()
        {
            // TIMER_COMMAND has the same value as TIMER_RECEPTOR_LIGHT_COMMAND, so this sends the
            // same text as LaunchTimerReceptorLightCommand.
            return SendCommand(TIMER_COMMAND);
        }

        /// <summary>
        /// Set automation command for the reciver relay 1
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchTimerReceptorRelay1Command()
        {
            return SendCommand(TIMER_RECEPTOR_RELAY1_COMMAND);
        }

        /// <summary>
        /// Set automation command for the reciver relay 2
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchTimerReceptorRelay2Command()
        {
            return SendCommand(TIMER_RECEPTOR_RELAY2_COMMAND);
        }

        /// <summary>
        /// Set automation command for the reciver relay 3
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchTimerReceptorRelay3Command()
        {
            return SendCommand(TIMER_RECEPTOR_RELAY3_COMMAND);
        }

        /// <summary>
        /// Set automation command for the reciver relay 4
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchTimerReceptorRelay4Command()
        {
            return SendCommand(TIMER_RECEPTOR_RELAY4_COMMAND);
        }

        /// <summary>
        /// Set automation command for the light receptor
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchTimerReceptorLightCommand()
        {
            // Sends exactly the same text as LaunchTimerCommand.
            return SendCommand(TIMER_RECEPTOR_LIGHT_COMMAND);
        }

        /// <summary>
        /// Set automation command for the alarm system relay 1
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchTimerAlarmSystemRelay1Command()
        {
            return SendCommand(TIMER_ALARM_SYSTEM_RELAY1_COMMAND);
        }

        /// <summary>
        /// Set automation command for the alarm system relay 2
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchTimerAlarmSystemRelay2Command()
        {
            return SendCommand(TIMER_ALARM_SYSTEM_RELAY2_COMMAND);
        }
        
        /// <summary>
        /// Set automation command for the reciver relay 1
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchPulseReceptorRelay1Command()
        {
            return SendCommand(PULSE_RECEPTOR_RELAY1_COMMAND);
        }

        /// <summary>
        /// Set automation command for the reciver relay 2
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchPulseReceptorRelay2Command()
        {
            return SendCommand(PULSE_RECEPTOR_RELAY2_COMMAND);
        }

        /// <summary>
        /// Set automation command for the reciver relay 3
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchPulseReceptorRelay3Command()
        {
            return SendCommand(PULSE_RECEPTOR_RELAY3_COMMAND);
        }

        /// <summary>
        /// Set automation command for the reciver relay 4
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchPulseReceptorRelay4Command()
        {
            return SendCommand(PULSE_RECEPTOR_RELAY4_COMMAND);
        }

        /// <summary>
        /// Set automation command for the light receptor
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchPulseReceptorLightCommand()
        {
            return SendCommand(PULSE_RECEPTOR_LIGHT_COMMAND);
        }

        /// <summary>
        /// Set automation command for the alarm system relay 1
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchPulseAlarmSystemRelay1Command()
        {
            return SendCommand(PULSE_ALARM_SYSTEM_RELAY1_COMMAND);
        }

        /// <summary>
        /// Set automation command for the alarm system relay 2
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchPulseAlarmSystemRelay2Command()
        {
            return SendCommand(PULSE_ALARM_SYSTEM_RELAY2_COMMAND);
        }
        
        /// <summary>
        /// Set automation command for the reciver relay 1
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchSteppingSwitchReceptorRelay1Command()
        {
            return SendCommand(STEPPING_SWITCH_RECEPTOR_RELAY1_COMMAND);
        }

        /// <summary>
        /// Set automation command for the reciver relay 2
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchSteppingSwitchReceptorRelay2Command()
        {
            return SendCommand(STEPPING_SWITCH_RECEPTOR_RELAY2_COMMAND);
        }

        /// <summary>
        /// Set automation command for the reciver relay 3
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchSteppingSwitchReceptorRelay3Command()
        {
            return SendCommand(STEPPING_SWITCH_RECEPTOR_RELAY3_COMMAND);
        }

        /// <summary>
        /// Set automation command for the reciver relay 4
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchSteppingSwitchReceptorRelay4Command()
        {
            return SendCommand(STEPPING_SWITCH_RECEPTOR_RELAY4_COMMAND);
        }

        /// <summary>
        /// Set automation command for the light receptor
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchSteppingSwitchReceptorLightCommand()
        {
            return SendCommand(STEPPING_SWITCH_RECEPTOR_LIGHT_COMMAND);
        }

        /// <summary>
        /// Set automation command for the alarm system relay 1
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchSteppingSwitchAlarmSystemRelay1Command()
        {
            return SendCommand(STEPPING_SWITCH_ALARM_SYSTEM_RELAY1_COMMAND);
        }

        /// <summary>
        /// Set automation command for the alarm system relay 2
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchSteppingSwitchAlarmSystemRelay2Command()
        {
            return SendCommand(STEPPING_SWITCH_ALARM_SYSTEM_RELAY2_COMMAND);
        }

        /// <summary>
        /// Set automation command for the reciver relay 1
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchRunReceptorRelay1Command()
        {
            return SendCommand(RUN_RECEPTOR_RELAY1_COMMAND);
        }

        /// <summary>
        /// Set automation command for the reciver relay 2
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchRunReceptorRelay2Command()
        {
            return SendCommand(RUN_RECEPTOR_RELAY2_COMMAND);
        }

        /// <summary>
        /// Set automation command for the reciver relay 3
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchRunReceptorRelay3Command()
        {
            return SendCommand(RUN_RECEPTOR_RELAY3_COMMAND);
        }

        /// <summary>
        /// Set automation command for the reciver relay 4
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchRunReceptorRelay4Command()
        {
            return SendCommand(RUN_RECEPTOR_RELAY4_COMMAND);
        }

        /// <summary>
        /// Set automation command for the light receptor
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchRunReceptorLightCommand()
        {
            return SendCommand(RUN_RECEPTOR_LIGHT_COMMAND);
        }

        /// <summary>
        /// Set automation command for the alarm system relay 1
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchRunAlarmSystemRelay1Command()
        {
            return SendCommand(RUN_ALARM_SYSTEM_RELAY1_COMMAND);
        }

        /// <summary>
        /// Set automation command for the alarm system relay 2
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchRunAlarmSystemRelay2Command()
        {
            return SendCommand(RUN_ALARM_SYSTEM_RELAY2_COMMAND);
        }

        /// <summary>
        /// Set automation command for the reciver relay 1
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchStopReceptorRelay1Command()
        {
            return SendCommand(STOP_RECEPTOR_RELAY1_COMMAND);
        }

        /// <summary>
        /// Set automation command for the reciver relay 2
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchStopReceptorRelay2Command()
        {
            return SendCommand(STOP_RECEPTOR_RELAY2_COMMAND);
        }

        /// <summary>
        /// Set automation command for the reciver relay 3
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchStopReceptorRelay3Command()
        {
            return SendCommand(STOP_RECEPTOR_RELAY3_COMMAND);
        }

        /// <summary>
        /// Set automation command for the reciver relay 4
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchStopReceptorRelay4Command()
        {
            return SendCommand(STOP_RECEPTOR_RELAY4_COMMAND);
        }

        /// <summary>
        /// Set automation command for the receptor light
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchStopReceptorLightCommand()
        {
            return SendCommand(STOP_RECEPTOR_LIGHT_COMMAND);
        }

        /// <summary>
        /// Set automation command for the alarm system relay 1
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchStopAlarmSystemRelay1Command()
        {
            return SendCommand(STOP_ALARM_SYSTEM_RELAY1_COMMAND);
        }

        /// <summary>
        /// Set automation command for the alarm system relay 2
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchStopAlarmSystemRelay2Command()
        {
            return SendCommand(STOP_ALARM_SYSTEM_RELAY2_COMMAND);
        }

        /// <summary>
        /// Set automation command for the Activation
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchActivationCommand(TypeDevice commandType, int deviceNumber)
        {
            string commandTypeToString = GetCommandType(commandType);

            // The resulting layout is "*191*<type>*<deviceNumber>**", with the number always
            // formatted with the invariant culture. A device type with no mapping leaves the type
            // field empty, as in "*191**5**".
            string command = string.Concat(ACTIVATION_COMMAND,
                                           commandTypeToString,
                                           CHAR_INHIBITION_SEPARATOR,
                                           deviceNumber.ToString(CultureInfo.InvariantCulture),
                                           CHAR_INHIBITION_SEPARATOR,
                                           CHAR_INHIBITION_SEPARATOR);

            return SendCommand(command);
        }

        /// <summary>
        /// Set automation command for the Inhibition
        /// </summary>
        /// <returns></returns>
        public SendCommandActionCommunicationBo LaunchInhibitionCommand(TypeDevice commandType, int deviceNumber)
        {
            string commandTypeToString = GetCommandType(commandType);

            // Same layout as activation, but with the "*190*" prefix.
            string command = string.Concat(INHIBITION_COMMAND,
                                           commandTypeToString,
                                           CHAR_INHIBITION_SEPARATOR,
                                           deviceNumber.ToString(CultureInfo.InvariantCulture),
                                           CHAR_INHIBITION_SEPARATOR,
                                           CHAR_INHIBITION_SEPARATOR);

            return SendCommand(command);
        }

        /// <summary>
        /// Maps a device type to its protocol type code. Any type not listed returns an empty
        /// string and does not throw.
        /// </summary>
        private string GetCommandType(TypeDevice commandType)
        {
            string commandTypeToString = string.Empty;

            switch (commandType)
            {
                case TypeDevice.Detector:
                    commandTypeToString = DETECTOR_DEVICE_TYPE;
                    break;

                case TypeDevice.Command:
                    commandTypeToString = COMMAND_DEVICE_TYPE;
                    break;

                case TypeDevice.Alarm:
                    commandTypeToString = ALARM_DEVICE_TYPE;
                    break;

                case TypeDevice.TT:
                    commandTypeToString = TRANSMITTOR_DEVICE_TYPE;
                    break;

                // Inorec and Relay deliberately share the same relay type code.
                case TypeDevice.Inorec:
                case TypeDevice.Relay:
                    commandTypeToString = RELAY_INOREC_DEVICE_TYPE;
                    break;               
            }

            return commandTypeToString;
        }

        /// <summary>
        /// Convert string to the BinaryZoneContainer.
        /// Return zone container whith all active zone.
        /// If the string does not contain zone container information or zone container not in hexadecimal,
        /// return the active zones of the current alarm system, or null.
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public BinaryZoneContainer ConvertToBinaryZoneContainer(string mode, IAlarmSystemDeviceBo currentAlarmSystem)
        {
            // if mode match with 6 7 8 9 A B or C

            if (mode != null && (mode.StartsWith(START_MODE_ARMED_PRESENCE) ||
                                 mode.StartsWith(START_MODE_ARMED_PARTIAL_1_TIMED) ||
                                 mode.StartsWith(START_MODE_ARMED_PARTIAL_2_TIMED) ||
                                 mode.StartsWith(START_MODE_ARMED_PARTIAL_1) ||
                                 mode.StartsWith(START_MODE_ARMED_PARTIAL_2) ||
                                 mode.StartsWith(START_MODE_ARMED_PRESENCE) ||
                                 mode.StartsWith(START_MODE_ARMED_GROUPS) ||
                                 mode.StartsWith(START_MODE_ARMED_GROUPS_TIMED)))
            {
                // Declared outside the try so that every catch block can log the text that failed
                // to parse. It stays empty if Substring itself throws.
                string zoneContainerToString = string.Empty;
            
                // Any parse failure is logged and not rethrown. Control then falls through to the
                // current alarm system's active zones, so a bad code never raises an exception to
                // the caller.
                try
                {
                    // To get only zone container hexa digit
                    zoneContainerToString = mode.Substring(1, 2);
                    // Characters 1 and 2 of the mode code are read as a single hex byte, one bit
                    // per zone. For example "7A3" gives "A3", which is 163 (binary 10100011). Two
                    // hex digits can never exceed 255, so the overflow catch is only defensive. A
                    // code shorter than three characters makes Substring throw
                    // ArgumentOutOfRangeException, which derives from ArgumentException and is
                    // caught below.
                    return new BinaryZoneContainer(Convert.ToByte(zoneContainerToString, BASE_HEXA));
                }
                catch (FormatException exception)
                {
                    m_Logger.Error(this.GetType().Name + " - ConvertToBinaryZoneContainer called. '"
                                   + zoneContainerToString
                                   + "' is not in the correct format for a base " + BASE_HEXA + " byte value.", exception);
                }
                catch (OverflowException exception)
                {
                    m_Logger.Error(this.GetType().Name + " - ConvertToBinaryZoneContainer called. '"
                                   + zoneContainerToString
                                   + "' is outside the range of the Byte type.", exception);
                }
                catch (ArgumentException exception)
                {
                    m_Logger.Error(this.GetType().Name + " - ConvertToBinaryZoneContainer called. '"
                                   + zoneContainerToString
                                   + "' is invalid in base " + BASE_HEXA + ".", exception);
                }
            }
   
            // Else return BinaryZoneContainer active container of zone.
            if(currentAlarmSystem != null)
            {
                // This fallback is also used for modes that carry no zone bits (test,
                // installation) and for a null mode.
                return currentAlarmSystem.ActiveZones;
            }

            // Null is returned only when the mode has no zone bits and no current alarm system is
            // known. Callers must handle this.
            return null;
        }

        /// <summary>
        /// Convert result mode system to associate AlarmSystemSystemMode
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public AlarmSystemSystemMode ConvertToAlarmSystemSystemMode(string mode, IAlarmSystemDeviceBo currentAlarmSystem)
        {
            // The exact full codes must be matched before the prefix checks. "900" and "9FF" both
            // start with "9" and would otherwise be reported as Groups instead of Stopped or
            // Total.
            mode = mode ?? string.Empty;
            switch (mode)
            {
                case MODE_TEST:
                    return AlarmSystemSystemMode.Test;
                    
                case MODE_INSTALLATION:
                    return AlarmSystemSystemMode.Installation;
                    
                case MODE_STOPPED_TOTAL:
                    return AlarmSystemSystemMode.Stopped;

                case MODE_ARMED_TOTAL:
                    return AlarmSystemSystemMode.Armed;

                default:

                    // Each prefix is a single distinct character, so at most one of these checks
                    // can match and their relative order does not matter.
                    if (mode.StartsWith(START_MODE_ARMED_PRESENCE))
                    {
                        return AlarmSystemSystemMode.ArmedPresence;
                    }

                    if (mode.StartsWith(START_MODE_ARMED_PARTIAL_1))
                    {
                        return AlarmSystemSystemMode.ArmedPartial1;
                    }

                    if (mode.StartsWith(START_MODE_ARMED_PARTIAL_2))
                    {
                        return AlarmSystemSystemMode.ArmedPartial2;
                    }

                    if (mode.StartsWith(START_MODE_ARMED_GROUPS))
                    {
                       return AlarmSystemSystemMode.ArmedZone;
                    }

                    if (mode.StartsWith(START_MODE_ARMED_PARTIAL_1_TIMED))
                    {
                        return AlarmSystemSystemMode.ArmedPartial1DelayedExit;
                    }

                    if (mode.StartsWith(START_MODE_ARMED_PARTIAL_2_TIMED))
                    {
                        return AlarmSystemSystemMode.ArmedPartial2DelayedExit;
                    }

                    if (mode.StartsWith(START_MODE_ARMED_GROUPS_TIMED))
                    {
                        return AlarmSystemSystemMode.ArmedZoneDelayedExit;
                    }

                    // For an unrecognised code, the last known mode of the current system is kept.
                    // Installation is the default when no system is known.
                    return currentAlarmSystem != null ? currentAlarmSystem.SystemMode :  AlarmSystemSystemMode.Installation;
            }
        }

        /// <summary>
        /// Convert to AlarmSystemMode considering that if all zone are concerned,
        /// we want to display the matching total or stopped mode
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="activesZones"></param>
        /// <returns></returns>
        public AlarmSystemSystemMode ConvertToAlarmSystemSystemMode(string mode, BinaryZoneContainer activesZones,
                                                                             IAlarmSystemDeviceBo currentAlarmSystem)
        {
            // Without a known alarm system the zone count is unknown, so the plain mode is returned.
            if (currentAlarmSystem == null)
            {
                return ConvertToAlarmSystemSystemMode(mode, currentAlarmSystem);
            }

            // Get the 2 power number of all zone.
            // Ex : if zone number is 1 -> return 1, if 2 -> return 3, if 4 -> return 15, if 5 -> return 31 and if 8 -> return 255
            int alarmSystemWorkingZonesNumber = currentAlarmSystem.WorkingZonesNumber;
            // All working zones active is a bitmask of the low n bits, which is 2^n - 1. For
            // example, 4 zones give 15 (00001111) and 8 zones give 255. Zero zones give 0. The
            // result is compared against the zone byte parsed from the mode code.
            int workingZoneMax = (int)Math.Pow(2, alarmSystemWorkingZonesNumber) - 1;

            // The plain mode conversion runs first. The zone comparison below only promotes a
            // group mode to the matching whole-system mode when every working zone is concerned.
            var alarmSystemMode = ConvertToAlarmSystemSystemMode(mode, currentAlarmSystem);

            switch (alarmSystemMode)
            { 
                case AlarmSystemSystemMode.ArmedZoneDelayedExit:
                    // if active zone != all zone on digital modem return AlarmSystemMode.GroupsTimed else AlarmSystemMode.TotalTimed
                    if (activesZones.Content != workingZoneMax)
                    {
                        return AlarmSystemSystemMode.ArmedZoneDelayedExit;
                    }
                    else
                    {
                         return AlarmSystemSystemMode.ArmedDelayedExit;
                    }
                // The single-argument conversion never yields StoppedPartialZone directly. This case
                // is reached only when the fallback returns the current system's stored mode.
                case AlarmSystemSystemMode.StoppedPartialZone:
                    // if active zone != all zone on digital modem return AlarmSystemMode.PartiallyStopped else AlarmSystemMode.Stopped
                    if (activesZones.Content != workingZoneMax)
                    {
                        return AlarmSystemSystemMode.StoppedPartialZone;
                    }
                    else
                    {
                        return AlarmSystemSystemMode.Stopped;
                    }
                
                default:
                    // Same promotion as above: Groups becomes Total when the zone mask equals all
                    // working zones.
                    if( alarmSystemMode == AlarmSystemSystemMode.ArmedZone)
                    {
                        // if active zone != all zone on digital modem return AlarmSystemMode.Groups else AlarmSystemMode.Total
                        if (activesZones.Content != workingZoneMax)
                        {
                            return AlarmSystemSystemMode.ArmedZone;
                        }
                        else
                        {
                            return AlarmSystemSystemMode.Armed;
                        }
                    }

                    // Every other mode is returned unchanged, whatever the zone mask holds.
                    return alarmSystemMode;
            }
        }

        #endregion

        #region Private method

        /// <summary>
        /// Send command
        /// </summary>
        /// <param name="command"></param>
        private SendCommandActionCommunicationBo SendCommand(string command)
        {
            // Every public command is routed through this single call, so all traffic to the unit
            // uses the one injected channel.
            return m_CommunicationService.SendCommand(command);
        }

        /// <summary>
        /// Creates a chain with the groups
        /// </summary>
        /// <param name="groups"></param>
        /// <returns></returns>
        private string GetGroups(IEnumerable<string> groups)
        {
            string concatsGroups = string.Empty;

            // ToList throws ArgumentNullException if groups is null. The identifiers are appended
            // in list order, and duplicates are kept.
            groups.ToList().ForEach(x => concatsGroups += x);

            return concatsGroups;
        }

        #endregion
        
        #region Attributes
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.CompositeServices.CompositeServicesImpl");
        
        /// <summary>
        /// An <see cref="ICommunicationService"/>is a CommunicationService.
        /// </summary>
        private ICommunicationService m_CommunicationService;

        #endregion

        #region SystemCommand ALARM STATE COMMANDS SECTION

        /// <summary>
        /// Command get current system mode
        /// </summary>
        private const string CURRENT_MODE_SYSTEM_COMMAND = "#201##";

        /// <summary>
        /// Command installation mode
        /// </summary>
        private const string INSTALLATION_COMMAND = "#3##";

        /// <summary>
        /// Command test mode
        /// </summary>
        private const string TEST_COMMAND = "#2##";

        /// <summary>
        /// Command partial run 1
        /// </summary>
        private const string PARTIAL_RUN_1_COMMAND = "#25##";

        /// <summary>
        /// Command partial run 2
        /// </summary>
        private const string PARTIAL_RUN_2_COMMAND = "#27##";

        /// <summary>
        /// Command presence run
        /// </summary>
        private const string PRESENCE_RUN_COMMAND = "#33##";

        /// <summary>
        /// Command stop all groups
        /// </summary>
        private const string GROUPS_STOP_COMMAND = "#121#";

        /// <summary>
        /// Command run all groups
        /// </summary>
        private const string GROUPS_RUN_COMMAND = "#123#";

        #endregion

        #region SystemCommand INHIBITION/ACTIVATION SECTION

        /// <summary>
        /// Command inhibition
        /// </summary>
        private const string INHIBITION_COMMAND = "*190*";

        /// <summary>
        /// Command activation
        /// </summary>
        private const string ACTIVATION_COMMAND = "*191*";

        /// <summary>
        /// Char Separator between deviceType and deviceIndex
        /// </summary>
        private const string CHAR_INHIBITION_SEPARATOR = "*";
        #endregion

        #region Attributs DETECTOR TYPE

        /// <summary>
        /// Detector device type attributes char.
        /// </summary>
        private const string DETECTOR_DEVICE_TYPE = "2";

        /// <summary>
        /// Command device type attributes char.
        /// </summary>
        private const string COMMAND_DEVICE_TYPE = "3";

        /// <summary>
        /// Alarm device type attributes char.
        /// </summary>
        private const string ALARM_DEVICE_TYPE = "4";

        /// <summary>
        /// Transmitor device type attributes char.
        /// </summary>
        private const string TRANSMITTOR_DEVICE_TYPE = "5";

        /// <summary>
        /// Relay device type attributes char.
        /// </summary>
        private const string RELAY_INOREC_DEVICE_TYPE = "7";

        #endregion
        #region IGDENABLEDMODEM command type and separator

        /// <summary>
        /// This is the only command prefix without a "##" terminator, because the caller appends
        /// the variable fields and the terminator itself.
        /// </summary>
        private const string IGDENABLEDMODEM_COMMAND = "#665";
        private const string CHAR_IGDENABLEDMODEM_SEPARATOR = "#";

        /// <summary>
        /// Local network address command
        /// </summary>
        private const string LOCALNETWORKADDRESS_COMMAND = "#663##";

        /// <summary>
        /// Cameras status command
        /// </summary>
        private const string STATUSCAMERAS_COMMAND = "#667##";

        #endregion
        
        #region SystemCommand AUTOMATION SWITCH COMMANDS SECTION

        /// <summary>
        /// Timer command
        /// </summary>
        private const string TIMER_COMMAND = "#58##";

        /// <summary>
        /// Timer receptor light command
        /// </summary>
        private const string TIMER_RECEPTOR_LIGHT_COMMAND = "#58##";

        /// <summary>
        /// Timer receptor reelay 1 command
        /// </summary>
        private const string TIMER_RECEPTOR_RELAY1_COMMAND = "#68##";

        /// <summary>
        /// Timer receptor reelay 2 command
        /// </summary>
        private const string TIMER_RECEPTOR_RELAY2_COMMAND = "#78##";

        /// <summary>
        /// Timer receptor reelay 3 command
        /// </summary>
        private const string TIMER_RECEPTOR_RELAY3_COMMAND = "#88##";

        /// <summary>
        /// Timer receptor reelay 4 command
        /// </summary>
        private const string TIMER_RECEPTOR_RELAY4_COMMAND = "#98##";

        /// <summary>
        /// Timer alarm system reelay 1 command
        /// </summary>
        private const string TIMER_ALARM_SYSTEM_RELAY1_COMMAND = "#118##";

        /// <summary>
        /// Timer alarm system reelay 2 command
        /// </summary>
        private const string TIMER_ALARM_SYSTEM_RELAY2_COMMAND = "#128##";

        /// <summary>
        /// Pulse receptor reelay 1 command
        /// </summary>
        private const string PULSE_RECEPTOR_RELAY1_COMMAND = "#60##";

        /// <summary>
        /// Pulse receptor reelay 2 command
        /// </summary>
        private const string PULSE_RECEPTOR_RELAY2_COMMAND = "#70##";

        /// <summary>
        /// Pulse receptor reelay 3 command
        /// </summary>
        private const string PULSE_RECEPTOR_RELAY3_COMMAND = "#80##";

        /// <summary>
        /// Pulse receptor reelay 4 command
        /// </summary>
        private const string PULSE_RECEPTOR_RELAY4_COMMAND = "#90##";

        /// <summary>
        /// Pulse receptor light command
        /// </summary>
        private const string PULSE_RECEPTOR_LIGHT_COMMAND = "#50##";

        /// <summary>
        /// Pulse alarm system reelay 1 command
        /// </summary>
        private const string PULSE_ALARM_SYSTEM_RELAY1_COMMAND = "#110##";

        /// <summary>
        /// Pulse alarm system reelay 2 command
        /// </summary>
        private const string PULSE_ALARM_SYSTEM_RELAY2_COMMAND = "#120##";
     
        /// <summary>
        /// Stepping switch receptor reelay 1 command
        /// </summary>
        private const string STEPPING_SWITCH_RECEPTOR_RELAY1_COMMAND = "#66##";

        /// <summary>
        /// Stepping switch receptor reelay 2 command
        /// </summary>
        private const string STEPPING_SWITCH_RECEPTOR_RELAY2_COMMAND = "#76##";

        /// <summary>
        /// Stepping switch receptor reelay 3 command
        /// </summary>
        private const string STEPPING_SWITCH_RECEPTOR_RELAY3_COMMAND = "#86##";

        /// <summary>
        /// Stepping switch receptor reelay 4 command
        /// </summary>
        private const string STEPPING_SWITCH_RECEPTOR_RELAY4_COMMAND = "#96##";

        /// <summary>
        /// Stepping switch receptor light command
        /// </summary>
        private const string STEPPING_SWITCH_RECEPTOR_LIGHT_COMMAND = "#56##";

        /// <summary>
        /// Stepping switch alarm system reelay 1 command
        /// </summary>
        private const string STEPPING_SWITCH_ALARM_SYSTEM_RELAY1_COMMAND = "#116##";

        /// <summary>
        /// Stepping switch alarm system reelay 2 command
        /// </summary>
        private const string STEPPING_SWITCH_ALARM_SYSTEM_RELAY2_COMMAND = "#126##";

        /// <summary>
        /// Run command
        /// </summary>
        private const string RUN_COMMAND = "#23##";

        /// <summary>
        /// Run receptor light command
        /// </summary>
        private const string RUN_RECEPTOR_LIGHT_COMMAND = "#54##";

        /// <summary>
        /// Run receptor reelay 1 command
        /// </summary>
        private const string RUN_RECEPTOR_RELAY1_COMMAND = "#64##";

        /// <summary>
        /// Run receptor reelay 2 command
        /// </summary>
        private const string RUN_RECEPTOR_RELAY2_COMMAND = "#74##";

        /// <summary>
        /// Run receptor reelay 3 command
        /// </summary>
        private const string RUN_RECEPTOR_RELAY3_COMMAND = "#84##";

        /// <summary>
        /// Run receptor reelay 4 command
        /// </summary>
        private const string RUN_RECEPTOR_RELAY4_COMMAND = "#94##";

        /// <summary>
        /// Run alarm system reelay 1 command
        /// </summary>
        private const string RUN_ALARM_SYSTEM_RELAY1_COMMAND = "#114##";

        /// <summary>
        /// Run alarm system reelay 2 command
        /// </summary>
        private const string RUN_ALARM_SYSTEM_RELAY2_COMMAND = "#124##";

        /// <summary>
        /// Stop command
        /// </summary>
        private const string STOP_COMMAND = "#21##";

        /// <summary>
        /// Stop receptor light command
        /// </summary>
        private const string STOP_RECEPTOR_LIGHT_COMMAND = "#52##";

        /// <summary>
        /// Stop receptor reelay 1 command
        /// </summary>
        private const string STOP_RECEPTOR_RELAY1_COMMAND = "#62##";

        /// <summary>
        /// Stop receptor reelay 2 command
        /// </summary>
        private const string STOP_RECEPTOR_RELAY2_COMMAND = "#72##";

        /// <summary>
        /// Stop receptor reelay 3 command
        /// </summary>
        private const string STOP_RECEPTOR_RELAY3_COMMAND = "#82##";

        /// <summary>
        /// Stop receptor reelay 4 command
        /// </summary>
        private const string STOP_RECEPTOR_RELAY4_COMMAND = "#92##";

        /// <summary>
        /// Stop alarm system reelay 1 command
        /// </summary>
        private const string STOP_ALARM_SYSTEM_RELAY1_COMMAND = "#112##";

        /// <summary>
        /// Stop alarm system reelay 2 command
        /// </summary>
        private const string STOP_ALARM_SYSTEM_RELAY2_COMMAND = "#122##";

        #endregion
    }
}
