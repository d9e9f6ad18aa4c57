/*
 * Abstract base holding an action's shared state: a Guid identity, action type, status, result,
 * pending-request interval and count, and session timeout in seconds. Three protected constructors
 * all chain into the full one; the two shorter ones generate a fresh Guid, and the shortest also
 * starts the status at Idle. Status and Result have internal setters, so code in the same assembly
 * can change them later, while the other properties are set only in the constructor.
 */
using System;

namespace Braroren.Security.TwinLoad.Communication.Generic.Communicator
{
  public abstract class AActionCommunicator : IActionCommunicator
  {
    #region Properties

    /// <summary>
    /// Identifies this action; a new Guid unless the full constructor is given one.
    /// </summary>
    public Guid Id
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets the type of the ActionCommunicator
    /// </summary>
    public ActionType Type
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets the current status of the Action.
    /// </summary>
    public ActionStatus Status
    {
      get;
      internal set;
    }

    public Result Result
    {
      get;
      internal set;
    }

    public ushort IntervalPendingRequest 
    {
      get;
      private set;
    }

    public ushort NumberPendingRequest
    {
      get;
      private set;
    }

    /// <summary>
    /// Session timeout in sec
    /// </summary>
    public uint TimeOutSessionSec
    {
      get;
      private set;
    }

    #endregion

    #region Constructor(s)

    protected AActionCommunicator(ActionType type, ushort intervalPendingRequest, ushort numberPendingRequest, uint timeOutSessionSec)
      : this(Guid.NewGuid(), type, ActionStatus.Idle, intervalPendingRequest, numberPendingRequest, timeOutSessionSec)
    {

    }

    protected AActionCommunicator(ActionType type,ActionStatus status, ushort intervalPendingRequest, ushort numberPendingRequest, uint timeOutSessionSec)
      : this(Guid.NewGuid(), type, status, intervalPendingRequest, numberPendingRequest, timeOutSessionSec)
    {

    }

    protected AActionCommunicator(Guid id, ActionType type, ActionStatus status, ushort intervalPendingRequest, ushort numberPendingRequest, uint timeOutSessionSec)
    {
      this.Id = id;
      this.Type = type;
      this.Status = status;
      this.NumberPendingRequest = numberPendingRequest;
      this.IntervalPendingRequest = intervalPendingRequest;
      this.TimeOutSessionSec = timeOutSessionSec;

      // Result starts null whatever status is passed, so an action created with a non-Idle status
      // still has no result.
      this.Result = null;
    }

    #endregion
  }
}
