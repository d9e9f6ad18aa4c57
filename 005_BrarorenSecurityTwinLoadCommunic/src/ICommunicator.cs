using System;
using System.Collections.Generic;


namespace Braroren.Security.TwinLoad.Communication.Generic.Communicator
{
    /// <summary>
    /// Interface implemented  by information channel.
    /// </summary>
    public interface ICommunicator
    {
        /// <summary>
        /// Gets the user type.
        /// </summary>
        /// <value>
        /// The user type.
        /// </value>
        UserType UserType { get; }

        /// <summary>
        /// Gets the type of the communicator.
        /// </summary>
        /// <value>The communicator type.</value>
        CommunicatorType Type { get; }

        /// <summary>
        /// Determines if the communicator support the send commands system.
        /// </summary>
        /// <value>
        /// True if support send command , false if not.
        /// </value>
        bool SendCommandEnabled { get; }

        /// <summary>
        /// Gets the state of the communicator.
        /// </summary>
        /// <value>The state of the communicator.</value>
        CommunicatorState State { get; }

        /// <summary>
        /// Occurs when [action aborted].
        /// </summary>
        event Action<IActionCommunicator> ActionAborted;

        /// <summary>
        /// Occurs when [action done].
        /// </summary>
        event Action<IActionCommunicator> ActionDone;

        /// <summary>
        /// Occurs when [action in progress].
        /// </summary>
        event Action<IActionCommunicator> ActionInProgress;

        /// <summary>
        /// Occurs when [pending actions changed].
        /// </summary>
        event Action PendingActionsChanged;

        /// <summary>
        /// Occurs when [connecting].
        /// </summary>
        event Action Connecting;

        /// <summary>
        /// Occurs when [connected].
        /// </summary>
        event Action Connected;

        /// <summary>
        /// Occurs when [disconnecting].
        /// </summary>
        event Action Disconnecting;

        /// <summary>
        /// Occurs when [disconnected].
        /// </summary>
        event Action Disconnected;

        /// <summary>
        /// Opens the specified parameters.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The communicator session.</returns>
        CommunicatorSession Open(Dictionary<string, object> parameters);

        /// <summary>
        /// Closes this instance.
        /// </summary>
        /// <returns><c>True</c> if the command was successful otherwise <c>False</c>.</returns>
        bool Close();

        /// <summary>
        /// Sends the specified command.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <returns>
        /// The action sent with the result in the command.Result proerty.
        /// </returns>
        IActionCommunicator Send(IActionCommunicator action);

        /// <summary>
        /// Gets the pending actions.
        /// </summary>
        /// <returns>The list of actions pending.</returns>
        IList<IActionCommunicator> GetPendingActions();

        /// <summary>
        /// Clears the pending actions.
        /// </summary>
        void ClearPendingActions();

        /// <summary>
        /// Launches the progress status.
        /// </summary>
        /// <returns>The progress status.</returns>
        ProgressStatus LaunchProgressStatus();

        /// <summary>
        /// Converts the given BaseAddress to SerialNumber.
        /// </summary>
        /// <param name="baseAddress">The BaseAddress.</param>
        /// <returns>The serial number string.</returns>
        String ConvertToBaseSerialNumber(String baseAddress);

        /// <summary>
        /// Gets the date.
        /// </summary>
        /// <returns>The date from CommunicatorDevice.</returns>
        DateTime GetDate();

        /// <summary>
        /// Sets the date.
        /// </summary>
        /// <param name="date">The to set.</param>
        /// <exception cref="ArgumentException">If the parameter 'date' is incorrect.</exception>
        void SetDate(DateTime date);
    }
}
