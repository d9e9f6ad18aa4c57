// Stand-in for SQL Server Compact 4.0: System.Data.SqlServerCe.SqlCeParameterCollection, the
// parameters of a SqlCeCommand. A name is found with or without its leading '@'.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<SqlCeParameter> m_Items = new List<SqlCeParameter>();

        internal SqlCeParameterCollection()
        {
        }

        internal IList<SqlCeParameter> Items
        {
            get { return m_Items; }
        }

        public new SqlCeParameter this[string parameterName]
        {
            get { return (SqlCeParameter)GetParameter(parameterName); }
        }

        public SqlCeParameter Add(SqlCeParameter value)
        {
            m_Items.Add(Check(value));
            return value;
        }

        /// <summary>
        /// SQL Server Compact also offers AddWithValue and Add overloads that take a size or a
        /// source column. This stub has only these two typed Add overloads.
        /// </summary>
        public SqlCeParameter Add(string parameterName, SqlDbType type)
        {
            return Add(new SqlCeParameter(parameterName, type));
        }

        public override int Add(object value)
        {
            m_Items.Add(Check(value));
            return m_Items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (var value in values)
            {
                Add(value);
            }
        }

        public override void Clear()
        {
            m_Items.Clear();
        }

        public override bool Contains(object value)
        {
            return m_Items.Contains(value as SqlCeParameter);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)m_Items).CopyTo(array, index);
        }

        public override int Count
        {
            get { return m_Items.Count; }
        }

        public override IEnumerator GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }

        protected override DbParameter GetParameter(int index)
        {
            return m_Items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            int index = IndexOf(parameterName);
            if (index < 0)
            {
                throw new IndexOutOfRangeException("No parameter named '" + parameterName + "' in the collection.");
            }
            return m_Items[index];
        }

        public override int IndexOf(object value)
        {
            return m_Items.IndexOf(value as SqlCeParameter);
        }

        public override int IndexOf(string parameterName)
        {
            string name = SqlCeParameter.NormalizeName(parameterName);
            for (int i = 0; i < m_Items.Count; i++)
            {
                if (string.Equals(m_Items[i].SqlName, name, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        public override void Insert(int index, object value)
        {
            m_Items.Insert(index, Check(value));
        }

        public override bool IsFixedSize
        {
            get { return false; }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override bool IsSynchronized
        {
            get { return false; }
        }

        public override void Remove(object value)
        {
            m_Items.Remove(value as SqlCeParameter);
        }

        public override void RemoveAt(int index)
        {
            m_Items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            m_Items.RemoveAt(IndexOf(parameterName));
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            m_Items[index] = Check(value);
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            int index = IndexOf(parameterName);
            if (index < 0)
            {
                throw new IndexOutOfRangeException("No parameter named '" + parameterName + "' in the collection.");
            }
            m_Items[index] = Check(value);
        }

        public override object SyncRoot
        {
            get { return ((ICollection)m_Items).SyncRoot; }
        }

        private static SqlCeParameter Check(object value)
        {
            var parameter = value as SqlCeParameter;
            if (parameter == null)
            {
                throw new InvalidCastException("The collection holds SqlCeParameter objects only.");
            }
            return parameter;
        }
    }
}
