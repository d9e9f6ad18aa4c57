/*
 * Abstract base for action-communication objects, each carrying an Id, a type, a status and a
 * result. The two shorter constructors create a new Guid and pass it to the full constructor. Id
 * and Type are fixed once built; Status and Result have internal setters, so code in the same
 * assembly can advance them.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using System;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    public abstract class AActionCommunicationBo : IActionCommunicationBo
    {
        public Guid Id { get; private set; }
        public ActionCommunicationType Type { get; private set; }
        public ActionCommunicationStatus Status { get; internal set; }
        public ResultCommunicationBo Result { get; internal set; }

        /// <summary>
        /// New actions built through this overload always start in the Idle status.
        /// </summary>
        protected AActionCommunicationBo(ActionCommunicationType type, ResultCommunicationBo result)
            : this(Guid.NewGuid(), type, ActionCommunicationStatus.Idle, result)
        {

        }

        protected AActionCommunicationBo(ActionCommunicationType type, ActionCommunicationStatus status, ResultCommunicationBo result)
             :this(Guid.NewGuid(), type, status, result)
        {

        }

        protected AActionCommunicationBo(Guid id, ActionCommunicationType type, ActionCommunicationStatus status, ResultCommunicationBo result)
        {
	        Id = id;
	        Type = type;
	        Status = status;
	        Result = result;
        }
    }
}
