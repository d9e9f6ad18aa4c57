using System;
using log4net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Braroren.Security.TwinLoad.Data.DAO;
using Braroren.Security.TwinLoad.Data.DAO.Exception;


namespace Braroren.Security.TwinLoad.Business.Services.ServicesImpl
{
    public class DataServiceBase
    {
        public DataServiceBase()
        {            
        }

        /// <summary>
        /// Static logger keyed by a fixed name, so all derived services write to one channel.
        /// </summary>
        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesImpl");
        /// <summary>
        /// Static, so one lock object is shared by every service instance and subclass; any DAO
        /// access locked on it is serialised process-wide.
        /// </summary>
        protected static readonly Object m_AccessLockDAO = new Object();

        /// <summary>
        /// Close the database context after a failed operation, rolling back its transaction.
        /// </summary>
        /// <param name="context">The context of the DAO whose operation failed.</param>
        protected void CloseContextAfterFailure(IDatabaseContext context)
        {
            try
            {
                context.Close();
            }
            catch (DatabaseContextException)
            {
                // Close saves the pending changes first; when that save fails the connection stays
                // open, so the transaction is rolled back here.
                context.RollbackTransaction();
                m_Logger.Error(GetType().Name + " - Method CloseContextAfterFailure - A database context exception occurs.");
            }
        }
    }
}
