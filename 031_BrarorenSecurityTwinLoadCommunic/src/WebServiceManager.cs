/*
 * Wraps a generated SOAP client for a remote device service so callers work with one stored
 * session and get typed exceptions instead of raw transport failures. The constructor builds the
 * client, takes its endpoint from application settings and sets the proxy and service credentials.
 * OpenSession authenticates and keeps the returned session contract in a field. Every other public
 * operation reads the session identifier from that field and forwards it to a private overload of
 * the same name, which checks arguments, calls the client and translates failures. SOAP faults are
 * turned into specific exception types by their fault code name, while other failures are logged
 * and wrapped in WebServiceException; Dispose releases the client.
 */
using System;
using System.Configuration;
using log4net;
using System.Web.Services.Protocols;
using Braroren.Security.TwinLoad.Communication.Concrete.WebService.TTVDeviceServiceHost;
using System.Net;

namespace Braroren.Security.TwinLoad.Communication.Concrete.WebService
{
	/// <summary>
	/// Class of webservice.
	/// This class allows to manage the web requests with the web server.
	/// (Based on the version 1.3.11 of the specifications)
	/// </summary>
	public class WebServiceManager : IDisposable
	{
		#region Attributes
		/// <summary>
		/// Logger.
		/// </summary>
		protected static readonly ILog m_Logger = log4net.LogManager.GetLogger(
			"Security.TwinLoad.Communication.Concrete.WebService");
		/// <summary>
		/// The username of the webservice.
		/// </summary>
		private const string USERNAME_WEBSERVICE = "Soap";
		/// <summary>
		/// The password of the webservice.
		/// </summary>
		private const string PASSWORD_WEBSERVICE = "<webservice-password>";
		/// <summary>
		/// The domain used by the proxy server.
		/// </summary>
		private const string DOMAIN_WEBSERVICE = "";

		/// <summary>
		/// Constant for error code 'invalid serial number'.
		/// </summary>
		private const string CODE_ERROR_SOAP_INVALID_SERIAL_NUMBER = "INVALID_SERIAL_NUMBER";
		/// <summary>
		/// Constant for error code 'session already opened'.
		/// </summary>
		private const string CODE_ERROR_SOAP_SESSION_ALREADY_OPENED = "SESSION_ALREADY_OPENED";
		/// <summary>
		/// Constant for error code 'TT not found'.
		/// </summary>
		private const string CODE_ERROR_SOAP_TT_NOT_FOUND = "TT_NOT_FOUND";
		/// <summary>
		/// Constant for error code 'bad pin code'.
		/// </summary>
		private const string CODE_ERROR_SOAP_BAD_PIN_CODE = "BAD_PIN_CODE";
		/// <summary>
		/// Constant for error code 'bad access mode'.
		/// </summary>
		private const string CODE_ERROR_SOAP_BAD_ACCESS_MODE = "ACCESS_FORBIDDEN";
		/// <summary>
		/// Constant for error code 'command failed'.
		/// </summary>
		private const string CODE_ERROR_SOAP_COMMAND_FAILED = "COMMAND_FAILED";
		/// <summary>
		/// Constant for error code 'Ipoda fault'.
		/// </summary>
		private const string CODE_ERROR_SOAP_IPODA_FAULT = "IPODA_FAULT";
		/// <summary>
		/// Constant for error code 'invalid session id'.
		/// </summary>
		private const string CODE_ERROR_SOAP_INVALID_SESSION_ID = "INVALID_SESSION_ID";
		/// <summary>
		/// Constant for error code 'session restricted'.
		/// </summary>
		private const string CODE_ERROR_SOAP_SESSION_RESTRICTED = "SESSION_RESTRICTED";
		/// <summary>
		/// Constant for error code 'session closed'.
		/// </summary>
		private const string CODE_ERROR_SOAP_SESSION_CLOSED = "SESSION_CLOSED";
		/// <summary>
		/// Constant for error code 'not implemented'.
		/// </summary>
		private const string CODE_ERROR_SOAP_NOT_IMPLEMENTED = "NOT_IMPLEMENTED";
		/// <summary>
		/// Constant for error code 'TT desconnected'.
		/// </summary>
		private const string CODE_ERROR_SOAP_TT_DISCONNECTED = "TT_DISCONNECTED";
		/// <summary>
		/// Constant for error code 'TT command time out'.
		/// </summary>
		private const string CODE_ERROR_SOAP_TT_COMMAND_TIMEOUT = "TT_COMMAND_TIMEOUT";
		/// <summary>
		/// Constant for error code 'bad parameter'.
		/// </summary>
		private const string CODE_ERROR_SOAP_BAD_PARAMETER = "BAD_PARAMETER";
		/// <summary>
		/// Constant for error code 'transaction not found'.
		/// </summary>
		private const string CODE_ERROR_SOAP_TRANSACTION_NOT_FOUND = "TRANSACTION_NOT_FOUND";

		/// <summary>
		/// The Web Service client to call the server.
		/// </summary>
		private TTVDeviceServiceHost.TTVDeviceServiceHost m_WebServiceClient;
		/// <summary>
		/// The session information of the web server.
		/// </summary>
		private AuthenticationInfoDataContract m_SessionDataContract;

		/// <summary>
		/// Boolean to know if the object is disposed.
		/// </summary>
		private bool m_Disposed;
		#endregion

		#region Properties
		/// <summary>
		/// Gets the current session Identifier.
		/// </summary>
		public string SessionId
		{
			// Returns null until OpenSession has stored a session contract, and also when the
			// stored contract carries a null identifier.
			get
			{
				string sessionId = null;
				// The contract is only assigned by a successful Authenticate call in OpenSession,
				// so before that the null default set above is what callers get.
				if (m_SessionDataContract != null)
					sessionId = m_SessionDataContract.SessionId;

				// The value is read from the stored contract on each access, so after a later
				// OpenSession the property reflects the new session at once.
				return sessionId;
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Constructor of the web service manager.
		/// </summary>
		public WebServiceManager()
		{
			// A failure while creating the client or reading the setting is logged and rethrown as
			// WebServiceException with the original exception kept as inner exception.
			try
			{
				// The client must be created before anything else in this class works, since every
				// operation below, and Dispose, goes through this one instance.
				m_WebServiceClient = new TTVDeviceServiceHost.TTVDeviceServiceHost();
				// The TTVDeviceServiceHost application setting overrides the endpoint. When the
				// key is missing or its value is empty, the client keeps the URL it was created
				// with.
				string url = ConfigurationManager.AppSettings["TTVDeviceServiceHost"];
				if (!String.IsNullOrEmpty(url))
				{
					// Only a non-empty setting reaches this assignment, so a blank entry in the
					// configuration file cannot clear the client's URL.
					m_WebServiceClient.Url = url;
				}
			}
			catch (Exception e)
			{
				// GetType().Name yields the runtime type name, so a derived class would appear
				// under its own name in this and every other message built the same way.
				string exceptionMessage = GetType().Name + " - Constructor WebServiceManager - An exception occurs: " +
										  e.Message;
				m_Logger.Error(exceptionMessage);
				// Callers therefore see only WebServiceException from construction failures inside
				// the try block, never the raw configuration or client exception.
				throw new WebServiceException(exceptionMessage, e);
			}

			// To use the default proxy server.
			m_WebServiceClient.Proxy = WebRequest.GetSystemWebProxy();
			// The system proxy is authenticated with the credentials of the account the process
			// runs as, which CredentialCache.DefaultCredentials supplies. This step sits outside
			// the try block, so an exception raised while setting the proxy is not wrapped in
			// WebServiceException.
			m_WebServiceClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
			// These service credentials, built from the class constants, are what the client
			// presents to the web server itself; they are separate from the proxy credentials set
			// on the line above.
			m_WebServiceClient.Credentials = new NetworkCredential(USERNAME_WEBSERVICE, PASSWORD_WEBSERVICE, DOMAIN_WEBSERVICE);
		}

		/// <summary>
		/// Method to open a session with the server.
		/// </summary>
		/// <param name="accessCode">The access code (pincode) of the tariff transmission chip.</param>
		/// <param name="plugSerial">The serial number of the plug of the tariff transmission chip.</param>
		/// <returns>Information about the session.</returns>
		public AuthenticationInfoDataContract OpenSession(string accessCode, string plugSerial)
		{
			// The guard keeps the message string from being built when the Info level is off; the
			// same guard opens every private operation below.
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - OpenSession called.");

			// Both arguments are checked before any network call. A null here yields
			// ArgumentNullException rather than WebServiceException, so callers must be ready for
			// both types.
			if (accessCode == null)
			{
				// The error is logged with the class and method name before throwing, while the
				// exception message itself carries only the parameter text.
				string exeptionMessage = GetType().Name + " - Method OpenSession - The parameter 'accessCode' is null.";
				m_Logger.Error(exeptionMessage);
				throw new ArgumentNullException("accessCode", "The parameter 'accessCode' is null");
			}
			if (plugSerial == null)
			{
				string exeptionMessage = GetType().Name + " - Method OpenSession - The parameter 'plugSerial' is null.";
				m_Logger.Error(exeptionMessage);
				throw new ArgumentNullException("plugSerial", "The parameter 'plugSerial' is null");
			}

			// The access code travels as the PinCode field and the plug serial as the SerialNumber
			// field of the credential contract sent to Authenticate.
			TTVCredentialDataContract ttvCredentials = new TTVCredentialDataContract();
			ttvCredentials.PinCode = accessCode;
			ttvCredentials.SerialNumber = plugSerial;
			try
			{
				// The field is only overwritten when Authenticate returns. If it throws, a session
				// stored by an earlier call stays in place and later operations keep using it.
				// Every other public method depends on this field being set.
				m_SessionDataContract = m_WebServiceClient.Authenticate(ttvCredentials);
			}
			catch (SoapException soapException)
			{
				// A fault without a code cannot be matched by name, so it goes straight to the
				// generic WebServiceException branch further down.
				if (soapException.Code != null)
				{
					// Matching uses only Code.Name, so the fault code namespace is ignored and the
					// comparison is case-sensitive. OpenSession recognises fourteen codes, six
					// more than most operations. Exceptions thrown inside this catch block are not
					// caught by the sibling catch clauses below, so the mapped types reach the
					// caller as they are, and unlike the generic cases they are not logged here.
					switch (soapException.Code.Name)
					{
						// For example, a fault whose code name is COMMAND_FAILED becomes
						// CommandFailedException with the message "WebServiceManager - Method
						// OpenSession - A CommandFailedException occurs." and the SoapException as
						// inner exception.
						case CODE_ERROR_SOAP_COMMAND_FAILED:
							throw new CommandFailedException(
								GetType().Name + " - Method OpenSession - A CommandFailedException occurs.", soapException);
						case CODE_ERROR_SOAP_TT_COMMAND_TIMEOUT:
							throw new TTCommandTimeOutException(
								GetType().Name + " - Method OpenSession - A TTCommandTimeOutException occurs.", soapException);
						case CODE_ERROR_SOAP_IPODA_FAULT:
							throw new IpodaFaultException(
								GetType().Name + " - Method OpenSession - A IpodaFaultException occurs.", soapException);
						// An invalid session identifier can be reported even while authenticating,
						// so this operation maps it like the session-based ones do.
						case CODE_ERROR_SOAP_INVALID_SESSION_ID:
							throw new InvalidSessionIdException(
								GetType().Name + " - Method OpenSession - A InvalidSessionIdException occurs.", soapException);
						case CODE_ERROR_SOAP_SESSION_RESTRICTED:
							throw new SessionRestrictedException(
								GetType().Name + " - Method OpenSession - A SessionRestrictedException occurs.", soapException);
						case CODE_ERROR_SOAP_SESSION_CLOSED:
							throw new SessionClosedException(
								GetType().Name + " - Method OpenSession - A SessionClosedException occurs.", soapException);
						case CODE_ERROR_SOAP_TT_DISCONNECTED:
							throw new TTDisconnectedException(
								GetType().Name + " - Method OpenSession - A TTDisconnectedException occurs.", soapException);
						case CODE_ERROR_SOAP_NOT_IMPLEMENTED:
							// The server's NOT_IMPLEMENTED code is reported through a
							// NotImplementedException that carries the SOAP fault as its inner
							// exception.
							throw new NotImplementedException(
								GetType().Name + " - Method OpenSession - A NotImplementedException occurs.", soapException);
						// This case and the five that follow exist only in OpenSession; the same
						// codes from any other operation fall to that operation's default branch
						// and become WebServiceException.
						case CODE_ERROR_SOAP_INVALID_SERIAL_NUMBER:
							throw new InvalidSerialNumberException(
								GetType().Name + " - Method OpenSession - A InvalidSerialNumberException occurs.", soapException);
						case CODE_ERROR_SOAP_TT_NOT_FOUND:
							throw new TTNotFoundException(
								GetType().Name + " - Method OpenSession - A TTNotFoundException occurs.", soapException);
						case CODE_ERROR_SOAP_SESSION_ALREADY_OPENED:
							throw new SessionAlreadyOpenedException(
								GetType().Name + " - Method OpenSession - A SessionAlreadyOpenedException occurs.", soapException);
						// A wrong access code passed to OpenSession comes back from the server
						// under this code name and is raised as BadPinCodeException.
						case CODE_ERROR_SOAP_BAD_PIN_CODE:
							throw new BadPinCodeException(
								GetType().Name + " - Method OpenSession - A BadPinCodeException occurs.", soapException);
						// The constant compared here has the value ACCESS_FORBIDDEN, so that
						// server code, not a code spelled BAD_ACCESS_MODE, produces
						// BadAccessModeException.
						case CODE_ERROR_SOAP_BAD_ACCESS_MODE:
							throw new BadAccessModeException(
								GetType().Name + " - Method OpenSession - A BadAccessModeException occurs.", soapException);
						case CODE_ERROR_SOAP_BAD_PARAMETER:
							throw new BadParameterException(
								GetType().Name + " - Method OpenSession - A BadParameterException occurs.", soapException);
						// Any other code, for example TRANSACTION_NOT_FOUND during authentication,
						// is logged together with the fault and wrapped in WebServiceException.
						default:
							{
								// Concatenating soapException.Code writes the XmlQualifiedName as
								// text, which is the namespace and the name joined by a colon when
								// a namespace is set, or just the name otherwise.
								string exceptionMessage = GetType().Name +
														  " - Method OpenSession - A SoapException occurs with the code : " +
														  soapException.Code + ".";
								m_Logger.Error(exceptionMessage, soapException);
								throw new WebServiceException(exceptionMessage, soapException);
							}
					}
				}
				else
				{
					// Here Code is null, so the concatenation inserts empty text and the message
					// ends with "code : ." followed by nothing else.
					string exceptionMessage = GetType().Name +
											  " - Method OpenSession - A SoapException occurs with the code : " +
											  soapException.Code + ".";
					m_Logger.Error(exceptionMessage, soapException);
					throw new WebServiceException(exceptionMessage, soapException);
				}
			}
			catch (System.TimeoutException timeoutException)
			{
				// A client-side timeout is not a SOAP fault, so it skips the code mapping and is
				// wrapped as WebServiceException with the timeout as inner exception.
				string exceptionMessage = GetType().Name + " - Method OpenSession - A timeout exception occurs: " +
										  timeoutException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, timeoutException);
			}
			catch (System.ServiceModel.FaultException faultException)
			{
				// FaultException derives from CommunicationException, so this clause must stay
				// above the CommunicationException clause; the compiler rejects the reverse order.
				string exceptionMessage = GetType().Name + " - Method OpenSession - A fault exception occurs: " +
										  faultException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, faultException);
			}
			catch (System.ServiceModel.CommunicationException communicationException)
			{
				// Communication failures that are not faults land here, after the more specific
				// FaultException clause has had its chance.
				string exceptionMessage = GetType().Name + " - Method OpenSession - A communication exception occurs: " +
										  communicationException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, communicationException);
			}
			catch (WebException webException)
			{
				// Failures of the underlying HTTP request surface as WebException and are wrapped
				// the same way as the other transport errors.
				string exceptionMessage = GetType().Name + " - Method OpenSession - A web exception occurs: " + webException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, webException);
			}
			catch (Exception e)
			{
				// Everything not caught above also ends up as WebServiceException, so apart from
				// the argument checks and the mapped fault types, callers only ever see that type.
				string exceptionMessage = GetType().Name + " - Method OpenSession - An exception occurs: " + e.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, e);
			}
			// Returns the same contract now held in the field; its SessionId is what the SessionId
			// property and all later operations use.
			return m_SessionDataContract;
		}

		/// <summary>
		/// Method to close the session with the server.
		/// </summary>
		public void CloseSession()
		{
			// Every public operation follows this pattern: it requires a stored session and passes
			// that session's identifier to the private overload of the same name. Without a
			// session, a WebServiceException with no inner exception is thrown and nothing is sent
			// to the server.
			if (m_SessionDataContract != null)
			{
				// A stored contract whose SessionId is null still gets this far and is then
				// rejected by the private overload with ArgumentNullException.
				CloseSession(m_SessionDataContract.SessionId);
			}
			else
			{
				string exceptionMessage = GetType().Name + " - Method CloseSession - The session data contract is null.";
				m_Logger.Error(exceptionMessage);
				// Calling CloseSession before OpenSession, or after an OpenSession that threw on
				// the first attempt, ends here.
				throw new WebServiceException(exceptionMessage);
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Method to close the session with the server..
		/// </summary>
		/// <param name="sessionId">Session identifier.</param>
		private void CloseSession(string sessionId)
		{
			// Logged at Info level only, so a trace of calls to the service appears when that
			// level is enabled for this logger.
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - CloseSession called.");

			// Only reachable through the public overload, so a null here means the stored contract
			// held no identifier.
			if (sessionId == null)
			{
				string exeptionMessage = GetType().Name + " - Method CloseSession - The parameter 'sessionId' is null.";
				m_Logger.Error(exeptionMessage);
				throw new ArgumentNullException("sessionId", "The parameter 'sessionId' is null");
			}

			try
			{
				// Disconnect is sent with the stored identifier. The stored session contract is
				// not cleared afterwards, so the SessionId property keeps returning the same
				// value.
				m_WebServiceClient.Disconnect(sessionId);
			}
			catch (SoapException soapException)
			{
				if (soapException.Code != null)
				{
					// CloseSession maps the eight codes shared by the session operations. Codes
					// known only to OpenSession, such as BAD_PIN_CODE, fall to the default branch
					// and become WebServiceException.
					switch (soapException.Code.Name)
					{
						case CODE_ERROR_SOAP_COMMAND_FAILED:
							throw new CommandFailedException(
								GetType().Name + " - Method CloseSession - A CommandFailedException occurs.", soapException);
						case CODE_ERROR_SOAP_TT_COMMAND_TIMEOUT:
							throw new TTCommandTimeOutException(
								GetType().Name + " - Method CloseSession - A TTCommandTimeOutException occurs.", soapException);
						case CODE_ERROR_SOAP_IPODA_FAULT:
							throw new IpodaFaultException(
								GetType().Name + " - Method CloseSession - A IpodaFaultException occurs.", soapException);
						case CODE_ERROR_SOAP_INVALID_SESSION_ID:
							throw new InvalidSessionIdException(
								GetType().Name + " - Method CloseSession - A InvalidSessionIdException occurs.", soapException);
						case CODE_ERROR_SOAP_SESSION_RESTRICTED:
							throw new SessionRestrictedException(
								GetType().Name + " - Method CloseSession - A SessionRestrictedException occurs.", soapException);
						// A SESSION_CLOSED code name surfaces as SessionClosedException, letting
						// callers tell it apart from transport failures wrapped as
						// WebServiceException.
						case CODE_ERROR_SOAP_SESSION_CLOSED:
							throw new SessionClosedException(
								GetType().Name + " - Method CloseSession - A SessionClosedException occurs.", soapException);
						case CODE_ERROR_SOAP_TT_DISCONNECTED:
							throw new TTDisconnectedException(
								GetType().Name + " - Method CloseSession - A TTDisconnectedException occurs.", soapException);
						case CODE_ERROR_SOAP_NOT_IMPLEMENTED:
							throw new NotImplementedException(
								GetType().Name + " - Method CloseSession - A NotImplementedException occurs.", soapException);
						// Unlisted codes are the only fault path in this method that is logged
						// before being rethrown.
						default:
							{
								string exceptionMessage = GetType().Name +
														  " - Method CloseSession - A SoapException occurs with the code : " +
														  soapException.Code + ".";
								m_Logger.Error(exceptionMessage, soapException);
								throw new WebServiceException(exceptionMessage, soapException);
							}
					}
				}
				else
				{
					// With a null Code the message text ends without a code, and the fault is kept
					// as inner exception for diagnosis.
					string exceptionMessage = GetType().Name +
											  " - Method CloseSession - A SoapException occurs with the code : " +
											  soapException.Code + ".";
					m_Logger.Error(exceptionMessage, soapException);
					throw new WebServiceException(exceptionMessage, soapException);
				}
			}
			catch (System.TimeoutException timeoutException)
			{
				// The timeout message includes the original message text, and the exception object
				// itself is attached as inner exception.
				string exceptionMessage = GetType().Name + " - Method CloseSession - A timeout exception occurs: " +
										  timeoutException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, timeoutException);
			}
			catch (System.ServiceModel.FaultException faultException)
			{
				// Kept above the CommunicationException clause because FaultException is its
				// subclass.
				string exceptionMessage = GetType().Name + " - Method CloseSession - A fault exception occurs: " +
										  faultException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, faultException);
			}
			catch (System.ServiceModel.CommunicationException communicationException)
			{
				// Wrapped like every other transport failure so callers need only one catch for
				// them.
				string exceptionMessage = GetType().Name + " - Method CloseSession - A communication exception occurs: " +
										  communicationException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, communicationException);
			}
			catch (WebException webException)
			{
				// The web exception's message is appended to the log line; the full exception is
				// only kept as inner exception.
				string exceptionMessage = GetType().Name + " - Method CloseSession - A web exception occurs: " + webException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, webException);
			}
			catch (Exception e)
			{
				// The final catch guarantees that no unexpected exception type leaves CloseSession
				// other than the mapped fault types.
				string exceptionMessage = GetType().Name + " - Method CloseSession - An exception occurs: " + e.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, e);
			}
		}

		/// <summary>
		/// Method to ping the server.
		/// </summary>
		public void Ping()
		{
			// Ping, like the other public operations, refuses to run without a stored session and
			// throws WebServiceException instead.
			if (m_SessionDataContract != null)
			{
				// The identifier is read from the stored contract at call time, so the ping always
				// targets the most recently opened session.
				Ping(m_SessionDataContract.SessionId);
			}
			else
			{
				string exceptionMessage = GetType().Name + " - Method Ping - The session data contract is null.";
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage);
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Method to ping the server.
		/// </summary>
		/// <param name="sessionId">Session identifier.</param>
		private void Ping(string sessionId)
		{
			// Logged before the argument check, so a rejected call still appears in the Info log.
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - Ping called.");

			// The null check runs before any network traffic, so a contract without an identifier
			// fails locally and fast.
			if (sessionId == null)
			{
				string exeptionMessage = GetType().Name + " - Method Ping - The parameter 'sessionId' is null.";
				m_Logger.Error(exeptionMessage);
				throw new ArgumentNullException("sessionId", "The parameter 'sessionId' is null");
			}

			try
			{
				// Ping sends only the session identifier and returns nothing; success is simply
				// the absence of an exception.
				m_WebServiceClient.Ping(sessionId);
			}
			catch (SoapException soapException)
			{
				if (soapException.Code != null)
				{
					// For example, if the server answers a ping with code name INVALID_SESSION_ID,
					// the caller receives InvalidSessionIdException; a code such as BAD_PARAMETER,
					// which this switch does not list, is logged and becomes WebServiceException.
					switch (soapException.Code.Name)
					{
						case CODE_ERROR_SOAP_COMMAND_FAILED:
							throw new CommandFailedException(
								GetType().Name + " - Method Ping - A CommandFailedException occurs.", soapException);
						case CODE_ERROR_SOAP_TT_COMMAND_TIMEOUT:
							throw new TTCommandTimeOutException(
								GetType().Name + " - Method Ping - A TTCommandTimeOutException occurs.", soapException);
						case CODE_ERROR_SOAP_IPODA_FAULT:
							throw new IpodaFaultException(
								GetType().Name + " - Method Ping - A IpodaFaultException occurs.", soapException);
						case CODE_ERROR_SOAP_INVALID_SESSION_ID:
							throw new InvalidSessionIdException(
								GetType().Name + " - Method Ping - A InvalidSessionIdException occurs.", soapException);
						case CODE_ERROR_SOAP_SESSION_RESTRICTED:
							throw new SessionRestrictedException(
								GetType().Name + " - Method Ping - A SessionRestrictedException occurs.", soapException);
						// SESSION_CLOSED from a ping is raised as SessionClosedException, so
						// callers can detect a session the server no longer accepts.
						case CODE_ERROR_SOAP_SESSION_CLOSED:
							throw new SessionClosedException(
								GetType().Name + " - Method Ping - A SessionClosedException occurs.", soapException);
						case CODE_ERROR_SOAP_TT_DISCONNECTED:
							throw new TTDisconnectedException(
								GetType().Name + " - Method Ping - A TTDisconnectedException occurs.", soapException);
						case CODE_ERROR_SOAP_NOT_IMPLEMENTED:
							throw new NotImplementedException(
								GetType().Name + " - Method Ping - A NotImplementedException occurs.", soapException);
						// The default branch logs the qualified code name so unrecognised server
						// codes can be identified from the log.
						default:
							{
								string exceptionMessage = GetType().Name +
														  " - Method Ping - A SoapException occurs with the code : " +
														  soapException.Code + ".";
								m_Logger.Error(exceptionMessage, soapException);
								throw new WebServiceException(exceptionMessage, soapException);
							}
					}
				}
				else
				{
					// The null-code branch produces the same exception type as the default branch;
					// only the message differs.
					string exceptionMessage = GetType().Name +
											  " - Method Ping - A SoapException occurs with the code : " +
											  soapException.Code + ".";
					m_Logger.Error(exceptionMessage, soapException);
					throw new WebServiceException(exceptionMessage, soapException);
				}
			}
			catch (System.TimeoutException timeoutException)
			{
				// Timeouts during a ping become WebServiceException, indistinguishable by type
				// from other transport failures.
				string exceptionMessage = GetType().Name + " - Method Ping - A timeout exception occurs: " +
										  timeoutException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, timeoutException);
			}
			catch (System.ServiceModel.FaultException faultException)
			{
				// The order of this clause before CommunicationException is required by the type
				// hierarchy.
				string exceptionMessage = GetType().Name + " - Method Ping - A fault exception occurs: " +
										  faultException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, faultException);
			}
			catch (System.ServiceModel.CommunicationException communicationException)
			{
				string exceptionMessage = GetType().Name + " - Method Ping - A communication exception occurs: " +
										  communicationException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, communicationException);
			}
			catch (WebException webException)
			{
				string exceptionMessage = GetType().Name + " - Method Ping - A web exception occurs: " + webException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, webException);
			}
			catch (Exception e)
			{
				// Catch-all wrap; after this clause no raw exception type other than the argument
				// and mapped fault types can leave Ping.
				string exceptionMessage = GetType().Name + " - Method Ping - An exception occurs: " + e.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, e);
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Method to get the TTV device informations.
		/// </summary>
		/// <returns>The information data of the TTV device.</returns>
		public TTVInfosDataContract GetDeviceInfo()
		{
			// Device information is only available within a session, so the stored contract is
			// required first.
			if (m_SessionDataContract != null)
			{
				// The returned contract comes straight from the private overload without copying
				// or checking.
				return GetDeviceInfo(m_SessionDataContract.SessionId);
			}
			else
			{
				string exceptionMessage = GetType().Name + " - Method GetDeviceInfo - The session data contract is null.";
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage);
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Method to get the TTV device informations.
		/// </summary>
		/// <param name="sessionId">Session identifier.</param>
		/// <returns>The information data of the TTV device.</returns>
		private TTVInfosDataContract GetDeviceInfo(string sessionId)
		{
			// Info-level trace of the call, built only when that level is enabled.
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - GetDeviceInfo called.");

			// Reached only with the identifier from the stored contract, so a null means that
			// contract carried none.
			if (sessionId == null)
			{
				string exeptionMessage = GetType().Name + " - Method GetDeviceInfo - The parameter 'sessionId' is null.";
				m_Logger.Error(exeptionMessage);
				throw new ArgumentNullException("sessionId", "The parameter 'sessionId' is null");
			}

			// Starts as null and is replaced only when GetInfos returns; every catch clause below
			// throws, so the null value cannot be returned after a failure.
			TTVInfosDataContract ttvInfos = null;
			try
			{
				// GetInfos is keyed on the session alone, so the result describes the device bound
				// to the stored session.
				ttvInfos = m_WebServiceClient.GetInfos(sessionId);
			}
			catch (SoapException soapException)
			{
				if (soapException.Code != null)
				{
					// Same eight-code mapping as the other session operations; OpenSession-only
					// codes fall through to the default branch.
					switch (soapException.Code.Name)
					{
						case CODE_ERROR_SOAP_COMMAND_FAILED:
							throw new CommandFailedException(
								GetType().Name + " - Method GetDeviceInfo - A CommandFailedException occurs.", soapException);
						case CODE_ERROR_SOAP_TT_COMMAND_TIMEOUT:
							throw new TTCommandTimeOutException(
								GetType().Name + " - Method GetDeviceInfo - A TTCommandTimeOutException occurs.", soapException);
						case CODE_ERROR_SOAP_IPODA_FAULT:
							throw new IpodaFaultException(
								GetType().Name + " - Method GetDeviceInfo - A IpodaFaultException occurs.", soapException);
						case CODE_ERROR_SOAP_INVALID_SESSION_ID:
							throw new InvalidSessionIdException(
								GetType().Name + " - Method GetDeviceInfo - A InvalidSessionIdException occurs.", soapException);
						case CODE_ERROR_SOAP_SESSION_RESTRICTED:
							throw new SessionRestrictedException(
								GetType().Name + " - Method GetDeviceInfo - A SessionRestrictedException occurs.", soapException);
						case CODE_ERROR_SOAP_SESSION_CLOSED:
							throw new SessionClosedException(
								GetType().Name + " - Method GetDeviceInfo - A SessionClosedException occurs.", soapException);
						case CODE_ERROR_SOAP_TT_DISCONNECTED:
							throw new TTDisconnectedException(
								GetType().Name + " - Method GetDeviceInfo - A TTDisconnectedException occurs.", soapException);
						case CODE_ERROR_SOAP_NOT_IMPLEMENTED:
							throw new NotImplementedException(
								GetType().Name + " - Method GetDeviceInfo - A NotImplementedException occurs.", soapException);
						// Any code not listed above is logged and wrapped in WebServiceException
						// together with the original fault.
						default:
							{
								string exceptionMessage = GetType().Name +
														  " - Method GetDeviceInfo - A SoapException occurs with the code : " +
														  soapException.Code + ".";
								m_Logger.Error(exceptionMessage, soapException);
								throw new WebServiceException(exceptionMessage, soapException);
							}
					}
				}
				else
				{
					// Without a code there is nothing to match, so the fault is logged and wrapped
					// directly.
					string exceptionMessage = GetType().Name +
											  " - Method GetDeviceInfo - A SoapException occurs with the code : " +
											  soapException.Code + ".";
					m_Logger.Error(exceptionMessage, soapException);
					throw new WebServiceException(exceptionMessage, soapException);
				}
			}
			catch (System.TimeoutException timeoutException)
			{
				// Timeouts during the information request become WebServiceException with the
				// timeout attached.
				string exceptionMessage = GetType().Name + " - Method GetDeviceInfo - A timeout exception occurs: " +
										  timeoutException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, timeoutException);
			}
			catch (System.ServiceModel.FaultException faultException)
			{
				// Placed before CommunicationException, which FaultException derives from.
				string exceptionMessage = GetType().Name + " - Method GetDeviceInfo - A fault exception occurs: " +
										  faultException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, faultException);
			}
			catch (System.ServiceModel.CommunicationException communicationException)
			{
				// Other communication failures are logged with their message and wrapped.
				string exceptionMessage = GetType().Name + " - Method GetDeviceInfo - A communication exception occurs: " +
										  communicationException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, communicationException);
			}
			catch (WebException webException)
			{
				// HTTP-level failures of the request are wrapped in the same way as the other
				// transport errors.
				string exceptionMessage = GetType().Name + " - Method GetDeviceInfo - A web exception occurs: " + webException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, webException);
			}
			catch (Exception e)
			{
				// Final wrap for all remaining exception types raised by the call.
				string exceptionMessage = GetType().Name + " - Method GetDeviceInfo - An exception occurs: " + e.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, e);
			}
			// The value is returned only when GetInfos succeeded, so a null here can come only
			// from the client itself.
			return ttvInfos;
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Method to read a block data in base 64.
		/// </summary>
		/// <param name="zoneType">Type of the zone to read.</param>
		/// <param name="addressDestination">Address of the data to read.</param>
		/// <returns>The block data in base 64.</returns>
		public string ReadBlockData(int zoneType, int addressDestination)
		{
			// Reading a block requires an open session; without one nothing is sent and
			// WebServiceException is thrown.
			if (m_SessionDataContract != null)
			{
				// zoneType and addressDestination pass through unchecked; any range rules are left
				// to the server, whose faults come back through the mapping in the private
				// overload.
				return ReadBlockData(m_SessionDataContract.SessionId, zoneType, addressDestination);
			}
			else
			{
				string exceptionMessage = GetType().Name + " - Method ReadBlockData - The session data contract is null.";
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage);
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Method to read a block data in base 64.
		/// </summary>
		/// <param name="sessionId">Session identifier.</param>
		/// <param name="zoneType">Type of the zone to read.</param>
		/// <param name="addressDestination">Address of the data to read.</param>
		/// <returns>The block data in base 64.</returns>
		private string ReadBlockData(string sessionId, int zoneType, int addressDestination)
		{
			// Trace entry logged before the argument check, at Info level only.
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - ReadBlockData called.");

			// Only the session identifier is checked, since zone and address are integers and
			// cannot be null.
			if (sessionId == null)
			{
				string exeptionMessage = GetType().Name + " - Method ReadBlockData - The parameter 'sessionId' is null.";
				m_Logger.Error(exeptionMessage);
				throw new ArgumentNullException("sessionId", "The parameter 'sessionId' is null");
			}

			// Remains null unless GetBlock returns, because every failure path below throws
			// instead of returning.
			string blockData = null;
			try
			{
				// The two true arguments are fixed for every read; only session, zone and address
				// vary. The result is the block as base-64 text exactly as the service returns it,
				// with no decoding here.
				blockData = m_WebServiceClient.GetBlock(sessionId, zoneType, true, addressDestination, true);
			}
			catch (SoapException soapException)
			{
				if (soapException.Code != null)
				{
					// A read can fail on the device side, for example as COMMAND_FAILED or
					// TT_COMMAND_TIMEOUT, and each such code has its own exception type.
					switch (soapException.Code.Name)
					{
						case CODE_ERROR_SOAP_COMMAND_FAILED:
							throw new CommandFailedException(
								GetType().Name + " - Method ReadBlockData - A CommandFailedException occurs.", soapException);
						case CODE_ERROR_SOAP_TT_COMMAND_TIMEOUT:
							throw new TTCommandTimeOutException(
								GetType().Name + " - Method ReadBlockData - A TTCommandTimeOutException occurs.", soapException);
						case CODE_ERROR_SOAP_IPODA_FAULT:
							throw new IpodaFaultException(
								GetType().Name + " - Method ReadBlockData - A IpodaFaultException occurs.", soapException);
						case CODE_ERROR_SOAP_INVALID_SESSION_ID:
							throw new InvalidSessionIdException(
								GetType().Name + " - Method ReadBlockData - A InvalidSessionIdException occurs.", soapException);
						case CODE_ERROR_SOAP_SESSION_RESTRICTED:
							throw new SessionRestrictedException(
								GetType().Name + " - Method ReadBlockData - A SessionRestrictedException occurs.", soapException);
						case CODE_ERROR_SOAP_SESSION_CLOSED:
							throw new SessionClosedException(
								GetType().Name + " - Method ReadBlockData - A SessionClosedException occurs.", soapException);
						case CODE_ERROR_SOAP_TT_DISCONNECTED:
							throw new TTDisconnectedException(
								GetType().Name + " - Method ReadBlockData - A TTDisconnectedException occurs.", soapException);
						case CODE_ERROR_SOAP_NOT_IMPLEMENTED:
							throw new NotImplementedException(
								GetType().Name + " - Method ReadBlockData - A NotImplementedException occurs.", soapException);
						// Codes outside the eight listed are logged and wrapped in
						// WebServiceException.
						default:
							{
								string exceptionMessage = GetType().Name +
														  " - Method ReadBlockData - A SoapException occurs with the code : " +
														  soapException.Code + ".";
								m_Logger.Error(exceptionMessage, soapException);
								throw new WebServiceException(exceptionMessage, soapException);
							}
					}
				}
				else
				{
					// A fault with no code yields a message ending in "code : ." and keeps the
					// fault as inner exception.
					string exceptionMessage = GetType().Name +
											  " - Method ReadBlockData - A SoapException occurs with the code : " +
											  soapException.Code + ".";
					m_Logger.Error(exceptionMessage, soapException);
					throw new WebServiceException(exceptionMessage, soapException);
				}
			}
			catch (System.TimeoutException timeoutException)
			{
				// Timeouts are wrapped rather than mapped, since they do not carry a SOAP code.
				string exceptionMessage = GetType().Name + " - Method ReadBlockData - A timeout exception occurs: " +
										  timeoutException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, timeoutException);
			}
			catch (System.ServiceModel.FaultException faultException)
			{
				// Must precede the CommunicationException clause because of the inheritance
				// between the two types.
				string exceptionMessage = GetType().Name + " - Method ReadBlockData - A fault exception occurs: " +
										  faultException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, faultException);
			}
			catch (System.ServiceModel.CommunicationException communicationException)
			{
				string exceptionMessage = GetType().Name + " - Method ReadBlockData - A communication exception occurs: " +
										  communicationException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, communicationException);
			}
			catch (WebException webException)
			{
				// HTTP request failures during a read are wrapped with their message in the log.
				string exceptionMessage = GetType().Name + " - Method ReadBlockData - A web exception occurs: " + webException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, webException);
			}
			catch (Exception e)
			{
				// Catch-all wrap so callers get WebServiceException for anything unexpected.
				string exceptionMessage = GetType().Name + " - Method ReadBlockData - An exception occurs: " + e.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, e);
			}
			// The base-64 string is handed back undecoded; decoding and interpretation are up to
			// the caller.
			return blockData;
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Method to write a block data in base 64.
		/// </summary>
		/// <param name="zoneType">Type of the zone to read.</param>
		/// <param name="addressDestination">Address of the data to read.</param>
		/// <param name="base64data">The data to write in base64/</param>
		/// <returns>The operation identifier. </returns>
		public string WriteBlockData(int zoneType, int addressDestination, string base64data)
		{
			// Writing requires the stored session; without one the call fails with
			// WebServiceException before any argument is checked.
			if (m_SessionDataContract != null)
			{
				// The payload is passed on unchanged; its null check happens in the private
				// overload.
				return WriteBlockData(m_SessionDataContract.SessionId, zoneType, addressDestination, base64data);
			}
			else
			{
				string exceptionMessage = GetType().Name + " - Method WriteBlockData - The session data contract is null.";
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage);
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Method to write a block data in base 64.
		/// </summary>
		/// <param name="sessionId">Session identifier.</param>
		/// <param name="zoneType">Type of the zone to read.</param>
		/// <param name="addressDestination">Address of the data to read.</param>
		/// <param name="base64data">The data to write in base64/</param>
		/// <returns>The operation identifier. </returns>
		private string WriteBlockData(string sessionId, int zoneType, int addressDestination, string base64data)
		{
			// Info-level trace, followed by checks on both reference arguments.
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - WriteBlockData called.");

			if (sessionId == null)
			{
				string exeptionMessage = GetType().Name + " - Method WriteBlockData - The parameter 'sessionId' is null.";
				m_Logger.Error(exeptionMessage);
				throw new ArgumentNullException("sessionId", "The parameter 'sessionId' is null");
			}
			// The payload is checked only for null; an empty or malformed base-64 string is sent
			// as it is, and any objection comes back as a server fault.
			if (base64data == null)
			{
				string exeptionMessage = GetType().Name + " - Method WriteBlockData - The parameter 'base64data' is null.";
				m_Logger.Error(exeptionMessage);
				throw new ArgumentNullException("base64data", "The parameter 'base64data' is null");
			}

			// Stays null unless SetBlock returns, since every catch clause below throws.
			string idOperation = null;
			try
			{
				// As with reading, both true flags are fixed. The returned string is the operation
				// identifier that, per the doc comments, GetPendingRequest takes to query the
				// outcome.
				idOperation = m_WebServiceClient.SetBlock(sessionId, zoneType, true, addressDestination, true, base64data);
			}
			catch (SoapException soapException)
			{
				if (soapException.Code != null)
				{
					// The same eight codes as for reading are mapped here; a write does not add
					// any.
					switch (soapException.Code.Name)
					{
						case CODE_ERROR_SOAP_COMMAND_FAILED:
							throw new CommandFailedException(
								GetType().Name + " - Method WriteBlockData - A CommandFailedException occurs.", soapException);
						case CODE_ERROR_SOAP_TT_COMMAND_TIMEOUT:
							throw new TTCommandTimeOutException(
								GetType().Name + " - Method WriteBlockData - A TTCommandTimeOutException occurs.", soapException);
						case CODE_ERROR_SOAP_IPODA_FAULT:
							throw new IpodaFaultException(
								GetType().Name + " - Method WriteBlockData - A IpodaFaultException occurs.", soapException);
						case CODE_ERROR_SOAP_INVALID_SESSION_ID:
							throw new InvalidSessionIdException(
								GetType().Name + " - Method WriteBlockData - A InvalidSessionIdException occurs.", soapException);
						case CODE_ERROR_SOAP_SESSION_RESTRICTED:
							throw new SessionRestrictedException(
								GetType().Name + " - Method WriteBlockData - A SessionRestrictedException occurs.", soapException);
						case CODE_ERROR_SOAP_SESSION_CLOSED:
							throw new SessionClosedException(
								GetType().Name + " - Method WriteBlockData - A SessionClosedException occurs.", soapException);
						case CODE_ERROR_SOAP_TT_DISCONNECTED:
							throw new TTDisconnectedException(
								GetType().Name + " - Method WriteBlockData - A TTDisconnectedException occurs.", soapException);
						case CODE_ERROR_SOAP_NOT_IMPLEMENTED:
							throw new NotImplementedException(
								GetType().Name + " - Method WriteBlockData - A NotImplementedException occurs.", soapException);
						// Unlisted codes for a write are logged with the fault before being
						// wrapped.
						default:
							{
								string exceptionMessage = GetType().Name +
														  " - Method WriteBlockData - A SoapException occurs with the code : " +
														  soapException.Code + ".";
								m_Logger.Error(exceptionMessage, soapException);
								throw new WebServiceException(exceptionMessage, soapException);
							}
					}
				}
				else
				{
					string exceptionMessage = GetType().Name +
											  " - Method WriteBlockData - A SoapException occurs with the code : " +
											  soapException.Code + ".";
					m_Logger.Error(exceptionMessage, soapException);
					throw new WebServiceException(exceptionMessage, soapException);
				}
			}
			catch (System.TimeoutException timeoutException)
			{
				// A write that times out on the client side becomes WebServiceException, so
				// callers cannot tell by type alone whether the device applied it.
				string exceptionMessage = GetType().Name + " - Method WriteBlockData - A timeout exception occurs: " +
										  timeoutException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, timeoutException);
			}
			catch (System.ServiceModel.FaultException faultException)
			{
				// Kept above CommunicationException, its base type.
				string exceptionMessage = GetType().Name + " - Method WriteBlockData - A fault exception occurs: " +
										  faultException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, faultException);
			}
			catch (System.ServiceModel.CommunicationException communicationException)
			{
				string exceptionMessage = GetType().Name + " - Method WriteBlockData - A communication exception occurs: " +
										  communicationException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, communicationException);
			}
			catch (WebException webException)
			{
				string exceptionMessage = GetType().Name + " - Method WriteBlockData - A web exception occurs: " + webException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, webException);
			}
			catch (Exception e)
			{
				// Final wrap for anything else raised while writing.
				string exceptionMessage = GetType().Name + " - Method WriteBlockData - An exception occurs: " + e.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, e);
			}
			// The operation identifier is returned as given by the service, without checks for
			// empty or null.
			return idOperation;
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Method to get information about pending request.
		/// </summary>
		/// <param name="operationId">The operation identifier.</param>
		/// <returns>Information about the pending request.</returns>
		public TransactionInfosDataContract GetPendingRequest(string operationId)
		{
			// Querying a pending request needs the stored session as well as the operation
			// identifier.
			if (m_SessionDataContract != null)
			{
				// operationId is not checked here; the private overload rejects a null value.
				return GetPendingRequest(m_SessionDataContract.SessionId, operationId);
			}
			else
			{
				string exceptionMessage = GetType().Name + " - Method GetPendingRequest - The session data contract is null.";
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage);
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Method to get information about pending request.
		/// </summary>
		/// <param name="sessionId">Session identifier.</param>
		/// <param name="operationId">The operation identifier.</param>
		/// <returns>Information about the pending request.</returns>
		private TransactionInfosDataContract GetPendingRequest(string sessionId, string operationId)
		{
			// Info-level trace, then checks on the identifier and the operation id.
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - GetPendingRequest called.");

			if (sessionId == null)
			{
				string exeptionMessage = GetType().Name + " - Method GetPendingRequest - The parameter 'sessionId' is null.";
				m_Logger.Error(exeptionMessage);
				throw new ArgumentNullException("sessionId", "The parameter 'sessionId' is null");
			}
			// A null operation id is rejected locally with ArgumentNullException; an unknown one
			// is left to the server, whose TRANSACTION_NOT_FOUND code is mapped below.
			if (operationId == null)
			{
				string exeptionMessage = GetType().Name + " - Method GetPendingRequest - The parameter 'operationId' is null.";
				m_Logger.Error(exeptionMessage);
				throw new ArgumentNullException("operationId", "The parameter 'operationId' is null");
			}

			// Remains null unless the call returns, as every failure path throws.
			TransactionInfosDataContract transactionInfos = null;
			try
			{
				// The query is scoped by both the session and the operation identifier returned
				// earlier by a write.
				transactionInfos = m_WebServiceClient.GetPendingRequest(sessionId, operationId);
			}
			catch (SoapException soapException)
			{
				if (soapException.Code != null)
				{
					// This is the only switch that lists TRANSACTION_NOT_FOUND, giving nine mapped
					// codes; the same code from any other operation would become
					// WebServiceException.
					switch (soapException.Code.Name)
					{
						case CODE_ERROR_SOAP_COMMAND_FAILED:
							throw new CommandFailedException(
								GetType().Name + " - Method GetPendingRequest - A CommandFailedException occurs.", soapException);
						case CODE_ERROR_SOAP_TT_COMMAND_TIMEOUT:
							throw new TTCommandTimeOutException(
								GetType().Name + " - Method GetPendingRequest - A TTCommandTimeOutException occurs.", soapException);
						case CODE_ERROR_SOAP_IPODA_FAULT:
							throw new IpodaFaultException(
								GetType().Name + " - Method GetPendingRequest - A IpodaFaultException occurs.", soapException);
						case CODE_ERROR_SOAP_INVALID_SESSION_ID:
							throw new InvalidSessionIdException(
								GetType().Name + " - Method GetPendingRequest - A InvalidSessionIdException occurs.", soapException);
						case CODE_ERROR_SOAP_SESSION_RESTRICTED:
							throw new SessionRestrictedException(
								GetType().Name + " - Method GetPendingRequest - A SessionRestrictedException occurs.", soapException);
						case CODE_ERROR_SOAP_SESSION_CLOSED:
							throw new SessionClosedException(
								GetType().Name + " - Method GetPendingRequest - A SessionClosedException occurs.", soapException);
						case CODE_ERROR_SOAP_TT_DISCONNECTED:
							throw new TTDisconnectedException(
								GetType().Name + " - Method GetPendingRequest - A TTDisconnectedException occurs.", soapException);
						case CODE_ERROR_SOAP_NOT_IMPLEMENTED:
							throw new NotImplementedException(
								GetType().Name + " - Method GetPendingRequest - A NotImplementedException occurs.", soapException);
						// For example, asking about an operation id the server does not know
						// returns code name TRANSACTION_NOT_FOUND, which arrives here and is
						// raised as TransactionNotFoundException.
						case CODE_ERROR_SOAP_TRANSACTION_NOT_FOUND:
							throw new TransactionNotFoundException(
								GetType().Name + " - Method GetPendingRequest - A TransactionNotFoundException occurs.", soapException);
						// Codes beyond those nine are logged and wrapped in WebServiceException.
						default:
							{
								string exceptionMessage = GetType().Name +
														  " - Method GetPendingRequest - A SoapException occurs with the code : " +
														  soapException.Code + ".";
								m_Logger.Error(exceptionMessage, soapException);
								throw new WebServiceException(exceptionMessage, soapException);
							}
					}
				}
				else
				{
					string exceptionMessage = GetType().Name +
											  " - Method GetPendingRequest - A SoapException occurs with the code : " +
											  soapException.Code + ".";
					m_Logger.Error(exceptionMessage, soapException);
					throw new WebServiceException(exceptionMessage, soapException);
				}
			}
			catch (System.TimeoutException timeoutException)
			{
				// Client-side timeouts while polling are wrapped, not mapped to a device exception
				// type.
				string exceptionMessage = GetType().Name + " - Method GetPendingRequest - A timeout exception occurs: " +
										  timeoutException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, timeoutException);
			}
			catch (System.ServiceModel.FaultException faultException)
			{
				// Placed ahead of CommunicationException because FaultException is derived from
				// it.
				string exceptionMessage = GetType().Name + " - Method GetPendingRequest - A fault exception occurs: " +
										  faultException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, faultException);
			}
			catch (System.ServiceModel.CommunicationException communicationException)
			{
				string exceptionMessage = GetType().Name + " - Method GetPendingRequest - A communication exception occurs: " +
										  communicationException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, communicationException);
			}
			catch (WebException webException)
			{
				string exceptionMessage = GetType().Name + " - Method GetPendingRequest - A web exception occurs: " + webException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, webException);
			}
			catch (Exception e)
			{
				// Catch-all wrap for the pending-request query.
				string exceptionMessage = GetType().Name + " - Method GetPendingRequest - An exception occurs: " + e.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, e);
			}
			// Returned only after a successful call; its contents are passed through unchanged.
			return transactionInfos;
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Method to set the date of the TTD device.
		/// </summary>
		/// <param name="date">The date to set.</param>
		public void SetDate(DateTime date)
		{
			// Setting the device date requires an open session like every other operation.
			if (m_SessionDataContract != null)
			{
				// DateTime is a value type, so there is no null check for it; any value, including
				// DateTime.MinValue, is forwarded unchanged.
				SetDate(m_SessionDataContract.SessionId, date);
			}
			else
			{
				string exceptionMessage = GetType().Name + " - Method SetDate - The session data contract is null.";
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage);
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Method to set the date of the TTD device.
		/// </summary>
		/// <param name="sessionId">Session identifier.</param>
		/// <param name="date">The date to set.</param>
		private void SetDate(string sessionId, DateTime date)
		{
			// Info-level trace, followed by the session identifier check.
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - SetDate called.");

			// Only the identifier needs checking; the date cannot be null.
			if (sessionId == null)
			{
				string exeptionMessage = GetType().Name + " - Method SetDate - The parameter 'sessionId' is null.";
				m_Logger.Error(exeptionMessage);
				throw new ArgumentNullException("sessionId", "The parameter 'sessionId' is null");
			}

			try
			{
				// The trailing true is fixed for every call. The date is not converted to another
				// time zone here, so its Kind and value reach the client as given.
				m_WebServiceClient.SetDate(sessionId, date, true);
			}
			catch (SoapException soapException)
			{
				if (soapException.Code != null)
				{
					// Same eight-code mapping; a device-side failure to set the clock would arrive
					// as one of these types or as WebServiceException.
					switch (soapException.Code.Name)
					{
						case CODE_ERROR_SOAP_COMMAND_FAILED:
							throw new CommandFailedException(
								GetType().Name + " - Method SetDate - A CommandFailedException occurs.", soapException);
						case CODE_ERROR_SOAP_TT_COMMAND_TIMEOUT:
							throw new TTCommandTimeOutException(
								GetType().Name + " - Method SetDate - A TTCommandTimeOutException occurs.", soapException);
						case CODE_ERROR_SOAP_IPODA_FAULT:
							throw new IpodaFaultException(
								GetType().Name + " - Method SetDate - A IpodaFaultException occurs.", soapException);
						case CODE_ERROR_SOAP_INVALID_SESSION_ID:
							throw new InvalidSessionIdException(
								GetType().Name + " - Method SetDate - A InvalidSessionIdException occurs.", soapException);
						case CODE_ERROR_SOAP_SESSION_RESTRICTED:
							throw new SessionRestrictedException(
								GetType().Name + " - Method SetDate - A SessionRestrictedException occurs.", soapException);
						case CODE_ERROR_SOAP_SESSION_CLOSED:
							throw new SessionClosedException(
								GetType().Name + " - Method SetDate - A SessionClosedException occurs.", soapException);
						case CODE_ERROR_SOAP_TT_DISCONNECTED:
							throw new TTDisconnectedException(
								GetType().Name + " - Method SetDate - A TTDisconnectedException occurs.", soapException);
						case CODE_ERROR_SOAP_NOT_IMPLEMENTED:
							throw new NotImplementedException(
								GetType().Name + " - Method SetDate - A NotImplementedException occurs.", soapException);
						// Any unlisted code is logged and wrapped, keeping the fault as inner
						// exception.
						default:
							{
								string exceptionMessage = GetType().Name +
														  " - Method SetDate - A SoapException occurs with the code : " +
														  soapException.Code + ".";
								m_Logger.Error(exceptionMessage, soapException);
								throw new WebServiceException(exceptionMessage, soapException);
							}
					}
				}
				else
				{
					string exceptionMessage = GetType().Name +
											  " - Method SetDate - A SoapException occurs with the code : " +
											  soapException.Code + ".";
					m_Logger.Error(exceptionMessage, soapException);
					throw new WebServiceException(exceptionMessage, soapException);
				}
			}
			catch (System.TimeoutException timeoutException)
			{
				// A timeout while setting the date is wrapped; the method returns nothing, so
				// success is the absence of an exception.
				string exceptionMessage = GetType().Name + " - Method SetDate - A timeout exception occurs: " +
										  timeoutException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, timeoutException);
			}
			catch (System.ServiceModel.FaultException faultException)
			{
				string exceptionMessage = GetType().Name + " - Method SetDate - A fault exception occurs: " +
										  faultException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, faultException);
			}
			catch (System.ServiceModel.CommunicationException communicationException)
			{
				string exceptionMessage = GetType().Name + " - Method SetDate - A communication exception occurs: " +
										  communicationException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, communicationException);
			}
			catch (WebException webException)
			{
				string exceptionMessage = GetType().Name + " - Method SetDate - A web exception occurs: " + webException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, webException);
			}
			catch (Exception e)
			{
				// Catch-all wrap for setting the date.
				string exceptionMessage = GetType().Name + " - Method SetDate - An exception occurs: " + e.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, e);
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Method to send a command in base 64.
		/// </summary>
		/// <param name="cmdBase64">The command to send in base64.</param>
		/// <returns>The result of the command in base64.</returns>
		public string[] SendCommand(string cmdBase64)
		{
			// Sending a raw command also requires the stored session; without one it fails with
			// WebServiceException.
			if (m_SessionDataContract != null)
			{
				// The command string is forwarded as is; its null check happens in the private
				// overload.
				return SendCommand(m_SessionDataContract.SessionId, cmdBase64);
			}
			else
			{
				string exceptionMessage = GetType().Name + " - Method SendCommand - The session data contract is null.";
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage);
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Method to send a command in base 64.
		/// </summary>
		/// <param name="sessionId">Session identifier.</param>
		/// <param name="cmdBase64">The command to send in base64.</param>
		/// <returns>The result of the command in base64.</returns>
		private string[] SendCommand(string sessionId, string cmdBase64)
		{
			// Declared before the checks and left null unless SendCommand returns; every catch
			// clause below throws, so a null result can only come from the client.
			string[] result = null;
			if (m_Logger.IsInfoEnabled)
				m_Logger.Info(GetType().Name + " - SendCommand called.");

			if (sessionId == null)
			{
				string exeptionMessage = GetType().Name + " - Method SendCommand - The parameter 'sessionId' is null.";
				m_Logger.Error(exeptionMessage);
				throw new ArgumentNullException("sessionId", "The parameter 'sessionId' is null");
			}
			// The command is checked only for null, not for base-64 validity; malformed input is
			// left for the server to reject.
			if (cmdBase64 == null)
			{
				string exeptionMessage = GetType().Name + " - Method SendCommand - The parameter 'cmdBase64' is null.";
				m_Logger.Error(exeptionMessage);
				throw new ArgumentNullException("cmdBase64", "The parameter 'cmdBase64' is null");
			}

			try
			{
				// The command goes out as base-64 text and the reply comes back as a string array,
				// which is returned to the caller unchanged.
				result = m_WebServiceClient.SendCommand(sessionId, cmdBase64);
			}
			catch (SoapException soapException)
			{
				if (soapException.Code != null)
				{
					// Same eight-code mapping as the other session operations.
					switch (soapException.Code.Name)
					{
						case CODE_ERROR_SOAP_COMMAND_FAILED:
							throw new CommandFailedException(
								GetType().Name + " - Method SendCommand - A CommandFailedException occurs.", soapException);
						case CODE_ERROR_SOAP_TT_COMMAND_TIMEOUT:
							throw new TTCommandTimeOutException(
								GetType().Name + " - Method SendCommand - A TTCommandTimeOutException occurs.", soapException);
						case CODE_ERROR_SOAP_IPODA_FAULT:
							throw new IpodaFaultException(
								GetType().Name + " - Method SendCommand - A IpodaFaultException occurs.", soapException);
						case CODE_ERROR_SOAP_INVALID_SESSION_ID:
							throw new InvalidSessionIdException(
								GetType().Name + " - Method SendCommand - A InvalidSessionIdException occurs.", soapException);
						case CODE_ERROR_SOAP_SESSION_RESTRICTED:
							throw new SessionRestrictedException(
								GetType().Name + " - Method SendCommand - A SessionRestrictedException occurs.", soapException);
						case CODE_ERROR_SOAP_SESSION_CLOSED:
							throw new SessionClosedException(
								GetType().Name + " - Method SendCommand - A SessionClosedException occurs.", soapException);
						case CODE_ERROR_SOAP_TT_DISCONNECTED:
							throw new TTDisconnectedException(
								GetType().Name + " - Method SendCommand - A TTDisconnectedException occurs.", soapException);
						case CODE_ERROR_SOAP_NOT_IMPLEMENTED:
							throw new NotImplementedException(
								GetType().Name + " - Method SendCommand - A NotImplementedException occurs.", soapException);
						default:
							{
								// Unlisted codes are logged with the full fault and wrapped in
								// WebServiceException.
								string exceptionMessage = GetType().Name + 
                                                          " - Method SendCommand - A SoapException occurs with the code : " +
														  soapException.Code + ".";
								m_Logger.Error(exceptionMessage, soapException);
								throw new WebServiceException(exceptionMessage, soapException);
							}
					}
				}
				else
				{
					string exceptionMessage = GetType().Name +
											  " - Method SendCommand - A SoapException occurs with the code : " +
											  soapException.Code + ".";
					m_Logger.Error(exceptionMessage, soapException);
					throw new WebServiceException(exceptionMessage, soapException);
				}
			}
			catch (System.TimeoutException timeoutException)
			{
				// Client-side timeouts while sending a command are wrapped with the timeout as
				// inner exception.
				string exceptionMessage = GetType().Name + " - Method SendCommand - A timeout exception occurs: " +
										  timeoutException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, timeoutException);
			}
			catch (System.ServiceModel.FaultException faultException)
			{
				// FaultException must be caught before its base type CommunicationException.
				string exceptionMessage = GetType().Name + " - Method SendCommand - A fault exception occurs: " +
										  faultException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, faultException);
			}
			catch (System.ServiceModel.CommunicationException communicationException)
			{
				string exceptionMessage = GetType().Name + " - Method SendCommand - A communication exception occurs: " +
										  communicationException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, communicationException);
			}
			catch (WebException webException)
			{
				string exceptionMessage = GetType().Name + " - Method SendCommand - A web exception occurs: " + webException.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, webException);
			}
			catch (Exception e)
			{
				// Final wrap for everything else raised while sending the command.
				string exceptionMessage = GetType().Name + " - Method SendCommand - An exception occurs: " + e.Message;
				m_Logger.Error(exceptionMessage);
				throw new WebServiceException(exceptionMessage, e);
			}
			// The reply array is returned without inspecting its length or elements.
			return result;
		}
		#endregion

		#region IDisposable methods
		/// <summary>
		/// Implementation of the IDisposable interface.
		/// </summary>
		public void Dispose()
		{
			// Disposes the client and then suppresses finalization; the class declares no
			// finalizer, so the private overload is only ever reached with true.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Private, so the only caller is the public Dispose method.
		/// </summary>
		private void Dispose(bool disposing)
		{
			// The flag makes repeated Dispose calls harmless: only the first one disposes the
			// client.
			if (!m_Disposed)
			{
				// The managed client is released only on the explicit disposal path.
				if (disposing)
				{
					// Guards against a missing client before releasing it.
					if (m_WebServiceClient != null)
						m_WebServiceClient.Dispose();
				}
			}
			// Set on every call, so the flag only moves from false to true. The client reference
			// is kept, and the other methods do not check this flag.
			m_Disposed = true;
		}

		#endregion
	}
}
