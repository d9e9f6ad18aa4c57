/*
 * Describes a command to send through a communicator, together with mode, anomaly and
 * command-state strings. Command is fixed at construction, while the other three have public
 * setters and can be changed afterwards.
 */
using log4net;

namespace Braroren.Security.TwinLoad.Communication.Generic.Communicator
{
    public class SendCommandAction : AActionCommunicator
    {
        protected const string MODE_UNCHANGED = "FFF";
        protected const string ANOMALY_UNKNOWN = "??????";
        protected const string NOT_SEND_COMMAND = "NOT_SEND";

        public string Command
        {
            get;
            private set;
        }

        public string Mode
        {
            get;
            set;
        }

        public string Anomaly
        {
            get;
            set;
        }

        public string StateCommand
        {
            get;
            set;
        }

        #region ctor

        public SendCommandAction(string command, string mode, string anomaly, string stateCommand, ushort intervalPendingRequest, ushort numberPendingRequest, uint timeOutSessionSec)
            : base(ActionType.SendCommandAction, intervalPendingRequest, numberPendingRequest, timeOutSessionSec)
        {
            Command = command;
            Mode = mode;
            Anomaly = anomaly;
            StateCommand = stateCommand;
        }

        /// <summary>
        /// For a bare command, fills the three extra strings with the protected default constants,
        /// which subclasses can also use.
        /// </summary>
        public SendCommandAction(string command, ushort intervalPendingRequest, ushort numberPendingRequest, uint timeOutSessionSec)
            : this(command, MODE_UNCHANGED, ANOMALY_UNKNOWN, NOT_SEND_COMMAND, intervalPendingRequest, numberPendingRequest, timeOutSessionSec)
        {
        }

        #endregion
    }
}
