/*
 * Keeps an ordered list of VeltalinSqlError entries that callers can read, count, copy and
 * enumerate, while only internal Add overloads fill it. It is backed by a synchronized ArrayList,
 * so each single call such as Add or Count takes the wrapper's lock.
 */
using System;
using System.Collections;

namespace Veltalin.Data.SqlClient
{
    /// <summary>
    /// .NET Data Provider - VeltalinSqlErrorCollection Class
    /// </summary>
    [Serializable]
    public sealed class VeltalinSqlErrorCollection : System.Collections.ICollection
    {
        private ArrayList errors;
        
        public VeltalinSqlError this [int index] 
        {
            get 
            {
                // Entries are stored as object, so the cast restores the type; a bad index throws
                // ArgumentOutOfRangeException from ArrayList.
                return (VeltalinSqlError)errors[index];
            }
        }
        
        internal VeltalinSqlErrorCollection()
	    {
            errors = ArrayList.Synchronized(new ArrayList());
	    }

        #region IEnumerable methods
        public int Count 
        {
            get { return errors.Count; }
        }

        bool System.Collections.ICollection.IsSynchronized 
        {
            get { return errors.IsSynchronized; }
        }

        object System.Collections.ICollection.SyncRoot 
        {
            get { return errors.SyncRoot; }
        }

        public void CopyTo(Array array, int index) 
        {
            errors.CopyTo(array, index);
        }

        /// <summary>
        /// Being explicit, this enumerator yields object, which is why
        /// VeltalinSqlInfoMessageEventArgs declares the error type in its foreach.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return errors.GetEnumerator();
        }
        #endregion

        // Internal to add errors
        internal VeltalinSqlError Add(VeltalinSqlError error)
        {
            errors.Add(error);
            return error;
        }

        /// <summary>
        /// VeltalinSqlException uses this overload, passing -999 as the number when the inner
        /// exception is not an FcSqlException.
        /// </summary>
        internal VeltalinSqlError Add(String errorMessage, int number)
        {
            VeltalinSqlError e = new VeltalinSqlError(errorMessage, number);
            return Add(e);
        }
    }
}
