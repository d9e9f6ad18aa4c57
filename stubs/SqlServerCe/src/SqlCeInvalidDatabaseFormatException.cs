// Stand-in for SQL Server Compact 4.0: System.Data.SqlServerCe.SqlCeInvalidDatabaseFormatException,
// raised when the database file is not in the format the engine reads (here: not an SQLite file).
using System;
using System.Runtime.Serialization;

namespace System.Data.SqlServerCe
{
    [Serializable]
    public class SqlCeInvalidDatabaseFormatException : SqlCeException
    {
        public SqlCeInvalidDatabaseFormatException(string message)
            : base(message)
        {
        }

        public SqlCeInvalidDatabaseFormatException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected SqlCeInvalidDatabaseFormatException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
