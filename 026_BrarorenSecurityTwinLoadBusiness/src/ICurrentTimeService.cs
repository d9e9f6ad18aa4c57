namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract
{
    using System;

    #region Interface

    /// <summary>
    /// ICurrentTimeService
    /// </summary>
    public interface ICurrentTimeService : IService
    {
        #region Evenements

        /// <summary>
        /// Fires a current time updated.
        /// </summary>
        event Action<DateTime> CurrentTimeUpdated;

        #endregion Evenements

        #region Proprietes

        /// <summary>
        /// Gets or sets the current time.
        /// </summary>
        /// <value>
        /// The current time.
        /// </value>
        DateTime CurrentTime
        {
            // This property has a setter and CurrentTimeUpdated carries a DateTime, so a caller
            // can push a new time here and listeners can receive the new value.
            get;
            set;
        }

        #endregion
    }

    #endregion Interface
}
