// Stand-in for SQL Server Compact 4.0: System.Data.SqlServerCe.SqlCeException, the error the engine
// raises. Errors of the SQLite engine underneath are handed on as this type, the original kept as
// inner exception.
using System;
using System.Data.Common;
using System.Runtime.Serialization;

namespace System.Data.SqlServerCe
{
    [Serializable]
    public class SqlCeException : DbException
    {
        public SqlCeException(string message)
            : base(message)
        {
        }

        public SqlCeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected SqlCeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
