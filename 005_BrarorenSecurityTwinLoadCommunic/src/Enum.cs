namespace Braroren.Security.TwinLoad.Communication.Generic.Communicator
{
    /// <summary>
    /// Status code for action.
    /// </summary>
    public enum ActionStatus
    {
        /// <summary>The action is idle.</summary>
        Idle = 0,

        /// <summary>The action is in progress.</summary>
        InProgress = 1,

        /// <summary>The action has been aborted.</summary>
        Aborted = 2,

        /// <summary>The action is done.</summary>
        Done = 3
    }
    /// <summary>
    /// Types of action.
    /// </summary>
    public enum ActionType
    {
        /// <summary>Read action.</summary>
        ReadAction = 0,

        /// <summary>Write action.</summary>
        WriteAction = 1,

        /// <summary>Send command action.</summary>
        SendCommandAction = 2
    }
    /// <summary>
    /// The type of error the session can have.
    /// </summary>
    public enum CommunicatorSessionCode
    {
        /// <summary>Success code.</summary>
        Success = 0x00,

        /// <summary>Failure, incorrect code.</summary>
        IncorrectCode = 0x01,

        /// <summary>Failure, session already open.</summary>
        ConnectionAlreadyOpened = 0x02,

        /// <summary>Failure, bad access mode.</summary>
        BadAccessMode = 0x03,

        /// <summary>Failure, the serial number is not valid.</summary>
        InvalidSerialNumber = 0x04,

        /// <summary>Failure, product version is not compatible.</summary>
        ProblemVersion = 0x05,

        /// <summary>Failure, connection issue.</summary>
        ErrorConnection = 0x06,

        /// <summary>Failure, dongle is disconnected.</summary>
        TTDisconnected = 0x07,

        /// <summary>Failure, connection is not allowed by the dongle.</summary>
        ConnectionNotAllowed = 0x08,

        /// <summary>Failure, out of reach.</summary>
        OutOfReach = 0x09
    }

    /// <summary>
    /// The state of a communicator.
    /// </summary>
    public enum CommunicatorState
    {
        /// <summary>Connexion is in progress.</summary>
        Connecting = 0,

        /// <summary>Connected.</summary>
        Connected,

        /// <summary>Disconnection is in progress</summary>
        Disconnecting,

        /// <summary>Disconnected.</summary>
        Disconnected,
    }

    /// <summary>
    /// Types of communicators supported.
    /// </summary>
    public enum CommunicatorType
    {
        /// <summary>None of of the existing communicator</summary>
        None = -1,

        /// <summary>Dongle communication mode.</summary>
        Dongle = 0,

        /// <summary>Web service communication mode.</summary>
        WebService = 1
    }

    /// <summary>
    /// Defines what is the result code.
    /// </summary>
    public enum ResultCode
    {
        /// <summary>The action has been completed.</summary>
        Done = 0,

        /// <summary>The action has failed.</summary>
        Failed = 1,

        /// <summary>The connection was ended by the other side of the communication (dongle disconnected, sleep...)</summary>
        UnexceptedDisconnection = 2,

        /// <summary>Function not implemented.</summary>
        NotImplemented = 3,

        /// <summary>Web service on server restricted the command.</summary>
        CommunicatorRestricted = 4
    }

    /// <summary>
    /// Defines internal error code.
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>Not internal error code.</summary>
        NoError = 0,

        /// <summary>Internal error code, Dongle error to send message to the radio.</summary>
        DongleErrorSendMessage = 1,

        /// <summary>Internal error code, Dongle error to read message from radio.</summary>
        DongleErrorReadMessage = 2,

        /// <summary>Internal error code, Dongle is not in local mode.</summary>
        DongleErrorProductInLocalMode = 3,

        /// <summary>Internal error code, Buffer over size.</summary>
        DongleErrorBufferOverSize = 4,

        /// <summary>Internal error code, Missing internal resources.</summary>
        DongleErrorRessourceInavailable = 5,

        /// <summary>Internal error code, Alarm system address unknown.</summary>
        DongleErrorAddressAlarmSystemUnknow = 6,

        /// <summary>Internal error code, Session time out.</summary>
        DongleErrorSessionTimeOut = 7,

        /// <summary>Internal error code, Session failed.</summary>
        DongleErrorsessionFailed = 8,

        /// <summary>Internal error code, Id memory area Unknow.</summary>
        DongleErrorIdMemoryAreaUnknow = 9,

        /// <summary>Internal error code, Generic.</summary>
        DongleErrorRadio = 10,

        /// <summary>Internal error code, Firmware fault other range 0x14.</summary>
        DongleErrorFirmware = 11,
    }

    /// <summary>
    /// Types of dongle.
    /// </summary>
    public enum UsbDongleType
    {
        /// <summary>Local dongle type.</summary>
        Local = 0,

        /// <summary>Radio dongle type.</summary>
        Radio,

        /// <summary>Undefined dongle type.</summary>
        Undefined
    }
    /// <summary>
    /// List of available user type. 
    /// </summary>
    public enum UserType
    {
        /// <summary>
        /// User type unknow.
        /// </summary>
        Unknow = -1,

        /// <summary>
        /// User type master.
        /// </summary>
        Master = 0x00,

        /// <summary>
        /// User type installer.
        /// </summary>
        Installer = 0x01,

        /// <summary>
        /// User type surveillant.
        /// </summary>
        MonitoringOperator = 0x02,

        /// <summary>
        /// User type client.
        /// </summary>
        Client
    }
}
