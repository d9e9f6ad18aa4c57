// Stand-in for SQL Server Compact 4.0: System.Data.SqlServerCe.SqlCeConnection. The .sdf file named
// by "Data Source=...sdf[;Password=...]" is an SQLite database file, opened through Mono.Data.Sqlite.
// |DataDirectory| is replaced as SQL CE does (AppDomain "DataDirectory", else the application base),
// and on Unix the Windows '\' separators of a path are read as '/'. Other SQL CE keywords (Temp file
// directory, Max buffer size, ...) tune the SQL CE engine only and are accepted and ignored; so is
// Password, since the SQLite library has no encryption (the file is kept unencrypted).
using System;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        private static readonly byte[] s_SqliteHeader = System.Text.Encoding.ASCII.GetBytes("SQLite format 3\0");

        private string m_ConnectionString = string.Empty;
        private string m_DataSource = string.Empty;
        private ConnectionState m_State = ConnectionState.Closed;
        private SqliteConnection m_Inner;

        public SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return m_ConnectionString; }
            set
            {
                if (m_State != ConnectionState.Closed)
                {
                    throw new InvalidOperationException("The connection string cannot be changed while the connection is open.");
                }
                m_ConnectionString = value ?? string.Empty;
                m_DataSource = ParseDataSource(m_ConnectionString);
            }
        }

        public override string Database
        {
            get { return m_DataSource; }
        }

        public override string DataSource
        {
            get { return m_DataSource; }
        }

        public override string ServerVersion
        {
            // A fixed version string here, while SQL Server Compact reports the full version of
            // its engine.
            get { return "4.0.0.0"; }
        }

        public override ConnectionState State
        {
            get { return m_State; }
        }

        public override int ConnectionTimeout
        {
            get { return 0; }
        }

        protected override DbProviderFactory DbProviderFactory
        {
            get { return SqlCeProviderFactory.Instance; }
        }

        /// <summary>The SQLite connection doing the work while this one is open.</summary>
        internal SqliteConnection Inner
        {
            get { return m_Inner; }
        }

        /// <summary>The transaction begun on this connection and not yet ended.</summary>
        internal SqlCeTransaction ActiveTransaction { get; set; }

        public override void Open()
        {
            if (m_State == ConnectionState.Open)
            {
                throw new InvalidOperationException("The connection is already open.");
            }
            if (string.IsNullOrEmpty(m_DataSource))
            {
                throw new ArgumentException("The connection string names no Data Source.");
            }
            if (!File.Exists(m_DataSource))
            {
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + m_DataSource + " ]");
            }
            CheckFileFormat(m_DataSource);
            OpenInner();
        }

        /// <summary>Creates the database file and opens the connection on it.</summary>
        internal void CreateAndOpen()
        {
            if (File.Exists(m_DataSource))
            {
                throw new SqlCeException("The database file already exists. [ Data Source = " + m_DataSource + " ]");
            }
            string directory = Path.GetDirectoryName(Path.GetFullPath(m_DataSource));
            if (!Directory.Exists(directory))
            {
                throw new SqlCeException("The path of the database file is not valid. [ Data Source = " + m_DataSource + " ]");
            }
            SqliteConnection.CreateFile(m_DataSource);
            OpenInner();
        }

        private void OpenInner()
        {
            var builder = new SqliteConnectionStringBuilder();
            builder.DataSource = m_DataSource;
            builder.Version = 3;
            builder.Enlist = false;
            var inner = new SqliteConnection(builder.ToString());
            try
            {
                inner.Open();
                using (var pragma = inner.CreateCommand())
                {
                    // SQL CE enforces the foreign keys of its tables; SQLite does so only when asked.
                    pragma.CommandText = "PRAGMA foreign_keys = ON";
                    pragma.ExecuteNonQuery();
                }
            }
            catch (SqliteException exception)
            {
                inner.Dispose();
                if (exception.ErrorCode == SQLiteErrorCode.NotADatabase)
                {
                    throw new SqlCeInvalidDatabaseFormatException("The database file is not a valid database file. [ Data Source = " + m_DataSource + " ]", exception);
                }
                throw new SqlCeException(exception.Message, exception);
            }
            m_Inner = inner;
            m_State = ConnectionState.Open;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        public override void Close()
        {
            if (m_State == ConnectionState.Closed)
            {
                return;
            }
            if (ActiveTransaction != null)
            {
                ActiveTransaction.Abandon();
            }
            m_Inner.Dispose();
            m_Inner = null;
            m_State = ConnectionState.Closed;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        public new SqlCeTransaction BeginTransaction()
        {
            return (SqlCeTransaction)BeginDbTransaction(IsolationLevel.Unspecified);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (m_State != ConnectionState.Open)
            {
                throw new InvalidOperationException("BeginTransaction requires an open connection.");
            }
            if (ActiveTransaction != null)
            {
                throw new InvalidOperationException("The connection already has a transaction in progress; SQL CE does not nest them.");
            }
            // SQLite gives every transaction serializable isolation, the strongest SQL CE offers.
            var level = isolationLevel == IsolationLevel.Unspecified ? IsolationLevel.ReadCommitted : isolationLevel;
            var transaction = new SqlCeTransaction(this, m_Inner.BeginTransaction(), level);
            ActiveTransaction = transaction;
            return transaction;
        }

        public new SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(string.Empty, this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("SQL Server Compact has one database per file: open another connection.");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }

        /// <summary>Reads the file path out of a SQL CE connection string.</summary>
        internal static string ParseDataSource(string connectionString)
        {
            var builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            object value;
            if (!builder.TryGetValue("Data Source", out value) && !builder.TryGetValue("DataSource", out value))
            {
                return string.Empty;
            }
            var path = Convert.ToString(value).Trim();
            if (path.StartsWith("|DataDirectory|", StringComparison.OrdinalIgnoreCase))
            {
                var directory = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
                if (string.IsNullOrEmpty(directory))
                {
                    directory = AppDomain.CurrentDomain.BaseDirectory;
                }
                path = Path.Combine(directory, path.Substring("|DataDirectory|".Length).TrimStart('\\', '/'));
            }
            if (Path.DirectorySeparatorChar == '/')
            {
                path = path.Replace('\\', '/');
            }
            return path;
        }

        /// <summary>Tells an SQLite file from any other; an empty file is an empty SQLite database.</summary>
        internal static void CheckFileFormat(string path)
        {
            var header = new byte[s_SqliteHeader.Length];
            int read;
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                read = stream.Read(header, 0, header.Length);
                if (read == 0)
                {
                    return;
                }
            }
            for (int i = 0; i < header.Length; i++)
            {
                if (read < header.Length || header[i] != s_SqliteHeader[i])
                {
                    throw new SqlCeInvalidDatabaseFormatException("The database file is not a valid database file or was made by another engine version. [ Data Source = " + path + " ]");
                }
            }
        }
    }
}
