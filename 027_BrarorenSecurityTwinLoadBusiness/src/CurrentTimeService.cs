using System;
using log4net;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;


namespace Braroren.Security.TwinLoad.Business.Services.ServicesImpl
{
    /// <summary>
    /// Service used to get the current time.
    /// </summary>
    public class CurrentTimeService : ICurrentTimeService
    {
        #region Events

        /// <summary>
        /// The current time is updated.
        /// </summary>
        public event Action<DateTime> CurrentTimeUpdated;

        #endregion


        #region Class members

        /// <summary>
        /// The logger object used to log messages.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.Services.ServicesImpl");

        /// <summary>
        /// Current time
        /// </summary>
        private DateTime m_CurrentTime;

        /// <summary>
        /// Indicates if the object is disposed.
        /// </summary>
        private Boolean m_Disposed = false;

        #endregion


        #region ICurrentTimeService members

        /// <summary>
        /// The current time.
        /// </summary>
        public DateTime CurrentTime
        {
            get
            {
                return m_CurrentTime;
            }
            set
            {
                // DateTime equality compares ticks only. Assigning an equal value, even one of a
                // different Kind, stores nothing, logs nothing and raises no CurrentTimeUpdated.
                if (m_CurrentTime != value)
                {
                    // The field is stored before the event fires, so a handler that reads
                    // CurrentTime sees the new value.
                    m_CurrentTime = value;
                    OnCurrentTimeUpdated(value);
                }
            }
        }

        #endregion


        #region Events firers

        /// <summary>
        /// Fires the CurrentTimeUpdated event.
        /// </summary>
        /// <param name="currentTime">The current time.</param>
        private void FireCurrentTimeUpdated(DateTime currentTime)
        {
            // The delegate is null while nobody subscribes.
            if (CurrentTimeUpdated != null)
            {
                // Handlers run synchronously on the setter's thread. An exception from one
                // propagates out of the setter, and the new time is already stored by then.
                CurrentTimeUpdated(currentTime);
            }
        }

        #endregion


        #region Events handlers

        /// <summary>
        /// Called when the current time is updated.
        /// </summary>
        /// <param name="currentTime">The current time.</param>
        private void OnCurrentTimeUpdated(DateTime currentTime)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Current time is updated.");
            }

            FireCurrentTimeUpdated(currentTime);
        }

        #endregion

        #region IDisposable members

        /// <summary>
        /// Dispose the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the objects glow used.
        /// </summary>
        /// <param name="disposing">Indicates it is disposing..</param>
        private void Dispose(Boolean disposing)
        {
            // This only records disposal because the class holds nothing to release. Repeated
            // calls change nothing.
            if (!m_Disposed)
            {
            }
            m_Disposed = true;
        }
        #endregion
    }
}
