using System;
using log4net;
using System.Net.NetworkInformation;
using System.Net.Sockets;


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
    }
}
