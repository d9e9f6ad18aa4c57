namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract
{
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
    using System;
    using System.Collections.Generic;

    #region Interface

    /// <summary>
    /// IInstallationRContactService
    /// </summary>
    public interface IInstallationRContactService : IService
    {
        #region Methodes

        /// <summary>
        /// Adds the specified installation r contact using transaction.
        /// </summary>
        /// <param name="installationRContact">The installation r contact.</param>
        /// <param name="commitTransaction">Execute in commit mode the transaction</param>
        void Add(InstallationRContactBo installationRContact, bool commitTransaction);

        /// <summary>
        /// Adds the specified installation r contact using transaction.
        /// </summary>
        /// <param name="installationRContact">The installation r contact.</param>
        void Add(InstallationRContactBo installationRContact);

        /// <summary>
        /// Adds the specified client using transaction.
        /// </summary>
        /// <param name="clientBo">The client.</param>
        /// <param name="installationId">The installationId</param>
        void Add(ClientBo clientBo, Guid installationId);

        /// <summary>
        /// Adds the specified client using transaction.
        /// </summary>
        /// <param name="clientBo">The client.</param>
        /// <param name="installationId">The installationId</param>
        /// <param name="commitTransaction">Execute in commit mode the transaction</param>
        void Add(ClientBo clientBo, Guid installationId, bool commitTransaction);

        /// <summary>
        /// Finds all installation r contacts.
        /// </summary>
        /// <param name="commitTransaction">Execute in commit mode the transaction</param>
        /// <returns>
        /// A list of installation r contact
        /// </returns>
        IList<InstallationRContactBo> FindAll(bool commitTransaction);

        /// <summary>
        /// Finds all installation r contacts.
        /// </summary>
        /// <returns>
        /// A list of installation r contact
        /// </returns>
        IList<InstallationRContactBo> FindAll();

        /// <summary>
        /// Removes the specified installation r contact using transaction.
        /// </summary>
        /// <param name="installationRContact">The installation r contact.</param>
        /// <param name="commitTransaction">Execute in commit mode the transaction</param>
        void Remove(InstallationRContactBo installationRContact, bool commitTransaction);

        /// <summary>
        /// Removes the specified installation r contact using transaction.
        /// </summary>
        /// <param name="installationRContact">The installation r contact.</param>
        void Remove(InstallationRContactBo installationRContact);

        /// <summary>
        /// Removes the specified client using transaction.
        /// </summary>
        /// <param name="clientBo">The client.</param>
        /// <param name="withInstallations">with installations</param>
        void Remove(ClientBo clientBo, bool withInstallations);

        /// <summary>
        /// Removes the specified client using transaction.
        /// </summary>
        /// <param name="clientBo">The client.</param>
        /// <param name="withInstallations">with installations</param>
        /// <param name="commitTransaction">Execute in commit mode the transaction</param>
        void Remove(ClientBo clientBo, bool withInstallations, bool commitTransaction);

        /// <summary>
        /// Finds the installation r contacts by installation ids.
        /// </summary>
        /// <param name="installationIds">The installation ids.</param>
        /// <param name="commitTransaction">Execute in commit mode the transaction</param>
        /// <returns>
        /// A list of installation r contact
        /// </returns>
        IList<InstallationRContactBo> FindByInstallationIds(IList<Guid> installationIds, bool commitTransaction);

        /// <summary>
        /// Finds the installation r contacts by installation ids.
        /// </summary>
        /// <param name="installationIds">The installation ids.</param>
        /// <returns>
        /// A list of installation r contact
        /// </returns>
        IList<InstallationRContactBo> FindByInstallationIds(IList<Guid> installationIds);

        /// <summary>
        /// Finds the installation r contacts by client ids.
        /// </summary>
        /// <param name="clientIds">The client ids.</param>
        /// <param name="commitTransaction">Execute in commit mode the transaction</param>
        /// <returns>
        /// A list of installation r contact
        /// </returns>
        IList<InstallationRContactBo> FindByClientIds(IList<Guid> clientIds, bool commitTransaction);

        /// <summary>
        /// Finds the installation r contacts by client ids.
        /// </summary>
        /// <param name="clientIds">The client ids.</param>
        /// <returns>
        /// A list of installation r contact
        /// </returns>
        IList<InstallationRContactBo> FindByClientIds(IList<Guid> clientIds);

        #endregion
    }

    #endregion Interface
}
