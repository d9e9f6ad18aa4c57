using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using System;

namespace Braroren.Security.TwinLoad.Modules.EventLog.Services
{
    /// <summary>
    /// GetEventLog only reads what is already held. LoadEventLog may open a modal loading dialog
    /// and calls the callback once it finishes without being cancelled and without a command error.
    /// </summary>
    public interface ILoadingEventLogService
    {
        #region Methods

        /// <summary>
        /// Gets the event log.
        /// </summary>
        /// <param name="type">The device type.</param>
        /// <param name="addressInova">The address INOVA.</param>
        /// <param name="refCode">The reference code.</param>
        /// <returns>The event log.</returns>
        MemoryAreaBo GetEventLog(TypeDevice type, string addressInova, int refCode);

        /// <summary>
        /// Loads the event log.
        /// </summary>
        /// <param name="type">The device type.</param>
        /// <param name="addressInova">The address INOVA.</param>
        /// <param name="refCode">The reference code.</param>
        /// <param name="callback">The callback.</param>
        void LoadEventLog(TypeDevice type, string addressInova, int refCode, Action callback);

        #endregion
    }
}
