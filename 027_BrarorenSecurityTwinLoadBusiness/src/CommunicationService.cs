using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Exception;
using Braroren.Security.TwinLoad.Communication.Generic.Communicator;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesImpl
{
    /// <summary>
    /// Manage the communication with the alarm system, through the dongle or the web service.
    /// One communicator at a time is held: it is created by Open and released once closed.
    /// </summary>
    public class CommunicationService : DataServiceBase, ICommunicationService
    {
        #region Events

        /// <summary>
        /// Fires when an action is aborted.
        /// </summary>
        public event Action<IActionCommunicationBo> ActionAborted;

        /// <summary>
        /// Fires when an action is done.
        /// </summary>
        public event Action<IActionCommunicationBo> ActionDone;

        /// <summary>
        /// Fires when the service is connecting.
        /// </summary>
        public event Action Connecting;

        /// <summary>
        /// Fires when the connection is made.
        /// </summary>
        public event Action Connected;

        /// <summary>
        /// Fires when the service is disconnecting.
        /// </summary>
        public event Action Disconnecting;

        /// <summary>
        /// Fires when the connection is terminated.
        /// </summary>
        public event Action Disconnected;

        #endregion

        #region Attributes.

        // The communicator of the session in progress, null when there is none
        private ICommunicator m_Communicator;

        // Lock of the communicator creation and release
        private readonly Object m_CommunicatorLock = new Object();

        // Boolean if the object has been already disposed
        private bool m_Disposed = false;

        #endregion

        #region Constructors / Destructor.

        /// <summary>
        /// Constructor.
        /// </summary>
        public CommunicationService()
        : base()
        {
        }

        #endregion

        #region ICommunicationService Members

        /// <summary>
        /// Gets the user type of the connected, Unknow when there is no communication.
        /// </summary>
        public CommunicationUserType UserTypeConnected
        {
            get
            {
                ICommunicator communicator = m_Communicator;
                // UserType and CommunicationUserType share their values
                return communicator != null ? (CommunicationUserType)(int)communicator.UserType : CommunicationUserType.Unknow;
            }
        }

        /// <summary>
        /// Gets the type of communication, None when there is no communication.
        /// </summary>
        public CommunicationType Type
        {
            get
            {
                ICommunicator communicator = m_Communicator;
                // CommunicatorType and CommunicationType share their values
                return communicator != null ? (CommunicationType)(int)communicator.Type : CommunicationType.None;
            }
        }

        /// <summary>
        /// Gets the state of the communication, Disconnected when there is no communication.
        /// </summary>
        public CommunicationState State
        {
            get
            {
                ICommunicator communicator = m_Communicator;
                // CommunicatorState and CommunicationState share their values
                return communicator != null ? (CommunicationState)(int)communicator.State : CommunicationState.Disconnected;
            }
        }

        /// <summary>
        /// Opens a communication session with the specified parameters (the keys of ACommunicator:
        /// PARAMETER_KEY_ACCESS_CODES and PARAMETER_KEY_SERIAL_NUMBER).
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <param name="communicationType">The type of communication.</param>
        /// <returns>A communication session</returns>
        /// <exception cref="ArgumentException">The parameter 'communicationType' is not a type of communication</exception>
        /// <exception cref="CommunicationServiceException">A communicator exception occurs</exception>
        public CommunicationSession Open(Dictionary<string, object> parameters, CommunicationType communicationType)
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - Open called with the type " + communicationType + "."); }

            CommunicationSession session = null;

            lock (m_CommunicatorLock)
            {
                // A session already open is kept: nothing is opened
                if (m_Communicator != null && m_Communicator.State != CommunicatorState.Disconnected)
                {
                    m_Logger.Error(this.GetType().Name + " - Method Open - A communication is already opened.");
                    return new CommunicationSession(false, communicationType, CommunicationSessionCode.ConnectionAlreadyOpened);
                }

                this.ReleaseCommunicator();

                ICommunicator communicator = CommunicatorFactory.CreateCommunicator((CommunicatorType)(int)communicationType);
                if (communicator == null)
                {
                    string errorMessage = this.GetType().Name + " - Method Open - The parameter 'communicationType' is not a type of communication.";
                    m_Logger.Error(errorMessage);
                    throw new ArgumentException("The parameter 'communicationType' is not a type of communication", "communicationType");
                }

                this.AttachCommunicator(communicator);

                try
                {
                    CommunicatorSession communicatorSession = communicator.Open(parameters);

                    // No session is given when the communicator could not try (no dongle, unknown answer)
                    if (communicatorSession != null)
                    {
                        // CommunicatorSessionCode and CommunicationSessionCode share their values
                        session = new CommunicationSession(communicatorSession.IsOpen, (CommunicationType)(int)communicatorSession.Type, (CommunicationSessionCode)(int)communicatorSession.Code);
                    }
                    else
                    {
                        session = new CommunicationSession(false, communicationType, CommunicationSessionCode.ErrorConnection);
                    }
                }
                catch (CommunicatorException communicatorex)
                {
                    string errorMessage = this.GetType().Name + " - Method Open - A communicator exception occurs.";
                    m_Logger.Error(errorMessage, communicatorex);
                    this.ReleaseCommunicator();
                    throw new CommunicationServiceException(errorMessage, communicatorex);
                }
                catch (Communication.Concrete.Dongle.DongleException dongleex)
                {
                    string errorMessage = this.GetType().Name + " - Method Open - A dongle exception occurs.";
                    m_Logger.Error(errorMessage, dongleex);
                    this.ReleaseCommunicator();
                    throw new CommunicationServiceException(errorMessage, dongleex);
                }
                catch (Communication.Concrete.WebService.WebServiceException webserviceex)
                {
                    string errorMessage = this.GetType().Name + " - Method Open - A web service exception occurs.";
                    m_Logger.Error(errorMessage, webserviceex);
                    this.ReleaseCommunicator();
                    throw new CommunicationServiceException(errorMessage, webserviceex);
                }
                catch (ArgumentException argumentex)
                {
                    // Missing access codes or serial number, or a serial number that is not one
                    string errorMessage = this.GetType().Name + " - Method Open - An argument exception occurs: " + argumentex.Message;
                    m_Logger.Error(errorMessage, argumentex);
                    this.ReleaseCommunicator();
                    throw;
                }

                // Only an opened session keeps its communicator
                if (!session.IsOpen)
                {
                    this.ReleaseCommunicator();
                }
            }

            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - Open returns " + session + "."); }

            return session;
        }

        /// <summary>
        /// Closes the communication in progress, if any.
        /// </summary>
        /// <exception cref="DisconnectionFailedException">The communicator failed to disconnect</exception>
        /// <exception cref="CommunicationServiceException">A communicator exception occurs</exception>
        public void Close()
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - Close called."); }

            lock (m_CommunicatorLock)
            {
                if (m_Communicator != null)
                {
                    try
                    {
                        m_Communicator.Close();
                    }
                    catch (Communication.Generic.Communicator.DisconnectionFailedException disconnectionex)
                    {
                        // The communicator stays connected, so it is kept
                        string errorMessage = this.GetType().Name + " - Method Close - A disconnection failed exception occurs.";
                        m_Logger.Error(errorMessage, disconnectionex);
                        throw new ServicesContract.Exception.DisconnectionFailedException(errorMessage, disconnectionex);
                    }
                    catch (CommunicatorException communicatorex)
                    {
                        string errorMessage = this.GetType().Name + " - Method Close - A communicator exception occurs.";
                        m_Logger.Error(errorMessage, communicatorex);
                        throw new CommunicationServiceException(errorMessage, communicatorex);
                    }

                    this.ReleaseCommunicator();
                }
            }
        }

        /// <summary>
        /// Reads a memory area.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="memoryAreaType">Type of the memory area.</param>
        /// <param name="intervalPendingRequest">The interval between two pending requests.</param>
        /// <param name="numberPendingRequest">The maximum number of pending requests.</param>
        /// <param name="timeOutSessionSec">The session timeout in seconds.</param>
        /// <returns>The read action done, null when there is no communication.</returns>
        /// <exception cref="ServicesContract.Exception.UnexpectedDisconnectionException">The communication is lost</exception>
        /// <exception cref="CommunicationRestrictedException">The communication is restricted</exception>
        /// <exception cref="NotImplementedException">The action is not implemented by the other side</exception>
        public ReadActionCommunicationBo Read(byte[] address, TypeMemoryArea memoryAreaType, ushort intervalPendingRequest, ushort numberPendingRequest, uint timeOutSessionSec)
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - Read called for the memory area " + memoryAreaType + "."); }

            ICommunicator communicator = this.GetCommunicator("Read");
            if (communicator == null)
            {
                return null;
            }

            // The zone id is the value of the memory area type
            ReadAction action = communicator.Send(new ReadAction((ushort)memoryAreaType, address, intervalPendingRequest, numberPendingRequest, timeOutSessionSec)) as ReadAction;

            this.CheckResult(action, "Read");

            return ConvertReadAction(action);
        }

        /// <summary>
        /// Writes a memory area.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="memoryAreaType">Type of the memory area.</param>
        /// <param name="data">The memory area. This parameter shouldn't be null.</param>
        /// <param name="intervalPendingRequest">The interval between two pending requests.</param>
        /// <param name="numberPendingRequest">The maximum number of pending requests.</param>
        /// <param name="timeOutSessionSec">The session timeout in seconds.</param>
        /// <returns>The write action done, null when there is no communication.</returns>
        /// <exception cref="ArgumentNullException">The parameter 'data' is null</exception>
        public WriteActionCommunicationBo Write(byte[] address, TypeMemoryArea memoryAreaType, MemoryAreaBo data, ushort intervalPendingRequest, ushort numberPendingRequest, uint timeOutSessionSec)
        {
            if (data == null)
            {
                string errorMessage = this.GetType().Name + " - Method Write - The parameter 'data' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("data", "The parameter 'data' is null");
            }

            return this.Write(address, memoryAreaType, data.Content, intervalPendingRequest, numberPendingRequest, timeOutSessionSec);
        }

        /// <summary>
        /// Writes an array of byte in a memory area.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="memoryAreaType">Type of the memory area.</param>
        /// <param name="data">The array of byte.</param>
        /// <param name="intervalPendingRequest">The interval between two pending requests.</param>
        /// <param name="numberPendingRequest">The maximum number of pending requests.</param>
        /// <param name="timeOutSessionSec">The session timeout in seconds.</param>
        /// <returns>The write action done, null when there is no communication.</returns>
        /// <exception cref="ServicesContract.Exception.UnexpectedDisconnectionException">The communication is lost</exception>
        /// <exception cref="CommunicationRestrictedException">The communication is restricted</exception>
        /// <exception cref="NotImplementedException">The action is not implemented by the other side</exception>
        public WriteActionCommunicationBo Write(byte[] address, TypeMemoryArea memoryAreaType, byte[] data, ushort intervalPendingRequest, ushort numberPendingRequest, uint timeOutSessionSec)
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - Write called for the memory area " + memoryAreaType + "."); }

            ICommunicator communicator = this.GetCommunicator("Write");
            if (communicator == null)
            {
                return null;
            }

            WriteAction action = communicator.Send(new WriteAction(data, (ushort)memoryAreaType, address, intervalPendingRequest, numberPendingRequest, timeOutSessionSec)) as WriteAction;

            this.CheckResult(action, "Write");

            return ConvertWriteAction(action);
        }

        /// <summary>
        /// Sends a command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="intervalPendingRequest">The interval between two pending requests.</param>
        /// <param name="numberPendingRequest">The maximum number of pending requests.</param>
        /// <param name="timeOutSessionSec">The session timeout in seconds.</param>
        /// <returns>The send command action done, null when there is no communication.</returns>
        /// <exception cref="ServicesContract.Exception.UnexpectedDisconnectionException">The communication is lost</exception>
        /// <exception cref="CommunicationRestrictedException">The communication is restricted</exception>
        /// <exception cref="NotImplementedException">The action is not implemented by the other side</exception>
        public SendCommandActionCommunicationBo SendCommand(string command, ushort intervalPendingRequest, ushort numberPendingRequest, uint timeOutSessionSec)
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - SendCommand called with the command " + command + "."); }

            ICommunicator communicator = this.GetCommunicator("SendCommand");
            if (communicator == null)
            {
                return null;
            }

            SendCommandAction action = communicator.Send(new SendCommandAction(command, intervalPendingRequest, numberPendingRequest, timeOutSessionSec)) as SendCommandAction;

            this.CheckResult(action, "SendCommand");

            return ConvertSendCommandAction(action);
        }

        /// <summary>
        /// Sends a command, with the timings of a memory area which declares none.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns>The send command action done, null when there is no communication.</returns>
        public SendCommandActionCommunicationBo SendCommand(string command)
        {
            TypeMemoryArea? noMemoryArea = null;
            return this.SendCommand(command, noMemoryArea.GetIntervalPendingRequest(), noMemoryArea.GetNumberPendingRequest(), noMemoryArea.GetTimeOutSession());
        }

        /// <summary>
        /// Gets the date of the alarm system.
        /// </summary>
        /// <returns>The date, DateTime.MinValue when there is no communication.</returns>
        /// <exception cref="CommunicationRestrictedException">The communication is restricted</exception>
        /// <exception cref="ServicesContract.Exception.UnexpectedDisconnectionException">The communication is lost</exception>
        /// <exception cref="CommunicationServiceException">A communicator exception occurs</exception>
        public DateTime GetDate()
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - GetDate called."); }

            ICommunicator communicator = this.GetCommunicator("GetDate");
            if (communicator == null)
            {
                return DateTime.MinValue;
            }

            try
            {
                return communicator.GetDate();
            }
            catch (CommunicatorException communicatorex)
            {
                throw this.ConvertCommunicatorException(communicatorex, "GetDate");
            }
        }

        /// <summary>
        /// Sets the date of the alarm system.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <exception cref="CommunicationRestrictedException">The communication is restricted</exception>
        /// <exception cref="ServicesContract.Exception.UnexpectedDisconnectionException">The communication is lost</exception>
        /// <exception cref="ServicesContract.Exception.DisconnectionFailedException">The alarm system does not answer</exception>
        /// <exception cref="CommunicationServiceException">A communicator exception occurs</exception>
        public void SetDate(DateTime date)
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - SetDate called."); }

            ICommunicator communicator = this.GetCommunicator("SetDate");
            if (communicator == null)
            {
                return;
            }

            try
            {
                communicator.SetDate(date);
            }
            catch (CommunicatorException communicatorex)
            {
                throw this.ConvertCommunicatorException(communicatorex, "SetDate");
            }
        }

        /// <summary>
        /// Converts the local serial number ("XXXXXXXX" then the address in hex digits) to an Inova address.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <returns>The Inova address</returns>
        public byte[] ConvertLocalSerialNumberToAddressInova(string serialNumber)
        {
            return ACommunicator.ConvertSerialNumberToAddressInova(serialNumber);
        }

        /// <summary>
        /// Converts the base address (hex digits, dashes allowed: "12AB34" or "12-AB-34") to the
        /// reference address given to the read and write actions.
        /// </summary>
        /// <param name="baseAddress">The base address. This parameter shouldn't be null.</param>
        /// <returns>The reference address</returns>
        /// <exception cref="ArgumentNullException">The parameter 'baseAddress' is null</exception>
        /// <exception cref="ArgumentException">The parameter 'baseAddress' is not an address</exception>
        public byte[] ConvertToAddressReference(string baseAddress)
        {
            if (baseAddress == null)
            {
                string errorMessage = this.GetType().Name + " - Method ConvertToAddressReference - The parameter 'baseAddress' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("baseAddress", "The parameter 'baseAddress' is null");
            }

            string hexAddress = baseAddress.Replace("-", String.Empty);

            if (hexAddress.Length == 0 || hexAddress.Length % 2 != 0)
            {
                string errorMessage = this.GetType().Name + " - Method ConvertToAddressReference - The parameter 'baseAddress' is not an address.";
                m_Logger.Error(errorMessage);
                throw new ArgumentException("The parameter 'baseAddress' is not an address", "baseAddress");
            }

            byte[] addressReference = new byte[hexAddress.Length / 2];
            for (int i = 0; i < addressReference.Length; i++)
            {
                if (!byte.TryParse(hexAddress.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out addressReference[i]))
                {
                    string errorMessage = this.GetType().Name + " - Method ConvertToAddressReference - The parameter 'baseAddress' is not an address.";
                    m_Logger.Error(errorMessage);
                    throw new ArgumentException("The parameter 'baseAddress' is not an address", "baseAddress");
                }
            }

            return addressReference;
        }

        /// <summary>
        /// Gets the displayed serial number: the serial number is displayed as it is used.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <returns>Serial number displayed</returns>
        public string GetSerialNumberDisplayed(string serialNumber)
        {
            return serialNumber;
        }

        /// <summary>
        /// Gets the serial number used for communication: the serial number as displayed.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <returns>Serial number used for communication</returns>
        public string GetSerialNumberUsed(string serialNumber)
        {
            return serialNumber;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns the communicator of the session, null (logged) when there is none.
        /// </summary>
        private ICommunicator GetCommunicator(string methodName)
        {
            ICommunicator communicator = m_Communicator;
            if (communicator == null)
            {
                m_Logger.Error(this.GetType().Name + " - Method " + methodName + " - There is no communication.");
            }
            return communicator;
        }

        /// <summary>
        /// Creates the service exception of a communicator exception.
        /// </summary>
        private Exception ConvertCommunicatorException(CommunicatorException communicatorex, string methodName)
        {
            string errorMessage = this.GetType().Name + " - Method " + methodName + " - A " + communicatorex.GetType().Name + " occurs.";
            m_Logger.Error(errorMessage, communicatorex);

            if (communicatorex is CommunicatorRestrictedException)
            {
                return new CommunicationRestrictedException(errorMessage, communicatorex);
            }
            if (communicatorex is Communication.Generic.Communicator.UnexpectedDisconnectionException)
            {
                return new ServicesContract.Exception.UnexpectedDisconnectionException(errorMessage, communicatorex);
            }
            if (communicatorex is Communication.Generic.Communicator.DisconnectionFailedException)
            {
                return new ServicesContract.Exception.DisconnectionFailedException(errorMessage, communicatorex);
            }
            return new CommunicationServiceException(errorMessage, communicatorex);
        }

        /// <summary>
        /// Throws the exception matching the result of an action ended by a disconnection, a
        /// restricted communication or an action not implemented; a failed action is returned.
        /// </summary>
        private void CheckResult(IActionCommunicator action, string methodName)
        {
            if (action != null && action.Result != null)
            {
                string errorMessage = this.GetType().Name + " - Method " + methodName + " - " + action.Result.Code + ": " + action.Result.Message;

                switch (action.Result.Code)
                {
                    case ResultCode.UnexceptedDisconnection:
                        m_Logger.Error(errorMessage);
                        throw new ServicesContract.Exception.UnexpectedDisconnectionException(errorMessage, null);

                    case ResultCode.CommunicatorRestricted:
                        m_Logger.Error(errorMessage);
                        throw new CommunicationRestrictedException(errorMessage, null);

                    case ResultCode.NotImplemented:
                        m_Logger.Error(errorMessage);
                        throw new NotImplementedException(errorMessage);
                }
            }
        }

        /// <summary>
        /// Converts the result of a communicator action.
        /// </summary>
        private static ResultCommunicationBo ConvertResult(Result result)
        {
            if (result == null)
            {
                return null;
            }

            ResultCommunicationCode code;
            switch (result.Code)
            {
                case ResultCode.Done:
                    code = ResultCommunicationCode.Done;
                    break;
                case ResultCode.Failed:
                    code = ResultCommunicationCode.Failed;
                    break;
                case ResultCode.UnexceptedDisconnection:
                    code = ResultCommunicationCode.UnexceptedDisconnection;
                    break;
                case ResultCode.NotImplemented:
                    code = ResultCommunicationCode.NotImplemented;
                    break;
                case ResultCode.CommunicatorRestricted:
                    code = ResultCommunicationCode.CommunicationRestricted;
                    break;
                default:
                    code = ResultCommunicationCode.Unknow;
                    break;
            }

            return new ResultCommunicationBo(code, result.Message);
        }

        /// <summary>
        /// Converts a communicator action to its business object.
        /// </summary>
        private static IActionCommunicationBo ConvertAction(IActionCommunicator action)
        {
            IActionCommunicationBo businessObject = null;

            if (action is ReadAction)
            {
                businessObject = ConvertReadAction((ReadAction)action);
            }
            else if (action is WriteAction)
            {
                businessObject = ConvertWriteAction((WriteAction)action);
            }
            else if (action is SendCommandAction)
            {
                businessObject = ConvertSendCommandAction((SendCommandAction)action);
            }

            return businessObject;
        }

        /// <summary>
        /// Converts a read action to its business object; the zone id is the value of the memory area type.
        /// </summary>
        private static ReadActionCommunicationBo ConvertReadAction(ReadAction action)
        {
            return new ReadActionCommunicationBo(action.Id, (ActionCommunicationStatus)(int)action.Status, (TypeMemoryArea)action.ZoneType, action.AddressReference, action.Data, ConvertResult(action.Result));
        }

        /// <summary>
        /// Converts a write action to its business object; the zone id is the value of the memory area type.
        /// </summary>
        private static WriteActionCommunicationBo ConvertWriteAction(WriteAction action)
        {
            return new WriteActionCommunicationBo(action.Id, (ActionCommunicationStatus)(int)action.Status, (TypeMemoryArea)action.ZoneType, action.AddressReference, action.Data, ConvertResult(action.Result));
        }

        /// <summary>
        /// Converts a send command action to its business object.
        /// </summary>
        private static SendCommandActionCommunicationBo ConvertSendCommandAction(SendCommandAction action)
        {
            return new SendCommandActionCommunicationBo(action.Id, (ActionCommunicationStatus)(int)action.Status, action.Command, action.Mode, action.Anomaly, action.StateCommand, ConvertResult(action.Result));
        }

        /// <summary>
        /// Holds the communicator and relays its events.
        /// </summary>
        private void AttachCommunicator(ICommunicator communicator)
        {
            m_Communicator = communicator;
            m_Communicator.ActionAborted += OnCommunicatorActionAborted;
            m_Communicator.ActionDone += OnCommunicatorActionDone;
            m_Communicator.Connecting += OnCommunicatorConnecting;
            m_Communicator.Connected += OnCommunicatorConnected;
            m_Communicator.Disconnecting += OnCommunicatorDisconnecting;
            m_Communicator.Disconnected += OnCommunicatorDisconnected;
        }

        /// <summary>
        /// Releases the communicator held, if any.
        /// </summary>
        private void ReleaseCommunicator()
        {
            ICommunicator communicator = m_Communicator;
            if (communicator != null)
            {
                communicator.ActionAborted -= OnCommunicatorActionAborted;
                communicator.ActionDone -= OnCommunicatorActionDone;
                communicator.Connecting -= OnCommunicatorConnecting;
                communicator.Connected -= OnCommunicatorConnected;
                communicator.Disconnecting -= OnCommunicatorDisconnecting;
                communicator.Disconnected -= OnCommunicatorDisconnected;

                m_Communicator = null;

                IDisposable disposable = communicator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        #endregion

        #region Events handlers

        private void OnCommunicatorActionAborted(IActionCommunicator action)
        {
            Action<IActionCommunicationBo> handler = ActionAborted;
            if (handler != null)
            {
                handler(ConvertAction(action));
            }
        }

        private void OnCommunicatorActionDone(IActionCommunicator action)
        {
            Action<IActionCommunicationBo> handler = ActionDone;
            if (handler != null)
            {
                handler(ConvertAction(action));
            }
        }

        private void OnCommunicatorConnecting()
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - Connecting."); }
            Fire(Connecting);
        }

        private void OnCommunicatorConnected()
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - Connected."); }
            Fire(Connected);
        }

        private void OnCommunicatorDisconnecting()
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - Disconnecting."); }
            Fire(Disconnecting);
        }

        private void OnCommunicatorDisconnected()
        {
            if (m_Logger.IsInfoEnabled) { m_Logger.Info(this.GetType().Name + " - Disconnected."); }
            Fire(Disconnected);
        }

        private static void Fire(Action handler)
        {
            if (handler != null)
            {
                handler();
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose the service.
        /// </summary>
        public void Dispose()
        {
            // Dispose the service
            this.Dispose(true);

            // Remove from GC thread
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the service.
        /// </summary>
        /// <param name="disposing">The boolean to indicate a call from Dispose() method.</param>
        private void Dispose(bool disposing)
        {
            if (!this.m_Disposed)
            {
                if (disposing)
                {
                    lock (m_CommunicatorLock)
                    {
                        // A session still open is closed before its communicator is released
                        if (m_Communicator != null && m_Communicator.State == CommunicatorState.Connected)
                        {
                            try
                            {
                                m_Communicator.Close();
                            }
                            catch (CommunicatorException communicatorex)
                            {
                                m_Logger.Error(this.GetType().Name + " - Method Dispose - A communicator exception occurs.", communicatorex);
                            }
                        }
                        this.ReleaseCommunicator();
                    }
                }
            }

            // Change boolean in order to indicate that the instance has been disposed
            this.m_Disposed = true;
        }

        #endregion
    }
}
