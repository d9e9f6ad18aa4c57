/*
 * Pairs one installation with one client so they can be passed around as a single value. Both are
 * set once by the constructor and are read-only to outside code.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject {

    /// <summary>
    /// Defines the InstallationClientBo class
    /// </summary>
    public class InstallationClientBo {

        #region Properties

        /// <summary>
        /// Gets the installation
        /// </summary>
        public InstallationBo Installation {
            get;
            private set;
        }

        /// <summary>
        /// Gets the client
        /// </summary>
        public ClientBo Client {
            get;
            private set;
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Neither argument is checked, so either property may be null and callers must handle
        /// that.
        /// </summary>
        public InstallationClientBo(InstallationBo installation, ClientBo client) {
            Installation = installation;
            Client = client;
        }

        #endregion
    }
}
