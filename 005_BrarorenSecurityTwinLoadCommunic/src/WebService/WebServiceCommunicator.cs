/*
 * Connects the generic communicator to a remote device through a web-service session. Opening
 * sends the first access code and a serial number, then turns the reply or the thrown exception
 * into a CommunicatorSession code. Read and Write start a block transaction and poll its status
 * until it leaves Pending, while SendCommand returns at once with updated parameters.
 * m_IsConnected gates the work of Read, Write, SendCommand, GetDate and SetDate, so a session must
 * be opened first, and m_PendingLoopMustAbort lets AbortAction stop a polling loop from outside.
 * Depending on the caller, service errors end up as session codes, as outcomes recorded on the
 * action, or as communicator exceptions.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Globalization;
using Braroren.Security.TwinLoad.Communication.Concrete.WebService.TTVDeviceServiceHost;
using log4net;
using Braroren.Security.TwinLoad.Communication.Concrete.WebService;
using System.Threading;
#endregion

namespace Braroren.Security.TwinLoad.Communication.Generic.Communicator.WebService
{
    /// <summary>
    /// Owns the WebServiceManager it creates and releases it through IDisposable. The logger, the
    /// SetAction helpers, GetAccessCodes, GetSerialNumber, UserType and the address constants used
    /// here are inherited, since none of them is declared in this class.
    /// </summary>
    internal class WebServiceCommunicator : ACommunicator, IDisposable
    {
        #region Fields

        /// <summary>
        /// Null until the WebServiceManager property first runs; Dispose releases it only if it was
        /// created.
        /// </summary>
        private Concrete.WebService.WebServiceManager m_WebServiceManager;

        /// <summary>
        /// Set only when OpenSession returns authentication info, and cleared at the end of
        /// CloseCommunicator. When CloseCommunicator throws, that line is not reached and the flag
        /// stays true. Read, Write, SendCommand, GetDate and SetDate skip every service call while
        /// it is false, and the polling loops check it on every round.
        /// </summary>
        private bool m_IsConnected;

        /// <summary>
        /// Set by AbortAction and read by the Read and Write polling loops. It is cleared when a
        /// Read or Write starts and after a loop ends without throwing.
        /// </summary>
        private bool m_PendingLoopMustAbort;

        /// <summary>
        /// Once true, later Dispose calls leave the manager alone.
        /// </summary>
        private bool m_Disposed;

        #endregion

        #region Properties

        #region Protected

        /// <summary>
        /// Every service call in this class goes through this property, so the manager exists from
        /// the first call that needs it and the same instance serves the whole session.
        /// </summary>
        private Concrete.WebService.WebServiceManager WebServiceManager
        {
            // The ?? operator stores a new manager only while the field is still null; otherwise
            // it returns the stored one.
            get { return m_WebServiceManager ?? (m_WebServiceManager = new Concrete.WebService.WebServiceManager()); }
        }

        #endregion
        #endregion

        #region Public methods

        
        #region Communicator Specific

        public override CommunicatorType Type
        {
            // Fixed value; this communicator only ever reports itself as the web-service kind.
            get { return CommunicatorType.WebService; }
        }

        public override bool SendCommandEnabled
        {
            // Always true, telling callers that SendCommand is supported by this communicator.
            get { return true; } 
        }

        /// <summary>
        /// Validates the parameter dictionary. Unless a session is already open, it reads the
        /// access codes and serial number with the inherited helpers and delegates to
        /// OpenWebServiceSession. Only ArgumentNullException and WebServiceException reach this
        /// level, because the inner method already turns the other service exceptions into session
        /// codes. Both are logged again here and rethrown unchanged.
        /// </summary>
        protected override CommunicatorSession OpenCommunicator(Dictionary<string, object> parameters)
        {
            // Stays null when a session is already open, so a second open returns null instead of
            // a new session object.
            CommunicatorSession sessionCommunicator = null;

            // Info messages are only built when Info logging is enabled; the same guard precedes
            // every Info call in this class.
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - OpenCommunicator called.");
            }

            if (parameters == null)
            {
                string exceptionMessage = GetType().Name + " - Method OpenCommunicator - The parameter 'parameters' is null.";
                m_Logger.Error(exceptionMessage);
                throw new ArgumentNullException("parameters", "The parameter 'parameters' is null");
            }

            if (!m_IsConnected)
            {
                // The access codes and serial number are read from the dictionary only on the path
                // that actually opens a session.
                IList<string> accessCodes = GetAccessCodes(parameters);
                string serialNumber = GetSerialNumber(parameters);
                try
                {
                    sessionCommunicator = OpenWebServiceSession(accessCodes, serialNumber);
                }
                catch (ArgumentNullException toInform)
                {
                    string exceptionMessage = GetType().Name + " - Method OpenCommunicator - An argument null exception occurs: " + toInform.Message;
                    m_Logger.Error(exceptionMessage, toInform);
                    throw;
                }
                catch (WebServiceException toInform)
                {
                    string exceptionMessage = GetType().Name + " - Method OpenCommunicator - A WebService exception occurs.";
                    m_Logger.Error(exceptionMessage, toInform);
                    throw ;
                }
            }
            return sessionCommunicator;
        }

        /// <summary>
        /// Authenticates against the service and describes the result as a CommunicatorSession
        /// carrying a success flag and a code. Null arguments throw after logging. If a session is
        /// already open, nothing is sent and null is returned. Otherwise the reply's user type
        /// decides acceptance. Most service exceptions become a failed session with a specific code
        /// rather than escaping, so callers can tell a wrong code, a bad serial number or a busy
        /// device apart by the code alone.
        /// </summary>
        private CommunicatorSession OpenWebServiceSession(IList<string> accessCodes, string plugSerialNumber)
        {
            CommunicatorSession sessionCommunicator = null;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - OpenWebServiceSession called.");
            }

            if (accessCodes == null)
            {
                string exceptionMessage = GetType().Name + " - Method OpenWebServiceSession - The parameter 'accessCodes' is null.";
                m_Logger.Error(exceptionMessage);
                throw new ArgumentNullException("accessCodes", "The parameter 'accessCodes' is null");
            }

            if (plugSerialNumber == null)
            {
                string exceptionMessage = GetType().Name + " - Method OpenWebServiceSession - The parameter 'plugSerialNumber' is null.";
                m_Logger.Error(exceptionMessage);
                throw new ArgumentNullException("plugSerialNumber", "The parameter 'plugSerialNumber' is null");
            }

            if (!m_IsConnected)
            {
                try
                {
                    // Only the first access code is sent; any further codes in the list are not
                    // used by this method.
                    AuthenticationInfoDataContract authenticationInfoDataContract = WebServiceManager.OpenSession(accessCodes[0], plugSerialNumber);

                    if (authenticationInfoDataContract != null)
                    {
                        // Set before the user type is checked. That way the rejection branch below
                        // sees a connected session, and CloseCommunicator actually closes it on
                        // the server before clearing the flag again.
                        m_IsConnected = true;

                        // Installer and MonitoringOperator are accepted and recorded in UserType.
                        // Master and any other value fall through to the rejection branch and get
                        // BadAccessMode. For example, a reply with UserType Master ends with
                        // m_IsConnected false and a session whose success flag is false.
                        switch (authenticationInfoDataContract.UserType)
                        {
                            case EUserTypeDataContract.Installer:
                            case EUserTypeDataContract.MonitoringOperator:
                                UserType = ConvertToUserType(authenticationInfoDataContract.UserType);
                                sessionCommunicator = new CommunicatorSession(true, CommunicatorType.WebService, CommunicatorSessionCode.Success);
                                break;
                            case EUserTypeDataContract.Master:
                            default:    // We can not log as logger for doing a maintenance (problem with the log4net !).
                                // Closing right away keeps a rejected login from holding the
                                // server session open. The boolean result is ignored because the
                                // outcome reported is BadAccessMode either way.
                                CloseCommunicator();
                                sessionCommunicator = new CommunicatorSession(false, CommunicatorType.WebService, CommunicatorSessionCode.BadAccessMode);
                                break;
                        }
                    }
                    else
                    {
                        // A null reply counts as a connection error and leaves m_IsConnected
                        // false, so a later open will try again.
                        sessionCommunicator = new CommunicatorSession(false, CommunicatorType.WebService, CommunicatorSessionCode.ErrorConnection);
                    }
                }
                catch (ArgumentNullException toInform)
                {
                    // Caught before the session-code handlers so it is logged with its own message
                    // and rethrown, not reported as a code.
                    string exceptionMessage = GetType().Name + " - Method OpenWebServiceSession - An argument null exception occurs: " + toInform.Message;
                    m_Logger.Error(exceptionMessage, toInform);
                    throw;
                }
                catch (CommandFailedException)
                {
                    // From here on each service exception becomes a failed session instead of
                    // propagating. Command failures, timeouts, IpodaFaultException and closed
                    // sessions give ErrorConnection. Invalid session id, NotImplementedException
                    // and bad parameters give ProblemVersion. A restricted session gives
                    // ConnectionNotAllowed, and a disconnected device gives TTDisconnected. An
                    // invalid serial number or a device not found give InvalidSerialNumber. An
                    // already opened session, a bad pin code and a bad access mode each get their
                    // own code. None of these paths sets m_IsConnected.
                    sessionCommunicator = new CommunicatorSession(false, CommunicatorType.WebService, CommunicatorSessionCode.ErrorConnection);
                }
                catch (TTCommandTimeOutException)
                {
                    sessionCommunicator = new CommunicatorSession(false, CommunicatorType.WebService, CommunicatorSessionCode.ErrorConnection);
                }
                catch (IpodaFaultException)
                {
                    sessionCommunicator = new CommunicatorSession(false, CommunicatorType.WebService, CommunicatorSessionCode.ErrorConnection);
                }
                catch (InvalidSessionIdException)
                {
                    sessionCommunicator = new CommunicatorSession(false, CommunicatorType.WebService, CommunicatorSessionCode.ProblemVersion);
                }
                catch (SessionRestrictedException)
                {
                    sessionCommunicator = new CommunicatorSession(false, CommunicatorType.WebService, CommunicatorSessionCode.ConnectionNotAllowed);
                }
                catch (SessionClosedException)
                {
                    sessionCommunicator = new CommunicatorSession(false, CommunicatorType.WebService, CommunicatorSessionCode.ErrorConnection);
                }
                catch (TTDisconnectedException)
                {
                    sessionCommunicator = new CommunicatorSession(false, CommunicatorType.WebService, CommunicatorSessionCode.TTDisconnected);
                }
                catch (NotImplementedException)
                {
                    sessionCommunicator = new CommunicatorSession(false, CommunicatorType.WebService, CommunicatorSessionCode.ProblemVersion);
                }
                catch (InvalidSerialNumberException)
                {
                    sessionCommunicator = new CommunicatorSession(false, CommunicatorType.WebService, CommunicatorSessionCode.InvalidSerialNumber);
                }
                catch (TTNotFoundException)
                {
                    sessionCommunicator = new CommunicatorSession(false, CommunicatorType.WebService, CommunicatorSessionCode.InvalidSerialNumber);
                }
                catch (SessionAlreadyOpenedException)
                {
                    sessionCommunicator = new CommunicatorSession(false, CommunicatorType.WebService, CommunicatorSessionCode.ConnectionAlreadyOpened);
                }
                catch (BadPinCodeException)
                {
                    sessionCommunicator = new CommunicatorSession(false, CommunicatorType.WebService, CommunicatorSessionCode.IncorrectCode);
                }
                catch (BadAccessModeException)
                {
                    sessionCommunicator = new CommunicatorSession(false, CommunicatorType.WebService, CommunicatorSessionCode.BadAccessMode);
                }
                catch (BadParameterException)
                {
                    sessionCommunicator = new CommunicatorSession(false, CommunicatorType.WebService, CommunicatorSessionCode.ProblemVersion);
                }
                catch (WebServiceException toInform)
                {
                    // WebServiceException is caught last, so every handler above gets first match
                    // for any exception type derived from it; whatever reaches this handler is
                    // logged and rethrown.
                    string exceptionMessage = GetType().Name + " - Method OpenWebServiceSession - A WebService exception occurs.";
                    m_Logger.Error(exceptionMessage, toInform);
                    throw;
                }
            }
            return sessionCommunicator;
        }

        /// <summary>
        /// Closes the server session when one is open and reports whether it ended. Command
        /// failures, timeouts, IpodaFaultException and any other WebServiceException are retried up
        /// to five attempts, and the fifth failure throws DisconnectionFailedException. Exceptions
        /// saying the session or device is already gone count as a successful close.
        /// NotImplementedException is rethrown at once. When no session is open, it returns false
        /// without calling the service.
        /// </summary>
        protected override bool CloseCommunicator()
        {
            bool sessionIsClosed = false;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - CloseCommunicator called.");
            }

            if (m_IsConnected && WebServiceManager != null)
            {
                // Incremented before each call, so the check numberTest == 5 in the handlers picks
                // out the last allowed attempt.
                int numberTest = 0;
                bool isRetry = true;
                // The & operator evaluates both operands, which gives the same result as && for
                // these two booleans. Trace: if CloseSession times out on attempts 1 to 4 and
                // succeeds on attempt 5, the method returns true after five calls. If attempt 5
                // also fails, DisconnectionFailedException is thrown and no sixth call is made.
                // Attempts follow one another without any delay.
                while (numberTest < 5 & isRetry)
                {
                    numberTest++;
                    try
                    {
                        WebServiceManager.CloseSession();
                        // Success ends the loop by clearing isRetry rather than with a break, so
                        // the loop condition is what stops it.
                        sessionIsClosed = true;
                        isRetry = false;
                    }
                    catch (CommandFailedException toInform)
                    {
                        string exceptionMessage = GetType().Name + " - Method CloseCommunicator - A CommandFailedException occurs.";
                        m_Logger.Error(exceptionMessage, toInform);
                        // Before the fifth attempt the failure is only logged and the loop calls
                        // the service again.
                        if (numberTest == 5)
                        {
                            throw new DisconnectionFailedException(exceptionMessage, toInform);
                        }
                    }
                    catch (TTCommandTimeOutException toInform)
                    {
                        string exceptionMessage = GetType().Name + " - Method CloseCommunicator - A TTCommandTimeOutException occurs.";
                        m_Logger.Error(exceptionMessage, toInform);
                        if (numberTest == 5)
                        {
                            throw new DisconnectionFailedException(exceptionMessage, toInform);
                        }
                    }
                    catch (IpodaFaultException toInform)
                    {
                        string exceptionMessage = GetType().Name + " - Method CloseCommunicator - A IpodaFaultException occurs.";
                        m_Logger.Error(exceptionMessage, toInform);
                        if (numberTest == 5)
                        {
                            throw new DisconnectionFailedException(exceptionMessage, toInform);
                        }
                    }
                    catch (InvalidSessionIdException toInform)
                    {
                        // The server no longer holds this session, so there is nothing left to
                        // close. This handler and the next three stop the loop at once and report
                        // the close as done without retrying.
                        string exceptionMessage = GetType().Name + " - Method CloseCommunicator - A InvalidSessionIdException occurs.";
                        m_Logger.Error(exceptionMessage, toInform);
                        isRetry = false;
                        sessionIsClosed = true;
                    }
                    catch (SessionRestrictedException toInform)
                    {
                        string exceptionMessage = GetType().Name + " - Method CloseCommunicator - A SessionRestrictedException occurs.";
                        m_Logger.Error(exceptionMessage, toInform);
                        isRetry = false;
                        sessionIsClosed = true;
                    }
                    catch (SessionClosedException toInform)
                    {
                        string exceptionMessage = GetType().Name + " - Method CloseCommunicator - A SessionClosedException occurs.";
                        m_Logger.Error(exceptionMessage, toInform);
                        isRetry = false;
                        sessionIsClosed = true;
                    }
                    catch (TTDisconnectedException toInform)
                    {
                        // Believe me, it is not really a problem.
                        string exceptionMessage = GetType().Name + " - Method CloseCommunicator - A TTDisconnectedException occurs.";
                        m_Logger.Error(exceptionMessage, toInform);
                        isRetry = false;
                        sessionIsClosed = true;
                    }
                    catch (NotImplementedException toInform)
                    {
                        // If we receive this error, it is not normal !
                        string exceptionMessage = GetType().Name + " - Method CloseCommunicator - A NotImplementedException occurs.";
                        // Not retried; it leaves the method immediately, skipping the reset of
                        // m_IsConnected below.
                        m_Logger.Error(exceptionMessage, toInform);
                        throw;
                    }
                    catch (WebServiceException toInform)
                    {
                        string exceptionMessage = GetType().Name + " - Method CloseCommunicator - A WebServiceException occurs.";
                        m_Logger.Error(exceptionMessage, toInform);
                        if (numberTest == 5)
                        {
                            throw new DisconnectionFailedException(exceptionMessage, toInform);
                        }
                    }
                }
            }

            // Reached after a normal loop exit and also when no session was open, so the flag is
            // false afterwards in both cases. A throw from the loop skips this line.
            m_IsConnected = false;
                return sessionIsClosed;
        }
       
        #endregion

        #region Communicator Action

        /// <summary>
        /// Reads one block from the device into action.Data. After validating and logging the
        /// action, it does nothing more unless a session is open. It clears the abort flag, marks
        /// the action in progress and starts a read transaction. It then polls the transaction
        /// status until the status is no longer Pending, the abort flag is set, the session closes
        /// or the poll limit is reached. The final status or a caught exception ends the action
        /// through one of the SetAction helpers, so service failures are reported on the action and
        /// not thrown to the caller.
        /// </summary>
        protected override void Read(ReadAction action)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Read called.");
            }

            if (action == null)
            {
                string exceptionMessage = GetType().Name + " - Method Read - The parameter 'action' is null.";
                m_Logger.Error(exceptionMessage);
                throw new ArgumentNullException("action", "The parameter 'action' is null");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Read Action.");
                // The address is logged in its converted integer form, so this line already runs
                // InovaAddressConverter on it.
                m_Logger.Info("Action [ {Id : " + action.Id 
                    + "}, {ZoneType : " + action.ZoneType 
                    + "}, {Type : " + action.Type 
                    + "}, {Status : " + action.Status
                    + "}, {AddressReference : " + ( (action.AddressReference != null) ?
                        InovaAddressConverter(action.AddressReference).ToString(CultureInfo.InvariantCulture) : 
                        "null" )
                    + "}, {TimeOutSessionSec : " + action.TimeOutSessionSec
                    + "} ].");
            }

            // Without an open session the method returns without touching the action, whose status
            // stays as the caller left it.
            if (m_IsConnected)
            {
                try
                {
                    // An abort raised for an earlier action (a command, or a loop that ended by
                    // throwing) must not cut this one short.
                    m_PendingLoopMustAbort = false;
                    // SetActionInProgress hands back the action to keep working with. The as cast
                    // gives null when that result is not a ReadAction, and then no transaction is
                    // started.
                    action = SetActionInProgress(action) as ReadAction;
                    if (action != null)
                    {
                        // The returned transaction id is what every later status query uses. The
                        // zone type is sent as its integer value and the address in converted
                        // form. A null address makes the converter throw ArgumentNullException,
                        // which the handler below turns into a finished action carrying that
                        // message.
                        string transactionId = WebServiceManager.ReadBlockData((int)action.ZoneType, InovaAddressConverter(action.AddressReference));                        

                        // Read again because a CloseCommunicator call can clear the flag while
                        // this method runs; without a session the transaction is not polled.
                        if (m_IsConnected)
                        {
                            TransactionInfosDataContract transactionInfosDataContract = WebServiceManager.GetPendingRequest(transactionId);

                            // Worked example: with NumberPendingRequest 3 and
                            // IntervalPendingRequest 500, the first query is immediate and up to
                            // three more follow, each after a 500 ms sleep. That allows at most
                            // four queries and about 1.5 s of waiting. If the fourth reply is
                            // still Pending, the counter equals 3 and the check below throws. With
                            // a limit of 0 and a first reply of Pending, the loop never runs and
                            // the check throws at once.
                            int testNumberDoneGetPendingRequest = 0;
                            while (transactionInfosDataContract != null &&
                                   transactionInfosDataContract.Status == TransactionStatus.Pending &&
                                   !m_PendingLoopMustAbort &&
                                   m_IsConnected &&
                                   testNumberDoneGetPendingRequest < action.NumberPendingRequest)
                            {
                                // Thread.Sleep takes milliseconds, so IntervalPendingRequest is
                                // the pause before each new status query. An abort raised during
                                // the sleep takes effect only after the sleep and the following
                                // query.
                                Thread.Sleep((int)action.IntervalPendingRequest);
                                testNumberDoneGetPendingRequest++;
                                transactionInfosDataContract = WebServiceManager.GetPendingRequest(transactionId);
                            }

                            // When the limit is reached with the transaction still pending, the
                            // action is reported as a closed session. The SessionClosedException
                            // handler below catches this throw and ends the action with
                            // SetActionUnexceptedDisconnection.
                            if (testNumberDoneGetPendingRequest == action.NumberPendingRequest &&
                                transactionInfosDataContract != null &&
                                transactionInfosDataContract.Status == TransactionStatus.Pending)
                            {
                                string exceptionMessage = GetType().Name + " - Method Read - The testNumberDoneGetPendingRequest is equal to " + action.NumberPendingRequest + ".";
                                m_Logger.Error(exceptionMessage);
                                throw new SessionClosedException(exceptionMessage);
                            }

                            // The abort flag is also cleared after a polling loop ends normally.
                            // The throw above leaves the flag as it was until the next Read or
                            // Write starts.
                            m_PendingLoopMustAbort = false;

                            // A null reply completes nothing: the action stays in the state
                            // SetActionInProgress gave it.
                            if (transactionInfosDataContract != null)
                            {
                                // Reaching the Pending case means polling stopped before the
                                // limit, because AbortAction set the flag or the session was
                                // closed meanwhile.
                                switch (transactionInfosDataContract.Status)
                                {
                                    case TransactionStatus.Pending:
                                        {
                                            string exceptionMessage = GetType().Name + " - Method Read - The transaction was pending but aborted.";
                                            m_Logger.Error(exceptionMessage);
                                            // Success is false, has not to send an exception, the relevant communicator manager has to know that the action did not aborted normally.
                                            SetActionDone(action, exceptionMessage);
                                            break;
                                        }
                                    case TransactionStatus.Failed:
                                        {
                                            string exceptionMessage = GetType().Name + " - Method Read - The transaction failed.";
                                            m_Logger.Error(exceptionMessage);
                                            // Success is false, has not to send an exception, the relevant communicator manager has to know that the action did not aborted normally.
                                            SetActionDone(action, exceptionMessage);
                                            break;
                                        }
                                    case TransactionStatus.FailedDisconnection:
                                        {
                                            string exceptionMessage = GetType().Name + " - Method Read - The transaction failed (Disconnection).";
                                            m_Logger.Error(exceptionMessage);
                                            // Success is false, has not to send an exception, the relevant communicator manager has to know that the action did not aborted normally.
                                            SetActionUnexceptedDisconnection(action, exceptionMessage);
                                            break;
                                        }
                                    case TransactionStatus.FailedTimeOut:
                                        {
                                            string exceptionMessage = GetType().Name + " - Method Read - The transaction failed (Timeout).";
                                            m_Logger.Error(exceptionMessage);
                                            // Success is false, has not to send an exception, the relevant communicator manager has to know that the action did not aborted normally.
                                            SetActionDone(action, exceptionMessage);
                                            break;
                                        }
                                    case TransactionStatus.Success:
                                        {
                                            // The service sends the block as base64 text; it is
                                            // decoded into bytes before the action is marked done.
                                            action.Data = Convert.FromBase64String(transactionInfosDataContract.Data);
                                            // The success status is the only one completed through
                                            // the SetActionDone overload without a message.
                                            action = SetActionDone(action) as ReadAction;
                                            break;
                                        }
                                }
                            }
                        }
                    }
                }
                catch (Concrete.WebService.CommandFailedException toInform)
                {
                    // The handlers map failures onto the action. Command failures, timeouts,
                    // IpodaFaultException, argument errors and any other WebServiceException end
                    // it through SetActionDone with the exception message. Invalid session id,
                    // closed session (including the poll-limit throw above), device disconnection
                    // and a transaction not found end it as an unexpected disconnection. A
                    // restricted session and NotImplementedException have helpers of their own. No
                    // handler rethrows.
                    m_Logger.Error("Error during the Read.", toInform);
                    SetActionDone(action, toInform.Message);
                }
                catch (Concrete.WebService.TTCommandTimeOutException toInform)
                {
                    m_Logger.Error("Error during the Read.", toInform);
                    SetActionDone(action, toInform.Message);
                }
                catch (Concrete.WebService.IpodaFaultException toInform)
                {
                    m_Logger.Error("Error during the Read.", toInform);
                    SetActionDone(action, toInform.Message);
                }
                catch (Concrete.WebService.InvalidSessionIdException toInform)
                {
                    m_Logger.Error("Error during the Read.", toInform);
                    SetActionUnexceptedDisconnection(action, toInform.Message);
                }
                catch (Concrete.WebService.SessionRestrictedException toInform)
                {
                    m_Logger.Error("Error during the Read.", toInform);
                    SetActionCommunicatorRestricted(action, toInform.Message);
                }
                catch (Concrete.WebService.SessionClosedException toInform)
                {
                    m_Logger.Error("Error during the Read.", toInform);
                    SetActionUnexceptedDisconnection(action, toInform.Message);
                }
                catch (Concrete.WebService.TTDisconnectedException toInform)
                {
                    m_Logger.Error("Error during the Read.", toInform);
                    SetActionUnexceptedDisconnection(action, toInform.Message);
                }
                catch (NotImplementedException toInform)
                {
                    m_Logger.Error("Error during the Read.", toInform);
                    SetActionNotImplemented(action, toInform.Message);
                }
                catch (TransactionNotFoundException toInform)
                {
                    m_Logger.Error("Error during the Read.", toInform);
                    SetActionUnexceptedDisconnection(action, toInform.Message);
                }
                catch (ArgumentNullException toInform)
                {
                    m_Logger.Error("Error during the Read.", toInform);
                    SetActionDone(action, toInform.Message);
                }
                catch (ArgumentOutOfRangeException toInform)
                {
                    // An address shorter than three bytes lands here, since the converter's
                    // Substring call throws this exception.
                    m_Logger.Error("Error during the Read.", toInform);
                    SetActionDone(action, toInform.Message);
                }
                catch (ArgumentException toInform)
                {
                    // ArgumentNullException and ArgumentOutOfRangeException derive from
                    // ArgumentException, so the compiler requires their handlers to come before
                    // this one.
                    m_Logger.Error("Error during the Read.", toInform);
                    SetActionDone(action, toInform.Message);
                }
                catch (Concrete.WebService.WebServiceException toInform)
                {
                    // Placed after all the specific service exceptions, so it receives only the
                    // service errors not handled above.
                    m_Logger.Error("Error during the Read.", toInform);
                    SetActionDone(action, toInform.Message);
                }

            }
        }

        /// <summary>
        /// Sends action.Data to one block on the device, following the same steps as Read. It
        /// clears the abort flag, marks the action in progress, starts a transaction, polls until
        /// the status leaves Pending, and ends the action through a SetAction helper. The data goes
        /// out as base64 text, and a successful reply leaves action.Data unchanged. Service
        /// failures are recorded on the action rather than thrown.
        /// </summary>
        protected override void Write(WriteAction action)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Write called.");
            }

            if (action == null)
            {
                string exceptionMessage = GetType().Name + " - Method Write - The parameter 'action' is null.";
                m_Logger.Error(exceptionMessage);
                throw new ArgumentNullException("action", "The parameter \'action\' is null");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Write Action.");
                // The payload is logged in full as base64, and the address in its converted form,
                // so the converter already runs here.
                m_Logger.Info("Action [ {Id : " + action.Id 
                    + "}, {Data : " + ( (action.Data != null) ? 
                        Convert.ToBase64String(action.Data) : 
                        "null" )
                    + "}, {ZoneType : " + action.ZoneType
                    + "}, {Type : " + action.Type
                    + "}, {Status : " + action.Status
                    + "}, {AddressReference : " + ( (action.AddressReference != null) ? 
                        InovaAddressConverter(action.AddressReference).ToString(CultureInfo.InvariantCulture) : 
                        "null" )
                    + "}, {TimeOutSessionSec : " + action.TimeOutSessionSec
                    + "} ].");
            }
            
            // As in Read, nothing happens without an open session and the action keeps its status.
            if (m_IsConnected)
            {
                try
                {
                    // As in Read, an abort raised for an earlier action is cleared first.
                    m_PendingLoopMustAbort = false;
                    // A result that is not a WriteAction gives null and skips the transaction.
                    action = SetActionInProgress(action) as WriteAction;
                    if (action != null)
                    {
                        // Convert.ToBase64String throws ArgumentNullException for null data, and
                        // the handler below records that message on the action. The returned id
                        // drives all later status queries.
                        string transactionId = WebServiceManager.WriteBlockData((int)action.ZoneType, InovaAddressConverter(action.AddressReference), Convert.ToBase64String(action.Data));
                        // Declared once and assigned in whichever branch reports a failure.
                        string exceptionMessage;
                        
                        if (m_IsConnected)
                        {
                            TransactionInfosDataContract transactionInfosDataContract = WebServiceManager.GetPendingRequest(transactionId);

                            // Same limits as in Read. For example, NumberPendingRequest 2 and
                            // IntervalPendingRequest 1000 allow three queries and about 2 s of
                            // waiting before a still pending transaction is reported as a closed
                            // session.
                            int testNumberDoneGetPendingRequest = 0;
                            while (transactionInfosDataContract != null &&
                                   transactionInfosDataContract.Status == TransactionStatus.Pending &&
                                   !m_PendingLoopMustAbort &&
                                   m_IsConnected &&
                                   testNumberDoneGetPendingRequest < action.NumberPendingRequest)
                            {
                                Thread.Sleep((int)action.IntervalPendingRequest);
                                testNumberDoneGetPendingRequest++;
                                transactionInfosDataContract = WebServiceManager.GetPendingRequest(transactionId);
                            }

                            // When the limit is reached with the transaction still pending, the
                            // SessionClosedException handler reports it as an unexpected
                            // disconnection.
                            if (testNumberDoneGetPendingRequest == action.NumberPendingRequest &&
                                transactionInfosDataContract != null &&
                                transactionInfosDataContract.Status == TransactionStatus.Pending)
                            {
                                exceptionMessage = GetType().Name + " - Method Write - The testNumberDoneGetPendingRequest is equal to " + action.NumberPendingRequest + ".";
                                m_Logger.Error(exceptionMessage);
                                throw new SessionClosedException(exceptionMessage);
                            }

                            // The abort flag is also cleared here, after the loop ends normally.
                            m_PendingLoopMustAbort = false;

                            // As in Read, a null reply completes nothing: the action is left as it is.
                            switch (transactionInfosDataContract?.Status)
                            {
                                // As in Read, this case means polling stopped early because of an
                                // abort or a closed session.
                                case TransactionStatus.Pending:
                                    {
                                        exceptionMessage = GetType().Name + " - Method Write - The transaction was pending but aborted.";
                                        m_Logger.Error(exceptionMessage);
                                        SetActionDone(action, exceptionMessage);
                                        break;
                                    }
                                case TransactionStatus.Failed:
                                    {
                                        exceptionMessage = GetType().Name + " - Method Write - The transaction failed.";
                                        m_Logger.Error(exceptionMessage);
                                        SetActionDone(action, exceptionMessage);
                                        break;
                                    }
                                case TransactionStatus.FailedDisconnection:
                                    {
                                        exceptionMessage = GetType().Name + " - Method Write - The transaction failed (Disconnection).";
                                        m_Logger.Error(exceptionMessage);
                                        // Success is false, has not to send an exception, the relevant communicator manager has to know that the action did not aborted normally.
                                        SetActionUnexceptedDisconnection(action, exceptionMessage);
                                        break;
                                    }
                                case TransactionStatus.FailedTimeOut:
                                    {
                                        exceptionMessage = GetType().Name + " - Method Write - The transaction failed (Timeout).";
                                        m_Logger.Error(exceptionMessage);
                                        // Success is false, has not to send an exception, the relevant communicator manager has to know that the action did not aborted normally.
                                        SetActionDone(action, exceptionMessage);
                                        break;
                                    }
                                case TransactionStatus.Success:
                                    {
                                        // A successful write leaves action.Data as sent; only the
                                        // status changes through SetActionDone.
                                        action = SetActionDone(action) as WriteAction;
                                        break;
                                    }
                            }
                        }
                    }
                }
                catch (Concrete.WebService.CommandFailedException toInform)
                {
                    // These handlers map each exception type onto the action with the same helper
                    // that Read uses for it.
                    m_Logger.Error("Error during the Write.", toInform);
                    SetActionDone(action, toInform.Message);
                }
                catch (Concrete.WebService.TTCommandTimeOutException toInform)
                {
                    m_Logger.Error("Error during the Write.", toInform);
                    SetActionDone(action, toInform.Message);
                }
                catch (Concrete.WebService.IpodaFaultException toInform)
                {
                    m_Logger.Error("Error during the Write.", toInform);
                    SetActionDone(action, toInform.Message);
                }
                catch (Concrete.WebService.InvalidSessionIdException toInform)
                {
                    m_Logger.Error("Error during the Write.", toInform);
                    SetActionUnexceptedDisconnection(action, toInform.Message);
                }
                catch (Concrete.WebService.SessionRestrictedException toInform)
                {
                    m_Logger.Error("Error during the Write.", toInform);
                    SetActionCommunicatorRestricted(action, toInform.Message);
                }
                catch (Concrete.WebService.SessionClosedException toInform)
                {
                    m_Logger.Error("Error during the Write.", toInform);
                    SetActionUnexceptedDisconnection(action, toInform.Message);
                }
                catch (Concrete.WebService.TTDisconnectedException toInform)
                {
                    m_Logger.Error("Error during the Write.", toInform);
                    SetActionUnexceptedDisconnection(action, toInform.Message);
                }
                catch (NotImplementedException toInform)
                {
                    m_Logger.Error("Error during the Write.", toInform);
                    SetActionNotImplemented(action, toInform.Message);
                }
                catch (TransactionNotFoundException toInform)
                {
                    m_Logger.Error("Error during the Read.", toInform);
                    SetActionUnexceptedDisconnection(action, toInform.Message);
                }
                catch (ArgumentNullException toInform)
                {
                    m_Logger.Error("Error during the Write.", toInform);
                    SetActionDone(action, toInform.Message);
                }
                catch (ArgumentOutOfRangeException toInform)
                {
                    m_Logger.Error("Error during the Write.", toInform);
                    SetActionDone(action, toInform.Message);
                }
                catch (ArgumentException toInform)
                {
                    m_Logger.Error("Error during the Write.", toInform);
                    SetActionDone(action, toInform.Message);
                }
                catch (Concrete.WebService.WebServiceException toInform)
                {
                    m_Logger.Error("Error during the Write.", toInform);
                    SetActionDone(action, toInform.Message);
                }
            }
        }
   
        /// <summary>
        /// Sends one text command and copies up to three returned values onto the action. Unlike
        /// Read and Write, there is no transaction to poll, and m_PendingLoopMustAbort is neither
        /// read nor cleared. The command text is ASCII-encoded and then base64-encoded before
        /// sending. Service failures are recorded on the action through the same helpers as in
        /// Read, except that there is no TransactionNotFoundException handler.
        /// </summary>
        protected override void SendCommand(SendCommandAction action)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - SendCommand called.");
            }

            if (action == null)
            {
                string exceptionMessage = GetType().Name + " - Method SendCommand - The parameter 'action' is null.";
                m_Logger.Error(exceptionMessage);
                throw new ArgumentNullException("action", "The parameter \'action\' is null");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Send Command.");
                m_Logger.Info("Command [ {Id : " + action.Id
                    + "}, {Type : " + action.Type
                    + "}, {Status : " + action.Status
                    + "}, {Command : " + action.Command
                    + "}, {TimeOutSessionSec : " + action.TimeOutSessionSec
                    + "} ].");
            }

            if (m_IsConnected)
            {
                try
                {
                    action = SetActionInProgress(action) as SendCommandAction;
                    // Stays true unless the service returns no parameter array, in which case the
                    // action is completed with a failure message.
                    bool executionSendCommand = true;
                    if (action != null)
                    {
                        // Encoding.ASCII replaces characters outside 7-bit ASCII with '?', so such
                        // characters do not reach the device as typed. A null command makes
                        // GetBytes throw ArgumentNullException, which the handler below records on
                        // the action.
                        string commandEncoded = Convert.ToBase64String(Encoding.ASCII.GetBytes(action.Command));
                        string[] updatedParameters = WebServiceManager.SendCommand(commandEncoded);

                        if (updatedParameters != null)
                        {
                            // The first three entries of the reply replace Mode, Anomaly and
                            // StateCommand in that order; absent entries keep the previous values
                            // and extra entries are ignored. For example, a reply {"A", "B"} sets
                            // Mode to A and Anomaly to B and leaves StateCommand as it was. An
                            // empty array changes nothing but still counts as executed.
                            action.Mode = updatedParameters.Length >= 1 ? updatedParameters[0] : action.Mode;
                            action.Anomaly = updatedParameters.Length >= 2 ? updatedParameters[1] : action.Anomaly;
                            action.StateCommand = updatedParameters.Length >= 3 ? updatedParameters[2] : action.StateCommand;
                        }
                        else
                        {
                            executionSendCommand = false;
                        }
                    }
                    // The action is completed on both branches; the overload with a message marks
                    // the case where the service returned nothing.
                    if (executionSendCommand)
                    {
                        action = SetActionDone(action) as SendCommandAction;
                    }
                    else
                    {
                        action = SetActionDone(action, "The method SendCommand was not executed correctly.") as SendCommandAction;
                    }
                }
                catch (Concrete.WebService.CommandFailedException toInform)
                {
                    // These handlers use the same helper per exception type as Read and Write;
                    // none rethrows.
                    m_Logger.Error("Error during the SendCommand.", toInform);
                    SetActionDone(action, toInform.Message);
                }
                catch (Concrete.WebService.TTCommandTimeOutException toInform)
                {
                    m_Logger.Error("Error during the SendCommand.", toInform);
                    SetActionDone(action, toInform.Message);
                }
                catch (Concrete.WebService.IpodaFaultException toInform)
                {
                    m_Logger.Error("Error during the SendCommand.", toInform);
                    SetActionDone(action, toInform.Message);
                }
                catch (Concrete.WebService.InvalidSessionIdException toInform)
                {
                    m_Logger.Error("Error during the SendCommand.", toInform);
                    SetActionUnexceptedDisconnection(action, toInform.Message);
                }
                catch (Concrete.WebService.SessionRestrictedException toInform)
                {
                    m_Logger.Error("Error during the SendCommand.", toInform);
                    SetActionCommunicatorRestricted(action, toInform.Message);
                }
                catch (Concrete.WebService.SessionClosedException toInform)
                {
                    m_Logger.Error("Error during the SendCommand.", toInform);
                    SetActionUnexceptedDisconnection(action, toInform.Message);
                }
                catch (Concrete.WebService.TTDisconnectedException toInform)
                {
                    m_Logger.Error("Error during the SendCommand.", toInform);
                    SetActionUnexceptedDisconnection(action, toInform.Message);
                }
                catch (NotImplementedException toInform)
                {
                    m_Logger.Error("Error during the SendCommand.", toInform);
                    SetActionNotImplemented(action, toInform.Message);
                }
                catch (ArgumentNullException toInform)
                {
                    m_Logger.Error("Error during the SendCommand.", toInform);
                    SetActionDone(action, toInform.Message);
                }
                catch (ArgumentOutOfRangeException toInform)
                {
                    m_Logger.Error("Error during the SendCommand.", toInform);
                    SetActionDone(action, toInform.Message);
                }
                catch (ArgumentException toInform)
                {
                    m_Logger.Error("Error during the SendCommand.", toInform);
                    SetActionDone(action, toInform.Message);
                }
                catch (Concrete.WebService.WebServiceException toInform)
                {
                    m_Logger.Error("Error during the SendCommand.", toInform);
                    SetActionDone(action, toInform.Message);
                }
            }
        }

        #endregion
        #region Others

        public override ProgressStatus LaunchProgressStatus()
        {
            // This communicator provides no progress status and always returns null.
            return null;
        }

        /// <summary>
        /// Reads the device clock from the device info. The default DateTime, equal to
        /// DateTime.MinValue, comes back in several cases: no session is open, the reply or its
        /// TtvDateTime is null, or a command failure, timeout or IpodaFaultException occurs, since
        /// those three are only logged. A lost session becomes UnexpectedDisconnectionException, a
        /// restricted session CommunicatorRestrictedException, and any other WebServiceException a
        /// CommunicatorException. NotImplementedException and ArgumentNullException are rethrown as
        /// they are.
        /// </summary>
        public override DateTime GetDate()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetDate called.");
            }

            // SetDate rejects DateTime.MinValue, so this fallback value cannot be written back to
            // the device unchanged.
            var result = new DateTime();
            if (m_IsConnected)
            {
                try
                {
                    TTVInfosDataContract ttvInfosDataContract = WebServiceManager.GetDeviceInfo();

                    if (ttvInfosDataContract != null)
                    {
                        // Both null checks let a partial reply leave the result at its default
                        // instead of throwing.
                        if (ttvInfosDataContract.TtvDateTime != null)
                        {
                            result = ttvInfosDataContract.TtvDateTime.StdDateTime;
                        }
                    }
                }
                catch (CommandFailedException toInform)
                {
                    // Command failures, timeouts and IpodaFaultException are swallowed after
                    // logging and give the default date.
                    string exceptionMessage = GetType().Name + " - Method GetDate - A CommandFailedException occurs.";
                    m_Logger.Error(exceptionMessage, toInform);
                }
                catch (TTCommandTimeOutException toInform)
                {
                    string exceptionMessage = GetType().Name + " - Method GetDate - A TTCommandTimeOutException occurs.";
                    m_Logger.Error(exceptionMessage, toInform);
                }
                catch (IpodaFaultException toInform)
                {
                    string exceptionMessage = GetType().Name + " - Method GetDate - An IpodaFaultException occurs.";
                    m_Logger.Error(exceptionMessage, toInform);
                }
                catch (InvalidSessionIdException toInform)
                {
                    // From here on the exceptions escape, wrapped in the communicator's own
                    // exception types so callers need not know the service exceptions.
                    string exceptionMessage = GetType().Name + " - Method GetDate - An InvalidSessionIdException occurs.";
                    m_Logger.Error(exceptionMessage, toInform);
                    throw new UnexpectedDisconnectionException(exceptionMessage, toInform);
                }
                catch (SessionRestrictedException toInform)
                {
                    string exceptionMessage = GetType().Name + " - Method GetDate - A SessionRestrictedException occurs.";
                    m_Logger.Error(exceptionMessage, toInform);
                    throw new CommunicatorRestrictedException(exceptionMessage, toInform);
                }
                catch (SessionClosedException toInform)
                {
                    string exceptionMessage = GetType().Name + " - Method GetDate - A SessionClosedException occurs.";
                    m_Logger.Error(exceptionMessage, toInform);
                    throw new UnexpectedDisconnectionException(exceptionMessage, toInform);
                }
                catch (TTDisconnectedException toInform)
                {
                    string exceptionMessage = GetType().Name + " - Method GetDate - A TTDisconnectedException occurs.";
                    m_Logger.Error(exceptionMessage, toInform);
                    throw new UnexpectedDisconnectionException(exceptionMessage, toInform);
                }
                catch (NotImplementedException toInform)
                {
                    // If we receive this error, it is not normal !
                    string exceptionMessage = GetType().Name + " - Method GetDate - A NotImplementedException occurs.";
                    m_Logger.Error(exceptionMessage, toInform);
                    throw;
                }
                catch (ArgumentNullException toInform)
                {
                    string exceptionMessage = GetType().Name + " - Method GetDate - An argument null exception occurs: " + toInform.Message;
                    m_Logger.Error(exceptionMessage, toInform);
                    throw;
                }
                catch (WebServiceException toInform)
                {
                    string exceptionMessage = GetType().Name + " - Method GetDate - A WebService exception occurs.";
                    m_Logger.Error(exceptionMessage, toInform);
                    throw new CommunicatorException(exceptionMessage, toInform);
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the given date to the device. DateTime.MinValue and DateTime.MaxValue are refused
        /// with ArgumentException before any session check. With a session open, command failures,
        /// timeouts and IpodaFaultException are retried up to five attempts, and the fifth throws
        /// DisconnectionFailedException. Other errors are thrown on their first occurrence, wrapped
        /// as in GetDate. Without a session the call does nothing and reports nothing.
        /// </summary>
        public override void SetDate(DateTime date)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - GetDate called.");
            }

            // This also refuses the default value GetDate returns when it could not read a date.
            if (date == DateTime.MinValue || date == DateTime.MaxValue)
            {
                string exceptionMessage = GetType().Name + " - Method SetDate - The parameter 'date' is incorrect.";
                m_Logger.Error(exceptionMessage);
                throw new ArgumentException("The parameter 'date' is incorrect", "date");
            }
            
            if (m_IsConnected)
            {
                int numberTest = 0;
                bool isRetry = true;
                // Same loop shape as in CloseCommunicator. For example, three timeouts followed by
                // a success make four calls and return normally. Attempts follow one another
                // without delay.
                while (numberTest < 5 & isRetry)
                {
                    numberTest++;
                    try
                    {
                        WebServiceManager.SetDate(date);
                        isRetry = false;
                    }
                    catch (CommandFailedException toInform)
                    {
                        string exceptionMessage = GetType().Name + " - Method SetDate - A CommandFailedException occurs.";
                        m_Logger.Error(exceptionMessage, toInform);
                        // Only the fifth failure escapes; earlier ones are logged and the call is
                        // made again.
                        if (numberTest == 5)
                        {
                            throw new DisconnectionFailedException(exceptionMessage, toInform);
                        }
                    }
                    catch (TTCommandTimeOutException toInform)
                    {
                        string exceptionMessage = GetType().Name + " - Method SetDate - A TTCommandTimeOutException occurs.";
                        m_Logger.Error(exceptionMessage, toInform);
                        if (numberTest == 5)
                        {
                            throw new DisconnectionFailedException(exceptionMessage, toInform);
                        }
                    }
                    catch (IpodaFaultException toInform)
                    {
                        string exceptionMessage = GetType().Name + " - Method SetDate - A IpodaFaultException occurs.";
                        m_Logger.Error(exceptionMessage, toInform);
                        if (numberTest == 5)
                        {
                            throw new DisconnectionFailedException(exceptionMessage, toInform);
                        }
                    }
                    catch (InvalidSessionIdException toInform)
                    {
                        // Session loss is not retried: the first occurrence ends the loop by
                        // throwing.
                        string exceptionMessage = GetType().Name + " - Method SetDate - A InvalidSessionIdException occurs.";
                        m_Logger.Error(exceptionMessage, toInform);
                        throw new UnexpectedDisconnectionException(exceptionMessage, toInform);
                    }
                    catch (SessionRestrictedException toInform)
                    {
                        string exceptionMessage = GetType().Name + " - Method SetDate - A SessionRestrictedException occurs.";
                        m_Logger.Error(exceptionMessage, toInform);
                        throw new CommunicatorRestrictedException(exceptionMessage, toInform);
                    }
                    catch (SessionClosedException toInform)
                    {
                        string exceptionMessage = GetType().Name + " - Method SetDate - A SessionClosedException occurs.";
                        m_Logger.Error(exceptionMessage, toInform);
                        throw new UnexpectedDisconnectionException(exceptionMessage, toInform);
                    }
                    catch (TTDisconnectedException toInform)
                    {
                        string exceptionMessage = GetType().Name + " - Method SetDate - A TTDisconnectedException occurs.";
                        m_Logger.Error(exceptionMessage, toInform);
                        throw new UnexpectedDisconnectionException(exceptionMessage, toInform);
                    }
                    catch (NotImplementedException toInform)
                    {
                        // If we receive this error, it is not normal !
                        string exceptionMessage = GetType().Name + " - Method SetDate - A NotImplementedException occurs.";
                        m_Logger.Error(exceptionMessage, toInform);
                        throw;
                    }
                    catch (ArgumentNullException toInform)
                    {
                        string exceptionMessage = GetType().Name + " - Method SetDate - An argument null exception occurs: " + toInform.Message;
                        m_Logger.Error(exceptionMessage, toInform);
                        throw;
                    }
                    catch (WebServiceException toInform)
                    {
                        string exceptionMessage = GetType().Name + " - Method SetDate - A WebService exception occurs.";
                        m_Logger.Error(exceptionMessage, toInform);
                        // Any other service error is wrapped on its first occurrence; only the
                        // three handlers above retry.
                        throw new CommunicatorException(exceptionMessage, toInform);
                    }
                }
            }
        }

        #endregion

        #endregion

        #region Overloadable Methods

        /// <summary>
        /// Asks the running polling loop of Read or Write to stop by setting the shared flag, then
        /// fires the aborted event for the action. The flag is not tied to the action passed in:
        /// whichever loop is polling at that moment sees it after its current sleep and query.
        /// SendCommand never reads the flag, so aborting a command only fires the event, and the
        /// flag stays set until the next Read or Write clears it.
        /// </summary>
        protected override bool AbortAction(IActionCommunicator action)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - AbortAction called.");
            }

            if (action == null)
            {
                string exceptionMessage = GetType().Name + " - Method AbortAction - The parameter 'action' is null.";
                m_Logger.Error(exceptionMessage);
                throw new ArgumentNullException("action", "The parameter \'action\' is null");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Abort Action.");
                m_Logger.Info("Action [ {Id : " + action.Id
                    + "}, {Type : " + action.Type
                    + "}, {Status : " + action.Status
                    + "}.");
            }

            // Set before the event fires, so the flag is in place whatever the event handlers do.
            m_PendingLoopMustAbort = true;
            FireActionAborted(action);
            // Returns the flag just set, which is true unless a Read or Write starting on another
            // thread has cleared it in between.
            return m_PendingLoopMustAbort;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Turns the first three bytes of an address into an integer by weighting them with
        /// MOST_SIGNIFICANT_ADDRESS_INOVA and MIDDLE_SIGNIFICANT_ADDRESS_INOVA. Trace with {0x01,
        /// 0x02, 0x03, 0xFF}: BitConverter gives "01-02-03-FF", removing dashes gives "010203FF",
        /// and the first six characters "010203" parse to 0x010203. Splitting that back yields
        /// bytes 1, 2 and 3, so the result is 1 * MOST + 2 * MIDDLE + 3. Bytes past the third are
        /// ignored. Fewer than three bytes make Substring throw ArgumentOutOfRangeException.
        /// </summary>
        private int InovaAddressConverter(Byte[] toConvert)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - InovaAddressConverter called.");
            }

            if (toConvert == null)
            {
                string exceptionMessage = GetType().Name + " - Method InovaAddressConverter - The parameter 'toConvert' is null.";
                m_Logger.Error(exceptionMessage);
                throw new ArgumentNullException("toConvert", "The parameter 'toConvert' is null");
            }
            // Parsing as hex with InvariantCulture keeps the result independent of the current
            // culture; six hex digits, at most 0xFFFFFF, always fit in an int.
            int temp = int.Parse(BitConverter.ToString(toConvert).Replace("-", string.Empty).Substring(0, 6), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            // The masks and shifts take the parsed value apart again into its high, middle and low
            // byte. Each part is at most 255, so Convert.ToByte cannot overflow here.
            var base256Result = new Byte[3];
            base256Result[0] = Convert.ToByte((temp & Convert.ToInt32(0xFF0000)) >> 16);
            base256Result[1] = Convert.ToByte((temp & Convert.ToInt32(0x00FF00)) >> 8);
            base256Result[2] = Convert.ToByte(temp & Convert.ToInt32(0x0000FF));
            // The byte values are promoted to int before multiplying, so the weighted sum is
            // computed in int.
            return (base256Result[0] * MOST_SIGNIFICANT_ADDRESS_INOVA) + 
                    (base256Result[1] * MIDDLE_SIGNIFICANT_ADDRESS_INOVA) + 
                    base256Result[2];
        }
        
        /// <summary>
        /// Maps the service's user type onto the communicator's enum; any value other than the
        /// three listed maps to Unknow. OpenWebServiceSession calls it only for the two accepted
        /// user types.
        /// </summary>
        private static UserType ConvertToUserType(EUserTypeDataContract userType)
        {
            switch (userType)
            {
                case EUserTypeDataContract.Installer:
                    return Communicator.UserType.Installer;
                case EUserTypeDataContract.MonitoringOperator:
                    return Communicator.UserType.MonitoringOperator;
                case EUserTypeDataContract.Master:
                    return Communicator.UserType.Master;
                default:
                    return Communicator.UserType.Unknow;
            }
        }
        #endregion

        #region Dispose implementation

        /// <summary>
        /// GC.SuppressFinalize tells the runtime not to run a finalizer for this object. Disposing
        /// does not call CloseCommunicator, so an open session is closed only if a caller does that
        /// first.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the manager only when called with disposing true and a manager was created,
        /// then marks the object disposed so later calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                if (disposing & m_WebServiceManager != null)
                {
                    m_WebServiceManager.Dispose();
                }
            }
            m_Disposed = true;
        }

        #endregion

    }
}
