// Stand-in for SQL Server Compact 4.0: System.Data.SqlServerCe.SqlCeCommand, an SQL statement run on
// a SqlCeConnection (inside its transaction, if one is open). The text goes to SQLite as it stands;
// parameter values are bound in their SQLite form (see StoreValues). Commands built by the Entity
// Framework provider also carry the CLR types of their result columns, so values read back come in
// the types the model expects.
using System;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand, ICloneable
    {
        private string m_CommandText = string.Empty;
        private int m_CommandTimeout = 30;
        private CommandType m_CommandType = CommandType.Text;
        private SqlCeConnection m_Connection;
        private SqlCeTransaction m_Transaction;
        private SqlCeParameterCollection m_Parameters = new SqlCeParameterCollection();

        public SqlCeCommand()
        {
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            m_Connection = connection;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction)
        {
            CommandText = commandText;
            m_Connection = connection;
            m_Transaction = transaction;
        }

        /// <summary>CLR types of the result columns, in order, when the command's creator knows them.</summary>
        internal Type[] ColumnTypes { get; set; }

        public override string CommandText
        {
            get { return m_CommandText; }
            set { m_CommandText = value ?? string.Empty; }
        }

        public override int CommandTimeout
        {
            get { return m_CommandTimeout; }
            set { m_CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return m_CommandType; }
            set
            {
                // Only CommandType.Text is accepted here; any other value throws
                // ArgumentException, while SQL Server Compact also accepts TableDirect.
                if (value != CommandType.Text)
                {
                    throw new ArgumentException("This SQL Server Compact runs text commands only.");
                }
                m_CommandType = value;
            }
        }

        protected override DbConnection DbConnection
        {
            get { return m_Connection; }
            set { m_Connection = (SqlCeConnection)value; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return m_Transaction; }
            set { m_Transaction = (SqlCeTransaction)value; }
        }

        public new SqlCeParameterCollection Parameters
        {
            get { return m_Parameters; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return m_Parameters; }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new SqlCeParameter CreateParameter()
        {
            return new SqlCeParameter();
        }

        protected override DbParameter CreateDbParameter()
        {
            return CreateParameter();
        }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
            // Prepare only checks the connection and transaction here and compiles nothing, while
            // SQL Server Compact prepares the statement on the data source.
            CheckConnection("Prepare");
        }

        public override int ExecuteNonQuery()
        {
            using (var inner = CreateInner("ExecuteNonQuery"))
            {
                try
                {
                    return inner.ExecuteNonQuery();
                }
                catch (SqliteException exception)
                {
                    throw new SqlCeException(exception.Message, exception);
                }
            }
        }

        public override object ExecuteScalar()
        {
            using (var inner = CreateInner("ExecuteScalar"))
            {
                try
                {
                    var value = inner.ExecuteScalar();
                    if (ColumnTypes != null && ColumnTypes.Length > 0)
                    {
                        value = StoreValues.FromStore(value, ColumnTypes[0]);
                    }
                    return value;
                }
                catch (SqliteException exception)
                {
                    throw new SqlCeException(exception.Message, exception);
                }
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            var inner = CreateInner("ExecuteReader");
            try
            {
                // The SQLite reader reads rows in any order and keeps the connection to itself:
                // closing the connection is done by SqlCeDataReader.
                var innerBehavior = behavior & ~(CommandBehavior.CloseConnection | CommandBehavior.SequentialAccess);
                var reader = inner.ExecuteReader(innerBehavior);
                return new SqlCeDataReader(inner, reader, ColumnTypes,
                                           (behavior & CommandBehavior.CloseConnection) != 0 ? m_Connection : null);
            }
            catch (SqliteException exception)
            {
                inner.Dispose();
                throw new SqlCeException(exception.Message, exception);
            }
        }

        private void CheckConnection(string method)
        {
            if (m_Connection == null || m_Connection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException(method + " requires an open and available Connection.");
            }
            if (m_Transaction != null && m_Transaction.Inner == null)
            {
                throw new InvalidOperationException("The transaction of the command has already been committed or rolled back.");
            }
            if (m_Transaction != null && m_Transaction.Connection != m_Connection)
            {
                throw new InvalidOperationException("The transaction of the command belongs to another connection.");
            }
        }

        private SqliteCommand CreateInner(string method)
        {
            CheckConnection(method);
            var inner = m_Connection.Inner.CreateCommand();
            inner.CommandText = m_CommandText;
            inner.CommandTimeout = m_CommandTimeout;
            // SQLite runs every statement of the connection in its open transaction.
            var transaction = m_Connection.ActiveTransaction;
            if (transaction != null)
            {
                inner.Transaction = transaction.Inner;
            }
            foreach (var parameter in m_Parameters.Items)
            {
                inner.Parameters.Add(new SqliteParameter(parameter.SqlName, StoreValues.ToStore(parameter.Value)));
            }
            return inner;
        }

        public SqlCeCommand Clone()
        {
            var clone = new SqlCeCommand(m_CommandText, m_Connection, m_Transaction);
            clone.m_CommandTimeout = m_CommandTimeout;
            clone.UpdatedRowSource = UpdatedRowSource;
            clone.DesignTimeVisible = DesignTimeVisible;
            clone.ColumnTypes = ColumnTypes;
            foreach (var parameter in m_Parameters.Items)
            {
                clone.m_Parameters.Add(parameter.Clone());
            }
            return clone;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
