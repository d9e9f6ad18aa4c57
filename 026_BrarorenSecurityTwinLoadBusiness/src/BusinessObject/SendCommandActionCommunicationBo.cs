namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    using System;
    using Enumeration;

    /// <summary>
    /// Classe SendCommandActionCommunicationBo heritee de la classe AActionCommunicationBo
    /// </summary>
    public class SendCommandActionCommunicationBo : AActionCommunicationBo
    {
        /// <summary>
        /// Command.
        /// Get Command
        /// </summary>
        /// <value>
        /// The command.
        /// </value>
        public string Command
        {
            // Command, Mode, Anomaly and StateCommand are read-only after construction; building a
            // new instance is the only way to change them.
            get;
            private set;
        }

        /// <summary>
        /// Mode.
        /// Get Mode
        /// </summary>
        /// <value>
        /// The mode.
        /// </value>
        public string Mode
        {
            get;
            private set;
        }

        /// <summary>
        /// Anomaly.
        /// Get Anomaly
        /// </summary>
        /// <value>
        /// The anomaly.
        /// </value>
        public string Anomaly
        {
            get;
            private set;
        }

        /// <summary>
        /// State command.
        /// Get StateCommand
        /// </summary>
        /// <value>
        /// The state command.
        /// </value>
        public string StateCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SendCommandActionCommunicationBo"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="status">The status.</param>
        /// <param name="command">The command.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="anomaly">The anomaly.</param>
        /// <param name="stateCommand">The state command.</param>
        /// <param name="result">The result.</param>
        public SendCommandActionCommunicationBo( Guid id, ActionCommunicationStatus status, string command, string mode, string anomaly, string stateCommand, ResultCommunicationBo result )
            : base( id, ActionCommunicationType.SendCommandAction, status, result )
        {
            // All four strings are stored as given, with no null or format check, and cannot
            // change after construction.
            this.Command = command;
            this.Mode = mode;
            this.Anomaly = anomaly;
            this.StateCommand = stateCommand;
        }
    }
}
