/*
 * Keeps a SQL Server Compact database file in step with a versioned script catalogue. It reads the
 * stored BaseVersion from the PARAMETERSOFT table, then applies or undoes the SQL statements that
 * an XML file lists for each version, after checking that file against an XSD. Each public entry
 * point first builds the connection string from the DataSource setting. Then, under a lock on the
 * instance, it checks the files, reads the current version and seeds a PARAMETERSOFT row when none
 * exists. Each version's statements commit in one transaction together with the new BaseVersion,
 * so the stored version moves one step at a time. The cached connection opens lazily on first use
 * and is closed on Dispose.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Schema;

using Microsoft.Practices.Prism.Logging;

using Braroren.Security.TwinLoad.Core.Services.Exception;
using Braroren.Security.TwinLoad.Data.DAO;
using Braroren.Security.TwinLoad.Data.DAO.DataObject;


namespace Braroren.Security.TwinLoad.Core.Services.Data
{
    /// <summary>
    /// Holds one cached connection and the parsed version list between calls. The public methods do
    /// their work after the connection string under a lock on the instance, so two calls do not use
    /// these fields at the same time.
    /// </summary>
    public class DatabaseUpdateService : IDatabaseUpdateService, IDisposable
    {
        #region Private constants

        /// <summary>
        /// Joined to the application startup folder only in GetDatabaseConfigurationSettings; the
        /// other methods open whatever path the DataSource setting holds.
        /// </summary>
        private const string DATABASE_FILENAME = "Database.sdf";
        /// <summary>
        /// A relative path, so File.Exists and XmlDocument.Load resolve it against the process's
        /// current directory, not the startup folder used for the database file.
        /// </summary>
        private const string DATABASE_UPDATE_FILENAME = "UPDATE_DATABASE.xml";
        private const string DATABASE_UPDATE_SCHEMA_FILENAME = "UPDATE_DATABASE.xsd";

        /// <summary>
        /// Written into every connection string as the Max buffer size value.
        /// </summary>
        private const int CONNECTIONSTRING_MAXBUFFERSIZE = 2048;

        #endregion

        #region Private fields

        private readonly ILoggerFacade m_LoggerService;
        private readonly IParameterSoftDAO m_ParameterSoftDAO;

        /// <summary>
        /// Rebuilt by each public method from its DataSource setting before any connection is
        /// created. CreateDatabaseConnection reads it, so a connection cached earlier keeps its old
        /// path until it is closed or broken.
        /// </summary>
        private string m_DatabaseConnectionString;
        /// <summary>
        /// Backing field for SqlCeConnectionInstance; null until the first query runs.
        /// </summary>
        private SqlCeConnection m_SqlConnectionInstance;
        /// <summary>
        /// Stored as the catalog version of a newly seeded PARAMETERSOFT row.
        /// </summary>
        private readonly Version m_CatalogCurrentVersion = new Version("13.13.0.0");
        /// <summary>
        /// Returned by GetDatabaseVersion when PARAMETERSOFT has no row, and the only current
        /// version for which CreateDatabaseParameterSoft seeds a row. It is also the version stored
        /// after the last remaining rollback.
        /// </summary>
        private readonly Version m_DatabaseFirstVersion = new Version("1.0.0.0");
        /// <summary>
        /// Base version written when CreateBaseVersionParameterForDeprecatedDatabase seeds a row.
        /// </summary>
        private readonly Version m_DatabaseDeprecatedVersion = new Version("2.0.0.0");
        /// <summary>
        /// Version last read from or written to the file. The update and rollback loops compare
        /// each script version against it and advance it after each commit.
        /// </summary>
        private Version m_DatabaseFileCurrentVersion;
        /// <summary>
        /// Pairs of version id and script element, in document order after loading;
        /// UpdateDatabaseVersion replaces the list with its reversed copy.
        /// </summary>
        private IList<Tuple<Version, XmlNode>> m_DatabaseVersions = new List<Tuple<Version, XmlNode>>();
        /// <summary>
        /// Set by Dispose(bool) so that later calls do nothing.
        /// </summary>
        private bool m_Disposed;

        #endregion

        #region Private properties

        /// <summary>
        /// Returns the cached connection, or disposes a closed or broken one and opens a new one
        /// through CreateDatabaseConnection. A connection in any other state is reused as is, so
        /// every command in one call shares it.
        /// </summary>
        private SqlCeConnection SqlCeConnectionInstance
        {
            get
            {
                if ((m_SqlConnectionInstance == null ) ||
                    (m_SqlConnectionInstance.State == global::System.Data.ConnectionState.Closed ) ||
                    (m_SqlConnectionInstance.State == global::System.Data.ConnectionState.Broken))
                {
                    if (m_SqlConnectionInstance != null) { m_SqlConnectionInstance.Dispose(); }
                    m_SqlConnectionInstance = this.CreateDatabaseConnection();
                }

                return m_SqlConnectionInstance;
            }
        }

        private IList<Tuple<Version, XmlNode>> DatabaseVersions
        {
            get { return m_DatabaseVersions; }
            set { m_DatabaseVersions = value; }
        }
        #endregion

        #region Public constructor
        public DatabaseUpdateService(ILoggerFacade loggerService,
                                     IParameterSoftDAO parameterSoftDAO)
        {
            // The logger is checked first because later argument failures are logged through it;
            // this failure cannot be logged.
            if (loggerService == null)
            {
                throw new ArgumentNullException("loggerService", "The parameter 'loggerService' is null");
            }
            m_LoggerService = loggerService;

            if (parameterSoftDAO == null)
            {
                string errorMessage = this.GetType().Name + " - Constructor DatabaseUpdateService - The parameter 'parameterSoftDAO' is null.";
                m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("parameterSoftDAO", "The parameter 'parameterSoftDAO' is null");
            }
            m_ParameterSoftDAO = parameterSoftDAO;
        }

        #endregion

        #region Public methods

        public void CreateBaseVersionParameterForDeprecatedDatabase(IDictionary<string, string> configurationSettings)
        {
            if (configurationSettings == null)
            {
                string errorMessage = this.GetType().Name + " - Method CreateBaseVersionParameterForDeprecatedDatabase - The parameter 'configurationSettings' is null.";
                m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("configurationSettings", "The parameter 'configurationSettings' is null");
            }

            // The setting is read with the indexer, so a dictionary without a DataSource key
            // throws KeyNotFoundException here, before any file check.
            m_DatabaseConnectionString = string.Format("Data Source='{0}'; Temp file directory = '{1}'; Max buffer size = {2}",
                                                        configurationSettings["DataSource"],
                                                        Path.GetTempPath(),
                                                        CONNECTIONSTRING_MAXBUFFERSIZE);
            // Serializes the version work with the other public methods and with
            // CloseDatabaseConnection, which share the cached connection and the version fields.
            lock (this)
            {
                if (!File.Exists(configurationSettings["DataSource"]))
                {
                    string errorMessage = this.GetType().Name + " - Method CreateBaseVersionParameterForDeprecatedDatabase - The database file does not exist.";
                    m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                    throw new DatabaseUpdateServiceException(errorMessage);
                }

                m_DatabaseFileCurrentVersion = this.GetDatabaseVersion();
                this.CreateDatabaseParameterSoft(m_DatabaseDeprecatedVersion, m_CatalogCurrentVersion);
            }
        }

        /// <summary>
        /// Get the database configuration settings
        /// </summary>
        /// <returns>The database configuration settings</returns>
        public IDictionary<string, string> GetDatabaseConfigurationSettings()
        {
            // Only the DataSource key is set, and it is the one key the other public methods read.
            var configurationSettings = new Dictionary<string, string>();
            configurationSettings.Add("DataSource",
                                      string.Format("{0}\\{1}",
                                                    global::System.Windows.Forms.Application.StartupPath,
                                                    DATABASE_FILENAME));
            return configurationSettings;
        }

        /// <summary>
        /// Method to rollback the database version.
        /// </summary>
        /// <param name="configurationSettings">The collection of configuration settings.</param>
        /// <param name="rollbackVersion">The version to rollback.</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="configurationSettings"/> is <see langword="null"/>.</exception>
        /// <exception cref="DatabaseUpdateServiceException">Thrown when a pre-condition is not valid.</exception>
        public void RollbackDatabaseVersion(IDictionary<string, string> configurationSettings, Version rollbackVersion)
        {
            if (configurationSettings == null)
            {
                string errorMessage = this.GetType().Name + " - Method RollbackDatabaseVersion - The parameter 'configurationSettings' is null.";
                m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("configurationSettings", "The parameter 'configurationSettings' is null");
            }

            m_DatabaseConnectionString = string.Format("Data Source='{0}'; Temp file directory = '{1}'; Max buffer size = {2}",
                                                       configurationSettings["DataSource"],
                                                       Path.GetTempPath(),
                                                       CONNECTIONSTRING_MAXBUFFERSIZE);
            lock (this)
            {
                // Check if database exists
                if (!File.Exists(configurationSettings["DataSource"]))
                {
                    string errorMessage = this.GetType().Name + " - Method RollbackDatabaseVersion - The database file does not exist.";
                    m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                    throw new DatabaseUpdateServiceException(errorMessage);
                }

                // Check if UPDATE_DATABASE files exist
                if (!File.Exists(DATABASE_UPDATE_FILENAME) || !File.Exists(DATABASE_UPDATE_SCHEMA_FILENAME))
                {
                    string errorMessage = this.GetType().Name + " - Method RollbackDatabaseVersion - The database update file does not exist.";
                    m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                    throw new DatabaseUpdateServiceException(errorMessage);
                }

                // Get the current version
                m_DatabaseFileCurrentVersion = this.GetDatabaseVersion();
                // Seeds the version row of an empty table before any rollback, so the BaseVersion
                // UPDATE statements below have a row to change.
                this.CreateDatabaseParameterSoft(m_DatabaseFirstVersion, m_CatalogCurrentVersion);

                // Load UPDATE_DATABASE file
                var xmlDocument = new XmlDocument();
                // A malformed file throws from Load here; that exception is not wrapped in
                // DatabaseUpdateServiceException.
                xmlDocument.Load(DATABASE_UPDATE_FILENAME);

                // Add schema
                xmlDocument.Schemas.Add("urn:DatabaseScriptsSchema", DATABASE_UPDATE_SCHEMA_FILENAME);
                // Error events make the handler throw out of Validate, while warnings are only
                // logged; the validity state is still checked afterwards.
                xmlDocument.Validate(Schemas_ValidationEventHandler);

                if (xmlDocument.SchemaInfo.Validity == XmlSchemaValidity.Invalid)
                {
                    string errorMessage = this.GetType().Name + " - Method RollbackDatabaseVersion - The database update file has an invalid XML schema.";
                    m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                    throw new DatabaseUpdateServiceException(errorMessage);
                }

                // Rollback the database version      
                SqlCeTransaction transaction = null;
                // Only the first DatabaseScripts element is used. When there is none, the method
                // returns without running scripts and without an error.
                var databaseScriptsNode = xmlDocument.GetElementsByTagName("DatabaseScripts").Item(0);
                if (databaseScriptsNode != null)
                {
                    // Cleared because the list is a field and may still hold the entries, or the
                    // reversed order, of an earlier call.
                    this.DatabaseVersions.Clear();

                    // Add versions to the collections
                    foreach (var node in databaseScriptsNode.ChildNodes.OfType<XmlNode>())
                    {
                        // Non-element children such as whitespace or comments have no attribute
                        // collection and are skipped. Each element's id attribute is parsed as a
                        // Version.
                        if (node.Attributes != null)
                        {
                            var dataBaseVersion = new Tuple<Version, XmlNode>(new Version(node.Attributes.GetNamedItem("id").Value), node);
                            this.DatabaseVersions.Add(dataBaseVersion);
                        }
                    }

                    // Select the versions from the rollback version onwards
                    var databaseVersionsToRollback = this.DatabaseVersions.Where(dataBaseVersion => rollbackVersion <= dataBaseVersion.Item1).ToList();

                    try
                    {
                        foreach (var databaseVersion in databaseVersionsToRollback)
                        {
                            // A version is undone only when its script element ends with a
                            // Rollback child and its id equals the current version. Example, with
                            // versions listed 3.0, 2.5, 2.0, current 3.0 and rollbackVersion 2.5:
                            // 3.0 runs and the current version becomes 2.5. Then 2.5 matches and
                            // runs, leaving 2.0, so the requested version is itself undone.
                            if ((databaseVersion.Item2.LastChild.Name == "Rollback") && (databaseVersion.Item1 == m_DatabaseFileCurrentVersion))
                            {
                                // Each version gets its own transaction, so versions undone
                                // earlier in the loop stay committed if a later one fails.
                                transaction = SqlCeConnectionInstance.BeginTransaction();
                                foreach (var rollbackNode in databaseVersion.Item2.LastChild.ChildNodes.OfType<XmlNode>())
                                {
                                    // Each element's text is run as one SQL statement; text and
                                    // comment children are skipped.
                                    if (rollbackNode.NodeType == XmlNodeType.Element)
                                    {
                                        using (var cmd = new SqlCeCommand(rollbackNode.InnerText, SqlCeConnectionInstance, transaction))
                                        {
                                            m_LoggerService.Log(this.GetType().Name + " - Method RollbackDatabaseVersion - SQL Request: " + rollbackNode.InnerText, Category.Info, Priority.Medium);
                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                }
                                // Removing the entry makes the next remaining entry the candidate
                                // for the new base version.
                                this.DatabaseVersions.Remove(databaseVersion);

                                // Get the new database version
                                Version newDatabaseVersion;
                                // The new version is the first entry left in document order, which
                                // lists versions newest first, or the first version when none is left.
                                if (this.DatabaseVersions.Count > 0)
                                {
                                    newDatabaseVersion = this.DatabaseVersions[0].Item1;
                                }
                                else
                                {
                                    newDatabaseVersion = m_DatabaseFirstVersion;
                                }

                                // The UPDATE has no WHERE clause, so it sets BaseVersion on every
                                // PARAMETERSOFT row, inside the same transaction as the scripts.
                                using (var commandUpdateParameterSoft = new SqlCeCommand("UPDATE PARAMETERSOFT SET BaseVersion = @newVersion", SqlCeConnectionInstance, transaction))
                                {
                                    commandUpdateParameterSoft.Parameters.Add("@newVersion", global::System.Data.SqlDbType.NVarChar);
                                    // The parameter is declared and the command prepared before
                                    // its value is assigned.
                                    commandUpdateParameterSoft.Prepare();
                                    commandUpdateParameterSoft.Parameters["@newVersion"].Value = newDatabaseVersion.ToString();
                                    commandUpdateParameterSoft.ExecuteNonQuery();
                                }

                                transaction.Commit();
                                // Advanced only after the commit, so the next pass of the loop
                                // compares against the version now stored in the file.
                                m_DatabaseFileCurrentVersion = newDatabaseVersion;
                                m_LoggerService.Log(this.GetType().Name + " - Method RollbackDatabaseVersion - New database version: " + newDatabaseVersion, Category.Info, Priority.Medium);
                            }
                        }
                    }
                    catch (global::System.Exception exception)
                    {
                        // Error to perform the rollback
                        if (transaction != null) { transaction.Rollback(); }
                        // The caught exception is kept as the inner exception of the one thrown.
                        string errorMessage = this.GetType().Name + " - Method RollbackDatabaseVersion - A database version rollback exception happened.";
                        m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                        throw new DatabaseUpdateServiceException(errorMessage, exception);
                    }
                }
            }
        }

        /// <summary>
        /// Update the database version.
        /// </summary>
        /// <param name="configurationSettings">The collection of configuration settings.</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="configurationSettings"/> is <see langword="null"/>.</exception>
        /// <exception cref="DatabaseUpdateServiceException">Thrown when a pre-condition is not valid.</exception>
        public void UpdateDatabaseVersion(IDictionary<string, string> configurationSettings)
        {
            if (configurationSettings == null)
            {
                string errorMessage = this.GetType().Name + " - Method UpdateDatabaseVersion - The parameter 'configurationSettings' is null.";
                m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("configurationSettings", "The parameter 'configurationSettings' is null");
            }

            m_DatabaseConnectionString = string.Format("Data Source='{0}'; Temp file directory = '{1}'; Max buffer size = {2}",
                                                        configurationSettings["DataSource"],
                                                        Path.GetTempPath(),
                                                        CONNECTIONSTRING_MAXBUFFERSIZE);
            lock (this)
            {
                // Check if database exists
                if (!File.Exists(configurationSettings["DataSource"]))
                {
                    string errorMessage = this.GetType().Name + " - Method UpdateDatabaseVersion - The database file does not exist.";
                    m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                    throw new DatabaseUpdateServiceException(errorMessage);
                }

                // Check if UPDATE_DATABASE files exist
                if (!File.Exists(DATABASE_UPDATE_FILENAME) || !File.Exists(DATABASE_UPDATE_SCHEMA_FILENAME))
                {
                    string errorMessage = this.GetType().Name + " - Method UpdateDatabaseVersion - The database update file does not exist.";
                    m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                    throw new DatabaseUpdateServiceException(errorMessage);
                }

                // Get the current version
                m_DatabaseFileCurrentVersion = this.GetDatabaseVersion();
                this.CreateDatabaseParameterSoft(m_DatabaseFirstVersion, m_CatalogCurrentVersion);

                // Load UPDATE_DATABASE file
                var xmlDocument = new XmlDocument();
                xmlDocument.Load(DATABASE_UPDATE_FILENAME);

                // Add schema
                xmlDocument.Schemas.Add("urn:DatabaseScriptsSchema", DATABASE_UPDATE_SCHEMA_FILENAME);
                xmlDocument.Validate(Schemas_ValidationEventHandler);

                if (xmlDocument.SchemaInfo.Validity == XmlSchemaValidity.Invalid)
                {
                    string errorMessage = this.GetType().Name + " - Method UpdateDatabaseVersion - The database update file has an invalid XML schema.";
                    m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                    throw new DatabaseUpdateServiceException(errorMessage);
                }

                // Update the database version                      
                SqlCeTransaction transaction = null;
                var databaseScriptsNode = xmlDocument.GetElementsByTagName("DatabaseScripts").Item(0);
                if (databaseScriptsNode != null)
                {
                    this.DatabaseVersions.Clear();

                    // Add versions to the collections
                    foreach (var node in databaseScriptsNode.ChildNodes.OfType<XmlNode>())
                    {
                        if (node.Attributes != null)
                        {
                            var dataBaseVersion = new Tuple<Version, XmlNode>(new Version(node.Attributes.GetNamedItem("id").Value), node);
                            this.DatabaseVersions.Add(dataBaseVersion);
                        }
                    }
                    // Reversal turns the newest-first document order into oldest first, so
                    // versions apply in ascending order. Example, listed 3.0, 2.5, 2.0 with the
                    // file at 2.0: the list becomes 2.0, 2.5, 3.0. 2.0 is skipped as not newer,
                    // then 2.5 and 3.0 run in turn. The reversed list stays in the field.
                    this.DatabaseVersions = this.DatabaseVersions.Reverse().ToList();

                    try
                    {
                        foreach (var databaseVersion in this.DatabaseVersions)
                        {
                            // A version runs only when its script element starts with an Update
                            // child and its id is newer than the version reached so far. Versions
                            // already applied are skipped, so a repeated call with no new versions
                            // changes nothing.
                            if ((databaseVersion.Item2.FirstChild.Name == "Update") && (databaseVersion.Item1 > m_DatabaseFileCurrentVersion))
                            {
                                // One transaction per version. If a later version fails, the
                                // versions committed before it stay applied, and the stored
                                // BaseVersion names the last one that succeeded.
                                transaction = SqlCeConnectionInstance.BeginTransaction();
                                foreach (var updateNode in databaseVersion.Item2.FirstChild.ChildNodes.OfType<XmlNode>())
                                {
                                    if (updateNode.NodeType == XmlNodeType.Element)
                                    {
                                        using (var cmd = new SqlCeCommand(updateNode.InnerText, SqlCeConnectionInstance, transaction))
                                        {
                                            m_LoggerService.Log(this.GetType().Name + " - Method UpdateDatabaseVersion - SQL Request: " + updateNode.InnerText, Category.Info, Priority.Medium);
                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                }

                                using (var commandUpdateParameterSoft = new SqlCeCommand("UPDATE PARAMETERSOFT SET BaseVersion = @newVersion", SqlCeConnectionInstance, transaction))
                                {
                                    commandUpdateParameterSoft.Parameters.Add("@newVersion", global::System.Data.SqlDbType.NVarChar);
                                    commandUpdateParameterSoft.Prepare();
                                    // The stored version is the script's id, so after the commit
                                    // the file and m_DatabaseFileCurrentVersion agree.
                                    commandUpdateParameterSoft.Parameters["@newVersion"].Value = databaseVersion.Item1.ToString();
                                    commandUpdateParameterSoft.ExecuteNonQuery();
                                }

                                transaction.Commit();
                                m_DatabaseFileCurrentVersion = databaseVersion.Item1;
                                m_LoggerService.Log(this.GetType().Name + " - Method UpdateDatabaseVersion - New database version: " + databaseVersion.Item1, Category.Info, Priority.Medium);
                            }
                        }
                    }
                    catch (global::System.Exception exception)
                    {
                        // Error to perform the update 
                        if (transaction != null) { transaction.Rollback(); }
                        string errorMessage = this.GetType().Name + " - Method UpdateDatabaseVersion - A database version update exception happened.";
                        m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                        throw new DatabaseUpdateServiceException(errorMessage, exception);
                    }
                }
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Create the initial database parameter soft.
        /// </summary>
        /// <param name="baseVersion">The database base version.</param>
        /// <param name="catalogVersion">The current catalog version.</param>
        private void CreateDatabaseParameterSoft(Version baseVersion, Version catalogVersion)
        {
            if ((m_DatabaseFileCurrentVersion == m_DatabaseFirstVersion) && (m_ParameterSoftDAO.FindAll().Count == 0))
            {
                // Works through the DAO's own context, not through the cached connection used by
                // the rest of this class.
                m_ParameterSoftDAO.Context.Open();
                m_ParameterSoftDAO.Context.BeginTransaction();

                // Guid.Empty and two empty strings are passed for the remaining constructor
                // arguments of the new row.
                m_ParameterSoftDAO.Insert(new ParameterSoftDO(Guid.Empty, baseVersion.ToString(), catalogVersion.ToString(), string.Empty, string.Empty));

                m_ParameterSoftDAO.Context.CommitTransaction();
                m_ParameterSoftDAO.Context.Close();
            }
        }

        /// <summary>
        /// Get the current database version.
        /// </summary>
        /// <returns>The database version of the database file.</returns>
        /// <exception cref="DatabaseUpdateServiceException">Thrown when an exception occurs to retreive the database version.</exception>
        private Version GetDatabaseVersion()
        {
            using (var cmd = new SqlCeCommand("SELECT BaseVersion FROM PARAMETERSOFT", this.SqlCeConnectionInstance))
            {
                // Each expected failure type below is logged and wrapped in
                // DatabaseUpdateServiceException; other exception types pass through unchanged.
                try
                {
                    var databaseVersion = cmd.ExecuteScalar();
                    return databaseVersion != null ? new Version(databaseVersion.ToString()) : m_DatabaseFirstVersion;
                }
                catch (InvalidCastException exception)
                {
                    string errorMessage = this.GetType().Name + " - Method GetDatabaseVersion - An invalid cast exception occurs: " + exception.Message;
                    m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                    throw new DatabaseUpdateServiceException(errorMessage, exception);
                }
                catch (SqlCeException exception)
                {
                    string errorMessage = this.GetType().Name + " - Method GetDatabaseVersion - An SQL exception occurs: " + exception.Message;
                    m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                    throw new DatabaseUpdateServiceException(errorMessage, exception);
                }
                catch (InvalidOperationException exception)
                {
                    string errorMessage = this.GetType().Name + " - Method GetDatabaseVersion - An invalid operation exception occurs: " + exception.Message;
                    m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                    throw new DatabaseUpdateServiceException(errorMessage, exception);
                }
                catch (IOException exception)
                {
                    string errorMessage = this.GetType().Name + " - Method GetDatabaseVersion - An IO exception occurs: " + exception.Message;
                    m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                    throw new DatabaseUpdateServiceException(errorMessage, exception);
                }
            }
        }

        /// <summary>
        /// Opens a connection to the file named in m_DatabaseConnectionString, shrinking the file
        /// first. When an invalid database format is reported, it upgrades the file to the engine's
        /// format, shrinks it again and retries the open once. A second failure, or any other SQL
        /// error, is logged and wrapped in DatabaseUpdateServiceException.
        /// </summary>
        private SqlCeConnection CreateDatabaseConnection()
        {
            // The engine is used only for Shrink and Upgrade on the same file the connection
            // opens.
            var engine = new SqlCeEngine(m_DatabaseConnectionString);
            SqlCeConnection sqlConnection;

            try
            {
                sqlConnection = new SqlCeConnection(m_DatabaseConnectionString);
                // Shrink runs before Open, while this method holds no open connection to the file.
                // An invalid-format error from either Shrink or Open sends control to the upgrade
                // branch.
                engine.Shrink();
                sqlConnection.Open();
            }
            catch (SqlCeInvalidDatabaseFormatException)
            {
                engine.Upgrade();
                engine.Shrink();

                try
                {
                    sqlConnection = new SqlCeConnection(m_DatabaseConnectionString);
                    sqlConnection.Open();
                }
                catch (SqlCeInvalidDatabaseFormatException exception)
                {
                    string errorMessage = this.GetType().Name + " - Method CreateDatabaseConnection - An SQL invalid database format exception occurs: " + exception.Message;
                    m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                    throw new DatabaseUpdateServiceException(errorMessage, exception);
                }
                catch (SqlCeException exception)
                {
                    string errorMessage = this.GetType().Name + " - Method CreateDatabaseConnection - An SQL exception occurs: " + exception.Message;
                    m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                    throw new DatabaseUpdateServiceException(errorMessage, exception);
                }
            }
            catch (SqlCeException exception)
            {
                string errorMessage = this.GetType().Name + " - Method CreateDatabaseConnection - An SQL exception occurs: " + exception.Message;
                m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new DatabaseUpdateServiceException(errorMessage, exception);
            }

            return sqlConnection;
        }

        /// <summary>
        /// Closes but does not dispose the cached connection. A later read of
        /// SqlCeConnectionInstance sees the Closed state, disposes it and opens a fresh connection.
        /// The lock keeps this from running while a public method holds the instance lock.
        /// </summary>
        private void CloseDatabaseConnection()
        {
            // Close database connection
            try
            {
                lock (this)
                {
                    if (m_SqlConnectionInstance != null)
                    {
                        m_SqlConnectionInstance.Close();
                    }
                }
            }
            catch (SqlCeException exception)
            {
                string errorMessage = this.GetType().Name + " - Method CloseDatabaseConnection - An SQL exception occurs: " + exception.Message;
                m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new DatabaseUpdateServiceException(errorMessage, exception);
            }
        }

        /// <summary>
        /// Handler for XmlDocument.Validate. Warnings are logged at Warn level and validation
        /// continues. Errors are logged and thrown, which ends Validate and leaves the calling
        /// public method through this exception.
        /// </summary>
        private void Schemas_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            if (e.Severity == XmlSeverityType.Warning)
            {
                string warningMessage = this.GetType().Name + " - Method Schemas_ValidationEventHandler - The database update file has an invalid XML schema - " + e.Message;
                m_LoggerService.Log(warningMessage, Category.Warn, Priority.Medium);
            }
            else if (e.Severity == XmlSeverityType.Error)
            {
                string errorMessage = this.GetType().Name + " - Method Schemas_ValidationEventHandler - The database update file has an invalid XML schema - " + e.Message;
                m_LoggerService.Log(errorMessage, Category.Exception, Priority.Medium);
                throw new DatabaseUpdateServiceException(errorMessage);
            }
        }
        #endregion

        #region IDisposable implementation
        /// <inheritdoc />
        public void Dispose()
        {
            // Runs the managed cleanup through Dispose(true) and then stops the runtime from
            // calling a finalizer for this object.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><see langword="true" /> to release both managed and unmanaged resources; <see langword="false" /> to release only unmanaged resources.</param>
        private void Dispose(bool disposing)
        {
            // Only the first call closes the connection, and only when disposing is true. The flag
            // is set either way, so any later call does nothing.
            if (!m_Disposed)
            {
                if (disposing)
                {
                    this.CloseDatabaseConnection();
                }
            }
            m_Disposed = true;
        }
        #endregion
    }
}
