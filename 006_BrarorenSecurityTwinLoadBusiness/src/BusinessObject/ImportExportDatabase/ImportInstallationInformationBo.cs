using System;
using log4net;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase {

    /// <summary>
    /// Defines the ImportInstallationInformationBo class
    /// </summary>
    public class ImportInstallationInformationBo {

        #region Fields

        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase");

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the new installation client information
        /// </summary>
        public InstallationClientBo NewInstallationClient {
            get;
            private set;
        }

        /// <summary>
        /// Gets the new installation id
        /// </summary>
        public Guid NewInstallationId
        {
            // Never null-checked here, because the constructor rejects a null
            // NewInstallationClient. It still throws if that client's Installation is null.
            get
            {
                return NewInstallationClient.Installation.Id;
            }
        }

        /// <summary>
        /// Gets the new installation name
        /// </summary>
        public string NewInstallationName
        {
            get
            {
                return NewInstallationClient.Installation.Name;
            }
        }

        /// <summary>
        /// Gets true if the new client are associate, false otherwise
        /// </summary>
        public bool AssociateNewClient
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the old installation information
        /// </summary>
        public InstallationClientBo OldInstallationClient {
            get;
            private set;
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ImportInstallationInformationBo(InstallationClientBo newInstallationClient, bool associateNewClient, InstallationClientBo oldInstallationClient) {

            // Only the new pair is required; OldInstallationClient may be null.
            if (newInstallationClient == null) {
                string msg = this.GetType().Name + " - Constructor - The parameter 'newInstallationClient' is null.";
                m_Logger.Error(msg);
                throw new ArgumentNullException("newInstallationClient", "The parameter 'newInstallationClient' is null");
            }

            NewInstallationClient = newInstallationClient;
            AssociateNewClient = associateNewClient;
            OldInstallationClient = oldInstallationClient;
        }

        #endregion Constructor
    }
}
