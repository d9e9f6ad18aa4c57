// Stand-in for SQL Server Compact 4.0: System.Data.SqlServerCe.SqlCeDataReader, the rows of a
// SqlCeCommand read from SQLite. The typed getters turn the SQLite forms back into CLR values (see
// StoreValues); where the command knows its column types, GetValue returns values of those types.
using System;
using System.Collections;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Unlike SQL Server Compact's SqlCeDataReader, this stub has no SqlTypes getters such as
    /// GetSqlString or GetSqlInt32 and no Seek, so values come only through the CLR-typed getters
    /// and GetValue.
    /// </summary>
    public sealed class SqlCeDataReader : DbDataReader
    {
        private readonly SqliteCommand m_Command;
        private readonly SqliteDataReader m_Reader;
        private readonly SqlCeConnection m_ConnectionToClose;
        private Type[] m_ColumnTypes;
        private bool m_Closed;

        internal SqlCeDataReader(SqliteCommand command, SqliteDataReader reader, Type[] columnTypes, SqlCeConnection connectionToClose)
        {
            m_Command = command;
            m_Reader = reader;
            m_ColumnTypes = columnTypes;
            m_ConnectionToClose = connectionToClose;
        }

        private Type ColumnType(int ordinal)
        {
            return (m_ColumnTypes != null && ordinal < m_ColumnTypes.Length) ? m_ColumnTypes[ordinal] : null;
        }

        private object Raw(int ordinal)
        {
            try
            {
                return m_Reader.GetValue(ordinal);
            }
            catch (SqliteException exception)
            {
                throw new SqlCeException(exception.Message, exception);
            }
        }

        private T Get<T>(int ordinal)
        {
            var raw = Raw(ordinal);
            if (raw is DBNull)
            {
                throw new InvalidCastException("The column " + GetName(ordinal) + " holds NULL.");
            }
            return (T)StoreValues.FromStore(raw, typeof(T));
        }

        public override object this[int ordinal]
        {
            get { return GetValue(ordinal); }
        }

        public override object this[string name]
        {
            get { return GetValue(GetOrdinal(name)); }
        }

        public override int Depth
        {
            get { return 0; }
        }

        public override int FieldCount
        {
            get { return m_Reader.FieldCount; }
        }

        public override bool HasRows
        {
            get { return m_Reader.HasRows; }
        }

        public override bool IsClosed
        {
            get { return m_Closed; }
        }

        public override int RecordsAffected
        {
            get { return m_Reader.RecordsAffected; }
        }

        public override bool GetBoolean(int ordinal)
        {
            return Get<bool>(ordinal);
        }

        public override byte GetByte(int ordinal)
        {
            return Get<byte>(ordinal);
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            var bytes = Get<byte[]>(ordinal);
            if (buffer == null)
            {
                return bytes.Length;
            }
            long count = Math.Max(0, Math.Min(length, bytes.Length - dataOffset));
            Array.Copy(bytes, dataOffset, buffer, bufferOffset, count);
            return count;
        }

        public override char GetChar(int ordinal)
        {
            return Get<string>(ordinal)[0];
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            var text = Get<string>(ordinal);
            if (buffer == null)
            {
                return text.Length;
            }
            long count = Math.Max(0, Math.Min(length, text.Length - dataOffset));
            text.CopyTo((int)dataOffset, buffer, bufferOffset, (int)count);
            return count;
        }

        public override string GetDataTypeName(int ordinal)
        {
            return m_Reader.GetDataTypeName(ordinal);
        }

        public override DateTime GetDateTime(int ordinal)
        {
            return Get<DateTime>(ordinal);
        }

        public override decimal GetDecimal(int ordinal)
        {
            return Get<decimal>(ordinal);
        }

        public override double GetDouble(int ordinal)
        {
            return Get<double>(ordinal);
        }

        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }

        public override Type GetFieldType(int ordinal)
        {
            return ColumnType(ordinal) ?? m_Reader.GetFieldType(ordinal);
        }

        public override float GetFloat(int ordinal)
        {
            return Get<float>(ordinal);
        }

        public override Guid GetGuid(int ordinal)
        {
            return Get<Guid>(ordinal);
        }

        public override short GetInt16(int ordinal)
        {
            return Get<short>(ordinal);
        }

        public override int GetInt32(int ordinal)
        {
            return Get<int>(ordinal);
        }

        public override long GetInt64(int ordinal)
        {
            return Get<long>(ordinal);
        }

        public override string GetName(int ordinal)
        {
            return m_Reader.GetName(ordinal);
        }

        public override int GetOrdinal(string name)
        {
            return m_Reader.GetOrdinal(name);
        }

        public override string GetString(int ordinal)
        {
            return Get<string>(ordinal);
        }

        public override object GetValue(int ordinal)
        {
            var raw = Raw(ordinal);
            var type = ColumnType(ordinal);
            return (type == null || raw is DBNull) ? raw : StoreValues.FromStore(raw, type);
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
            {
                values[i] = GetValue(i);
            }
            return count;
        }

        public override bool IsDBNull(int ordinal)
        {
            return m_Reader.IsDBNull(ordinal);
        }

        public override bool NextResult()
        {
            // The column types a command knows are those of its first result.
            m_ColumnTypes = null;
            try
            {
                return m_Reader.NextResult();
            }
            catch (SqliteException exception)
            {
                throw new SqlCeException(exception.Message, exception);
            }
        }

        public override bool Read()
        {
            try
            {
                return m_Reader.Read();
            }
            catch (SqliteException exception)
            {
                throw new SqlCeException(exception.Message, exception);
            }
        }

        public override void Close()
        {
            if (m_Closed)
            {
                return;
            }
            m_Closed = true;
            m_Reader.Dispose();
            m_Command.Dispose();
            if (m_ConnectionToClose != null)
            {
                m_ConnectionToClose.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }
    }
}
