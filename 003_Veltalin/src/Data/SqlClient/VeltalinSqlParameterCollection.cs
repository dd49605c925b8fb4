/*
 * Holds a command's parameters in an ordered list and exposes them by position or by name. Name
 * lookups go through IndexOf(String), which drops one leading ':' and compares names ignoring
 * case, so every name-based indexer, Contains, RemoveAt and GetParameter overload shares that
 * matching rule. A miss in an indexer surfaces as VeltalinSqlException wrapping the list's
 * ArgumentOutOfRangeException. The object-typed overloads cast their argument and throw
 * InvalidCastException for a non-null value that is not a VeltalinSqlParameter.
 */
namespace Veltalin.Data.SqlClient
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;

    [System.ComponentModel.Design.Serialization.DesignerSerializer(typeof(ParametersSerializer), typeof(CodeDomSerializer))]
    public sealed class VeltalinSqlParameterCollection : DbParameterCollection
    {
        /// <summary>
        /// The list keeps insertion order. Duplicate entries, by name or by reference, are allowed
        /// because Add checks neither.
        /// </summary>
        private List<VeltalinSqlParameter> m_Parameters;

        internal VeltalinSqlParameterCollection()
        {
            // The constructor is internal, so only code in this assembly can create a collection.
            m_Parameters = new List<VeltalinSqlParameter>();
        }

        public override int Count
        {
            get { return m_Parameters.Count; }
        }

        public new VeltalinSqlParameter this[int i]
        {
            // A position that is negative or at least Count is rethrown as VeltalinSqlException,
            // with the list's exception kept as the inner exception.
            get
            {
                try
                {
                    return m_Parameters[(int)i] as VeltalinSqlParameter;
                }
                catch (ArgumentOutOfRangeException exc)
                {
                    throw new VeltalinSqlException("Invalid Parameter Number", exc);
                }
            }
            set
            {
                try
                {
                    m_Parameters[i] = value as VeltalinSqlParameter;
                }
                catch (ArgumentOutOfRangeException exc)
                {
                    throw new VeltalinSqlException("Invalid Parameter Number", exc);
                }
            }
        }

        public new VeltalinSqlParameter this[String parameterName]
        {
            // An unknown name makes IndexOf return -1. Indexing the list with -1 throws
            // ArgumentOutOfRangeException, which becomes VeltalinSqlException "Invalid Parameter
            // Name". The setter therefore only replaces an existing parameter and never adds one.
            get
            {
                try
                {
                    return m_Parameters[IndexOf(parameterName)];
                }
                catch (ArgumentOutOfRangeException exc)
                {
                    throw new VeltalinSqlException("Invalid Parameter Name", exc);
                }
            }
            set
            {
                try
                {
                    m_Parameters[IndexOf(parameterName)] = value;
                }
                catch (ArgumentOutOfRangeException exc)
                {
                    throw new VeltalinSqlException("Invalid Parameter Name", exc);
                }
            }

        }

        public override bool IsFixedSize
        {
            // These four properties report the backing List<T>, so the collection is not
            // fixed-size, not read-only and not synchronized.
            get { return ((IList)m_Parameters).IsFixedSize; }
        }

        public override bool IsReadOnly
        {
            get { return ((IList)m_Parameters).IsReadOnly; }
        }

        public override bool IsSynchronized
        {
            get { return ((ICollection)m_Parameters).IsSynchronized; }
        }

        public override object SyncRoot
        {
            get { return ((ICollection)m_Parameters).SyncRoot; }
        }

        public override int Add(object value)
        {
            if (!(value is VeltalinSqlParameter))
                throw new InvalidCastException("The value passed is not a VeltalinSqlParameter.");

            // Returns the position that IndexOf finds after adding. If the same instance was
            // already present, that is its first position, not the new last one. For example,
            // adding p to [p, q] gives [p, q, p] and returns 0.
            return IndexOf(Add(value as VeltalinSqlParameter));
        }

        public VeltalinSqlParameter Add(VeltalinSqlParameter value)
        {
            // Holds SyncRoot only while appending, and returns the argument so callers can chain
            // calls.
            lock (SyncRoot)
            {
                m_Parameters.Add(value);
                return value;
            }
        }

        public VeltalinSqlParameter Add(String parameterName, Object value)
        {
            // Builds the parameter through the name-and-value constructor, so its type is inferred
            // and an unsupported value throws before anything is added.
            return Add(new VeltalinSqlParameter(parameterName, value));
        }

        public VeltalinSqlParameter Add(String parameterName, VeltalinSqlDbType dbType)
        {
            return Add(new VeltalinSqlParameter(parameterName, dbType));
        }

        public VeltalinSqlParameter Add(String parameterName, VeltalinSqlDbType dbType, Int32 size)
        {
            return Add(new VeltalinSqlParameter(parameterName, dbType, size));
        }

        public VeltalinSqlParameter Add(String parameterName, VeltalinSqlDbType dbType, Int32 size, String sourceColumn)
        {
            return Add(new VeltalinSqlParameter(parameterName, dbType, size, sourceColumn));
        }

        public void AddRange(VeltalinSqlParameter[] values)
        {
            // The cast to Array sends typed arrays through the same per-element loop.
            AddRange((Array)values);
        }

        public override void AddRange(Array values)
        {
            // Each element is cast to VeltalinSqlParameter, so an element of any other type throws
            // InvalidCastException partway through, leaving the earlier items added.
            foreach (VeltalinSqlParameter value in values)
                this.Add(value);
        }

        public override void Clear()
        {
            m_Parameters.Clear();
        }

        public bool Contains(VeltalinSqlParameter value)
        {
            return m_Parameters.Contains(value);
        }

        public override bool Contains(object value)
        {
            return m_Parameters.Contains((VeltalinSqlParameter)value);
        }

        public override bool Contains(string value)
        {
            // Matches by name with IndexOf's colon and case rules, so Contains(":ID") is true for
            // a parameter named "id".
            return (IndexOf(value) == -1 ? false : true);
        }

        public override IEnumerator GetEnumerator()
        {
            // Enumerates the live list. Adding or removing parameters during enumeration makes the
            // List enumerator throw InvalidOperationException.
            return (IEnumerator)m_Parameters.GetEnumerator();
        }

        protected override DbParameter GetParameter(String parameterName)
        {
            // Forwards to the typed name indexer, so a missing name throws VeltalinSqlException
            // instead of returning null.
            return this[parameterName];
        }

        protected override DbParameter GetParameter(int index)
        {
            return this[index];
        }

        public override void CopyTo(Array array, int index)
        {
            // Copies until either the list or the target array runs out, and does not throw for a
            // short array. For example, three parameters copied into a length-4 array at index 2
            // copy only the first two, into slots 2 and 3.
            for (int i = 0; i < m_Parameters.Count && (i + index) < array.Length; i++)
            {
                array.SetValue(m_Parameters[i], i + index);
            }
        }

        public int IndexOf(VeltalinSqlParameter value)
        {
            return m_Parameters.IndexOf(value);
        }

        public override int IndexOf(object value)
        {
            return m_Parameters.IndexOf((VeltalinSqlParameter)value);
        }

        public override int IndexOf(String value)
        {
            // Returns the first match, so when names are duplicated the later parameters cannot be
            // reached by name. Both sides are lowered with the current culture before comparing.
            if (value != null && value.Length > 0 && value[0] == ':')
                value = value.Remove(0, 1);

            for (int i = 0; i < m_Parameters.Count; i++)
            {
                if (((VeltalinSqlParameter)m_Parameters[i]).ParameterName.ToLower() == value.ToLower())
                    return i;
            }
            return -1;
        }

        public void Insert(int index, VeltalinSqlParameter value)
        {
            m_Parameters.Insert(index, value);
        }

        public override void Insert(int index, object value)
        {
            m_Parameters.Insert(index, (VeltalinSqlParameter)value);
        }

        public void Remove(VeltalinSqlParameter value)
        {
            m_Parameters.Remove(value);
        }

        public override void Remove(Object value)
        {
            m_Parameters.Remove((VeltalinSqlParameter)value);
        }

        public override void RemoveAt(int i)
        {
            m_Parameters.RemoveAt(i);
        }

        public override void RemoveAt(String parameterName)
        {
            // Unknown names are ignored, unlike RemoveAt(int), which lets the list's
            // ArgumentOutOfRangeException escape.
            int index = IndexOf(parameterName);
            if (index != -1)
                m_Parameters.RemoveAt(index);
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            // The explicit cast throws InvalidCastException for a DbParameter from another
            // provider before the indexer runs.
            this[index] = (VeltalinSqlParameter)value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            this[parameterName] = (VeltalinSqlParameter)value;
        }


    }


}
