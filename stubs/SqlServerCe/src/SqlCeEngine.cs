// Stand-in for SQL Server Compact 4.0: System.Data.SqlServerCe.SqlCeEngine, the maintenance of a
// database file. CreateDatabase makes an empty SQLite file, Shrink reclaims the free pages of the SQLite file (VACUUM). Upgrade brings a file to
// the format of this engine: an SQLite file already has it, any other file cannot be read.
using System;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeEngine
    {
        public SqlCeEngine(string connectionString)
        {
            LocalConnectionString = connectionString;
        }

        public string LocalConnectionString { get; set; }

        /// <summary>Creates an empty database file at the connection string's Data Source.</summary>
        public void CreateDatabase()
        {
            using (var connection = new SqlCeConnection(LocalConnectionString))
            {
                connection.CreateAndOpen();
            }
        }

        public void Shrink()
        {
            using (var connection = new SqlCeConnection(LocalConnectionString))
            {
                connection.Open();
                using (var command = new SqlCeCommand("VACUUM", connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        public void Upgrade()
        {
            var path = SqlCeConnection.ParseDataSource(LocalConnectionString);
            if (!System.IO.File.Exists(path))
            {
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + path + " ]");
            }
            try
            {
                SqlCeConnection.CheckFileFormat(path);
            }
            catch (SqlCeInvalidDatabaseFormatException exception)
            {
                throw new SqlCeException("The database file is in no format this engine can upgrade. [ Data Source = " + path + " ]", exception);
            }
        }
    }
}
