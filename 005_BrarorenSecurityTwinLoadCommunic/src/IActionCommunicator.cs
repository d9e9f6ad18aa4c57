using System;

namespace Braroren.Security.TwinLoad.Communication.Generic.Communicator
{
    /// <summary>
    /// Interface for communicator actions.
    /// </summary>
    public interface IActionCommunicator
    {
        /// <summary>
        /// Gets the id of the action.
        /// </summary>
        /// <remarks>Use to identify the action.</remarks>
        /// <value>The unique identifier value.</value>
        Guid Id { get;}

        /// <summary>
        /// Gets the type of the action.
        /// </summary>
        /// <value>The action type.</value>
        ActionType Type { get; }
        
        /// <summary>
        /// Gets the status of the action.
        /// </summary>
        /// <value>The action status.</value>
        ActionStatus Status { get; }

        /// <summary>
        /// Gets the result .
        /// </summary>
        /// <value>The action result.</value>
        Result Result { get; }

        /// <summary>
        /// Gets the interval pending request.
        /// </summary>
        /// <value>The interval pending request.</value>
        UInt16 IntervalPendingRequest { get; }

        /// <summary>
        /// Gets the number pending request.
        /// </summary>
        /// <value>The number pending request.</value>
        UInt16 NumberPendingRequest { get; }

        /// <summary>
        /// Gets the communication session time out.
        /// </summary>
        /// <value>The communication session time out.</value>
        UInt32 TimeOutSessionSec { get; }
    }
}
