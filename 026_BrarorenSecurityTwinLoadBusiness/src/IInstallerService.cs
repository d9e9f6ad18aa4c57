namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract
{
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using System;
    using System.Collections.Generic;

    #region Interface

    /// <summary>
    /// IInstallerService
    /// </summary>
    public interface IInstallerService : IService
    {
        #region Methodes

        /// <summary>
        /// Adds the specified installer using transaction.
        /// </summary>
        /// <param name="installer">The installer.</param>
        /// <param name="commitTransaction">Execute in commit mode the transaction</param>
        void Add(InstallerBo installer, bool commitTransaction);

        /// <summary>
        /// Adds the specified installer using transaction.
        /// </summary>
        /// <param name="installer">The installer.</param>
        void Add(InstallerBo installer);

        /// <summary>
        /// Sets the specified installer using transaction.
        /// </summary>
        /// <param name="installer">The installer.</param>
        /// <param name="commitTransaction">Execute in commit mode the transaction</param>
        void Set(InstallerBo installer, bool commitTransaction);

        /// <summary>
        /// Sets the specified installer using transaction.
        /// </summary>
        /// <param name="installer">The installer.</param>
        void Set(InstallerBo installer);

        /// <summary>
        /// Finds all installer.
        /// </summary>
        /// <param name="commitTransaction">Execute in commit mode the transaction</param>
        /// <returns>
        /// A list of installer
        /// </returns>
        IList<InstallerBo> FindAll(bool commitTransaction);

        /// <summary>
        /// Finds all installer.
        /// </summary>
        /// <returns>
        /// A list of installer
        /// </returns>
        IList<InstallerBo> FindAll();

        /// <summary>
        /// Removes the specified installer using transaction.
        /// </summary>
        /// <param name="installer">The installer.</param>
        /// <param name="commitTransaction">Execute in commit mode the transaction</param>
        void Remove(InstallerBo installer, bool commitTransaction);

        /// <summary>
        /// Removes the specified installer using transaction.
        /// </summary>
        /// <param name="installer">The installer.</param>
        void Remove(InstallerBo installer);

        /// <summary>
        /// Finds the installer by ids.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <param name="commitTransaction">Execute in commit mode the transaction</param>
        /// <returns>
        /// A list of installer
        /// </returns>
        IList<InstallerBo> FindByIds(IList<Guid> ids, bool commitTransaction);

        /// <summary>
        /// Finds the installer by ids.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <returns>
        /// A list of installer
        /// </returns>
        IList<InstallerBo> FindByIds(IList<Guid> ids);

        #endregion Methodes
    }

    #endregion Interface
}
