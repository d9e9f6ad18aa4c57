namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract
{
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using System;
    using System.Collections.Generic;

    #region Interface

    /// <summary>
    /// IInstallationService
    /// </summary>
    public interface IInstallationService : IService
    {
        #region Proprietes

        /// <summary>
        /// Gets the current installation.
        /// </summary>
        /// <value>
        /// The current installation.
        /// </value>
        InstallationBo CurrentInstallation
        {
            // Only a getter is declared, so callers read the current installation but cannot
            // replace it here; nothing in this contract says which installation that is or when it
            // changes.
            get;
        }

        #endregion Proprietes

        #region Methodes

        /// <summary>
        /// Adds the specified installation using transaction.
        /// </summary>
        /// <param name="installation">The installation.</param>
        /// <param name="commitTransaction">Execute in commit mode the transaction</param>
        void Add(InstallationBo installation, bool commitTransaction);

        /// <summary>
        /// Adds the specified installation using transaction.
        /// </summary>
        /// <param name="installation">The installation.</param>
        void Add(InstallationBo installation);

        /// <summary>
        /// Finds all installations.
        /// </summary>
        /// <param name="commitTransaction">Execute in commit mode the transaction</param>
        /// <returns>
        /// A list of installation
        /// </returns>
        IList<InstallationBo> FindAll(bool commitTransaction);

        /// <summary>
        /// Finds all installations.
        /// </summary>
        /// <returns>
        /// A list of installation
        /// </returns>
        IList<InstallationBo> FindAll();

        /// <summary>
        /// Removes the specified installation using transaction.
        /// </summary>
        /// <param name="installation">The installation.</param>
        /// <param name="commitTransaction">Execute in commit mode the transaction</param>
        void Remove(InstallationBo installation, bool commitTransaction);

        /// <summary>
        /// Removes the specified installation using transaction.
        /// </summary>
        /// <param name="installation">The installation.</param>
        void Remove(InstallationBo installation);

        /// <summary>
        /// Sets the specified installation using transaction.
        /// </summary>
        /// <param name="installation">The installation.</param>
        /// <param name="commitTransaction">Execute in commit mode the transaction</param>
        void Set(InstallationBo installation, bool commitTransaction);

        /// <summary>
        /// Sets the specified installation using transaction.
        /// </summary>
        /// <param name="installation">The installation.</param>
        void Set(InstallationBo installation);

        /// <summary>
        /// Finds the installations by ids.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <param name="commitTransaction">Execute in commit mode the transaction</param>
        /// <returns>
        /// A list of installation
        /// </returns>
        IList<InstallationBo> FindByIds(IList<Guid> ids, bool commitTransaction);

        /// <summary>
        /// Finds the installations by ids.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <returns>
        /// A list of installation
        /// </returns>
        IList<InstallationBo> FindByIds(IList<Guid> ids);

        /// <summary>
        /// Finds the installations by partial serial numbers.
        /// </summary>
        /// <param name="partialSerialNumbers">The partial serial numbers.</param>
        /// <param name="commitTransaction">Execute in commit mode the transaction</param>
        /// <returns>
        /// A list of installation
        /// </returns>
        IList<InstallationBo> FindByPartialLocalSerialNumbers(IList<string> partialSerialNumbers, bool commitTransaction);

        /// <summary>
        /// Finds the installations by partial serial numbers.
        /// </summary>
        /// <param name="partialSerialNumbers">The partial serial numbers.</param>
        /// <returns>
        /// A list of installation
        /// </returns>
        IList<InstallationBo> FindByPartialLocalSerialNumbers(IList<string> partialSerialNumbers);

        /// <summary>
        /// Finds the installations by serial numbers.
        /// </summary>
        /// <param name="localSerialNumbers">The local serial numbers.</param>
        /// <param name="commitTransaction">Execute in commit mode the transaction</param>
        /// <returns>
        /// A list of installation
        /// </returns>
        IList<InstallationBo> FindByLocalSerialNumbers(IList<string> localSerialNumbers, bool commitTransaction);

        /// <summary>
        /// Finds the installations by serial numbers.
        /// </summary>
        /// <param name="localSerialNumbers">The local serial numbers.</param>
        /// <returns>
        /// A list of installation
        /// </returns>
        IList<InstallationBo> FindByLocalSerialNumbers(IList<string> localSerialNumbers);

        /// <summary>
        /// Check if the access code is valid
        /// </summary>
        /// <param name="accessCode">The access code</param>
        /// <returns>True if access code is valid, otherwise false.</returns>
        bool IsValidAccessCode(string accessCode);

        /// <summary>
        /// Changes the installation's name.
        /// </summary>
        /// <param name="installation">The installation.</param>
        /// <param name="newName">The new name.</param>
        /// <returns>
        /// Return true if success
        /// </returns>
        bool ChangeName(InstallationBo installation, string newName);

        /// <summary>
        /// Changes the installation's reminder note.
        /// </summary>
        /// <param name="installation">The installation.</param>
        /// <param name="reminderNote">The new reminder note.</param>
        /// <param name="reminderDate">The new reminder date.</param>
        /// <returns>
        /// Return true if success
        /// </returns>
        bool ChangeReminder(InstallationBo installation, string reminderNote, DateTime? reminderDate);

        #endregion
    }

    #endregion Interface
}
