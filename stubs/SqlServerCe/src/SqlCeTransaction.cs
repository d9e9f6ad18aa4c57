// Stand-in for SQL Server Compact 4.0: System.Data.SqlServerCe.SqlCeTransaction, a local transaction
// on one SqlCeConnection, carried by an SQLite transaction. Commands of the connection run in it.
using System;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection m_Connection;
        private readonly IsolationLevel m_IsolationLevel;
        private SqliteTransaction m_Inner;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner, IsolationLevel isolationLevel)
        {
            m_Connection = connection;
            m_Inner = inner;
            m_IsolationLevel = isolationLevel;
        }

        public new SqlCeConnection Connection
        {
            get { return m_Connection; }
        }

        protected override DbConnection DbConnection
        {
            get { return m_Connection; }
        }

        public override IsolationLevel IsolationLevel
        {
            get { return m_IsolationLevel; }
        }

        internal SqliteTransaction Inner
        {
            get { return m_Inner; }
        }

        /// <summary>
        /// Only the parameterless Commit exists in this stub, while SQL Server Compact's
        /// SqlCeTransaction also has Commit(CommitMode) to choose deferred or immediate flushing to
        /// the file.
        /// </summary>
        public override void Commit()
        {
            CheckActive();
            try
            {
                m_Inner.Commit();
            }
            catch (SqliteException exception)
            {
                throw new SqlCeException(exception.Message, exception);
            }
            finally
            {
                End();
            }
        }

        public override void Rollback()
        {
            CheckActive();
            try
            {
                m_Inner.Rollback();
            }
            catch (SqliteException exception)
            {
                throw new SqlCeException(exception.Message, exception);
            }
            finally
            {
                End();
            }
        }

        /// <summary>Called when the connection closes under an open transaction: it is rolled back.</summary>
        internal void Abandon()
        {
            if (m_Inner != null)
            {
                try
                {
                    m_Inner.Rollback();
                }
                catch (SqliteException)
                {
                    // The connection is closing; SQLite rolls back on close in any case.
                }
                End();
            }
        }

        private void CheckActive()
        {
            if (m_Inner == null)
            {
                throw new InvalidOperationException("The transaction has already been committed or rolled back.");
            }
        }

        private void End()
        {
            if (m_Inner != null)
            {
                m_Inner.Dispose();
                m_Inner = null;
            }
            if (m_Connection.ActiveTransaction == this)
            {
                m_Connection.ActiveTransaction = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_Inner != null)
            {
                Abandon();
            }
            base.Dispose(disposing);
        }
    }
}
