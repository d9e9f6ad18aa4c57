using System;
using System.Collections.Generic;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using log4net;

namespace Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase {

    /// <summary>
    /// Defines the ImportInstallationsFileInformationBo class
    /// </summary>
    public class ImportInstallationsFileInformationBo {

        #region Fields

        protected static readonly ILog m_Logger = LogManager.GetLogger("Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject.ImportExportDatabase");

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the installer profile
        /// </summary>
        public InstallerBo InstallerProfile {
            get;
            private set;
        }

        /// <summary>
        /// Gets the list of installations
        /// </summary>
        public IList<InstallationClientBo> Installations
        {
            get;
            private set;
        }

        public string Filename { get; set; }

        public string Protection { get; set; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="filename">The xml file name (.tlv1)</param>
        /// <param name="protection">An empty string if no protection. The user password if a password is required.</param>
        public ImportInstallationsFileInformationBo(InstallerBo installerProfile,
                                                    IList<InstallationClientBo> installations,
                                                    string filename,
                                                    string protection) {

            // The installation list is required and is logged before the throw. The installer
            // profile, file name and protection are not checked.
            if (installations == null) {
                string msg = this.GetType().Name + " - Constructor - The parameter 'installations' is null.";
                m_Logger.Error(msg);
                throw new ArgumentNullException("installations", "The parameter 'installations' is null");
            }

            InstallerProfile = installerProfile;
            // The list is kept by reference, so any later change the caller makes to it shows
            // through this object.
            Installations = installations;
            Filename = filename;
            Protection = protection;
        }

        #endregion Constructor
    }
}
