/*
 * Opens a USB dongle link and routes reads, writes, commands, aborts, progress queries and date
 * access through one DongleService created on first use. OpenCommunicator walks the media the
 * service reports and stops trying once a dongle is held in DongleSelected, the state that every
 * later call shares. A radio dongle gets a session that depends on access codes and a serial
 * number; a local dongle is only selected. Read, Write and SendCommand wrap each service call
 * between the base class's SetActionInProgress and SetActionDone, so a caught error still ends the
 * action, with its message. Calls that use DongleSelected.Id need a successful open first, and
 * CloseCommunicator clears the selection only when the radio session really closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using log4net;

using Braroren.Security.TwinLoad.Communication.Concrete.Dongle;
using Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Enum;
using Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Struct;

namespace Braroren.Security.TwinLoad.Communication.Generic.Communicator.Dongle
{
    /// <summary>
    /// Implements a command link for dongle.
    /// </summary>
    /// <remarks>
    /// Inherits from ACommunicator.
    /// </remarks>
    internal class DongleCommunicator : ACommunicator
    {
        #region Constants

        /// <summary>
        /// Connection success message for TT.
        /// </summary>
        private const string COMMAND_OK = "CMD_OK";
        /// <summary>
        /// Connection success, installer level.
        /// </summary>
        private const int CONNECTION_STATE_OK_INSTALLER = 0x00;
        /// <summary>
        /// Connection success, monitoring operator level.
        /// </summary>
        private const int CONNECTION_STATE_OK_MONITORING_OPERATOR = 0x01;
        /// <summary>
        /// Connection failure, Product radio is unavailable.
        /// </summary>
        private const int CONNECTION_STATE_SYSTEM_OUT_OF_REACH = 0xFC;
        /// <summary>
        /// Connection failure, Incorrect operating mode.
        /// </summary>
        private const int CONNECTION_STATE_BAD_MODE = 0xFD;
        /// <summary>
        /// Connection failure, Wrong access type.
        /// </summary>
        private const int CONNECTION_STATE_INCORRECT_CODE = 0xFE;
        /// <summary>
        /// Connection failure, "Unallowed action, a session is already in progress.
        /// </summary>
        private const int CONNECTION_STATE_CONNECTION_ALREADY_OPENED = 0xFF;

        /// <summary>
        /// Millisecondes.
        /// </summary>
        private const int WAIT_TIME = 100;

        #endregion

        #region Properties

        /// <summary>
        /// The DongleService.
        /// </summary>
        private DongleService m_DongleService;

        /// <summary>
        /// Gets the DongleService.
        /// </summary>
        /// <value>
        /// The DongleService value.
        /// </value>
        private DongleService DongleService
        {
            get
            {
                // The service is built on the first read of this property and stored in
                // m_DongleService, so every later call in this class goes through the same
                // instance.
                var service = this.m_DongleService;

                if (service == null)
                {
                    service = new DongleService();
                    this.m_DongleService = service;
                }
                return service;
            }
        }

        /// <summary>
        /// Gets or sets the DongleSelected.
        /// </summary>
        /// <value>
        /// The selected dongle.
        /// </value>
        private UsbDongle DongleSelected { get; set; }

        /// <summary>
        /// Gets the type of log link.
        /// </summary>
        /// <value>
        /// The type of log link.
        /// </value>
        public override CommunicatorType Type
        {
            get
            {
                return CommunicatorType.Dongle;
            }
        }

        /// <summary>
        /// Gets a value indicating whether send command is enabled.
        /// </summary>
        /// <value>
        /// True if send command is enabled, false if not.
        /// </value>
        public override bool SendCommandEnabled
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Selection and openning of a given dongle.
        /// </summary>
        /// <param name="parameters">Parameter list novigating in openning mechanism.</param>
        /// <returns>The session state.
        /// </returns>
        protected override CommunicatorSession OpenCommunicator(Dictionary<string, object> parameters)
        {
            //Result
            CommunicatorSession communicatorSession = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - OpenCommunicator called.");
            }

            //Argument check
            if (parameters == null)
            {
                string exceptionMeaasge = this.GetType().Name + " - Method OpenCommunicator - The parameter 'parameters' is null.";
                m_Logger.Error(exceptionMeaasge);
                throw new ArgumentNullException("parameters", "The parameter 'parameters' is null");
            }

            //List media
            IList<MediaInfo> mediaList = this.DongleService.GetMediaCom();

            // Both values start null and are read from parameters only when the first radio media
            // comes up; later radio media in the same loop reuse them.
            IList<string> accessCodes = null;
            string serialNumber = null;

            if (mediaList != null && mediaList.Count > 0)
            {

                foreach (MediaInfo media in mediaList)
                {
                    // Media are skipped once a dongle is held. A failed radio open that closes
                    // cleanly leaves DongleSelected null, so the next media is tried and its
                    // session replaces the earlier one. For example, if a radio media answers 0xFE
                    // and a local media follows, the local one is selected and Success is
                    // returned.
                    if (this.DongleSelected == null)
                    {
                        switch (media.Media)
                        {
                            // A local dongle is taken without any check, so it always ends the
                            // search.
                            case EnumMedia.MediaLocal:

                                communicatorSession = this.OpenDongleLocal(media);

                                break;
                            // Access codes and serial number are fetched only here, so a list with
                            // no radio media never reads them from parameters.
                            case EnumMedia.MediaRadio:
                            {
                                if (accessCodes == null)
                                {
                                    //The get of the access codes.
                                    accessCodes = this.GetAccessCodes(parameters);
                                }

                                if (serialNumber == null)
                                {
                                    //The get of the serial number.
                                    serialNumber = this.GetSerialNumber(parameters);
                                }

                                communicatorSession = this.OpenDongleRadio(media, accessCodes, serialNumber);

                                break;
                            }
                        }
                    }
                }
            }
            // This is null when the service lists no media, when no listed media is local or
            // radio, or when the last radio attempt returned a state that is not handled.
            return communicatorSession;
        }

        /// <summary>
        /// Opening of a radio dongle.
        /// </summary>
        /// <param name="media">The dongle media information.</param>
        /// <param name="accessCodes">The access code list.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <returns>The CommunicatorSession.</returns>
        private CommunicatorSession OpenDongleRadio(MediaInfo media, IList<string> accessCodes, string serialNumber)
        {
            //Result
            CommunicatorSession communicatorSession = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - OpenDongleRadio called.");
            }

            //Argument check

            if (accessCodes == null)
            {
                string exceptionMeaasge = this.GetType().Name + " - Method OpenDongleRadio - The parameter 'accessCodes' is null.";
                m_Logger.Error(exceptionMeaasge);
                throw new ArgumentNullException("accessCodes", "The parameter 'accessCodes' is null");
            }

            if (serialNumber == null)
            {
                string exceptionMeaasge = this.GetType().Name + " - Method OpenDongleRadio - The parameter 'serialNumber' is null.";
                m_Logger.Error(exceptionMeaasge);
                throw new ArgumentNullException("serialNumber", "The parameter 'serialNumber' is null");
            }

            // Null and empty serial numbers are rejected separately: the first with
            // ArgumentNullException, the second with ArgumentException.
            if (serialNumber == string.Empty)
            {
                string exceptionMeaasge = this.GetType().Name + " - Method OpenDongleRadio - The parameter 'serialNumber' is empty.";
                m_Logger.Error(exceptionMeaasge);
                throw new ArgumentException("The parameter 'serialNumber' is empty", "serialNumber");
            }

            // The serial number is converted by ACommunicator.ConvertSerialNumberToAddressInova
            // before it goes to OpenSession, together with the USB index of the media and the
            // access codes.
            if (this.DongleSelected == null)
            {
                ReponseAccessTelegestion reponse = this.DongleService.OpenSession(media.IndexUsb, accessCodes, ACommunicator.ConvertSerialNumberToAddressInova(serialNumber));

                // A state that no case matches leaves the session null and the selection
                // unchanged. In that case the caller's loop goes on to the next media.
                switch (reponse.EtatConnexion)
                {
                    case CONNECTION_STATE_OK_INSTALLER:
                    case CONNECTION_STATE_OK_MONITORING_OPERATOR:
                    {
                        // On success the user type comes from the response's TypeUtilisateur byte,
                        // not from the connection state.
                        this.DongleSelected = CommunicatorFactory.ConvertMediaComToUsbDongle(media);

                        //User type v2.9
                        this.UserType = ConvertToUserType(reponse.TypeUtilisateur);

                        communicatorSession = new CommunicatorSession(true, CommunicatorType.Dongle, CommunicatorSessionCode.Success);

                        break;
                    }
                    case CONNECTION_STATE_INCORRECT_CODE:
                    {
                        // The dongle is selected before CloseCommunicator runs because that method
                        // needs DongleSelected's Id and its Radio type to stop commands and close
                        // the half-opened session. If the close fails, the selection stays set.
                        this.DongleSelected = CommunicatorFactory.ConvertMediaComToUsbDongle(media);
                        this.CloseCommunicator();

                        communicatorSession = new CommunicatorSession(false, CommunicatorType.Dongle, CommunicatorSessionCode.IncorrectCode);

                        break;
                    }
                    case CONNECTION_STATE_BAD_MODE:
                    {
                        this.DongleSelected = CommunicatorFactory.ConvertMediaComToUsbDongle(media);
                        this.CloseCommunicator();

                        communicatorSession = new CommunicatorSession(false, CommunicatorType.Dongle, CommunicatorSessionCode.BadAccessMode);

                        break;
                    }
                    case CONNECTION_STATE_SYSTEM_OUT_OF_REACH:
                    {
                        this.DongleSelected = CommunicatorFactory.ConvertMediaComToUsbDongle(media);
                        this.CloseCommunicator();

                        communicatorSession = new CommunicatorSession(false, CommunicatorType.Dongle, CommunicatorSessionCode.OutOfReach);

                        break;
                    }
                    case CONNECTION_STATE_CONNECTION_ALREADY_OPENED:
                    {
                        this.DongleSelected = CommunicatorFactory.ConvertMediaComToUsbDongle(media);
                        this.CloseCommunicator();

                        communicatorSession = new CommunicatorSession(false, CommunicatorType.Dongle, CommunicatorSessionCode.ConnectionAlreadyOpened);

                        break;
                    }
                }
            }
            return communicatorSession;
        }

        /// <summary>
        /// Opening of a local dongle.
        /// </summary>
        /// <param name="media">The dongle media information.</param>
        /// <returns>The CommunicatorSession.</returns>
        private CommunicatorSession OpenDongleLocal(MediaInfo media)
        {
            // If a dongle is already held, nothing changes and Success is still returned.
            if (this.DongleSelected == null)
            {
                if (m_Logger.IsInfoEnabled)
                {
                    m_Logger.Info(this.GetType().Name + " - DongleCommunicator opens a Dongle local.");
                }

                this.DongleSelected = CommunicatorFactory.ConvertMediaComToUsbDongle(media);

                //User type v2.9
                this.UserType = UserType.Installer;
            }

            return new CommunicatorSession(true, CommunicatorType.Dongle, CommunicatorSessionCode.Success);
        }

        /// <summary>
        /// Closes the communicator in dongle case.
        /// </summary>
        /// <returns>True if the command is OK, false if not.</returns>
        /// <remarks> In dongle case, hanged on session.</remarks>
        protected override bool CloseCommunicator()
        {
            // This stays false unless CloseSession reports success. For a local dongle, or with
            // nothing selected, the method returns false and the selection is kept.
            bool isClosed = false;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - The DongleCommunicator closes the communicator.");
            }

            // Only a radio dongle has a session to stop and close; both loops below poll the
            // service with the selected dongle's Id as a byte.
            if (this.DongleSelected != null && this.DongleSelected.Type == UsbDongleType.Radio)
            {
                //Stop the command which could be in progress.
                int milliSecondWaited = 0;

                // Stopping is attempted only when the base class still lists pending actions.
                bool hasPendingActions = this.GetPendingActions().Any();

                // The counter is raised before each call, so each loop makes at most five attempts
                // (100 to 500 ms against a 500 ms limit) and sleeps 100 ms after each failed one.
                // A radio close can therefore block about one second.
                while (milliSecondWaited < WAIT_TIME * 5
                        && hasPendingActions
                        && this.DongleSelected != null)
                {
                    milliSecondWaited = milliSecondWaited + WAIT_TIME;
                    hasPendingActions = !this.DongleService.StopCommandInProgress(Convert.ToByte(this.DongleSelected.Id));

                    if (hasPendingActions)
                    {
                        Thread.Sleep(WAIT_TIME);
                    }
                }

                //Close the session.
                milliSecondWaited = 0;

                // The session close is retried separately, with its own counter and the same
                // five-attempt limit.
                while (milliSecondWaited < WAIT_TIME * 5
                        && !isClosed
                        && this.DongleSelected != null)
                {
                    milliSecondWaited = milliSecondWaited + WAIT_TIME;
                    isClosed = this.DongleService.CloseSession(Convert.ToByte(this.DongleSelected.Id));

                    if (!isClosed)
                    {
                        Thread.Sleep(WAIT_TIME);
                    }
                }
            }

            // The selection is cleared only after a confirmed close, so a failed close leaves the
            // dongle selected and later calls keep using it.
            if (isClosed)
            {
                //Clean the selection
                this.DongleSelected = null;
            }

            return isClosed;
        }

        /// <summary>
        /// Reads synchronous.
        /// </summary>
        /// <param name="action">The read action.</param>
        protected override void Read(ReadAction action)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Read called.");
            }

            //Argument check
            if (action == null)
            {
                string exceptionMeaasge = this.GetType().Name + " - Method Read - The parameter 'action' is null.";
                m_Logger.Error(exceptionMeaasge);
                throw new ArgumentNullException("action", "The parameter 'action' is null");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Read Action.");

                m_Logger.Info("Action [ {Id : " + action.Id
                                               + "}, {ZoneType : " + action.ZoneType
                                               + "}, {Type : " + action.Type
                                               + "}, {Status : " + action.Status
                                               + "}, {AddressReference : " + (action.AddressReference != null ? BitConverter.ToString(action.AddressReference) : "null")
                                               + "}, {TimeOutSessionSec : " + action.TimeOutSessionSec
                                               + "} ].");
            }

            // DongleSelected must be set by an earlier open, because it is dereferenced without a
            // check. ArgumentNullException and ArgumentOutOfRangeException derive from
            // ArgumentException, so they must be caught first. Every handler logs the error and
            // ends the action with the exception message instead of rethrowing.
            try
            {
                action = this.SetActionInProgress(action) as ReadAction;

                // The bytes read are stored on the action before it is marked done, so the
                // ActionDone listeners see the data.
                action.Data = this.DongleService.ReadBlockData(Convert.ToByte(this.DongleSelected.Id), action.ZoneType, action.AddressReference, action.TimeOutSessionSec);

                action = this.SetActionDone(action) as ReadAction;
            }
            catch (ArgumentNullException exception)
            {
                m_Logger.Error("Error during the Read.", exception);
                this.SetActionDone(action, exception.Message);
            }
            catch (ArgumentOutOfRangeException exception)
            {
                m_Logger.Error("Error during the Read.", exception);
                this.SetActionDone(action, exception.Message);
            }
            catch (ArgumentException exception)
            {
                m_Logger.Error("Error during the Read.", exception);
                this.SetActionDone(action, exception.Message);
            }
            catch (DongleException exception)
            {
                m_Logger.Error("Error during the Read.", exception);
                this.SetActionDone(action, exception.Message);
            }
        }

        /// <summary>
        /// Writes synchronous.
        /// </summary>
        /// <param name="action">The write action.</param>
        protected override void Write(WriteAction action)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Write called.");
            }

            //Argument check
            if (action == null)
            {
                string exceptionMeaasge = this.GetType().Name + " - Method Write - The parameter 'action' is null.";
                m_Logger.Error(exceptionMeaasge);
                throw new ArgumentNullException("action", "The parameter 'action' is null");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Write Action.");

                m_Logger.Info("Write [ {Id : " + action.Id
                                               + "}, {Data : " + (action.Data != null ? BitConverter.ToString(action.Data) : "null")
                                               + "}, {ZoneType : " + action.ZoneType
                                               + "}, {Type : " + action.Type
                                               + "}, {Status : " + action.Status
                                               + "}, {AddressReference : " + (action.AddressReference != null ? BitConverter.ToString(action.AddressReference) : "null")
                                               + "}, {TimeOutSessionSec : " + action.TimeOutSessionSec
                                               + "} ].");
            }

            try
            {
                // Write catches the three argument exceptions only; it has no DongleException
                // handler like Read's.
                action = this.SetActionInProgress(action) as WriteAction;

                // A false return from WriteBlockData is not an exception; it ends the action with
                // a fixed failure message.
                if (this.DongleService.WriteBlockData(Convert.ToByte(this.DongleSelected.Id), action.Data, action.ZoneType, action.AddressReference, action.TimeOutSessionSec))
                {
                    action = this.SetActionDone(action) as WriteAction;
                }
                else
                {
                    action = this.SetActionDone(action, "The method WriteBlockData was not executed correctly.") as WriteAction;
                }
            }
            catch (ArgumentNullException exception)
            {
                m_Logger.Error("Error during the Write.", exception);
                this.SetActionDone(action, exception.Message);
            }
            catch (ArgumentOutOfRangeException exception)
            {
                m_Logger.Error("Error during the Write.", exception);
                this.SetActionDone(action, exception.Message);
            }
            catch (ArgumentException exception)
            {
                m_Logger.Error("Error during the Write.", exception);
                this.SetActionDone(action, exception.Message);
            }
        }

        /// <summary>
        /// Launch progress status.
        /// </summary>
        /// <returns>The progress status.</returns>
        public override ProgressStatus LaunchProgressStatus()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - LaunchProgressStatus called.");
            }

            ProgressStatus progressStatus = null;

            ReponseProgressStatus? responseProgressStatus = null;

            // Without a selected dongle the service is not called and null is returned. A null
            // reply from the service also gives null.
            if (this.DongleSelected != null)
            {
                responseProgressStatus = this.DongleService.LaunchProgressStatus(Convert.ToByte(this.DongleSelected.Id));
            }

            if (responseProgressStatus.HasValue)
            {
                progressStatus = new ProgressStatus(responseProgressStatus.Value.CurrentBlock
                                                    , responseProgressStatus.Value.TotalBlock
                                                    , responseProgressStatus.Value.ErrorCode);
            }

            return progressStatus;
        }

        /// <summary>
        /// Gets the date.
        /// </summary>
        /// <returns>The date from CommunicatorDevice.</returns>
        public override DateTime GetDate()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetDate called.");
            }

            // With no dongle selected, default(DateTime) is returned, which equals
            // DateTime.MinValue.
            DateTime date=new DateTime();

            if (this.DongleSelected != null)
            {
                date = this.DongleService.GetDate(Convert.ToByte(this.DongleSelected.Id));
            }
            return date;
        }

        /// <summary>
        /// Sets the date.
        /// </summary>
        /// <param name="date">The to set.</param>
        public override void SetDate(DateTime date)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - GetDate called.");
            }

            // The two extreme DateTime values are rejected before any device call. The check runs
            // even when no dongle is selected.
            if (date == DateTime.MinValue || date == DateTime.MaxValue)
            {
                string exceptionMeaasge = this.GetType().Name + " - Method SetDate - The parameter 'date' is incorrect.";
                m_Logger.Error(exceptionMeaasge);
                throw new ArgumentException("The parameter 'date' is incorrect", "date");
            }

            // With no dongle selected, a valid date is accepted and nothing is sent.
            if (this.DongleSelected != null)
            {
                this.DongleService.SetDate(Convert.ToByte(this.DongleSelected.Id), date);
            }
        }

        /// <summary>
        /// Sends a data action to device.
        /// </summary>
        /// <param name="action">Reference data to send.</param>
        protected override void SendCommand(SendCommandAction action)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - SendCommand called.");
            }

            //Argument check
            if (action == null)
            {
                string exceptionMeaasge = this.GetType().Name + " - Method SendCommand - The parameter 'action' is null.";
                m_Logger.Error(exceptionMeaasge);
                throw new ArgumentNullException("action", "The parameter 'action' is null");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Send Command.");

                m_Logger.Info("Command [ {Id : " + action.Id
                                               + "}, {Type : " + action.Type
                                               + "}, {Status : " + action.Status
                                               + "}, {Command : " + action.Command
                                               + "}, {TimeOutSessionSec : " + action.TimeOutSessionSec
                                               + "} ].");
            }

            try
            {
                action = this.SetActionInProgress(action) as SendCommandAction;

                bool isTelecommandSent = false;

                // If the base class returns something that is not a SendCommandAction, the cast
                // yields null. The service is then not called and the action is treated as not
                // sent.
                if (action != null)
                {
                    isTelecommandSent = this.DongleService.SendCommand(Convert.ToByte(this.DongleSelected.Id), action.Command, action.TimeOutSessionSec);
                }

                if (isTelecommandSent)
                {
                    // StateCommand is set before SetActionDone so that listeners of ActionDone
                    // already see COMMAND_OK.
                    action.StateCommand = COMMAND_OK;

                    action = this.SetActionDone(action) as SendCommandAction;
                }
                else
                {
                    action = this.SetActionDone(action, "The method SendCommand was not executed correctly.") as SendCommandAction;
                }
            }
            catch (ArgumentNullException exception)
            {
                m_Logger.Error("Error during the Read.", exception);
                this.SetActionDone(action, exception.Message);
            }
            catch (ArgumentException exception)
            {
                m_Logger.Error("Error during the Read.", exception);
                this.SetActionDone(action, exception.Message);
            }
        }

        /// <summary>
        /// Aborts the action.
        /// </summary>
        /// <param name="action">The action to abort.</param>
        /// <returns>True if the command is OK, false if not.</returns>
        protected override bool AbortAction(IActionCommunicator action)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - AbortAction called.");
            }

            //Argument check
            if (action == null)
            {
                string exceptionMeaasge = this.GetType().Name + " - Method AbortAction - The parameter 'action' is null.";
                m_Logger.Error(exceptionMeaasge);
                throw new ArgumentNullException("action", "The parameter 'action' is null");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(this.GetType().Name + " - Abort Action.");

                m_Logger.Info("Action [ {Id : " + action.Id
                                               + "}, {Type : " + action.Type
                                               + "}, {Status : " + action.Status
                                               + "}.");
            }

            // Abort stops whatever command the selected dongle is running, whichever action is
            // passed. ActionAborted is raised only when the service confirms the stop.
            bool isAborted = this.DongleService.StopCommandInProgress(Convert.ToByte(this.DongleSelected.Id));
            if (isAborted)
            {
                this.FireActionAborted(action);
            }
            return isAborted;
        }

        /// <summary>
        /// Converts to communicator state.
        /// </summary>
        /// <param name="connectionState">The state of the connection.</param>
        /// <returns>The communicatorState.</returns>
        private static CommunicatorState ConvertToCommunicatorState(byte connectionState)
        {
            // States 0x00 and 0x01 map to Connected and every other byte maps to Disconnected. For
            // example, 0xFC (out of reach) gives Disconnected.
            switch (connectionState)
            {
                case CONNECTION_STATE_OK_INSTALLER:
                case CONNECTION_STATE_OK_MONITORING_OPERATOR:
                {
                    return CommunicatorState.Connected;
                }
                // An already opened connection is mapped to Disconnected, just like every other
                // failure state.
                case CONNECTION_STATE_CONNECTION_ALREADY_OPENED:
                {
                    return CommunicatorState.Disconnected;
                }
                default:
                {
                    return CommunicatorState.Disconnected;
                }
            }
        }

        /// <summary>
        /// Converts the TT user type to comunicator user type.
        /// </summary>
        /// <param name="userType">The TT user type.</param>
        /// <returns>The converted value.</returns>
        private static UserType ConvertToUserType(byte userType)
        {
            // The device bytes do not match the UserType numbers, so they are mapped case by case
            // rather than cast. For example, 0x01 maps to MonitoringOperator, while casting 0x01
            // would give Installer. Any byte other than 0x00 and 0x01 maps to Unknow.
            switch (userType)
            {
                // User type installer
                case 0x00:
                {
                    return UserType.Installer;
                }

                // User type monitoring operator
                case 0x01:
                {
                    return UserType.MonitoringOperator;
                }

                // User type unknow
                case 0xFF:
                {
                    return UserType.Unknow;
                }

                default:
                {
                    return UserType.Unknow;
                }
            }
        }

        #endregion
    }
}
