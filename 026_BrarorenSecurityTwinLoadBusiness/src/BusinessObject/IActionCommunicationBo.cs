namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
    using System;

    #region Interface

    /// <summary>
    /// IActionCommunicationBo
    /// </summary>
    public interface IActionCommunicationBo
    {
        #region Proprietes

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        Guid Id
        {
            // An action is built by Read, Write or SendCommand on ICommunicationService and then
            // passed back in ActionDone or ActionAborted; the Id lets a caller match the two.
            get;
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        ActionCommunicationType Type
        {
            // ReadAction, WriteAction and SendCommandAction match Read, Write and SendCommand on
            // ICommunicationService; UnknowAction is the first, default value.
            get;
        }

        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <value>The status.</value>
        ActionCommunicationStatus Status
        {
            // The status moves from Idle to InProgress and ends as Aborted or Done, matching the
            // ActionAborted and ActionDone events.
            get;
        }

        /// <summary>
        /// Gets the result.
        /// </summary>
        /// <value>The result.</value>
        ResultCommunicationBo Result
        {
            // The result is given as a ResultCommunicationBo, so a caller reads how the action
            // ended from this property.
            get;
        }

        #endregion Proprietes
    }

    #endregion Interface
}
