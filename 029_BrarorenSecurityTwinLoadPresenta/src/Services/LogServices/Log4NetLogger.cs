/*
 * Adapts Prism's ILoggerFacade to log4net by sending every message to one static logger, with the
 * log4net level chosen from the Prism category; priority plays no part.
 */
using log4net;
using Microsoft.Practices.Prism.Logging;// for ILoggerFacade

namespace Braroren.Security.TwinLoad.Presentation.TwinLoad.Services.LogServices
{
    public class Log4NetLogger : ILoggerFacade
    {
        /// <summary>
        /// Created once for the type and shared by all instances.
        /// </summary>
        static private ILog m_Logger= log4net.LogManager.GetLogger("Security.TwinLoad.Presentation.TwinLoad");

        // =========================================================================
        public Log4NetLogger()
        {
            // Every construction reads the log4net XML configuration again.
            log4net.Config.XmlConfigurator.Configure();
        }

        #region ILoggerFacade interface
        // --------------------------------------------------------------------------
        public void Log(string message, Category category, Priority priority)
        {
            // Only Debug and Info are checked against their enabled flags first; Warn goes to
            // Warn, Exception is logged as Error, and any other category is logged as Info without
            // a check.
            switch (category)
            {
                case Category.Debug:
                    if (m_Logger.IsDebugEnabled)
                    {
                        m_Logger.Debug(message);
                    }
                    break;

                case Category.Info:
                    if (m_Logger.IsInfoEnabled)
                    {
                        m_Logger.Info(message);
                    }
                    break;
                case Category.Warn:
                    m_Logger.Warn(message);
                    break;
                case Category.Exception:
                    m_Logger.Error(message);
                    break;

                default:
                    m_Logger.Info(message);
                    break;
            };
        }
        #endregion
    }
}
