namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract
{
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using System;
    using System.Collections.Generic;

    #region Interface

    /// <summary>
    /// IDongleService
    /// </summary>
    public interface IDongleService : IService
    {
        #region Evenements

        /// <summary>
        /// Fires when the service is connected to dongle.
        /// </summary>
        event Action Connected;

        /// <summary>
        /// Fires when the service is disconnected to dongle.
        /// </summary>
        event Action Disconnected;

        #endregion Evenements

        #region Proprietes

        /// <summary>
        /// Check if a working Dongle firmware is connected
        /// </summary>
        bool IsWorkingDongleFirmware
        {
            // Unlike the rest of this interface, this flag has a setter, so anything holding the
            // service can change it without calling RefreshDongleConnected or
            // UpgradeDongleFirmwareVersion.
            get;
            set;
        }

        #endregion Proprietes

        #region Methodes

        /// <summary>
        /// Determines whether [has dongle connected].
        /// </summary>
        /// <returns>True if a dongle is connected, otherwise false</returns>
        bool HasDongleConnected();

        /// <summary>
        /// Refreshes the dongle connected.
        /// </summary>
        /// <returns>True if a dongle connected is working, otherwise false</returns>
        bool RefreshDongleConnected();

        /// <summary>
        /// Gets the dongle version.
        /// </summary>
        /// <returns>
        /// The dongle version
        /// </returns>
        Version GetDongleVersion();

        /// <summary>
        /// Upgrades the dongle firmware version.
        /// </summary>
        /// <returns>
        /// True if upgrade is succeed, otherwise False
        /// </returns>
        bool UpgradeDongleFirmwareVersion();

        /// <summary>
        /// Finds all the installations in dongle 
        /// </summary>
        /// <returns>All installation list.</returns>
        IList<AlarmSystemBo> GetAlarmSystems();

        #endregion Methodes
    }

    #endregion Interface
}
