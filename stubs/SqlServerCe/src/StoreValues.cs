// Stand-in for SQL Server Compact 4.0 (System.Data.SqlServerCe): how values are kept in the SQLite
// file that plays the part of the .sdf database. One representation per type, used both when a
// parameter is bound and when a column is read back:
//   Guid     -> TEXT, lower-case 'D' form (xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx)
//   DateTime -> TEXT 'yyyy-MM-dd HH:mm:ss.fff' (the precision of the SQL CE datetime type)
//   bool     -> INTEGER 0 / 1;  byte, short, int, long -> INTEGER
//   float, double, decimal -> REAL;  string -> TEXT;  byte[] -> BLOB
using System;
using System.Globalization;

namespace System.Data.SqlServerCe
{
    internal static class StoreValues
    {
        internal const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss.fff";

        private static readonly string[] s_DateTimeFormats =
        {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd",
            "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.FFFFFFFK"
        };

        /// <summary>Turns a value given to a parameter into the value SQLite stores.</summary>
        internal static object ToStore(object value)
        {
            if (value == null || value is DBNull)
            {
                return DBNull.Value;
            }
            if (value is Guid)
            {
                // The Guid is kept as 36-character lower-case text, so comparisons and ORDER BY on
                // such a column in SQL follow string order; SQL Server Compact stores a
                // uniqueidentifier as a 16-byte value.
                return ((Guid)value).ToString("D");
            }
            if (value is DateTime)
            {
                // The fff pattern cuts the time down to whole milliseconds, so 10:00:00.0049 is
                // stored as .004; the SQL CE datetime type rounds to steps of .000, .003 and .007
                // seconds and would keep .003.
                return ((DateTime)value).ToString(DateTimeFormat, CultureInfo.InvariantCulture);
            }
            if (value is bool)
            {
                return ((bool)value) ? 1L : 0L;
            }
            if (value is Enum)
            {
                return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            }
            if (value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint)
            {
                return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            }
            if (value is float || value is decimal)
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            if (value is char)
            {
                return value.ToString();
            }
            if (value is ulong)
            {
                return unchecked((long)(ulong)value);
            }
            return value;
        }

        /// <summary>Turns a value read from SQLite into the CLR type the caller expects.</summary>
        internal static object FromStore(object raw, Type type)
        {
            if (raw == null || raw is DBNull || type == null)
            {
                return raw ?? DBNull.Value;
            }
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsInstanceOfType(raw))
            {
                return raw;
            }
            if (type == typeof(Guid))
            {
                var text = raw as string;
                if (text != null)
                {
                    return Guid.Parse(text);
                }
                var bytes = raw as byte[];
                if (bytes != null && bytes.Length == 16)
                {
                    return new Guid(bytes);
                }
            }
            else if (type == typeof(DateTime))
            {
                var text = raw as string;
                if (text != null)
                {
                    return DateTime.ParseExact(text, s_DateTimeFormats, CultureInfo.InvariantCulture, DateTimeStyles.None);
                }
            }
            else if (type == typeof(bool))
            {
                var text = raw as string;
                if (text != null)
                {
                    return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
                }
                return Convert.ToInt64(raw, CultureInfo.InvariantCulture) != 0;
            }
            else if (type == typeof(string))
            {
                if (raw is Guid)
                {
                    return ((Guid)raw).ToString("D");
                }
                if (raw is DateTime)
                {
                    return ((DateTime)raw).ToString(DateTimeFormat, CultureInfo.InvariantCulture);
                }
                if (raw is bool)
                {
                    return ((bool)raw) ? "1" : "0";
                }
                var bytes = raw as byte[];
                if (bytes != null)
                {
                    return System.Text.Encoding.UTF8.GetString(bytes);
                }
                return Convert.ToString(raw, CultureInfo.InvariantCulture);
            }
            else if (type == typeof(byte[]))
            {
                var text = raw as string;
                if (text != null)
                {
                    return System.Text.Encoding.UTF8.GetBytes(text);
                }
                if (raw is Guid)
                {
                    return ((Guid)raw).ToByteArray();
                }
            }
            if (raw is bool)
            {
                raw = ((bool)raw) ? 1L : 0L;
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, Convert.ToInt64(raw, CultureInfo.InvariantCulture));
            }
            return Convert.ChangeType(raw, type, CultureInfo.InvariantCulture);
        }

        /// <summary>The DbType a CLR value is bound as.</summary>
        internal static DbType DbTypeOf(object value)
        {
            if (value == null || value is DBNull) return DbType.Object;
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Boolean: return DbType.Boolean;
                case TypeCode.Byte: return DbType.Byte;
                case TypeCode.SByte: return DbType.SByte;
                case TypeCode.Int16: return DbType.Int16;
                case TypeCode.UInt16: return DbType.UInt16;
                case TypeCode.Int32: return DbType.Int32;
                case TypeCode.UInt32: return DbType.UInt32;
                case TypeCode.Int64: return DbType.Int64;
                case TypeCode.UInt64: return DbType.UInt64;
                case TypeCode.Single: return DbType.Single;
                case TypeCode.Double: return DbType.Double;
                case TypeCode.Decimal: return DbType.Decimal;
                case TypeCode.DateTime: return DbType.DateTime;
                case TypeCode.String: return DbType.String;
                case TypeCode.Char: return DbType.StringFixedLength;
            }
            if (value is Guid) return DbType.Guid;
            if (value is byte[]) return DbType.Binary;
            return DbType.Object;
        }

        /// <summary>Maps the SQL CE type names of SqlDbType onto DbType.</summary>
        internal static DbType DbTypeOf(SqlDbType sqlDbType)
        {
            switch (sqlDbType)
            {
                case SqlDbType.BigInt: return DbType.Int64;
                case SqlDbType.Binary:
                case SqlDbType.VarBinary:
                case SqlDbType.Image:
                case SqlDbType.Timestamp: return DbType.Binary;
                case SqlDbType.Bit: return DbType.Boolean;
                case SqlDbType.DateTime:
                case SqlDbType.SmallDateTime: return DbType.DateTime;
                case SqlDbType.Decimal: return DbType.Decimal;
                case SqlDbType.Money:
                case SqlDbType.SmallMoney: return DbType.Currency;
                case SqlDbType.Float: return DbType.Double;
                case SqlDbType.Real: return DbType.Single;
                case SqlDbType.Int: return DbType.Int32;
                case SqlDbType.SmallInt: return DbType.Int16;
                case SqlDbType.TinyInt: return DbType.Byte;
                case SqlDbType.UniqueIdentifier: return DbType.Guid;
                case SqlDbType.NChar:
                case SqlDbType.Char: return DbType.StringFixedLength;
                default: return DbType.String;
            }
        }
    }
}
