// Stand-in for SQL Server Compact 4.0: System.Data.SqlServerCe.SqlCeParameter, a named value of a
// SqlCeCommand ("@name" in the command text). The value is turned into its SQLite form when the
// command runs (see StoreValues).
using System;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter : DbParameter, ICloneable
    {
        private DbType? m_DbType;
        private object m_Value;
        private string m_ParameterName = string.Empty;
        private string m_SourceColumn = string.Empty;
        private ParameterDirection m_Direction = ParameterDirection.Input;
        private DataRowVersion m_SourceVersion = DataRowVersion.Current;

        public SqlCeParameter()
        {
        }

        /// <summary>
        /// SQL Server Compact's SqlCeParameter also has constructors that take a value, a size or a
        /// source column, and a SqlDbType property. This stub has none of these, and keeps the
        /// SqlDbType given here only as the DbType it maps to.
        /// </summary>
        public SqlCeParameter(string parameterName, SqlDbType dbType)
        {
            ParameterName = parameterName;
            m_DbType = StoreValues.DbTypeOf(dbType);
        }

        public override DbType DbType
        {
            get { return m_DbType ?? StoreValues.DbTypeOf(m_Value); }
            set { m_DbType = value; }
        }

        public override void ResetDbType()
        {
            m_DbType = null;
        }

        public override ParameterDirection Direction
        {
            get { return m_Direction; }
            set
            {
                if (value != ParameterDirection.Input)
                {
                    throw new ArgumentException("SQL Server Compact supports input parameters only.");
                }
                m_Direction = value;
            }
        }

        public override bool IsNullable { get; set; }

        public override string ParameterName
        {
            get { return m_ParameterName; }
            set { m_ParameterName = value ?? string.Empty; }
        }

        public override int Size { get; set; }

        public override byte Precision { get; set; }

        public override byte Scale { get; set; }

        public override string SourceColumn
        {
            get { return m_SourceColumn; }
            set { m_SourceColumn = value ?? string.Empty; }
        }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion
        {
            get { return m_SourceVersion; }
            set { m_SourceVersion = value; }
        }

        public override object Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        /// <summary>The name as written in the command text, with its '@'.</summary>
        internal string SqlName
        {
            get { return NormalizeName(m_ParameterName); }
        }

        internal static string NormalizeName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }
            return (name[0] == '@' || name[0] == ':' || name[0] == '$') ? "@" + name.Substring(1) : "@" + name;
        }

        public SqlCeParameter Clone()
        {
            var clone = (SqlCeParameter)MemberwiseClone();
            var bytes = m_Value as byte[];
            if (bytes != null)
            {
                clone.m_Value = bytes.Clone();
            }
            return clone;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
