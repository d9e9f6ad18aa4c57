using System;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Core.Services.Data
{
    /// <summary>
    /// Manages the version recorded in the database; implementations hold resources, so callers
    /// must dispose them.
    /// </summary>
    public interface IDatabaseUpdateService : IDisposable
    {
        /// <summary>
        /// Creates the base version parameter for deprecated database.
        /// </summary>
        /// <param name="configurationSettings">The configuration settings.</param>
        void CreateBaseVersionParameterForDeprecatedDatabase(IDictionary<string, string> configurationSettings);

        /// <summary>
        /// Gets the database configuration settings.
        /// </summary>
        /// <returns></returns>
        IDictionary<string, string> GetDatabaseConfigurationSettings();

        /// <summary>
        /// Rollbacks the database version.
        /// </summary>
        /// <param name="configurationSettings">The configuration settings.</param>
        /// <param name="rollbackVersion">The rollback version.</param>
        void RollbackDatabaseVersion(IDictionary<string, string> configurationSettings, Version rollbackVersion);

        /// <summary>
        /// Updates the database version.
        /// </summary>
        /// <param name="configurationSettings">The configuration settings.</param>
        void UpdateDatabaseVersion(IDictionary<string, string> configurationSettings);
    }
}
