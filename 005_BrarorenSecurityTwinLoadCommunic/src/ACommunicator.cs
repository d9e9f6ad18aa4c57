using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using log4net;

namespace Braroren.Security.TwinLoad.Communication.Generic.Communicator
{
    /// <summary>
    /// Base of the communicators. It keeps the state, the user type and the pending actions,
    /// raises the events, and hands each action sent to the Read, Write or SendCommand of the
    /// subclass, which completes it through the SetAction methods.
    /// </summary>
    public abstract class ACommunicator : ICommunicator
    {
        #region Constants

        /// <summary>
        /// Key of the access codes (IList of string, one or two codes) in the parameters of Open.
        /// </summary>
        public const string PARAMETER_KEY_ACCESS_CODES = "PARAMETER_ACCESS_CODES";

        /// <summary>
        /// Key of the serial number (string) in the parameters of Open: the local serial number
        /// for the dongle, the remote one for the web service.
        /// </summary>
        public const string PARAMETER_KEY_SERIAL_NUMBER = "PARAMETER_SERIAL_NUMBER";

        /// <summary>
        /// Weights of the first and second bytes of an Inova address in the address number sent
        /// to the web service: three decimal digits a byte.
        /// </summary>
        protected const int MOST_SIGNIFICANT_ADDRESS_INOVA = 1000000;
        protected const int MIDDLE_SIGNIFICANT_ADDRESS_INOVA = 1000;

        /// <summary>
        /// A local serial number is the Inova address in hex digits, padded on the left with 'X'
        /// to 14 characters: 12 AB 34 gives "XXXXXXXX12AB34".
        /// </summary>
        private const int SIZE_ADDRESS_INOVA = 3;
        private const int LOCALSERIALNUMBER_LENGTH = 14;
        private const char MASK_SERIAL_NUMBER = 'X';

        #endregion

        #region Fields

        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Communication.Generic.Communicator");

        private readonly List<IActionCommunicator> m_PendingActions = new List<IActionCommunicator>();

        #endregion

        #region Constructor

        protected ACommunicator()
        {
            this.UserType = UserType.Unknow;
            this.State = CommunicatorState.Disconnected;
        }

        #endregion

        #region Properties

        public UserType UserType { get; protected set; }

        public abstract CommunicatorType Type { get; }

        public abstract bool SendCommandEnabled { get; }

        public CommunicatorState State { get; private set; }

        #endregion

        #region Events

        public event Action<IActionCommunicator> ActionAborted;

        public event Action<IActionCommunicator> ActionDone;

        public event Action<IActionCommunicator> ActionInProgress;

        public event Action PendingActionsChanged;

        public event Action Connecting;

        public event Action Connected;

        public event Action Disconnecting;

        public event Action Disconnected;

        #endregion

        #region Public methods

        /// <summary>
        /// Returns null, opening nothing, while connected (as the subclasses do).
        /// </summary>
        public CommunicatorSession Open(Dictionary<string, object> parameters)
        {
            if (this.State == CommunicatorState.Connected)
            {
                return null;
            }

            this.State = CommunicatorState.Connecting;
            Fire(this.Connecting);

            CommunicatorSession session = null;
            try
            {
                session = this.OpenCommunicator(parameters);
            }
            finally
            {
                this.State = (session != null && session.IsOpen) ? CommunicatorState.Connected : CommunicatorState.Disconnected;
            }

            if (this.State == CommunicatorState.Connected)
            {
                Fire(this.Connected);
            }

            return session;
        }

        /// <summary>
        /// When CloseCommunicator throws, the communicator keeps the state it had.
        /// </summary>
        public bool Close()
        {
            CommunicatorState previousState = this.State;

            this.State = CommunicatorState.Disconnecting;
            Fire(this.Disconnecting);

            bool isClosed;
            try
            {
                isClosed = this.CloseCommunicator();
            }
            catch
            {
                this.State = previousState;
                throw;
            }

            this.State = CommunicatorState.Disconnected;
            this.UserType = UserType.Unknow;
            Fire(this.Disconnected);

            return isClosed;
        }

        /// <summary>
        /// Runs the action synchronously; it stays in the pending actions meanwhile.
        /// </summary>
        public IActionCommunicator Send(IActionCommunicator action)
        {
            if (action == null)
            {
                string exceptionMessage = this.GetType().Name + " - Method Send - The parameter 'action' is null.";
                m_Logger.Error(exceptionMessage);
                throw new ArgumentNullException("action", "The parameter 'action' is null");
            }

            lock (m_PendingActions)
            {
                m_PendingActions.Add(action);
            }
            Fire(this.PendingActionsChanged);

            try
            {
                switch (action.Type)
                {
                    case ActionType.ReadAction:
                        this.Read(action as ReadAction);
                        break;

                    case ActionType.WriteAction:
                        this.Write(action as WriteAction);
                        break;

                    case ActionType.SendCommandAction:
                        this.SendCommand(action as SendCommandAction);
                        break;
                }
            }
            finally
            {
                lock (m_PendingActions)
                {
                    m_PendingActions.Remove(action);
                }
                Fire(this.PendingActionsChanged);
            }

            return action;
        }

        public IList<IActionCommunicator> GetPendingActions()
        {
            lock (m_PendingActions)
            {
                return m_PendingActions.ToList();
            }
        }

        /// <summary>
        /// Aborts every pending action, then empties the list.
        /// </summary>
        public void ClearPendingActions()
        {
            foreach (IActionCommunicator action in this.GetPendingActions())
            {
                this.AbortAction(action);
            }

            lock (m_PendingActions)
            {
                m_PendingActions.Clear();
            }
            Fire(this.PendingActionsChanged);
        }

        public abstract ProgressStatus LaunchProgressStatus();

        /// <summary>
        /// Gives the local serial number of a base address (the address in hex digits).
        /// </summary>
        public String ConvertToBaseSerialNumber(String baseAddress)
        {
            if (baseAddress == null)
            {
                string exceptionMessage = this.GetType().Name + " - Method ConvertToBaseSerialNumber - The parameter 'baseAddress' is null.";
                m_Logger.Error(exceptionMessage);
                throw new ArgumentNullException("baseAddress", "The parameter 'baseAddress' is null");
            }

            return baseAddress.PadLeft(LOCALSERIALNUMBER_LENGTH, MASK_SERIAL_NUMBER);
        }

        public abstract DateTime GetDate();

        public abstract void SetDate(DateTime date);

        /// <summary>
        /// Gives the 3-byte Inova address of a local serial number: "XXXXXXXX12AB34" gives
        /// 12 AB 34; of a longer serial number the last six characters are the address.
        /// </summary>
        public static byte[] ConvertSerialNumberToAddressInova(string serialNumber)
        {
            if (serialNumber == null)
            {
                m_Logger.Error("ACommunicator - Method ConvertSerialNumberToAddressInova - The parameter 'serialNumber' is null.");
                throw new ArgumentNullException("serialNumber", "The parameter 'serialNumber' is null");
            }

            string hexAddress = (serialNumber.Length > SIZE_ADDRESS_INOVA * 2 ? serialNumber.Substring(serialNumber.Length - SIZE_ADDRESS_INOVA * 2) : serialNumber).TrimStart(MASK_SERIAL_NUMBER);

            if (hexAddress.Length == 0 || hexAddress.Length > SIZE_ADDRESS_INOVA * 2)
            {
                m_Logger.Error("ACommunicator - Method ConvertSerialNumberToAddressInova - The parameter 'serialNumber' is not a local serial number.");
                throw new ArgumentException("The parameter 'serialNumber' is not a local serial number", "serialNumber");
            }

            hexAddress = hexAddress.PadLeft(SIZE_ADDRESS_INOVA * 2, '0');

            byte[] addressInova = new byte[SIZE_ADDRESS_INOVA];
            for (int i = 0; i < SIZE_ADDRESS_INOVA; i++)
            {
                if (!byte.TryParse(hexAddress.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out addressInova[i]))
                {
                    m_Logger.Error("ACommunicator - Method ConvertSerialNumberToAddressInova - The parameter 'serialNumber' is not a local serial number.");
                    throw new ArgumentException("The parameter 'serialNumber' is not a local serial number", "serialNumber");
                }
            }

            return addressInova;
        }

        #endregion

        #region Protected methods

        protected abstract CommunicatorSession OpenCommunicator(Dictionary<string, object> parameters);

        protected abstract bool CloseCommunicator();

        protected abstract void Read(ReadAction action);

        protected abstract void Write(WriteAction action);

        protected abstract void SendCommand(SendCommandAction action);

        protected abstract bool AbortAction(IActionCommunicator action);

        /// <summary>
        /// Returns null when the parameters hold no access codes.
        /// </summary>
        protected IList<string> GetAccessCodes(Dictionary<string, object> parameters)
        {
            object accessCodes;
            return parameters != null && parameters.TryGetValue(PARAMETER_KEY_ACCESS_CODES, out accessCodes) ? accessCodes as IList<string> : null;
        }

        /// <summary>
        /// Returns null when the parameters hold no serial number.
        /// </summary>
        protected string GetSerialNumber(Dictionary<string, object> parameters)
        {
            object serialNumber;
            return parameters != null && parameters.TryGetValue(PARAMETER_KEY_SERIAL_NUMBER, out serialNumber) ? serialNumber as string : null;
        }

        protected IActionCommunicator SetActionInProgress(IActionCommunicator action)
        {
            AActionCommunicator actionCommunicator = action as AActionCommunicator;
            if (actionCommunicator != null)
            {
                actionCommunicator.Status = ActionStatus.InProgress;
            }

            Fire(this.ActionInProgress, action);
            return action;
        }

        /// <summary>
        /// Completes the action successfully.
        /// </summary>
        protected IActionCommunicator SetActionDone(IActionCommunicator action)
        {
            return this.SetActionResult(action, new Result());
        }

        /// <summary>
        /// Completes the action as failed with the given message.
        /// </summary>
        protected IActionCommunicator SetActionDone(IActionCommunicator action, string message)
        {
            return this.SetActionResult(action, new Result(ResultCode.Failed, message));
        }

        protected IActionCommunicator SetActionUnexceptedDisconnection(IActionCommunicator action, string message)
        {
            return this.SetActionResult(action, new Result(ResultCode.UnexceptedDisconnection, message));
        }

        protected IActionCommunicator SetActionCommunicatorRestricted(IActionCommunicator action, string message)
        {
            return this.SetActionResult(action, new Result(ResultCode.CommunicatorRestricted, message));
        }

        protected IActionCommunicator SetActionNotImplemented(IActionCommunicator action, string message)
        {
            return this.SetActionResult(action, new Result(ResultCode.NotImplemented, message));
        }

        protected void FireActionAborted(IActionCommunicator action)
        {
            AActionCommunicator actionCommunicator = action as AActionCommunicator;
            if (actionCommunicator != null)
            {
                actionCommunicator.Status = ActionStatus.Aborted;
            }

            Fire(this.ActionAborted, action);
        }

        #endregion

        #region Private methods

        private IActionCommunicator SetActionResult(IActionCommunicator action, Result result)
        {
            AActionCommunicator actionCommunicator = action as AActionCommunicator;
            if (actionCommunicator != null)
            {
                actionCommunicator.Status = ActionStatus.Done;
                actionCommunicator.Result = result;
            }

            Fire(this.ActionDone, action);
            return action;
        }

        private static void Fire(Action handler)
        {
            if (handler != null)
            {
                handler();
            }
        }

        private static void Fire(Action<IActionCommunicator> handler, IActionCommunicator action)
        {
            if (handler != null)
            {
                handler(action);
            }
        }

        #endregion
    }
}
