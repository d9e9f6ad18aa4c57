using System;

namespace Braroren.Security.TwinLoad.Communication.Concrete.WebService
{
    /// <summary>
    /// Base of the errors raised by WebServiceManager. The SOAP fault codes of the service are
    /// turned into the subclasses below; anything else is reported as WebServiceException itself.
    /// </summary>
    [Serializable]
    public class WebServiceException : Exception
    {
        public WebServiceException(string message) : base(message)
        {
        }

        public WebServiceException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// COMMAND_FAILED: the command failed on the remote system.
    /// </summary>
    [Serializable]
    public class CommandFailedException : WebServiceException
    {
        public CommandFailedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// TT_COMMAND_TIMEOUT: the remote system did not answer in time.
    /// </summary>
    [Serializable]
    public class TTCommandTimeOutException : WebServiceException
    {
        public TTCommandTimeOutException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// IPODA_FAULT: internal fault of the service.
    /// </summary>
    [Serializable]
    public class IpodaFaultException : WebServiceException
    {
        public IpodaFaultException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// INVALID_SESSION_ID: the session identifier is unknown to the service.
    /// </summary>
    [Serializable]
    public class InvalidSessionIdException : WebServiceException
    {
        public InvalidSessionIdException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// SESSION_RESTRICTED: the session may not run this operation.
    /// </summary>
    [Serializable]
    public class SessionRestrictedException : WebServiceException
    {
        public SessionRestrictedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// SESSION_CLOSED: the session has been closed.
    /// </summary>
    [Serializable]
    public class SessionClosedException : WebServiceException
    {
        public SessionClosedException(string message) : base(message)
        {
        }

        public SessionClosedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// TT_DISCONNECTED: the remote system is disconnected from the service.
    /// </summary>
    [Serializable]
    public class TTDisconnectedException : WebServiceException
    {
        public TTDisconnectedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// INVALID_SERIAL_NUMBER: the serial number is not valid.
    /// </summary>
    [Serializable]
    public class InvalidSerialNumberException : WebServiceException
    {
        public InvalidSerialNumberException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// TT_NOT_FOUND: no remote system has this serial number.
    /// </summary>
    [Serializable]
    public class TTNotFoundException : WebServiceException
    {
        public TTNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// SESSION_ALREADY_OPENED: a session is already open on the remote system.
    /// </summary>
    [Serializable]
    public class SessionAlreadyOpenedException : WebServiceException
    {
        public SessionAlreadyOpenedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// BAD_PIN_CODE: the access code is wrong.
    /// </summary>
    [Serializable]
    public class BadPinCodeException : WebServiceException
    {
        public BadPinCodeException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// ACCESS_FORBIDDEN: the access code does not allow this access mode.
    /// </summary>
    [Serializable]
    public class BadAccessModeException : WebServiceException
    {
        public BadAccessModeException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// BAD_PARAMETER: a parameter was refused by the service.
    /// </summary>
    [Serializable]
    public class BadParameterException : WebServiceException
    {
        public BadParameterException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// TRANSACTION_NOT_FOUND: the operation identifier is unknown to the service.
    /// </summary>
    [Serializable]
    public class TransactionNotFoundException : WebServiceException
    {
        public TransactionNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
